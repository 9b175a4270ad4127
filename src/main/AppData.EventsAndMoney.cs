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
	/// <summary>The system save (settings, slot summaries, carried-over data).</summary>
	public Property sysSave_;
	/// <summary>The save of the game being played.</summary>
	public Property save_;
	/// <summary>The platform name from Config.GetPlatform() ("ap…" is the iPhone).</summary>
	public string platform_;
	/// <summary>Whether blurred rectangles can be drawn (Init's test; always false).</summary>
	public bool alphaRectPossible_;

	// The forms of each mode
	public BootForm frmBoot_;
	public TitleForm frmTitle_;
	public GameForm frmGame_;
	public MiniGameForm frmMiniGame_;

	public game.Camera camera;
	public HumanManager hm;
	public Test test_;

	/// <summary>The store slot shown (0-2).</summary>
	public int NOWSTORE_INDEX;
	/// <summary>The save slot being played.</summary>
	public static int currentSaveSlot_;
	/// <summary>How often each event has run (as long as eventData_).</summary>
	public int[] eventNum_ = new int[0];
	/// <summary>The waiting events (DelayEvent).</summary>
	public Vector delayEvents_ = new Vector();
	/// <summary>How far SaveGame got (shown when it fails).</summary>
	public int saveLine_;
	/// <summary>The scripts attached to popups {int[], JInteger, string}.</summary>
	public Vector popupScriptBuffer_ = new Vector();

	// Resources (BootForm prepares them at the start)
	public ResourceManager resCom_;
	public ResourceManager resSound_;
	public ResourceManager resMinigame_;
	public ResourceManager resChangeMapChip_;
	public ResourceManager resCommanMapChip_;
	public ResourceManager resFurniture_;
	public ResourceManager resArticle_;

	/// <summary>The length of a week (in save_.ints[4]'s units; a day is 144 steps × 10).</summary>
	public const int WEEK_SECOND = 1440;
	/// <summary>The sysSave_.ints entry of slot 1's manual save date.</summary>
	public const int SYSSAVEI_SAVE1_DATE = 6;
	/// <summary>DrawEffect's flag: only the shown store's effects (clear of the kind bits 0-19).</summary>
	public const int EFF_FLG_GAME = 1 << 30;

	// Soft labels (indexes into softLabels_)
	public const int MENU_RIGHT = 2;	// 戻る
	public const int MENU_UNEQUIP = 8;	// 外す
	public const int MENU_INFO = 9;		// 説明
	public const int MENU_DELETE = 8;	// 外す (ﾒﾆｭｰｾｯﾄの左ラベル)
	public const int MENU_BUY = 16;		// 購入

	// Kinds of spending = rows of the monthly report (0 building, 1 store, 2 clerks, 3 investment, 4 other: events)
	public const int SUBMONEY_TYPE_SALARY = 2;
	public const int SUBMONEY_TYPE_SHOP_DECORATION = 1;
	public const int SUBMONEY_TYPE_NEW_BRANCH = 0;
	public const int SUBMONEY_TYPE_FOOD_SEARCH = 3;

	// resCom_ images
	/// <summary>The puff of smoke.</summary>
	public const int RESCOM_IMG_EF_DORON = 80;
	/// <summary>Food and dish icons (16×16, 15 a row; the dishes' lit versions 64 px below).</summary>
	public const int RESCOM_IMG_MENUDEV_FOODICON = 111;
	public const int RESCOM_IMG_MENUDEV_DISHICON = 112;
	/// <summary>The lamp's light.</summary>
	public const int RESCOM_IMG_ICON_EF_RUMP00 = 123;

	/// <summary>The width of the money mark (DrawMoney_en).</summary>
	private const int MONEY_MARK_W = 8;
	// Frames of the number sprites: 11 ￥, 16 ＄, 17 K
	private const int MONEY_FRAME_YEN = 11;
	private const int MONEY_FRAME_DOLLAR = 16;
	private const int MONEY_FRAME_K = 17;

	/// <summary>
	/// Runs an event: when its conditions (terms_) hold, runs each line of its script with ExecuteScript,
	/// counts the run and returns the last form pushed (null for none).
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
		// An event whose conditions fail is neither run nor counted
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

	/// <summary>Whether the event has run before.</summary>
	public bool CheckAlreadyEvent(int eventId)
	{
		return eventNum_[eventId] > 0;
	}

	/// <summary>Closes every menu (the sub-forms whose IsMenu is true).</summary>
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

	/// <summary>Adds money (kind is the kind of movement) and books it as this month's income in the report.</summary>
	public void AddMoney(long value, int kind)
	{
		AddMoney(value, kind, GetNowStoreIndex());
	}

	/// <summary>As AddMoney; a 店舗 income is booked under the given store's row.</summary>
	public void AddMoney(long value, int kind, int store)
	{
		save_.lngs[0] += value;
		RecordMoney(kind, 0, value, store);
	}

	/// <summary>Takes money (kind is a SUBMONEY_TYPE_*, 4 events) and books it as this month's spending in the report.</summary>
	public void SubMoney(long value, int kind)
	{
		SubMoney(value, kind, GetNowStoreIndex());
	}

	/// <summary>Takes money; the store row (SUBMONEY_TYPE_SHOP_DECORATION) is booked under store slot store.</summary>
	public void SubMoney(long value, int kind, int store)
	{
		save_.lngs[0] -= value;
		RecordMoney(kind, 1, value, store);
	}

	/// <summary>Books this month's (save_.ints[2]) money: the store row (1) in store's player_income, the others in player_report's kind row; inOut 0 income, 1 spending.</summary>
	private void RecordMoney(int kind, int inOut, long value, int store)
	{
		PlayerData p = PlayerData.GetInstance();
		int[][][][] table = kind == SUBMONEY_TYPE_SHOP_DECORATION ? p.player_income : p.player_report;
		int row = kind == SUBMONEY_TYPE_SHOP_DECORATION ? store : kind;
		table[row][0][save_.ints[2]][inOut] += (int)value;
	}

	/// <summary>Debug output.</summary>
	public void LogOut(string msg)
	{
		if (Config.PRINT)
		{
			Log.Info(msg);
		}
	}

	/// <summary>
	/// Divides min..max into num equal parts (space between them) and returns part index's {left, right}.
	/// </summary>
	public int[] GetEvenlyDivisionArea(int min, int max, int num, int index, int space)
	{
		int w = (max - min - space * (num - 1)) / num;
		int left = min + index * (w + space);
		return new int[] { left, left + w };
	}

	/// <summary>
	/// Whether the virtual soft-label band cuts into the game screen. This screen puts the soft labels
	/// outside it (side band width 0, the game screen the layout's full 240), so only when the game screen is lower than the layout.
	/// </summary>
	public bool isSoftLabelSpaceShort()
	{
		return surface.GameView.GetInstance().GetGameHeight() < surface.GameView.GAME_HEIGHT;
	}

	/// <summary>The scale when the soft-label band cuts in (layout height / game screen height).</summary>
	public float getSoftLabelSpaceScaleRate()
	{
		return (float)surface.GameView.GAME_HEIGHT / surface.GameView.GetInstance().GetGameHeight();
	}

	/// <summary>
	/// A sum outside Japanese: in dollars (100 yen = 1 dollar) when the currency (sysSave_.ints[14]) is 1, else in yen.
	/// drawMark puts the currency mark in front. Digits are 8 px, as in DrawNumImageComma.
	/// </summary>
	public void DrawMoney_en(Graphics g, int seb, long in_value, int x, int y, int padding, int comma_padding, int anchor, bool drawMark)
	{
		bool dollar = sysSave_.ints[14] == 1;
		long value = dollar ? in_value / 100 : in_value;
		DrawMoneyMark(g, seb, value, x, y, padding, comma_padding, anchor, drawMark ? (dollar ? MONEY_FRAME_DOLLAR : MONEY_FRAME_YEN) : -1, -1);
	}

	/// <summary>
	/// A sum in units of 10,000 yen outside Japanese, in thousands (K): value×10 K in yen, value/10 K in dollars.
	/// </summary>
	public void DrawMoneyK_en(Graphics g, int seb, long value_man, int x, int y, int padding, int comma_padding, int anchor, bool drawMark)
	{
		bool dollar = sysSave_.ints[14] == 1;
		long value = dollar ? value_man / 10 : value_man * 10;
		DrawMoneyMark(g, seb, value, x, y, padding, comma_padding, anchor, drawMark ? (dollar ? MONEY_FRAME_DOLLAR : MONEY_FRAME_YEN) : -1, MONEY_FRAME_K);
	}

	/// <summary>Draws a mark (frame markFrame, -1 for none), the number with commas and a trailing mark (tailFrame).</summary>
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
	/// Draws a command (a text button): anchor 2 centred, 4 right (else left); active draws it choosable,
	/// cursor adds a blinking cursor while the form is the top one.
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
	/// Sends the save data (a string): this edition has nowhere to send it, so it is only logged.
	/// </summary>
	public void SendSaveData(string text, int scratchpad)
	{
		LogOut("SendSaveData(" + scratchpad + "): " + text);
	}
}
}
