/*
 * Holds the game's shared application state: one lazily created AppData instance plus static
 * tables for save defaults, sound files, speech-bubble text, popup messages, direction vectors and
 * server endpoints. GetInstance creates the instance and runs Init once. Init sets up the record
 * store, file storage, the encryption key, asset security and the surfaces, then builds the mode
 * forms and seeds EFPOS_DATA. The Cgi* and PhpDlFile methods assemble request URLs from the static
 * strings and Config and send them through Http.Connect. RestorationData copies old save records
 * into the current layout once, guarded by system save slot 16.
 */
using kairo;
using kairo.unity;
using kairo.common;
using kairo.common.cfg;
using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.util;
using java.lang;
using java.util;
using main;
using data;
using game;
using form;
using surface;

namespace main
{
public partial class AppData
{
	public  Vector	popupMessages_		= new Vector();
	/// <summary>
	/// The data tables start as empty arrays rather than null, so a loop over one before its data
	/// is loaded runs zero times instead of throwing.
	/// </summary>
	public data.ChipModel[] commonChipModels_ = new data.ChipModel[0];
	public data.ChipModel[] changeChipModels_ = new data.ChipModel[0];
	public data.ClerkData[] clerkData_ = new data.ClerkData[0];
	public data.Job[] job_ = new data.Job[0];
	public data.Skill[] skill_ = new data.Skill[0];
	public data.Furniture[] furniture_ = new data.Furniture[0];
	public data.FurnitureSet[] furnitureSet_ = new data.FurnitureSet[0];
	public data.Guest[] guest_ = new data.Guest[0];
	public data.Generation[] generation_ = new data.Generation[0];
	public data.Store[] store_ = new data.Store[0];
	public data.Layout[] layout_ = new data.Layout[0];
	public data.Menu[] menu_ = new data.Menu[0];
	public data.Recipe[] recipe_ = new data.Recipe[0];
	public data.Food[] food_ = new data.Food[0];
	public data.FoodSeach[] fs_ = new data.FoodSeach[0];
	public data.ManagePlan[] mplan_ = new data.ManagePlan[0];
	public Vector effect_ = new Vector();
	public Vector effect_subWin_ = new Vector();
	public Vector destructSmokes_ = new Vector();
	/// <summary>
	/// Scratch buffers like this one are allocated once with fixed sizes and reused by the methods
	/// that name them.
	/// </summary>
	private int[] tmpInt4_ = new int[4];
	public data.EventData[] eventData_ = new data.EventData[0];
	public int scriptArgCharacter_ = -1;
	private int[] gameObjectSize_ = new int[1];
	/// <summary>
	/// MakeArray is given the dimensions {1, 200, 10}, so this is 1 × 200 × 10; gameObjectSize_ has
	/// one entry to match the first dimension.
	/// </summary>
	private int[][][] gameObjects_ = JTool.MakeArray<int[][][]>(new int[]{1, 200, 10});
	private int[] screen_pos = new int[2];
	private int[] camera_pos = new int[2];
	private int[] rotatePoint_tmp = new int[2];
	private int[] getEvenlyDivisionArea_tmp_ = new int[2];
	/// <summary>
	/// Fixed room for 100 popup line heights.
	/// </summary>
	private int[] drawPopupMessage_heights = new int[100];
	/// <summary>
	/// Uses the same &lt;co=RRGGBB&gt;…&lt;/co&gt; colour-tag form as PUP_STR.
	/// </summary>
	private string temp_str = "<co=000000></co>";
	private int[] draw_helpMessage_tmp1 = new int[0];

	/// <summary>
	/// Both statics are filled on the first GetInstance call; canvas_ is set inside Init.
	/// </summary>
	private static AppData instance_ = null;
	private static Canvas canvas_ = null;

	/// <summary>
	///   インスタンスを取得する
	/// </summary>
	/// <returns>AppDataインスタンス</returns>
	public static AppData GetInstance()
	{
		// instance_ is assigned before Init runs, so any call inside Init that reaches GetInstance
		// gets this same instance back instead of building a second one and recursing.
		if ( instance_ == null )
		{
			instance_ = new AppData();
			instance_.Init();
		}
		return instance_;
	}

	/// <summary>
	///   初期化
	/// </summary>
	private void Init()
	{
		// Canvas and the platform are fetched before Config.Init, and the store, storage and asset
		// setup below all come after Config.Init.
		canvas_ = Canvas.GetInstance();
		platform_ = Config.GetPlatform();
		Config.Init(IApplication.GetProperty("MIDlet-Jar-URL"));

		//レコードストアのセットアップ
		try
		{
			// Any exception from the record store setup is only logged, and Init carries on with
			// the steps after it.
			RecordStore.SetPreferenceMode(true);
			// A false result from Setup means no store exists yet, so one is created and the
			// first-launch flag is raised.
			if (RecordStore.Setup() == false) {
				RecordStore.CreateRecordStore();
				//初回起動時はtrueとする
				MonkeyForBanhao.IsCreateRecordStoreOK = true;
			}
		}
		catch (System.Exception e)
		{
			Log.Info(e);
		}
		// Registers the second RSFILENAMESS row, the resource file names, with the record store.
		RecordStore.SetResourceFiles(RSFILENAMESS[1]);

				//ストレージのセットアップ
		Storage.Setup(2, 8, "welmelia/restaurant");

		int[] keys = {
			0x00000000,
			0x00000000,
			0x00000000,
			0x00000000,
			0x00000000,
			0x00000000,
			0x00000000,
			0x00000000,
			0x00000000,
			0x00000000,
			0x00000000
		};
		// Each int supplies four bytes, so 11 ints give 11 << 2 = 44 key bytes.
		byte[] encodeKey = new byte[keys.Length << 2];
		for ( int i = 0; i < encodeKey.Length; ++i )
		{
			// Byte i comes from int i >> 2, lowest byte first: (i & 3) << 3 is the shift. For i =
			// 5 that is keys[1] shifted right by 8, which is its second-lowest byte.
			encodeKey[i] = (byte)((keys[i >> 2] >> ((i & 0x03) << 3)) & 0x0ff);
		}
		Encrypter.SetEncryptionKey(encodeKey);

		RecordStore.PreferencesToFile();

		// アセットの読み込みのためセキュリティ コードを登録
		if (Config.DEBUG == true && Config.PTW == false) {
			kairo.unity.io.AssetReader.SetSecurity(null, true);//デバッグ版のみ作動
		}
		else {
			long[] securityCode = {
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L,
				0x00000000L
			};
			kairo.unity.io.AssetReader.SetSecurity(securityCode, true);
		}

		kairo.unity.surface.SurfaceManager.Setup();

		//滲み専用テストに使用する事で、滲みが専用の1ビット矩形で出来てるか確認
		Image _test = null;
		Graphics g   = null;
		// Draws into a 4×4 RGB565 image: a black fill, then a white fill with render mode 1 at
		// 128, then a reset to mode 0. The finally block disposes the graphics context before its
		// image, whether or not drawing throws.
		try {
			//４×４のイメージを最初は黒塗りつぶしで
			_test = Image.CreateImage( 4 , 4 , Image.Format.FORMAT_RGB565 , Image.Filter.FILTER_NONE );
			g  = _test.GetGraphics();
			g.SetColor( Graphics.GetColorOfRGB( 0x00 , 0x00 , 0x00 ) );
			g.FillRect( 0.0f , 0.0f , 4.0f , 4.0f );
			//黒塗りつぶしの上から白を1ビット単位で設定して塗りつぶす
			g.SetRenderMode( 1 , 128 , 128 ); 
			g.SetColor( Graphics.GetColorOfRGB( 0xff , 0xff , 0xff ) );
			g.FillRect( 0.0f , 0.0f , 4.0f , 4.0f );
			//滲みの描画を消す
			g.SetRenderMode( 0 , 0xff  , 0 ); 
			//４ｘ４シアンが矩形描画になってるか確認
			alphaRectPossible_ = false;
		} finally {
			if ( g != null  ) { g.Dispose(false); }
			if ( _test != null ) { _test.Dispose();	 }
		}
		

		// 各モードで使うフォーム
		frmBoot_  = new BootForm();
		frmTitle_ = new TitleForm();
		frmGame_  = new GameForm();
		frmMiniGame_ = new MiniGameForm();

		camera = game.Camera.GetInstance();
		hm  = HumanManager.GetInstance();

		test_ = new Test();

		// Slot 0 is seeded with offset {0, EFF_INCOME_DIS_Y} = {0, 12} and time EFF_INCOME_TIME =
		// 15. Slot 13 gets {0, -30} and 32 with the reverse flag set. The other EFPOS_DATA slots
		// stay null here.
		EFPOS_DATA[0] = test_.Test_v0DataSet(new int[]{0,EFF_INCOME_DIS_Y}, EFF_INCOME_TIME); // 1件目
		EFPOS_DATA[13] = test_.Test_v0DataSet(new int[]{0,-EFF_BONUSICON_DIS_Y}, EFF_BONUSICON_TIME, true); // 逆
	}

	/// <summary>
	/// cgiId indexes CGI: 0 regist, 1 ranking, 2 regist_score, 3 get_score. If URL_CGI has not been
	/// assigned, C# concatenation treats null as empty, so only the relative path is returned.
	/// </summary>
	private string GetCgiUrl(int cgiId) {
		return URL_CGI + CGI[cgiId];
	}

	/// <summary>
	///   リソースファイルのダウンロード
	/// </summary>
	/// <param name="dir">ファイル格納ID</param>
	/// <param name="file">ファイル名</param>
	/// <returns>ダウンロードデータ</returns>
	public byte[][] PhpDlFile(string dir, string file)
	{
		// A null dir leaves out the folder part. Dir "a" with file "b" gives URL_DATA + "a/b.dat";
		// a null dir gives URL_DATA + "b.dat".
		string url = Config.URL_DATA + (dir == null ? "": dir + "/") + file + ".dat";
		return Http.Connect(url, null, false, true);
	}

	/// <summary>
	///   cgi/regist.php のリクエスト
	/// </summary>
	public byte[] CgiRegist(string cm, string r)
	{
		// When registration is off, no request is sent and the reply "1\n100" is built locally.
		// Callers get the same shape as a real response followed by "\n100".
		if (!Config.REGIST_ENABLE) {
			return StringEx.GetBytes("1\n" + 100);
		}
		string url = CgiRegistURL(cm, r);
		byte[] data = Http.Connect(url, null, true);
		return StringEx.GetBytes(JString.New(data) + "\n" + 100);
	}
	public string CgiRegistURL(string cm, string r)
	{
		cm = MakeQuery("&cm=", cm);
		r  = MakeQuery("&r=" , r );

		// Appends the version 100 after URL_REGIST, then the cm and r query parts built by
		// MakeQuery.
		return Config.URL_REGIST + "&ver=" + 100 + cm + r;
	}

	/// <summary>
	///   cgi/regist_score.php のリクエスト
	/// </summary>
	public byte[] CgiRegistScore(string m, string s, string r)
	{
		string url = CgiRegistScoreURL(m, s, r);
		return Http.Connect(url, null, false);
	}
	public string CgiRegistScoreURL(string m, string s, string r)
	{
		m = MakeQuery("&m=", m);
		s = MakeQuery("&s=", s);
		r = MakeQuery("&r=" , r);
		// The parts are appended in the order ver, m, s, r.
		return Config.URL_REGIST_SCORE + "&ver=" + 100 + m + s + r;
	}

	/// <summary>
	///   cgi/get_score.php のリクエスト
	/// </summary>
	public byte[] CgiGetScore(string m)
	{
		string url = CgiGetScoreURL(m);
		return Http.Connect(url, null, false);
	}
	public string CgiGetScoreURL(string m)
	{
		m = MakeQuery("&m=", m);
		return Config.URL_GET_SCORE + "&ver=" + 100 + m;
	}

	/// <summary>
	///   cgi/ranking.php のリクエスト
	/// </summary>
	public byte[] CgiRanking(string m , string r , string p )
	{
		// The ranking URL is built by CgiRankingURL, and the request is sent the same way as for
		// the score calls.
		string url = CgiRankingURL(m , r , p );
		return Http.Connect(url, null, false);
	}


	public AppData(){}
	// バージョンナンバー
	public static readonly int[] APPLI_VERSION_RESOURCE = {
		// 012 (VFI)
		0x00, 0x01, 0x01, 0x02, 0x02, 0x03, 0x03, 0x04, 
		0x05, 0x05, 0x06, 0x06, 0x06 
	};

	/// <summary>
	/// This must stay above CGI. Static initializers in one file run in text order, and CGI reads
	/// this value while it is built. The uid pair depends on whether Config.APPLI_TYPE is 0.
	/// </summary>
	public static string CGI_COMMON_QUERY = ( Config.APPLI_TYPE == 0 ? "uid=NULLGWDOCOMO" : "uid=1&sid=PL91" );

	public static string URL			= null;
	public static string HOST 			= null;
	public static string URL_CGI 		= null;
	public static string URL_DAT 		= null;
	public static string SITE_URL		= null;
	public static string VERSIONUP_URL	= null;
	
	/// CGI転送先URL (CGI_...)
	public static string[] CGI = {
		"regist.php?" + CGI_COMMON_QUERY + "&pid=" + 43 + "&ver=" + 100 ,
		"ranking.php?" + CGI_COMMON_QUERY + "&pid=" + 43 + "&ver=" + 100 ,
		"regist_score.php?" + CGI_COMMON_QUERY + "&pid=" + 43 + "&ver=" + 100 ,
		"get_score.php?" + CGI_COMMON_QUERY + "&pid=" + 43 + "&ver=" + 100
	};


	/// <summary>
	/// Parallel to dateFileHead_: both have six entries in the same order.
	/// </summary>
	public static string[] strDatFileName_ ={
		"data1" , "data2" , "data3" , "data4" , "data5" , "data6"
	};
	public static int[] dateFileHead_ ={
		0 , 2 , 3 , 4 , 6 , 12
	};

	/// リソースファイルリスト(RSFILENAMESS_...)
	public readonly static string[][] RSFILENAMESS ={
	// システム用レコードストアファイル
			new string[]{"system", "save1", "save2"},
	// リソースファイル
			new string[]{"test", "human", "xls" , "common" , "map" , "guestBody" , "title" , "furniture" , "chip_com" , "article" , "minigame" , "area" , "chip_change" , "sound"}
	};

	/// ###################################
	/// ############__サウンド関係___############
	/// ###################################
	/// サウンドタイプ(SOUND_TYPE_...)
	public readonly static string[][] SOUND_FILENAME ={
	  new string[]{
        	"restaurant_title1.mld" ,// BGM タイトル 
			"restaurant_main1.mld" ,	// SE_ロビーBGM
			"restaurant_main2.mld" ,	// SE_経営ページBGM
			"restaurant_kakutoku.mld" ,	// SE_確率演出
			"ukiuki.mld"	// SE_遷移、ランキング
	  },new string[]{        	
			"restaurant_open.mld" ,		// SE_開店
			"restaurant_kanashimi.mld" ,	// SE_雰囲気悪化
			"restaurant_levelUp.mld" ,	// SE_レベルアップ
			"restaurant_moneySE1.mld" ,	// SE_金貨獲得金、パーツ組立
			"restaurant_moneySE2.mld" ,	// SE_銀貨獲得金
			"restaurant_yorokobi.mld" ,	// SE_雰囲気上昇
			"restaurant_close.mld" ,	// SE_閉店
			"restaurant_fanfale.mld" ,	// SE_数量限定メニュー成立
			"se_00_kiran1.mld" ,	// SE_項目タップ
			"se_03_miss.mld" ,	// SE_確定時NG出たら
			"se_06_decide.mld" ,	// SE_汎用確定音
			"se_09_bu.mld"	// SE_ボツ音
	  }
	};
	/// サウンドタイプ(SOUND_TYPE_...)
	public static readonly int[] BGM = {
		0,1,2,3,4
	};
	/// <summary>
	/// Each value is a flat sound id, one past the end of the first SOUND_FILENAME group and
	/// onward.
	/// </summary>
	public static readonly int[] SE = {	
		5,6,7,8,9,10,11,12,13,14,15,16
	};

	/// <summary>
	/// Soft-key label table; index 0 and the last two entries are empty.
	/// </summary>
	public static readonly string[] softLabels_ ={
		"" , "終了" , "戻る" , "セーブ" , "メニュー" , "ｻｲﾄ" , "ヒント" , "切替" , "外す" , 
		"説明" , "マップ" , "撤去" , "降参" , "ｷｬﾝｾﾙ" , "能力" , "予想" , "購入" , 
		"転職" , "評価" , "ﾚｼﾋﾟ" , "ｽﾄｯｸ" , "" , ""		 
	};
	/// システムセーブ用初期値(defSysSave_...)
	public readonly static Property[] defSysSaveP_ ={
	};
	/// <summary>
	/// The seventeenth value, index 16, has no label. RestorationData reads it as its "already
	/// restored" flag, so it starts at 0.
	/// </summary>
	public readonly static int[] defSysSaveI_ ={
		100,			// SYS_VOLUME_BGM
		0,	/** @deprecated */	// SYS_VOLUME_SE
		0,			// SYS_FPS_LEVEL
		3,			// SYS_SPEED_LEVEL
		3,			// SYS_SPEED
		0,			// SYS_SPEED_SKIP
		-1,			// SYS_ROOM
		-1,			// SYS_ROOM2
		0,			// SYS_MAX_PLAYER
		0,			// SYS_CHANGE_ADVICE
		0,	/** @deprecated */	// SYS_ADVICE_LEVEL
		-1,	/** @deprecated */	// SYS_FLYER
		-1,	/** @deprecated */	// SYS_FLYER,
		-1,	/** @deprecated */	// SYS_FLYER,
		0,	/** @deprecated */	// SYS_AUTO_START
		1,	// SYS_FIRST_FLAG
		0
	};
	/// <summary>
	/// Four longs; RestorationData fills them from the 32 bytes at offset 104 of the old CONFIGDATA
	/// record.
	/// </summary>
	public readonly static long[] defSysSaveL_ ={
		//UNLOCK_NUM
		0 , 0 , 0 , 0
	};
	/// <summary>
	/// Twelve strings; RestorationData reads twelve 64-byte fields for them and reorders them
	/// through idIndex.
	/// </summary>
	public readonly static string[] defSysSaveS_ ={
		"記録がありません"	//RECORD1
	,	"記録がありません"	//RECORD2
	,	""		//RECORD3
	,	""		//RECORD4
	,	"5000"	//ONLINE_SCORE1_1
	,	"5000"	//ONLINE_SCORE1_2
	,	""		//ONLINE_SCORE1_3
	,	""		//ONLINE_SCORE2
	,	"5000"	//ONLINE_SCORE2_1
	,	"5000"	//ONLINE_SCORE2_2
	,	""		//ONLINE_SCORE2_3
	,	""		//ONLINE_SCORE3
	};
	/// <summary>
	/// Four binary slots; RestorationData reads four sizes for them.
	/// </summary>
	public readonly static byte[][] defSysSaveB_ ={
			new byte[0],
			new byte[0],
			new byte[0],
			new byte[0]
	};

	/// 店舗セーブ用初期値(defSave_...)
	public readonly static Property[] defSaveP_ ={
			new Property()	// SAVEKEY_EVENT
	};
	/// <summary>
	/// Seventeen ints, matching the seventeen that RestorationData reads from each old SAVEDATA
	/// record. It forces index 16 to 1.
	/// </summary>
	public readonly static int[] defSaveI_ ={
			0,	// SAVEKEY_DAY
			0,	// SAVEKEY_HOUR
			3,	// SAVEKEY_NUM_MPLAN
			0,	// SAVEKEY_CNT_PRENT
			0,	// SAVEKEY_CNT_FK_ID
			0,	// SAVEKEY_CNT_FK_TIME
			0,	// SAVEKEY_EVENT_STOP_NOT
			0,	// SAVEKEY_LEVEL_CHECHK_NOT
			0xff,	// SAVEKEY_NUM_CLERK
			-1,	// SAVEKEY_EFFECT_BONUS
			0,	// SAVEKEY_PREGNANTCOUNT
			0,	// SAVEKEY_ATEREI_ID
			1,	// SAVEKEY_FIRST_FLG
			0,	// SAVEKEY_FOOD_MESSAGE_FLG
			0,	// SAVEKEY_IMPORTANT_LEVEL
			0,	// SAVEKEY_INCREASE_COUNT
			0	// SAVEKEY_FOODMESSAGE_CELENDER_FIRST_FLAG
	};
	/// <summary>
	/// Three longs, matching the 24 bytes (3 × 8) that RestorationData reads from offset 1552 of
	/// each old save.
	/// </summary>
	public readonly static long[] defSaveL_ ={
            500000,	// SAVELNG_MONEY
            0,	// SAVELNG_GOLD
            20     // SAVELNG_FAME
	};
	public readonly static string[] defSaveS_ ={""};
	/// <summary>
	/// Nineteen slots, matching the nineteen binary sizes that RestorationData reads for each old
	/// save.
	/// </summary>
	public readonly static byte[][] defSaveB_ ={
			new byte[0],									//SAVEBIN_MAP
			new byte[0],									//SAVEBIN_PLAN
			new byte[0],									//SAVEBIN_CHIP
			new byte[0],								//SAVEBIN_FOOD
			new byte[0],						//SAVEBIN_FOOD_KIND
			new byte[0],									//SAVEBIN_SWFS
			new byte[0],											//SAVEBIN_SKILL
			new byte[0],	//SAVEBIN_FKCNT  //SAVEBIN_ALIVE
			new byte[0],									//SAVEBIN_Gairan
			new byte[0],										//SAVEBIN_BUSINESS
			new byte[0],									//SAVEBIN_CLERK
			new byte[0],											//SAVEBIN_TEST
			new byte[0],											//SAVEBIN_TEST2
			new byte[0],									//SAVEBIN_MENU
			new byte[0],											//SAVEBIN_DATE
			new byte[0],									//SAVEBIN_LIST
			new byte[0],												//SAVEBIN_TIMES
			new byte[0],												//SAVEBIN_TIMES
			new byte[0]		 											//SAVEBIN_TIMES

	};
/// ゲームスピードの一日の秒数[dayTime]
	public static int DAY_SECOND1 = 3* 60;
	/// <summary>
	/// Together with DAY_SECOND1 (3 × 60 = 180), these are the four speed settings as seconds per
	/// day.
	/// </summary>
	public static int DAY_SECOND2 = 100;
	public static int DAY_SECOND3 = 40;
	public static int DAY_SECOND4 = 90;
/// ゲームスピードへと一日の秒数から移る為のフレーム時間[frmTime]
/// [10800/秒]の計算に使用する
	public static int FRAME_TIME1 = (10800 / (DAY_SECOND1* 20) );
	/// <summary>
	/// Integer division truncates. Speed 1: 10800 / (180 × 20) = 3. Here 10800 / 2000 = 5.4, giving
	/// 5. Speed 3: 10800 / 800 = 13.5, giving 13. Speed 4: 10800 / 1800 = 6.
	/// </summary>
	public static int FRAME_TIME2 = (10800 / (DAY_SECOND2* 20) );
	public static int FRAME_TIME3 = (10800 / (DAY_SECOND3* 20) );
	public static int FRAME_TIME4 = (10800 / (DAY_SECOND4* 20) );
	
	/// <summary>
	/// Static, so every reference to maps_ shares the same three slots; GetMaps hands out this
	/// array itself.
	/// </summary>
	public static game.Map[] maps_ = new game.Map[3];
	
	/** エフェクト個別初期値（開発者パラメータ暫定値）*/
	public static int[][][] EFPOS_DATA = new int[20][][];
	// 収入表示の初期Y位置
	public static int EFF_INCOME_DIS_INIY	= 35;
	// 吹き出しの初期Y位置
	public static int EFF_HUMANFUKIDASHI_INIY	= 45;
	// ボーナスアイコンの初期Y位置
	public static int EFF_BONUSICON_INIY	= 10;

	// 収入表示露出量
	public static int EFF_INCOME_DIS_Y	= 12;
	// ボーナスアイコン露出量
	public static int EFF_BONUSICON_DIS_Y	= 30;

	// 収入表示表示時間
	public static int EFF_INCOME_TIME	= 15;
	// ボーナスアイコン空白時間
	public static int EFF_BONUSICON_TIME	= 32;
	// ボーナスアイコン表示時間
	public static int EFF_BONUSICON_TIME2	= 32;


	// 上がるDIRECT
	public readonly static int[][] DIRECT1 ={
		new int[]{0, -1 }, new int[]{1, 0}, new int[]{0, 1}, new int[]{-1, 0}
	};
	// 左上DIRECT
	public readonly static int[][] DIRECT2 ={
		new int[]{1, 0}, new int[]{0, 1 }, new int[]{-1, 0}, new int[]{0, -1 }
	};
	// 左右（上下）優先
	public readonly static int[][] DIRECT3 ={
		new int[]{0, 1 }, new int[]{0, -1}, new int[]{1, 0}, new int[]{-1, 0}
	};
	
	//吹き出し判定用
	public static int FLG_FUKIDASHI_DISP	= 1;
	//入銀填補フラグ用
	public static int FLG_NYUUKIN	= 1;
	//買い物かご描画用
	public static int FLG_SHOPPING_BAG	= 1;
	
	// ****************
	// 移動探索デバッグ
	public static int 	NUM_MOVESEARCH	= 0;
	/// <summary>
	/// Debug counters for move searching.
	/// </summary>
	public static long 	TIME_MOVESEARCH	= 0L;
	public static int 	ROOPCNT_MOVESEARCH	= 0;

	// *** ※定義バグ回避用 ***
	// 2枚目の20(inSeat_obstacle_uvh_2_on_1)を使う場合に1に設定する
	// 通常時：0
	// ※ （触りたくなるので）デバッグ機能の最後に置く
	public static	bool flg_bugIndex2on1 = false; // ※
	// *** ※※ ***

	/// ふきだしメッセージ 
	public readonly static string[][] fukiMessage ={
	// 食事
		new string[]{"うまい" , "おいしい!" , "むしゃむしゃ" , "もぐもぐ" , "おぉ" , "うーん" , 
			"たまらん" , "感動した!" , "ふむふむ"},
	// 食事途中退席
		new string[]{"しつれい"},
	// 食事後暇
		new string[]{"なるほど!" , "うむ" , "なんと!" , "おお!" , "すごい!" , "ｶﾞｯﾃﾞﾑ" , "ﾅﾝﾃｺｯﾀｲ"},
	// 行列
		new string[]{"わくわく" , "楽しみ" , "まだかな" , "そろそろかな" , "ドキドキ"},
	// 会計（店員を呼ぶ）
		new string[]{"注文!" , "店員さん!" , "お水下さい"},
	// メニューを読む
		new string[]{"これ!" , "これ" , "これと" , "それと" , "あれと" , "悩むなぁ" , "おいしそう"},
	// 入店，会計後（退店）
		new string[]{"わくわく" , "楽しみ" , "まだかな" , "ドキドキ"},
	// 会計済みで発言
		new string[]{"明日こよう" , "惜しかった" , "また来よう"},
	// 四季（春）
		new string[]{"おっ" , "ここだ" , "おなかへった" , "春だなぁ"},
	// 四季（夏）
		new string[]{"おっ" , "入ろう" , "おなかへった" , "暑いなぁ"},
	// 四季（秋）
		new string[]{"おっ" , "ステキ" , "おなかへった"},
	// 四季（冬）
		new string[]{"おっ" , "おなかへった" , "寒いなぁ"},
	// 座った
		new string[]{"よっこいしょ" , "よいしょ" , "ふー" , "楽しみだ"},
	// 料理を持ってきた
		new string[]{"いただきます" , "おいしそう" , "わー！" , "いいね"},
	// 満腹になりました
		new string[]{"よかった" , "また来よう" , "いい店だね" , "満足" , "満腹" , "おなか一杯"},
	// 満席で退店
		new string[]{"あれれ" , "あらら" , "帰ろう" , "なにごと!?"},
	// おかわり
		new string[]{"おかわり!!"},
	// 料理製作 考え中
		new string[]{"うーん" , "・・・。" , "なやむなぁ" , "どうしよう" , "えーと" , "どうかな…"},
	// 盛り付け
		new string[]{"こうかな" , "おっと" , "こうだ！" , "これか"},
	// 完成（料理製作終了）
		new string[]{"そうか!" , "閃いた!" , "よし!" , "いい感じ" , "フッ！" , "ニヤリ"},
	// 料理製作開始
		new string[]{"頑張るぞ" , "始めよう"},
	// 時間で帰る
		new string[]{"朝だ…", "時間だ･･･" , "帰ろう"},
	// クエスト達成
		new string[]{"完成!"},
	// 料理失敗
		new string[]{"ｱｳﾁｯ!?", "黒こげ…", "しまった", "ﾅﾝﾃｺｯﾀ"},
	// オープン
		new string[]{"ｷｮﾛｷｮﾛ" , "いらっしゃいませ" , "ようこそ" , "こんにちは" , "まいど" , "おいでませ"},
	// オープン前挨拶
		new string[]{"おはよう" , "よろしくね" , "がんばろう" , "がんばるぞ" , "ねむいなぁ"},
	// クローズ中or開店準備中
		new string[]{"もうすぐ開店" , "よいしょ" , "準備中･･"},
	// 出勤￪開店
		new string[]{"よし"	,"がんばるぞ" , "開店だ"},
	// 退勤
		new string[]{"閉店だ" , "お疲れ様"},
	// 料理完成報告1
		new string[]{"はーい" , "はい ただいま" , "はい！" , "伺います！"},
	// 料理完成報告2
		new string[]{"お待たせです" , "どうぞ" , "お待たせ"},
	// 仕込み中
		new string[]{"♪" , "仕込み中･･･" , "ルルル"},
	// 料理開始
		new string[]{"はい！" , "よしきた" , "調理開始♪"},
	// 料理終了
		new string[]{"できました" , "できた" , "お待たせです"}
	};
	
	
	
	/// <summary>
	/// The same phrases as fukiMessage in the same order, flattened into one list.
	/// </summary>
	public readonly static string[] fukiMessageDebug ={
	// 食事
		"うまい" , "おいしい!" , "むしゃむしゃ" , "もぐもぐ" , "おぉ" , "うーん" , 
		"たまらん" , "感動した!" , "ふむふむ" , 
	// 食事途中退席
		"しつれい" , 
	// 食事後暇
		"なるほど!" , "うむ" , "なんと!" , "おお!" , "すごい!" , "ｶﾞｯﾃﾞﾑ" , "ﾅﾝﾃｺｯﾀｲ" , 
	// 行列
		"わくわく" , "楽しみ" , "まだかな" , "そろそろかな" , "ドキドキ" , 
	// 会計（店員を呼ぶ）
		"注文!" , "店員さん!" , "お水下さい" , 
	// メニューを読む
		"これ!" , "これ" , "これと" , "それと" , "あれと" , "悩むなぁ" , "おいしそう" , 
	// 入店，会計後（退店）
		"わくわく" , "楽しみ" , "まだかな" , "ドキドキ" , 
	// 会計済みで発言
		"明日こよう" , "惜しかった" , "また来よう" , 
	// 四季（春）
		"おっ" , "ここだ" , "おなかへった" , "春だなぁ" , 
	// 四季（夏）
		"おっ" , "入ろう" , "おなかへった" , "暑いなぁ" , 
	// 四季（秋）
		"おっ" , "ステキ" , "おなかへった" , 
	// 四季（冬）
		"おっ" , "おなかへった" , "寒いなぁ" , 
	// 座った
		"よっこいしょ" , "よいしょ" , "ふー" , "楽しみだ" , 
	// 料理を持ってきた
		"いただきます" , "おいしそう" , "わー！" , "いいね" , 
	// 満腹になりました
		"よかった" , "また来よう" , "いい店だね" , "満足" , "満腹" , "おなか一杯" , 
	// 満席で退店
		"あれれ" , "あらら" , "帰ろう" , "なにごと!?" , 
	// おかわり
		"おかわり!!" , 
	// 料理製作 考え中
		"うーん" , "・・・。" , "なやむなぁ" , "どうしよう" , "えーと" , "どうかな…" , 
	// 盛り付け
		"こうかな" , "おっと" , "こうだ！" , "これか" , 
	// 完成（料理製作終了）
		"そうか!" , "閃いた!" , "よし!" , "いい感じ" , "フッ！" , "ニヤリ" , 
	// 料理製作開始
		"頑張るぞ" , "始めよう" , 
	// 時間で帰る
		"朝だ…" , "時間だ･･･" , "帰ろう" , 
	// クエスト達成
		"完成!" , 
	// 料理失敗
		"ｱｳﾁｯ!?" , "黒こげ…" , "しまった" , "ﾅﾝﾃｺｯﾀ" , 
	// オープン
		"ｷｮﾛｷｮﾛ" , "いらっしゃいませ" , "ようこそ" , "こんにちは" , "まいど" , "おいでませ" , 
	// オープン前挨拶
		"おはよう" , "よろしくね" , "がんばろう" , "がんばるぞ" , "ねむいなぁ" , 
	// クローズ中or開店準備中
		"もうすぐ開店" , "よいしょ" , "準備中･･" , 
	// 出勤￪開店
		"よし"	,"がんばるぞ" , "開店だ" , 
	// 退勤
		"閉店だ" , "お疲れ様" , 
	// 料理完成報告1
		"はーい" , "はい ただいま" , "はい！" , "伺います！" , 
	// 料理完成報告2
		"お待たせです" , "どうぞ" , "お待たせ" , 
	// 仕込み中
		"♪" , "仕込み中･･･" , "ルルル" , 
	// 料理開始
		"はい！" , "よしきた" , "調理開始♪" , 
	// 料理終了
		"できました" , "できた" , "お待たせです" 
	};
	
	/// <summary>
	/// Computed from fukiMessageDebug, which is declared above, so the static initializer sees the
	/// filled array.
	/// </summary>
	public static int FUKIDASHI_MAX = fukiMessageDebug.Length;
	/// <summary>
	/// &lt;n&gt; marks a numbered argument and &lt;co=RRGGBB&gt;…&lt;/co&gt; colours text. The
	/// table is indexed together with PUP_WAIT.
	/// </summary>
	public readonly static string[] PUP_STR ={
		/* 0 */ "<0>さん<co=0064FF><1></co>習得", 	
		/* 1 */ "<0>号店 <1>さんLv<2>にｱｯﾌﾟ", 	
		/* 2 */ "<0>さん <1>号店ｷｯﾁﾝに配属", 	
		/* 3 */ "<0>さん <1>号店ﾎｰﾙに配属", 	
		/* 4 */ "<0>さん 控室へ移動", 	
		/* 5 */ "計画書 <co=0064FF><0></co> を追加", 	
		/* 6 */ "仕入れ費<0> 支払いました", 
		/* 7 */ "<co=0064FF>食材購入</co>が可能になりました。", 
		/* 8 */ "<co=FF6419>ｷｯﾁﾝに誰もいません。</co>", 
		/* 9 */ "<co=FF6419>ﾎｰﾙに誰もいません。</co>", 
		/* 10 */ "<co=FF6419>ﾒﾆｭｰがセットされていません。</co>", 
		/* 11 */ "ﾊﾟﾝﾌﾟｷﾝ商会が食材を入荷しました", 
		/* 12 */ "<co=0064FF>ﾒﾆｭｰ開発</co>が可能になりました。", 
		/* 13 */ "<0>を手に入れました", 
		/* 14 */ "<0>を手に入れました", 
		/* 15 */ "食材<0>を<1>個獲得", 
		/* 16 */ "食材<0>を獲得", 
		/* 17 */ "<0> 販売ﾙｰﾄが増えました", 
		/* 18 */ "増築可能回数が1ｱｯﾌﾟしました", 
		/* 19 */ "<0> ﾒﾆｭｰ開発でEXP<co=FF6419><1></co>GET!" 
	};
	/// <summary>
	/// One wait per PUP_STR entry. Only entries 7 and 12 (20) and 19 (10) are nonzero.
	/// </summary>
	public readonly static int[] PUP_WAIT ={ 
			  0, /* 0 */ 		
					0, /* 1 */ 		
					0, /* 2 */ 		
					0, /* 3 */ 		
					0, /* 4 */ 		
					0, /* 5 */ 		
					0, /* 6 */ 
					20, /* 7 */ 
					0, /* 8 */  	
					0, /* 9 */  	
					0, /* 10 */
					0,/* 11 */ 	
					20, /* 12 */ 	
					0,	/* 13 */ 	
					0,/* 14 */ 		
					0, /* 15 */ 	
					0, /* 16 */ 	
					0, /* 17 */ 	
					0, /* 18 */ 	
					10 /* 19 */	
	};

	/// <summary>
	/// Migrates old-format records into the current save layout. Slot 16 of the system save ints is
	/// set at the end even after a failure, so the migration runs at most once.
	/// </summary>
	public void RestorationData() {
		Log.Info("[ 復旧処理確認 ]", null);
		if ( sysSave_.ints[16] != 0) {
			Log.Info("[ 復旧済み ]", null);
			return;
		}
		
		Log.Info("[ 復旧処理開始 ]", null);
		// Old save slot i is written to record id configStoreid[i]: 0→3, 1→1, 2→4, 3→2.
		int[] configStoreid = {0x0003, 0x0001, 0x0004, 0x0002};
		try {
			// --- CONFIG ---
			for (int i = 0 ; i < 1 ; ++i) {
				byte[] config = RecordUtil.GetOldSave("CONFIGDATA");
				if (config == null || config.Length == 0) { continue; }
				InitSystemSaveData();
				int ARY_UP = 0;
				// Old int position j goes to new slot intIndex[j]. For example, old position 6
				// lands in slot 0x00b, and old position 7 lands in slot 6.
				int[] intIndex = new int[]{0x000, 0x001, 0x002, 0x003, 0x004, 0x005, 0x00b, 0x006, 0x00c, 0x007, 0x008, 0x009, 0x00a, 0x00d, 0x00e, 0x00f};
				byte[] tmp1 = new byte[64];
				JSystem.Arraycopy(config, 40 , tmp1, 0, 64);
				ARY_UP = sysSave_.ints.Length;

				// tmp1 holds only 16 ints (64 bytes from offset 40), so the copy is capped at 16
				// even if the current array is longer.
				if (ARY_UP > 16) { ARY_UP = 16; } // 増やさない 
				byte[] tmp2 = new byte[4];
				for (int j = 0 ; j < ARY_UP ; ++j) {
					JSystem.Arraycopy(tmp1, 4 * j, tmp2, 0, 4);
					int id = intIndex[j]; // 順番設定
					sysSave_.ints[id] = EncodeUtil.ByteAryToInt(tmp2, false); // 書き込み
				}
				// 店の回し方を修正
				sysSave_.ints[8] = ( (sysSave_.ints[8] < 0x02 ) ? 0x00 : 0x01 ); 
				
				for (int j = 0 ; j < sysSave_.ints.Length ; ++j) {
					Log.Info("sysSave_.ints[" + j +"]"+ sysSave_.ints[j], null);
				}
				
				// The old CONFIGDATA layout is fixed: ints at offset 40 (64 bytes), longs at 104
				// (32), strings at 136 (12 × 64 = 768), and binary sizes at 904 (16).
				byte[] tmp3 = new byte[32];
				JSystem.Arraycopy(config, 104, tmp3, 0, 32);
				byte[] tmp4 = new byte[8];
				
				for (int j = 0 ; j < sysSave_.lngs.Length ; ++j) {
					JSystem.Arraycopy(tmp3, 8 * j , tmp4 , 0 , 8);
					sysSave_.lngs[j] = EncodeUtil.ByteAryToLong(tmp4, false);
					Log.Info("sysSave_.lngs[" + j +"]"+ sysSave_.lngs[j], null);
				}
				
				int[] idIndex = new int[]{0x000, 0x001, 0x006, 0x002, 0x007, 0x003, 0x008, 0x004, 0x009, 0x005, 0x00a, 0x00b};
				byte[] tmp5 = new byte[64 * 12];
				JSystem.Arraycopy(config, 136, tmp5, 0, 64 * 12);
				
				byte[] tmp6 = new byte[64];
				for (int j = 0 ; j < sysSave_.strs.Length ; ++j) {
					JSystem.Arraycopy(tmp5, 64 * j, tmp6, 0, 64);
					int id = idIndex[j];
					// The whole 64-byte field is decoded, so any padding bytes become characters
					// of the string.
					sysSave_.strs[id] = System.Text.Encoding.UTF8.GetString(tmp6);
				}
				
				for (int j = 0 ; j < sysSave_.strs.Length ; ++j) {
					Log.Info("sysSave_.strs[" + j +"]"+ sysSave_.strs[j], null);
				}
				byte[] tmp7 = new byte[2 * 8];
				JSystem.Arraycopy(config, 904, tmp7, 0, 2 * 8);
				
				int[] tmp8 = new int[4];
				byte[] tmp9 = new byte[4];
				for (int j = 0 ; j < 4 ; ++j) {
					JSystem.Arraycopy(tmp7, 4 * j, tmp9, 0, 4);
					tmp8[j] = EncodeUtil.ByteAryToInt(tmp9, false);
					Log.Info("binSize[" + j + "]" + tmp8[j], null);
				}
				
				for (int j = 0 ; j < 4 ; ++j) {
					// Each system binary is sized from its stored length. Its bytes come from a
					// fixed offset (bin 0 at 1944, bin 1 at 1176, bin 2 at 2772, bin 3 at 3140). A
					// record too short for any copy throws into the catch below.
					sysSave_.bins[j] = new byte[tmp8[j]];
				}
				
				int n = 0;
				JSystem.Arraycopy(config, 1944, sysSave_.bins[n], 0, tmp8[n]);
				n = 1;
				JSystem.Arraycopy(config, 1176, sysSave_.bins[n], 0, tmp8[n]);
				n = 2;
				JSystem.Arraycopy(config, 2772, sysSave_.bins[n], 0, tmp8[n]);
				n = 3;
				JSystem.Arraycopy(config, 3140, sysSave_.bins[n], 0, tmp8[n]);
				
				// Writes the system save at this point, before the store saves are migrated.
				SaveSystem();
				
			}
			
			// --- セーブ(チェックサムは正しくない) ---
			for (int i = 0 ; i < 4 ; ++i) {
				int id = configStoreid[i];
				
				byte[] save = RecordUtil.GetOldSave("SAVEDATA" + i);
				byte[] bins = RecordUtil.GetOldSave("SAVEBINS" + i);
				
				int savesize = 0;
				int binssize = 0;
				if (save != null) { savesize = save.Length; }
				if (bins != null) { binssize = bins.Length; }
				Log.Info("--- OLD_DATA[" + i + "]\t" + savesize + "/" + binssize + " ---", null);
				
				// A slot is skipped when either of its two old records is absent or empty.
				if (save == null || save.Length == 0) { continue; }
				if (bins == null || bins.Length == 0) { continue; }
				
				int[] saveints = new int[17];
				byte[] tmp1 = new byte[4 * saveints.Length];
				// The old SAVEDATA layout is chained by size. Ints are at 76 (17 × 4 = 68 bytes).
				// Events are at 144 (352 × 4 = 1408), which ends at 1552 where the longs start.
				// Longs take 24 bytes, up to 1576, where the string starts. The string takes 64
				// bytes, up to 1640, where the nineteen sizes start.
				JSystem.Arraycopy(save, 76, tmp1, 0, 4 * saveints.Length);
				byte[] tmp2 = new byte[4];
				for (int j = 0 ; j < saveints.Length ; ++j) {
					JSystem.Arraycopy(tmp1, 4 * j, tmp2, 0, 4);
					saveints[j] = EncodeUtil.ByteAryToInt(tmp2, false);
				}
				// Index 16 is forced to 1 in every migrated save, whatever the old record held.
				saveints[16] = 1;
				
				for (int j = 0 ; j < saveints.Length ; ++j) {
					Log.Info("ints[" + j +"]"+ saveints[j], null);
				}
				
			    int[] keyevents = new int[352];
				// 352 * 4 bytes = 1408
				byte[] tmp3 = new byte[1408];
				JSystem.Arraycopy(save, 144, tmp3, 0, 1408);
				// 352
				byte[] tmp4 = new byte[4];
				for (int j = 0 ; j < 352 ; ++j) {
					JSystem.Arraycopy(tmp3, 4 * j, tmp4, 0, 4);
					keyevents[j] = EncodeUtil.ByteAryToInt(tmp4, false);
					Log.Info("eventNum[" + j +"]"+ keyevents[j], null);
				}
				
				long[] savelngs  = new long[3];
				// lngs: 3*8=24
				byte[] tmp5 = new byte[24];
				JSystem.Arraycopy(save, 1552, tmp5, 0, 24);
				
				byte[] tmp6 = new byte[8];
				for (int j = 0 ; j < savelngs.Length ; ++j) {
					JSystem.Arraycopy(tmp5, 8 * j , tmp6 , 0 , 8);
					savelngs[j] = EncodeUtil.ByteAryToLong(tmp6, false);
					Log.Info("lngs[" + j +"]"+ savelngs[j], null);
				}
				
				string[] savestrs = new string[1];
				// 1*64
				byte[] tmp7 = new byte[64];
				JSystem.Arraycopy(save, 1576, tmp7, 0, 64);
				
				byte[] tmp8 = new byte[64];
				for (int j = 0 ; j < savestrs.Length ; ++j) {
					JSystem.Arraycopy(tmp7, 64 * j, tmp8, 0, 64);
					savestrs[j] = System.Text.Encoding.UTF8.GetString(tmp8);
					Log.Info("strs[" + j + "]" + savestrs[j], null);
				}

				byte[][] binss = new byte[19][];
				// 100 bytes are copied, but only the first 76 (19 × 4) are read as sizes.
				byte[] tmp9 = new byte[100];
				JSystem.Arraycopy(save, 1640, tmp9, 0, 100);
				
				int[] binsize = new int[binss.Length];
				byte[] tmp10 = new byte[4];
				for (int j = 0 ; j < binss.Length ; ++j) {
					JSystem.Arraycopy(tmp9, 4 * j, tmp10, 0, 4);
					binsize[j] = EncodeUtil.ByteAryToInt(tmp10, false);
					Log.Info("binSize[" + j + "]" + binsize[j], null);
				}
				
				// The binaries sit back to back in the SAVEBINS record. With sizes 10 and 20, bin
				// 0 is bytes 0–9 and bin 1 is bytes 10–29.
				int offset = 0; // オフセット
				for (int j = 0 ; j < binss.Length ; ++j) {
					int size = binsize[j];
					binss[j] = new byte[size];
					JSystem.Arraycopy(bins, offset, binss[j], 0, size);
					offset += binsize[j];
					Log.Info("bins[" + j + "]" + binss[j].Length, null);
					
					// The byte dump is logged only when at least 16 bytes exist, so the fixed
					// indexes 0–15 are always in range.
					if (binss[j].Length >= 16) {
						Log.Info("\t\t" + binss[j][0] + "," + binss[j][1] + "," + binss[j][2] + "," + binss[j][3] + "," + binss[j][4] + "," + binss[j][5] + "," + binss[j][6] + "," + binss[j][7] + "," + binss[j][8] + "," + binss[j][9] + "," + binss[j][10] + "," + binss[j][11] + "," + binss[j][12] + "," + binss[j][13] + "," + binss[j][14] + "," + binss[j][15], null);
					}
				}
				
				Log.Info("new Property", null);
				// Builds the save from the defSaveP_ template and the decoded arrays. The 352
				// event ints then replace the ints of the first sub-property.
				Property save_p = new Property(defSaveP_, saveints, savelngs, savestrs, binss);
				save_p.pros[0].ints = keyevents; // 特殊キーの書き込み
				// Each migrated save is written into record store 0 at its mapped id, and the
				// store is closed before the next slot.
				RecordStore store = RecordStore.OpenRecordStore(0);
				store.WriteRecord(id, save_p.ToByteArray());
				store.CloseRecordStore();
				Log.Info("CloseRecordStore()", null);
				
			}
			Log.Info("RestorationData[OK]", null);
		} catch(System.Exception e) {
			Log.Info(e.StackTrace, null);
			// On any failure the system save is reset to defaults. Store records already written
			// before the failure stay as written.
			InitSystemSaveData();
		}
		
		Log.Info("[ 復旧処理終了 ]", null);
		// フラグOn
		sysSave_.ints[16] = 1;
		SaveSystem();

	}

	// ***********************
	// 店舗数抽象化に向けて
	public void SetNowStoreIndex(int nowStore_index)
	{
		// The index is stored as given; GetNowStoreIndex returns it unchanged.
		NOWSTORE_INDEX = nowStore_index;
	}

	public int GetNowStoreIndex()
	{
		return NOWSTORE_INDEX;
	}

	// ここにマップ設定
	public game.Map[] GetMaps()
	{
		// Returns the shared static array itself, not a copy, so a caller that writes an element
		// changes the maps for everyone.
		return maps_;
	}
}
}
