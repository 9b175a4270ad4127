using System;
using data;

namespace game
{
	/// <summary>
	/// A table spot of a store map: where it is, which size of furniture set it takes, the set
	/// built on it and the guests seated there.
	/// </summary>
	public class SetMath
	{
		/// <summary>Per size class (0, 1, 2, 3): drawing scale in percent of [0] width and [1] height.</summary>
		public static readonly int[][] S_MATH = {
			new int[] { 70, 70 },
			new int[] { 85, 85 },
			new int[] { 100, 100 },
			new int[] { 100, 100 },
		};

		/// <summary>Index of the spot in its map's setmath_node.</summary>
		public int index;
		/// <summary>[0] x, [1] y (map pixels), [2] width, [3] height, [4] seats, [5] size class (0, 1, 2 for set sizes 1, 2, 4).</summary>
		public int[] data;
		/// <summary>The set built here, null when the spot is empty.</summary>
		public FurnitureSet furniture_set;
		/// <summary>The group seated here, null when free.</summary>
		public object using_customer;

		public SetMath(int index, int[] data)
		{
			this.index = index;
			this.data = data;
		}

		/// <summary>Builds the furniture set (by index into AppData.furnitureSet_) here, taking one from stock.</summary>
		public void BuildTable(int furnitureSetId)
		{
			FurnitureSet fset = main.AppData.GetInstance().furnitureSet_[furnitureSetId];
			furniture_set = fset;
			fset.haveNum_--;
		}

		/// <summary>Clears what is on the table: the guests seated here leave it and its dishes go.</summary>
		public void ClearTable(int mapId)
		{
			HumanManager hm = HumanManager.GetInstance();
			java.util.Vector humans = hm.GetHumans_s(mapId);
			for (int i = 0; i < humans.Size(); i++)
			{
				Human h = (Human)humans.ElementAt(i);
				if (h != null && h.use_tableSetMath == this)
				{
					h.use_tableSetMath = null;
				}
			}
			java.util.Vector dishs = hm.dishs[mapId];
			for (int i = dishs.Size() - 1; i >= 0; i--)
			{
				int[] dish = (int[])dishs.ElementAt(i);
				if (dish[0] == index)
				{
					dishs.RemoveElementAt(i);
				}
			}
		}
	}
}
