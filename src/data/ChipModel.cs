using System;

namespace data
{
	/// <summary>A map chip model: the common chips (commonchipmodel.tsv) and the chips a reform changes (changechipmodel.tsv).</summary>
	public class ChipModel
	{
		public int id_;
		public string name_;

		/// <summary>Columns: id, name.</summary>
		public static ChipModel[] Load(string[][] rows)
		{
			ChipModel[] ret = new ChipModel[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				ChipModel c = new ChipModel();
				c.id_ = int.Parse(rows[i][0]);
				c.name_ = rows[i][1];
				ret[i] = c;
			}
			return ret;
		}
	}
}
