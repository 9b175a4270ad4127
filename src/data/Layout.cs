using System;
using java.io;
using kairo.unity.io;
using kairo.unity.util;

namespace data
{
	/// <summary>
	/// A store layout part for the reform: a floor (flag bit 2), a register (4) or a wall (8).
	/// A store keeps the part's root_index_ in root_floor_, root_regi_ or root_wall_.
	/// </summary>
	public class Layout
	{
		public int id_;
		public string name_;
		/// <summary>Kind bits: 2 floor, 4 register, 8 wall.</summary>
		public int flag_;
		/// <summary>Picture number of the part (cells of resChangeMapChip_).</summary>
		public int category_;
		public int root_index_;
		public int cost_;
		/// <summary>Hearts (0..6) per generation.</summary>
		public int[] popular_ = new int[6];
		/// <summary>0 locked, 1 available.</summary>
		public int state_;

		private int start_state_;

		/// <summary>Columns: id, name, flag, category, root_index, cost, popular (6), state.</summary>
		public static Layout[] Load(string[][] rows)
		{
			Layout[] ret = new Layout[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				string[] r = rows[i];
				Layout l = new Layout();
				l.id_ = int.Parse(r[0]);
				l.name_ = r[1];
				l.flag_ = int.Parse(r[2]);
				l.category_ = int.Parse(r[3]);
				l.root_index_ = int.Parse(r[4]);
				l.cost_ = int.Parse(r[5]);
				int[] p = main.AppData.ParseInts(r[6]);
				for (int g = 0; g < l.popular_.Length && g < p.Length; g++)
				{
					l.popular_[g] = p[g];
				}
				l.start_state_ = int.Parse(r[7]);
				l.state_ = l.start_state_;
				ret[i] = l;
			}
			return ret;
		}

		/// <summary>The layout of the given kind bit with this root_index_, or null.</summary>
		public static Layout Find(Layout[] layouts, int kindBit, int rootIndex)
		{
			for (int i = 0; i < layouts.Length; i++)
			{
				if (BitUtil.Check(layouts[i].flag_, kindBit) && layouts[i].root_index_ == rootIndex)
				{
					return layouts[i];
				}
			}
			return null;
		}

		/// <summary>The two generations that like the layout most (hearts above 0), -1 = none.</summary>
		public static int[] GetGenerationAry(Layout layout)
		{
			return TopGenerations(layout.popular_, 2);
		}

		/// <summary>The num generations with the most hearts, best first; ties keep the lower id.</summary>
		public static int[] TopGenerations(int[] popular, int num)
		{
			int[] ret = new int[num];
			bool[] used = new bool[popular.Length];
			for (int n = 0; n < num; n++)
			{
				ret[n] = -1;
				for (int g = 0; g < popular.Length; g++)
				{
					if (used[g] || popular[g] <= 0)
					{
						continue;
					}
					if (ret[n] == -1 || popular[g] > popular[ret[n]])
					{
						ret[n] = g;
					}
				}
				if (ret[n] != -1)
				{
					used[ret[n]] = true;
				}
			}
			return ret;
		}

		public void ChangeState(int state)
		{
			state_ = state;
		}

		public void NewGame()
		{
			state_ = start_state_;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, state_);
		}

		public void Deserialize(InputStream @is)
		{
			state_ = StreamUtil.ReadInt(@is);
		}
	}
}
