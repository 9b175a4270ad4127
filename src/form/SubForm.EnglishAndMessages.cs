using System;
using java.lang;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		// System messages (indexes into systemMsgs_)
		/// <summary>The same table is already placed (&lt;0&gt; = the set's name).</summary>
		public const int SYSTEMDIALOG_TYPE_SAME_TABLE = 0;
		/// <summary>A table was placed (&lt;0&gt; = the set's name).</summary>
		public const int SYSTEMDIALOG_TYPE_BUILD_TABLE = 1;

		// Buttons of the job-choice dialog (JOBSELECT's value1_: 0 kitchen, 1 hall)
		public const int SEL_SHEF = 0;
		public const int SEL_HALL = 1;

		/// <summary>The key that opens the 説明 window (outside Japanese, while a dish or food with an explanation is chosen).</summary>
		const int ENEXPLAIN_KEY = kairo.unity.ui.KairoKey.KEY_0;
		/// <summary>Position and size of the 説明 note.</summary>
		static readonly int[] ENEXPLAIN_NOTE_RECT = new int[] { 184, 2, 52, 16 };
		/// <summary>Row height of the English settings window (seven rows fit above the help text).</summary>
		const int CONFIG_EN_ROW_H = 20;
		/// <summary>The decide key's bit number (the touch value).</summary>
		const int TOUCH_KEY_DECIDE = 20;

		/// <summary>
		/// Advances the 説明 note's blink: counts while the last draw showed the note, else stops.
		/// </summary>
		public void UpdateEnExplainEf()
		{
			if (enExplainState_ == ENEXPLAINSTATE_UPDATE)
			{
				enExplainStateCnt_ = (enExplainStateCnt_ + 1) % int.MaxValue;
			}
			else
			{
				enExplainStateCnt_ = 0;
			}
			enExplainState_ = ENEXPLAINSTATE_NONE;
		}

		/// <summary>Blinks the 説明 note (only on the form that drew it).</summary>
		public void DrawEnExplainEf(Graphics g)
		{
			if (enExplainDispCnt == 0)
			{
				return;
			}
			enExplainDispCnt = 0;
			if (enExplainStateCnt_ % 20 < 10)
			{
				g.SetColor(SC_WINDOW_RED);
				g.DrawRect(ENEXPLAIN_NOTE_RECT[0] - 1, ENEXPLAIN_NOTE_RECT[1] - 1, ENEXPLAIN_NOTE_RECT[2] + 1, ENEXPLAIN_NOTE_RECT[3] + 1);
			}
		}

		/// <summary>
		/// Outside Japanese: when the chosen dish or food has an explanation, draws the 説明 note and its key's touch area.
		/// </summary>
		public void DrawEnExplainNotes(Graphics g, data.Menu menu, data.Food food)
		{
			if (Jp() || GetEnExplain(menu, food).Length == 0)
			{
				return;
			}
			enExplainState_ = ENEXPLAINSTATE_UPDATE;
			enExplainDispCnt = 1;
			int x = ENEXPLAIN_NOTE_RECT[0];
			int y = ENEXPLAIN_NOTE_RECT[1];
			int w = ENEXPLAIN_NOTE_RECT[2];
			int h = ENEXPLAIN_NOTE_RECT[3];
			g.SetColor(SC_WINDOW_WHITE);
			g.FillRect(x, y, w, h);
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawRect(x, y, w - 1, h - 1);
			g.DrawString("0:" + LT("説明"), x + w / 2, y + 2, Graphics.HCENTER);
			surface.GameView.AddTouch(g, 10, x, y, w, h, System.Numerics.BitOperations.Log2((uint)ENEXPLAIN_KEY));
		}

		/// <summary>
		/// Outside Japanese, with a dish or food with an explanation chosen: when the 説明 key is pressed, opens the explanation window (92/93) and returns true.
		/// </summary>
		public bool DispEnExplain(data.Menu menu, data.Food food)
		{
			if (Jp() || GetEnExplain(menu, food).Length == 0 || !canvas_.CheckKeyPulse(ENEXPLAIN_KEY))
			{
				return false;
			}
			if (menu != null)
			{
				Push(new SubForm(TYPE_MENU_EXPLAIN, Array.IndexOf(apdat_.menu_, menu)));
			}
			else
			{
				Push(new SubForm(TYPE_FOOD_EXPLAIN, Array.IndexOf(apdat_.food_, food)));
			}
			return true;
		}

		/// <summary>The explanation of the dish (else of the food), or empty.</summary>
		static string GetEnExplain(data.Menu menu, data.Food food)
		{
			string explain = null;
			if (menu != null)
			{
				explain = menu.en_explain_;
			}
			else if (food != null)
			{
				explain = food.en_explain_;
			}
			return explain == null ? string.Empty : explain;
		}

		/// <summary>The name entry's result: a non-empty text becomes the restaurant's name.</summary>
		public void OnFinishMethod_SetNewGameName(string text)
		{
			if (text != null && text.Length > 0)
			{
				apdat_.frmTitle_.newGameName_ = text;
			}
		}

		/// <summary>The bottom button, centred on x 120, active, a touch decides.</summary>
		public void Draw_btmMsg(Graphics g, string text, int y)
		{
			Draw_btmMsg(g, text, 120, y, true, true);
		}

		/// <summary>The bottom button, centred on cx.</summary>
		public void Draw_btmMsg(Graphics g, string text, int cx, int y)
		{
			Draw_btmMsg(g, text, cx, y, true, true);
		}

		/// <summary>The bottom button: active draws it pressable, touch adds the decide key's touch area.</summary>
		public void Draw_btmMsg(Graphics g, string text, int y, bool active, bool touch)
		{
			Draw_btmMsg(g, text, 120, y, active, touch);
		}

		void Draw_btmMsg(Graphics g, string text, int cx, int y, bool active, bool touch)
		{
			string s = LT(text);
			int w = g.GetFont(null).StringWidth(s) + 24;
			int x = cx - w / 2;
			g.SetColor(active ? SC_WINDOW_SELECT : Graphics.GetColorOfRGB(239, 237, 237));
			g.FillRect(x, y, w, 16);
			g.SetColor(active ? SC_WINDOW_BLACK : SC_WINDOW_GRAY);
			g.DrawRect(x, y, w - 1, 15);
			g.DrawString(s, cx, y + 2, Graphics.HCENTER);
			if (touch)
			{
				surface.GameView.AddTouch(g, 10, x, y, w, 16, TOUCH_KEY_DECIDE);
			}
		}

		/// <summary>
		/// One choice row centred on x: active draws it chosen, cursor adds the cursor, a touch picks row touchValue.
		/// </summary>
		public void Draw_btmMsg_touch(Graphics g, string text, int x, int y, bool active, bool cursor, int touchValue)
		{
			string s = LT(text);
			int w = 150;
			int left = x - w / 2;
			if (active)
			{
				g.SetColor(SC_WINDOW_SELECT);
				g.FillRect(left, y, w, 16);
			}
			g.SetColor(active ? SC_WINDOW_BLACK : SC_WINDOW_GRAY);
			g.DrawString(s, x, y + 2, Graphics.HCENTER);
			if (cursor)
			{
				apdat_.resCom_.seb[30].Draw(g, left + 6, y + 8, apdat_.resCom_.img);
			}
			surface.GameView.AddTouch(g, 11, left, y, w, 16, 0x20000 | touchValue);
		}

		/// <summary>Settings (English): the CONFIG_EN_* rows, with the currency row.</summary>
		public void DrawConfig_en(Graphics g)
		{
			DrawConfig_enRows(g, true);
		}

		/// <summary>Settings (other languages): without the currency row.</summary>
		public void DrawConfig_lang(Graphics g)
		{
			DrawConfig_enRows(g, false);
		}

		void DrawConfig_enRows(Graphics g, bool currency)
		{
			int[] ary = DrawWindow(g, 210, 210, "設定", 4, 4, 39, 80, WNDFLAG_BOX);
			int x = ary[WNDRET_BOX_LEFT] + 10;
			int y = ary[WNDRET_BOX_TOP] + 10;
			int x_min = x + 65;
			int x_max = ary[WNDRET_BOX_RIGHT] - 15;
			for (int i = 0; i < CONFIG_EN_NAMES.Length; i++)
			{
				if (!currency && i == CONFIG_EN_CURRENCY)
				{
					continue;
				}
				if (select_ == i)
				{
					g.SetColor(Graphics.GetColorOfRGB(159, 189, 255));
					g.FillRect(x - 1, y - 1, 56, 14);
				}
				surface.GameView.AddTouch(g, 6, -120, y - 6, 150 + x, CONFIG_EN_ROW_H, (1 << 17) | i);
				g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
				g.DrawString(LT(CONFIG_EN_NAMES[i]), x, y);

				int w = GetTouchValue(CONFIG_EN_VALUES[i]);
				if (CONFIG_EN_VALUE_REVERSE[i])
				{
					w = (w + 1) % 2;
				}
				if (i == CONFIG_EN_BGM || i == CONFIG_EN_SE)
				{
					// Volume 0-5: the number and five marks (touching mark v sets volume v+1)
					g.DrawString(JString.ValueOf(w), x_min - 12, y, Graphics.RIGHT);
					for (int v = 0; v < CONFIG_EN_VALUE_MAX[i] - 1; v++)
					{
						int[] cell = apdat_.GetEvenlyDivisionArea(x_min, x_max, CONFIG_EN_VALUE_MAX[i] - 1, v, 2);
						g.SetColor(v < w ? SC_WINDOW_SELECT : Graphics.GetColorOfRGB(220, 220, 220));
						g.FillRect(cell[0], y + 2, cell[1] - cell[0], 9);
						surface.GameView.AddTouch(g, 6, cell[0], y - 6, cell[1] - cell[0], CONFIG_EN_ROW_H, Tv(CONFIG_EN_VALUES[i], v + 1), kairo.unity.surface.TouchOption.Create().ExtendValues((1 << 17) | i));
					}
				}
				else
				{
					if (i == CONFIG_EN_ORIENTATION)
					{
						w = (w == -1) ? 0 : 1;
					}
					for (int j = 0; j < CONFIG_EN_VALUE_NAMES[i].Length; j++)
					{
						int[] div = apdat_.GetEvenlyDivisionArea(x_min, x_max, 2, j, 2);
						int cx = div[0] + (div[1] - div[0]) / 2;
						if (w == j)
						{
							g.SetColor(Graphics.GetColorOfRGB(159, 189, 255));
							g.FillRect(cx - 27, y - 1, 54, 14);
						}
						bool locked = i == CONFIG_EN_SPEED && j == 0 && apdat_.sysSave_.ints[9] == 0;
						g.SetColor(locked ? Graphics.GetColorOfRGB(128, 128, 128) : Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString(LT(CONFIG_EN_VALUE_NAMES[i][j]), cx, y, Graphics.HCENTER);
						if (locked)
						{
							continue;
						}
						int t = j;
						if (i == CONFIG_EN_ORIENTATION)
						{
							t = (j == 0) ? -1 : app_.GetOrientation();
						}
						else if (CONFIG_EN_VALUE_REVERSE[i])
						{
							t = (t + 1) % 2;
						}
						surface.GameView.AddTouch(g, 6, div[0] - 2, y - 6, div[1] - div[0] + 4, CONFIG_EN_ROW_H, Tv(CONFIG_EN_VALUES[i], t), kairo.unity.surface.TouchOption.Create().ExtendValues((1 << 17) | i));
					}
				}
				y += CONFIG_EN_ROW_H;
			}

			// Help text of the chosen row
			int k = ary[WNDRET_BOX_LEFT] + 15;
			y = GetBoxFooterY(ary[WNDRET_BOX_BOTTOM]);
			string line1;
			string line2;
			bool red2 = false;
			if (select_ == CONFIG_EN_REPORT)
			{
				line1 = "ONにすると夜中に収支報告の";
				line2 = "表示がされます";
			}
			else if (select_ == CONFIG_EN_QUALITY)
			{
				line1 = "速度優先にすると一部の演出や";
				line2 = "表示が削除されます";
			}
			else if (select_ == CONFIG_EN_SPEED)
			{
				line1 = "ゲームの動作速度を変更します";
				line2 = "ｹﾞｰﾑをｸﾘｱすると変更できます";
				red2 = true;
			}
			else if (select_ == CONFIG_EN_BGM || select_ == CONFIG_EN_SE)
			{
				line1 = "ゲーム中のボリュームを";
				line2 = "設定します";
			}
			else if (select_ == CONFIG_EN_CURRENCY)
			{
				line1 = "お金の単位を";
				line2 = "円とドルで切り替えます";
			}
			else
			{
				line1 = "本体の向きに合わせて";
				line2 = "画面を回転するか設定します";
			}
			g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
			g.DrawString(LT(line1), k, y, 1 | 16);
			if (red2)
			{
				g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
			}
			g.DrawString(LT(line2), k, y + 18, 1 | 16);
		}
	}
}
