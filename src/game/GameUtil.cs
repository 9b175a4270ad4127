using System;

namespace game
{
	/// <summary>
	/// Small numeric helpers of the game: linear remapping, random numbers, eased motion and
	/// rectangle overlap.
	/// </summary>
	public class GameUtil
	{
		private static Random random_ = new Random();

		/// <summary>Maps v linearly from [inMin, inMax] to [outMin, outMax] (inMin may exceed inMax).</summary>
		public static int RateConvert(int v, int inMin, int inMax, int outMin, int outMax)
		{
			if (inMax == inMin)
			{
				return v >= inMax ? outMax : outMin;
			}
			return (int)(outMin + (long)(v - inMin) * (outMax - outMin) / (inMax - inMin));
		}

		/// <summary>As RateConvert, kept inside [outMin, outMax] when clamp is set.</summary>
		public static int RateConvert(int v, int inMin, int inMax, int outMin, int outMax, bool clamp)
		{
			int r = RateConvert(v, inMin, inMax, outMin, outMax);
			if (clamp)
			{
				int lo = Math.Min(outMin, outMax);
				int hi = Math.Max(outMin, outMax);
				r = Math.Max(lo, Math.Min(hi, r));
			}
			return r;
		}

		/// <summary>A value in 0..n-1 (0 when n is 0 or less).</summary>
		public static int Random(int n)
		{
			if (n <= 0)
			{
				return 0;
			}
			return random_.Next(n);
		}

		/// <summary>
		/// Start speed of a motion that slows down evenly, covers dist in frames steps and stops
		/// there (position after k steps: v*k + a*k*(k+1)/2).
		/// </summary>
		public static float SetVStop(float dist, int frames)
		{
			if (frames <= 1)
			{
				return dist;
			}
			return 2f * dist / (frames - 1);
		}

		/// <summary>The even slowing of SetVStop's motion: -v / frames.</summary>
		public static float SetAStop(float dist, int frames)
		{
			if (frames <= 1)
			{
				return 0f;
			}
			return -SetVStop(dist, frames) / frames;
		}

		/// <summary>True when the rectangles (x, y, w, h) overlap (touching edges count when edge is set).</summary>
		public static bool ChRectHitRect(int x1, int y1, int w1, int h1, int x2, int y2, int w2, int h2, bool edge)
		{
			if (edge)
			{
				return x1 <= x2 + w2 && x2 <= x1 + w1 && y1 <= y2 + h2 && y2 <= y1 + h1;
			}
			return x1 < x2 + w2 && x2 < x1 + w1 && y1 < y2 + h2 && y2 < y1 + h1;
		}
	}
}
