using System;
using java.io;
using kairo.unity.io;

namespace data
{
	/// <summary>A table set (table, door side piece, chairs) placed on a store spot; setSize_ seats.</summary>
	public class FurnitureSet
	{
		/// <summary>The one-seat (S) shape.</summary>
		public const int SHAPE_S_SIZE = 1;

		public int id_;
		public string name_;
		/// <summary>Seats: 1, 2 or 4.</summary>
		public int setSize_;
		public int cost_;
		public int rank_;
		/// <summary>Hearts (0..6) per generation.</summary>
		public int[] popular_ = new int[6];
		public string explain_;
		/// <summary>furniture_ ids of the three pieces, -1 = none.</summary>
		public int[] furniture_ = new int[3];
		/// <summary>Grid offsets (two per piece).</summary>
		public int[] set_off_ = new int[6];
		/// <summary>Pixel shift of the second copy of a piece.</summary>
		public int[] set_offSize4_ = new int[2];
		/// <summary>Bits 32 and 64 draw a second copy of the pieces.</summary>
		public int flag_;
		/// <summary>0 locked, 1 available.</summary>
		public int state_;
		/// <summary>Sets in stock (not placed).</summary>
		public int haveNum_;
		public bool new_;

		private int start_state_;
		private int start_haveNum_;

		/// <summary>Columns: id, name, size, cost, rank, popular (6), furniture (3), set_off (6), off4 (2), flag, state, have, explain.</summary>
		public static FurnitureSet[] Load(string[][] rows)
		{
			FurnitureSet[] ret = new FurnitureSet[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				string[] r = rows[i];
				FurnitureSet f = new FurnitureSet();
				f.id_ = int.Parse(r[0]);
				f.name_ = r[1];
				f.setSize_ = int.Parse(r[2]);
				f.cost_ = int.Parse(r[3]);
				f.rank_ = int.Parse(r[4]);
				f.popular_ = main.AppData.ParseInts(r[5]);
				f.furniture_ = main.AppData.ParseInts(r[6]);
				f.set_off_ = main.AppData.ParseInts(r[7]);
				f.set_offSize4_ = main.AppData.ParseInts(r[8]);
				f.flag_ = int.Parse(r[9]);
				f.start_state_ = int.Parse(r[10]);
				f.start_haveNum_ = int.Parse(r[11]);
				f.explain_ = r[12];
				f.NewGame();
				ret[i] = f;
			}
			return ret;
		}

		/// <summary>The three generations that like the set most (hearts above 0), -1 = none.</summary>
		public static int[] GetGenerationAry(FurnitureSet fset)
		{
			return Layout.TopGenerations(fset.popular_, 3);
		}

		/// <summary>Sets the state; a set that becomes available gets the new mark.</summary>
		public void ChangeState(int state)
		{
			if (state_ == 0 && state != 0)
			{
				new_ = true;
			}
			state_ = state;
		}

		public void NewGame()
		{
			state_ = start_state_;
			haveNum_ = start_haveNum_;
			new_ = false;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, state_);
			StreamUtil.WriteInt(os, haveNum_);
			StreamUtil.WriteBoolean(os, new_);
		}

		public void Deserialize(InputStream @is)
		{
			state_ = StreamUtil.ReadInt(@is);
			haveNum_ = StreamUtil.ReadInt(@is);
			new_ = StreamUtil.ReadBoolean(@is);
		}
	}
}
