using System;
using java.io;
using kairo.unity.io;

namespace data
{
	/// <summary>
	/// A guest: master values from res/guest.tsv (eight a generation, guest i of generation g at
	/// index 8*g+i) and whether the player has met them, with their best store rating.
	/// </summary>
	public class Guest
	{
		/// <summary>state_ of a guest the player has not met yet.</summary>
		public const int TYPE_NOT_MET = 0;

		public int id_;
		public string name_;
		public int generation_;
		/// <summary>Weight per menu element (the eight of Menu.v_param_).</summary>
		public int[] w_element_;
		/// <summary>0..100.</summary>
		public int appetite_;
		/// <summary>0..100.</summary>
		public int friend_;

		public int state_;
		/// <summary>Best rating the guest gave a store, 0 = none yet.</summary>
		public int storeEva_highScore;
		/// <summary>state_ at a new game: the guests who may visit from the start.</summary>
		private int start_state_;

		/// <summary>Columns: id, name, generation, element weights (8, comma separated), appetite, friend, state at a new game.</summary>
		public static Guest[] Load(string[][] rows)
		{
			Guest[] guests = new Guest[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				string[] r = rows[i];
				Guest g = new Guest();
				g.id_ = int.Parse(r[0]);
				g.name_ = r[1];
				g.generation_ = int.Parse(r[2]);
				g.w_element_ = main.AppData.ParseInts(r[3]);
				g.appetite_ = int.Parse(r[4]);
				g.friend_ = int.Parse(r[5]);
				g.start_state_ = int.Parse(r[6]);
				g.NewGame();
				guests[i] = g;
			}
			return guests;
		}

		public void NewGame()
		{
			this.state_ = this.start_state_;
			this.storeEva_highScore = 0;
		}

		public void ChangeState(int state)
		{
			this.state_ = state;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, this.state_);
			StreamUtil.WriteInt(os, this.storeEva_highScore);
		}

		public void Deserialize(InputStream @is)
		{
			this.state_ = StreamUtil.ReadInt(@is);
			this.storeEva_highScore = StreamUtil.ReadInt(@is);
		}
	}
}
