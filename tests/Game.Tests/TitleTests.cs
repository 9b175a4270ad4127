using System.Text;
using Xunit;

namespace Game.Tests
{
	/// <summary>The title, a new game, continue and delete; save; settings; how to play.</summary>
	public class TitleTests
	{
		private const int OK = GameDriver.OK, UP = GameDriver.UP, DOWN = GameDriver.DOWN, LEFT = GameDriver.LEFT, RIGHT = GameDriver.RIGHT;
		private const int SOFT1 = GameDriver.SOFT1, SOFT2 = GameDriver.SOFT2;

		[Fact]
		public void NewGameStartsTheGameWithTheChosenNameAndFirstMenus()
		{
			GameDriver d = new GameDriver();
			Assert.IsType<form.TitleForm>(d.Top());
			Assert.True(d.Shows("記録がありません"));
			d.NewGame("洋食屋", 1);
			Assert.IsType<form.GameForm>(d.Top());
			Assert.Equal(500000, d.App().save_.lngs[0]);
			Assert.Equal("洋食屋", d.App().save_.strs[0]);
			AssertFirstMenus(d, 1);
		}

		/// <summary>An empty answer keeps the name; left from the first style wraps to the last; 戻る goes back to the title.</summary>
		[Fact]
		public void NewGameScreenKeepsTheNameOnAnEmptyAnswerAndWrapsTheStyle()
		{
			GameDriver d = new GameDriver();
			d.Press(OK).Press(OK).Text("和風亭");
			d.Press(OK).Text("");                   // empty answer: the name stays
			Assert.True(d.Shows("和風亭"));
			d.Press(SOFT2);                         // 戻る: back to the title, no game
			Assert.IsType<form.TitleForm>(d.Top());
			d.Press(DOWN).Press(OK);                // slot 2 is empty too: new game for slot 2
			Assert.Equal(88, d.TopType());
			Assert.True(d.Shows("和風亭"));
			d.Press(DOWN).Press(LEFT);              // 和食 → 軽食 (wraps)
			Assert.True(d.Shows("軽食メイン"));
			d.Press(DOWN).Press(OK).Wait(5);
			Assert.IsType<form.GameForm>(d.Top());
			Assert.Equal("和風亭", d.App().save_.strs[0]);
			Assert.Equal(1, main.AppData.currentSaveSlot_);
			AssertFirstMenus(d, 3);
		}

		/// <summary>Save in slot 1, restart: 最初から asks first; 削除する asks, then empties the slot for good.</summary>
		[Fact]
		public void SaveMenuRestartsAndDeletesASlot()
		{
			GameDriver d = new GameDriver();
			d.NewGame("一号亭", 0);
			SaveThroughTheMenu(d);

			d = new GameDriver(d.saveDir);
			Assert.True(d.Shows("記録がありません"));   // slot 2
			d.Press(OK).Press(DOWN).Press(OK);      // 最初から asks
			Assert.Equal(1, d.TopType());
			Assert.True(d.Shows("上書きされます"));
			d.Press(OK);                            // いいえ is the default
			Assert.Equal(20, d.TopType());
			d.Press(OK);                            // 最初から again, はい
			d.Press(LEFT).Press(OK).Wait(1);
			Assert.Equal(88, d.TopType());
			d.Press(SOFT2);                         // 戻る: nothing overwritten
			Assert.True(d.Shows("一号亭"));

			d.Press(OK).Press(DOWN, 2).Press(OK);   // 削除する asks
			Assert.True(d.Shows("消えてしまいます"));
			d.Press(SOFT2);                         // 戻る on the question keeps the slot
			Assert.Equal(20, d.TopType());
			d.Press(OK).Press(LEFT).Press(OK).Wait(1);   // 削除する, はい
			Assert.IsType<form.TitleForm>(d.Top());
			Assert.False(d.Shows("一号亭"));
			Assert.Equal(2, d.Texts().FindAll(t => t == "記録がありません").Count);

			d = new GameDriver(d.saveDir);
			Assert.Equal(2, d.Texts().FindAll(t => t == "記録がありません").Count);
			d.Press(OK);
			Assert.Equal(88, d.TopType());          // the slot is empty: straight to a new game
		}

		/// <summary>A slot whose record cannot be read: 続きから shows ロードに失敗しました and stays on the title.</summary>
		[Fact]
		public void ContinueOfABrokenSaveShowsTheLoadFailure()
		{
			GameDriver d = new GameDriver();
			d.NewGame("壊れ亭", 0);
			SaveThroughTheMenu(d);
			kairo.unity.io.RecordStore rs = kairo.unity.io.RecordStore.OpenRecordStore(0);
			rs.WriteRecord(1, new byte[] { 0, 1 });
			rs.CloseRecordStore();

			d = new GameDriver(d.saveDir);
			d.Press(OK).Press(OK).Wait(2);
			Assert.Equal(1, d.TopType());
			Assert.True(d.Shows("ロードに失敗しました"));
			d.Press(OK);
			Assert.IsType<form.TitleForm>(d.Top());
		}

		/// <summary>Save: セーブ writes the slot; after a restart 続きから shows the same state.</summary>
		[Fact]
		public void SaveAndContinueAfterARestartKeepTheGame()
		{
			GameDriver d = new GameDriver();
			d.NewGame("保存亭", 2);
			d.Wait(1500);                           // the clock runs: a later month
			main.AppData a = d.App();
			data.PlayerData p = data.PlayerData.GetInstance();
			a.AddMoney(4321, 4);
			a.food_[1].haveNum_ = 7;
			a.eventNum_[3] = 1;
			data.Store store = p.now_store[0];
			data.Menu.RemoveMenuSet(store, 0);
			int clerk = store.clerk_hall[0] != -1 ? store.clerk_hall[0] : store.clerk_kitchen[0];
			p.Proc_clerkStock(0, store.clerk_hall[0] == clerk ? 2 : 1, 0, clerk);
			string before = Snapshot(d);
			Assert.Contains("stock:" + clerk, before);

			d.Press(GameDriver.SOFT1).Press(DOWN, 4).Press(OK).Wait(3).Press(OK);   // ｼｽﾃﾑ → セーブ
			Assert.Equal(14, d.TopType());
			d.Wait(2);
			Assert.True(d.Shows("ゲームセーブ完了"));
			d.Press(OK);
			Assert.IsType<form.GameForm>(d.Top());
			Assert.Equal(before, Snapshot(d));      // the save reloads the slot at once

			d = new GameDriver(d.saveDir);
			Assert.True(d.Shows("保存亭"));
			Assert.True(d.Shows("504,321円"));
			Assert.True(d.Shows(form.MyFormBase.LT("<0>年目 <1>月 <2>週", (a.save_.ints[1] + 1) + "\t" + (a.save_.ints[2] + 1) + "\t" + (a.save_.ints[3] + 1))));
			d.Press(OK).Press(OK).Wait(5);
			Assert.IsType<form.GameForm>(d.Top());
			Assert.Equal(before, Snapshot(d));
		}

		/// <summary>Settings: rows change with left/right, the speed row stays locked until a clear, 戻る keeps the values.</summary>
		[Fact]
		public void SettingsChangeStayLockedAndAreKept()
		{
			GameDriver d = new GameDriver();
			d.NewGame();
			main.AppData a = d.App();
			int[] before = (int[])a.sysSave_.ints.Clone();
			OpenSystemRow(d, 1);
			Assert.Equal(12, d.TopType());
			d.Press(RIGHT);                         // 収支報告 OFF (the driver's) → ON
			d.Press(DOWN).Press(DOWN).Press(RIGHT); // ｽﾋﾟｰﾄﾞ: locked
			d.Press(DOWN).Press(LEFT, 4);           // BGM 3 → 5 (wraps below 0)
			d.Press(DOWN).Press(RIGHT);             // 効果音 3 → 4
			d.Press(DOWN).Press(RIGHT);             // 画面回転 自動 → 固定
			Assert.Equal(1 - before[1], a.sysSave_.ints[1]);
			Assert.Equal(before[5], a.sysSave_.ints[5]);
			Assert.Equal((before[3] + 6 - 4) % 6, a.sysSave_.ints[3]);
			Assert.Equal((before[4] + 1) % 6, a.sysSave_.ints[4]);
			Assert.NotEqual(-1, a.sysSave_.ints[13]);
			d.Press(SOFT2);
			Assert.IsType<form.GameForm>(d.Top());
			a.save_.ints[4] = form.GameForm.REPORT_TIME - 1;
			d.Wait(6);                              // night falls: 収支報告 ON opens the report (83)
			Assert.Equal(form.SubForm.TYPE_STORE_REPORT, d.TopType());
			Assert.True(d.Shows("来客数"));
			d.Press(OK);
			Assert.IsType<form.GameForm>(d.Top());

			a.sysSave_.ints[9] = 1;                 // a cleared game unlocks the speed row
			OpenSystemRow(d, 1);
			Assert.Contains(((before[3] + 2) % 6).ToString(), d.Texts());   // the BGM value shown again
			d.Press(RIGHT);                         // 収支報告 ON → OFF
			d.Press(DOWN, 2).Press(LEFT);
			Assert.Equal(1 - before[5], a.sysSave_.ints[5]);
			d.Press(SOFT2);
			a.save_.ints[4] = form.GameForm.REPORT_TIME - 1;
			d.Wait(1);                              // OFF: no report
			Assert.IsType<form.GameForm>(d.Top());

			int[] chosen = (int[])a.sysSave_.ints.Clone();
			d = new GameDriver(d.saveDir);          // 戻る wrote the system save
			Assert.Equal(chosen[1], d.App().sysSave_.ints[1]);
			Assert.Equal(chosen[3], d.App().sysSave_.ints[3]);
			Assert.Equal(chosen[4], d.App().sysSave_.ints[4]);
			Assert.Equal(chosen[5], d.App().sysSave_.ints[5]);
			Assert.Equal(chosen[13], d.App().sysSave_.ints[13]);
		}

		/// <summary>How to play: the pages turn both ways and wrap; the money pages show the amounts; the last is the about page.</summary>
		[Fact]
		public void HowToPlayPagesWrapAndEndOnTheAboutPage()
		{
			GameDriver d = new GameDriver();
			d.NewGame();
			OpenSystemRow(d, 2);
			Assert.Equal(13, d.TopType());
			int n = d.App().manualTexts_.Length;
			Assert.True(d.Shows("遊び方 1/" + n));
			d.Press(RIGHT);
			Assert.True(d.Shows("遊び方 2/" + n));
			d.Press(LEFT, 2);                       // wraps to the last page
			Assert.True(d.Shows("遊び方 " + n + "/" + n));
			Assert.True(d.Shows("このゲームについて"));
			Assert.True(d.Shows("Lite"));           // the trial edition
			string walk1 = Figures(d);
			d.Wait(3);
			Assert.NotEqual(walk1, Figures(d));     // the about page is animated
			d.Press(LEFT);
			Assert.True(d.Shows("1,500,000円"));
			d.Press(LEFT);
			Assert.True(d.Shows("500,000円"));
			d.Press(RIGHT, 3);                      // wraps forward to the first page
			Assert.True(d.Shows("遊び方 1/" + n));
			d.Press(SOFT2);
			Assert.IsType<form.GameForm>(d.Top());
		}

		/// <summary>Every first menu of the style (menu flag bit 1+style) is on store 1's menu, and nothing else.</summary>
		private static void AssertFirstMenus(GameDriver d, int style)
		{
			main.AppData a = d.App();
			data.Store store = data.PlayerData.GetInstance().now_store[0];
			int count = 0;
			foreach (data.Menu m in a.menu_)
			{
				bool first = (m.flag_ & (1 << (1 + style))) != 0;
				Assert.Equal(first, System.Array.IndexOf(store.menu_set, m.id_) >= 0);
				count += first ? 1 : 0;
			}
			Assert.True(count > 0);
		}

		/// <summary>Main menu → ｼｽﾃﾑを設定 → the row (0 セーブ, 1 設定変更, 2 遊び方).</summary>
		private static void OpenSystemRow(GameDriver d, int row)
		{
			d.Press(SOFT1).Press(DOWN, 4).Press(OK).Wait(3).Press(DOWN, row).Press(OK).Wait(2);
		}

		private static void SaveThroughTheMenu(GameDriver d)
		{
			OpenSystemRow(d, 0);
			Assert.True(d.Shows("ゲームセーブ完了"));
			d.Press(OK);
		}

		private static string Figures(GameDriver d)
		{
			StringBuilder sb = new StringBuilder();
			foreach (kairo.unity.ui.DrawRecord r in d.screen.records_)
			{
				if (r.kind_ != kairo.unity.ui.DrawRecord.TEXT)
				{
					sb.Append(r.text_).Append('@').Append(r.x_).Append(',').Append(r.y_).Append(' ');
				}
			}
			return sb.ToString();
		}

		/// <summary>What a save must keep: name, money, date, stores with their menus and clerks, clerks, menus, stock, events.</summary>
		private static string Snapshot(GameDriver d)
		{
			main.AppData a = d.App();
			data.PlayerData p = data.PlayerData.GetInstance();
			StringBuilder sb = new StringBuilder();
			sb.Append(a.save_.strs[0]).Append(' ').Append(a.save_.lngs[0]);
			sb.Append(" date:").Append(a.save_.ints[1]).Append('/').Append(a.save_.ints[2]).Append('/').Append(a.save_.ints[3]).Append('\n');
			foreach (data.Store s in p.now_store)
			{
				if (s != null)
				{
					sb.Append("store ").Append(s.id_).Append(" ext ").Append(s.extend_num);
					sb.Append(" menu ").Append(string.Join(",", s.menu_set));
					sb.Append(" kit ").Append(string.Join(",", s.clerk_kitchen));
					sb.Append(" hall ").Append(string.Join(",", s.clerk_hall)).Append('\n');
				}
			}
			sb.Append("clerks:");
			for (int i = 0; i < p.clerks.Size(); i++)
			{
				sb.Append(((java.lang.JInteger)p.clerks.ElementAt(i)).IntValue()).Append(',');
			}
			for (int i = 0; i < p.clerks_stock.Size(); i++)
			{
				sb.Append(" stock:").Append(((java.lang.JInteger)p.clerks_stock.ElementAt(i)).IntValue());
			}
			sb.Append('\n');
			foreach (data.ClerkData c in a.clerkData_)
			{
				sb.Append(c.id_).Append(':').Append(c.state_).Append('/').Append(c.jobInfo_).Append('/').Append(c.nowStoreIndex).Append(' ');
			}
			sb.Append('\n');
			foreach (data.Menu m in a.menu_)
			{
				sb.Append(m.id_).Append(':').Append(m.state_).Append('/').Append(m.haveNum_).Append('/').Append(m.menu_taste_).Append('/').Append(m.menu_charm_).Append(' ');
			}
			sb.Append('\n');
			foreach (data.Food f in a.food_)
			{
				sb.Append(f.id_).Append(':').Append(f.state_).Append('/').Append(f.haveNum_).Append(' ');
			}
			sb.Append("\nevents:").Append(string.Join(",", a.eventNum_));
			return sb.ToString();
		}
	}
}
