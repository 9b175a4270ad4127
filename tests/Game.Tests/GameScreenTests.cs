/*
 * Drives a new game through GameDriver key presses and frame waits, then checks the top form, the
 * text and sprites the screen recorded, and the save and PlayerData values the game changed.
 * MainMenu and SubMenu open the soft-key main menu and count DOWN presses from its first row, so
 * the ROW_ constants hold only while 食材の購入 is hidden; once event 125 has run, every row from 店員編成
 * down moves by one. EndMonth puts the save's week and time counters one tick before the month
 * ends, so a single Wait runs the month-end code. Tests write the live save arrays and the
 * PlayerData singleton directly to set up each case.
 */
using System;
using System.IO;
using kairo.unity.form;
using kairo.unity.ui;
using Xunit;

namespace Game.Tests
{
	/// <summary>The game screen, the main menu tree and the system menu, events and message windows.</summary>
	public class GameScreenTests
	{
		private const int OK = GameDriver.OK, DOWN = GameDriver.DOWN, LEFT = GameDriver.LEFT, RIGHT = GameDriver.RIGHT;
		private const int SOFT1 = GameDriver.SOFT1, SOFT2 = GameDriver.SOFT2;

		/// <summary>Main menu rows before event 125 (食材の購入 hidden) and the rows of 9 and 10.</summary>
		private const int ROW_MENU = 0, ROW_PLAN = 1, ROW_STAFF = 2, ROW_INFO = 3, ROW_SYSTEM = 4;
		/// <summary>
		/// Rows of the 情報を見る sub menu in the order the main-menu test checks: 店舗情報 first, 店員一覧
		/// fifth.
		/// </summary>
		private const int INFO_STORE = 0, INFO_CLERKS = 4;
		/// <summary>
		/// Rows of the system menu in its shown order セーブ, 設定変更, 遊び方, ハイスコア, ｹﾞｰﾑ終了.
		/// </summary>
		private const int SYSTEM_HIGHSCORE = 3, SYSTEM_QUIT = 4;

		/// <summary>Opens the main menu and chooses the row (the first menu rows type in a few frames).</summary>
		private static GameDriver MainMenu(GameDriver d, int row)
		{
			// The assert stops the test here if SOFT1 did not bring the main menu up, so the DOWN
			// count is never applied to another list.
			d.Press(SOFT1).Wait(3);
			Assert.Equal(form.SubForm.TYPE_MAIN_MENU, d.TopType());
			// Press(DOWN, row) presses DOWN row times from the first row, e.g. row 3 lands on
			// 情報を見る; returning the driver lets callers keep chaining.
			return d.Press(DOWN, row).Press(OK).Wait(3);
		}

		/// <summary>Main menu, then the row of the sub menu (9 情報を見る, 10 ｼｽﾃﾑを設定).</summary>
		private static GameDriver SubMenu(GameDriver d, int row, int subRow)
		{
			MainMenu(d, row);
			return d.Press(DOWN, subRow).Press(OK).Wait(3);
		}

		/// <summary>Lets the top talk type its page.</summary>
		private static GameDriver Typed(GameDriver d)
		{
			return d.Wait(60);
		}

		/// <summary>
		/// Counts recorded SPRITE draws whose text is the bank name, one record per drawn figure.
		/// </summary>
		private static int Sprites(GameDriver d, string bank)
		{
			return d.screen.records_.FindAll(r => r.kind_ == DrawRecord.SPRITE && r.text_ == bank).Count;
		}

		[Fact]
		public void GameScreenDrawsTheStoreRunsTheClockAndOpensTheMainMenu()
		{
			GameDriver d = new GameDriver().NewGame("洋食屋", 2);
			Assert.IsType<form.GameForm>(d.Top());
			Assert.True(d.Shows("1号店 駅前") && d.Shows("1年目 4月 1週") && d.Shows("500,000円"));
			int clerks = d.App().hm.GetClerks_s(0).Size();
			Assert.True(clerks > 0);
			// Each clerk of store 0 is drawn from the clerk sprite bank, so the sprite count must
			// equal the clerk list size.
			Assert.Equal(clerks, Sprites(d, "seb" + game.Human.SEB_CLERK));

			// date is the save's own array, not a copy, so the writes below change the running
			// clock; ints[4] is the time within the week and grows with frames.
			int[] date = d.App().save_.ints;
			int time = date[4];
			d.Wait(10);
			Assert.True(date[4] > time);
			// One tick short of WEEK_SECOND makes the next frame roll the week from 1週 to 2週.
			date[4] = main.AppData.WEEK_SECOND - 1;
			d.Wait(1);
			Assert.True(d.Shows("1年目 4月 2週"));

			// One store: no 切替, and its key does nothing.
			Assert.Equal("", Canvas.GetInstance().GetSoftLabelR());
			d.Press(SOFT2);
			Assert.IsType<form.GameForm>(d.Top());
			d.Press(SOFT1);
			Assert.Equal(form.SubForm.TYPE_MAIN_MENU, d.TopType());
			// In the main menu SOFT2 is back and returns to the game screen.
			d.Press(SOFT2);
			Assert.IsType<form.GameForm>(d.Top());
		}

		/// <summary>Runs the clock to the end of the month (the game screen on top).</summary>
		private static void EndMonth(GameDriver d)
		{
			// ints[3] set to the last week and ints[4] to one tick before the week's end: the next
			// frame passes the month end.
			d.App().save_.ints[3] = form.GameForm.WEEK_NUM - 1;
			d.App().save_.ints[4] = main.AppData.WEEK_SECOND - 1;
			d.Wait(1);
		}

		[Fact]
		public void MonthEndPaysThePurchaseCostIntoItsReportAndClearsTheNextMonth()
		{
			GameDriver d = new GameDriver().NewGame("洋食屋", 2);
			data.PlayerData p = data.PlayerData.GetInstance();
			int month = d.App().save_.ints[2];
			long cost = 0;
			// The expected purchase cost is the sum of GetMenuCost over the set dishes; slots
			// holding MENUSET_TOPINDEX are empty and skipped.
			foreach (int id in p.now_store[0].menu_set)
			{
				if (id != form.SubForm.MENUSET_TOPINDEX)
				{
					cost += d.App().menu_[id].GetMenuCost();
				}
			}
			Assert.True(cost > 0);
			p.player_income[0][0][month + 1][0] = 10000;    // last year's figures of the next month
			p.player_report[2][0][month + 1][1] = 20000;
			p.player_restComeNum[0][month + 1] = 3;
			// The seeds above let the test see the month end zero next month's income, report and
			// guest count.
			long money = d.App().save_.lngs[0];

			EndMonth(d);
			// The month end takes the cost out of the money in lngs[0] and records it as index 1
			// of the month's income entry.
			Assert.Equal(money - cost, d.App().save_.lngs[0]);
			Assert.Equal(cost, p.player_income[0][0][month][1]);
			// The report needs a few frames before its 仕入れ費 line is drawn.
			d.Wait(3);
			Assert.True(d.Shows("仕入れ費" + form.MyFormBase.YEN("円", cost)));
			// The month counter advances and the seeded entries are cleared, each two-int row now
			// equal to new int[2].
			Assert.Equal(month + 1, d.App().save_.ints[2]);
			Assert.Equal(new int[2], p.player_income[0][0][month + 1]);
			Assert.Equal(new int[2], p.player_report[2][0][month + 1]);
			Assert.Equal(0, p.player_restComeNum[0][month + 1]);
		}

		[Fact]
		public void TheGameEndPaysTheLastSalaryBeforeTheTallyAndKeepsTheYearsBestSales()
		{
			GameDriver d = new GameDriver().NewGame("洋食屋", 2);
			data.PlayerData p = data.PlayerData.GetInstance();
			p.player_income[0][0][0][0] = 300000;           // the last year's sales, in its first month
			// Last year before GAME_END_YEAR and its last month, so the month end below is the
			// game end.
			d.App().save_.ints[1] = form.GameForm.GAME_END_YEAR - 1;
			d.App().save_.ints[2] = form.GameForm.MONTH_NUM - 1;
			EndMonth(d);
			// The salary window comes first and the tally waits, yet the year's best sales (the
			// seeded 300000) is already kept and the first month cleared.
			Assert.Equal(form.SubForm.TYPE_PAYSALARY, d.TopType());
			Assert.False(GameDriver.IsOpen(form.SubForm.TYPE_CLEARPOINT));
			Assert.Equal(300000, p.player_yearhighIncome);
			Assert.Equal(0, p.player_income[0][0][0][0]);     // the new year's first month is cleared after

			// Read while the window is open; after 支払う the money must drop by exactly this sum.
			long salary = p.GetSalaryPay();
			Assert.True(salary > 0);
			long money = d.App().save_.lngs[0];
			d.Press(OK);                                      // 支払う: its talk, then the news
			// At most 20 OK presses step through the talk and the news, so a window that never
			// closes ends the loop and fails the assert below.
			for (int i = 0; i < 20 && d.TopType() != form.SubForm.TYPE_CLEARPOINT; i++)
			{
				d.Press(OK);
			}
			Assert.Equal(form.SubForm.TYPE_CLEARPOINT, d.TopType());
			Assert.Equal(money - salary, d.App().save_.lngs[0]);
			// The first clear point equals the money after the salary, showing the tally runs
			// after the payment.
			Assert.Equal(d.App().save_.lngs[0], p.clear_point[0][0]);
		}

		[Fact]
		public void MainMenuOpensEachLevelAndAChosenLeafClosesTheCascade()
		{
			GameDriver d = new GameDriver().NewGame("洋食屋", 2);
			d.Press(SOFT1).Wait(3);
			Assert.True(d.Shows("料理ﾒﾆｭｰ") && d.Shows("経営計画") && d.Shows("店員編成") && d.Shows("情報を見る") && d.Shows("ｼｽﾃﾑを設定"));
			Assert.False(d.Shows("食材の購入"));
			Assert.Equal("ｻｲﾄ", Canvas.GetInstance().GetSoftLabelL());
			// SOFT1 in the main menu opens the site; the browser call is expected to print
			// [browser URL] to the console, so output is captured and the writer put back in
			// finally even if the press throws.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				d.Press(SOFT1);
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Contains("[browser " + main.GameDefines.URL_SITE + "]", output.ToString());

			// 料理ﾒﾆｭｰ lists only ﾒﾆｭｰｾｯﾄ until ﾒﾆｭｰ開発 is unlocked.
			d.Press(OK).Wait(3);
			Assert.Equal(form.SubForm.TYPE_MENU_MENU, d.TopType());
			Assert.True(d.Shows("ﾒﾆｭｰｾｯﾄ") && !d.Shows("ﾒﾆｭｰ開発"));
			d.Press(SOFT2);
			Assert.Equal(form.SubForm.TYPE_MAIN_MENU, d.TopType());
			d.Press(DOWN, ROW_INFO).Press(OK).Wait(3);
			Assert.Equal(form.SubForm.TYPE_INFO_MENU, d.TopType());
			Assert.True(d.Shows("店舗情報") && d.Shows("周辺地域") && d.Shows("ﾚｼﾋﾟ辞典") && d.Shows("客層一覧") && d.Shows("店員一覧"));
			// Choosing the leaf 店員一覧 closes both menus of the cascade; SkipTalks passes its
			// first-visit talk.
			d.Press(DOWN, INFO_CLERKS).Press(OK).SkipTalks();
			Assert.False(GameDriver.IsOpen(form.SubForm.TYPE_MAIN_MENU) || GameDriver.IsOpen(form.SubForm.TYPE_INFO_MENU));
			Assert.True(GameDriver.IsOpen(form.SubForm.TYPE_CLERK_ALL));
		}

		[Fact]
		public void SystemMenuShowsTheTrialHighScoreTalkAndQuitsOnlyOnYes()
		{
			GameDriver d = new GameDriver().NewGame("洋食屋", 2);
			MainMenu(d, ROW_SYSTEM);
			Assert.Equal(form.SubForm.TYPE_SYSTEM_MENU, d.TopType());
			Assert.True(d.Shows("セーブ") && d.Shows("設定変更") && d.Shows("遊び方") && d.Shows("ハイスコア") && d.Shows("ｹﾞｰﾑ終了"));

			d.Press(DOWN, SYSTEM_HIGHSCORE).Press(OK);
			Assert.Equal(form.SubForm.TYPE_TALK, d.TopType());
			Assert.True(Typed(d).Shows("正式版"));
			// The form stack's types show that no rank form was pushed for the high score.
			Assert.DoesNotContain(typeof(form.RankForm), Stack());
			d.SkipTalks();
			Assert.Equal(form.SubForm.TYPE_SYSTEM_MENU, d.TopType());

			d.Press(DOWN).Press(OK);                  // ｹﾞｰﾑ終了: starts on いいえ
			Assert.Equal(form.SubForm.TYPE_DIALOG, d.TopType());
			Assert.True(d.Shows("ゲームを終了します"));
			// OK on the preselected いいえ closes only the dialog.
			d.Press(OK);
			Assert.Equal(form.SubForm.TYPE_SYSTEM_MENU, d.TopType());
			// Reopen ｹﾞｰﾑ終了, move LEFT to はい and confirm: the manager ends with no forms at all.
			d.Press(OK).Press(LEFT).Press(OK);       // はい
			Assert.Equal(0, FormManager.GetInstance().GetFormCount());
		}

		/// <summary>
		/// Types of the forms in the FormManager, index 0 to count - 1, used to check a window type
		/// is absent.
		/// </summary>
		private static Type[] Stack()
		{
			FormManager fm = FormManager.GetInstance();
			Type[] types = new Type[fm.GetFormCount()];
			for (int i = 0; i < types.Length; i++)
			{
				types[i] = fm.GetForm(i).GetType();
			}
			return types;
		}

		[Fact]
		public void TheFirstStaffManagerRunsItsChainedTalkOnceAndOpensThePumpkinRow()
		{
			GameDriver d = new GameDriver().NewGame("洋食屋", 2);
			MainMenu(d, ROW_STAFF);
			// Event 133 shows over the staff manager it was fired for, and runs event 125.
			Assert.Equal(form.SubForm.TYPE_TALK, d.TopType());
			Assert.True(GameDriver.IsOpen(form.SubForm.TYPE_CLERK_MANAGER));
			Assert.True(Typed(d).Shows("ここは店員編成です"));
			d.Press(OK);
			Assert.True(Typed(d).Shows("休憩室に配置できます"));
			// Keeping the talk object lets Assert.Same prove the chained talk reuses the window
			// instead of pushing a new one.
			object talk = d.Top();
			d.Press(OK);                              // chained talk 300 in the same window
			Assert.Same(talk, d.Top());
			Assert.True(Typed(d).Shows("キッチンは料理"));
			// Up to 40 presses page through the rest of the chain until the staff manager is back
			// on top.
			for (int i = 0; i < 40 && d.TopType() != form.SubForm.TYPE_CLERK_MANAGER; i++)
			{
				d.Press(OK);
			}
			Assert.Equal(form.SubForm.TYPE_CLERK_MANAGER, d.TopType());
			d.Press(SOFT2);
			Assert.IsType<form.GameForm>(d.Top());

			d.Press(SOFT1).Wait(3);                   // event 125 has shown 食材の購入 (row 2)
			Assert.True(d.Shows("食材の購入"));
			// With 食材の購入 shown, 店員編成 moved to ROW_STAFF + 1.
			d.Press(DOWN, ROW_STAFF + 1).Press(OK).Wait(3);   // second visit: no talk
			Assert.Equal(form.SubForm.TYPE_CLERK_MANAGER, d.TopType());
			d.Press(SOFT2);
			// ROW_STAFF now points at 食材の購入; SkipTalks passes its first talks and the pumpkin
			// window opens.
			MainMenu(d, ROW_STAFF).SkipTalks();
			Assert.True(GameDriver.IsOpen(form.SubForm.TYPE_PUMPKIN));
		}

		[Fact]
		public void TheFirstStaffListPaysItsRewardsOnceAndThePopupLeaves()
		{
			GameDriver d = new GameDriver().NewGame("洋食屋", 2);
			long money = d.App().save_.lngs[0];
			// The table and money are read before the first 店員一覧 so its rewards can be measured.
			data.FurnitureSet table = d.App().furnitureSet_[5];
			int have = table.haveNum_;
			SubMenu(d, ROW_INFO, INFO_CLERKS);
			Assert.Equal(form.SubForm.TYPE_TALK, d.TopType());
			Assert.True(GameDriver.IsOpen(form.SubForm.TYPE_GET_TABLE) && GameDriver.IsOpen(form.SubForm.TYPE_CLERK_ALL));
			// The rewards are given when the window opens, while the talk is still on top: 10,000
			// money and one table.
			Assert.Equal(money + 10000, d.App().save_.lngs[0]);
			Assert.Equal(have + 1, table.haveNum_);
			d.SkipTalks();
			Assert.Equal(form.SubForm.TYPE_GET_TABLE, d.TopType());
			// The popup draws the table's name only after some frames.
			Assert.True(d.Wait(30).Shows(table.name_));
			d.Press(OK);
			Assert.Equal(form.SubForm.TYPE_CLERK_ALL, d.TopType());
			d.Press(SOFT2);
			Assert.IsType<form.GameForm>(d.Top());
			// The money notice shows on the game screen once the windows close and is gone after
			// 200 frames.
			Assert.True(d.Wait(3).Shows("10,000円を手に入れました"));
			d.Wait(200);
			Assert.False(d.Shows("10,000円を手に入れました"));

			SubMenu(d, ROW_INFO, INFO_CLERKS);        // second visit: nothing again
			Assert.Equal(form.SubForm.TYPE_CLERK_ALL, d.TopType());
			Assert.Equal(money + 10000, d.App().save_.lngs[0]);
			Assert.Equal(have + 1, table.haveNum_);
		}

		[Fact]
		public void EventTalksShowBeforeTheWindowsTheyIntroduce()
		{
			GameDriver d = new GameDriver().NewGame("洋食屋", 2);
			// First ﾒﾆｭｰｾｯﾄ: event 131 fires before the menu set is pushed, and still shows first.
			MainMenu(d, ROW_MENU).Press(OK);
			Assert.Equal(form.SubForm.TYPE_TALK, d.TopType());
			Assert.True(Typed(d).Shows("お店に出す料理"));
			Assert.False(GameDriver.IsOpen(form.SubForm.TYPE_MAIN_MENU) || GameDriver.IsOpen(form.SubForm.TYPE_MENU_MENU));
			// At most 40 OK presses step through the talks until the menu set is on top.
			for (int i = 0; i < 40 && d.TopType() != form.SubForm.TYPE_MENU_SET; i++)
			{
				d.Press(OK);
			}
			Assert.Equal(form.SubForm.TYPE_MENU_SET, d.TopType());
			d.Press(SOFT2).SkipTalks();
			MainMenu(d, ROW_MENU);
			Assert.True(d.Shows("ﾒﾆｭｰ開発"));         // event 198 ran with 131
			// Two SOFT2 presses close 料理ﾒﾆｭｰ and then the main menu.
			d.Press(SOFT2).Press(SOFT2);

			// First 店舗情報: the talk, the notice of the newspaper, its pages, then the window.
			SubMenu(d, ROW_INFO, INFO_STORE);
			Assert.True(Typed(d).Shows("店舗の情報"));
			d.SkipTalks();
			Assert.Equal(form.SubForm.TYPE_DIALOG, d.TopType());
			Assert.True(d.Shows("まんぷく新聞最新号"));
			d.Press(OK);
			Assert.Equal(form.SubForm.TYPE_NEWS, d.TopType());
			Assert.True(d.Shows("1/2"));
			d.Press(OK);
			Assert.True(d.Shows("2/2"));
			d.Press(OK);
			Assert.Equal(form.SubForm.TYPE_STORE_INFO_TOP, d.TopType());
		}
	}
}
