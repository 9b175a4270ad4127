// Stand-in for the in-house framework's kairo.unity.ui.Canvas: key state and soft labels, fed by the Host.
using System;

namespace kairo.unity.ui
{
	/// <summary>The screen: key state of the current frame and the two soft-key captions.</summary>
	public class Canvas
	{
		/// <summary>Frames a key is held before it repeats, and the frames between repeats.</summary>
		public const int REPEAT_DELAY = 10;
		public const int REPEAT_INTERVAL = 3;

		private static Canvas instance_;

		private int state_;
		private int prev_;
		private int latch_;
		private readonly int[] held_ = new int[32];
		private string softL_ = "";
		private string softR_ = "";

		public static Canvas GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new Canvas();
			}
			return instance_;
		}

		/// <summary>Host: the keys held during this frame (called once a frame before the update).</summary>
		public void SetKeys(int keys)
		{
			prev_ = state_;
			state_ = keys;
			latch_ &= keys;
			for (int i = 0; i < 32; i++)
			{
				held_[i] = (keys & (1 << i)) != 0 ? held_[i] + 1 : 0;
			}
		}

		private int Live()
		{
			return state_ & ~latch_;
		}

		/// <summary>True on the frame one of the keys goes down.</summary>
		public bool CheckKeyPulse(int key)
		{
			return (Live() & ~prev_ & key) != 0;
		}

		/// <summary>True on the frame a key goes down, then every REPEAT_INTERVAL frames after REPEAT_DELAY.</summary>
		public bool CheckKeyRepeat(int key)
		{
			int live = Live() & key;
			for (int i = 0; i < 32; i++)
			{
				if ((live & (1 << i)) == 0)
				{
					continue;
				}
				int n = held_[i];
				if (n == 1 || (n > REPEAT_DELAY && (n - REPEAT_DELAY) % REPEAT_INTERVAL == 1))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>True while one of the keys is held.</summary>
		public bool CheckKeyState(int key)
		{
			return (Live() & key) != 0;
		}

		/// <summary>Latches the keys held now: they read as released until they are let go.</summary>
		public void DecideKeyState()
		{
			latch_ |= state_;
		}

		public void SetSoftLabel(string l, string r)
		{
			softL_ = l ?? "";
			softR_ = r ?? "";
		}

		public string GetSoftLabelL()
		{
			return softL_;
		}

		public string GetSoftLabelR()
		{
			return softR_;
		}

		/// <summary>Smoothing of scaled images: nothing is rendered here.</summary>
		public void SetLinearFilterEnable(bool enable)
		{
		}

		/// <summary>Opens a web page: the stand-in prints it.</summary>
		public static void OpenBrowser(string url)
		{
			Console.WriteLine("[browser " + url + "]");
		}
	}
}
