using System;
using java.io;
using kairo.unity.io;
using kairo.unity.m3d4.util3d;

namespace game
{
	/// <summary>
	/// The map of one store slot: its table spots (setmath_node) and the marker points of its
	/// effects (kitanime_pos). Saved with the tables built on each spot.
	/// </summary>
	public class Map
	{
		/// <summary>
		/// The table spots of a store, in map pixels: x, y, width, height, seats, size class
		/// (0, 1, 2 take furniture sets of size 1, 2, 4).
		/// </summary>
		private static readonly int[][] SETMATH_DATA = {
			new int[] { 40, 60, 32, 32, 2, 1 },
			new int[] { 100, 60, 32, 32, 2, 1 },
			new int[] { 160, 60, 32, 32, 2, 1 },
			new int[] { 40, 120, 32, 32, 2, 1 },
			new int[] { 100, 120, 48, 40, 4, 2 },
			new int[] { 170, 125, 24, 24, 1, 0 },
		};
		/// <summary>Marker kinds of kitanime_pos; kind 5 is the kitchen (sparkle of a finished dish).</summary>
		public const int KITANIME_KIND_NUM = 6;
		public const int KITANIME_KITCHEN = 5;
		/// <summary>The kitchen's point in map pixels.</summary>
		private const int KITCHEN_X = 200;
		private const int KITCHEN_Y = 170;

		/// <summary>The store slot this map belongs to.</summary>
		public int nowStoreIndex;
		public SetMath[] setmath_node;
		/// <summary>Per marker kind, a Vector of Vector3D points (fixed point, Camera.POS_UNIT).</summary>
		public java.util.Vector[] kitanime_pos;

		public Map(int storeIndex)
		{
			nowStoreIndex = storeIndex;
			setmath_node = new SetMath[SETMATH_DATA.Length];
			for (int i = 0; i < setmath_node.Length; i++)
			{
				setmath_node[i] = new SetMath(i, (int[])SETMATH_DATA[i].Clone());
			}
			kitanime_pos = new java.util.Vector[KITANIME_KIND_NUM];
			for (int i = 0; i < kitanime_pos.Length; i++)
			{
				kitanime_pos[i] = new java.util.Vector();
			}
			Vector3D kitchen = new Vector3D();
			kitchen.x_ = KITCHEN_X * Camera.POS_UNIT;
			kitchen.y_ = KITCHEN_Y * Camera.POS_UNIT;
			kitanime_pos[KITANIME_KITCHEN].AddElement(kitchen);
		}

		/// <summary>Writes the spot count and, per spot, the id of the set built there (-1 none).</summary>
		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, setmath_node.Length);
			for (int i = 0; i < setmath_node.Length; i++)
			{
				SetMath sm = setmath_node[i];
				StreamUtil.WriteInt(os, sm.furniture_set == null ? -1 : sm.furniture_set.id_);
			}
		}

		/// <summary>
		/// Reads what Serialize wrote. Throws on short data (the stream throws) and on data that
		/// does not fit this map (another spot count, an unknown set id).
		/// </summary>
		public void Deserialize(InputStream @is)
		{
			int count = StreamUtil.ReadInt(@is);
			if (count != setmath_node.Length)
			{
				throw new System.IO.InvalidDataException("map: " + count + " spots, expected " + setmath_node.Length);
			}
			data.FurnitureSet[] sets = main.AppData.GetInstance().furnitureSet_;
			for (int i = 0; i < count; i++)
			{
				int id = StreamUtil.ReadInt(@is);
				setmath_node[i].furniture_set = null;
				setmath_node[i].using_customer = null;
				if (id == -1)
				{
					continue;
				}
				data.FurnitureSet found = null;
				for (int j = 0; j < sets.Length; j++)
				{
					if (sets[j].id_ == id)
					{
						found = sets[j];
						break;
					}
				}
				if (found == null)
				{
					throw new System.IO.InvalidDataException("map: unknown furniture set " + id);
				}
				setmath_node[i].furniture_set = found;
			}
		}

		/// <summary>Second pass after the stores are final: the map belongs to slot, whose guests follow its tables again.</summary>
		public void Deserialize2(int slot)
		{
			nowStoreIndex = slot;
			data.PlayerData.GetInstance().SetHumanAppearData(slot);
		}
	}
}
