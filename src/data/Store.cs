using System;
using java.io;
using kairo.unity.io;
using game;
using main;

namespace data
{
	/// <summary>
	/// A store site of the area map (store_[id_]): its prices and capacities per extension
	/// level, and, while the player owns it, the store's own state (menus, clerks, layout, plan).
	/// </summary>
	public class Store
	{
		/// <summary>Marks an empty menu slot (SubForm.MENUSET_TOPINDEX).</summary>
		private const int MENU_EMPTY = 99;
		/// <summary>Plan time units that the flyer campaign's attraction lasts: two day-night cycles (10800 each, one 週 step of the clock).</summary>
		public const int ATTRACT_TIME = 2 * 10800;

		/// <summary>Per generation: [0] popularity from the tables, [1] from the layout (0..50 each).</summary>
		public static int[][] generation_eva = new int[][] { new int[2], new int[2], new int[2], new int[2], new int[2], new int[2] };

		public int id_;
		public string name_;
		/// <summary>Price of the site at extension level 0, 1 and 2.</summary>
		public int[] cost_ = new int[3];
		public int[] capa_menuNum_ = new int[3];
		public int[] capa_kitNum_ = new int[3];
		public int[] capa_hallNum_ = new int[3];

		public int extend_num;
		/// <summary>Menu ids in the store's menu slots, 99 = empty.</summary>
		public int[] menu_set;
		public int[] menu_stock;
		/// <summary>Clerk ids per slot, -1 = empty.</summary>
		public int[] clerk_kitchen;
		public int[] clerk_hall;
		/// <summary>Layout root_index_ of the floor, register and wall.</summary>
		public int root_floor_;
		public int root_regi_;
		public int root_wall_;
		/// <summary>The running management plan (mplan_ index), -1 = none.</summary>
		public int acting_leaderInstructId_ = -1;
		public int eva_storeAttract_;
		/// <summary>Plan time units (10800 a day) left before a raised eva_storeAttract_ falls back to 0.</summary>
		public int attract_cnt_;
		public int storeNumGame_older_;

		private int start_extend_num_;

		/// <summary>Columns: id, name, cost (3), capa_menu (3), capa_kit (3), capa_hall (3), extend_num.</summary>
		public static Store[] Load(string[][] rows)
		{
			Store[] ret = new Store[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				string[] r = rows[i];
				Store s = new Store();
				s.id_ = int.Parse(r[0]);
				s.name_ = r[1];
				s.cost_ = main.AppData.ParseInts(r[2]);
				s.capa_menuNum_ = main.AppData.ParseInts(r[3]);
				s.capa_kitNum_ = main.AppData.ParseInts(r[4]);
				s.capa_hallNum_ = main.AppData.ParseInts(r[5]);
				s.start_extend_num_ = int.Parse(r[6]);
				s.NewGame();
				ret[i] = s;
			}
			return ret;
		}

		/// <summary>Back to the master start values (empty slots at the start level).</summary>
		public void NewGame()
		{
			extend_num = start_extend_num_;
			menu_set = new int[capa_menuNum_[extend_num]];
			menu_stock = new int[capa_menuNum_[extend_num]];
			clerk_kitchen = new int[capa_kitNum_[extend_num]];
			clerk_hall = new int[capa_hallNum_[extend_num]];
			for (int i = 0; i < menu_set.Length; i++)
			{
				menu_set[i] = MENU_EMPTY;
			}
			for (int i = 0; i < clerk_kitchen.Length; i++)
			{
				clerk_kitchen[i] = -1;
			}
			for (int i = 0; i < clerk_hall.Length; i++)
			{
				clerk_hall[i] = -1;
			}
			root_floor_ = 0;
			root_regi_ = 0;
			root_wall_ = 0;
			acting_leaderInstructId_ = -1;
			eva_storeAttract_ = 0;
			attract_cnt_ = 0;
			storeNumGame_older_ = 0;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, extend_num);
			PlayerData.WriteInts(os, menu_set);
			PlayerData.WriteInts(os, menu_stock);
			PlayerData.WriteInts(os, clerk_kitchen);
			PlayerData.WriteInts(os, clerk_hall);
			StreamUtil.WriteInt(os, root_floor_);
			StreamUtil.WriteInt(os, root_regi_);
			StreamUtil.WriteInt(os, root_wall_);
			StreamUtil.WriteInt(os, acting_leaderInstructId_);
			StreamUtil.WriteInt(os, eva_storeAttract_);
			StreamUtil.WriteInt(os, attract_cnt_);
			StreamUtil.WriteInt(os, storeNumGame_older_);
		}

		public void Deserialize(InputStream @is)
		{
			extend_num = StreamUtil.ReadInt(@is);
			menu_set = PlayerData.ReadInts(@is);
			menu_stock = PlayerData.ReadInts(@is);
			clerk_kitchen = PlayerData.ReadInts(@is);
			clerk_hall = PlayerData.ReadInts(@is);
			root_floor_ = StreamUtil.ReadInt(@is);
			root_regi_ = StreamUtil.ReadInt(@is);
			root_wall_ = StreamUtil.ReadInt(@is);
			acting_leaderInstructId_ = StreamUtil.ReadInt(@is);
			eva_storeAttract_ = StreamUtil.ReadInt(@is);
			attract_cnt_ = StreamUtil.ReadInt(@is);
			storeNumGame_older_ = StreamUtil.ReadInt(@is);
		}

		/// <summary>Counts down the raised attraction of every owned store by time (plan units); at 0 it falls back to 0.</summary>
		public static void UpdateAttract(int time)
		{
			PlayerData p = PlayerData.GetInstance();
			for (int i = 0; i < p.now_store.Length; i++)
			{
				Store store = p.now_store[i];
				if (store == null || store.attract_cnt_ <= 0)
				{
					continue;
				}
				store.attract_cnt_ -= time;
				if (store.attract_cnt_ <= 0)
				{
					store.eva_storeAttract_ = 0;
				}
			}
		}

		/// <summary>
		/// Fills generation_eva for the store in slot storeIndex: [0] is the average heart value
		/// (0..6) of the tables placed in its map, [1] that of its floor, register and wall
		/// layouts, each scaled to 0..50.
		/// </summary>
		public static void SetPopularEvaFromSubForm(int storeIndex)
		{
			AppData ap = AppData.GetInstance();
			Store store = PlayerData.GetInstance().now_store[storeIndex];
			for (int g = 0; g < generation_eva.Length; g++)
			{
				generation_eva[g][0] = 0;
				generation_eva[g][1] = 0;
			}
			if (store == null)
			{
				return;
			}
			Map map = AppData.maps_[storeIndex];
			if (map != null && map.setmath_node != null)
			{
				int tables = 0;
				int[] sum = new int[generation_eva.Length];
				for (int i = 0; i < map.setmath_node.Length; i++)
				{
					if (map.setmath_node[i] == null || map.setmath_node[i].furniture_set == null)
					{
						continue;
					}
					tables++;
					for (int g = 0; g < sum.Length; g++)
					{
						sum[g] += map.setmath_node[i].furniture_set.popular_[g];
					}
				}
				for (int g = 0; tables > 0 && g < sum.Length; g++)
				{
					generation_eva[g][0] = sum[g] * 50 / (tables * 6);
				}
			}
			int[] roots = new int[] { store.root_floor_, store.root_regi_, store.root_wall_ };
			for (int kind = 0; kind < 3; kind++)
			{
				Layout lay = Layout.Find(ap.layout_, 2 << kind, roots[kind]);
				if (lay == null)
				{
					continue;
				}
				for (int g = 0; g < generation_eva.Length; g++)
				{
					generation_eva[g][1] += lay.popular_[g] * 50 / (3 * 6);
				}
			}
		}
	}
}
