/*
 * Drives a new 洋食屋 game through GameDriver key presses and frame waits to check the management
 * plans, the table swap windows and the store information pages against money, store data and
 * furniture counts. Each test starts with Start; plan tests then enter the plan list through
 * OpenPlans, pick a row, and run the clock with WaitFor until the plan's end window opens.
 * CloseAll backs out of whatever windows are left until the game screen is on top. State is shared
 * through the PlayerData singleton and the driver's App data, which tests read directly and
 * sometimes set before pressing keys, most often the money held in save_.lngs[0].
 */
using System.Linq;
using kairo.unity.form;
using Xunit;
using static Game.Tests.GameDriver;

namespace Game.Tests
{
	/// <summary>Management plans (45 → 46 and their windows), tables (47 → 48) and store information (84, 87, 23).</summary>
	public class PlansTests
	{
		/// <summary>
		/// Local copies of the driver's key codes, passed to Press.
		/// </summary>
		private const int OK = GameDriver.OK, UP = GameDriver.UP, DOWN = GameDriver.DOWN, LEFT = GameDriver.LEFT, RIGHT = GameDriver.RIGHT, SOFT1 = GameDriver.SOFT1, SOFT2 = GameDriver.SOFT2;

		private static GameDriver Start()
		{
			GameDriver d = new GameDriver();
			// The arguments 洋食屋 and 1 are passed as they stand; SkipTalks then clears the opening
			// talks, so the returned driver is ready for input.
			d.NewGame("洋食屋", 1);
			return d.SkipTalks(MESSAGES);
		}

		/// <summary>Runs the game until a window of the type opens (a plan's end), then skips the talks over it.</summary>
		private static GameDriver WaitFor(GameDriver d, int type)
		{
			// At most 120 rounds of skipping talks and waiting 20 frames, so about 2400 frames
			// before the assertion below fails; talks that come up on the way are skipped each
			// round.
			for (int i = 0; i < 120 && !GameDriver.IsOpen(type); i++)
			{
				d.SkipTalks(MESSAGES).Wait(20);
			}
			Assert.True(GameDriver.IsOpen(type), "window " + type + " did not open");
			// Talks shown over the new window are cleared so the caller finds the window itself on
			// top.
			return d.SkipTalks(MESSAGES);
		}

		/// <summary>Main menu → 経営計画 (45 pushes 46 for the only store).</summary>
		private static GameDriver OpenPlans(GameDriver d)
		{
			// SOFT1 opens the main menu and DOWN moves to its second row, 経営計画; with one store, 46
			// is expected on top after the talks.
			d.Press(SOFT1).Press(DOWN).Press(OK);
			d.SkipTalks(MESSAGES);
			Assert.Equal(46, d.TopType());
			return d;
		}

		/// <summary>Closes the windows the store plans leave open (menu set, clerk manager) with 戻る and their confirmations.</summary>
		private static GameDriver CloseAll(GameDriver d)
		{
			// Windows of type 0 and 1 are confirmed with OK, all others are backed out with SOFT2;
			// the loop ends when TopType is -1, and is capped at 30 presses.
			for (int i = 0; i < 30 && d.TopType() != -1; i++)
			{
				d.Press(d.TopType() == 1 || d.TopType() == 0 ? OK : SOFT2);
			}
			Assert.IsType<form.GameForm>(d.Top());
			return d;
		}

		/// <summary>A second store, 商店街 in slot 1, made as the open plan's end makes it (the open plan's test runs the plan).</summary>
		private static GameDriver AddSecondStore(GameDriver d)
		{
			// The new store takes extend_num from store_[1], the map of slot 1 is set as its
			// table, and the store values are refreshed; Wait(1) lets one frame run on the result.
			P().AddNewStore(1, 1, d.App().store_[1].extend_num);
			P().SetTable(main.AppData.maps_[1]);
			P().RefreshStoreParam();
			return d.Wait(1);
		}

		private static long Money(GameDriver d)
		{
			// The player's money lives in save_.lngs[0].
			return d.App().save_.lngs[0];
		}

		private static data.PlayerData P()
		{
			return data.PlayerData.GetInstance();
		}

		[Fact]
		public void HirePlanOffersClerksAndHiresTheChosenOne()
		{
			GameDriver d = Start();
			OpenPlans(d);
			// The game starts with 500,000円; the 30,000円 plan leaves 470,000.
			Assert.True(d.Shows("店員を求人") && d.Shows("30,000円"));
			d.Press(OK);
			d.SkipTalks(MESSAGES);
			Assert.Equal(470000, Money(d));
			// The store's acting instruction id is set while the plan runs and goes back to -1
			// once the clerk is hired.
			Assert.NotEqual(-1, P().now_store[0].acting_leaderInstructId_);
			WaitFor(d, form.SubForm.TYPE_CLERK_JOBOFFER);
			Assert.Equal(78, d.TopType());
			Assert.True(d.Shows("タッチで採用する"));
			// The offered clerk is the first not yet hired (state_ 0) whose name the offer window
			// shows.
			data.ClerkData clerk = d.App().clerkData_.First(c => c.state_ == 0 && d.Shows(c.name_));
			d.Press(OK);
			Assert.True(d.Shows(clerk.name_ + "さんを"));
			d.Press(OK);
			d.SkipTalks(MESSAGES);
			Assert.IsType<form.GameForm>(d.Top());
			Assert.Equal(1, clerk.state_);
			data.Store store = P().now_store[0];
			// A hired clerk may land in the hall, the kitchen or the stock list, so any of the
			// three passes.
			Assert.True(store.clerk_hall.Contains(clerk.id_) || store.clerk_kitchen.Contains(clerk.id_) || P().clerks_stock.IndexOf(new java.lang.JInteger(clerk.id_)) != -1);
			Assert.Equal(-1, store.acting_leaderInstructId_);
		}

		[Fact]
		public void HirePlanNeedsMoneyAndItsOfferCanBeDeclined()
		{
			GameDriver d = Start();
			// 20,000円 is below the 30,000円 price, so the plan is refused and nothing is charged.
			d.App().save_.lngs[0] = 20000;
			OpenPlans(d).Press(OK);
			Assert.True(d.Shows("資金が足りません"));
			Assert.Equal(20000, Money(d));
			Assert.Equal(-1, P().now_store[0].acting_leaderInstructId_);

			d.App().save_.lngs[0] = 500000;
			// The first OK closes the refusal, the second picks the hire plan again.
			d.Press(OK).Press(OK);
			d.SkipTalks(MESSAGES);
			int hired = d.App().clerkData_.Count(c => c.state_ != 0);
			WaitFor(d, form.SubForm.TYPE_CLERK_JOBOFFER);
			d.Press(SOFT2);
			Assert.True(d.Shows("今回の採用は見送りますか"));
			d.Press(OK);
			d.SkipTalks(MESSAGES);
			Assert.IsType<form.GameForm>(d.Top());
			Assert.Equal(hired, d.App().clerkData_.Count(c => c.state_ != 0));
			// Declining the offer moves plan 0 to its fail state.
			Assert.Equal(d.App().mplan_[0].nextState_fail_, d.App().mplan_[0].state_);
		}

		[Fact]
		public void OpenPlanChecksTheSiteCostAndOpensTheStoreAtItsEnd()
		{
			GameDriver d = Start();
			OpenPlans(d).Press(DOWN, 2).Press(OK);
			d.SkipTalks(MESSAGES);
			// Two moves right reach 住宅街, whose 1,800,000円 is more than the 500,000 held.
			d.Press(RIGHT).Wait(20).Press(RIGHT).Wait(20);
			Assert.True(d.Shows("住宅街") && d.Shows("出店費用 1,800,000円"));
			d.Press(OK);
			Assert.True(d.Shows("資金が足りません"));
			Assert.Equal(500000, Money(d));
			// One step back left and picking that site leaves 200,000, so it costs 300,000; the
			// store only exists once the plan ends.
			d.Press(OK).Press(LEFT).Wait(20).Press(OK);
			d.SkipTalks(MESSAGES);
			Assert.Equal(200000, Money(d));
			Assert.Null(P().now_store[1]);
			WaitFor(d, form.SubForm.TYPE_STORE_NEWOPEN);
			CloseAll(WaitFor(d, form.SubForm.TYPE_CLERK_MANAGER));
			Assert.Equal(2, P().nowStoreNum);
			Assert.Equal("商店街", P().now_store[1].name_);
			Assert.Equal(200000, Money(d));
		}

		[Fact]
		public void ReformPlanChangesTheLayoutAndRefusesTheSameOne()
		{
			GameDriver d = Start();
			OpenPlans(d).Press(DOWN).Press(OK);
			d.SkipTalks(MESSAGES);
			Assert.Equal(62, d.TopType());
			// Picking the current layout is refused and charges nothing.
			d.Press(DOWN, 3).Press(OK).Wait(40);
			Assert.True(d.Shows("今と同じ内装です"));
			d.SkipTalks(MESSAGES);
			Assert.Equal(500000, Money(d));
			d.Press(UP, 3).Press(RIGHT);
			Assert.True(d.Shows("タイルの床") && d.Shows("90,000円"));
			// 500,000 − 90,000 = 410,000 is charged at once, but root_floor_ only changes after
			// the reform window plus 110 more frames; the wall stays as it was.
			d.Press(DOWN, 3).Press(OK);
			d.SkipTalks(MESSAGES);
			Assert.Equal(410000, Money(d));
			Assert.Equal(0, P().now_store[0].root_floor_);
			WaitFor(d, form.SubForm.TYPE_REFORM).Wait(110);
			Assert.Equal(1, P().now_store[0].root_floor_);
			Assert.Equal(0, P().now_store[0].root_wall_);
		}

		[Fact]
		public void AdvertisingPlanRunsTheCampaignToItsEnd()
		{
			GameDriver d = Start();
			// The fifth plan row is the flyer campaign, costing 50,000 (500,000 → 450,000).
			OpenPlans(d).Press(DOWN, 4);
			Assert.True(d.Shows("ﾁﾗｼで宣伝"));
			d.Press(OK);
			d.SkipTalks(MESSAGES);
			Assert.Equal(450000, Money(d));
			WaitFor(d, form.SubForm.TYPE_CLERK_JOBOFFER);
			d.Press(OK);
			d.SkipTalks(MESSAGES);
			Assert.IsType<form.MiniGameForm>(d.Top());
			// Two presses in the mini game hand out two flyers, which become the store's
			// attraction below.
			d.Press(OK, 2);
			Assert.True(d.Shows("配ったチラシ 2枚"));
			d.Wait(form.MiniGameForm.PLAY_TIME);
			d.SkipTalks(MESSAGES);
			Assert.IsType<form.GameForm>(d.Top());
			Assert.Equal(1, d.App().mplan_[5].state_);
			Assert.Equal(-1, P().now_store[0].acting_leaderInstructId_);

			// The 2 flyers are the store's attraction for two day-night cycles (about 980 frames).
			Assert.Equal(2, P().now_store[0].eva_storeAttract_);
			d.Wait(500);
			Assert.Equal(2, P().now_store[0].eva_storeAttract_);
			d.Wait(500);
			Assert.Equal(0, P().now_store[0].eva_storeAttract_);
		}

		[Fact]
		public void MovePlanDrawsAndTakesHalfTheSitePrice()
		{
			GameDriver d = Start();
			// Moving to 商店街 costs 150,000, half the 300,000 the open plan charges for the same
			// site: 500,000 → 350,000.
			OpenPlans(d).Press(DOWN, 3).Press(OK).SkipTalks();   // 1号店を移転: the area map (52)
			d.Press(RIGHT).Wait(20);
			Assert.True(d.Shows("商店街") && d.Shows("出店費用 150,000円"));
			d.Press(OK).SkipTalks();
			Assert.Equal(350000, Money(d));
		}

		[Fact]
		public void LeavingAHigherSiteGivesTheExtensionPlanWhichExtendsTheStore()
		{
			GameDriver d = Start();
			// Enough money to move to 住宅街, half of 1,800,000 being 900,000.
			d.App().save_.lngs[0] = 1500000;
			OpenPlans(d).Press(DOWN, 3).Press(OK).SkipTalks();   // 1号店を移転 to 住宅街 (level 1)
			d.Press(RIGHT).Wait(20).Press(RIGHT).Wait(20).Press(OK).SkipTalks();
			CloseAll(WaitFor(d, form.SubForm.TYPE_CLERK_MANAGER));
			// At 住宅街 the store counts one extension and none are left to use.
			Assert.Equal(1, P().now_store[0].extend_num);
			Assert.Equal(0, P().extendable_num_);

			// Back to 駅前 (level 0): event 140 gives one extension.
			OpenPlans(d).Press(DOWN, 3).Press(OK).SkipTalks();
			d.Press(RIGHT).Wait(20).Press(OK);
			Assert.True(d.SkipTalks(MESSAGES).Shows("増築可能回数が1ｱｯﾌﾟしました"));
			CloseAll(WaitFor(d, form.SubForm.TYPE_CLERK_MANAGER));
			Assert.Equal(0, P().now_store[0].extend_num);

			OpenPlans(d).Press(DOWN, 4);
			// With one extension available, the fifth row offers the extension plan at 400,000円.
			Assert.True(d.Shows("店舗を拡張 1回") && d.Shows("400,000円"));
			long money = Money(d);
			d.Press(OK).SkipTalks().Press(OK).SkipTalks();       // 駅前, the own site
			Assert.Equal(money - 400000, Money(d));
			WaitFor(d, form.SubForm.TYPE_STORE_EXTEND);
			// The extension count is used up by the time the extend window opens; extend_num rises
			// to 1 only 200 frames later.
			Assert.Equal(0, P().extendable_num_);
			d.Wait(200);
			Assert.Equal(1, P().now_store[0].extend_num);
		}

		[Fact]
		public void TableSwapBuysAnotherTableAndPlacesOneFromStock()
		{
			GameDriver d = Start();
			data.FurnitureSet[] sets = d.App().furnitureSet_;
			game.SetMath[] spots = main.AppData.maps_[0].setmath_node;
			// On the game screen OK opens the table window 47 directly.
			d.Press(OK);
			Assert.Equal(47, d.TopType());
			Assert.True(d.Shows("二人掛けテーブル"));
			d.Press(OK);
			Assert.Equal(48, d.TopType());
			d.Press(DOWN);
			Assert.True(d.Shows("80,000円"));
			d.Press(OK);
			d.SkipTalks(MESSAGES);
			Assert.Equal(420000, Money(d));
			// The bought set is placed at spot 0 straight away, so its stock count stays 0, while
			// the replaced 二人掛けテーブル goes to stock (1).
			Assert.Same(sets[3], spots[0].furniture_set);
			Assert.Equal(1, sets[2].haveNum_);
			Assert.Equal(0, sets[3].haveNum_);

			// The empty spot 2 takes the 二人掛けテーブル from stock, free of charge.
			Assert.Null(spots[2].furniture_set);
			// Two moves right reach the empty spot 2; the three OKs pick and place the stock table
			// with no charge.
			d.Press(RIGHT, 2).Press(OK).Press(OK).Press(OK).Wait(10);
			Assert.True(d.Shows("置きました"));
			d.SkipTalks(MESSAGES);
			Assert.Same(sets[2], spots[2].furniture_set);
			Assert.Equal(0, sets[2].haveNum_);
			Assert.Equal(420000, Money(d));
		}

		[Fact]
		public void TableSwapChecksMoneyBuysToStockStoresAwayAndClosesWhenNothingFits()
		{
			GameDriver d = Start();
			data.FurnitureSet[] sets = d.App().furnitureSet_;
			game.SetMath[] spots = main.AppData.maps_[0].setmath_node;
			// 1,000円 is short of the 80,000円 price, so window 48 stays open and spot 0 keeps its
			// table.
			d.App().save_.lngs[0] = 1000;
			d.Press(OK).Press(OK).Press(DOWN).Press(OK);
			Assert.True(d.Shows("資金が足りません"));
			d.Press(OK);
			Assert.Equal(48, d.TopType());
			Assert.Equal(1000, Money(d));
			Assert.Same(sets[2], spots[0].furniture_set);

			// 購入 only adds to stock.
			d.App().save_.lngs[0] = 500000;
			d.Press(SOFT1);
			Assert.True(d.Shows("購入費：80,000円"));
			d.Press(OK);
			d.SkipTalks(MESSAGES);
			Assert.Equal(420000, Money(d));
			Assert.Equal(1, sets[3].haveNum_);
			Assert.Same(sets[2], spots[0].furniture_set);

			// 戻る leaves the counts as they were; 倉庫にしまう puts the table into stock.
			d.Press(SOFT2).Press(SOFT2);
			Assert.Equal(0, sets[2].haveNum_);
			d.Press(OK).Press(OK).Press(UP).Press(OK);
			Assert.True(d.Shows("倉庫にしまいます"));
			d.Press(OK);
			Assert.IsType<form.GameForm>(d.Top());
			Assert.Null(spots[0].furniture_set);
			Assert.Equal(1, sets[2].haveNum_);
			Assert.Equal(420000, Money(d));

			// No one-seat set available: the swap window closes at once and says so.
			sets[0].state_ = 0;
			sets[1].state_ = 0;
			d.Press(LEFT).Press(OK).Press(OK);
			Assert.Equal(0, d.TopType());
			Assert.False(GameDriver.IsOpen(48));
			d.SkipTalks(MESSAGES);
			Assert.Equal(47, d.TopType());
		}

		[Fact]
		public void StoreInfoShowsTheCountsTheReportAndTheStorePage()
		{
			GameDriver d = Start();
			d.Press(OK).Press(OK).Press(DOWN).Press(OK);   // a ペアソファ席 for 80,000円 (店舗)
			d.SkipTalks(MESSAGES);
			// SOFT1, two rows up and two OKs lead to the store information window 84.
			d.Press(SOFT1).Press(UP, 2).Press(OK).Press(OK);
			d.SkipTalks(MESSAGES);
			Assert.Equal(84, d.TopType());
			Assert.True(d.Shows("店舗情報 1/2") && d.Shows("洋食屋 全店舗") && d.Shows("創業 1年"));
			Assert.True(d.Shows("11種") && d.Shows("3人"));
			d.Press(DOWN, 2);
			Assert.True(d.Shows("月間") && d.Shows("8万"));
			// Two moves right go from page 2/2 back to 1/2, so the pages wrap.
			d.Press(RIGHT);
			Assert.True(d.Shows("店舗情報 2/2") && d.Shows("1号店 駅前") && d.Shows("お客さんの人気"));
			d.Press(RIGHT);
			Assert.True(d.Shows("店舗情報 1/2"));
			d.Press(SOFT2);
			Assert.IsType<form.GameForm>(d.Top());
		}

		[Fact]
		public void StoreInfoAndTheSwitcherChangeTheShownStore()
		{
			GameDriver d = AddSecondStore(Start());
			Assert.Equal(0, d.App().GetNowStoreIndex());
			d.Press(SOFT1).Press(UP, 2).Press(OK).Press(OK);
			d.SkipTalks(MESSAGES);
			// With two stores there are three pages, and left from page 1 wraps to 3/3, the second
			// store's page.
			d.Press(LEFT);
			Assert.True(d.Shows("店舗情報 3/3") && d.Shows("2号店 商店街"));
			d.Press(DOWN);
			Assert.True(d.Shows("タッチで2号店へ移動"));
			// Deciding on the move row makes store index 1 current and sets the right soft key to
			// 切替.
			d.Press(OK);
			Assert.IsType<form.GameForm>(d.Top());
			Assert.Equal(1, d.App().GetNowStoreIndex());
			Assert.True(d.Shows("2号店 商店街"));
			Assert.Equal("切替", kairo.unity.ui.Canvas.GetInstance().GetSoftLabelR());

			// SOFT2 on the game screen now opens the store switcher 23, where each move right
			// toggles the current store between 0 and 1.
			d.Press(SOFT2);
			Assert.Equal(23, d.TopType());
			d.Press(RIGHT);
			Assert.Equal(0, d.App().GetNowStoreIndex());
			d.Press(RIGHT);
			Assert.Equal(1, d.App().GetNowStoreIndex());
			d.Press(LEFT).Press(OK);
			Assert.IsType<form.GameForm>(d.Top());
			Assert.True(d.Shows("1号店 駅前"));
		}

		[Fact]
		public void PopularityOverFiftyOpensTheStorePopularityWindowOnce()
		{
			GameDriver d = Start();
			foreach (data.FurnitureSet set in d.App().furnitureSet_)
			{
				// Popularity 6 on every set lets the next purchase lift the store's popularity
				// over fifty and open window 87.
				set.popular_[1] = 6;
			}
			d.Press(OK).Press(OK).Press(DOWN).Press(OK);
			Assert.True(GameDriver.IsOpen(87));
			d.SkipTalks(MESSAGES);
			Assert.Equal(87, d.TopType());
			Assert.True(d.Shows("店舗情報"));
			d.Press(OK);
			d.SkipTalks(MESSAGES);
			Assert.IsType<form.GameForm>(d.Top());
			// A second purchase at another spot keeps popularity over fifty but does not open 87
			// again.
			d.Press(RIGHT).Press(OK).Press(OK).Press(DOWN).Press(OK);
			Assert.False(GameDriver.IsOpen(87));
		}
	}
}
