using System;
using kairo.unity.ui;
using data;
using game;

namespace form
{
	/// <summary>
	/// The game screen: the status bar (date, money, store) over the view of the current store
	/// (its tables, clerks and dishes through AppData's z-sort list, the effects and the popup
	/// messages). It runs the game clock. Soft keys: メニュー opens the main menu (SubForm 3),
	/// 切替 the store switcher (SubForm 23) when there are several stores. Left/right pick a
	/// table spot and decide opens its window (SubForm 47); up opens the staff popup (SubForm 5:
	/// 店員編成, 経営計画, 食材探し).
	/// </summary>
	public class GameForm : MyFormBase
	{
		public const int FORM_ID = 2;

		/// <summary>The game view: below the 24-pixel status bar.</summary>
		public const int VIEW_X = 0;
		public const int VIEW_Y = 24;
		public const int VIEW_W = 240;
		public const int VIEW_H = 216;

		/// <summary>The calendar: a week is one day-night cycle of AppData.WEEK_SECOND, 4 weeks a month, 12 months a year.</summary>
		public const int WEEK_NUM = 4;
		public const int MONTH_NUM = 12;
		/// <summary>The game ends (clear-point tally) at the end of this year.</summary>
		public const int GAME_END_YEAR = 3;
		/// <summary>Steps of the day-night cycle (game_sec): 144 ten-minute steps.</summary>
		public const int DAY_STEP = 144;

		/// <summary>Soft labels (AppData.softLabels_): メニュー, 切替.</summary>
		private const int SOFT_MENU = 4;
		private const int SOFT_CHANGE = 7;
		/// <summary>System-save int: the game has been cleared once.</summary>
		private const int SYSSAVEI_CLEARED = 9;
		/// <summary>System-save int of the ｽﾋﾟｰﾄﾞ setting (1 = 高速).</summary>
		private const int SYSSAVEI_SPEED = 5;
		/// <summary>System-save int of the 収支報告 setting (0 = ON).</summary>
		private const int SYSSAVEI_REPORT = 1;
		/// <summary>Week time (save_.ints[4]) of 20時, when night falls (GetWeatherAlpha): the 収支報告 opens.</summary>
		public const int REPORT_TIME = main.AppData.WEEK_SECOND * 20 / 24;
		/// <summary>Popup of the month's purchase cost (AppData.PUP_STR: 仕入れ費).</summary>
		private const int PUP_MENU_COST = 6;

		/// <summary>Effect kinds of the store view: all but the campaign's (MiniGameForm) balloon and bonus points.</summary>
		private const int EFFECT_FLAGS = ~((1 << MiniGameForm.EK_FUKIDASHI) | (1 << MiniGameForm.EK_BONUSPT));
		/// <summary>Game time units of a day-night cycle in the plans' count (ManagePlan.acting_cnt).</summary>
		private const int PLAN_DAY_TIME = 10800;
		/// <summary>Touch groups (GameView) of the guest and clerk figures: a tap opens the guest's card (24) or the clerk's (27).</summary>
		private const int TOUCH_GUEST = 40;
		private const int TOUCH_CLERK = 41;

		/// <summary>Time of day in ten-minute steps (0-143).</summary>
		public int game_sec;

		/// <summary>The table spot under the cursor.</summary>
		private int spot_;
		/// <summary>The game's last salary is being paid: the clear-point tally (17) opens after it.</summary>
		private bool tallyPending_;

		public GameForm() : base(FORM_ID)
		{
		}

		public override bool Init()
		{
			SetLabels();
			apdat_.PlayBgm(1);
			return true;
		}

		/// <summary>The next draw redraws everything; every draw does, so nothing is marked.</summary>
		public void SetAllDraw()
		{
		}

		/// <summary>The darkening of the view for the time of day (255 day, lower at night).</summary>
		public int GetWeatherAlpha()
		{
			int hour = game_sec / 6;
			if (hour >= 20 || hour < 5)
			{
				return 140;
			}
			if (hour >= 17 || hour < 7)
			{
				return 200;
			}
			return 255;
		}

		private void SetLabels()
		{
			PlayerData p = PlayerData.GetInstance();
			string right = p.nowStoreNum > 1 ? main.AppData.softLabels_[SOFT_CHANGE] : "";
			string left = main.AppData.softLabels_[SOFT_MENU];
			if (canvas_.GetSoftLabelL() != left || canvas_.GetSoftLabelR() != right)
			{
				SetSoftLabel(left, right);
			}
		}

		public override bool Update()
		{
			if (apdat_.save_ == null)
			{
				return true;
			}
			SetLabels();
			PlayerData p = PlayerData.GetInstance();
			if (tallyPending_)
			{
				tallyPending_ = false;
				return Push(new SubForm(SubForm.TYPE_CLEARPOINT));
			}
			if (apdat_.IsPushSoftLabel(SOFT_MENU))
			{
				return Push(new SubForm(SubForm.TYPE_MAIN_MENU));
			}
			if (p.nowStoreNum > 1 && apdat_.IsPushSoftLabel(SOFT_CHANGE))
			{
				return Push(new SubForm(SubForm.TYPE_MAPCHANGE));
			}
			if (canvas_.CheckKeyPulse(KairoKey.KEY_UP))
			{
				return Push(new SubForm(SubForm.TYPE_CLERK_MENU));
			}
			Map map = main.AppData.maps_[apdat_.GetNowStoreIndex()];
			if (map != null && map.setmath_node.Length > 0)
			{
				int n = map.setmath_node.Length;
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_LEFT))
				{
					spot_ = (spot_ - 1 + n) % n;
				}
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_RIGHT))
				{
					spot_ = (spot_ + 1) % n;
				}
				spot_ = Math.Min(spot_, n - 1);
				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE))
				{
					SubForm table = new SubForm(SubForm.TYPE_TABLE_INFO);
					table.setMath_index = spot_;
					return Push(table);
				}
			}
			int v;
			if (surface.GameView.TakeTouchValue(TOUCH_GUEST, out v))
			{
				SubForm card = new SubForm(SubForm.TYPE_GUEST_INFO);
				card.human_index = v;
				card.human_job = 0;
				return Push(card);
			}
			if (surface.GameView.TakeTouchValue(TOUCH_CLERK, out v))
			{
				SubForm card = new SubForm(SubForm.TYPE_CLERK_INFO_FROM_MAIN);
				card.clerkData_index = v;
				return Push(card);
			}
			for (int s = 0; s < HumanManager.STORE_NUM; s++)
			{
				apdat_.hm.Update(s);
				Human guest = apdat_.hm.GetOrderGuest(s);
				if (guest != null)
				{
					return Push(NewOrderForm(s, guest));
				}
			}
			apdat_.UpdateEffect(EFFECT_FLAGS);
			apdat_.UpdatePopupMessage();
			p.Update_study();
			UpdateClock();
			return true;
		}

		/// <summary>
		/// Window 79 for a guest who has not rated a store: the player chooses the dish. Its Init
		/// takes the store from the plan p_data.guest_task, so that is a plan of the guest's store.
		/// </summary>
		private SubForm NewOrderForm(int store, Human guest)
		{
			guest.flag |= Human.FLAG_ASK;
			SubForm f = new SubForm(SubForm.TYPE_GUESTOLDER_MENUSELECT);
			f.nowStore_index = store;
			f.human_index = guest.id;
			for (int i = 0; i < apdat_.mplan_.Length; i++)
			{
				if (apdat_.mplan_[i].taskOpt_storeNumber_ == store)
				{
					PlayerData.GetInstance().guest_task = i;
					break;
				}
			}
			return f;
		}

		/// <summary>
		/// One frame of the game clock (save_ ints: [1] year, [2] month, [3] week, [4] time in the
		/// week). Running plans advance with it. With 収支報告 ON the report (83) opens at night. Each month counts as worked
		/// for the clerks in a store, its purchase cost is paid, and the next month's row of the report is cleared; at the
		/// year's end the salary window (54) opens, and after GAME_END_YEAR years, once it is paid, the clear-point tally (17).
		/// </summary>
		private void UpdateClock()
		{
			int[] d = apdat_.save_.ints;
			bool fast = apdat_.sysSave_.ints[SYSSAVEI_SPEED] == 1 && apdat_.sysSave_.ints[SYSSAVEI_CLEARED] != 0;
			int add = fast ? main.AppData.FRAME_TIME3 : main.AppData.FRAME_TIME1;
			d[4] += add;
			int planTime = add * PLAN_DAY_TIME / main.AppData.WEEK_SECOND;
			ManagePlan.UpdateActing(planTime);
			Store.UpdateAttract(planTime);
			if (d[4] - add < REPORT_TIME && d[4] >= REPORT_TIME && apdat_.sysSave_.ints[SYSSAVEI_REPORT] == 0)
			{
				Push(new SubForm(SubForm.TYPE_STORE_REPORT));
			}
			if (d[4] >= main.AppData.WEEK_SECOND)
			{
				d[4] -= main.AppData.WEEK_SECOND;
				d[3]++;
				if (d[3] >= WEEK_NUM)
				{
					d[3] = 0;
					PlayerData.GetInstance().AddClerkWorkMonth(d[2]);
					PayMenuCost();
					d[2]++;
					if (d[2] >= MONTH_NUM)
					{
						d[2] = 0;
						d[1]++;
						EndOfYear(d[1]);
					}
					PlayerData.GetInstance().ClearMonthReport(d[2]);
					PlayerData.GetInstance().RestockPumpkin();
				}
			}
			game_sec = GameUtil.RateConvert(d[4], 0, main.AppData.WEEK_SECOND, 0, DAY_STEP, true) % DAY_STEP;
		}

		/// <summary>
		/// Each store pays the purchase cost (仕入れ費) of its set dishes, booked under its 店舗 row
		/// of the month's report and shown by a popup.
		/// </summary>
		private void PayMenuCost()
		{
			PlayerData p = PlayerData.GetInstance();
			for (int s = 0; s < p.now_store.Length; s++)
			{
				if (p.now_store[s] == null)
				{
					continue;
				}
				int[] set = p.now_store[s].menu_set;
				long cost = 0;
				for (int i = 0; i < set.Length; i++)
				{
					if (set[i] != SubForm.MENUSET_TOPINDEX)
					{
						cost += apdat_.menu_[set[i]].GetMenuCost();
					}
				}
				if (cost > 0)
				{
					apdat_.SubMoney(cost, main.AppData.SUBMONEY_TYPE_SHOP_DECORATION, s);
					apdat_.AddPopupMessage(PUP_MENU_COST, YEN("円", cost));
				}
			}
		}

		private void EndOfYear(int years)
		{
			PlayerData.GetInstance().KeepYearHighIncome();
			if (years == GAME_END_YEAR)
			{
				apdat_.sysSave_.ints[SYSSAVEI_CLEARED] = 1;
				tallyPending_ = true;
			}
			SubForm salary = new SubForm(SubForm.TYPE_PAYSALARY);
			// The window shows the period's total; GetSalaryPay also fills each clerk's totalSalary_.
			salary.value1_ = PlayerData.GetInstance().GetSalaryPay();
			Push(salary);
		}

		public override void Draw(Graphics g)
		{
			g.SetOrigin(0, 0);
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(0, 0, FW, 240);
			if (apdat_.save_ == null)
			{
				return;
			}
			DrawStore(g);
			DrawStatus(g);
		}

		/// <summary>A touch area on a figure drawn at view, while the game screen is on top.</summary>
		private void AddFigureTouch(Graphics g, int[] view, int seb, int frame, int value)
		{
			if (formMan_.GetTopForm() == this)
			{
				surface.GameView.AddTouch(g, 1, view[0], view[1], apdat_.resCom_.seb[seb], frame, value);
			}
		}

		private void DrawStatus(Graphics g)
		{
			int[] d = apdat_.save_.ints;
			g.SetColor(Graphics.GetColorOfRGB(98, 53, 8));
			g.FillRect(0, 0, FW, VIEW_Y);
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.DrawString(LT("<0>年目 <1>月 <2>週", (d[1] + 1) + "\t" + (d[2] + 1) + "\t" + (d[3] + 1)), 4, 6);
			g.DrawString(YEN("円", apdat_.save_.lngs[0]), FW - 4, 6, Graphics.RIGHT);
		}

		private void DrawStore(Graphics g)
		{
			int store = apdat_.GetNowStoreIndex();
			Map map = main.AppData.maps_[store];
			g.ClipRect(VIEW_X, VIEW_Y, VIEW_W, VIEW_H, true);
			g.SetColor(Graphics.GetColorOfRGB(222, 196, 150));
			g.FillRect(VIEW_X, VIEW_Y, VIEW_W, VIEW_H);
			PlayerData p = PlayerData.GetInstance();
			if (p.now_store[store] != null)
			{
				g.SetColor(Graphics.GetColorOfRGB(92, 51, 31));
				g.DrawString(LT("<0>号店 <1>", (store + 1) + "\t" + p.now_store[store].name_), VIEW_X + 4, VIEW_Y + 4);
			}
			int[] pos = new int[2];
			int[] view = new int[2];
			apdat_.ClearZSortObjects();
			if (map != null)
			{
				for (int i = 0; i < map.setmath_node.Length; i++)
				{
					SetMath sm = map.setmath_node[i];
					if (sm == null || sm.furniture_set == null)
					{
						continue;
					}
					pos[0] = sm.data[0];
					pos[1] = sm.data[1];
					Camera.ConvertScreenToCamera(pos, view);
					apdat_.InsertGameObject(7, i, view[1], 0, sm.furniture_set.id_, 0, view[0], view[1], true);
				}
				java.util.Vector dishs = apdat_.hm.dishs[store];
				for (int i = 0; i < dishs.Size(); i++)
				{
					int[] dish = (int[])dishs.ElementAt(i);
					if (dish[0] < 0 || dish[0] >= map.setmath_node.Length)
					{
						continue;
					}
					pos[0] = map.setmath_node[dish[0]].data[0];
					pos[1] = map.setmath_node[dish[0]].data[1];
					Camera.ConvertScreenToCamera(pos, view);
					apdat_.InsertGameObject(10, dish[1], view[1] + 1, -1, -1, 0, view[0], view[1], true);
				}
			}
			java.util.Vector clerks = apdat_.hm.GetClerks_s(store);
			for (int i = 0; i < clerks.Size(); i++)
			{
				Human h = (Human)clerks.ElementAt(i);
				Camera.ConvertScreenToCamera(h.screen_pos, view);
				apdat_.InsertGameObject(2, i, view[1], -1, -1, 0, view[0], view[1], true, 0);
				AddFigureTouch(g, view, Human.SEB_CLERK, h.data_index, (TOUCH_CLERK << 16) | h.data_index);
			}
			java.util.Vector guests = apdat_.hm.GetHumans_s(store);
			for (int i = 0; i < guests.Size(); i++)
			{
				Human h = (Human)guests.ElementAt(i);
				Camera.ConvertScreenToCamera(h.screen_pos, view);
				apdat_.InsertGameObject(1, i, view[1], -1, -1, 0, view[0], view[1], true, 0);
				AddFigureTouch(g, view, Human.SEB_GUEST, h.data_index, (TOUCH_GUEST << 16) | i);
			}
			apdat_.zsort(0);
			apdat_.DrawZSortObjects(g, false);
			if (map != null && spot_ < map.setmath_node.Length && formMan_.GetTopForm() == this)
			{
				SetMath sm = map.setmath_node[spot_];
				pos[0] = sm.data[0];
				pos[1] = sm.data[1];
				Camera.ConvertScreenToCamera(pos, view);
				g.SetColor(Graphics.GetColorOfRGB(255, 100, 25));
				g.DrawRect(view[0] - 2, view[1] - 2, sm.data[2] + 4, sm.data[3] + 4);
				surface.GameView.AddTouch(g, 1, view[0] - 2, view[1] - 2, sm.data[2] + 4, sm.data[3] + 4, 20);
			}
			apdat_.DrawEffect(g, EFFECT_FLAGS);
			g.PopClip();
			apdat_.DrawPopupMessage(g, VIEW_Y + VIEW_H);
		}
	}
}
