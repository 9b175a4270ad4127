using System;
using game;

namespace main
{
	/// <summary>Builder of the effects' motion tables.</summary>
	public class Test
	{
		public Test()
		{
		}

		public int[][] Test_v0DataSet(int[] dist, int frames)
		{
			return Test_v0DataSet(dist, frames, false);
		}

		/// <summary>
		/// frames rows of {dx, dy}: an eased motion from 0 that slows down evenly and reaches dist
		/// on the last row; reverse plays it backwards (from dist to 0).
		/// </summary>
		public int[][] Test_v0DataSet(int[] dist, int frames, bool reverse)
		{
			int[][] rows = new int[frames][];
			for (int k = 0; k < frames; k++)
			{
				rows[k] = new int[dist.Length];
				for (int a = 0; a < dist.Length; a++)
				{
					// Step k of a motion over frames steps; the last row is dist itself.
					float v = GameUtil.SetVStop(dist[a], frames);
					float acc = GameUtil.SetAStop(dist[a], frames);
					int n = k + 1;
					float p = v * n + acc * n * (n + 1) / 2f;
					if (n == frames)
					{
						p = dist[a];
					}
					rows[k][a] = (int)Math.Round(p);
				}
			}
			if (reverse)
			{
				Array.Reverse(rows);
			}
			return rows;
		}
	}
}
