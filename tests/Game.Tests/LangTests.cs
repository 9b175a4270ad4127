using System;
using java.util;
using kairo.common.cfg;
using kairo.unity.ui;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Other languages (the English settings, money in the chosen currency, the 説明 windows)
	/// and AppData's requests to the ranking server and its pure helpers.
	/// </summary>
	public class LangTests
	{
		/// <summary>Runs body with GAME_LANG set to lang, then puts the default back.</summary>
		private static void InLanguage(string lang, Action body)
		{
			Environment.SetEnvironmentVariable("GAME_LANG", lang);
			try
			{
				body();
			}
			finally
			{
				Environment.SetEnvironmentVariable("GAME_LANG", null);
			}
		}

		/// <summary>From the game screen: メニュー, ｼｽﾃﾑを設定, 設定変更 (the main menu has five rows before 食材の購入 appears).</summary>
		private static void OpenSettings(GameDriver d)
		{
			d.Press(GameDriver.SOFT1).Press(GameDriver.DOWN, 4).Press(GameDriver.OK);
			d.Press(GameDriver.DOWN).Press(GameDriver.OK);
			Assert.Equal(12, d.TopType());
		}

		[Fact]
		public void EnglishSettingsCurrencyRowSwitchesTheMoneyAndIsKept()
		{
			InLanguage("en-US", () =>
			{
				GameDriver d = new GameDriver();
				d.NewGame("Bistro");
				Assert.True(d.Shows("$5,000"));
				OpenSettings(d);
				Assert.True(d.Shows("通貨単位"));
				d.Press(GameDriver.DOWN, 5).Press(GameDriver.LEFT);   // 通貨単位: ドル → 円
				Assert.True(d.Shows("¥500,000"));
				Assert.False(d.Shows("$5,000"));
				d.Press(GameDriver.SOFT2);                             // 戻る saves the system save
				Assert.IsType<form.GameForm>(d.Top());
				d.App().sysSave_.ints[14] = 1;
				Assert.True(d.App().LoadSystem());
				Assert.Equal(0, d.App().sysSave_.ints[14]);
			});
		}

		[Fact]
		public void OtherLanguageSettingsSkipTheCurrencyRowAndFontSizesAreGivenBack()
		{
			InLanguage("fr-FR", () =>
			{
				GameDriver d = new GameDriver();
				d.NewGame("Bistro");
				Assert.True(d.Shows("$5,000"));
				OpenSettings(d);
				Assert.False(d.Shows("通貨単位"));
				Assert.True(d.Shows("画面回転"));

				int speed = d.App().sysSave_.ints[5];
				d.Press(GameDriver.DOWN, 2).Press(GameDriver.LEFT).Press(GameDriver.RIGHT);
				Assert.True(d.Shows("ｹﾞｰﾑをｸﾘｱすると変更できます"));
				Assert.Equal(speed, d.App().sysSave_.ints[5]);        // locked until the game is cleared

				d.Press(GameDriver.DOWN, 3);                           // 効果音 → (通貨単位 skipped) → 画面回転
				Assert.True(d.Shows("本体の向きに合わせて"));
				d.Press(GameDriver.UP);
				Assert.True(d.Shows("ゲーム中のボリュームを"));
				d.Press(GameDriver.DOWN).Press(GameDriver.LEFT);
				Assert.Equal(1, d.App().sysSave_.ints[14]);
				Assert.True(d.Shows("$5,000"));

				// The store information's smaller font is given back: the money keeps its place.
				d.Press(GameDriver.SOFT2);
				int x = MoneyX(d);
				d.Press(GameDriver.SOFT1).Press(GameDriver.DOWN, 3).Press(GameDriver.OK).Wait(5);
				d.Press(GameDriver.OK);                                // 店舗情報, after its first talks
				for (int i = 0; i < 10 && d.TopType() != 84; i++)
				{
					d.Press(GameDriver.OK);
				}
				Assert.Equal(84, d.TopType());
				d.Press(GameDriver.SOFT2);
				Assert.IsType<form.GameForm>(d.Top());
				Assert.Equal(x, MoneyX(d));
			});
		}

		private static int MoneyX(GameDriver d)
		{
			return d.screen.records_.Find(r => r.kind_ == DrawRecord.TEXT && r.text_ == "$5,000").x_;
		}

		[Fact]
		public void ExplainWindowsOpenForDishesAndFoodsThatHaveAnExplanation()
		{
			InLanguage("en-US", () =>
			{
				GameDriver d = new GameDriver();
				d.NewGame("Bistro");
				// The first 店員編成 brings the pumpkin shop (食材の購入, the third main-menu row).
				d.Press(GameDriver.SOFT1).Press(GameDriver.DOWN, 2).Press(GameDriver.OK).SkipTalks();
				Assert.Equal(29, d.TopType());
				d.Press(GameDriver.SOFT2);
				d.Press(GameDriver.SOFT1).Press(GameDriver.DOWN, 2).Press(GameDriver.OK).SkipTalks();
				Assert.Equal(80, d.TopType());

				Assert.True(d.Shows("0:説明"));                        // キャベツ
				d.Press(KairoKey.KEY_0);
				Assert.Equal(93, d.TopType());
				Assert.True(d.Shows("Crisp, healthy green cabbage."));
				d.Press(GameDriver.OK);
				Assert.Equal(80, d.TopType());

				d.Press(GameDriver.DOWN);                              // トマト has no explanation
				Assert.False(d.Shows("0:説明"));
				d.Press(KairoKey.KEY_0);
				Assert.Equal(80, d.TopType());

				d.Press(GameDriver.DOWN, 2).Press(KairoKey.KEY_0);     // 牛肉
				Assert.Equal(93, d.TopType());
				Assert.True(d.Shows("Tender beef for a luxurious dish."));
				d.Press(GameDriver.OK).Press(GameDriver.SOFT2).SkipTalks();

				// 周辺地域 teaches the カツサンド recipe; the recipe dictionary explains the dish.
				OpenRecipeDictionary(d);
				Assert.True(d.Shows("0:説明"));
				d.Press(KairoKey.KEY_0);
				Assert.Equal(92, d.TopType());
				Assert.True(d.Shows("カツサンド"));
				Assert.True(d.Shows("Pork cutlet in soft bread."));
				d.Press(GameDriver.OK);
				Assert.Equal(82, d.TopType());
			});

			// In Japanese there is no 説明 note and the key does nothing.
			GameDriver jp = new GameDriver();
			jp.NewGame("洋食屋");
			OpenRecipeDictionary(jp);
			Assert.False(jp.Shows("説明"));
			jp.Press(KairoKey.KEY_0);
			Assert.Equal(82, jp.TopType());
		}

		/// <summary>情報を見る → 周辺地域 (its first visit gives a recipe), then 情報を見る → ﾚｼﾋﾟ辞典.</summary>
		private static void OpenRecipeDictionary(GameDriver d)
		{
			int info = d.App().CheckAlreadyEvent(125) ? 4 : 3;
			d.Press(GameDriver.SOFT1).Press(GameDriver.DOWN, info).Press(GameDriver.OK).Wait(5);
			d.Press(GameDriver.DOWN).Press(GameDriver.OK).SkipTalks();
			Assert.Equal(81, d.TopType());
			d.Press(GameDriver.OK).Press(GameDriver.SOFT2);
			d.Press(GameDriver.SOFT1).Press(GameDriver.DOWN, info).Press(GameDriver.OK).Wait(5);
			d.Press(GameDriver.DOWN, 2).Press(GameDriver.OK).SkipTalks();
			Assert.Equal(82, d.TopType());
		}

		[Fact]
		public void RankingRequestsGoToTheServerOfTheSettings()
		{
			main.AppData ad = new GameDriver().App();
			string m = "t1";

			Assert.Equal(Config.URL_REGIST_SCORE + "&ver=100&m=" + m + "&s=300&r=taro", ad.CgiRegistScoreURL(m, "300", "taro"));
			Assert.Equal(Config.URL_GET_SCORE + "&ver=100&m=" + m, ad.CgiGetScoreURL(m));
			Assert.Equal(Config.URL_RANKING + "&ver=100&m=" + m + "&p=1", ad.CgiRankingURL(m, null, "1"));
			Assert.Equal(Config.URL_RANKING + "&ver=100&m=" + m + "&r=", ad.CgiRankingURL(m, "", null));
			Assert.Equal(Config.URL_REGIST + "&ver=100&cm=c&r=taro", ad.CgiRegistURL("c", "taro"));
		}

		[Fact]
		public void PureHelpersGiveWhatTheirCommentsState()
		{
			main.AppData ad = new GameDriver().NewGame().App();

			Assert.Equal(5, main.AppData.Clamp(7, 0, 5));
			Assert.Equal(0, main.AppData.Clamp(-1, 0, 5));
			Assert.Equal(10, main.AppData.Clamp(5, 10, 3));             // max first: min wins
			Assert.Equal(10f, main.AppData.Clamp(5f, 10f, 3f));
			Assert.Equal(2.5f, main.AppData.Clamp(2.5f, 0f, 5f));
			Assert.Equal(10L, main.AppData.Clamp(5L, 10L, 3L));
			Assert.Equal(1, main.AppData.ClampMin(0, 1));
			Assert.Equal(4, main.AppData.ClampMin(4, 1));
			Assert.Equal(3, main.AppData.ClampMax(27, 3));
			Assert.Equal(2, main.AppData.ClampMax(2, 3));
			Assert.Equal(1L, main.AppData.ClampMin(-5L, 1L));
			Assert.Equal(3L, main.AppData.ClampMax(8L, 3L));
			Assert.Equal(4, main.AppData.Max(4, -2));
			Assert.Equal(-2, main.AppData.Min(4, -2));

			Assert.True(main.AppData.ColRect(5, 5, 0, 0, 10, 10));
			Assert.False(main.AppData.ColRect(10, 5, 0, 0, 10, 10));   // on the edge is outside
			Assert.True(main.AppData.ColRect(0, 0, 10, 10, 10, 0, 20, 10));   // touching rectangles collide
			Assert.False(main.AppData.ColRect(0, 0, 10, 10, 11, 0, 20, 10));
			Assert.True(main.AppData.ColRect(0f, 0f, 1f, 1f, 1f, 1f, 2f, 2f));
			Assert.False(main.AppData.ColRect(0f, 0f, 1f, 1f, 0f, 1.5f, 1f, 2f));

			Assert.Equal("1,234,567", main.AppData.CommaSeparate(1234567));
			Assert.Equal("-1,000", main.AppData.CommaSeparate(-1000));
			Assert.Equal("999", main.AppData.CommaSeparate(999));

			int[] seasons = { 3, 3, 0, 0, 0, 1, 1, 1, 2, 2, 2, 3 };
			for (int month = 0; month < 12; month++)
			{
				Assert.Equal(seasons[month], ad.GetSeason(month));
			}
			Assert.Equal(0, ad.GetSeason());                        // a new game starts in April
			ad.save_.ints[2] = 8;                                   // the save's month, 0-based
			Assert.Equal(2, ad.GetSeason());
			ad.save_.ints[2] = 1;
			Assert.Equal(3, ad.GetSeason());

			Vector v = new Vector();
			v.AddElement(new java.lang.JInteger(7));
			v.AddElement(new java.lang.JInteger(-2));
			Assert.Equal(new int[] { 7, -2 }, ad.IntegerVectorToIntAry(v));
			Assert.Empty(ad.IntegerVectorToIntAry(new Vector()));

			Assert.Equal(string.Empty, main.AppData.MakeQuery("&m=", null));
			Assert.Equal("&m=", main.AppData.MakeQuery("&m=", ""));
			Assert.Equal("&m=a", main.AppData.MakeQuery("&m=", "a"));
		}
	}
}
