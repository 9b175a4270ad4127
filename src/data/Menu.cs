using System;
using java.io;
using kairo.unity.io;

namespace data
{
	/// <summary>
	/// A dish: master values from res/menu.tsv, the per-game state (stock, development results)
	/// and the static state of the menu pickers, the development and the strengthening.
	/// </summary>
	public class Menu
	{
		/// <summary>A store's menu_set slot holding this value is empty.</summary>
		private const int SLOT_EMPTY = 99;
		public const int HAVE_MAX = 99;
		/// <summary>Food ids stay below this; compatibility rows are at least this long.</summary>
		private const int FOOD_ID_MAX = 100;
		/// <summary>Number of elements in v_param_ (健康, 頭, 食感, 香り, 豪華, ボリューム, 珍しさ, カリスマ).</summary>
		public const int ELEMENT_NUM = 8;

		/// <summary>Menu picker tabs by category_ ([0] is "all").</summary>
		public static string[] CATEGORY_M_NAME = { "すべて", "和食", "中華", "洋食", "軽食", "デザート" };
		/// <summary>Food picker tabs by Food.category_ ([0] is "all").</summary>
		public static string[] CATEGORY_F_NAME = Food.CATEGORY_NAME;
		/// <summary>Compatibility words, indexed by a COMPATIBILITY_MENUFOOD value.</summary>
		public static string[] MATCH_STR = { "最悪", "いまいち", "ふつう", "良い", "最高" };
		/// <summary>Element change per food star, indexed by a COMPATIBILITY_MENUFOOD value.</summary>
		private static readonly int[] MATCH_GAIN = { -4, -2, 1, 3, 5 };
		/// <summary>[menu id][food id] = 0 (worst) .. 4 (best); filled by Load.</summary>
		public static int[][] COMPATIBILITY_MENUFOOD = new int[0][];

		/// <summary>Clerk bubbles of the meal window: the meal, then no, small and large gain.</summary>
		public static string[] MENUPROVIDE_MEM = { "いただきます！", "ごちそうさまでした。", "おいしかったです！", "元気が出ました！" };
		/// <summary>{kind (0 EXP, 1 魅力, 2 速度, 3 調理), amount, shown gain}; set by SetMenuProvideData.</summary>
		public static int[] MENUPROVIDE_UPPARAM = new int[3];

		/// <summary>Cursor of the menu-set screen: slot index (99 = the title row) and store slot.</summary>
		public static int menuSet_index = SLOT_EMPTY;
		public static int menuSet_storeIndex = 0;
		/// <summary>food_ index chosen for strengthening.</summary>
		public static int menuStren_foodId = 0;
		/// <summary>Picker lists: all lists by category, the shown (non-empty) ones and their categories.</summary>
		public static java.util.Vector[] subwin_dispAll;
		public static java.util.Vector[] subwin_disp;
		public static int[] subwin_categoryId;

		public int id_;
		public string name_;
		/// <summary>1..5 (see CATEGORY_M_NAME).</summary>
		public int category_;
		public int icon_;
		/// <summary>Stars.</summary>
		public int rank_;
		/// <summary>Bit 1&lt;&lt;(1+style): one of the first menus of new-game style 0..3.</summary>
		public int flag_;
		public string en_explain_;

		/// <summary>0 = unknown, otherwise known.</summary>
		public int state_;
		public int haveNum_;
		public bool new_;
		/// <summary>Developments done with this dish.</summary>
		public int devel_num_;
		/// <summary>Taste and charm, 0..100 scaled by 1000.</summary>
		public int menu_taste_;
		public int menu_charm_;
		/// <summary>The eight elements, 0..100.</summary>
		public int[] v_param_ = new int[ELEMENT_NUM];

		private int basePrice_;
		private int provide_;
		private int price_;
		private int startState_;
		private int startHave_;
		private int startTaste_;
		private int startCharm_;
		private int[] startParam_ = new int[ELEMENT_NUM];

		/// <summary>
		/// Columns: id, name, category, icon, rank, flag, state, have, price, taste, charm,
		/// v_param (8, comma separated), provide kind, compatibility (one digit per food id), en_explain.
		/// </summary>
		public static Menu[] Load(string[][] rows)
		{
			Menu[] menus = new Menu[rows.Length];
			COMPATIBILITY_MENUFOOD = new int[rows.Length][];
			for (int i = 0; i < rows.Length; i++)
			{
				string[] r = rows[i];
				Menu m = new Menu();
				m.id_ = int.Parse(r[0]);
				m.name_ = r[1];
				m.category_ = int.Parse(r[2]);
				m.icon_ = int.Parse(r[3]);
				m.rank_ = int.Parse(r[4]);
				m.flag_ = int.Parse(r[5]);
				m.startState_ = int.Parse(r[6]);
				m.startHave_ = int.Parse(r[7]);
				m.basePrice_ = int.Parse(r[8]);
				m.startTaste_ = int.Parse(r[9]) * 1000;
				m.startCharm_ = int.Parse(r[10]) * 1000;
				int[] ps = main.AppData.ParseInts(r[11]);
				for (int j = 0; j < ELEMENT_NUM; j++)
				{
					m.startParam_[j] = ps[j];
				}
				m.provide_ = int.Parse(r[12]);
				string compat = r[13];
				int[] row = new int[Math.Max(compat.Length, FOOD_ID_MAX)];
				for (int j = 0; j < row.Length; j++)
				{
					row[j] = j < compat.Length ? compat[j] - '0' : 2;
				}
				COMPATIBILITY_MENUFOOD[i] = row;
				m.en_explain_ = r.Length > 14 ? r[14] : "";
				m.NewGame();
				menus[i] = m;
			}
			return menus;
		}

		public void NewGame()
		{
			this.state_ = this.startState_;
			this.haveNum_ = this.startHave_;
			this.new_ = false;
			this.devel_num_ = 0;
			this.menu_taste_ = this.startTaste_;
			this.menu_charm_ = this.startCharm_;
			Array.Copy(this.startParam_, this.v_param_, ELEMENT_NUM);
			this.SetMenuParam();
		}

		/// <summary>Recomputes the price: the base price raised by up to 200% with the elements' mean.</summary>
		public void SetMenuParam()
		{
			int sum = 0;
			for (int i = 0; i < this.v_param_.Length; i++)
			{
				sum += this.v_param_[i];
			}
			this.price_ = this.basePrice_ * (100 + 2 * sum / this.v_param_.Length) / 100;
		}

		public int GetMenuPrice()
		{
			return this.price_;
		}

		/// <summary>Monthly purchase cost: 30% of the price.</summary>
		public int GetMenuCost()
		{
			return this.GetMenuPrice() * 3 / 10;
		}

		/// <summary>Grade 0 (lowest) .. 5 of a price in yen.</summary>
		public static int GetPriceGrade(int price)
		{
			int[] bands = { 500, 1000, 2000, 5000, 10000 };
			int grade = 0;
			while (grade < bands.Length && price >= bands[grade])
			{
				grade++;
			}
			return grade;
		}

		/// <summary>Grade 0 (lowest) .. 5 of a taste or charm value (scaled by 1000).</summary>
		public static int GetMenuPGrade(int value)
		{
			int[] bands = { 20, 40, 60, 80, 95 };
			int v = value / 1000;
			int grade = 0;
			while (grade < bands.Length && v >= bands[grade])
			{
				grade++;
			}
			return grade;
		}

		/// <summary>Copies src's dish values into dst (dst then stands for src's dish).</summary>
		private static void CopyValues(Menu src, Menu dst)
		{
			dst.id_ = src.id_;
			dst.name_ = src.name_;
			dst.category_ = src.category_;
			dst.icon_ = src.icon_;
			dst.rank_ = src.rank_;
			dst.flag_ = src.flag_;
			dst.en_explain_ = src.en_explain_;
			dst.basePrice_ = src.basePrice_;
			dst.provide_ = src.provide_;
			dst.devel_num_ = src.devel_num_;
			dst.menu_taste_ = src.menu_taste_;
			dst.menu_charm_ = src.menu_charm_;
			Array.Copy(src.v_param_, dst.v_param_, ELEMENT_NUM);
		}

		/// <summary>
		/// Cooks food into m: the food's element moves by its stars times the gain of the
		/// compatibility, and taste and charm move by half of that (each kept in 0..100).
		/// </summary>
		private static void AddFood(Menu m, Food food)
		{
			if (food == null)
			{
				return;
			}
			int delta = MATCH_GAIN[COMPATIBILITY_MENUFOOD[m.id_][food.id_]] * food.star_;
			m.v_param_[food.element_] = main.AppData.Clamp(m.v_param_[food.element_] + delta, 0, 100);
			m.menu_taste_ = main.AppData.Clamp(m.menu_taste_ + delta * 500, 0, 100000);
			m.menu_charm_ = main.AppData.Clamp(m.menu_charm_ + delta * 500, 0, 100000);
		}

		/// <summary>The expected result of developing menu with the two foods, into expect.</summary>
		public static void CreateFinishMenu(Menu menu, Menu expect, Food foodA, Food foodB)
		{
			if (menu == null || expect == null)
			{
				return;
			}
			CopyValues(menu, expect);
			AddFood(expect, foodA);
			AddFood(expect, foodB);
			expect.SetMenuParam();
		}

		/// <summary>The result of the development that starts now, into finish.</summary>
		public static void CookStart_setValue(Menu menu, Menu finish, Food foodA, Food foodB)
		{
			CreateFinishMenu(menu, finish, foodA, foodB);
		}

		/// <summary>
		/// Writes a finished development into the dish: elements and price, taste and charm too
		/// when withTaste; counts the development.
		/// </summary>
		public static void CookEnd_setValue(Menu finish, Menu menu, bool withTaste)
		{
			Array.Copy(finish.v_param_, menu.v_param_, ELEMENT_NUM);
			if (withTaste)
			{
				menu.menu_taste_ = finish.menu_taste_;
				menu.menu_charm_ = finish.menu_charm_;
			}
			menu.devel_num_++;
			menu.SetMenuParam();
		}

		/// <summary>The dish strengthened with food, into stren (menu may be null: nothing to do).</summary>
		public static void CreateFinishMenuStren(Menu menu, Menu stren, Food food)
		{
			if (menu == null || stren == null)
			{
				return;
			}
			CopyValues(menu, stren);
			AddFood(stren, food);
			stren.SetMenuParam();
		}

		/// <summary>Writes a strengthening result into the dish (taste and charm too when withTaste).</summary>
		public static void MstrenEnd_setValue(Menu stren, Menu menu, bool withTaste, Food food)
		{
			Array.Copy(stren.v_param_, menu.v_param_, ELEMENT_NUM);
			if (withTaste)
			{
				menu.menu_taste_ = stren.menu_taste_;
				menu.menu_charm_ = stren.menu_charm_;
			}
			menu.SetMenuParam();
		}

		/// <summary>Puts one of menu's stock into slot index of store; a dish already there goes back to stock.</summary>
		public static void SetMenuSet(Store store, int index, Menu menu)
		{
			main.AppData app = main.AppData.GetInstance();
			int old = store.menu_set[index];
			if (old != SLOT_EMPTY)
			{
				app.menu_[old].haveNum_ = main.AppData.ClampMax(app.menu_[old].haveNum_ + 1, HAVE_MAX);
			}
			menu.haveNum_ = main.AppData.ClampMin(menu.haveNum_ - 1, 0);
			menu.new_ = false;
			store.menu_set[index] = menu.id_;
		}

		/// <summary>Empties slot index of store; its dish goes back to stock.</summary>
		public static void RemoveMenuSet(Store store, int index)
		{
			int old = store.menu_set[index];
			if (old == SLOT_EMPTY)
			{
				return;
			}
			Menu menu = main.AppData.GetInstance().menu_[old];
			menu.haveNum_ = main.AppData.ClampMax(menu.haveNum_ + 1, HAVE_MAX);
			store.menu_set[index] = SLOT_EMPTY;
		}

		/// <summary>
		/// Fills MENUPROVIDE_UPPARAM for feeding menu to a clerk: the dish's kind, and as amount
		/// its stars (kind 0, EXP: stars x 20).
		/// </summary>
		public static void SetMenuProvideData(Menu menu)
		{
			MENUPROVIDE_UPPARAM[0] = menu.provide_;
			MENUPROVIDE_UPPARAM[1] = menu.provide_ == 0 ? menu.rank_ * 20 : menu.rank_;
			MENUPROVIDE_UPPARAM[2] = 0;
		}

		/// <summary>The player gets one of this dish: it becomes known and the stock rises.</summary>
		public static void FindMenu(Menu menu)
		{
			if (menu.state_ == 0)
			{
				menu.state_ = 1;
			}
			menu.haveNum_ = main.AppData.ClampMax(menu.haveNum_ + 1, HAVE_MAX);
			menu.new_ = true;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, this.state_);
			StreamUtil.WriteInt(os, this.haveNum_);
			StreamUtil.WriteInt(os, this.new_ ? 1 : 0);
			StreamUtil.WriteInt(os, this.devel_num_);
			StreamUtil.WriteInt(os, this.menu_taste_);
			StreamUtil.WriteInt(os, this.menu_charm_);
			for (int i = 0; i < ELEMENT_NUM; i++)
			{
				StreamUtil.WriteInt(os, this.v_param_[i]);
			}
		}

		public void Deserialize(InputStream @is)
		{
			this.state_ = StreamUtil.ReadInt(@is);
			this.haveNum_ = StreamUtil.ReadInt(@is);
			this.new_ = StreamUtil.ReadInt(@is) != 0;
			this.devel_num_ = StreamUtil.ReadInt(@is);
			this.menu_taste_ = StreamUtil.ReadInt(@is);
			this.menu_charm_ = StreamUtil.ReadInt(@is);
			for (int i = 0; i < ELEMENT_NUM; i++)
			{
				this.v_param_[i] = StreamUtil.ReadInt(@is);
			}
			this.SetMenuParam();
		}
	}
}
