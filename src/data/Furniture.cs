using System;

namespace data
{
	/// <summary>One piece of furniture (table, chair, ...) drawn from resFurniture_.</summary>
	public class Furniture
	{
		/// <summary>Sprite bank and image of resFurniture_, and the frame drawn.</summary>
		public int seb_;
		public int img_;
		public int frame_;

		/// <summary>Columns: id, name (for reading only), seb, img, frame.</summary>
		public static Furniture[] Load(string[][] rows)
		{
			Furniture[] ret = new Furniture[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				string[] r = rows[i];
				Furniture f = new Furniture();
				f.seb_ = int.Parse(r[2]);
				f.img_ = int.Parse(r[3]);
				f.frame_ = int.Parse(r[4]);
				ret[i] = f;
			}
			return ret;
		}
	}
}
