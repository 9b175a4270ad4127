/*
 * Implements a form whose integer type_ selects which game screen or dialog an instance acts as,
 * and holds the state those screens share. Static factory methods build the common variants. Each
 * one creates an instance through a constructor, sets type_, and fills only the fields that
 * variant needs: message text and split button labels for dialogs, a page array and a TextLayout
 * for talks, parallel id and text arrays for events, and a laid-out body with a page count for
 * news. Many fields, such as select_, page_, frame_, value1_ and result_, are public so other code
 * can read them or adjust them after construction.
 */
using java.lang;
using kairo.unity.ui;
using kairo.unity.util;
using game;
using data;
using main;

namespace form {

public partial class SubForm : MyFormBase {

	/// <summary>
	/// Starts at 0 and empty; these two fields appear only in the ToString output here, next to
	/// type_.
	/// </summary>
	int err_line = 0;
	string err_method = string.Empty;
	
	public override string ToString() {
		return "SubForm:"+ type_ +","+ err_method +","+ err_line;
	}

	PlayerData	p_data;

	/// <summary>
	/// Selects which TYPE_ variant this instance is; the default constructor leaves it at 0, which
	/// equals TYPE_TALK until a factory overwrites it.
	/// </summary>
	public int type_;
	int scrollMaximum_;
	int scrollValue_;
	/// <summary>
	/// Index of the current choice. Every constructor and InitDialog reset it to 0, so any other
	/// default has to be assigned after those calls.
	/// </summary>
	public int select_;
	int[] selectPosition_;
	int x_;
	int y_;
	int loopCounter_;
	public int frame_;
	public int frame2_;
	string name_;
	/// <summary>
	/// Only the talk and news factories create this layout; dialogs and events built in this file
	/// leave it null.
	/// </summary>
	TextLayout textLay_;

	/// <summary>
	/// The TYPE_ values run consecutively from 0 to 93, so each one stays distinct from the others.
	/// </summary>
	public const int TYPE_TALK = 0;
	/** 選択マーク付きの簡単ダイアログボックス */
	public const int TYPE_DIALOG = 1;
	public const int TYPE_DIALOG_CHARA = 2;
	/** メインメニュー */
	public const int TYPE_MAIN_MENU = 3;
	public const int TYPE_MENU_MENU = 4;
	public const int TYPE_CLERK_MENU = 5;
	public const int TYPE_SETTING_MENU = 6;
	public const int TYPE_ACTION_MENU = 7;
	public const int TYPE_LIST_MENU = 8;
	public const int TYPE_INFO_MENU = 9;
	public const int TYPE_SYSTEM_MENU = 10;
	public const int TYPE_EVENT = 11;
	public const int TYPE_CONFIG = 12;
	public const int TYPE_MANUAL = 13;
	public const int TYPE_SAVE = 14;
	/** ニュース表示 */
	public const int TYPE_NEWS = 15;
	public const int TYPE_WAIT = 16;
	public const int TYPE_CLEARPOINT = 17;
	public const int TYPE_ENDING = 18;
	public const int TYPE_NO_MYMENU = 19;
	public const int TYPE_SAVE_MENU = 20;
	/** ﾀｲﾄﾙ画面でのｼｽﾃﾑｴﾗｰ表示用 */
	public const int TYPE_DIALOG_SYSTEM = 21;
	
	public const int TYPE_TEST_BUILD = 22;
	
	/** 周辺ﾏｯﾌﾟ移動 */
	public const int TYPE_MAPCHANGE = 23;
	
	/** お客さんステータス */
	public const int TYPE_GUEST_INFO = 24;
	/** ｲﾍﾞﾝﾄ表示から起動の場合 */
	public const int TYPE_GUEST_INFO_FROM_G = 25;
	
	/** 店員情報 */
	public const int TYPE_CLERK_INFO = 26;
	/** 店員情報．メイン画面から起動の場合 */
	public const int TYPE_CLERK_INFO_FROM_MAIN = 27;
	/** 店員情報．店員総合情報画面から起動の場合 */
	public const int TYPE_CLERK_INFO_FROM_ALL = 28;
	
	/** 店員管理 */
	public const int TYPE_CLERK_MANAGER = 29;
	/** 店員管理．店員編成のみ抜粋 */
	public const int TYPE_CLERK_SELECT = 30;
	/** 店員管理．社長ﾒﾆｭー．職業を選択 */
	public const int TYPE_CLERK_JOBSELECT = 31;
	/** 店員管理．社長ﾒﾆｭー．ｽｷﾙ有効を選択 */
	public const int TYPE_CLERK_SKILL_SELECT = 32;
	/** 店員情報[ｽﾀｯﾌ総合リスト] */
	public const int TYPE_CLERK_ALL = 33;

	/** 料理ﾒﾆｭー情報 */
	public const int TYPE_MENU_INFO = 34;
	/** 料理ﾒﾆｭー損益ﾃﾞｰﾀ */
	public const int TYPE_MENU_GRAPH = 35;
	/** ﾒﾆｭー開発 */
	public const int TYPE_MENU_DEVELOP = 36;
	/** ﾒﾆｭー開発．開発終了 */
	public const int TYPE_MENU_DEVELOP_FINISH = 37;
	
	//ﾒﾆｭー開発.ﾒﾆｭー選択
	public const int TYPE_MDEV_MENU_SELECT = 38;
	//ﾒﾆｭー開発.食材選択
	public const int TYPE_MDEV_FOOD_SELECT = 39;
	//ﾒﾆｭー開発.店員選択
	public const int TYPE_MDEV_CLERK_SELECT = 40;

	/*ﾒﾆｭー開発ｾｯﾄ*/
	public const int TYPE_MENU_SET			= 41;
	
	//料理ﾒﾆｭー　選択
	public const int TYPE_MENU_SELECT		= 42;
	//料理ﾒﾆｭー　食材表
	public const int TYPE_MENUSTREN_FOODSELECT = 43;
	// 「料理ﾒﾆｭー」から食材強化を選択
	public const int TYPE_MENUSTREN_UP		= 44;
	/** ﾘｰﾀﾞｰ修行 終了報告 */
	public const int TYPE_LEADER_STUDY		= 45;
	/** ﾘｰﾀﾞｰ修行 終了報告2 */
	public const int TYPE_LEADER_STUDY2		= 46;
	/** 客席建設情報 */
	public const int TYPE_TABLE_INFO		= 47;
	/** 家具交換 */
	public const int TYPE_TABLE_CHANGE		= 48;
	/** 新規開店，開始 */
	public const int TYPE_STORE_START		= 49;
	public const int TYPE_AREA_START		= 50;
	public const int TYPE_TVNEWS			= 51;
	/** 周辺地域情報 */
	public const int TYPE_AREA_INFO			= 52;
	/** 周辺地域情報．マップから起動の場合 */
	public const int TYPE_AREA_INFO_FROM_M	= 53;
	/** 給料支払い */
	public const int TYPE_PAYSALARY			= 54;
	/** 給料支払いリスト */
	public const int TYPE_PAYSALARY_LIST	= 55;
	/** 食材探し．立地条件選択 */
	public const int TYPE_FOODSEARCH_PLACE	= 56;
	/** 食材探し．メイン */
	public const int TYPE_FOODSEARCH_MAIN	= 57;
	/** 食材探し．候補リスト */
	public const int TYPE_FOODSEARCH_LIST	= 58;
	/** ﾏｽｸﾏﾝ */
	public const int TYPE_MASKCLERK			= 59;
	/** 周辺情報．店舗情報 */
	public const int TYPE_STORE_INFO		= 60;
	/** レベルアップしたとき お客様情報 */
	public const int TYPE_GUEST_INFOALL		= 61;
	/** 内装変更 */
	public const int TYPE_SETLAYOUT			= 62;
	/** テーブル回収 */
	public const int TYPE_GET_TABLE			= 63;
	/** お客さん回収 */
	public const int TYPE_GET_GUEST			= 64;
	/** 新メニュー発見 */
	public const int TYPE_GET_NEWMENU		= 65;
	/** 職業変更 */
	public const int TYPE_JOB_CHANGE		= 66;
	public const int TYPE_JOB_CHANGE_SETSKILL= 67;
	// 新職
	public const int TYPE_JOB_MASTER		= 68;
	// 新しいメニューを購入
	public const int TYPE_NEW_DISH			= 69;
	/// <summary>
	/// MakeEvent subtracts TYPE_NEW_DISH from an event id to index SP_MONEY, so TYPE_NEW_DISH
	/// through TYPE_REFORM (69 to 72) must stay consecutive and in this order; for example
	/// TYPE_REFORM gives index 72 - 69 = 3.
	/// </summary>
	public const int TYPE_NEW_DISH_INFO		= 70;
	// 店員を雇う
	public const int TYPE_CLERK_LIST		= 71;
	// リフォーム
	public const int TYPE_REFORM			= 72;
	// 新しい支店を作る
	public const int TYPE_STORE_NEWOPEN		= 73;
	public const int TYPE_STORE_MOVE		= 74;
	public const int TYPE_STORE_EXTEND		= 75;
	public const int TYPE_MEDAL_INFO		= 76;
	public const int TYPE_MEDAL_GET			= 77;
	public const int TYPE_CLERK_JOBOFFER	= 78;
	
	
	public const int TYPE_GUESTOLDER_MENUSELECT		= 79;	// お客様好みのメニュー表
	public const int TYPE_PUMPKIN			= 80;	// パンプキンからいろいろ
	public const int TYPE_RECIPE_GET		= 81;	// レシピを新しく見つけたとき
	public const int TYPE_RECIPE_DICTIONARY	= 82;	// 周辺地域 レシピ辞典
	public const int TYPE_STORE_REPORT		= 83;	// 「店舗情報」 決算書
	public const int TYPE_STORE_INFO_TOP	= 84;	// 店舗一覧
	public const int TYPE_GUEST_STOREEVA		= 85;	// お客さんの店舗一覧情報
	public const int TYPE_CHANGE_NOWSTOREINDEX	= 86;
	public const int TYPE_STORE_POPULAR		= 87;
	public const int TYPE_NEWGAME			= 88;
	public const int TYPE_MENUPROVIDE		= 89;
	public const int TYPE_MENUPROVIDE_MAIN	= 90;
	public const int TYPE_GET_MONEY	        = 91;
    public const int TYPE_MENU_EXPLAIN	    = 92;
    public const int TYPE_FOOD_EXPLAIN	    = 93;

	
	// ﾒｲﾝﾒﾆｭー
	private const int MENU_MENU		= 0;
	/// <summary>
	/// These values run from 0 to 22 without gaps and line up by position with the 23 labels in
	/// MENU_STR.
	/// </summary>
	private const int MENU_LEADER	= 1;
	private const int MENU_PUMPKIN	= 2;
	private const int MENU_CLERKMANAGER	= 3;
	private const int MENU_INFO		= 4;
	private const int MENU_SYSTEM	= 5;
	private const int MENU_MENUDVELOP= 6;
	private const int MENU_MENUSET	= 7;
	
	private const int MENU_STOREINFO= 8;
	private const int MENU_AREA		= 9;
	private const int MENU_DICTONARY= 10;
	private const int MENU_TARGET	= 11;
	private const int MENU_CLEARK_ALLINFO	= 12;
	private const int MENU_SAVE		= 13;
	private const int MENU_CONFIG	= 14;
	private const int MENU_TUTORIAL	= 15;
	private const int MENU_RANKING	= 16;
	private const int MENU_EXIT		= 17;
	
	private const int MENU_FOODSEARCH	= 18;
	private const int MENU_CONTINUE	= 19;
	private const int MENU_NEWGAME	= 20;
	private const int MENU_DELETE	= 21;
	private const int MENU_TITLE	= 22;
	
	/// <summary>
	/// InitDialog splits button strings on tab, so this string yields two buttons with indices 0
	/// and 1.
	/// </summary>
	public const string BUTTONSTR_HAI_IIE = "はい\tいいえ";
	
	/// <summary>
	/// MakeNews groups laid-out rows into pages of this many rows when it computes pagesNum_.
	/// </summary>
	private const int NEWS_LINES = 6;
	
	public const int CP2_MENU = 0;
	public const int CP2_KIT = 1;
	public const int CP2_HALL = 2;
	public const int CP2_SELE = 3;
	public const int CP2_STBODY = 5;
	
	public const string HISHOKO_NAME = "上糸レス子";
	public const string PUMPKIN_NAME = "ﾊﾟﾝﾌﾟｷﾝ商会";
	
	public const int C_WAIT = 15;
	
	private int[][] menus_;
	private string[] selectButtons_;
	
	public int value1_;
	public int value2_;
	
	// ﾀﾞｲｴﾛｸﾞ用ﾃｷｽﾄ
	private string text_;

	// 会話（談笑）
	private string[] textAry_;
	private int textIdx_;
	
	private int pagesNum_;
	public int page_;
	public int page2_;
	
	// ID
	public int humanCharaIndex_;
	
	SubForm dialog_;
	SubForm subForm_;
	
	public DelayEvent delayEvent_;
	
	private string talkArg_;

	// 会話が終了するときに、どのページに子ﾌｨｰﾄﾞｱｳﾄするかの情報
	private int nextIndex_;
	
	public int humanIndex_;
	
	public int dialogId_ = -1;

	/** 家具==enableの建設中 */
	public int	buildFrame_;
	/** 家具!=2の建設中 */
	public int	workerFrame_;
	
	public int human_index = 0;
	public int human_job = 0;
	
	public int		result_ = -1;

	/// <summary>
	/// Jagged table of two-element rows. A row written as new int[2] holds {0, 0}, the default int
	/// values.
	/// </summary>
	static readonly int[][] softLabels_ = { new int[2],
		new int[]{ 0, 2 },
		new int[]{ 0, 2 },
		new int[]{ 3, 2 },
		new int[]{ 0, 2 },
		new int[]{ 0, 2 },
		new int[]{ 0, 2 },
		new int[]{ 0, 2 },
		new int[]{ 0, 2 },
		new int[]{ 0, 2 },
		new int[]{ 5, 2 },
		new int[2],new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },
		new int[2],new int[2],
		new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },
		new int[]{ 11, 2 },new int[]{ 7, 2 },
		new int[]{ 0, 2 },new int[]{ 0, 2 },
		new int[]{ 17, 2 },new int[]{ 17, 2 },new int[]{ 17, 2 },new int[]{ 14, 2 },new int[]{ 17, 2 },new int[]{ 9, 2 },
		new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },
		new int[]{ 19, 2 },
		new int[2],
		new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 8, 2 },
		new int[]{ 0, 2 },new int[]{ 0, 2 },
		new int[2],
		new int[]{ 0, 2 },
		new int[]{ 0, 2 },
		new int[]{ 0, 2 },new int[]{ 16, 2 },
		new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },
		new int[2],
		new int[]{ 0, 2 },new int[]{ 0, 2 },
		new int[2],
		new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },
		new int[2],new int[2],new int[2],new int[2],
		new int[]{ 0, 2 },new int[]{ 0, 2 },
		new int[2],new int[2],new int[]{ 0, 2 },new int[2],new int[2],new int[2],new int[2],
		new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },new int[2],
		new int[]{ 2, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },
		new int[2],new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },
		new int[2],new int[2],
		new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 },new int[]{ 0, 2 }
	};

	/// <summary>
	/// Holds 23 labels in MENU_ order; for example MENU_SAVE (13) selects "セーブ" and MENU_TITLE (22)
	/// selects the last entry.
	/// </summary>
	private static readonly string[]	MENU_STR = { "料理ﾒﾆｭｰ", "経営計画", "食材の購入", "店員編成" ,
		"情報を見る", "ｼｽﾃﾑを設定", "ﾒﾆｭｰ開発", "ﾒﾆｭｰｾｯﾄ", "店舗情報", "周辺地域", "ﾚｼﾋﾟ辞典", "客層一覧", "店員一覧", "セーブ", "設定変更", "遊び方", "ハイスコア", "ｹﾞｰﾑ終了", "食材探し", "続きから", "最初から", "削除する", "タイトルへ" };
	
	private const	int	MENUGRAPH_NUM = 8;

	/// <summary>
	/// Holds eight coordinate pairs, matching MENUGRAPH_NUM.
	/// </summary>
	int[][] MENUGRAPH_RECTPOS = { 
			new int[]{ 70, 78 }, new int[]{ 105, 89}, 
			new int[]{ 117,125 }, new int[]{ 105,159 }, new int[]{ 70,169 },
			new int[]{ 34,159 }, new int[]{ 23,125 }, new int[]{ 34, 89} };

	/// <summary>
	/// Holds the same eight-point layout plus a ninth pair, {75, 130}, so this array is one longer
	/// than MENUGRAPH_NUM.
	/// </summary>
	int[][] MENUGRAPH_POINTPOS = { 
		new int[]{ 75 , 90 }, new int[]{ 103, 102 }, new int[]{ 115 , 130 }, new int[]{ 103, 158},
		new int[]{ 75, 170 }, new int[]{ 47, 158 }, new int[]{ 35, 130 }, new int[]{ 47, 102 }, 
		new int[]{ 75 , 130 } };
	
	/// <summary>
	/// Four unit steps, each moving one along a single axis, in the order (0,-1), (1,0), (0,1),
	/// (-1,0).
	/// </summary>
	internal int[][] MENUGRAPH_OFF = { 
		new int[]{ 0 , -1 }, new int[]{ 1, 0 }, new int[]{ 0 , 1 }, new int[]{ -1 , 0 } };
	
	// 収支報告
	internal static readonly	int	CONFIG_REPORT = 0;
	/// <summary>
	/// Each index is the previous one plus 1, giving 0 to 5. These indices select parallel entries
	/// in CONFIG_NAMES, CONFIG_VALUE_NAMES, CONFIG_VALUES and CONFIG_VALUE_MAX, which each have six
	/// entries; for example CONFIG_BGM (3) selects "BGM", an empty value-name list and a maximum of
	/// 6.
	/// </summary>
	internal static readonly	int	CONFIG_QUALITY = CONFIG_REPORT + 1;
	internal static readonly	int	CONFIG_SPEED = CONFIG_QUALITY + 1;
	internal static readonly	int	CONFIG_BGM = CONFIG_SPEED + 1;
	internal static readonly	int	CONFIG_SE = CONFIG_BGM + 1;
	internal static readonly	int	CONFIG_ORIENTATION = CONFIG_SE + 1;
	internal static readonly string[]	CONFIG_NAMES = { "収支報告", "画面", "ｽﾋﾟｰﾄﾞ", "BGM", "効果音", "画面回転" };
	internal static readonly string[][]	CONFIG_VALUE_NAMES = {
		new string[] { "ON", "OFF" }, new string[] { "描画優先", "速度優先" }, new string[] { "高速", "普通" },
		new string[] {}, new string[] {}, new string[] { "自動", "固定" } };
	internal static readonly int[] CONFIG_VALUES = { 393216, 458752, 524288
										, 589824, 655360, 786432 };
	internal static readonly int[] CONFIG_VALUE_MAX = { 2, 2, 2
										, 6, 6, 2 };
	
	internal static readonly bool[] CONFIG_VALUE_REVERSE = {false, true, true, false, false, false, false};

	/// <summary>
	/// Follows the same scheme as the CONFIG_ indices, but CONFIG_EN_CURRENCY takes index 5 and
	/// moves orientation to 6, so the parallel CONFIG_EN_ arrays each have seven entries.
	/// </summary>
	internal static readonly	int	CONFIG_EN_REPORT = 0;
	internal static readonly	int	CONFIG_EN_QUALITY = CONFIG_EN_REPORT + 1;
	internal static readonly	int	CONFIG_EN_SPEED = CONFIG_EN_QUALITY + 1;
	internal static readonly	int	CONFIG_EN_BGM = CONFIG_EN_SPEED + 1;
	internal static readonly	int	CONFIG_EN_SE = CONFIG_EN_BGM + 1;
	internal static readonly	int	CONFIG_EN_CURRENCY = CONFIG_EN_SE + 1;
	internal static readonly	int	CONFIG_EN_ORIENTATION = CONFIG_EN_CURRENCY + 1;
	internal static readonly string[]	CONFIG_EN_NAMES = { "収支報告", "画面", "ｽﾋﾟｰﾄﾞ", "BGM", "効果音", "通貨単位", "画面回転" };
	internal static readonly string[][]	CONFIG_EN_VALUE_NAMES = {
		new string[] { "ON", "OFF" }, new string[] { "描画優先", "速度優先" }, new string[] { "高速", "普通" },
		new string[] {}, new string[] {}, new string[] { "円", "ドル" }, new string[] { "自動", "固定" } };
	internal static readonly int[] CONFIG_EN_VALUES = { 393216, 458752, 524288
										, 589824, 655360, 720896, 786432 };
	internal static readonly int[] CONFIG_EN_VALUE_MAX = { 2, 2, 2
										, 6, 6, 2, 2 };
	
	internal static readonly bool[] CONFIG_EN_VALUE_REVERSE = {false, true, true, false, false, false, false};

	/// <summary>
	/// Every constructor sets this to true.
	/// </summary>
	public bool	untilActiveHide_;
	
	/// <summary>
	/// Static colour values, computed once through Graphics.GetColorOfRGB when the class
	/// initializes its statics.
	/// </summary>
	static int	SC_MAINMENU_SELECT = Graphics.GetColorOfRGB( 250, 250, 250 );
	static int	SC_MAINMENU_NOTSELECT = Graphics.GetColorOfRGB( 98, 53, 8 );

	public static int	FADE_TIME_V = 30;
	public static int	FADE_TIME_WAIT = 40;
	public static int	NEWOPEN_WAIT = 25;
	
	public static int	SC_WINDOW_TITLE = Graphics.GetColorOfRGB( 250, 250, 250 );
	public static int	SC_WINDOW_BLACK = Graphics.GetColorOfRGB( 92, 51, 31 );
	public static int	SC_WINDOW_WHITE = Graphics.GetColorOfRGB( 255, 227, 217 );
	public static int	SC_WINDOW_RED = Graphics.GetColorOfRGB( 255, 100, 25 );
	public static int	SC_WINDOW_BLUE = Graphics.GetColorOfRGB( 0, 100, 255 );
	public static int	SC_WINDOW_SELECT = Graphics.GetColorOfRGB( 255, 187, 76 );
	public static int	SC_WINDOW_GRAY = Graphics.GetColorOfRGB( 156, 155, 155 );
	
	int	inputFig_;

	public static readonly	string[] TROPHY_NAME = {"", "小さい銅の", "銅の", "銀の", "金のｶｲﾛ" };
	
	public int[] temp_paramArray;
	
	java.util.Vector ary1;
	java.util.Vector ary2;
	
	/// <summary>
	/// Each instance gets its own empty vector, while ary1 and ary2 stay null until something
	/// assigns them.
	/// </summary>
	java.util.Vector getGuestMem_v = new java.util.Vector();
	
	/// <summary>
	/// Nondecreasing integer sequences; anime_develFinish has nine entries and anime_strenFinish
	/// has seven.
	/// </summary>
	int	[] anime_develFinish = new int[]{ 33, 50, 70, 110, 120, 120, 150, 160, 180 };
	int	[] anime_strenFinish = new int[]{ 33, 50, 70, 110, 120, 120, 150 };

	int[] anime_getTable = new int[]{ 5, 25 };
	public int	arg1_;
	public int	arg2_;
	
	static readonly	int[] anime_jobChange = new int[]{ 10, 20, 80, 90, 105 };
	static readonly	int[] anime_menuProvide = new int[]{ 60, 95, 120 };
	static readonly	int[] anime_menuProvide_fuki = new int[]{ 50, 80, 95 };

	public int  clerkData_index;
	public int  job_index;
	public int  mplan_index;
	public int  furnitureSet_index;
	public int  setMath_index;
	public int  nowStore_index;
	public int  menu_index;
	public int  systemMsg_index;
	public int  guest_index;
	public int	recipe_index;
	/// <summary>
	/// The happy sequence has 27 values and the sad one has 25, so any code stepping through them
	/// must use each array's own length.
	/// </summary>
	int[] EVENT_HAPPY_ANIME_OY	= new int[]{ 13,11,10,9,7,6,5,4,3,2,1,0,0,0,0,0,1,1,2,3,3,2,2,1,1,0,0 };
	int[] EVENT_SAD_ANIME_OY	= new int[]{ 0,0,1,1,2,2,3,4,4,5,5,6,6,7,7,6,5,4,3,2,1,1,1,2,3 };
	
	int[] eventIds_;
	string[] eventTexts_;

	public int	wait_;

	/// <summary>
	/// A single static Human shared by every SubForm instance, so changes made through one form are
	/// visible to all of them.
	/// </summary>
	public static game.Human	tempDisp_human = new game.Human();
	
	int	jingle_;
	
	int	saveState_;
	
	/// <summary>
	/// Two rows of four messages each; some entries contain a "&lt;0&gt;" marker inside the text.
	/// </summary>
	static readonly string[][]	CLERKGO_MESSAGE = {
		new string[]{ "よくぞ選んでくれました。気合いを入れてがんばります!", "ここのｷｯﾁﾝは<0>にお任せください。",
			"料理といえば私、<0>でしょう。お任せください!", "とうとう私の出番ですね。一生懸命頑張ります!" },
		new string[]{ "いちばんの笑顔で接客します。がんばります!", "ここのﾎｰﾙは<0>にお任せください。",
			"お客さんの笑顔をみるのが好きなので、ﾎｰﾙ頑張ります!",	"とうとう私の出番ですね。一生懸命頑張ります!" }
	};
	
	/// <summary>
	/// Two identical rows of four values each.
	/// </summary>
	public static readonly	int[][]	DLGSEL_TRECT =
	{
		new int[]{ -20,-20,40,40 } , new int[]{ -20,-20,40,40 }
	};
	
	static int	fontSize = 12;
	
	public static readonly		int[]	ENEXPLAIN_POS					= new int[]{ 20, 120-15-1, 200, 73 };
	
	static int	enExplainDispCnt = 0;
	
	/// <summary>
	/// Static, so the explain state and its counter are shared by all forms, not kept per instance.
	/// </summary>
	public static int	enExplainState_ = ENEXPLAINSTATE_NONE;
	public static int	enExplainStateCnt_ = 0;
	
	public const	int	ENEXPLAINSTATE_NONE		= 0;
	public const	int	ENEXPLAINSTATE_UPDATE	= 1;
	
	public int	clearPoint_cnt;
	public int	clearPoint_mode;
	public int	clearPoint_index;
	public long	clearPoint_score;
	public long	clearPoint_highScore;

	/// <summary>
	/// The modes run from 0 to 7 and index CLEARPOINT_ANIMETIME; for example CLEARPOINT_MODE_SCORE
	/// (3) maps to 45, and MODE_END maps to 9999.
	/// </summary>
	public const		int	CLEARPOINT_MODE_INIT		= 0;
	public const		int	CLEARPOINT_MODE_NAME	= 1;
	public const		int	CLEARPOINT_MODE_CPOINT	= 2;
	public const		int	CLEARPOINT_MODE_SCORE	= 3;
	public const		int	CLEARPOINT_MODE_HIGHSCORE = 4;
	public const		int	CLEARPOINT_MODE_NEXT	= 5;
	public const		int	CLEARPOINT_MODE_RESULT	= 6;
	public const		int	CLEARPOINT_MODE_END	= 7;

	public static readonly int[]	CLEARPOINT_ANIMETIME = { 75, 75, 45, 45, 65, 45, 65, 9999 };
	
	static readonly	string[][]	CLERKALL_TOPNAME = {
		new string[]{ "名前", "調理", "研究" }, new string[]{ "速度", "魅力", "月給" }, new string[]{ "今期勤務", "今期支払額" }, new string[]{ "ｽｷﾙ", "合計Lv", "配属" }
	};
	
	static readonly	int[]	MENU_ICON = new int[]{ 0, 1, 5, 2, 3, 4 };
	
	public const int	EVENT_HAPPY = 0;
	public const int	EVENT_UNHAPPY = 1;
	public const int	EVENT_SPECIAL = 2;
	public const int	EVENT_END = 3;
	
	KeyboardForm	keyboard_;
	public long	touchInvalidTime_;
	
	public int udArrowCnt;
	
	/// <summary>
	/// ADD_W must be declared above WIDTH_DATA, because static initializers in one file run in text
	/// order and WIDTH_DATA reads ADD_W. Its second row adds ADD_W element by element, giving {136,
	/// 82, 88}.
	/// </summary>
	static readonly	int[] ADD_W = new int[]{ 20, 6, 0 };
	static int[][] WIDTH_DATA = { new int[]{ 116, 76, 88 },
		new int[]{ 116 + ADD_W[0], 76 + ADD_W[1], 88 + ADD_W[2] } };
	static int[] WIDTH = new int[3];
	
	/// <summary>
	/// Five slots, each null until assigned.
	/// </summary>
	static java.util.Vector[] clerk_r = new java.util.Vector[5];
	
	/// <summary>
	/// MakeEvent indexes this with eventMsgId - TYPE_NEW_DISH; for example TYPE_CLERK_LIST (71)
	/// gives index 2, which is 100.
	/// </summary>
	static int[] SP_MONEY = new int[]{ 25, 50, 100, 35 };
	
	/// <summary>
	/// Eight eating labels and five friend labels here; GUESTINFO_EVA_MEM has eight rows of three
	/// messages.
	/// </summary>
	static readonly string[] GUESTINFO_EAT_MEM = { "食は細い", "ﾀﾞｲｴｯﾄ中", "一般的", "よく食べる", "大食いです", "かなり", "ﾌｰﾄﾞﾌｧｲﾀｰ", "世界一" };
	static readonly string[] GUESTINFO_FRIEND_MEM = { "少ない", "募集中", "普通", "多い", "みんな" };
	static readonly string[][] GUESTINFO_EVA_MEM = {
		new string[]{ "健康に気を使ってます。", "健康に気を使ってます。", "健康が一番と気づきました。" },
		new string[]{ "頭がよくなりたいです。", "最近頭を使ってないですね。", "まだまだ頭を使いたいです。" },
		new string[]{ "歯ごたえが大事です。", "食感にこだわってます。", "食感で満足します。" },
		new string[]{ "香りにひかれます。", "香りはやっぱり大事。", "香りがいいと落ち着きます。" },
		new string[]{ "豪華なのがいい。", "ゴージャスなのがいい。", "見栄えがいいと興奮します。" },
		new string[]{ "山もり食べたい。", "とにかくﾎﾞﾘｭｰﾑですよ。", "大盛ｸﾞﾙﾒがいいですね。" },
		new string[]{ "珍しければ食べてみたい。", "珍しいものが好きです。", "珍しいものが好きです。" },
		new string[]{ "ｶﾘｽﾏって響きいいよね。", "なにごともｶﾘｽﾏ性です。", "ｶﾘｽﾏっておいしいですね。" }
	};
	
	private const	int	EF_BOON_FALLTIME = 20;
	private const	int	EF_BOON_TIME = 8;
	public const	int	ADD_TSIZE		= 30;
	
	public const	int	MENUSET_TOPINDEX = 99;
	public const	int	UPARROW_ADDH = -10;
	
	private const	int KEYBOARDINPUT_ID_STORENAME = 1;
	
	private const	int	EVENTMSG_ANIME_TIME		= 60;
	
	string[]	NEWGAME_BFORM_STR = { "和食メイン", "中華メイン", "洋食メイン", "軽食メイン" };
	
	/// <summary>
	/// Every constructor passes 4 to the base class and sets untilActiveHide_ and udArrowCnt = 200.
	/// This one also leaves type_ at 0 (TYPE_TALK), so factories that use it overwrite type_
	/// afterwards.
	/// </summary>
	public SubForm() : base( 4 )
	{
		untilActiveHide_ = true;
		
		udArrowCnt = 200;
	}
	
	public SubForm( int type ) : base( 4 )
	{
		type_ = type;
		select_ = 0;
		
		untilActiveHide_ = true;
		
		udArrowCnt = 200;
	}
	
	/// <summary>
	/// Like the type constructor, but it also stores a caller value in value1_.
	/// </summary>
	public SubForm( int type, int value1 ) : base( 4 )
	{
		type_ = type;
		select_ = 0;
		
		untilActiveHide_ = true;
		
		value1_ = value1;
		
		udArrowCnt = 200;
	}
	
	/// <summary>
	/// Stores a screen position in x_ and y_ as well as the type.
	/// </summary>
	public SubForm( int type, int x, int y ) : base( 4 )
	{
		type_ = type;
		x_ = x;
		y_ = y;
		select_ = 0;
		
		untilActiveHide_ = true;
		
		udArrowCnt = 200;
	}
	
	/// <summary>
	/// Resets the position and selection to 0 and keeps the message text. An empty button string
	/// becomes a single "了解" button, and any other string is split on tab; for example
	/// BUTTONSTR_HAI_IIE gives two buttons.
	/// </summary>
	public void InitDialog( string text, string buttons )
	{
		x_ = 0;
		y_ = 0;
		select_ = 0;
		text_ = text;
		if ( StringEx.Length(buttons) == 0 ) {
			buttons = "了解";
		}
		selectButtons_ = StringUtil.Split( buttons, "\t" );
	}

	/// <summary>
	/// Uses the default constructor, sets TYPE_DIALOG, then calls InitDialog, which fills the text
	/// and button fields.
	/// </summary>
	public static SubForm MakeDialog( string text, string buttons )
	{
		SubForm	ret = new SubForm();
		ret.type_ = TYPE_DIALOG;
		
		ret.InitDialog( text, buttons );
		
		return ret;
	}
	
	/// <summary>
	/// Passes an empty button string, so the dialog ends up with the single default button.
	/// </summary>
	public static SubForm MakeDialog( string text )
	{
		SubForm	ret = MakeDialog( text, string.Empty );
		
		return ret;
	}

	/// <summary>
	/// Sets select_ after MakeDialog returns, because InitDialog has already reset it to 0; setting
	/// it earlier would be lost.
	/// </summary>
	public static SubForm MakeDialog( string text, string buttons, int defaultSelect )
	{
		SubForm	ret = MakeDialog( text, buttons );
		ret.select_ = defaultSelect;
		
		return ret;
	}
	
	/// <summary>
	/// Builds an ordinary two-button dialog first, then changes only type_, so the text and buttons
	/// from InitDialog are kept.
	/// </summary>
	public static SubForm MakeNoMymenu( string text )
	{
		SubForm	ret = MakeDialog( text, BUTTONSTR_HAI_IIE );
		ret.type_ = TYPE_NO_MYMENU;

		return ret;
	}

	/// <summary>
	/// Stores the wait count in wait_; all other fields keep their constructor defaults.
	/// </summary>
	public static SubForm MakeWait( int wait )
	{
		SubForm	ret = new SubForm( TYPE_WAIT);
		ret.wait_ = wait;
		
		return ret;
	}
	
	/// <summary>
	/// Looks up the message text by msg_id in the system message table. A null arg skips
	/// substitution and leaves the text unchanged.
	/// </summary>
	public static SubForm MakeSystemDialog( int msg_id, string arg )
	{
		SubForm	ret = new SubForm( TYPE_DIALOG_SYSTEM );
		ret.text_ = AppData.GetInstance().systemMsgs_[ msg_id ];
		
		if ( arg != null ) {
			ret.text_ = StringUtil.Replace( ret.text_, arg );
		}
		
		return ret;
	}
	
	/// <summary>
	/// The message is read as tab-separated fields: field 0 is the character index, field 1 is
	/// nextIndex_, and the rest are pages. For example "3\t-1\tA\tB" gives character 3, nextIndex_
	/// -1 and pages {"A","B"}. A message with fewer than three fields fails: with two, textAry_ is
	/// empty and SetText reads index 0.
	/// </summary>
	public static SubForm MakeTalkForm( int msgId, string arg )
	{
		AppData	appData = AppData.GetInstance();
		
		string	message = AppData.talks_[ msgId ];
		
		// In this mode only message ids 216 and 367 get a YEN currency string substituted, and
		// this happens before arg is applied.
		if (En()) {
			if (msgId == 216) {
				message = StringUtil.Replace( message, YEN("円", 4000) );
			}
			else if (msgId == 367) {
				message = StringUtil.Replace( message, YEN("万円", 25) );
			}
		}
		
		if ( arg != null ) {
			message = StringUtil.Replace( message, arg );
		}
		
		string[]	messages = StringUtil.Split( message , "\t" );
		
		// Fields 0 and 1 are parsed as integers, so they must hold numeric text.
		int	chara = java.lang.JInteger.ParseInt( messages[0] );
		
		SubForm	ret = new SubForm();
		
		// ｴﾗｰ解析用!!
		ret.talkArg_ = arg;
		
		ret.type_ = TYPE_TALK;
		ret.x_ = 0;
		ret.y_ = 0;
		ret.select_ = 0;
		ret.humanCharaIndex_ = chara;
		ret.nextIndex_ = java.lang.JInteger.ParseInt( messages[1] );
		ret.textAry_ = new string[ messages.Length-2 ];
		// Copies every field after the first two into the page array, keeping their order.
		java.lang.JSystem.Arraycopy( messages, 2, ret.textAry_, 0, messages.Length-2 );
		ret.textIdx_ = 0;
				
		// Uses the same size, speed, colour and line spacing as the other MakeTalkForm overload,
		// so a change to one should be made in both.
		ret.textLay_ = new TextLayout();
		ret.textLay_.SetSize( 172, 60 );
		ret.textLay_.SetSpeed( 3000 );
		ret.textLay_.SetColor( Graphics.GetColorOfRGB( 37, 35, 54 ) );
		ret.textLay_.SetLineSpace( 4 );

		ret.textLay_.SetText( ret.textAry_[ ret.textIdx_ ] );
		
		return ret;
	}
	
	/// <summary>
	/// Substitutes arg before splitting on tab, so a tab inside arg adds pages. Every field becomes
	/// a page, and nextIndex_ is fixed at -1.
	/// </summary>
	public static SubForm MakeTalkForm( int characterIndex, string text, string arg )
	{
		if ( arg != null ) {
			text = StringUtil.Replace( text, arg );
		}
		
		SubForm	ret = new SubForm();

		// ｴﾗｰ解析用!!
		ret.talkArg_ = arg;
		
		ret.type_ = TYPE_TALK;
		ret.x_ = 0;
		ret.y_ = 0;
		ret.select_ = 0;
		ret.humanCharaIndex_ = characterIndex;
		ret.nextIndex_ = -1;
		ret.textAry_ = StringUtil.Split( text , "\t" );
		ret.textIdx_ = 0;
				
		ret.textLay_ = new TextLayout();
		ret.textLay_.SetSize( 172, 60 );
		ret.textLay_.SetSpeed( 3000 );
		ret.textLay_.SetColor( Graphics.GetColorOfRGB( 37, 35, 54 ) );
		ret.textLay_.SetLineSpace( 4 );
		ret.textLay_.SetText( ret.textAry_[ ret.textIdx_ ] );
		
		return ret;
	}
	
	/// <summary>
	/// Outside Jp mode, the four event ids from TYPE_NEW_DISH to TYPE_REFORM ignore arg and insert
	/// a YEN amount from SP_MONEY instead; for example TYPE_REFORM inserts YEN("万円", 35). All other
	/// ids substitute arg.
	/// </summary>
	public static SubForm MakeEvent( string var_event, string arg, int eventMsgId )
	{
		if (Jp()) {
			var_event = StringUtil.Replace( var_event, arg );
		}
		else {
			if ( eventMsgId == TYPE_NEW_DISH || eventMsgId == TYPE_NEW_DISH_INFO
				|| eventMsgId == TYPE_CLERK_LIST || eventMsgId == TYPE_REFORM ) {
				var_event = StringUtil.Replace( var_event, YEN("万円", SP_MONEY[eventMsgId-TYPE_NEW_DISH]) );
			}
			else {
				var_event = StringUtil.Replace( var_event, arg );
			}
		}
		
		// Each tab-separated entry must have the form "id&text"; an entry without "&" fails when
		// cds[1] is read.
		string[]	album = StringUtil.Split( var_event, "\t" );
		
		SubForm		ret = new SubForm();
		
		// eventIds_ and eventTexts_ have the same length, so index i pairs an id with its text.
		ret.eventIds_ = new int[ album.Length ];
		ret.eventTexts_ = new string[ album.Length ];
			
		for ( int i=0; i<album.Length; ++i ) {
			string[]	cds = StringUtil.Split( album[i], "&", false, false, false );
			
			ret.eventIds_[i] = java.lang.JInteger.ParseInt( cds[0] );
			ret.eventTexts_[i] = cds[1];
		}
		
		ret.type_ = TYPE_EVENT;
		ret.x_ = 0;
		ret.y_ = 0;
		ret.select_ = 0;
		
		return ret;
	}
	
	/// <summary>
	/// Substitutes arg into the news text for id, strips every "&lt;po=m&gt;" marker, and takes the
	/// title from newsTitles_ at the same id.
	/// </summary>
	public static SubForm MakeNews( int id, string arg )
	{
		AppData	a = AppData.GetInstance();
		
		string	body = StringUtil.Replace( a.newsTexts_[ id ], arg );
		
		// 画像情報は削除！
		body = StringUtil.Replace( body, "<po=m>", string.Empty );
		
		SubForm	ret = new SubForm();
		
		ret.type_ = TYPE_NEWS;
		ret.x_ = 0;
		ret.y_ = 0;
		ret.select_ = 0;
		
		ret.name_ = a.newsTitles_[ id ];
		ret.text_ = body;
		
		ret.textLay_ = new TextLayout(false, true);
		ret.textLay_.SetSize( 159, 106 );
		ret.textLay_.SetColor( Graphics.GetColorOfRGB( 37, 35, 54 ) );
		ret.textLay_.SetLineSpace( 6 );
		ret.textLay_.SetText( body );
		// Flush runs before GetHeight reads the layout height, which the page count below depends
		// on.
		ret.textLay_.Flush();
		
		ret.page_ = 0;
		// Rows = (height + 6) / 18, then pages = ceil(rows / NEWS_LINES). For example height 102
		// gives 6 rows and 1 page, and height 120 gives 7 rows and 2 pages. A height of 0 gives 0
		// rows and 0 pages.
		ret.pagesNum_ = ( ( (ret.textLay_.GetHeight()+6) / 18 )+(NEWS_LINES-1) ) / NEWS_LINES;
		
		return ret;
	}
}

}
