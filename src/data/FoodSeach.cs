using System;
using java.io;
using kairo.unity.io;

namespace data
{
	/// <summary>
	/// A food-search site in a store's town. A search pays cost_ and walks toward the next
	/// treasure of conquest.
	/// </summary>
	public class FoodSeach
	{
		public int id_;
		public string name_;
		/// <summary>The store (site) id of the town the site is in.</summary>
		public int town_;
		public int cost_;
		/// <summary>Length of the whole site in meter units.</summary>
		public int conquestMeterMax_;
		public int backImgId_;
		/// <summary>0 closed, 1 open.</summary>
		public int state_;
		public bool new_;
		/// <summary>Treasures in walking order: [0] 0 not found / 1 silver / 2 gold, [1] meter position.</summary>
		public int[][] conquest = new int[0][];

		private int start_state_;

		/// <summary>Columns: id, name, town, cost, meter max, back image, state, treasures (meter positions).</summary>
		public static FoodSeach[] Load(string[][] rows)
		{
			FoodSeach[] ret = new FoodSeach[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				string[] r = rows[i];
				FoodSeach f = new FoodSeach();
				f.id_ = int.Parse(r[0]);
				f.name_ = r[1];
				f.town_ = int.Parse(r[2]);
				f.cost_ = int.Parse(r[3]);
				f.conquestMeterMax_ = int.Parse(r[4]);
				f.backImgId_ = int.Parse(r[5]);
				f.start_state_ = int.Parse(r[6]);
				int[] t = main.AppData.ParseInts(r[7]);
				f.conquest = new int[t.Length][];
				for (int k = 0; k < t.Length; k++)
				{
					f.conquest[k] = new int[] { 0, t[k] };
				}
				f.NewGame();
				ret[i] = f;
			}
			return ret;
		}

		/// <summary>The next treasure not yet found, -1 when all are found.</summary>
		public int GetMeterIndex()
		{
			for (int i = 0; i < conquest.Length; i++)
			{
				if (conquest[i][0] == 0)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>How far the site is explored (the farthest treasure found), -1 when complete.</summary>
		public int GetMeterLength()
		{
			if (GetMeterIndex() == -1)
			{
				return -1;
			}
			int len = 0;
			for (int i = 0; i < conquest.Length; i++)
			{
				if (conquest[i][0] != 0 && conquest[i][1] > len)
				{
					len = conquest[i][1];
				}
			}
			return len;
		}

		public void NewGame()
		{
			state_ = start_state_;
			new_ = state_ != 0;
			for (int i = 0; i < conquest.Length; i++)
			{
				conquest[i][0] = 0;
			}
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, state_);
			StreamUtil.WriteBoolean(os, new_);
			StreamUtil.WriteInt(os, conquest.Length);
			for (int i = 0; i < conquest.Length; i++)
			{
				StreamUtil.WriteInt(os, conquest[i][0]);
			}
		}

		public void Deserialize(InputStream @is)
		{
			state_ = StreamUtil.ReadInt(@is);
			new_ = StreamUtil.ReadBoolean(@is);
			int n = StreamUtil.ReadInt(@is);
			for (int i = 0; i < n; i++)
			{
				int v = StreamUtil.ReadInt(@is);
				if (i < conquest.Length)
				{
					conquest[i][0] = v;
				}
			}
		}
	}
}
