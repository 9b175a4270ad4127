using System;
using kairo.common.cfg;
using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.form;
using java.lang;
using java.util;
using form;
using game;
using data;

namespace main
{
public partial class AppData
{
	/// <summary>システムセーブ (設定、スロットの概要、引き継ぎデータ)</summary>
	public Property sysSave_;
	/// <summary>プレイ中のゲームのセーブ</summary>
	public Property save_;
	/// <summary>Config.GetPlatform() のプラットフォーム名 ("ap…" は iPhone)</summary>
	public string platform_;
	/// <summary>滲みの矩形描画が使えるか (Init の試験の結果、常に false)</summary>
	public bool alphaRectPossible_;

	// 各モードで使うフォーム
	public BootForm frmBoot_;
	public TitleForm frmTitle_;
	public GameForm frmGame_;
	public MiniGameForm frmMiniGame_;

	public game.Camera camera;
	public HumanManager hm;
	public Test test_;

	/// <summary>表示中の店舗スロット (0-2)</summary>
	public int NOWSTORE_INDEX;
	/// <summary>プレイ中のセーブスロット</summary>
	public static int currentSaveSlot_;
	/// <summary>イベントごとの実行回数 (eventData_ と同じ長さ)</summary>
	public int[] eventNum_ = new int[0];
	/// <summary>待ちのイベント (DelayEvent)</summary>
	public Vector delayEvents_ = new Vector();
	/// <summary>SaveGame がどこまで進んだか (失敗時に表示)</summary>
	public int saveLine_;
	/// <summary>ポップアップに付いたスクリプト {int[], JInteger, string}</summary>
	public Vector popupScriptBuffer_ = new Vector();

	// リソース (起動時に BootForm が用意する)
	public ResourceManager resCom_;
	public ResourceManager resSound_;
	public ResourceManager resMinigame_;
	public ResourceManager resChangeMapChip_;
	public ResourceManager resCommanMapChip_;
	public ResourceManager resFurniture_;
	public ResourceManager resArticle_;

	/// <summary>1週の長さ (save_.ints[4] の単位、1日 144 コマ × 10)</summary>
	public const int WEEK_SECOND = 1440;
	/// <summary>sysSave_.ints のスロット1の手動セーブ日付</summary>
	public const int SYSSAVEI_SAVE1_DATE = 6;
	/// <summary>固定小数の 1 (1000 = 100%)</summary>
	public const int EVA_MAX = 1000;
	/// <summary>DrawEffect の旗: 表示中の店舗の演出だけ (種類のビット 0-19 と重ならない)</summary>
	public const int EFF_FLG_GAME = 1 << 30;

	// ソフトラベル (softLabels_ の添字)
	public const int MENU_RIGHT = 2;	// 戻る
	public const int MENU_UNEQUIP = 8;	// 外す
	public const int MENU_INFO = 9;		// 説明
	public const int MENU_DELETE = 8;	// 外す (ﾒﾆｭｰｾｯﾄの左ラベル)
	public const int MENU_BUY = 16;		// 購入

	// 出金の種類 = 収支報告の行 (0 建設費, 1 店舗, 2 店員, 3 投資, 4 その他: イベント)
	public const int SUBMONEY_TYPE_SALARY = 2;
	public const int SUBMONEY_TYPE_SHOP_DECORATION = 1;
	public const int SUBMONEY_TYPE_NEW_BRANCH = 0;
	public const int SUBMONEY_TYPE_FOOD_SEARCH = 3;

	// resCom_ の画像と、同じ値で使われる位置・番号
	/// <summary>開店の幕のイベント (2号店の開店)</summary>
	public const int RESCOM_IMG_CURTAIN = 94;
	/// <summary>開発室の画面中央からのずれ (px)</summary>
	public const int RESCOM_IMG_DEVEL_PAN = 50;
	/// <summary>ドロンの煙 (描画モードの値にも使う: 0-255)</summary>
	public const int RESCOM_IMG_EF_DORON = 80;
	/// <summary>食材・料理のアイコン (16×16、1行15個。料理は 64px 下に点灯版)</summary>
	public const int RESCOM_IMG_MENUDEV_FOODICON = 111;
	public const int RESCOM_IMG_MENUDEV_DISHICON = 112;
	/// <summary>ランプの光</summary>
	public const int RESCOM_IMG_ICON_EF_RUMP00 = 123;
	/// <summary>ポップアップの帯の幅 (img[201] の x 32-160)</summary>
	public const int RESCOM_IMG_CINFO_STR = 128;
	// fukiMessageDebug の赤字 (料理失敗: 94-97、95 は直書き)
	public const int RESCOM_IMG_GUEST_COMMENT = 94;
	public const int RESCOM_IMG_CONTEST_TABLE = 96;
	public const int RESCOM_IMG_CHANGE = 97;

	/// <summary>お金の記号の幅 (DrawMoney_en)</summary>
	private const int MONEY_MARK_W = 8;
	// 数字スプライトのコマ: 11 ￥, 16 ＄, 17 K
	private const int MONEY_FRAME_YEN = 11;
	private const int MONEY_FRAME_DOLLAR = 16;
	private const int MONEY_FRAME_K = 17;

	/// <summary>
	/// イベントを実行する: 条件 (terms_) を満たせば、そのスクリプトの各行を ExecuteScript で実行し、実行回数を数え、
	/// 最後に積んだフォームを返す (無ければ null)。
	/// </summary>
	public SubForm ExecEvent(int eventId)
	{
		return ExecEvent(eventId, null, null);
	}

	public SubForm ExecEvent(int eventId, string args)
	{
		return ExecEvent(eventId, args, null);
	}

	public SubForm ExecEvent(int eventId, string args, int[] argi)
	{
		// 条件を満たさないイベントは実行も数えもしない
		if (!CheckTermScript(eventData_[eventId].terms_))
		{
			return null;
		}
		eventNum_[eventId]++;
		int[][] script = eventData_[eventId].execsScript_;
		SubForm last = null;
		if (script == null)
		{
			return null;
		}
		for (int i = 0; i < script.Length; i++)
		{
			SubForm sub = ExecuteScript(script[i], false, args, argi, script);
			if (sub != null)
			{
				last = sub;
			}
		}
		return last;
	}

	/// <summary>そのイベントを既に実行したか</summary>
	public bool CheckAlreadyEvent(int eventId)
	{
		return eventNum_[eventId] > 0;
	}

	/// <summary>メニュー (IsMenu のサブフォーム) を全て閉じる</summary>
	public bool RemoveAllMenuForms()
	{
		FormManager fm = FormManager.GetInstance();
		for (int i = fm.GetFormCount() - 1; i >= 0; i--)
		{
			SubForm sub = fm.GetForm(i) as SubForm;
			if (sub != null && sub.IsMenu())
			{
				sub.Pop();
			}
		}
		return true;
	}

	/// <summary>所持金を増やす (kind は出入りの種類)。今月の収支報告の収入に記録する</summary>
	public void AddMoney(long value, int kind)
	{
		save_.lngs[0] += value;
		RecordMoney(kind, 0, value);
	}

	/// <summary>所持金を減らす (kind は SUBMONEY_TYPE_*、4 はイベント)。今月の収支報告の支出に記録する</summary>
	public void SubMoney(long value, int kind)
	{
		save_.lngs[0] -= value;
		RecordMoney(kind, 1, value);
	}

	/// <summary>今月 (save_.ints[2]) の収支: 店舗 (1) は表示中の店の player_income、ほかは player_report の kind 行。inOut は 0 収入、1 支出</summary>
	private void RecordMoney(int kind, int inOut, long value)
	{
		PlayerData p = PlayerData.GetInstance();
		int[][][][] table = kind == SUBMONEY_TYPE_SHOP_DECORATION ? p.player_income : p.player_report;
		int row = kind == SUBMONEY_TYPE_SHOP_DECORATION ? GetNowStoreIndex() : kind;
		table[row][0][save_.ints[2]][inOut] += (int)value;
	}

	/// <summary>デバッグ出力</summary>
	public void LogOut(string msg)
	{
		if (Config.PRINT)
		{
			Log.Info(msg);
		}
	}

	/// <summary>
	/// min..max を num 個に等分し (間に space)、index 番目の {左端, 右端} を返す。
	/// </summary>
	public int[] GetEvenlyDivisionArea(int min, int max, int num, int index, int space)
	{
		int w = (max - min - space * (num - 1)) / num;
		int left = min + index * (w + space);
		return new int[] { left, left + w };
	}

	/// <summary>
	/// 仮想ソフトラベルの帯がゲーム画面に食い込むか。この画面はソフトラベルを画面の外に出す
	/// (横の帯の幅 0、ゲーム画面の高さは全部 240 の配置) ので、ゲーム画面の高さが配置より低い時だけ。
	/// </summary>
	public bool isSoftLabelSpaceShort()
	{
		return surface.GameView.GetInstance().GetGameHeight() < surface.GameView.GAME_HEIGHT;
	}

	/// <summary>ソフトラベルの帯が食い込む時の縮尺 (配置の高さ / ゲーム画面の高さ)</summary>
	public float getSoftLabelSpaceScaleRate()
	{
		return (float)surface.GameView.GAME_HEIGHT / surface.GameView.GetInstance().GetGameHeight();
	}

	/// <summary>
	/// 日本語以外の金額: 通貨単位 (sysSave_.ints[14]) が 1 ならドル (100円 = 1ドル)、0 なら円。
	/// drawMark で前に通貨記号を付ける。桁は DrawNumImageComma と同じ 8px。
	/// </summary>
	public void DrawMoney_en(Graphics g, int seb, long in_value, int x, int y, int padding, int comma_padding, int anchor, bool drawMark)
	{
		bool dollar = sysSave_.ints[14] == 1;
		long value = dollar ? in_value / 100 : in_value;
		DrawMoneyMark(g, seb, value, x, y, padding, comma_padding, anchor, drawMark ? (dollar ? MONEY_FRAME_DOLLAR : MONEY_FRAME_YEN) : -1, -1);
	}

	/// <summary>
	/// 日本語以外の万円単位の金額を千単位 (K) で: 円なら value×10 K、ドルなら value/10 K。
	/// </summary>
	public void DrawMoneyK_en(Graphics g, int seb, long value_man, int x, int y, int padding, int comma_padding, int anchor, bool drawMark)
	{
		bool dollar = sysSave_.ints[14] == 1;
		long value = dollar ? value_man / 10 : value_man * 10;
		DrawMoneyMark(g, seb, value, x, y, padding, comma_padding, anchor, drawMark ? (dollar ? MONEY_FRAME_DOLLAR : MONEY_FRAME_YEN) : -1, MONEY_FRAME_K);
	}

	/// <summary>記号 (コマ markFrame、-1 で無し)、カンマ付きの数字、後ろの記号 (tailFrame) を並べる</summary>
	private void DrawMoneyMark(Graphics g, int seb, long value, int x, int y, int padding, int comma_padding, int anchor, int markFrame, int tailFrame)
	{
		int len = StringEx.Length(JString.ValueOf(value));
		int width = len * 8 + (len - 1) / 3 * comma_padding;
		if (markFrame >= 0)
		{
			width += MONEY_MARK_W;
		}
		if (tailFrame >= 0)
		{
			width += MONEY_MARK_W;
		}
		if (anchor == 2)
		{
			x -= width / 2;
		}
		else if (anchor == 4)
		{
			x -= width;
		}
		if (markFrame >= 0)
		{
			resCom_.seb[seb].DrawFrame(g, x, y, resCom_.img, markFrame, -1);
			x += MONEY_MARK_W;
		}
		DrawNumImageComma(g, seb, value, x, y, padding, comma_padding, 1);
		if (tailFrame >= 0)
		{
			resCom_.seb[seb].DrawFrame(g, x + len * 8 + (len - 1) / 3 * comma_padding, y, resCom_.img, tailFrame, -1);
		}
	}

	/// <summary>
	/// コマンド (文字のボタン) を描く: anchor 2 中央 / 4 右 (その他は左)、active で選べる色、
	/// cursor でそのフォームが一番上の時に点滅するカーソル。
	/// </summary>
	public void DrawCommand(Graphics g, string str, int x, int y, int anchor, bool active, int margin, bool cursor, FormBase form, int loopCounter)
	{
		int w = g.GetFont(null).StringWidth(str) + margin * 2;
		int left = x;
		if ((anchor & 2) != 0)
		{
			left = x - w / 2;
		}
		else if ((anchor & 4) != 0)
		{
			left = x - w;
		}
		if (active)
		{
			g.SetColor(SubForm.SC_WINDOW_SELECT);
			g.FillRect(left, y, w, 16);
		}
		g.SetColor(active ? SubForm.SC_WINDOW_BLACK : SubForm.SC_WINDOW_GRAY);
		g.DrawString(str, left + margin, y + 2);
		if (cursor && IsTopForm(form) && loopCounter % 20 < 14)
		{
			resCom_.seb[30].Draw(g, left - 4, y + 8, resCom_.img);
		}
	}

	/// <summary>
	/// セーブデータ (文字列) を送る: この版には送り先が無いので、ログに残すだけ。
	/// </summary>
	public void SendSaveData(string text, int scratchpad)
	{
		LogOut("SendSaveData(" + scratchpad + "): " + text);
	}
}
}
