using System;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Staff: the staff manager (29) with its picker (30), the clerk card (26/28), skill
	/// choice (32), job change (31, 66, 67), job mastered (68) and the staff list (33).
	/// Feeding a clerk: the dish list (89) and the meal (90).
	/// A new game starts with 佐藤 and 高橋 in the kitchen and 鈴木 in the hall of store 1.
	/// </summary>
	public class StaffTests
	{
		private const int OK = GameDriver.OK, SOFT1 = GameDriver.SOFT1, SOFT2 = GameDriver.SOFT2;
		private const int UP = GameDriver.UP, DOWN = GameDriver.DOWN, LEFT = GameDriver.LEFT, RIGHT = GameDriver.RIGHT;
		private const int SATO = 0, SUZUKI = 1, TAKAHASHI = 2;

		private static data.PlayerData P()
		{
			return data.PlayerData.GetInstance();
		}

		private static data.ClerkData Clerk(GameDriver d, int id)
		{
			return d.App().clerkData_[id];
		}

		/// <summary>A new game, then 店員編成 from the main menu, past its first-visit talks.</summary>
		private static GameDriver OpenStaff()
		{
			GameDriver d = new GameDriver().NewGame();
			d.Press(SOFT1).Press(DOWN, 2).Press(OK).SkipTalks();
			Assert.Equal(29, d.TopType());
			return d;
		}

		/// <summary>Presses OK until the top window is the given type.</summary>
		private static void OkUntil(GameDriver d, int type)
		{
			for (int i = 0; i < 40 && d.TopType() != type; i++)
			{
				d.Press(OK);
			}
			Assert.Equal(type, d.TopType());
		}

		/// <summary>Puts one of each dish in stock.</summary>
		private static void Stock(GameDriver d, params int[] menuIds)
		{
			foreach (int id in menuIds)
			{
				d.App().menu_[id].state_ = 1;
				d.App().menu_[id].haveNum_ = 1;
			}
		}

		/// <summary>Runs the game clock to the end of the month (the game screen must be on top).</summary>
		private static void EndMonth(GameDriver d)
		{
			Assert.IsType<form.GameForm>(d.Top());
			d.App().save_.ints[3] = form.GameForm.WEEK_NUM - 1;
			d.App().save_.ints[4] = main.AppData.WEEK_SECOND - 1;
			d.Wait(1);
		}

		[Fact]
		public void StaffManagerMovesSwapsRestsAndPlacesClerks()
		{
			GameDriver d = OpenStaff();
			int[] k = P().now_store[0].clerk_kitchen;
			int[] h = P().now_store[0].clerk_hall;
			Assert.Equal(new[] { SATO, TAKAHASHI }, k);
			Assert.Equal(new[] { SUZUKI, -1, -1 }, h);

			// Move: 佐藤 (kitchen 1) goes to the empty hall slot 2.
			d.Press(RIGHT).Press(OK).Press(OK).SkipTalks();    // catch, 入れ替え (first time: event 190)
			d.Press(DOWN).Press(RIGHT).Press(OK);
			Assert.Equal(new[] { -1, TAKAHASHI }, k);
			Assert.Equal(new[] { SUZUKI, SATO, -1 }, h);
			Assert.Equal(1, Clerk(d, SATO).jobInfo_);

			// Swap: 高橋 (kitchen 2) and 鈴木 (hall 1).
			d.Press(UP).Press(OK).Press(OK).Press(DOWN).Press(LEFT).Press(OK);
			Assert.Equal(new[] { -1, SUZUKI }, k);
			Assert.Equal(new[] { TAKAHASHI, SATO, -1 }, h);

			// 控室へ: 鈴木 goes to the restroom.
			d.Press(UP).Press(RIGHT).Press(OK).Press(DOWN, 2).Press(OK);
			Assert.Equal(21, d.TopType());
			d.SkipTalks();
			Assert.Equal(new[] { -1, -1 }, k);
			Assert.Equal(-1, Clerk(d, SUZUKI).nowStoreIndex);
			Assert.Equal(1, P().clerks_stock.Size());

			// An empty slot opens the restroom picker (30); 配属する places the clerk.
			d.Press(LEFT).Press(OK);
			Assert.Equal(30, d.TopType());
			Assert.True(d.Shows("鈴木 花子") && d.Shows("配属する"));
			d.Press(OK).SkipTalks();
			Assert.Equal(29, d.TopType());
			Assert.Equal(new[] { SUZUKI, -1 }, k);
			Assert.Equal(0, P().clerks_stock.Size());
			Assert.Equal(0, Clerk(d, SUZUKI).nowStoreIndex);
			Assert.Equal(3, game.HumanManager.GetInstance().GetClerks_s(0).Size());

			d.Press(SOFT2).Press(SOFT2);
			Assert.IsType<form.GameForm>(d.Top());
		}

		[Fact]
		public void ClerksSwapBetweenTheStoreAndTheRestroom()
		{
			GameDriver d = OpenStaff();
			int[] k = P().now_store[0].clerk_kitchen;
			int[] h = P().now_store[0].clerk_hall;
			d.Press(RIGHT, 2).Press(OK).Press(DOWN, 2).Press(OK).SkipTalks();    // 高橋 to the restroom

			// 佐藤 (kitchen) is dropped on 高橋 in the restroom: they change places.
			d.Press(LEFT).Press(OK).Press(OK).SkipTalks();
			d.Press(LEFT).Press(DOWN);
			Assert.True(d.Shows("控室に移動します。"));
			d.Press(RIGHT).Press(OK);
			Assert.Equal(new[] { TAKAHASHI, -1 }, k);
			Assert.Equal(SATO, ((java.lang.JInteger)P().clerks_stock.ElementAt(0)).IntValue());
			Assert.Equal(2, Clerk(d, TAKAHASHI).jobInfo_);

			// 佐藤 is taken from the restroom to the empty hall slot 3; its submenu has no 控室へ.
			d.Press(OK);
			Assert.False(d.Shows("控室へ"));
			d.Press(OK).Press(LEFT).Press(UP).Press(RIGHT).Press(DOWN).Press(RIGHT, 2).Press(OK);
			Assert.Equal(new[] { SUZUKI, -1, SATO }, h);
			Assert.Equal(0, P().clerks_stock.Size());
			Assert.Equal(1, Clerk(d, SATO).jobInfo_);
		}

		[Fact]
		public void MistakesInTheStaffManagerChangeNothing()
		{
			GameDriver d = OpenStaff();
			int[] k = P().now_store[0].clerk_kitchen;
			int[] h = P().now_store[0].clerk_hall;

			// The empty restroom cannot be entered.
			d.Press(DOWN).Press(OK);
			Assert.True(d.Shows("控室に現在誰もいません。"));
			d.Press(UP);

			// An empty slot with nobody in the restroom: the picker closes with event 45.
			d.Press(RIGHT).Press(DOWN).Press(RIGHT).Press(OK);
			Assert.True(d.SkipTalks().Skipped("休憩室に店員がいません。"));
			Assert.Equal(29, d.TopType());

			// A caught clerk dropped on its own slot, and one let go with ｷｬﾝｾﾙ, stay where they were
			// (after ｷｬﾝｾﾙ the empty slot opens the empty picker again).
			d.Press(LEFT).Press(OK).Press(OK).SkipTalks().Press(OK);
			d.Press(OK).Press(OK).Press(RIGHT).Press(SOFT2).Press(OK);
			Assert.Equal(new[] { SUZUKI, -1, -1 }, h);
			Assert.Equal(new[] { SATO, TAKAHASHI }, k);
			Assert.Equal(0, P().clerks_stock.Size());
		}

		[Fact]
		public void SkillChoiceEquipsOneSkillACategoryAndChangesTheValues()
		{
			GameDriver d = OpenStaff();
			data.ClerkData cd = Clerk(d, TAKAHASHI);    // 見習い Lv2, コック Lv1: てきぱき and 包丁さばき
			d.Press(RIGHT, 2).Press(SOFT1);
			Assert.Equal(26, d.TopType());
			Assert.True(d.Shows("高橋 誠"));
			int cook = cd.disp_v[2];

			d.Press(DOWN).Press(OK);                     // page 2 (skills), slot 1
			Assert.Equal(32, d.TopType());
			Assert.True(d.Shows("スピードアップ") && d.Shows("調理アップ"));
			d.Press(DOWN).Press(OK);
			Assert.Equal(4, cd.skill_equipId[0]);
			Assert.Equal(cook + d.App().skill_[4].GetBonus(2), cd.disp_v[2]);
			Assert.True(d.Shows("包丁さばき"));

			d.Press(DOWN).Press(OK);                     // slot 2: the cooking skill is taken
			Assert.False(d.Shows("調理アップ"));
			d.Press(OK);
			Assert.Equal(0, cd.skill_equipId[1]);
			d.Press(DOWN).Press(OK);                     // slot 3: nothing left, event 46
			Assert.True(d.SkipTalks().Skipped("覚えられるスキルがありません"));
			Assert.Equal(26, d.TopType());
			Assert.Equal(-1, cd.skill_equipId[2]);
		}

		[Fact]
		public void JobChangeNeedsItsConditions()
		{
			GameDriver d = OpenStaff();
			data.ClerkData cd = Clerk(d, SATO);          // コック Lv3
			d.Press(RIGHT).Press(SOFT1).Press(SOFT1);    // card, 転職
			Assert.True(d.Shows("現在担当　キッチン"));
			d.Press(OK).Wait(1);
			Assert.Equal(31, d.TopType());
			Assert.True(d.Shows("コック") && d.Shows("2/4"));

			// 店長 needs ウェイター and コック Lv5: event 54, and 説明 lists the conditions.
			d.Press(RIGHT, 2).Wait(1);
			Assert.True(d.Shows("条件を満たしていません"));
			d.Press(OK);
			Assert.True(d.SkipTalks().Skipped("転職する条件を"));
			d.Press(SOFT1);
			Assert.True(d.SkipTalks().Skipped("ウェイター Lv5"));
			Assert.Equal(2, cd.job_.id_);

			// シェフ needs コック Lv3: the job changes (66), then its skill window (67).
			cd.skill_equipId[1] = 4;                     // 包丁さばき: 調理, the category of シェフ's own 匠の技
			cd.SetDispValue();
			int[] before = (int[])cd.disp_v_nonSkill.Clone();
			d.Press(LEFT).Press(OK);
			Assert.Equal(66, d.TopType());
			d.Wait(30);                                  // the four plates of the rises are up
			int[][] plates = new int[4][];
			for (int i = 0; i < 4; i++)
			{
				plates[i] = (int[])d.App().effect_subWin_.ElementAt(i);
			}
			d.Wait(170);
			Assert.Equal(4, cd.job_.id_);
			Assert.Equal(1, cd.job_lv_[4]);
			Assert.Equal(new[] { 5, -1, -1 }, cd.skill_equipId);    // one skill a category
			for (int i = 0; i < 4; i++)
			{
				Assert.Equal(cd.disp_v[i] - before[i], plates[i][9]);
			}
			d.Press(OK).SkipTalks();
			Assert.Equal(67, d.TopType());
			d.Press(OK).SkipTalks();                     // its own skill cannot be taken off
			Assert.Equal(5, cd.skill_equipId[0]);
			d.Press(SOFT2).Press(OK);
			Assert.Equal(26, d.TopType());
			Assert.True(d.Shows("シェフ"));
			d.Press(UP);                                 // job history page
			Assert.True(d.Shows("経験職業の一覧") && d.Shows("コック") && d.Shows("シェフ"));
		}

		[Fact]
		public void StoredExpGoesToTheJobAtMonthEndAndAMasteredJobOpens68()
		{
			GameDriver d = new GameDriver().NewGame();
			data.ClerkData sato = Clerk(d, SATO), suzuki = Clerk(d, SUZUKI), takahashi = Clerk(d, TAKAHASHI);
			sato.job_lv_[2] = 4;                         // コック Lv4 needs 1000
			sato.exp_storage_ = 1000;
			takahashi.exp_storage_ = 300;                // 見習い Lv2 needs 250, Lv3 400
			P().Proc_clerkStock(0, 2, 0, SUZUKI);        // the restroom does not work
			suzuki.exp_storage_ = 300;

			EndMonth(d);
			Assert.Equal(68, d.TopType());
			Assert.Equal(5, sato.job_lv_[2]);
			Assert.Equal(0, sato.job_exp_[2]);
			Assert.Equal(3, takahashi.job_lv_[0]);
			Assert.Equal(50, takahashi.job_exp_[0]);
			Assert.Equal(0, takahashi.exp_storage_);
			Assert.Equal(3, suzuki.job_lv_[1]);
			Assert.Equal(300, suzuki.exp_storage_);

			d.Press(OK);
			Assert.True(d.Shows("佐藤 健太が…") && d.Shows("コックをついに極めました"));
			d.Press(OK).Press(DOWN).Press(OK);           // このままにする
			Assert.True(d.SkipTalks().Skipped("新しい職業で"));
			Assert.IsType<form.GameForm>(d.Top());
		}

		[Fact]
		public void StaffListHasFourTabsAndOpensTheCard()
		{
			GameDriver d = new GameDriver().NewGame();
			d.Press(SOFT1).Press(DOWN, 3).Press(OK).Press(DOWN, 4).Press(OK);
			OkUntil(d, 33);
			Assert.True(d.Shows("店員一覧 1/4") && d.Shows("佐藤 健太") && d.Shows("高橋 誠"));
			d.Press(RIGHT);
			Assert.True(d.Shows("店員一覧 2/4") && d.Shows("月給"));
			d.Press(RIGHT);
			Assert.True(d.Shows("店員一覧 3/4") && d.Shows("今期勤務"));
			d.Press(RIGHT);
			Assert.True(d.Shows("店員一覧 4/4") && d.Shows("配属"));
			d.Press(RIGHT);
			Assert.True(d.Shows("店員一覧 1/4"));
			d.Press(LEFT);
			Assert.True(d.Shows("店員一覧 4/4"));
			d.Press(UP).Press(OK);                       // wraps to the last clerk
			Assert.Equal(28, d.TopType());
			Assert.True(d.Shows("高橋 誠"));
			d.Press(SOFT2);
			Assert.Equal(33, d.TopType());
		}

		[Fact]
		public void FeedingAClerkUsesADishAndRaisesTheValueShown()
		{
			GameDriver d = OpenStaff();
			data.ClerkData cd = Clerk(d, SATO);
			Stock(d, 0, 1, 19);                          // おにぎり (EXP), みそ汁 and パフェ (魅力)
			int charm = cd.disp_v[1];
			d.Press(RIGHT).Press(SOFT1).Press(OK).SkipTalks();
			Assert.Equal(89, d.TopType());
			Assert.True(d.Shows("おにぎり") && d.Shows("みそ汁"));

			d.Press(OK);
			Assert.Equal(90, d.TopType());
			Assert.True(d.Shows("おにぎりを"));
			d.Wait(130);
			Assert.True(d.Shows("EXPが20ｱｯﾌﾟしました。"));
			Assert.Equal(20, cd.exp_storage_);
			Assert.Equal(0, d.App().menu_[0].haveNum_);

			d.Press(OK).Press(OK);                       // おにぎり is out of stock: nothing
			Assert.Equal(89, d.TopType());
			Assert.Equal(20, cd.exp_storage_);
			d.Press(DOWN).Press(OK).Wait(130);
			Assert.True(d.Shows("魅力が1ｱｯﾌﾟしました。"));
			Assert.Equal(charm + 1, cd.disp_v[1]);
			Assert.Equal(0, d.App().menu_[1].haveNum_);

			cd.bonus_up[1] = 999;                        // 魅力 at the top: no effect, the dish is used all the same
			cd.SetDispValue();
			d.Press(OK).Press(DOWN).Press(OK).Wait(130);
			Assert.True(d.Shows("効果はありませんでした…。"));
			Assert.Equal(999, cd.disp_v[1]);
			Assert.Equal(0, d.App().menu_[19].haveNum_);

			d.Press(OK).Press(SOFT2);
			Assert.Equal(26, d.TopType());
			d.Press(SOFT2).Press(SOFT2).Press(SOFT2);
			EndMonth(d);
			Assert.Equal(20, cd.job_exp_[2]);
		}

		[Fact]
		public void WithNoDishInStockTheListClosesWithItsTalk()
		{
			GameDriver d = OpenStaff();
			d.Press(RIGHT).Press(SOFT1).Press(OK);
			Assert.Equal(0, d.TopType());
			Assert.True(d.SkipTalks().Skipped("あげられる料理がありません。"));
			Assert.Equal(26, d.TopType());
			Assert.Equal(0, Clerk(d, SATO).exp_storage_);
		}
	}
}
