// Stand-in for the in-house framework's kairo.unity.surface.TouchOption: options of a touch area.
using System.Collections.Generic;

namespace kairo.unity.surface
{
	/// <summary>
	/// Options of a touch area, built fluently: flags, a margin that enlarges the hit box, a drag
	/// strip, extra values. The values are only kept (the Host prints them).
	/// </summary>
	public class TouchOption
	{
		public int flag_;
		/// <summary>Values given to Create(int[]), or null.</summary>
		public int[] values_;
		/// <summary>Margin {left, right, top, bottom}, or null.</summary>
		public int[] margin_;
		/// <summary>Drag strip {x, y, w, h, steps}, or null.</summary>
		public int[] drag_;
		public readonly List<int> extendValues_ = new List<int>();

		public static TouchOption Create()
		{
			return new TouchOption();
		}

		public static TouchOption Create(int flag)
		{
			TouchOption o = new TouchOption();
			o.flag_ = flag;
			return o;
		}

		public static TouchOption Create(int[] values)
		{
			TouchOption o = new TouchOption();
			o.values_ = values;
			return o;
		}

		/// <summary>A draggable strip (screen coordinates) divided into steps.</summary>
		public static TouchOption Drag(int x, int y, int w, int h, int steps)
		{
			TouchOption o = new TouchOption();
			o.drag_ = new int[] { x, y, w, h, steps };
			return o;
		}

		public TouchOption Margin(int left, int right, int top, int bottom)
		{
			margin_ = new int[] { left, right, top, bottom };
			return this;
		}

		public TouchOption Flag(int flag)
		{
			flag_ |= flag;
			return this;
		}

		public TouchOption ExtendValues(int value)
		{
			extendValues_.Add(value);
			return this;
		}

		public override string ToString()
		{
			List<string> parts = new List<string>();
			if (flag_ != 0)
			{
				parts.Add("flag " + flag_);
			}
			if (values_ != null)
			{
				parts.Add("values " + string.Join(",", values_));
			}
			if (margin_ != null)
			{
				parts.Add("margin " + string.Join(",", margin_));
			}
			if (drag_ != null)
			{
				parts.Add("drag " + string.Join(",", drag_));
			}
			if (extendValues_.Count > 0)
			{
				parts.Add("ext " + string.Join(",", extendValues_));
			}
			return string.Join(" ", parts);
		}
	}
}
