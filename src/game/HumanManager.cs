using System;
using java.io;
using kairo.unity.io;
using kairo.unity.ui;

namespace game
{
	/// <summary>
	/// The people of every store slot: guests (humans_s), clerks (clerks_s), guest groups
	/// (groups_s) and the dishes ordered at the tables (dishs, int[]{table, menuId}). It runs the
	/// guests' visit: arrival, order, cooking, eating, payment, rating and leaving.
	/// </summary>
	public class HumanManager
	{
		public const int STORE_NUM = 3;
		/// <summary>Where clerks stand on the map (pixels): kitchen from the right, hall from the left.</summary>
		private const int KITCHEN_X = 200;
		private const int KITCHEN_Y = 180;
		private const int HALL_X = 30;
		private const int HALL_Y = 190;
		private const int CLERK_STEP = 22;

		/// <summary>Arrival points a guest needs; each frame a store adds its rate (popularity and attraction).</summary>
		public const int APPEAR_POINT = 10000;
		/// <summary>Frames a seated guest reads the menu, the kitchen cooks, the guest eats, and the guest stays after rating.</summary>
		public const int ORDER_TIME = 30;
		public const int COOK_TIME = 60;
		public const int EAT_TIME = 60;
		public const int LEAVE_TIME = 30;
		/// <summary>Frames a balloon shows.</summary>
		private const int FUKI_TIME = 40;
		/// <summary>Balloon categories of AppData.fukiMessage: 食事, 座った, 満腹になりました, 料理完成報告2, 料理開始.</summary>
		private const int FUKI_EAT = 0;
		private const int FUKI_SIT = 12;
		private const int FUKI_FULL = 14;
		private const int FUKI_SERVE = 28;
		private const int FUKI_COOK = 30;
		/// <summary>Job EXP a clerk gets for each guest served.</summary>
		public const int SERVE_EXP = 10;
		/// <summary>Popups (AppData.PUP_STR) of a store that cannot take guests: no kitchen clerk, no hall clerk, no dish set.</summary>
		private const int PUP_NO_KITCHEN = 8;
		private const int PUP_NO_HALL = 9;
		private const int PUP_NO_MENU = 10;
		/// <summary>Popup of a clerk's level up.</summary>
		private const int PUP_LVUP = 1;

		private static HumanManager instance_;

		public java.util.Vector[] humans_s;
		public java.util.Vector[] clerks_s;
		public java.util.Vector[] groups_s;
		public java.util.Vector[] dishs;

		/// <summary>Per store: the arrival points gathered, and the popup of why it takes no guest (0 = it does).</summary>
		private int[] appear_cnt_ = new int[STORE_NUM];
		private int[] stop_pup_ = new int[STORE_NUM];

		public static HumanManager GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new HumanManager();
				instance_.Init();
			}
			return instance_;
		}

		/// <summary>Empties every store.</summary>
		public void Init()
		{
			humans_s = NewLists();
			clerks_s = NewLists();
			groups_s = NewLists();
			dishs = NewLists();
			appear_cnt_ = new int[STORE_NUM];
			stop_pup_ = new int[STORE_NUM];
		}

		private static java.util.Vector[] NewLists()
		{
			java.util.Vector[] v = new java.util.Vector[STORE_NUM];
			for (int i = 0; i < v.Length; i++)
			{
				v[i] = new java.util.Vector();
			}
			return v;
		}

		public java.util.Vector GetHumans_s(int store)
		{
			return humans_s[store];
		}

		public java.util.Vector GetClerks_s(int store)
		{
			return clerks_s[store];
		}

		public java.util.Vector GetGroups_s(int store)
		{
			return groups_s[store];
		}

		/// <summary>Puts the clerk's figure on the store's map: hall clerks (jobInfo 1) in the hall, others in the kitchen.</summary>
		public void AddClerk(int store, int jobInfo, int clerkId)
		{
			java.util.Vector list = clerks_s[store];
			int sameArea = 0;
			for (int i = 0; i < list.Size(); i++)
			{
				if (((Human)list.ElementAt(i)).jobInfo == jobInfo)
				{
					sameArea++;
				}
			}
			Human h = new Human();
			h.kind = Human.KIND_CLERK;
			h.id = list.Size();
			h.data_index = clerkId;
			h.map_id = store;
			h.jobInfo = jobInfo;
			h.state = Human.ST_WORK;
			if (jobInfo == data.ClerkData.TYPE_HALL)
			{
				h.SetPos(HALL_X + sameArea * CLERK_STEP, HALL_Y);
			}
			else
			{
				h.SetPos(KITCHEN_X - sameArea * CLERK_STEP, KITCHEN_Y);
			}
			list.AddElement(h);
		}

		/// <summary>The guest with that number in the store, or null.</summary>
		public Human GetHumanFromId(int store, int id)
		{
			return Find(humans_s[store], id, false);
		}

		/// <summary>The clerk (by clerk id) on the store's map, or null.</summary>
		public Human GetClerkFromId(int store, int clerkId)
		{
			return Find(clerks_s[store], clerkId, true);
		}

		private static Human Find(java.util.Vector list, int id, bool byData)
		{
			for (int i = 0; i < list.Size(); i++)
			{
				Human h = (Human)list.ElementAt(i);
				if (h != null && (byData ? h.data_index : h.id) == id)
				{
					return h;
				}
			}
			return null;
		}

		/// <summary>An order of menuId is placed at the table setMathIndex of the store.</summary>
		public void OlderDish(int store, int setMathIndex, int menuId)
		{
			dishs[store].AddElement(new int[] { setMathIndex, menuId });
		}

		/// <summary>One frame of everyone in the store: arrivals, then each guest's visit.</summary>
		public void Update(int store)
		{
			UpdateArrival(store);
			for (int i = humans_s[store].Size() - 1; i >= 0; i--)
			{
				Human h = (Human)humans_s[store].ElementAt(i);
				h.Update();
				if (!h.IsBusy())
				{
					UpdateGuest(store, h);
				}
			}
			for (int i = 0; i < clerks_s[store].Size(); i++)
			{
				((Human)clerks_s[store].ElementAt(i)).Update();
			}
		}

		/// <summary>
		/// A store with a kitchen clerk, a hall clerk and a dish set gathers its rate each frame; at
		/// APPEAR_POINT a guest who may visit and is in no store comes, of a generation weighted by
		/// the store's popularity, and sits at a free table. Without a free table the guest does not stay.
		/// </summary>
		private void UpdateArrival(int store)
		{
			main.AppData ap = main.AppData.GetInstance();
			data.PlayerData p = data.PlayerData.GetInstance();
			data.Store st = p.now_store[store];
			Map map = main.AppData.maps_[store];
			if (st == null || map == null)
			{
				return;
			}
			int pup = FirstClerk(st.clerk_kitchen) == -1 ? PUP_NO_KITCHEN : FirstClerk(st.clerk_hall) == -1 ? PUP_NO_HALL : GetMenuNum(st) == 0 ? PUP_NO_MENU : 0;
			if (pup != 0 && pup != stop_pup_[store])
			{
				ap.AddPopupMessage(pup, "");
			}
			stop_pup_[store] = pup;
			if (pup != 0)
			{
				return;
			}
			int[] w = new int[p.human_appear[store].Length];
			int total = 0;
			for (int g = 0; g < w.Length; g++)
			{
				if (FindFreeGuest(g, -1) != -1)
				{
					w[g] = p.human_appear[store][g] + st.eva_storeAttract_;
					total += w[g];
				}
			}
			appear_cnt_[store] += total;
			if (total == 0 || appear_cnt_[store] < APPEAR_POINT)
			{
				return;
			}
			appear_cnt_[store] -= APPEAR_POINT;
			int r = GameUtil.Random(total);
			int gen = 0;
			while (r >= w[gen])
			{
				r -= w[gen++];
			}
			SetMath table = null;
			for (int i = 0; i < map.setmath_node.Length && table == null; i++)
			{
				if (map.setmath_node[i].furniture_set != null && map.setmath_node[i].using_customer == null)
				{
					table = map.setmath_node[i];
				}
			}
			if (table == null)
			{
				return;
			}
			Human h = new Human();
			h.id = 0;
			for (int i = 0; i < humans_s[store].Size(); i++)
			{
				h.id = Math.Max(h.id, ((Human)humans_s[store].ElementAt(i)).id + 1);
			}
			h.data_index = FindFreeGuest(gen, GameUtil.Random(8));
			h.map_id = store;
			h.use_tableSetMath = table;
			table.using_customer = h;
			h.SetPos(table.data[0] + table.data[2] / 2, table.data[1]);
			humans_s[store].AddElement(h);
			p.player_restComeNum[store][ap.save_.ints[2]]++;
			Fukidashi(store, h, FUKI_SIT);
		}

		/// <summary>The clerk id of the first filled slot, or -1.</summary>
		private static int FirstClerk(int[] slots)
		{
			for (int i = 0; i < slots.Length; i++)
			{
				if (slots[i] != -1)
				{
					return slots[i];
				}
			}
			return -1;
		}

		private static int GetMenuNum(data.Store st)
		{
			int n = 0;
			for (int i = 0; i < st.menu_set.Length; i++)
			{
				if (st.menu_set[i] != form.SubForm.MENUSET_TOPINDEX)
				{
					n++;
				}
			}
			return n;
		}

		/// <summary>
		/// A guest of the generation who may visit (state_ != 0) and is in no store: the first from
		/// the start-th on (wrapping), or -1.
		/// </summary>
		private int FindFreeGuest(int generation, int start)
		{
			data.Guest[] guests = main.AppData.GetInstance().guest_;
			for (int k = 0; k < guests.Length; k++)
			{
				data.Guest g = guests[(Math.Max(start, 0) + k) % guests.Length];
				if (g.generation_ == generation && g.state_ != 0 && !IsVisiting(g.id_))
				{
					return g.id_;
				}
			}
			return -1;
		}

		private bool IsVisiting(int guestId)
		{
			for (int s = 0; s < STORE_NUM; s++)
			{
				for (int i = 0; i < humans_s[s].Size(); i++)
				{
					if (((Human)humans_s[s].ElementAt(i)).data_index == guestId)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// A seated guest who has not rated a store yet and waits for the player to choose the dish
		/// (window 79), or null.
		/// </summary>
		public Human GetOrderGuest(int store)
		{
			for (int i = 0; i < humans_s[store].Size(); i++)
			{
				Human h = (Human)humans_s[store].ElementAt(i);
				if (h.state == Human.ST_ORDER && h.cnt >= ORDER_TIME && h.older_menu.Size() == 0 && (h.flag & Human.FLAG_ASK) == 0
					&& h.IsSeated() && main.AppData.GetInstance().guest_[h.data_index].storeEva_highScore == 0)
				{
					return h;
				}
			}
			return null;
		}

		/// <summary>
		/// One step of a guest's visit. ST_ORDER: after ORDER_TIME a rated guest orders the dish of
		/// the store's set that suits its element weights best (an unrated one waits for 79). ST_COOK:
		/// the kitchen cooks for COOK_TIME and the hall clerk serves. ST_EAT: after EAT_TIME the guest
		/// pays the price into the money and the store's income of the month, rates the store (a guest
		/// served through 79 rated it when ordering) and the clerks get SERVE_EXP. ST_EVA: after
		/// LEAVE_TIME the guest leaves with the chair and the table's dishes. A guest who lost the
		/// chair leaves without paying.
		/// </summary>
		private void UpdateGuest(int store, Human h)
		{
			main.AppData ap = main.AppData.GetInstance();
			data.PlayerData p = data.PlayerData.GetInstance();
			h.cnt++;
			if (h.state != Human.ST_EVA && !h.IsSeated())
			{
				h.AddCommandChangeState(Human.ST_EVA);
				return;
			}
			if (h.state == Human.ST_ORDER)
			{
				if (h.older_menu.Size() > 0)
				{
					Fukidashi(store, GetClerkFromId(store, FirstClerk(p.now_store[store].clerk_kitchen)), FUKI_COOK);
					h.AddCommandChangeState(Human.ST_COOK);
				}
				else if (h.cnt >= ORDER_TIME && ap.guest_[h.data_index].storeEva_highScore != 0)
				{
					int menuId = ChooseMenu(p.now_store[store], ap.guest_[h.data_index]);
					h.older_menu.AddElement(new int[] { menuId, 1 });
					OlderDish(store, h.use_tableSetMath.index, menuId);
				}
			}
			else if (h.state == Human.ST_COOK && h.cnt >= COOK_TIME)
			{
				Fukidashi(store, GetClerkFromId(store, FirstClerk(p.now_store[store].clerk_hall)), FUKI_SERVE);
				h.AddCommandChangeState(Human.ST_EAT);
			}
			else if (h.state == Human.ST_EAT)
			{
				if (h.cnt == 1)
				{
					Fukidashi(store, h, FUKI_EAT);
				}
				if (h.cnt < EAT_TIME)
				{
					return;
				}
				int[] order = (int[])h.older_menu.ElementAt(h.older_menu.Size() - 1);
				int price = ap.menu_[order[0]].GetMenuPrice();
				ap.AddMoney(price, main.AppData.SUBMONEY_TYPE_SHOP_DECORATION, store);
				ap.AddEffectIncome(store, h.screen_pos[0], h.screen_pos[1], price, 0);
				if ((h.flag & Human.FLAG_ASK) == 0)
				{
					data.PlayerData.CustomerGetStoreEva(0, h);
				}
				GiveExp(store, p.now_store[store].clerk_kitchen);
				GiveExp(store, p.now_store[store].clerk_hall);
				Fukidashi(store, h, FUKI_FULL);
				h.AddCommandChangeState(Human.ST_EVA);
			}
			else if (h.state == Human.ST_EVA && h.cnt >= LEAVE_TIME)
			{
				if (h.IsSeated())
				{
					h.Proc_registPartChair(h);
					h.use_tableSetMath.ClearTable(store);
				}
				humans_s[store].RemoveElement(h);
			}
		}

		/// <summary>The dish of the store's set whose elements, weighted by the guest's, score best.</summary>
		private static int ChooseMenu(data.Store st, data.Guest guest)
		{
			data.Menu[] menus = main.AppData.GetInstance().menu_;
			int best = -1;
			int bestScore = -1;
			for (int i = 0; i < st.menu_set.Length; i++)
			{
				if (st.menu_set[i] == form.SubForm.MENUSET_TOPINDEX)
				{
					continue;
				}
				int score = 0;
				for (int e = 0; e < data.Menu.ELEMENT_NUM; e++)
				{
					score += menus[st.menu_set[i]].v_param_[e] * guest.w_element_[e];
				}
				if (score > bestScore)
				{
					best = st.menu_set[i];
					bestScore = score;
				}
			}
			return best;
		}

		/// <summary>
		/// The first clerk of the slots gets SERVE_EXP: the EXP rises over the figure, a level up
		/// shows with popup 1, and a mastered job opens the job-master window (68).
		/// </summary>
		private void GiveExp(int store, int[] slots)
		{
			main.AppData ap = main.AppData.GetInstance();
			int clerkId = FirstClerk(slots);
			if (clerkId == -1)
			{
				return;
			}
			data.ClerkData cd = ap.clerkData_[clerkId];
			int lv = cd.job_lv_[cd.job_.id_];
			bool master = cd.AddJobExp(SERVE_EXP);
			ap.AddEffectExp(store, 0, 20, 20, -2000, 100, cd.id_, SERVE_EXP);
			if (cd.job_lv_[cd.job_.id_] > lv)
			{
				ap.AddEffectLvUp(store, 20, 20, 20, -2000, 100, cd.id_);
				ap.AddPopupMessage(PUP_LVUP, (store + 1) + "\t" + cd.name_ + "\t" + cd.job_lv_[cd.job_.id_]);
			}
			if (master)
			{
				form.SubForm sub = new form.SubForm(form.SubForm.TYPE_JOB_MASTER);
				sub.clerkData_index = cd.id_;
				ap.Push(sub);
			}
		}

		/// <summary>A balloon of the category over the person (a guest, or a clerk's figure).</summary>
		private static void Fukidashi(int store, Human h, int category)
		{
			if (h == null)
			{
				return;
			}
			int id = GameUtil.Random(main.AppData.fukiMessage[category].Length);
			bool clerk = h.kind == Human.KIND_CLERK;
			main.AppData.GetInstance().AddEffectHumanFukidashi(store, 0, FUKI_TIME, clerk ? 1 : 0, category, id, 0, clerk ? h.data_index : h.id);
		}

		/// <summary>Draws a guest figure (frame = guest id) at (x, y).</summary>
		public static void Draw_human(Graphics g, Human human, int x, int y, int guestId, int anim, int dir, bool flag, object extra, int opt)
		{
			DrawFigure(g, Human.SEB_GUEST, x, y, guestId);
		}

		/// <summary>Draws a clerk figure (frame = clerk id, or the job's id plus 100 for a figure of no clerk) at (x, y).</summary>
		public static void Draw_clerk(Graphics g, Human human, int x, int y, int clerkId, int anim, int dir, int jobInfo, bool big, data.Job job)
		{
			int frame = clerkId;
			if (clerkId < 0)
			{
				frame = job == null ? 100 : 100 + job.id_;
			}
			DrawFigure(g, Human.SEB_CLERK, x, y, frame);
		}

		public static void Draw_clerk(Graphics g, Human human, int x, int y, int clerkId, int anim, int dir, int jobInfo, bool big, data.Job job, int sex)
		{
			Draw_clerk(g, human, x, y, clerkId, anim, dir, jobInfo, big, job);
		}

		public static void Draw_clerk(Graphics g, Human human, int x, int y, int clerkId, int anim, int dir, int jobInfo, bool big, data.Job job, int sex, int faceImgId)
		{
			Draw_clerk(g, human, x, y, clerkId, anim, dir, jobInfo, big, job);
		}

		private static void DrawFigure(Graphics g, int seb, int x, int y, int frame)
		{
			main.AppData ad = main.AppData.GetInstance();
			if (ad.resCom_ == null || frame < 0)
			{
				return;
			}
			ad.resCom_.seb[seb].DrawFrame(g, x, y, ad.resCom_.img, frame);
		}

		/// <summary>Writes, per store, the guests, the clerks and the dishes.</summary>
		public void Serialize(OutputStream os)
		{
			for (int s = 0; s < STORE_NUM; s++)
			{
				WriteHumans(os, humans_s[s]);
				WriteHumans(os, clerks_s[s]);
				StreamUtil.WriteInt(os, dishs[s].Size());
				for (int i = 0; i < dishs[s].Size(); i++)
				{
					int[] d = (int[])dishs[s].ElementAt(i);
					StreamUtil.WriteInt(os, d[0]);
					StreamUtil.WriteInt(os, d[1]);
				}
			}
		}

		private static void WriteHumans(OutputStream os, java.util.Vector list)
		{
			StreamUtil.WriteInt(os, list.Size());
			for (int i = 0; i < list.Size(); i++)
			{
				((Human)list.ElementAt(i)).Serialize(os);
			}
		}

		public void Deserialize(InputStream @is)
		{
			Init();
			for (int s = 0; s < STORE_NUM; s++)
			{
				ReadHumans(@is, humans_s[s]);
				ReadHumans(@is, clerks_s[s]);
				int n = StreamUtil.ReadInt(@is);
				for (int i = 0; i < n; i++)
				{
					int table = StreamUtil.ReadInt(@is);
					int menuId = StreamUtil.ReadInt(@is);
					dishs[s].AddElement(new int[] { table, menuId });
				}
			}
		}

		private static void ReadHumans(InputStream @is, java.util.Vector list)
		{
			int n = StreamUtil.ReadInt(@is);
			for (int i = 0; i < n; i++)
			{
				Human h = new Human();
				h.Deserialize(@is);
				list.AddElement(h);
			}
		}

		/// <summary>
		/// Second pass after the maps are final: the guests of the save do not come back (their
		/// tables are rebuilt empty), and a slot without a map has nobody on it.
		/// </summary>
		public void Deserialize2()
		{
			game.Map[] maps = main.AppData.maps_;
			for (int s = 0; s < STORE_NUM; s++)
			{
				humans_s[s].RemoveAllElements();
				dishs[s].RemoveAllElements();
				if (s < maps.Length && maps[s] != null)
				{
					continue;
				}
				humans_s[s].RemoveAllElements();
				clerks_s[s].RemoveAllElements();
				groups_s[s].RemoveAllElements();
				dishs[s].RemoveAllElements();
			}
		}
	}
}
