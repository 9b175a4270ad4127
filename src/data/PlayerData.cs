using System;
using java.lang;
using java.util;
using java.io;
using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.util;
using game;
using main;

namespace data
{
	/// <summary>
	/// The player's state (stores, clerks, stock, development, food search, figures) and the
	/// game logic that the sub-windows call.
	/// </summary>
	public class PlayerData
	{
		#region constants
		/// <summary>Index of the money in save_.lngs.</summary>
		public const int LNG_MONEY = 0;
		/// <summary>Offset from a clerk id to a talk character index.</summary>
		public const int HUMAN_CHARA_INDEX_CLERK = 1000;
		/// <summary>Development state: nothing running.</summary>
		public const int TYPE_IDLE = 0;
		/// <summary>Development state: research running.</summary>
		public const int TYPE_STUDY = 1;
		/// <summary>Development state: research running on a combination that makes a recipe's dish.</summary>
		public const int TYPE_STUDY_RECIPE = 3;
		/// <summary>Development state: finished, the result window is open.</summary>
		public const int TYPE_FINISH = 4;
		/// <summary>study_pt when the research is complete.</summary>
		public const int STUDY_PT_MAX = 10000;
		/// <summary>Research effects from the chief, each STUDY_EFF_STEP of study_pt: the percentage rises
		/// STUDY_EFF_DIS px in STUDY_EFF_TIME frames and stays STUDY_EFF_WAIT (sprite frames 0-2 carry the number), with a balloon.</summary>
		private const int STUDY_EFF_STEP = 1000;
		private const int STUDY_EFF_TIME = 20;
		private const int STUDY_EFF_WAIT = 10;
		private const int STUDY_EFF_DIS = -20;
		private const int STUDY_EFF_ICON = 0;
		/// <summary>Human.ef_fukiMessage row of the research balloons.</summary>
		private const int STUDY_FUKI_CATEGORY = 0;

		public const bool DEBUG_MENU_OPEN = false;

		// Effects: frames, and px offsets above the head (distances scaled by 1000).
		public const int EFF_GETENE_DIS = -8000;
		public const int EFF_GETENE_TIME1 = 6;
		public const int EFF_GETENE_TIME2 = 10;
		public const int EFF_GETENE_TIME3 = 14;
		public const int EFF_GETENE_WAIT = 4;
		public const int EFF_GETENE_INITY = -30;
		public const int EFF_STOREEVA_INITY = -40;
		public const int EFF_STOREEVA_TIME1 = 10;
		public const int EFF_STOREEVA_TIME2 = 20;
		public const int EFF_STOREEVA_TIME3 = 20;
		public const int EFF_EXP_INITY = -36;
		public const int EFF_LVUP_INITY = -44;

		/// <summary>Effect kinds at [0] of an effect entry. The sub-window kinds reuse 16 and 17.</summary>
		public enum EffectKind
		{
			EK_INCOME = 0,
			EK_OLDER = 1,
			EK_HUMAN_FUKIDASHI = 2,
			EK_STORE_EVA_FUKIDASHI = 3,
			EK_EXP = 4,
			EK_LVUP = 5,
			EK_GETENE = 6,
			EK_STUDY_B2 = 8,
			EK_LABO_FUKIDASHI = 11,
			EK_HUMAN_FUKIDASHI_HJ = 12,
			EK_BONUS_ICON = 13,
			EK_KIRAKIRA = 14,
			EK_MONEY = 15,
			EK_DORON1 = 16,
			EK_DORON2 = 17,
			EK_SUBWIN_FS = 16,
			EK_SUBWIN_FS_TRESURE = 17,
			EK_SUBWIN_MDEVFINISH = 18,
			EK_SUBWIN_MDEVFINISH_EN_MONEY = 19,
		}

		/// <summary>Facing of the development chief, compared with Human.direct.</summary>
		public enum DIRECT_DEVEL_FOR_HUMAN
		{
			DIRECT_DEVEL_DOWN = 0,
			DIRECT_DEVEL_LEFT = 1,
		}

		/// <summary>Per clear-point category: caption and unit.</summary>
		public static string[][] CPOINT_STR = new string[][]
		{
			new string[] { "最終資金", "" },
			new string[] { "店舗数", "店" },
			new string[] { "店員数", "人" },
			new string[] { "料理数", "品" },
			new string[] { "レシピ数", "種" },
			new string[] { "来店したお客様", "人" },
		};
		/// <summary>Points per unit of each clear-point category (money: per 10,000 yen).</summary>
		private static readonly int[] CPOINT_RATE = { 1, 1000, 100, 100, 200, 100 };

		/// <summary>The first store's area (store_ index).</summary>
		private const int START_AREA = 0;
		/// <summary>Clerks hired at the start (clerkData_ 0 and up).</summary>
		private const int START_CLERK_NUM = 3;
		/// <summary>Foods on sale at the pumpkin shop at the start, and the count of a food at the start and at each month's restock.</summary>
		private const int PUMPKIN_START_ITEMS = 6;
		private const int PUMPKIN_START_COUNT = 5;
		/// <summary>Popup (AppData.PUP_STR) of the pumpkin shop's restock.</summary>
		private const int PUP_PUMPKIN_RESTOCK = 11;
		/// <summary>Frames of one step on the area map.</summary>
		private const int AREA_MOVE_TIME = 2;
		/// <summary>Food search: finds per search, frames between finds.</summary>
		private const int FS_FIND_NUM = 4;
		private const int FS_STEP_TIME = 30;
		private const int MENU_EMPTY = 99;
		#endregion

		private static PlayerData instance_ = null;

		#region development (static)
		public static int study_state = TYPE_IDLE;
		public static Menu menuDev_selectMenu = null;
		public static Food[] menuDev_selectFood = new Food[2];
		public static ClerkData menuDev_selectClerk = null;
		public static int mdev_index = 0;
		public static Menu develFinsh_menu = new Menu();
		public static Menu menu_stren = new Menu();
		public static int[] mdev_graphParam1 = new int[Menu.ELEMENT_NUM];
		public static int[] mdev_graphParam2 = new int[Menu.ELEMENT_NUM];
		/// <summary>The development chief's figure in the store.</summary>
		public static Human kitchen_clerk = null;
		#endregion

		#region stores and clerks
		/// <summary>Owned stores by slot, null = empty slot.</summary>
		public Store[] now_store = new Store[3];
		public int nowStoreNum = 0;
		/// <summary>Franchise extensions left.</summary>
		public int extendable_num_ = 0;
		/// <summary>Ids (JInteger) of all hired clerks.</summary>
		public java.util.Vector clerks = new java.util.Vector();
		/// <summary>Ids (JInteger) of the clerks in the restroom.</summary>
		public java.util.Vector clerks_stock = new java.util.Vector();
		/// <summary>Clerk-manager rows: {0, slot} per store, {1, 0} = restroom.</summary>
		public java.util.Vector clerkM_menu = new java.util.Vector();
		/// <summary>The caught clerk: id (-1 = none), store slot (-1 = restroom), area, slot.</summary>
		public int s1_clerkId = -1;
		public int s1_page = -1;
		public int s1_page2 = 0;
		public int s1_aryIndex = 0;
		public int clerk_skillSet_index = -1;
		/// <summary>Index into clerks of the first of the two clerks shown in sub-window headers.</summary>
		public int subWin_topClerkId = 0;
		#endregion

		#region development (instance)
		public int study_pt = 0;
		public int study_pt_taste = 0;
		public int study_pt_charm = 0;
		public Menu mdev_expect = new Menu();
		public string shef_comment = string.Empty;
		public int[] menuDev_scrollValue = new int[4];
		#endregion

		#region food search
		public int selectFs_index = 0;
		public int selectFs_conquestIndex = -1;
		/// <summary>Finds so far: foods, menus, money.</summary>
		public int[] getFsItem_now = new int[3];
		/// <summary>The finds of the search: int[]{kind (0 food, 1 menu, 2 money), id, amount}.</summary>
		public java.util.Vector fs_ary = new java.util.Vector();
		public string[] fs_str = new string[2];
		public int[] fs_strCnt = new int[2];
		/// <summary>0 running, 1 last find shown, 2 finished.</summary>
		public int fs_end = 0;
		private int fs_frame_ = 0;
		private int fs_shown_ = 0;
		#endregion

		#region area map, manual, mini figures, bottom bar
		public int AREA_MOVE_CNT = 0;
		private int area_dir_ = 0;
		private int manual_frame_ = 0;
		private int[] miniChara_kind_ = new int[4];
		#endregion

		#region shop, flags, figures
		/// <summary>Pumpkin shop stock: int[]{foodId, count}.</summary>
		public java.util.Vector pumpkin_sellItem = new java.util.Vector();
		/// <summary>Released food categories (bits).</summary>
		public int pumpkin_releaseFlg = 0;
		public int flg_androidAddEvent = 0;
		public bool flg_seeMenuSelectWindow = false;
		/// <summary>Bit i: generation i was announced as over 50.</summary>
		public int flg_storePopularOver50 = 0;
		/// <summary>Starting menu style chosen on the new-game screen (0-3).</summary>
		public int initMenuSelect_ = 0;
		public int guest_task = 0;
		public int subWindow_recipeSelect_ = 0;
		public int[] reform_index = new int[3];
		public int[] storeInfoTop_param = new int[6];
		public int bgmId_ = -1;
		public long player_yearhighIncome = 0;
		/// <summary>[store][0][month][0 income, 1 outcome].</summary>
		public int[][][][] player_income = NewReport(3);
		/// <summary>[row: 0 build, 1 store, 2 clerks, 3 investment, 4 other][0][month][in, out].</summary>
		public int[][][][] player_report = NewReport(5);
		/// <summary>Visitors per store and month.</summary>
		public int[][] player_restComeNum = NewInts(3, 12);
		/// <summary>Per store slot and generation: the popularity that draws guests (SetHumanAppearData).</summary>
		public int[][] human_appear = NewInts(3, 6);
		/// <summary>Profit per store and month, and the range of the graph.</summary>
		public int[][] storeIncome = NewInts(3, 12);
		public int storeIncome_min = 0;
		public int storeIncome_max = 1;
		/// <summary>Per category: [0] achieved amount, [1] points.</summary>
		public long[][] clear_point = new long[][] { new long[2], new long[2], new long[2], new long[2], new long[2], new long[2] };
		#endregion

		public static PlayerData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new PlayerData();
			}
			return instance_;
		}

		private static int[][][][] NewReport(int rows)
		{
			int[][][][] r = new int[rows][][][];
			for (int i = 0; i < rows; i++)
			{
				r[i] = new int[1][][];
				r[i][0] = NewInts(12, 2);
			}
			return r;
		}

		private static int[][] NewInts(int count, int length)
		{
			int[][] r = new int[count][];
			for (int i = 0; i < count; i++)
			{
				r[i] = new int[length];
			}
			return r;
		}

		private static AppData App()
		{
			return AppData.GetInstance();
		}

		#region new game and setting
		/// <summary>Resets the player's state; the start menu style (initMenuSelect_) is kept.</summary>
		public void NewGame()
		{
			AppData ap = App();
			for (int i = 0; i < ap.store_.Length; i++)
			{
				ap.store_[i].NewGame();
			}
			for (int i = 0; i < now_store.Length; i++)
			{
				now_store[i] = null;
				AppData.maps_[i] = null;
			}
			nowStoreNum = 0;
			extendable_num_ = 0;
			clerks = new java.util.Vector();
			clerks_stock = new java.util.Vector();
			clerkM_menu = new java.util.Vector();
			ClearCatchClerk();
			clerk_skillSet_index = -1;
			subWin_topClerkId = 0;

			study_state = TYPE_IDLE;
			menuDev_selectMenu = null;
			menuDev_selectFood = new Food[2];
			menuDev_selectClerk = null;
			mdev_index = 0;
			develFinsh_menu = new Menu();
			menu_stren = new Menu();
			mdev_graphParam1 = new int[Menu.ELEMENT_NUM];
			mdev_graphParam2 = new int[Menu.ELEMENT_NUM];
			kitchen_clerk = null;
			study_pt = 0;
			study_pt_taste = 0;
			study_pt_charm = 0;
			mdev_expect = new Menu();
			shef_comment = string.Empty;
			menuDev_scrollValue = new int[4];

			selectFs_index = 0;
			selectFs_conquestIndex = -1;
			ResetFs();
			fs_ary = new java.util.Vector();

			AREA_MOVE_CNT = 0;

			pumpkin_sellItem = new java.util.Vector();
			pumpkin_releaseFlg = 0;
			flg_androidAddEvent = 0;
			flg_seeMenuSelectWindow = false;
			flg_storePopularOver50 = 0;
			guest_task = 0;
			subWindow_recipeSelect_ = 0;
			reform_index = new int[3];
			storeInfoTop_param = new int[6];
			bgmId_ = -1;
			player_yearhighIncome = 0;
			player_income = NewReport(3);
			player_report = NewReport(5);
			player_restComeNum = NewInts(3, 12);
			human_appear = NewInts(3, 6);
			storeIncome = NewInts(3, 12);
			storeIncome_min = 0;
			storeIncome_max = 1;
			for (int i = 0; i < clear_point.Length; i++)
			{
				clear_point[i][0] = 0;
				clear_point[i][1] = 0;
			}
		}

		/// <summary>
		/// The start: the first store (area START_AREA in slot 0) with its map and tables, the
		/// first clerks placed in it, the first menus of the chosen style on its menu, and the
		/// pumpkin shop's first stock.
		/// </summary>
		public void Setting()
		{
			AppData ap = App();
			if (ap.store_.Length > START_AREA)
			{
				AddNewStore(0, START_AREA, ap.store_[START_AREA].extend_num);
				SetTable(AppData.maps_[0]);
			}
			for (int i = 0; i < START_CLERK_NUM && i < ap.clerkData_.Length; i++)
			{
				ClerkData cd = ap.clerkData_[i];
				AddNewClerk(cd.id_);
				cd.new_ = false;
				SetClerkRestroomToStore(cd);
			}
			if (now_store[0] != null)
			{
				Store store = now_store[0];
				int slot = 0;
				for (int i = 0; i < ap.menu_.Length; i++)
				{
					Menu menu = ap.menu_[i];
					if (!BitUtil.Check(menu.flag_, 1 << (1 + initMenuSelect_)))
					{
						continue;
					}
					Menu.FindMenu(menu);
					if (slot < store.menu_set.Length)
					{
						Menu.SetMenuSet(store, slot, menu);
						slot++;
					}
					menu.new_ = false;
				}
			}
			for (int i = 0; i < PUMPKIN_START_ITEMS && i < ap.food_.Length; i++)
			{
				pumpkin_sellItem.AddElement(new int[] { ap.food_[i].id_, PUMPKIN_START_COUNT });
			}
			SetHumanAppearData(0);
			RefreshStoreParam();
		}

		/// <summary>
		/// The month's restock of the pumpkin shop: every food of a category released by script
		/// command 22 (pumpkin_releaseFlg) is on sale again with PUMPKIN_START_COUNT, and popup 11
		/// tells it. Foods of other categories keep what is left of them.
		/// </summary>
		public void RestockPumpkin()
		{
			AppData ap = App();
			bool restocked = false;
			for (int i = 0; i < ap.food_.Length; i++)
			{
				Food food = ap.food_[i];
				if (!BitUtil.Check(pumpkin_releaseFlg, 1 << food.category_))
				{
					continue;
				}
				int[] item = null;
				for (int j = 0; j < pumpkin_sellItem.Size() && item == null; j++)
				{
					int[] entry = (int[])pumpkin_sellItem.ElementAt(j);
					if (entry[0] == food.id_)
					{
						item = entry;
					}
				}
				if (item == null)
				{
					pumpkin_sellItem.AddElement(new int[] { food.id_, PUMPKIN_START_COUNT });
				}
				else
				{
					item[1] = PUMPKIN_START_COUNT;
				}
				restocked = true;
			}
			if (restocked)
			{
				ap.AddPopupMessage(PUP_PUMPKIN_RESTOCK, null);
			}
		}
		#endregion

		#region stores
		/// <summary>Opens area areaId in slot with extendNum extensions: its slots start empty and a new map is made.</summary>
		public void AddNewStore(int slot, int areaId, int extendNum)
		{
			Store store = App().store_[areaId];
			store.NewGame();
			if (extendNum > 0)
			{
				ResizeStore(store, extendNum);
			}
			now_store[slot] = store;
			CountStores();
			AppData.maps_[slot] = new Map(slot);
		}

		/// <summary>
		/// Moves the store in slot to area areaId at the area's extension level, the one the move's
		/// price is for (leaving a higher level fires event 140 when the move is decided). Clerks,
		/// menus and the running plan go along, what does not fit to stock; its tables go back to stock.
		/// </summary>
		public void MoveStore(int slot, int areaId)
		{
			Store oldStore = now_store[slot];
			Store store = App().store_[areaId];
			ReturnTables(slot);
			store.NewGame();
			if (oldStore != null)
			{
				for (int i = 0; i < oldStore.menu_set.Length; i++)
				{
					if (i < store.menu_set.Length)
					{
						store.menu_set[i] = oldStore.menu_set[i];
					}
					else
					{
						BackMenuToStock(oldStore.menu_set[i]);
					}
				}
				MoveClerks(oldStore.clerk_kitchen, store.clerk_kitchen);
				MoveClerks(oldStore.clerk_hall, store.clerk_hall);
				store.root_floor_ = oldStore.root_floor_;
				store.root_regi_ = oldStore.root_regi_;
				store.root_wall_ = oldStore.root_wall_;
				store.acting_leaderInstructId_ = oldStore.acting_leaderInstructId_;
				if (oldStore != store)
				{
					oldStore.NewGame();
				}
			}
			now_store[slot] = store;
			CountStores();
			AppData.maps_[slot] = new Map(slot);
			RebuildClerkHumans(slot);
			SetClerkBelongStoreId();
		}

		/// <summary>Extends the store in slot by one level (at most 2): more slots, a new map; its tables go back to stock.</summary>
		public void ExtendStore(int slot)
		{
			Store store = now_store[slot];
			if (store == null)
			{
				return;
			}
			ReturnTables(slot);
			ResizeStore(store, AppData.ClampMax(store.extend_num + 1, 2));
			AppData.maps_[slot] = new Map(slot);
			RebuildClerkHumans(slot);
			SetClerkBelongStoreId();
		}

		/// <summary>Sets the extension level and resizes the slot arrays, keeping their contents; what no longer fits goes back to stock.</summary>
		private void ResizeStore(Store store, int extendNum)
		{
			store.extend_num = extendNum;
			int[] oldMenu = store.menu_set;
			int[] oldStock = store.menu_stock;
			int[] oldKit = store.clerk_kitchen;
			int[] oldHall = store.clerk_hall;
			store.menu_set = new int[store.capa_menuNum_[extendNum]];
			store.menu_stock = new int[store.capa_menuNum_[extendNum]];
			store.clerk_kitchen = new int[store.capa_kitNum_[extendNum]];
			store.clerk_hall = new int[store.capa_hallNum_[extendNum]];
			for (int i = 0; i < store.menu_set.Length; i++)
			{
				store.menu_set[i] = i < oldMenu.Length ? oldMenu[i] : MENU_EMPTY;
			}
			for (int i = store.menu_set.Length; i < oldMenu.Length; i++)
			{
				BackMenuToStock(oldMenu[i]);
			}
			for (int i = 0; i < store.menu_stock.Length && i < oldStock.Length; i++)
			{
				store.menu_stock[i] = oldStock[i];
			}
			MoveClerks(oldKit, store.clerk_kitchen);
			MoveClerks(oldHall, store.clerk_hall);
		}

		/// <summary>Copies clerk slots from src into dst (dst's free slots are -1); clerks that do not fit go to the restroom.</summary>
		private void MoveClerks(int[] src, int[] dst)
		{
			for (int i = 0; i < dst.Length; i++)
			{
				dst[i] = -1;
			}
			for (int i = 0; i < src.Length; i++)
			{
				if (i < dst.Length)
				{
					dst[i] = src[i];
				}
				else if (src[i] != -1)
				{
					clerks_stock.AddElement(new JInteger(src[i]));
				}
			}
		}

		private void BackMenuToStock(int menuId)
		{
			if (menuId == MENU_EMPTY || menuId < 0)
			{
				return;
			}
			Menu menu = App().menu_[menuId];
			menu.haveNum_ = AppData.ClampMax(menu.haveNum_ + 1, Menu.HAVE_MAX);
		}

		/// <summary>The tables placed in slot's map go back to stock.</summary>
		private void ReturnTables(int slot)
		{
			Map map = AppData.maps_[slot];
			if (map == null || map.setmath_node == null)
			{
				return;
			}
			for (int i = 0; i < map.setmath_node.Length; i++)
			{
				SetMath sm = map.setmath_node[i];
				if (sm == null || sm.furniture_set == null)
				{
					continue;
				}
				sm.furniture_set.haveNum_++;
				sm.furniture_set = null;
			}
		}

		private void CountStores()
		{
			nowStoreNum = 0;
			for (int i = 0; i < now_store.Length; i++)
			{
				if (now_store[i] != null)
				{
					nowStoreNum++;
				}
			}
		}

		/// <summary>Places held tables (stock, haveNum_ above 0) on the empty spots of the map, in set order.</summary>
		public void SetTable(Map map)
		{
			if (map == null || map.setmath_node == null)
			{
				return;
			}
			FurnitureSet[] sets = App().furnitureSet_;
			for (int i = 0; i < map.setmath_node.Length; i++)
			{
				SetMath sm = map.setmath_node[i];
				if (sm == null || sm.furniture_set != null)
				{
					continue;
				}
				for (int j = 0; j < sets.Length; j++)
				{
					// Only a set of the spot's size fits (sizes 1, 2, 4 are size classes 0, 1, 2).
					int sizeClass = sets[j].setSize_ == 4 ? 2 : sets[j].setSize_ - 1;
					if (sets[j].haveNum_ > 0 && sizeClass == sm.data[5])
					{
						sm.BuildTable(sets[j].id_);
						break;
					}
				}
			}
		}

		/// <summary>
		/// The guests a store draws follow its popularity: human_appear[slot] is recomputed per
		/// generation from the tables and layout of slot (Store.generation_eva, both parts summed).
		/// </summary>
		public void SetHumanAppearData(int slot)
		{
			if (slot < 0 || slot >= now_store.Length || now_store[slot] == null)
			{
				return;
			}
			Store.SetPopularEvaFromSubForm(slot);
			for (int g = 0; g < Store.generation_eva.Length; g++)
			{
				human_appear[slot][g] = Store.generation_eva[g][0] + Store.generation_eva[g][1];
			}
		}

		/// <summary>Recomputes the store figures after a change: store count, where each clerk works, the restroom list and the clerks' values.</summary>
		public void RefreshStoreParam()
		{
			CountStores();
			SetClerkBelongStoreId();
			AppData ap = App();
			for (int i = 0; i < clerks.Size(); i++)
			{
				int id = ((JInteger)clerks.ElementAt(i)).IntValue();
				ap.clerkData_[id].SetDispValue();
			}
		}

		/// <summary>Next owned slot with left/right (wrapping); unchanged without input.</summary>
		public int SelectMoveStoreIndex(int cur)
		{
			return SelectMoveStore(cur, KairoKey.KEY_LEFT, KairoKey.KEY_RIGHT);
		}

		/// <summary>Next owned slot with up/down (wrapping); unchanged without input.</summary>
		public int SelectMoveStoreIndexUpDown(int cur)
		{
			return SelectMoveStore(cur, KairoKey.KEY_UP, KairoKey.KEY_DOWN);
		}

		private int SelectMoveStore(int cur, int keyPrev, int keyNext)
		{
			Canvas canvas = Canvas.GetInstance();
			int step = 0;
			if (canvas.CheckKeyRepeat(keyPrev))
			{
				step = -1;
			}
			else if (canvas.CheckKeyRepeat(keyNext))
			{
				step = 1;
			}
			if (step == 0 || nowStoreNum <= 1)
			{
				return cur;
			}
			int n = now_store.Length;
			int idx = cur;
			for (int i = 0; i < n; i++)
			{
				idx = (idx + step + n) % n;
				if (now_store[idx] != null)
				{
					return idx;
				}
			}
			return cur;
		}

		/// <summary>Fills storeIncome (profit per month) and the graph range, for one slot or all (-1).</summary>
		public void SetStoreIncomeGraph(int slot)
		{
			int min = int.MaxValue;
			int max = 0;
			for (int s = 0; s < storeIncome.Length; s++)
			{
				for (int m = 0; m < 12; m++)
				{
					int v = player_income[s][0][m][0] - player_income[s][0][m][1];
					storeIncome[s][m] = v;
					if (now_store[s] == null || (slot != -1 && slot != s))
					{
						continue;
					}
					int a = System.Math.Abs(v);
					if (a < min)
					{
						min = a;
					}
					if (a > max)
					{
						max = a;
					}
				}
			}
			if (min == int.MaxValue)
			{
				min = 0;
			}
			if (max <= min)
			{
				max = min + 1;
			}
			storeIncome_min = min;
			storeIncome_max = max;
		}

		/// <summary>A month begins: its row of the report (store income, the other rows, visitors) is cleared.</summary>
		public void ClearMonthReport(int month)
		{
			for (int s = 0; s < player_income.Length; s++)
			{
				player_income[s][0][month] = new int[2];
				player_restComeNum[s][month] = 0;
			}
			for (int r = 0; r < player_report.Length; r++)
			{
				player_report[r][0][month] = new int[2];
			}
		}

		/// <summary>The year ends: the year's sales of all stores are kept when they are the best yet.</summary>
		public void KeepYearHighIncome()
		{
			long sales = 0;
			for (int s = 0; s < player_income.Length; s++)
			{
				for (int m = 0; m < 12; m++)
				{
					sales += player_income[s][0][m][0];
				}
			}
			player_yearhighIncome = System.Math.Max(player_yearhighIncome, sales);
		}
		#endregion

		#region clerks
		/// <summary>Hires the clerk.</summary>
		public void AddNewClerk(int clerkId)
		{
			ClerkData cd = App().clerkData_[clerkId];
			for (int i = 0; i < clerks.Size(); i++)
			{
				if (((JInteger)clerks.ElementAt(i)).IntValue() == clerkId)
				{
					return;
				}
			}
			clerks.AddElement(new JInteger(clerkId));
			if (cd.state_ == 0)
			{
				cd.state_ = 1;
			}
			cd.new_ = true;
			cd.nowStoreIndex = -1;
		}

		/// <summary>
		/// Puts a new hire in the first free slot of the stores, current store first: a hall clerk
		/// (jobInfo_ 1) in the hall, others in the kitchen, then the other area; the restroom when all are full.
		/// </summary>
		public void SetClerkRestroomToStore(ClerkData c)
		{
			AppData ap = App();
			int cur = ap.GetNowStoreIndex();
			int[] order = new int[now_store.Length];
			order[0] = (cur >= 0 && cur < now_store.Length) ? cur : 0;
			for (int i = 0, k = 1; i < now_store.Length; i++)
			{
				if (i != order[0])
				{
					order[k++] = i;
				}
			}
			bool hallFirst = c.jobInfo_ == ClerkData.TYPE_HALL;
			for (int pass = 0; pass < 2; pass++)
			{
				bool hall = (pass == 0) == hallFirst;
				for (int o = 0; o < order.Length; o++)
				{
					int s = order[o];
					Store store = now_store[s];
					if (store == null)
					{
						continue;
					}
					int[] slots = hall ? store.clerk_hall : store.clerk_kitchen;
					for (int j = 0; j < slots.Length; j++)
					{
						if (slots[j] != -1)
						{
							continue;
						}
						slots[j] = c.id_;
						c.jobInfo_ = hall ? 1 : 2;
						RemoveFromStock(c.id_);
						HumanManager.GetInstance().AddClerk(s, c.jobInfo_, c.id_);
						SetClerkBelongStoreId();
						return;
					}
				}
			}
			if (!InStock(c.id_))
			{
				clerks_stock.AddElement(new JInteger(c.id_));
			}
			SetClerkBelongStoreId();
		}

		/// <summary>
		/// Sets each hired clerk's nowStoreIndex to the slot of the store that has them (-1 = restroom);
		/// a clerk placed in a store leaves the restroom list, a hired clerk placed nowhere joins it.
		/// </summary>
		public void SetClerkBelongStoreId()
		{
			AppData ap = App();
			for (int i = 0; i < clerks.Size(); i++)
			{
				int id = ((JInteger)clerks.ElementAt(i)).IntValue();
				int where = FindClerkStore(id);
				ap.clerkData_[id].nowStoreIndex = where;
				if (where != -1)
				{
					RemoveFromStock(id);
				}
				else if (!InStock(id))
				{
					clerks_stock.AddElement(new JInteger(id));
				}
			}
		}

		private int FindClerkStore(int id)
		{
			for (int s = 0; s < now_store.Length; s++)
			{
				Store store = now_store[s];
				if (store == null)
				{
					continue;
				}
				for (int j = 0; j < store.clerk_kitchen.Length; j++)
				{
					if (store.clerk_kitchen[j] == id)
					{
						return s;
					}
				}
				for (int j = 0; j < store.clerk_hall.Length; j++)
				{
					if (store.clerk_hall[j] == id)
					{
						return s;
					}
				}
			}
			return -1;
		}

		private bool InStock(int id)
		{
			for (int i = 0; i < clerks_stock.Size(); i++)
			{
				if (((JInteger)clerks_stock.ElementAt(i)).IntValue() == id)
				{
					return true;
				}
			}
			return false;
		}

		private void RemoveFromStock(int id)
		{
			for (int i = clerks_stock.Size() - 1; i >= 0; i--)
			{
				if (((JInteger)clerks_stock.ElementAt(i)).IntValue() == id)
				{
					clerks_stock.RemoveElementAt(i);
				}
			}
		}

		/// <summary>Drops the caught clerk.</summary>
		public void ClearCatchClerk()
		{
			s1_clerkId = -1;
			s1_page = -1;
			s1_page2 = 0;
			s1_aryIndex = 0;
		}

		/// <summary>The clerk at a spot: area 1 kitchen, 2 hall of store slot storeIdx; area 5 (or storeIdx -1) the restroom list.</summary>
		private int GetSpot(int storeIdx, int area, int slot)
		{
			if (storeIdx == -1 || area == 5)
			{
				return slot < clerks_stock.Size() ? ((JInteger)clerks_stock.ElementAt(slot)).IntValue() : -1;
			}
			Store store = now_store[storeIdx];
			int[] slots = area == 2 ? store.clerk_hall : store.clerk_kitchen;
			return slots[slot];
		}

		/// <summary>Puts a clerk (or -1) at a store spot and sets the clerk's area (kitchen 2, hall 1).</summary>
		private void SetStoreSpot(int storeIdx, int area, int slot, int clerkId)
		{
			Store store = now_store[storeIdx];
			if (area == 2)
			{
				store.clerk_hall[slot] = clerkId;
			}
			else
			{
				store.clerk_kitchen[slot] = clerkId;
			}
			if (clerkId != -1)
			{
				App().clerkData_[clerkId].jobInfo_ = area == 2 ? 1 : 2;
			}
		}

		/// <summary>
		/// Moves the caught clerk to the spot (storeIdx, area, slot); a clerk already there
		/// (targetClerkId) takes the caught clerk's old spot. Area 1 kitchen, 2 hall, 5 restroom.
		/// </summary>
		public void Proc_clerkChange(int storeIdx, int area, int slot, int targetClerkId)
		{
			int caught = s1_clerkId;
			if (caught == -1)
			{
				return;
			}
			bool fromStock = s1_page == -1 || s1_page2 == 5;
			bool toStock = storeIdx == -1 || area == 5;
			if (fromStock && toStock)
			{
				return;
			}
			if (!fromStock && !toStock && s1_page == storeIdx && s1_page2 == area && s1_aryIndex == slot)
			{
				return;
			}
			if (toStock)
			{
				if (targetClerkId == -1)
				{
					Proc_clerkStock(s1_page, s1_page2, s1_aryIndex, caught);
					return;
				}
				// The restroom clerk takes the caught clerk's spot, the caught clerk takes its place in the list.
				ReplaceAt(clerks_stock, slot, new JInteger(caught), true);
				SetStoreSpot(s1_page, s1_page2, s1_aryIndex, targetClerkId);
				RebuildClerkHumans(s1_page);
			}
			else if (fromStock)
			{
				int idx = s1_aryIndex;
				if (idx >= clerks_stock.Size() || ((JInteger)clerks_stock.ElementAt(idx)).IntValue() != caught)
				{
					idx = -1;
					for (int i = 0; i < clerks_stock.Size(); i++)
					{
						if (((JInteger)clerks_stock.ElementAt(i)).IntValue() == caught)
						{
							idx = i;
						}
					}
					if (idx == -1)
					{
						return;
					}
				}
				if (targetClerkId != -1)
				{
					ReplaceAt(clerks_stock, idx, new JInteger(targetClerkId), true);
				}
				else
				{
					clerks_stock.RemoveElementAt(idx);
				}
				SetStoreSpot(storeIdx, area, slot, caught);
				RebuildClerkHumans(storeIdx);
			}
			else
			{
				SetStoreSpot(s1_page, s1_page2, s1_aryIndex, targetClerkId);
				SetStoreSpot(storeIdx, area, slot, caught);
				RebuildClerkHumans(s1_page);
				if (storeIdx != s1_page)
				{
					RebuildClerkHumans(storeIdx);
				}
			}
			SetClerkBelongStoreId();
		}

		/// <summary>Puts o at index idx of v, replacing the element there when replace is set.</summary>
		private static void ReplaceAt(java.util.Vector v, int idx, object o, bool replace)
		{
			java.util.Vector tail = new java.util.Vector();
			for (int i = replace ? idx + 1 : idx; i < v.Size(); i++)
			{
				tail.AddElement(v.ElementAt(i));
			}
			while (v.Size() > idx)
			{
				v.RemoveElementAt(v.Size() - 1);
			}
			v.AddElement(o);
			for (int i = 0; i < tail.Size(); i++)
			{
				v.AddElement(tail.ElementAt(i));
			}
		}

		/// <summary>Sends the clerk at a store spot to the restroom (nothing for a clerk already there).</summary>
		public void Proc_clerkStock(int storeIdx, int area, int slot, int clerkId)
		{
			if (storeIdx == -1 || area == 5 || clerkId == -1)
			{
				return;
			}
			if (GetSpot(storeIdx, area, slot) != clerkId)
			{
				return;
			}
			SetStoreSpot(storeIdx, area, slot, -1);
			if (!InStock(clerkId))
			{
				clerks_stock.AddElement(new JInteger(clerkId));
			}
			RebuildClerkHumans(storeIdx);
			SetClerkBelongStoreId();
		}

		/// <summary>The figures of slot's clerks are made again from its kitchen and hall.</summary>
		private void RebuildClerkHumans(int slot)
		{
			if (slot < 0 || slot >= now_store.Length || now_store[slot] == null)
			{
				return;
			}
			HumanManager hm = HumanManager.GetInstance();
			java.util.Vector v = hm.GetClerks_s(slot);
			if (v.Size() > 0)
			{
				v.RemoveAllElements();
			}
			Store store = now_store[slot];
			AppData ap = App();
			for (int j = 0; j < store.clerk_kitchen.Length; j++)
			{
				if (store.clerk_kitchen[j] != -1)
				{
					ClerkData cd = ap.clerkData_[store.clerk_kitchen[j]];
					hm.AddClerk(slot, cd.jobInfo_, cd.id_);
				}
			}
			for (int j = 0; j < store.clerk_hall.Length; j++)
			{
				if (store.clerk_hall[j] != -1)
				{
					ClerkData cd = ap.clerkData_[store.clerk_hall[j]];
					hm.AddClerk(slot, cd.jobInfo_, cd.id_);
				}
			}
		}

		/// <summary>Picks the two hired clerks shown in sub-window headers (index into clerks of the first).</summary>
		public void Update_subWinTopClerkId()
		{
			int n = clerks.Size();
			subWin_topClerkId = n >= 2 ? GameUtil.Random(n - 1) : 0;
		}

		/// <summary>The salary of the period: each hired clerk's salary times the months worked, kept in totalSalary_; returns the sum.</summary>
		public int GetSalaryPay()
		{
			AppData ap = App();
			int sum = 0;
			for (int i = 0; i < clerks.Size(); i++)
			{
				ClerkData cd = ap.clerkData_[((JInteger)clerks.ElementAt(i)).IntValue()];
				int months = 0;
				for (int m = 0; m < 12; m++)
				{
					if (BitUtil.Check(cd.goWorkMonthNum_, 1 << m))
					{
						months++;
					}
				}
				cd.totalSalary_ = cd.salary_ * months;
				sum += cd.totalSalary_;
			}
			return sum;
		}

		/// <summary>After paying: the months worked and the period totals start again.</summary>
		public void ResetClerkWorkMonthNum()
		{
			AppData ap = App();
			for (int i = 0; i < clerks.Size(); i++)
			{
				ClerkData cd = ap.clerkData_[((JInteger)clerks.ElementAt(i)).IntValue()];
				cd.goWorkMonthNum_ = 0;
				cd.totalSalary_ = 0;
			}
		}

		/// <summary>
		/// Month hook: every clerk working in a store counts month (0-11) as worked, and the EXP
		/// stored from meals goes to the clerk's job; a job mastered by it opens the job-master window (68).
		/// </summary>
		public void AddClerkWorkMonth(int month)
		{
			AppData ap = App();
			for (int i = 0; i < clerks.Size(); i++)
			{
				ClerkData cd = ap.clerkData_[((JInteger)clerks.ElementAt(i)).IntValue()];
				if (cd.nowStoreIndex != -1)
				{
					cd.goWorkMonthNum_ = BitUtil.On(cd.goWorkMonthNum_, 1 << month);
					int exp = cd.exp_storage_;
					cd.exp_storage_ = 0;
					if (exp > 0 && cd.AddJobExp(exp))
					{
						form.SubForm master = new form.SubForm(form.SubForm.TYPE_JOB_MASTER);
						master.clerkData_index = cd.id_;
						ap.Push(master);
					}
				}
			}
		}
		#endregion

		#region menu development
		/// <summary>Sets the development state.</summary>
		public static void ChangeStudyState(int state)
		{
			study_state = state;
		}

		/// <summary>Radar values: a's elements before, b's after.</summary>
		public void SetMDevGraphParam(Menu a, Menu b)
		{
			for (int i = 0; i < Menu.ELEMENT_NUM; i++)
			{
				mdev_graphParam1[i] = a == null ? 0 : a.v_param_[i];
				mdev_graphParam2[i] = b == null ? 0 : b.v_param_[i];
			}
		}

		/// <summary>
		/// Starts the research: the two foods (already taken from stock) are used up, the result's
		/// taste and charm are fixed and the state becomes running (3 when the combination makes a recipe's dish).
		/// </summary>
		public void Start_developMenu(Menu m, Food f1, Food f2)
		{
			if (m == null)
			{
				return;
			}
			Menu.CreateFinishMenu(m, develFinsh_menu, f1, f2);
			study_pt = 0;
			study_pt_taste = develFinsh_menu.menu_taste_;
			study_pt_charm = develFinsh_menu.menu_charm_;
			Recipe recipe = Recipe.GetNewRecipe(m, f1, f2);
			ChangeStudyState(recipe != null ? TYPE_STUDY_RECIPE : TYPE_STUDY);
			kitchen_clerk = null;
			if (menuDev_selectClerk != null && menuDev_selectClerk.nowStoreIndex != -1)
			{
				kitchen_clerk = HumanManager.GetInstance().GetClerkFromId(menuDev_selectClerk.nowStoreIndex, menuDev_selectClerk.id_);
			}
		}

		/// <summary>
		/// One game frame of research: study_pt grows by 10 plus the chief's research power; at
		/// STUDY_PT_MAX the chief's count rises and the result opens (the recipe's new dish: 69 then 70; otherwise 37).
		/// Meanwhile the chief's figure (kitchen_clerk) shows the research effects each STUDY_EFF_STEP.
		/// The dish and foods stay chosen: 69/70 look the recipe up from them while open.
		/// </summary>
		public void Update_study()
		{
			if (study_state != TYPE_STUDY && study_state != TYPE_STUDY_RECIPE)
			{
				return;
			}
			if (menuDev_selectMenu == null)
			{
				ChangeStudyState(TYPE_IDLE);
				return;
			}
			int power = menuDev_selectClerk == null ? 0 : menuDev_selectClerk.disp_v[3];
			int step = study_pt / STUDY_EFF_STEP;
			study_pt = AppData.ClampMax(study_pt + 10 + power, STUDY_PT_MAX);
			AppData ap = App();
			if (study_pt < STUDY_PT_MAX)
			{
				if (kitchen_clerk != null && study_pt / STUDY_EFF_STEP != step)
				{
					string[] words = Human.ef_fukiMessage[STUDY_FUKI_CATEGORY];
					int word = GameUtil.Random(words.Length);
					ap.AddEffectStudyB2(kitchen_clerk.map_id, 0, STUDY_EFF_TIME, STUDY_EFF_WAIT, STUDY_EFF_ICON, STUDY_EFF_DIS, study_pt * 100 / STUDY_PT_MAX);
					ap.AddEffectStudyFukidashi(kitchen_clerk.map_id, 0, STUDY_EFF_TIME + STUDY_EFF_WAIT, STUDY_FUKI_CATEGORY, word, new Font().StringWidth(words[word]));
				}
				return;
			}
			Recipe recipe = Recipe.GetNewRecipe(menuDev_selectMenu, menuDev_selectFood[0], menuDev_selectFood[1]);
			ChangeStudyState(TYPE_FINISH);
			menuDev_selectClerk.study_num_++;
			if (recipe != null)
			{
				// The new dish takes the research's taste and charm, which 70 shows beside its price.
				Menu newMenu = ap.menu_[recipe.new_menu_];
				Menu.FindMenu(newMenu);
				newMenu.menu_taste_ = study_pt_taste;
				newMenu.menu_charm_ = study_pt_charm;
				if (recipe.state_ == 0)
				{
					recipe.ChangeState(1);
				}
				ap.Push(new form.SubForm(form.SubForm.TYPE_NEW_DISH_INFO));
				form.SubForm sf = new form.SubForm(form.SubForm.TYPE_NEW_DISH);
				sf.clerkData_index = menuDev_selectClerk != null ? menuDev_selectClerk.id_ : 0;
				ap.Push(sf);
			}
			else
			{
				ap.Push(new form.SubForm(form.SubForm.TYPE_MENU_DEVELOP_FINISH));
			}
		}

		/// <summary>The chief's forecast comment, and the radar before/after for the forecast page.</summary>
		public void SetMDevComment(Menu m, Menu expect)
		{
			SetMDevGraphParam(m, expect);
			if (m == null || expect == null)
			{
				shef_comment = string.Empty;
				return;
			}
			int before = m.menu_taste_ + m.menu_charm_;
			int after = expect.menu_taste_ + expect.menu_charm_;
			if (after > before)
			{
				shef_comment = "おいしくなりそうです！";
			}
			else if (after == before)
			{
				shef_comment = "あまり変わらないかも…";
			}
			else
			{
				shef_comment = "うーん、微妙です…";
			}
		}

		/// <summary>The secretary's one-line hint on the development screen.</summary>
		public string GetMDevCommentUeito()
		{
			if (menuDev_selectMenu == null)
			{
				return "開発する料理を選んでください";
			}
			int need = menuDev_selectMenu.rank_;
			for (int i = 0; i < 2; i++)
			{
				if (menuDev_selectFood[i] != null)
				{
					need += menuDev_selectFood[i].star_;
				}
			}
			int power = menuDev_selectClerk == null ? 0 : menuDev_selectClerk.disp_v[3];
			if (power < need)
			{
				return "<co=FF0000>研究力が足りません</co>";
			}
			if (menuDev_selectFood[0] == null && menuDev_selectFood[1] == null)
			{
				return "食材を選ぶと料理が変わりますよ";
			}
			return "準備ができたら開発スタートです";
		}

		/// <summary>The new marks on menus and foods have been seen: cleared.</summary>
		public void ChMenuAndFoodNewMark()
		{
			AppData ap = App();
			for (int i = 0; i < ap.menu_.Length; i++)
			{
				ap.menu_[i].new_ = false;
			}
			for (int i = 0; i < ap.food_.Length; i++)
			{
				ap.food_[i].new_ = false;
			}
		}
		#endregion

		#region guests
		/// <summary>
		/// The guest rates the store by the dish ordered last: the mean of its elements (0-100)
		/// weighted by the guest's element weights raises the guest's best rating, shown over the guest.
		/// </summary>
		public static void CustomerGetStoreEva(int kind, Human h)
		{
			if (h == null || h.older_menu == null || h.older_menu.Size() == 0)
			{
				return;
			}
			AppData ap = App();
			int[] order = (int[])h.older_menu.ElementAt(h.older_menu.Size() - 1);
			if (order[0] < 0 || order[0] >= ap.menu_.Length || h.data_index < 0 || h.data_index >= ap.guest_.Length)
			{
				return;
			}
			Menu menu = ap.menu_[order[0]];
			Guest guest = ap.guest_[h.data_index];
			int sum = 0;
			int weights = 0;
			for (int i = 0; i < Menu.ELEMENT_NUM; i++)
			{
				sum += menu.v_param_[i] * guest.w_element_[i];
				weights += guest.w_element_[i];
			}
			int eva = AppData.Clamp(sum / System.Math.Max(weights, 1), 0, 100);
			int before = guest.storeEva_highScore;
			if (guest.storeEva_highScore < eva)
			{
				guest.storeEva_highScore = eva;
			}
			ap.AddEffectStoreEvaFukidashi(h.map_id, 0, h.id, before, guest.storeEva_highScore);
		}
		#endregion

		#region clear point
		/// <summary>The clear-point tally: money, stores, clerks, dishes, recipes, guests met; points per CPOINT_RATE.</summary>
		public void SetClearPoint()
		{
			AppData ap = App();
			clear_point[0][0] = ap.save_.lngs[LNG_MONEY];
			clear_point[1][0] = nowStoreNum;
			clear_point[2][0] = clerks.Size();
			long menus = 0;
			for (int i = 0; i < ap.menu_.Length; i++)
			{
				if (ap.menu_[i].state_ != 0)
				{
					menus++;
				}
			}
			clear_point[3][0] = menus;
			long recipes = 0;
			for (int i = 0; i < ap.recipe_.Length; i++)
			{
				if (ap.recipe_[i].state_ != 0)
				{
					recipes++;
				}
			}
			clear_point[4][0] = recipes;
			long guests = 0;
			for (int i = 0; i < ap.guest_.Length; i++)
			{
				if (ap.guest_[i].state_ != 0)
				{
					guests++;
				}
			}
			clear_point[5][0] = guests;
			clear_point[0][1] = System.Math.Max(0L, clear_point[0][0] / 10000) * CPOINT_RATE[0];
			for (int i = 1; i < clear_point.Length; i++)
			{
				clear_point[i][1] = clear_point[i][0] * CPOINT_RATE[i];
			}
		}
		#endregion

		#region food search
		private void ResetFs()
		{
			for (int i = 0; i < getFsItem_now.Length; i++)
			{
				getFsItem_now[i] = 0;
			}
			for (int i = 0; i < fs_str.Length; i++)
			{
				fs_str[i] = string.Empty;
				fs_strCnt[i] = -1;
			}
			fs_end = 0;
			fs_frame_ = 0;
			fs_shown_ = 0;
		}

		/// <summary>Prepares a search; false (no search) when fewer than two clerks are hired.</summary>
		public bool Init_fs()
		{
			if (clerks.Size() < 2)
			{
				return false;
			}
			ResetFs();
			fs_ary = new java.util.Vector();
			return true;
		}

		/// <summary>
		/// Rolls the finds of the search at selectFs_index: a dish not yet known (10%), money
		/// (30%: a quarter of the site's cost plus 0-9 thousand yen) or a food.
		/// </summary>
		public void SetGetItem_fs()
		{
			AppData ap = App();
			ResetFs();
			fs_ary = new java.util.Vector();
			FoodSeach fs = ap.fs_[selectFs_index];
			for (int i = 0; i < FS_FIND_NUM; i++)
			{
				int r = GameUtil.Random(100);
				int[] find = null;
				if (r < 10 && ap.menu_.Length > 0)
				{
					int start = GameUtil.Random(ap.menu_.Length);
					for (int k = 0; k < ap.menu_.Length; k++)
					{
						Menu m = ap.menu_[(start + k) % ap.menu_.Length];
						if (m.state_ == 0)
						{
							find = new int[] { 1, m.id_, 1 };
							break;
						}
					}
				}
				else if (r < 40)
				{
					find = new int[] { 2, 0, System.Math.Max(1000, fs.cost_ / 4 + GameUtil.Random(10) * 1000) };
				}
				if (find == null && ap.food_.Length > 0)
				{
					find = new int[] { 0, ap.food_[GameUtil.Random(ap.food_.Length)].id_, 1 };
				}
				if (find != null)
				{
					fs_ary.AddElement(find);
				}
			}
		}

		/// <summary>One frame of the search: every FS_STEP_TIME frames the next find is shown and counted.</summary>
		public void Update_fs()
		{
			if (fs_end == 2)
			{
				return;
			}
			fs_frame_++;
			for (int i = 0; i < fs_strCnt.Length; i++)
			{
				if (fs_strCnt[i] >= 0)
				{
					fs_strCnt[i]++;
				}
			}
			if (fs_frame_ % FS_STEP_TIME != 0)
			{
				return;
			}
			if (fs_shown_ >= fs_ary.Size())
			{
				fs_end = 2;
				for (int i = 0; i < fs_strCnt.Length; i++)
				{
					fs_strCnt[i] = -1;
				}
				return;
			}
			AppData ap = App();
			int[] find = (int[])fs_ary.ElementAt(fs_shown_);
			fs_shown_++;
			string line;
			if (find[0] == 0)
			{
				getFsItem_now[0] += find[2];
				line = form.MyFormBase.LT("<0>を見つけた！", ap.food_[find[1]].name_);
			}
			else if (find[0] == 1)
			{
				getFsItem_now[1] += find[2];
				line = form.MyFormBase.LT("<0>を見つけた！", ap.menu_[find[1]].name_);
			}
			else
			{
				getFsItem_now[2] += find[2];
				line = form.MyFormBase.LT("<0>を拾った！", form.MyFormBase.YEN("円", find[2]));
			}
			ap.AddEffectFS(0, 10, 20, 177, 120000, -2000, 100, find[0], find[0] == 2 ? find[2] : find[1]);
			// The newest line goes to the bottom; the older one moves up.
			for (int i = 0; i < fs_str.Length - 1; i++)
			{
				fs_str[i] = fs_str[i + 1];
				fs_strCnt[i] = fs_strCnt[i + 1];
			}
			fs_str[fs_str.Length - 1] = line;
			fs_strCnt[fs_strCnt.Length - 1] = 0;
			if (fs_shown_ >= fs_ary.Size())
			{
				fs_end = 1;
			}
		}

		/// <summary>The walking searcher in the picture box.</summary>
		public void Draw_fs(Graphics g)
		{
			int x = 137 + 8 + (fs_end == 2 ? 32 : fs_frame_ % 64);
			Draw_miniChara(g, x, 143, fs_end == 2 ? -1 : fs_frame_, 0, true);
		}

		/// <summary>Adds the finds to the stock and money; the site's next treasure is marked found (silver).</summary>
		public void End_fs()
		{
			AppData ap = App();
			for (int i = 0; i < fs_ary.Size(); i++)
			{
				int[] find = (int[])fs_ary.ElementAt(i);
				if (find[0] == 0)
				{
					Food.FindFood(ap.food_[find[1]]);
				}
				else if (find[0] == 1)
				{
					Menu.FindMenu(ap.menu_[find[1]]);
				}
				else
				{
					ap.AddMoney(find[2], 4);
				}
			}
			FoodSeach fs = ap.fs_[selectFs_index];
			if (selectFs_conquestIndex >= 0 && selectFs_conquestIndex < fs.conquest.Length
				&& fs.conquest[selectFs_conquestIndex][0] == 0)
			{
				fs.conquest[selectFs_conquestIndex][0] = 1;
			}
			fs_end = 0;
		}
		#endregion

		#region area map
		/// <summary>The area map opens on area storeId (the window's page_) with no move running.</summary>
		public void Area_setPos(int storeId)
		{
			area_dir_ = 0;
			AREA_MOVE_CNT = 0;
		}

		/// <summary>Left/up and right/down step f.page_ through the areas (store_); input waits while AREA_MOVE_CNT runs.</summary>
		public void Area_update(form.SubForm f)
		{
			if (AREA_MOVE_CNT > 0)
			{
				AREA_MOVE_CNT--;
				return;
			}
			int n = App().store_.Length;
			if (n == 0)
			{
				return;
			}
			Canvas canvas = Canvas.GetInstance();
			int step = 0;
			if (canvas.CheckKeyRepeat(KairoKey.KEY_LEFT) || canvas.CheckKeyRepeat(KairoKey.KEY_UP))
			{
				step = -1;
			}
			else if (canvas.CheckKeyRepeat(KairoKey.KEY_RIGHT) || canvas.CheckKeyRepeat(KairoKey.KEY_DOWN))
			{
				step = 1;
			}
			if (step != 0)
			{
				f.page_ = (f.page_ + step + n) % n;
				area_dir_ = step;
				AREA_MOVE_CNT = AREA_MOVE_TIME;
			}
		}

		/// <summary>The area map: every area with the chosen one marked, then its name, price and whether it is owned.</summary>
		public void Area_draw(Graphics g, form.SubForm f)
		{
			AppData ap = App();
			ap.DrawWindow(g, 222, 170, 0, "立地選択");
			int n = ap.store_.Length;
			if (n == 0)
			{
				return;
			}
			int sel = f.page_;
			ap.DrawBox(g, 15, 60, 224, 140);
			for (int i = 0; i < n; i++)
			{
				int x = 30 + (180 * i) / System.Math.Max(1, n - 1 == 0 ? 1 : n - 1);
				if (n == 1)
				{
					x = 120;
				}
				int y = 100 - (AREA_MOVE_CNT > 0 && i == sel ? area_dir_ * AREA_MOVE_CNT : 0);
				if (i == sel)
				{
					g.SetColor(form.MyFormBase.SC_WINDOW_SELECT);
					g.FillRect(x - 8, y - 8, 16, 16);
				}
				g.SetColor(form.MyFormBase.SC_WINDOW_BLACK);
				g.DrawRect(x - 6, y - 6, 12, 12);
				int owned = OwnedSlot(ap.store_[i].id_);
				if (owned != -1)
				{
					g.DrawString(form.MyFormBase.LT("<0>号店", owned + 1), x, y + 10, Graphics.HCENTER);
				}
			}
			Store store = ap.store_[sel];
			ap.DrawBox(g, 15, 144, 224, 202);
			g.SetColor(form.MyFormBase.SC_WINDOW_BLACK);
			g.DrawString(form.MyFormBase.LT(store.name_), 120, 150, Graphics.HCENTER);
			int slot = OwnedSlot(store.id_);
			if (slot != -1)
			{
				g.DrawString(form.MyFormBase.LT("<0>号店（営業中）", slot + 1), 120, 168, Graphics.HCENTER);
			}
			else
			{
				// A move (TaskInfo.TYPE_EXTEND) pays half, as its decide in SubForm.UpdateStoreAndEvents.cs does.
				int cost = store.cost_[store.extend_num];
				if (f.type_ == form.SubForm.TYPE_AREA_INFO && ap.mplan_[f.mplan_index].task_ == TaskInfo.TYPE_EXTEND)
				{
					cost /= 2;
				}
				g.DrawString(form.MyFormBase.LT("出店費用 <0>", form.MyFormBase.YEN("円", cost)), 120, 168, Graphics.HCENTER);
			}
			g.DrawString("決定で選択", 120, 186, Graphics.HCENTER);
		}

		private int OwnedSlot(int areaId)
		{
			for (int i = 0; i < now_store.Length; i++)
			{
				if (now_store[i] != null && now_store[i].id_ == areaId)
				{
					return i;
				}
			}
			return -1;
		}
		#endregion

		#region manual, mini figures, bottom bar
		/// <summary>The about page's parade starts again.</summary>
		public void Init_manual()
		{
			manual_frame_ = 0;
		}

		public void Update_manual()
		{
			manual_frame_++;
		}

		/// <summary>Four small figures walk across the about page's picture (39,101 - 162x46).</summary>
		public void Draw_manual(Graphics g)
		{
			for (int i = 0; i < 4; i++)
			{
				int x = 39 + ((manual_frame_ + i * 45) % 180) - 9;
				Draw_miniChara(g, x, 140, manual_frame_, i % 2, i < 2);
			}
		}

		/// <summary>Chooses the look of the small figures of event windows.</summary>
		public void Init_miniChara()
		{
			for (int i = 0; i < miniChara_kind_.Length; i++)
			{
				miniChara_kind_[i] = GameUtil.Random(2);
			}
		}

		/// <summary>A small figure at (x, y): kind picks the figure, male its look; frame -1 stands still, anime makes it hop.</summary>
		public void Draw_miniChara(Graphics g, int x, int y, int frame, int kind, bool male)
		{
			AppData ap = App();
			int pose = 0;
			int dy = 0;
			if (frame >= 0)
			{
				pose = (frame / 6) % 2;
				dy = -((frame % 12) < 6 ? (frame % 6) : (6 - frame % 6)) / 2;
			}
			int look = (kind % 2) * 4 + (male ? 0 : 2) + miniChara_kind_[kind % miniChara_kind_.Length] * 8;
			ap.DrawSeb(g, x, y + dy, ap.resCom_.seb[61], ap.resCom_.img[134], look + pose);
		}

		/// <summary>The bottom bar's animation while the store switcher is open; the bar is drawn still.</summary>
		public void Update_btmBar()
		{
		}
		#endregion

		#region save
		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, nowStoreNum);
			StreamUtil.WriteInt(os, extendable_num_);
			for (int i = 0; i < now_store.Length; i++)
			{
				StreamUtil.WriteInt(os, now_store[i] == null ? -1 : IndexOfStore(now_store[i]));
			}
			WriteIds(os, clerks);
			WriteIds(os, clerks_stock);
			StreamUtil.WriteInt(os, study_state);
			StreamUtil.WriteInt(os, study_pt);
			StreamUtil.WriteInt(os, study_pt_taste);
			StreamUtil.WriteInt(os, study_pt_charm);
			StreamUtil.WriteInt(os, menuDev_selectMenu == null ? -1 : menuDev_selectMenu.id_);
			StreamUtil.WriteInt(os, menuDev_selectFood[0] == null ? -1 : menuDev_selectFood[0].id_);
			StreamUtil.WriteInt(os, menuDev_selectFood[1] == null ? -1 : menuDev_selectFood[1].id_);
			StreamUtil.WriteInt(os, menuDev_selectClerk == null ? -1 : menuDev_selectClerk.id_);
			StreamUtil.WriteInt(os, pumpkin_sellItem.Size());
			for (int i = 0; i < pumpkin_sellItem.Size(); i++)
			{
				int[] item = (int[])pumpkin_sellItem.ElementAt(i);
				StreamUtil.WriteInt(os, item[0]);
				StreamUtil.WriteInt(os, item[1]);
			}
			StreamUtil.WriteInt(os, pumpkin_releaseFlg);
			StreamUtil.WriteInt(os, flg_androidAddEvent);
			StreamUtil.WriteInt(os, flg_seeMenuSelectWindow ? 1 : 0);
			StreamUtil.WriteInt(os, flg_storePopularOver50);
			StreamUtil.WriteInt(os, initMenuSelect_);
			StreamUtil.WriteInt(os, guest_task);
			StreamUtil.WriteInt(os, subWindow_recipeSelect_);
			StreamUtil.WriteInt(os, bgmId_);
			StreamUtil.WriteInt(os, selectFs_index);
			WriteInts(os, menuDev_scrollValue);
			WriteInts(os, reform_index);
			WriteInts(os, storeInfoTop_param);
			StreamUtil.WriteLong(os, player_yearhighIncome);
			WriteReport(os, player_income);
			WriteReport(os, player_report);
			for (int i = 0; i < player_restComeNum.Length; i++)
			{
				WriteInts(os, player_restComeNum[i]);
			}
		}

		/// <summary>Reads what Serialize wrote; store slots point at AppData.store_ (filled later by LoadGame). Short data throws.</summary>
		public void Deserialize(InputStream @is)
		{
			AppData ap = App();
			nowStoreNum = StreamUtil.ReadInt(@is);
			extendable_num_ = StreamUtil.ReadInt(@is);
			for (int i = 0; i < now_store.Length; i++)
			{
				int idx = StreamUtil.ReadInt(@is);
				now_store[i] = idx == -1 ? null : ap.store_[idx];
			}
			clerks = ReadIds(@is);
			clerks_stock = ReadIds(@is);
			study_state = StreamUtil.ReadInt(@is);
			study_pt = StreamUtil.ReadInt(@is);
			study_pt_taste = StreamUtil.ReadInt(@is);
			study_pt_charm = StreamUtil.ReadInt(@is);
			int id = StreamUtil.ReadInt(@is);
			menuDev_selectMenu = id == -1 ? null : ap.menu_[id];
			for (int i = 0; i < 2; i++)
			{
				id = StreamUtil.ReadInt(@is);
				menuDev_selectFood[i] = id == -1 ? null : ap.food_[id];
			}
			id = StreamUtil.ReadInt(@is);
			menuDev_selectClerk = id == -1 ? null : ap.clerkData_[id];
			int n = StreamUtil.ReadInt(@is);
			pumpkin_sellItem = new java.util.Vector();
			for (int i = 0; i < n; i++)
			{
				int foodId = StreamUtil.ReadInt(@is);
				int count = StreamUtil.ReadInt(@is);
				pumpkin_sellItem.AddElement(new int[] { foodId, count });
			}
			pumpkin_releaseFlg = StreamUtil.ReadInt(@is);
			flg_androidAddEvent = StreamUtil.ReadInt(@is);
			flg_seeMenuSelectWindow = StreamUtil.ReadInt(@is) != 0;
			flg_storePopularOver50 = StreamUtil.ReadInt(@is);
			initMenuSelect_ = StreamUtil.ReadInt(@is);
			guest_task = StreamUtil.ReadInt(@is);
			subWindow_recipeSelect_ = StreamUtil.ReadInt(@is);
			bgmId_ = StreamUtil.ReadInt(@is);
			selectFs_index = StreamUtil.ReadInt(@is);
			menuDev_scrollValue = ReadInts(@is);
			reform_index = ReadInts(@is);
			storeInfoTop_param = ReadInts(@is);
			player_yearhighIncome = StreamUtil.ReadLong(@is);
			player_income = ReadReport(@is);
			player_report = ReadReport(@is);
			for (int i = 0; i < player_restComeNum.Length; i++)
			{
				player_restComeNum[i] = ReadInts(@is);
			}
			ClearCatchClerk();
			kitchen_clerk = null;
		}

		private int IndexOfStore(Store s)
		{
			Store[] all = App().store_;
			for (int i = 0; i < all.Length; i++)
			{
				if (all[i] == s)
				{
					return i;
				}
			}
			return -1;
		}

		private static void WriteIds(OutputStream os, java.util.Vector v)
		{
			StreamUtil.WriteInt(os, v.Size());
			for (int i = 0; i < v.Size(); i++)
			{
				StreamUtil.WriteInt(os, ((JInteger)v.ElementAt(i)).IntValue());
			}
		}

		private static java.util.Vector ReadIds(InputStream @is)
		{
			java.util.Vector v = new java.util.Vector();
			int n = StreamUtil.ReadInt(@is);
			for (int i = 0; i < n; i++)
			{
				v.AddElement(new JInteger(StreamUtil.ReadInt(@is)));
			}
			return v;
		}

		/// <summary>An int array with its length first (the saves of the player and the stores).</summary>
		internal static void WriteInts(OutputStream os, int[] a)
		{
			StreamUtil.WriteInt(os, a.Length);
			for (int i = 0; i < a.Length; i++)
			{
				StreamUtil.WriteInt(os, a[i]);
			}
		}

		internal static int[] ReadInts(InputStream @is)
		{
			int[] a = new int[StreamUtil.ReadInt(@is)];
			for (int i = 0; i < a.Length; i++)
			{
				a[i] = StreamUtil.ReadInt(@is);
			}
			return a;
		}

		private static void WriteReport(OutputStream os, int[][][][] r)
		{
			StreamUtil.WriteInt(os, r.Length);
			for (int i = 0; i < r.Length; i++)
			{
				for (int m = 0; m < 12; m++)
				{
					StreamUtil.WriteInt(os, r[i][0][m][0]);
					StreamUtil.WriteInt(os, r[i][0][m][1]);
				}
			}
		}

		private static int[][][][] ReadReport(InputStream @is)
		{
			int rows = StreamUtil.ReadInt(@is);
			int[][][][] r = NewReport(rows);
			for (int i = 0; i < rows; i++)
			{
				for (int m = 0; m < 12; m++)
				{
					r[i][0][m][0] = StreamUtil.ReadInt(@is);
					r[i][0][m][1] = StreamUtil.ReadInt(@is);
				}
			}
			return r;
		}
		#endregion
	}
}
