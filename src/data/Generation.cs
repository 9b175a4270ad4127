using System;
using java.io;
using kairo.unity.io;

namespace data
{
	/// <summary>
	/// A guest generation: master values from res/generation.tsv and whether the player knows it.
	/// </summary>
	public class Generation
	{
		/// <summary>Generation names by id; filled by Load.</summary>
		public static string[] NAME = new string[0];

		public int id_;
		public string name_;

		/// <summary>0 = unknown, 1 = known (one of its guests was met).</summary>
		public int state_;

		/// <summary>Columns: id, name.</summary>
		public static Generation[] Load(string[][] rows)
		{
			Generation[] gens = new Generation[rows.Length];
			NAME = new string[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				Generation g = new Generation();
				g.id_ = int.Parse(rows[i][0]);
				g.name_ = rows[i][1];
				NAME[i] = g.name_;
				g.NewGame();
				gens[i] = g;
			}
			return gens;
		}

		public void NewGame()
		{
			this.state_ = 0;
		}

		public void ChangeState(int state)
		{
			this.state_ = state;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, this.state_);
		}

		public void Deserialize(InputStream @is)
		{
			this.state_ = StreamUtil.ReadInt(@is);
		}
	}
}
