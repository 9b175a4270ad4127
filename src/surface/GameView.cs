using System;
using System.Collections.Generic;
using kairo.unity.ui;
using kairo.unity.surface;

namespace surface
{
	/// <summary>
	/// The game's view: its size and the touch areas that the forms register while they draw.
	/// The list is rebuilt each frame (ClearTouchComponent at the start of the frame's draw).
	/// </summary>
	public class GameView
	{
		/// <summary>
		/// One touch area of the frame, in screen coordinates (the Graphics origin is added).
		/// </summary>
		public class TouchArea
		{
			public int kind;
			public int x;
			public int y;
			public int w;
			public int h;
			/// <summary>A key bit (16 LEFT ... 22 SOFT2), or (group &lt;&lt; 16) | value.</summary>
			public int value;
			public TouchOption option;
		}

		/// <summary>Game screen size in pixels.</summary>
		public const int GAME_WIDTH = 240;
		public const int GAME_HEIGHT = 240;

		private static GameView instance_;

		/// <summary>The touch areas registered during the last drawn frame, in order.</summary>
		public static List<TouchArea> touches_ = new List<TouchArea>();

		/// <summary>Touch values handed on by taps, by group, not yet read by a form.</summary>
		private static Dictionary<int, int> touchValues_ = new Dictionary<int, int>();

		public static GameView GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GameView();
			}
			return instance_;
		}

		public int GetGameWidth()
		{
			return GAME_WIDTH;
		}

		public int GetGameHeight()
		{
			return GAME_HEIGHT;
		}

		/// <summary>Width of a side soft-key bar; this view has none.</summary>
		public int GetSideSoftWidth()
		{
			return 0;
		}

		/// <summary>Drops every touch area registered so far.</summary>
		public void ClearTouchComponent()
		{
			touches_.Clear();
		}

		/// <summary>
		/// A tap on an area whose value is (group &lt;&lt; 16) | v: keeps v (16 bits, signed, so -1
		/// round-trips) for the group until a form reads it.
		/// </summary>
		public static void SetTouchValue(int value)
		{
			SetTouchValue((int)((uint)value >> 16), (short)(value & 0xFFFF));
		}

		public static void SetTouchValue(int group, int v)
		{
			touchValues_[group] = v;
		}

		/// <summary>Takes the value a tap gave the group, if there is one.</summary>
		public static bool TakeTouchValue(int group, out int v)
		{
			if (touchValues_.TryGetValue(group, out v))
			{
				touchValues_.Remove(group);
				return true;
			}
			return false;
		}

		private static void Add(int kind, int x, int y, int w, int h, int value, TouchOption option)
		{
			TouchArea t = new TouchArea();
			t.kind = kind;
			t.x = x;
			t.y = y;
			t.w = w;
			t.h = h;
			t.value = value;
			t.option = option;
			touches_.Add(t);
		}

		/// <summary>The whole screen; a tap decides (key bit 20).</summary>
		public static void AddTouch(int kind)
		{
			Add(kind, 0, 0, GAME_WIDTH, GAME_HEIGHT, 20, null);
		}

		public static void AddTouch(int kind, TouchOption option)
		{
			Add(kind, 0, 0, GAME_WIDTH, GAME_HEIGHT, 20, option);
		}

		/// <summary>The whole screen with its own value (e.g. 22: a tap outside goes back).</summary>
		public static void AddTouch(int kind, int value, TouchOption option)
		{
			Add(kind, 0, 0, GAME_WIDTH, GAME_HEIGHT, value, option);
		}

		public static void AddTouch(Graphics g, int kind, int x, int y, int w, int h, int value)
		{
			AddTouch(g, kind, x, y, w, h, value, null);
		}

		public static void AddTouch(Graphics g, int kind, int x, int y, int w, int h, int value, TouchOption option)
		{
			Add(kind, g.GetOriginX() + x, g.GetOriginY() + y, w, h, value, option);
		}

		/// <summary>The area of a sprite frame drawn at (x, y).</summary>
		public static void AddTouch(Graphics g, int kind, int x, int y, Seb seb, int frame, int value)
		{
			AddTouch(g, kind, x, y, seb, frame, value, null);
		}

		public static void AddTouch(Graphics g, int kind, int x, int y, Seb seb, int frame, int value, TouchOption option)
		{
			int[] r = seb.GetBoundingRect();
			AddTouch(g, kind, x + r[0], y + r[1], r[2], r[3], value, option);
		}
	}
}
