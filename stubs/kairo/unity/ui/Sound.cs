// Stand-in for the in-house framework's sound resource (element of kairo.unity.ui.ResourceManager.sound): silent.
using System;

namespace kairo.unity.ui
{
	/// <summary>A silent sound. Playing it prints "[bgm N]" for a looping sound and "[se N]" otherwise.</summary>
	public class Sound
	{
		public const int STATE_STOP = 0;
		public const int STATE_PLAY = 2;

		public readonly int id_;
		/// <summary>A looping sound (music) stays in STATE_PLAY until stopped; others end at once.</summary>
		public bool loop_;
		private int state_ = STATE_STOP;

		public Sound(int id, bool loop)
		{
			id_ = id;
			loop_ = loop;
		}

		/// <summary>2 while a looping sound plays.</summary>
		public int GetState()
		{
			return state_;
		}

		public void Play()
		{
			Console.WriteLine((loop_ ? "[bgm " : "[se ") + id_ + "]");
			state_ = loop_ ? STATE_PLAY : STATE_STOP;
		}

		public void Stop()
		{
			state_ = STATE_STOP;
		}
	}
}
