using System;
using System.Collections.Generic;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;

namespace form
{
	/// <summary>
	/// Base of the game's forms: the shared objects (AppData, form manager, canvas, application,
	/// view), the language and money texts, the font-size stack, the titled window and the
	/// settings values reached through touch values.
	/// </summary>
	public class MyFormBase : FormBase
	{
		/// <summary>Result of a dialog whose first button (はい) was chosen.</summary>
		public const int RESULT_YES = 0;
		/// <summary>Form width; FW / 2 centres text.</summary>
		public const int FW = 240;
		/// <summary>Standard font size of the non-Japanese texts.</summary>
		public const int STD_FONT_EN_SIZE = 10;

		/// <summary>DrawWindow flag: also draw the inner box.</summary>
		public const int WNDFLAG_BOX = 1;
		/// <summary>Indices into the rectangle that DrawWindow returns.</summary>
		public const int WNDRET_BOX_LEFT = 0;
		public const int WNDRET_BOX_TOP = 1;
		public const int WNDRET_BOX_RIGHT = 2;
		public const int WNDRET_BOX_BOTTOM = 3;

		/// <summary>Window text colours (the same values as SubForm's).</summary>
		public static int SC_WINDOW_BLACK = Graphics.GetColorOfRGB(92, 51, 31);
		public static int SC_WINDOW_WHITE = Graphics.GetColorOfRGB(255, 227, 217);
		public static int SC_WINDOW_RED = Graphics.GetColorOfRGB(255, 100, 25);
		public static int SC_WINDOW_BLUE = Graphics.GetColorOfRGB(0, 100, 255);
		public static int SC_WINDOW_SELECT = Graphics.GetColorOfRGB(255, 187, 76);
		public static int SC_WINDOW_GRAY = Graphics.GetColorOfRGB(156, 155, 155);

		/// <summary>
		/// The system-save int that holds each setting, by touch-value group (key >> 16) minus 6:
		/// 収支報告, 画面, ｽﾋﾟｰﾄﾞ, BGM, 効果音, 通貨単位 (ints[14], the currency AppData sets),
		/// 画面回転 (-1 = automatic).
		/// </summary>
		private static readonly int[] TOUCHVALUE_SYSSAVE_INDEX = { 1, 2, 5, 3, 4, 14, 13 };
		private const int TOUCHVALUE_FIRST_GROUP = 6;

		private static Stack<int> fontSizes_ = new Stack<int>();

		public main.AppData apdat_;
		public FormManager formMan_;
		public Canvas canvas_;
		public IApplication app_;
		public surface.GameView view_;

		public MyFormBase(int id) : base(id)
		{
			apdat_ = main.AppData.GetInstance();
			formMan_ = FormManager.GetInstance();
			canvas_ = Canvas.GetInstance();
			app_ = IApplication.GetCurrentApp();
			view_ = surface.GameView.GetInstance();
		}

		public static bool Jp()
		{
			return Language.Japanese();
		}

		public static bool En()
		{
			return !Language.Japanese();
		}

		/// <summary>The text in the current language (the text itself when no translation exists).</summary>
		public static string LT(string text)
		{
			if (text == null || text.Length == 0)
			{
				return text;
			}
			return Language.TranslateText(text, true);
		}

		/// <summary>Translates, then fills &lt;0&gt;, &lt;1&gt;... from the tab-separated args.</summary>
		public static string LT(string text, string args)
		{
			string s = LT(text);
			if (args == null || s == null)
			{
				return s;
			}
			return StringUtil.Replace(s, args);
		}

		/// <summary>Translates and puts n into &lt;0&gt;; LT("", n) is n's text.</summary>
		public static string LT(string text, long n)
		{
			if (text == null || text.Length == 0)
			{
				return n.ToString();
			}
			return LT(text, n.ToString());
		}

		/// <summary>
		/// Money text. Japanese: "1,234" + unit. Otherwise the currency of the settings' 通貨単位
		/// row (system save ints[14]): 0 yen "¥1,234", 1 dollars "$12" (100 yen a dollar). The
		/// units 万 and 万円 count ten thousands.
		/// </summary>
		public static string YEN(string unit, long value)
		{
			if (Jp())
			{
				return main.AppData.CommaSeparate(value) + unit;
			}
			long yen = value;
			if (unit != null && unit.StartsWith("万"))
			{
				yen = value * 10000;
			}
			main.AppData ad = main.AppData.GetInstance();
			if (ad.sysSave_ != null && ad.sysSave_.ints[14] == 1)
			{
				return (yen < 0 ? "-$" : "$") + main.AppData.CommaSeparate(Math.Abs(yen / 100));
			}
			return (yen < 0 ? "-¥" : "¥") + main.AppData.CommaSeparate(Math.Abs(yen));
		}

		/// <summary>Keeps the current font size and sets a new one.</summary>
		public static void PushFontSize(Graphics g, int size)
		{
			Font font = g.GetFont(null);
			fontSizes_.Push(font.GetSize());
			font.SetSize(size, true);
			g.SetFont(font);
		}

		/// <summary>Goes back to the size kept by the last PushFontSize.</summary>
		public static void BackFontSize(Graphics g)
		{
			if (fontSizes_.Count == 0)
			{
				return;
			}
			Font font = g.GetFont(null);
			font.SetSize(fontSizes_.Pop(), true);
			g.SetFont(font);
		}

		public void SetSoftLabel(string left, string right, object leftOption, object rightOption)
		{
			SetSoftLabel(left, right);
		}

		public string GetLeftSoftLabel()
		{
			return canvas_.GetSoftLabelL();
		}

		/// <summary>
		/// A titled window w x h centred on the screen. With WNDFLAG_BOX it also draws the inner
		/// box: inset side from the sides, top below the title bar, and footer above the bottom
		/// (room for the footer text). Returns the box rectangle (WNDRET_BOX_*), screen y.
		/// </summary>
		public int[] DrawWindow(Graphics g, int w, int h, string title, int side, int top, int footer, int option, int flags)
		{
			apdat_.DrawWindow(g, w, h, 0, title);
			int left = 120 - w / 2 + side;
			int right = 120 + w / 2 - side;
			int boxTop = 120 - h / 2 + 17 + top;
			int boxBottom = 120 + h / 2 - footer;
			if ((flags & WNDFLAG_BOX) != 0)
			{
				apdat_.DrawBox(g, left, boxTop, right, boxBottom);
			}
			int shift = GameForm.VIEW_Y / 2;
			return new int[] { left, boxTop + shift, right, boxBottom + shift };
		}

		/// <summary>One touch value for a setting key (n &lt;&lt; 16) and a value (16 bits, -1 kept).</summary>
		public static int Tv(int key, int value)
		{
			return key | (value & 0xFFFF);
		}

		public int GetTouchValue(int key)
		{
			return GetTouchValue(key, 0);
		}

		/// <summary>
		/// The setting kept under key (n &lt;&lt; 16), or def. A value that a tap handed to the key's
		/// group is stored first.
		/// </summary>
		public int GetTouchValue(int key, int def)
		{
			int v;
			if (surface.GameView.TakeTouchValue(key >> 16, out v))
			{
				SetTouchValue(key, v);
			}
			int index = TouchValueIndex(key);
			if (index < 0 || apdat_.sysSave_ == null)
			{
				return def;
			}
			return apdat_.sysSave_.ints[index];
		}

		/// <summary>Stores a setting in the system save (SaveSystem writes it).</summary>
		public void SetTouchValue(int key, int value)
		{
			int index = TouchValueIndex(key);
			if (index < 0 || apdat_.sysSave_ == null)
			{
				return;
			}
			apdat_.sysSave_.ints[index] = value;
		}

		private static int TouchValueIndex(int key)
		{
			int i = (key >> 16) - TOUCHVALUE_FIRST_GROUP;
			if (i < 0 || i >= TOUCHVALUE_SYSSAVE_INDEX.Length)
			{
				return -1;
			}
			return TOUCHVALUE_SYSSAVE_INDEX[i];
		}
	}
}
