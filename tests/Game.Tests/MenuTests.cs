using System;
using data;
using Xunit;

namespace Game.Tests
{
	/// <summary>The menu set and strengthening, the menu development, the recipes.</summary>
	public class MenuTests
	{
		private const int OK = GameDriver.OK, UP = GameDriver.UP, DOWN = GameDriver.DOWN, LEFT = GameDriver.LEFT, RIGHT = GameDriver.RIGHT;
		private const int EMPTY = 99;
		// Master rows used below (src/res): dishes and foods by id.
		private const int ONIGIRI = 0, YAKIZAKANA = 2, TENPURA = 3, PARFAIT = 19;
		private const int CABBAGE = 0, TOMATO = 1, PORK = 2, SHRIMP = 6, FLOUR = 8;

		/// <summary>Waits until the top talk has typed its page, and tells whether it shows part.</summary>
		private static bool TalkShows(GameDriver d, string part)
		{
			Assert.Equal(0, d.TopType());
			d.Wait(60);
			return d.Shows(part);
		}

		/// <summary>A new game with the first style, 和食 (おにぎり, みそ汁, 焼き魚定食 in slots 0-2).</summary>
		private static GameDriver NewWashokuGame()
		{
			return new GameDriver().NewGame("テスト亭", 0);
		}

		/// <summary>A new 和食 game and its menu set (41).</summary>
		private static GameDriver OpenMenuSet()
		{
			GameDriver d = NewWashokuGame();
			d.Press(GameDriver.SOFT1).Press(OK);     // main menu, 料理ﾒﾆｭｰ
			d.Press(OK);                             // ﾒﾆｭｰｾｯﾄ (the only row before event 198)
			d.SkipTalks(new[] { 0, 65 });            // its first-visit talks and the new dish of event 198
			Assert.Equal(41, d.TopType());
			return d;
		}

		/// <summary>The first menu set unlocks ﾒﾆｭｰ開発 (event 198); then opens the development (36).</summary>
		private static GameDriver OpenDevelopment()
		{
			GameDriver d = OpenMenuSet();
			d.Press(GameDriver.SOFT2);
			d.Press(GameDriver.SOFT1).Press(OK).Press(OK);
			d.SkipTalks();
			Assert.Equal(36, d.TopType());
			return d;
		}

		private static Store Store1(GameDriver d)
		{
			return PlayerData.GetInstance().now_store[0];
		}

		/// <summary>Moves the cursor of the top list (select_ wraps over size rows) down to row.</summary>
		private static void Row(GameDriver d, int row, int size)
		{
			int cur = ((form.SubForm)d.Top()).select_;
			d.Press(DOWN, (row - cur + size) % size);
		}

		/// <summary>Chooses the food of row 2 or 3 of the development screen in the picker (39, tab すべて; -1 = 食材を外す).</summary>
		private static void PickFood(GameDriver d, int row, int foodId)
		{
			Row(d, row, 5);
			d.Press(OK);
			Assert.Equal(39, d.TopType());
			java.util.Vector all = Menu.subwin_disp[0];
			Row(d, all.IndexOf(new java.lang.JInteger(foodId)), all.Size());
			d.Press(OK);
			Assert.Equal(36, d.TopType());
			Food chosen = PlayerData.menuDev_selectFood[row - 2];
			Assert.Equal(foodId, chosen == null ? -1 : chosen.id_);
		}

		/// <summary>Starts the development (はい on the dialog) and runs the game until a window opens.</summary>
		private static void StartAndWait(GameDriver d)
		{
			Row(d, 4, 5);
			d.Press(OK);
			Assert.Equal(1, d.TopType());
			Assert.True(d.Shows("開発をスタートします"));
			d.Press(OK);
			d.SkipTalks();
			Assert.IsType<form.GameForm>(d.Top());
			for (int i = 0; i < 2000 && d.Top() is form.GameForm; i++)
			{
				d.Frame(0);
			}
		}

		[Fact]
		public void MenuSetTakesOutPutsInAndChangesDishes()
		{
			GameDriver d = OpenMenuSet();
			Store store = Store1(d);
			Menu[] menus = d.App().menu_;
			Assert.Equal(new int[] { ONIGIRI, 1, YAKIZAKANA, EMPTY }, store.menu_set);

			d.Press(OK).Press(RIGHT, 2);              // title row → slot 0 → slot 2
			d.Press(GameDriver.SOFT1);                // 外す
			Assert.Equal(EMPTY, store.menu_set[2]);
			Assert.Equal(1, menus[YAKIZAKANA].haveNum_);

			d.Press(OK);                              // an empty slot opens the dish picker
			Assert.Equal(42, d.TopType());
			Assert.True(d.Shows("焼き魚定食") && d.Shows("パフェ"));
			d.Press(DOWN).Press(OK);                  // パフェ
			Assert.Equal(41, d.TopType());
			Assert.Equal(PARFAIT, store.menu_set[2]);
			Assert.Equal(0, menus[PARFAIT].haveNum_);

			d.Press(OK).Press(DOWN).Press(OK);        // filled slot: 入れ替え
			Assert.Equal(42, d.TopType());
			d.Press(OK);                              // 焼き魚定食 back in; パフェ goes to stock
			Assert.Equal(YAKIZAKANA, store.menu_set[2]);
			Assert.Equal(1, menus[PARFAIT].haveNum_);
			Assert.Equal(0, menus[YAKIZAKANA].haveNum_);

			d.Press(OK).Press(DOWN, 2).Press(OK);     // 能力を見る
			Assert.Equal(34, d.TopType());
			Assert.True(d.Shows("焼き魚定食"));
			d.Press(OK);                              // and change the dish from there
			Assert.Equal(42, d.TopType());
			d.Press(OK);
			Assert.Equal(PARFAIT, store.menu_set[2]);
		}

		[Fact]
		public void MenuSetRefusesWithoutStockAndIgnoresTakingOutTheTitleRow()
		{
			GameDriver d = OpenMenuSet();
			Store store = Store1(d);
			Menu[] menus = d.App().menu_;

			d.Press(GameDriver.SOFT1);                // 外す on the title row: nothing happens
			Assert.Equal(new int[] { ONIGIRI, 1, YAKIZAKANA, EMPTY }, store.menu_set);

			d.Press(OK).Press(DOWN).Press(OK);        // slot 3 (empty): set the only stocked dish
			Assert.Equal(42, d.TopType());
			d.Press(OK);
			Assert.Equal(PARFAIT, store.menu_set[3]);

			d.Press(UP).Press(OK).Press(DOWN).Press(OK);  // slot 0: 入れ替え with nothing in stock
			Assert.True(TalkShows(d, "セットできる料理がありません"));
			d.SkipTalks();
			Assert.Equal(41, d.TopType());
			Assert.Equal(ONIGIRI, store.menu_set[0]);
			Assert.Equal(0, menus[ONIGIRI].haveNum_);
		}

		[Fact]
		public void StrengtheningUsesTheFoodAndGivesTheDishTheShownValues()
		{
			GameDriver d = OpenMenuSet();
			Menu onigiri = d.App().menu_[ONIGIRI];
			Food pork = d.App().food_[PORK];
			int taste = onigiri.menu_taste_, charm = onigiri.menu_charm_;

			d.Press(OK).Press(OK).Press(OK);          // slot 0, 強化する
			d.SkipTalks();
			Assert.Equal(43, d.TopType());
			Assert.True(d.Shows("おにぎりとの相性"));
			d.Press(DOWN, 2).Press(OK);               // キャベツ, トマト, 豚肉
			Assert.Equal(44, d.TopType());
			Assert.True(d.Shows("おにぎり"));
			Assert.Equal(2, pork.haveNum_);
			Menu shown = PlayerData.menu_stren;
			int price = shown.GetMenuPrice();
			Assert.NotEqual(taste, shown.menu_taste_);

			d.Press(OK).Press(OK);                    // skip the animation, then 了解
			Assert.NotEqual(44, d.TopType());
			Assert.Equal(price, onigiri.GetMenuPrice());
			Assert.Equal(shown.menu_taste_, onigiri.menu_taste_);
			Assert.Equal(shown.menu_charm_, onigiri.menu_charm_);
			Assert.NotEqual(charm, onigiri.menu_charm_);
			Assert.Equal(2, pork.haveNum_);
		}

		[Fact]
		public void DevelopmentRunsInGameTimeAndGivesTheDishTheShownResult()
		{
			GameDriver d = OpenDevelopment();
			Food[] foods = d.App().food_;
			Menu onigiri = d.App().menu_[ONIGIRI];
			Assert.True(d.Shows("佐藤 健太") && d.Shows("おにぎり") && d.Shows("キャベツ") && d.Shows("トマト"));
			Assert.Equal(4, foods[CABBAGE].haveNum_);     // the chosen foods are taken out of stock
			PickFood(d, 3, PORK);                          // トマト back, 豚肉 in
			Assert.Equal(5, foods[TOMATO].haveNum_);
			Assert.Equal(2, foods[PORK].haveNum_);
			Assert.True(d.Shows("4/19") && d.Shows("調理可能"));

			Row(d, 4, 5);
			d.Press(OK).Press(OK);
			d.SkipTalks();
			d.Wait(30);
			d.Press(GameDriver.SOFT1).Press(OK).Press(OK);  // ﾒﾆｭｰ開発 while it runs: event 7
			Assert.True(TalkShows(d, "おにぎりを開発中"));
			d.SkipTalks();
			for (int i = 0; i < 2000 && d.Top() is form.GameForm; i++)
			{
				d.Frame(0);
			}
			Assert.Equal(37, d.TopType());
			d.Wait(1);
			Assert.True(d.Shows("メニューの研究完了"));
			Menu shown = PlayerData.develFinsh_menu;
			int price = shown.GetMenuPrice();
			int taste = PlayerData.GetInstance().study_pt_taste;
			d.Wait(120).Press(OK);                        // 了解: back to the development screen
			Assert.Equal(price, onigiri.GetMenuPrice());
			Assert.Equal(taste, onigiri.menu_taste_);
			Assert.Equal(1, onigiri.devel_num_);
			Assert.Equal(PlayerData.TYPE_IDLE, PlayerData.study_state);
			d.SkipTalks();
			Assert.Equal(36, d.TopType());
			d.Press(GameDriver.SOFT2);                    // 戻る gives back only what the screen took again
			Assert.Equal(4, foods[CABBAGE].haveNum_);
			Assert.Equal(2, foods[PORK].haveNum_);
		}

		[Fact]
		public void DevelopmentOfARecipeOpensTheNewDishWindows()
		{
			GameDriver d = OpenDevelopment();
			PickFood(d, 2, SHRIMP);
			PickFood(d, 3, FLOUR);                         // おにぎり + エビ + 小麦粉 makes 天ぷら
			StartAndWait(d);
			Assert.Equal(69, d.TopType());
			bool told = false;
			for (int i = 0; i < 20 && d.TopType() == 69; i++)
			{
				d.Press(OK);
				told |= d.Shows("天ぷら") && d.Shows("の開発を成功しました");
			}
			Assert.True(told);
			Assert.Equal(70, d.TopType());
			Assert.True(d.Shows("新メニューの完成") && d.Shows("天ぷら"));
			Menu tenpura = d.App().menu_[TENPURA];         // 70 draws the research's taste and charm: the dish holds them
			Assert.Equal(PlayerData.GetInstance().study_pt_taste, tenpura.menu_taste_);
			Assert.Equal(PlayerData.GetInstance().study_pt_charm, tenpura.menu_charm_);
			Assert.Equal(1, PlayerData.menuDev_selectClerk.study_num_);   // the chef's 回数 (40)
			d.Press(RIGHT).Press(LEFT).Press(OK);
			Assert.IsType<form.GameForm>(d.Top());
			Assert.Equal(1, tenpura.haveNum_);
			Assert.NotEqual(0, tenpura.state_);
			Assert.NotEqual(0, d.App().recipe_[1].state_);
			Assert.Equal(PlayerData.TYPE_IDLE, PlayerData.study_state);
		}

		[Fact]
		public void DevelopmentNeedsEnoughResearch()
		{
			GameDriver d = OpenDevelopment();
			PickFood(d, 2, SHRIMP);                        // おにぎり 1 + エビ 2 + トマト 1 = 4
			PlayerData.menuDev_selectClerk.disp_v[3] = 3;  // the lowest research a clerk can have
			Food shrimp = d.App().food_[SHRIMP];
			Row(d, 4, 5);
			d.Press(OK);
			Assert.True(TalkShows(d, "研究ポイントが足りません"));
			d.SkipTalks();
			Assert.True(d.App().CheckAlreadyEvent(171));
			Assert.Equal(36, d.TopType());
			d.Press(OK);                                   // again: now event 55
			Assert.True(TalkShows(d, "研究ポイントが足りません"));
			d.SkipTalks();
			Assert.True(d.App().CheckAlreadyEvent(55));
			Assert.Equal(PlayerData.TYPE_IDLE, PlayerData.study_state);

			PickFood(d, 3, -1);                            // 食材を外す: トマト back, 1 + 2 = 3 is enough
			Assert.Equal(5, d.App().food_[TOMATO].haveNum_);
			Assert.True(d.Shows("3/3") && d.Shows("調理可能"));
			d.Press(DOWN).Press(OK);
			Assert.Equal(1, d.TopType());
			d.Press(OK);
			Assert.Equal(PlayerData.TYPE_STUDY, PlayerData.study_state);
			Assert.Equal(1, shrimp.haveNum_);
		}

		[Fact]
		public void RecipeDictionaryPagesThroughFoundRecipes()
		{
			GameDriver d = NewWashokuGame();
			Recipe[] recipes = d.App().recipe_;
			d.Press(GameDriver.SOFT1).Press(DOWN, 3).Press(OK).Press(DOWN, 2).Press(OK);   // 情報を見る, ﾚｼﾋﾟ辞典
			Assert.Equal(0, d.TopType());
			d.SkipTalks();
			Assert.True(d.App().CheckAlreadyEvent(74));   // none found: its event instead of the window
			Assert.IsType<form.GameForm>(d.Top());

			d.Press(GameDriver.SOFT1).Press(DOWN, 3).Press(OK).Press(DOWN).Press(OK);      // 周辺地域: its event finds recipe 0
			d.SkipTalks();
			Assert.Equal(81, d.TopType());
			Assert.True(d.Shows("新規レシピ") && d.Shows("カツサンドの作り方"));
			Assert.True(d.Shows("サンドイッチ") && d.Shows("もってない") && d.Shows("豚肉") && d.Shows("もってる"));
			d.Press(OK).Press(GameDriver.SOFT2);
			d.App().ExecuteScript(new int[] { 20, 2 }, false, null, null, null);          // a script finds recipe 2
			d.Wait(1);
			Assert.Equal(81, d.TopType());
			Assert.True(d.Shows("麻婆豆腐の作り方"));
			d.Press(OK);
			Assert.IsType<form.GameForm>(d.Top());

			d.Press(GameDriver.SOFT1).Press(DOWN, 3).Press(OK).Press(DOWN, 2).Press(OK);
			d.SkipTalks();
			Assert.Equal(82, d.TopType());
			Assert.True(d.Shows("レシピ辞典 1/2") && d.Shows("カツサンドの作り方") && d.Shows("完成品を所持していません"));
			d.Press(RIGHT);
			Assert.True(d.Shows("レシピ辞典 2/2") && d.Shows("麻婆豆腐の作り方") && d.Shows("餃子"));
			d.Press(RIGHT);
			Assert.True(d.Shows("レシピ辞典 1/2"));
			d.Press(LEFT);
			Assert.True(d.Shows("レシピ辞典 2/2"));
			Assert.True(recipes[0].new_);
			d.Press(OK);
			Assert.IsType<form.GameForm>(d.Top());
			Assert.False(recipes[0].new_ || recipes[2].new_);
			Assert.Equal(0, recipes[1].state_);
		}
	}
}
