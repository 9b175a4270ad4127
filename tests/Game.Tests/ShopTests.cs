using System;
using data;
using Xunit;
using static Game.Tests.GameDriver;

namespace Game.Tests
{
	/// <summary>
	/// The pumpkin shop (80), the guest list (61) and guest card (25), food search (56 → 57),
	/// salary (54) and the clear-point tally (17).
	/// </summary>
	public class ShopTests
	{
		#region helpers
		/// <summary>A new game on the game screen, its first talks skipped.</summary>
		private static GameDriver Start()
		{
			GameDriver d = new GameDriver().NewGame();
			d.SkipTalks();
			Assert.IsType<form.GameForm>(d.Top());
			return d;
		}

		/// <summary>Opens main-menu row `row` (the rows shown: 料理ﾒﾆｭｰ, 経営計画, [食材の購入], 店員編成, 情報を見る, ...).</summary>
		private static void MainMenu(GameDriver d, int row)
		{
			d.Press(SOFT1);
			Assert.Equal(3, d.TopType());
			d.Press(DOWN, row);
			d.Press(OK);
		}

		/// <summary>The entries of the pumpkin shop: {foodId, count}.</summary>
		private static int[] Item(int i)
		{
			return (int[])PlayerData.GetInstance().pumpkin_sellItem.ElementAt(i);
		}

		/// <summary>From the game screen, the first 店員編成 (event 133 → 125 brings the shop), then the shop.</summary>
		private static void OpenShop(GameDriver d)
		{
			MainMenu(d, 2);
			d.SkipTalks();
			Assert.Equal(29, d.TopType());
			d.Press(SOFT2);
			Assert.IsType<form.GameForm>(d.Top());
			MainMenu(d, 2);
			Assert.Equal(80, d.TopType() == 0 ? d.SkipTalks().TopType() : d.TopType());
		}

		/// <summary>Puts the clock `frames` frames before the end of month 12 of the year `year` (0-based).</summary>
		private static void NearYearEnd(GameDriver d, int year, int frames)
		{
			int[] t = d.App().save_.ints;
			t[1] = year;
			t[2] = 11;
			t[3] = 3;
			t[4] = main.AppData.WEEK_SECOND - main.AppData.FRAME_TIME1 * frames;
		}
		#endregion

		[Fact]
		public void ShopSellsTwoFoodsAndClosesOnBack()
		{
			GameDriver d = Start();
			OpenShop(d);
			main.AppData ap = d.App();
			Food cabbage = ap.food_[Item(0)[0]], tomato = ap.food_[Item(1)[0]];
			int c0 = cabbage.haveNum_, t0 = tomato.haveNum_, n0 = Item(0)[1], n1 = Item(1)[1];
			long money = ap.save_.lngs[0];
			Assert.True(d.Shows("パンプキン商会"));
			Assert.True(d.Shows(cabbage.name_) && d.Shows(tomato.name_));

			d.Press(OK).SkipTalks();
			d.Press(DOWN).Press(OK).SkipTalks();
			Assert.Equal(80, d.TopType());
			Assert.Equal(money - cabbage.price_ - tomato.price_, ap.save_.lngs[0]);
			Assert.Equal(c0 + 1, cabbage.haveNum_);
			Assert.Equal(t0 + 1, tomato.haveNum_);
			Assert.Equal(n0 - 1, Item(0)[1]);
			Assert.Equal(n1 - 1, Item(1)[1]);
			Assert.True(d.Shows((t0 + 1) + "個所持しています"));

			d.Press(SOFT2).Press(OK);       // the talk of event 173, shown whole
			Assert.True(d.Shows("またのご利用を"));
			d.SkipTalks();
			Assert.IsType<form.GameForm>(d.Top());
		}

		[Fact]
		public void ShopRefusesWhenMoneyIsShortOrTheStockFullAndIgnoresSoldOutRows()
		{
			GameDriver d = Start();
			OpenShop(d);
			main.AppData ap = d.App();
			Food food = ap.food_[Item(0)[0]];
			int have = food.haveNum_, left = Item(0)[1];

			ap.save_.lngs[0] = food.price_ - 1;
			d.Press(OK);
			Assert.Equal(1, d.TopType());
			Assert.True(d.Shows("資金が足りません"));
			d.Press(OK);
			Assert.Equal(food.price_ - 1, ap.save_.lngs[0]);

			ap.save_.lngs[0] = 1000;
			food.haveNum_ = 99;
			d.Press(OK);
			Assert.True(d.Shows("それ以上所持できません"));
			d.Press(OK);
			Assert.Equal(99, food.haveNum_);
			Assert.Equal(1000, ap.save_.lngs[0]);
			Assert.Equal(left, Item(0)[1]);

			food.haveNum_ = have;
			Item(0)[1] = 0;
			d.Press(OK);
			Assert.Equal(80, d.TopType());
			Assert.True(d.Shows("品切れ"));
			Assert.Equal(have, food.haveNum_);
			Assert.Equal(1000, ap.save_.lngs[0]);

			// Money equal to the price is enough.
			d.Press(DOWN);
			Food next = ap.food_[Item(1)[0]];
			ap.save_.lngs[0] = next.price_;
			d.Press(OK).SkipTalks();
			Assert.Equal(0, ap.save_.lngs[0]);
			Assert.Equal(80, d.TopType());
		}

		[Fact]
		public void ShopClosesWhenAllIsSoldAndOpensOnlyWithStockMergingDuplicates()
		{
			GameDriver d = Start();
			OpenShop(d);
			int size = PlayerData.GetInstance().pumpkin_sellItem.Size();
			for (int i = 0; i < size; i++)
			{
				Item(i)[1] = i == 0 ? 1 : 0;
			}
			d.Press(OK).SkipTalks(max: 1);           // buys the last one; the shop sees nothing left
			d.Press(OK);
			Assert.Equal(0, d.TopType());
			Assert.True(d.Shows("全部売り切れ"));
			d.SkipTalks();
			Assert.IsType<form.GameForm>(d.Top());

			MainMenu(d, 2);                      // nothing in stock: event 73, no shop
			Assert.Equal(0, d.TopType());
			d.Press(OK);
			Assert.True(d.Shows("今日は売り切れです"));
			d.SkipTalks();
			Assert.IsType<form.GameForm>(d.Top());

			int id = Item(1)[0];
			PlayerData.GetInstance().pumpkin_sellItem.AddElement(new int[] { id, 2 });
			MainMenu(d, 2);
			d.SkipTalks();
			Assert.Equal(80, d.TopType());
			Assert.Equal(size, PlayerData.GetInstance().pumpkin_sellItem.Size());
			Assert.Equal(new int[] { id, 2 }, Item(1));
		}

		[Fact]
		public void ShopGetsNewStockOfTheReleasedCategoriesAtAMonthsStart()
		{
			GameDriver d = Start();
			OpenShop(d);                         // event 125 released 野菜 (category 1)
			d.Press(SOFT2).SkipTalks();
			main.AppData ap = d.App();
			PlayerData p = PlayerData.GetInstance();
			int size = p.pumpkin_sellItem.Size();
			for (int i = 0; i < size; i++)
			{
				Item(i)[1] = 0;
			}
			p.pumpkin_releaseFlg |= 1 << 6;      // 果物 too, none of them on sale yet
			ap.save_.ints[3] = form.GameForm.WEEK_NUM - 1;
			ap.save_.ints[4] = main.AppData.WEEK_SECOND - 1;
			d.Wait(3);
			Assert.True(d.Shows("ﾊﾟﾝﾌﾟｷﾝ商会が食材を入荷しました"));
			Assert.Equal(size + Array.FindAll(ap.food_, f => f.category_ == 6).Length, p.pumpkin_sellItem.Size());
			for (int i = 0; i < p.pumpkin_sellItem.Size(); i++)
			{
				int category = ap.food_[Item(i)[0]].category_;
				Assert.Equal(category == 1 || category == 6 ? 5 : 0, Item(i)[1]);
			}
		}

		[Fact]
		public void GuestListTurnsPagesOpensMetGuestsAndTalksOfUnmetOnes()
		{
			GameDriver d = Start();
			MainMenu(d, 3);                      // 情報を見る
			d.Press(DOWN, 3).Press(OK);          // 客層一覧: first time, event 137 brings guest 8
			d.SkipTalks();
			while (d.TopType() == 64)
			{
				d.Press(OK).SkipTalks();
			}
			Assert.Equal(61, d.TopType());
			Assert.True(d.Shows("客層一覧 1/6"));
			d.Press(LEFT);
			Assert.True(d.Shows("客層一覧 6/6"));
			d.Press(RIGHT, 2);
			Assert.True(d.Shows("客層一覧 2/6"));
			main.AppData ap = d.App();
			Guest met = ap.guest_[ap.generation_[1].id_ * 8];
			Assert.NotEqual(Guest.TYPE_NOT_MET, met.state_);
			Assert.True(d.Shows(met.name_));

			d.Press(DOWN).Press(OK);
			Assert.Equal(25, d.TopType());
			Assert.True(d.Shows("お客さん情報") && d.Shows(met.name_));
			d.Press(OK);
			Assert.Equal(61, d.TopType());

			d.Press(DOWN).Press(OK);             // guest 9, not met yet: event 69
			Assert.Equal(0, d.TopType());
			d.Press(OK);
			Assert.True(d.Shows("まだ来店したことのない"));
			d.SkipTalks();
			Assert.Equal(61, d.TopType());
			d.Press(SOFT2);
			Assert.IsType<form.GameForm>(d.Top());
		}

		[Fact]
		public void GuestGridCrossesPagesAtItsSidesAndStopsAtItsEnds()
		{
			GameDriver d = Start();
			d.App().ExecEvent(137);              // seen: the list opens without its talk
			d.SkipTalks();
			while (d.TopType() == 64)
			{
				d.Press(OK).SkipTalks();
			}
			MainMenu(d, 3);
			d.Press(DOWN, 3).Press(OK);
			form.SubForm f = (form.SubForm)d.Top();
			Assert.Equal(61, f.type_);
			Assert.Equal(99, f.select_);        // the title row
			d.Press(DOWN, 3);                    // rows 0 to 2 of the left column
			Assert.Equal(2, f.select_);
			d.Press(LEFT);                       // over the left side: last page, right column
			Assert.Equal(5, f.page_);
			Assert.Equal(6, f.select_);
			d.Press(DOWN, 3);                    // stops at row 3
			Assert.Equal(7, f.select_);
			d.Press(RIGHT);                      // over the right side: first page, left column
			Assert.Equal(0, f.page_);
			Assert.Equal(3, f.select_);
			d.Press(UP, 4);                      // up from row 0: the title row
			Assert.Equal(99, f.select_);
			d.Press(OK);                         // decide on the title row does nothing
			Assert.Equal(61, d.TopType());
		}

		/// <summary>The game screen's staff popup (up, type 5), its third row 食材探し.</summary>
		private static void OpenFoodSearch(GameDriver d)
		{
			d.Press(UP);
			Assert.Equal(5, d.TopType());
			d.Press(DOWN, 2);
			d.Press(OK);
			d.Frame(0);
			d.SkipTalks();
			Assert.Equal(56, d.TopType());
		}

		[Fact]
		public void FoodSearchPaysRunsAndPutsItsFindsInTheStock()
		{
			GameDriver d = Start();
			main.AppData ap = d.App();
			ap.ExecEvent(149);                   // the first-search talk (and its gift) already seen
			d.SkipTalks();
			OpenFoodSearch(d);
			Assert.True(d.Shows("駅裏の市場") && d.Shows("河原の畑"));
			Assert.False(d.Shows("商店街の路地"));  // a town without a store of ours
			long money = ap.save_.lngs[0];

			d.Press(DOWN).Press(OK);
			Assert.Equal(money - ap.fs_[1].cost_, ap.save_.lngs[0]);
			d.SkipTalks();                       // 河原の畑へ食材探しに出発します!
			Assert.Equal(57, d.TopType());
			PlayerData p = PlayerData.GetInstance();
			Assert.Equal(1, p.selectFs_index);

			int[] food = new int[ap.food_.Length];
			int[] menu = new int[ap.menu_.Length];
			for (int i = 0; i < food.Length; i++)
			{
				food[i] = ap.food_[i].haveNum_;
			}
			money = ap.save_.lngs[0];
			for (int i = 0; i < p.fs_ary.Size(); i++)
			{
				int[] find = (int[])p.fs_ary.ElementAt(i);
				if (find[0] == 0)
				{
					food[find[1]] += find[2];
				}
				else if (find[0] == 1)
				{
					menu[find[1]] = 1;
				}
				else
				{
					money += find[2];
				}
			}
			d.Press(OK);                         // not over yet: decide does nothing
			Assert.Equal(57, d.TopType());
			for (int i = 0; i < 600 && !d.Shows("散策が終了しました。"); i++)
			{
				d.Wait(1);
			}
			Assert.True(d.Shows("散策が終了しました。"));
			d.Press(OK);
			d.SkipTalks();
			Assert.IsType<form.GameForm>(d.Top());
			Assert.Equal(money, ap.save_.lngs[0]);
			for (int i = 0; i < food.Length; i++)
			{
				Assert.Equal(food[i], ap.food_[i].haveNum_);
			}
			for (int i = 0; i < menu.Length; i++)
			{
				Assert.True(menu[i] == 0 || ap.menu_[i].state_ != 0);
			}
		}

		[Fact]
		public void FoodSearchRefusesShortMoneyAndAsksBeforeCancelling()
		{
			GameDriver d = Start();
			OpenFoodSearch(d);
			main.AppData ap = d.App();
			ap.save_.lngs[0] = ap.fs_[0].cost_ - 1;
			d.Press(OK);
			Assert.True(d.Shows("資金が足りません"));
			d.Press(OK);
			Assert.Equal(56, d.TopType());
			Assert.Equal(ap.fs_[0].cost_ - 1, ap.save_.lngs[0]);

			d.Press(SOFT2);
			Assert.True(d.Shows("中止しても"));
			d.Press(RIGHT).Press(OK);            // いいえ
			Assert.Equal(56, d.TopType());
			ap.fs_[0].new_ = true;
			d.Press(SOFT2).Press(OK);            // はい
			Assert.NotEqual(56, d.TopType());
			Assert.False(ap.fs_[0].new_);
			d.SkipTalks();
			Assert.IsType<form.GameForm>(d.Top());
			Assert.Equal(ap.fs_[0].cost_ - 1, ap.save_.lngs[0]);
		}

		[Fact]
		public void YearEndSalaryPaysTheTotalAndItsDetailShowsThePayTab()
		{
			GameDriver d = Start();
			main.AppData ap = d.App();
			PlayerData p = PlayerData.GetInstance();
			NearYearEnd(d, 0, 3);
			d.Wait(5);
			Assert.Equal(54, d.TopType());
			long total = p.GetSalaryPay();
			Assert.True(total > 0);
			Assert.True(d.Shows("1年目 給料支払い"));
			Assert.True(d.Shows(form.MyFormBase.YEN("円", total)));
			d.Press(SOFT2);                      // no back key here
			Assert.Equal(54, d.TopType());

			d.Press(DOWN).Press(OK);             // 詳細
			d.SkipTalks(MESSAGES);
			while (d.TopType() == 63)
			{
				d.Press(OK);
				d.SkipTalks(MESSAGES);
			}
			Assert.Equal(33, d.TopType());
			Assert.True(d.Shows("店員一覧 3/4") && d.Shows("今期支払額"));
			d.Press(SOFT2);
			Assert.Equal(54, d.TopType());

			long money = ap.save_.lngs[0];
			d.Press(UP).Press(OK);               // 了解
			Assert.Equal(money - total, ap.save_.lngs[0]);
			Assert.Equal(0, p.GetSalaryPay());
			d.SkipTalks(MESSAGES);
			Assert.IsType<form.GameForm>(d.Top());
		}

		/// <summary>Taps through the tally (17) until it closes; returns every text it drew.</summary>
		private static System.Collections.Generic.HashSet<string> RunTally(GameDriver d, form.SubForm tally)
		{
			System.Collections.Generic.HashSet<string> seen = new System.Collections.Generic.HashSet<string>();
			for (int i = 0; i < 2000 && d.Top() == tally; i++)
			{
				d.Press(i % 8 == 0 ? OK : 0);
				seen.UnionWith(d.Texts());
			}
			Assert.NotSame(tally, d.Top());
			return seen;
		}

		[Fact]
		public void GameEndTallyAddsEveryCategoryAndKeepsOnlyAHigherScore()
		{
			GameDriver d = Start();
			main.AppData ap = d.App();
			ap.sysSave_.lngs[0] = 0;
			PlayerData p = PlayerData.GetInstance();
			NearYearEnd(d, form.GameForm.GAME_END_YEAR - 1, 3);
			d.Wait(5);
			Assert.Equal(54, d.TopType());   // the salary first, the tally under it
			d.Press(OK);
			d.SkipTalks(MESSAGES);
			form.SubForm tally = (form.SubForm)d.Top();
			Assert.Equal(17, tally.type_);
			long expect = 0;
			for (int i = 0; i < 6; i++)
			{
				expect += p.clear_point[i][1];
			}
			Assert.True(expect > 0);

			System.Collections.Generic.HashSet<string> seen = RunTally(d, tally);
			Assert.Contains("ｸﾘｱﾎﾟｲﾝﾄの計算に入ります。", seen);
			for (int i = 0; i < 6; i++)
			{
				Assert.Contains(PlayerData.CPOINT_STR[i][0], seen);
			}
			Assert.Equal(expect, tally.clearPoint_score);
			d.Press(OK);
			Assert.True(d.Shows("ハイスコア更新"));
			d.SkipTalks(MESSAGES);
			Assert.IsType<form.GameForm>(d.Top());
			ap.sysSave_.lngs[0] = 0;
			Assert.True(ap.LoadSystem());    // as written to the system save
			Assert.Equal(expect, ap.sysSave_.lngs[0]);
			Assert.Equal("テスト亭", ap.sysSave_.strs[0]);
			Assert.Equal(expect >= 100000 ? 4 : expect >= 75000 ? 3 : expect >= 50000 ? 2 : 1, ap.sysSave_.ints[10]);

			// A lower score leaves the high score and its holder as they are.
			ap.sysSave_.lngs[0] = expect + 1;
			ap.sysSave_.strs[0] = "前の店";
			tally = new form.SubForm(17);
			ap.Push(tally);
			RunTally(d, tally);
			d.Press(OK);
			Assert.True(d.Shows("クリアポイントは"));
			Assert.True(ap.LoadSystem());
			Assert.Equal(expect + 1, ap.sysSave_.lngs[0]);
			Assert.Equal("前の店", ap.sysSave_.strs[0]);
		}
	}
}
