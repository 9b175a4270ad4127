/*
 * Draws and drives the pop-up menus of SubForm, plus a set of small drawing widgets. DrawMenu
 * paints the menu rows, the selection bar, the new-item badges, an optional leader-study panel and
 * the per-store plan progress bars. FrameMenu runs once per frame: it steps frame_ up to 3,
 * redraws every form, then turns key and soft-label input into a cursor move, a chosen row or a
 * pop. The two methods share frame_, select_ and menus_: FrameMenu updates them and DrawMenu reads
 * them, holding back text and borders until frame_ reaches 3. The remaining helpers draw input
 * fields, stars, medals, hearts, furniture previews, command labels and a segmented meter, mostly
 * through apdat_ sprite calls.
 */
using System;
using java.lang;
using java.util;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;
using data;
using game;
using java;
using main;

namespace form
{
	public partial class SubForm:MyFormBase
	{		
		/// <summary>
		/// type picks one of three layouts (0, 1 or 2), which sets the row pitch, whether icons are
		/// drawn and where the arrow sits. menu_w comes from WIDTH[type].
		/// </summary>
		private void  DrawMenu(Graphics g, int type)
		{
			int shadow = 2;
			int numMenu = menus_.Length;
			// Used only to keep the menu inside the game height: 27 px per row plus 5 px, so 4
			// rows need 113 px.
			int menuH = 27 * numMenu + 5;
			// WIDTH is refilled from row 0 or row 1 of WIDTH_DATA on every draw, so a language
			// change shows up on the next frame.
			if (MyFormBase.Jp())
			{
				for (int i = 0; i < WIDTH.Length; i++)
				{
					WIDTH[i] = WIDTH_DATA[0][i];
				}
			}
			else
			{
				for (int i = 0; i < WIDTH.Length; i++)
				{
					WIDTH[i] = WIDTH_DATA[1][i];
				}
			}
			int menu_w = WIDTH[type];
			int add_w = ADD_W[type];
			// add_w widens the type-0 highlight and shifts the arrow, but only for non-Jp text.
			if (MyFormBase.Jp())
			{
				add_w = 0;
			}
			//サイズ調整
			surface.GameView gv = surface.GameView.GetInstance();
			int x = 0;
			int y = 0;
			// x and y are offsets from the graphics origin. A menu that would overflow is pulled
			// back by the overflow: origin 200, menu_w 80 and game width 240 give x = 240 - 80 -
			// 200 = -40.
			if (g.GetOriginX() + menu_w > gv.GetGameWidth())
			{
				x = gv.GetGameWidth() - menu_w - g.GetOriginX();
			}
			//y方向
			if (g.GetOriginY() + menuH > gv.GetGameHeight())
			{
				y = gv.GetGameHeight() - menuH - g.GetOriginY();
			}
			//欧米リーダー指示
			bool eu_leader = false;
			// The cast requires that a top form with id 4 is a SubForm.
			kairo.unity.form.FormBase fb = formMan_.GetTopForm();
			if (fb.GetId() == 4)
			{
				SubForm nf = (SubForm) fb;
				if (nf.type_ == TYPE_MAIN_MENU)
				{
					eu_leader = true;
				}
			}
			for (int i = 0; i < menus_.Length; i++)
			{
				int[] mens = menus_[i];
				// The row backgrounds track frame_: _ec goes 0, 333, 666 and 1000 as frame_ goes 0
				// to 3.
				int _ec = 1000 * (frame_) / (3);
				int ADD_TOP = 0;
				// In type 0, every row after the first sits 1 px lower.
				if (i > 0)
				{
					ADD_TOP = 1;
				}
				if (type == 0)
				{
					apdat_.DrawSeb(g, x + 5, y + 6 + 27 * i + ADD_TOP, apdat_.resCom_.seb[21], apdat_.resCom_.img, type, _ec, _ec);
				}
				else if (type == 1)
				{
					apdat_.DrawSeb(g, x + 5, y + 5 + 26 * i, apdat_.resCom_.seb[21], apdat_.resCom_.img, type, _ec, _ec);
				}
				else if (type == 2)
				{
					apdat_.DrawSeb(g, x + 5, y + 5 + 26 * i, apdat_.resCom_.seb[21], apdat_.resCom_.img, type, _ec, _ec);
				}
				if (type == 0)
				{
					// Only type 0 draws a row icon, chosen through MENU_ICON by the row id
					// mens[0].
					int ic = MENU_ICON[mens[0]];
					apdat_.DrawSeb(g, x + 9, y + 9 + 26 * i + shadow, apdat_.resCom_.seb[22], apdat_.resCom_.img, ic, _ec, _ec);
				}
				// The main menu registers touch areas only when eu_leader is set, while other menu
				// types always do. Each tag is 131072 OR'd with the row index.
				if (type_ == TYPE_MAIN_MENU && eu_leader)
				{
					//リーダー指示フォローの時
					surface.GameView.AddTouch(g, 8, x, y + 6 + 27 * i, menu_w, 27, 131072 | i);
				}
				else if (type_ != TYPE_MAIN_MENU)
				{
					surface.GameView.AddTouch(g, 9, x, y + 5 + 27 * i, menu_w, 27, 131072 | i);
				}
				// OM_EX moves text 6 px left in the Jp system menu. In type 0, the extra 18 px
				// keeps the text clear of the icon.
				int OM_EX = 0;
				int mx = x + 18;
				if (type == 0)
				{
					mx += 18;
				}
				else if (MyFormBase.Jp() && type_ == TYPE_SYSTEM_MENU)
				{
					OM_EX = - 6;
				}
				int my;
				if (type == 0)
				{
					my = y + 12 + 26 * i;
				}
				else
				{
					my = y + 10 + 26 * i;
				}
				int _x = mx;
				int _y = my;
				// The selection bar is 16 px tall. For non-Jp text, the type-0 bar is 10 px wider.
				if (i == select_)
				{
					g.SetColor(Graphics.GetColorOfRGB(253, 62, 0));

					if (MyFormBase.Jp())
					{
						if (type == 0)
						{
							g.FillRect(_x - 4, _y - 2 + shadow, 70 + add_w, 16);
						}
						else
						{
							g.FillRect(_x - 11, _y - 2 + shadow, menu_w - 6, 16);
						}
					}
					else
					{

						if (type == 0)
						{
							g.FillRect(_x - 4, _y - 2 + shadow, 70 + add_w + 10, 16);
						}
						else
						{
							g.FillRect(_x - 11, _y - 2 + shadow, menu_w - 6, 16);
						}
					}
				}
				//メニュー文字
				if (i == select_)
				{
					g.SetColor(SC_MAINMENU_SELECT);
				}
				else
				{
					g.SetColor(SC_MAINMENU_NOTSELECT);
				}

				// During the opening frames (frame_ < 3) only the backgrounds are drawn.
				if (frame_ >= 3)
				{
					if (MyFormBase.Jp())
					{
						g.DrawString(MENU_STR[mens[0]], _x + OM_EX, _y + shadow);
					}
					else
					{
						if (type == 0)
						{
							g.DrawString(MENU_STR[mens[0]], _x + OM_EX, _y + shadow);
						}
						else
						{
							// Non-Jp text in types 1 and 2 uses font size 11. Row id 12 uses size
							// 10, drawn 1 px lower. Each PushFontSize must be matched by
							// BackFontSize.
							int idx = mens[0];
							int fontSz = 11;
							int yoffset = 0;
							if (idx == 12)
							{
								fontSz = 10;
								yoffset = 1;
							}
							MyFormBase.PushFontSize(g, fontSz);
							g.DrawString(MENU_STR[mens[0]], _x + OM_EX - 8, _y + shadow + yoffset);
							MyFormBase.BackFontSize(g);
						}
					}
				}
				//右のアレ
				if (frame_ < 3)
				{
					// Badges for this row are also skipped until frame_ reaches 3.
					continue;
				}
				// Row id 7 of the menu menu gets badge img[91] when any entry of apdat_.menu_ is
				// new_. For non-Jp text the badge moves 56 px right.
				if (type_ == TYPE_MENU_MENU)
				{
					int idx = mens[0];
					if (idx == 7)
					{
						bool find = false;
						for (int j = 0; j < apdat_.menu_.Length; j++)
						{
							if (apdat_.menu_[j].new_)
							{
								find = true;
								break;
							}
						}
						if (find)
						{
							if (MyFormBase.Jp())
							{
								g.DrawImage(apdat_.resCom_.img[91], x + 4, my + 4 + shadow);
							}
							else
							{
								g.DrawImage(apdat_.resCom_.img[91], x + 4 + 56, my + 4 + shadow);
							}
						}
					}
				}
				else if (type_ == TYPE_INFO_MENU)
				{
					// Row id 10 of the info menu is badged in the same way when any recipe is
					// new_.
					int idx = mens[0];
					if (idx == 10)
					{
						bool find = false;
						for (int j = 0; j < apdat_.recipe_.Length; j++)
						{
							if (apdat_.recipe_[j].new_)
							{
								find = true;
								break;
							}
						}
						if (find)
						{
							if (MyFormBase.Jp())
							{
								g.DrawImage(apdat_.resCom_.img[91], x + 4, my + 4 + shadow);
							}
							else
							{
								g.DrawImage(apdat_.resCom_.img[91], x + 4 + 56, my + 4 + shadow);
							}
						}
					}
				}
			}
			//メニューの線
			if (frame_ >= 3)
			{
				// The border height follows the row pitch: 27 px per row in type 0, 26 px
				// otherwise.
				if (type == 0)
				{
					g.SetColor(Graphics.GetColorOfRGB(219, 185, 138));
					g.DrawRect(x + 4, y + 5, menu_w - 2, 27 * menus_.Length + 2);
					g.SetColor(Graphics.GetColorOfRGB(44, 27, 20));
					g.DrawRect(x + 3, y + 4, menu_w, 27 * menus_.Length + 4);
					g.SetColor(Graphics.GetColorOfRGB(231, 231, 199));
					g.DrawLine(x + 5, y + 5, x + 5 + menu_w - 4, y + 5, 1);
				}
				else
				{
					g.SetColor(Graphics.GetColorOfRGB(219, 185, 138));
					g.DrawRect(x + 4, y + 5, menu_w - 2, 26 * menus_.Length + 1);
					g.SetColor(Graphics.GetColorOfRGB(44, 27, 20));
					g.DrawRect(x + 3, y + 4, menu_w, 26 * menus_.Length + 3);
					g.SetColor(Graphics.GetColorOfRGB(231, 231, 199));
					g.DrawLine(x + 5, y + 5, x + 5 + menu_w - 4, y + 5, 1);
				}
			}
			// Type 0 badges sit at fixed heights, 25 px apart: menus at 25 and plans at 50. Sell
			// items take 75 only when there are six rows. Clerks and recipes then move down 25 px
			// when that sixth row exists, to 100 and 125.
			if (type == 0)
			{
				bool find = false;
				find = false;
				for (int i = 0;i < apdat_.menu_.Length;i++)
				{
					if (apdat_.menu_[i].new_)
					{
						find = true;
						break;
					}
				}
				if (find)
				{
					g.DrawImage(apdat_.resCom_.img[91], x + 7, y + 25 - 1 + shadow);
				}
				find = false;
				for (int i = 0;i < apdat_.mplan_.Length;i++)
				{
					// A plan counts only if it is new_ and its state_ equals 1.
					if (apdat_.mplan_[i].new_ && apdat_.mplan_[i].state_ == 1)
					{
						find = true;
						break;
					}
				}
				if (find)
				{
					g.DrawImage(apdat_.resCom_.img[91], x + 7, y + 50 - 1 + shadow);
				}
				find = false;
				if (menus_.Length == 6)
				{
					bool su_new = false;
					for (int i = 0;i < ((java.util.Vector<object>)p_data.pumpkin_sellItem).Size();i++)
					{
						// Each pumpkin_sellItem element is an int array whose first value indexes
						// apdat_.food_.
						int[] ssi = (int[]) ((java.util.Vector<object>)p_data.pumpkin_sellItem).ElementAt(i);
						data.Food f = apdat_.food_[ssi[0]];
						if (f.new_)
						{
							su_new = true;
							break;
						}
					}
					if (su_new)
					{
						g.DrawImage(apdat_.resCom_.img[91], x + 7, y + 75 - 1 + shadow);
					}
				}
				find = false;
				for (int i = 0;i < ((java.util.Vector<object>)p_data.clerks).Size();i++)
				{
					// clerks holds JInteger indices into apdat_.clerkData_.
					int d = ((java.lang.JInteger) ((java.util.Vector<object>)p_data.clerks).ElementAt(i)).IntValue();
					if (apdat_.clerkData_[d].new_)
					{
						find = true;
						break;
					}
				}
				if (find)
				{
					int ex = 0;
					if (menus_.Length == 6)
					{
						ex = 25;
					}
					g.DrawImage(apdat_.resCom_.img[91], x + 7, y + 75 - 1 + ex + shadow);
				}
				find = false;
				for (int i = 0;i < apdat_.recipe_.Length;i++)
				{
					if (apdat_.recipe_[i].new_)
					{
						find = true;
						break;
					}
				}
				if (find)
				{
					int ex = 0;
					if (menus_.Length == 6)
					{
						ex = 25;
					}
					g.DrawImage(apdat_.resCom_.img[91], x + 7, y + 100 - 1 + ex + shadow);
				}
				//リーダー研究中
				bool leaderStudy = false;
				// The study panel appears when a study menu is selected and study_state is 1 or 3.
				// leaderStudy also pushes the plan bars 31 px down.
				if (PlayerData.menuDev_selectMenu != null)
				{
					if (PlayerData.study_state == 1 || PlayerData.study_state == 3)
					{
						leaderStudy = true;
						if (MyFormBase.Jp())
						{
							int studyX = GameForm.VIEW_W - menu_w + x + 3 - 3 - 4 + 1;
							int _ect = 1000 * (frame_) / (3);
							int lightingH = 0;
							apdat_.DrawSeb(g, studyX + 2, y + 6 + lightingH, apdat_.resCom_.seb[21], apdat_.resCom_.img, type, _ect, _ect);
							apdat_.DrawSeb(g, studyX + 2, y + 6 + lightingH + 27, apdat_.resCom_.seb[21], apdat_.resCom_.img, type, _ect, _ect);
							if (frame_ >= 3)
							{
								g.SetColor(Graphics.GetColorOfRGB(219, 185, 138));
								g.DrawRect(studyX + 1, y + 5 + lightingH, menu_w - 2, 56);
								g.SetColor(Graphics.GetColorOfRGB(44, 27, 20));
								g.DrawRect(studyX, y + 4 + lightingH, menu_w, 58);
								g.SetColor(Graphics.GetColorOfRGB(98, 53, 8));
								g.DrawString(MyFormBase.LT("<0>を", PlayerData.menuDev_selectMenu.name_), studyX + 59, y + 13 + lightingH, 2);
								g.DrawString("研究中…", studyX + 29, y + 32 + lightingH);
								ClerkData d = data.PlayerData.menuDev_selectClerk;
								g.ClipRect(studyX, lightingH + 26, 30, 24, true);
								HumanManager.Draw_clerk(g, tempDisp_human, studyX + 16, y + 58 + lightingH, d.id_, 0, 1, d.jobInfo_, false, d.job_);
								g.PopClip();
								// study_pt is rescaled from 0..10000 to 0..100 for the number
								// display.
								int pt = game.GameUtil.RateConvert(p_data.study_pt, 0, 10000, 0, 100, true);
								apdat_.DrawNumImage(g, 10, pt, studyX + 101, y + 33 + lightingH, 0, 4);
								apdat_.DrawSeb(g, studyX + 102, y + 33 + lightingH, apdat_.resCom_.seb[10], apdat_.resCom_.img[17], 10);
							}
						}
						else
						{
							// The non-Jp panel is a fixed 100 px wide and right-aligned to the
							// game width. Its backgrounds are clipped to that width.
							const int studyW = 100;
							int studyX = gv.GetGameWidth() - studyW;
							int _ect = 1000 * (frame_) / (3);
							int lightingH = 0;
							g.ClipRect(studyX, y + 4 + lightingH, studyW, 58, true);
							apdat_.DrawSeb(g, studyX + 2, y + 6 + lightingH, apdat_.resCom_.seb[21], apdat_.resCom_.img, type, _ect, _ect);
							apdat_.DrawSeb(g, studyX + 2, y + 6 + lightingH + 27, apdat_.resCom_.seb[21], apdat_.resCom_.img, type, _ect, _ect);
							g.PopClip();
							if (frame_ >= 3)
							{
								g.SetColor(Graphics.GetColorOfRGB(219, 185, 138));
								g.DrawRect(studyX + 1, y + 5 + lightingH, studyW - 2 - 2, 56);
								g.SetColor(Graphics.GetColorOfRGB(44, 27, 20));
								g.DrawRect(studyX, y + 4 + lightingH, studyW - 2, 58);
								g.SetColor(Graphics.GetColorOfRGB(98, 53, 8));
								PushFontSize(g, 9);
								g.DrawString(MyFormBase.LT("<0>を", PlayerData.menuDev_selectMenu.name_), studyX + studyW / 2 - 14 - 6, y + 13 + lightingH + 1 + 1, 1);
								BackFontSize(g);
								PushFontSize(g, 8);
								g.DrawString("研究中…", studyX + 29 - 20 - 3, y + 32 + lightingH + 2 + 6);
								BackFontSize(g);
								ClerkData d = data.PlayerData.menuDev_selectClerk;
								g.ClipRect(studyX, lightingH + 26 - 20, 30, 24, true);
								HumanManager.Draw_clerk(g, tempDisp_human, studyX + 16, y + 58 + lightingH - 20, d.id_, 0, 1, d.jobInfo_, false, d.job_);
								g.PopClip();
								int pt = game.GameUtil.RateConvert(p_data.study_pt, 0, 10000, 0, 100, true);
								apdat_.DrawNumImage(g, 10, pt, studyX + studyW - 14, y + 33 + lightingH + 6, 0, 4);
								apdat_.DrawSeb(g, studyX + studyW - 14 + 1, y + 33 + lightingH + 6, apdat_.resCom_.seb[10], apdat_.resCom_.img[17], 10);
							}
						}
					}
				}
				// The plan bars are anchored 114 px from the right edge of VIEW_W, starting at y
				// 34, one bar every 21 px (itemH - 1).
				int offsetX = GameForm.VIEW_W - 114;
				int offsetY = 34;
				//提案表示(+リーダー研究)
				if (leaderStudy)
				{
					offsetY += 31;
				}
				int itemH = 22;
				for (int i = 0; i < p_data.now_store.Length; i++)
				{
					Store s = p_data.now_store[i];
					// Null stores and stores without a plan (-1) are skipped, but i still
					// advances. The next bar therefore keeps its slot, leaving a gap.
					if (s == null)
					{
						continue;
					}
					if (s.acting_leaderInstructId_ == -1)
					{
						continue;
					}
					data.ManagePlan man = apdat_.mplan_[s.acting_leaderInstructId_];
					// Rescales acting_cnt against a range bounded by term_ * 10800 / 24 and 0
					// (10800 when term_ is 24) onto 0..100.
					int par = game.GameUtil.RateConvert(man.acting_cnt, man.term_ * 10800 / 24, 0, 0, 100, true);
					// The bar grows with the opening frames, reaching 113 by 18 px at frame_ 3.
					int barW = game.GameUtil.RateConvert(frame_, 0, 3, 0, 113, true);
					int barH = game.GameUtil.RateConvert(frame_, 0, 3, 0, 18, true);
					g.DrawImage(apdat_.resCom_.img[80], offsetX - 3, offsetY + 2 + (itemH - 1) * i, 0, 0, barW, barH);
					g.SetColor(Graphics.GetColorOfRGB(219, 185, 138));
					g.DrawRect(offsetX - 4, offsetY + 1 + (itemH - 1) * i, barW + 1, barH + 1);
					g.SetColor(Graphics.GetColorOfRGB(231, 231, 199));
					g.DrawLine(offsetX - 4, offsetY + 1 + (itemH - 1) * i, offsetX - 4 + barW + 1, offsetY + 1 + (itemH - 1) * i, 1);
					g.SetColor(Graphics.GetColorOfRGB(49, 27, 20));
					g.DrawRect(offsetX - 4 - 1, offsetY + 1 + (itemH - 1) * i - 1, barW + 3, barH + 3);
					int mx = offsetX + 1;
					int my = offsetY + 5 + i * (itemH - 1);
					if (frame_ >= 3)
					{
						if (MyFormBase.Jp())
						{
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(data.ManagePlan.TASK_NAME[man.task_], mx, my);
							g.SetColor(SC_WINDOW_BLUE);
							//%値
							g.DrawString(MyFormBase.LT("<0>%", par), mx + 102, my, 4);
						}
						else
						{
							PushFontSize(g, 11);
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(data.ManagePlan.TASK_NAME[man.task_], mx, my);
							g.SetColor(SC_WINDOW_BLUE);
							//%値
							g.DrawString(MyFormBase.LT("<0>%", par), mx + 102, my, 4);
							BackFontSize(g);
						}
					}
				}
			}
			//▲▼
			if (apdat_.IsTopForm(this))
			{
				// The arrow is drawn only while this form is on top. It follows select_ at a 26 px
				// pitch and sits right of the menu when origin + x is under 120, left otherwise.
				int mx = UPARROW_ADDH;
				int my = 1;
				if (type == 0)
				{
					if (En())
					{
						mx += - 4;
					}
				}
				else if (type == 1)
				{
					mx += 12;
					my += - 3;
				}
				else if (type == 2)
				{
					mx += 14;
					my += - 3;
				}
				if (g.GetOriginX() + x < 120)
				{
					apdat_.resCom_.seb[30].Draw(g, x + menu_w + mx + add_w, y + 26 * select_ + 19 + my, apdat_.resCom_.img);
				}
				else
				{
					apdat_.resCom_.seb[30].Draw(g, x - 2 + add_w, y + 26 * select_ + 19 + my, apdat_.resCom_.img);
				}
			}
		}
		private int[] FrameMenu()
		{
			// -1 is the result_ left behind when the menu is cancelled.
			return FrameMenu(- 1);
		}
		/// <summary>
		/// Returns the chosen row's int array, or null while the menu stays open. The steps run in
		/// order: advance frame_ (capped at 3), redraw every form, then read input.
		/// </summary>
		private int[] FrameMenu(int backResult)
		{
			frame_++;
			if (frame_ > 3)
			{
				frame_ = 3;
			}
			formMan_.DrawAllForms();
			if (canvas_.CheckKeyRepeat(131072))
			{
				// Adding Length - 1 before the modulo keeps the index non-negative: with 4 rows, 0
				// wraps to 3. menus_ must not be empty.
				select_ = (select_ + menus_.Length - 1) % menus_.Length;
			}
			else if (canvas_.CheckKeyRepeat(524288))
			{
				select_ = (select_ + 1) % menus_.Length;
			}
			else if (canvas_.CheckKeyPulse(1048576) || (type_ == TYPE_MAIN_MENU || type_ == TYPE_MENU_MENU || type_ == TYPE_CLERK_MENU || type_ == TYPE_SYSTEM_MENU || type_ == TYPE_INFO_MENU || type_ == TYPE_ACTION_MENU || type_ == TYPE_LIST_MENU || type_ == TYPE_SETTING_MENU) && canvas_.CheckKeyPulse(262144))
			{
				// Forcing frame_ to 3 and redrawing makes the final frame fully formed. The
				// returned array is the one stored in menus_.
				frame_ = 3;
				formMan_.DrawAllForms();
				return menus_[select_];
			}
			else if (this.apdat_.IsPushSoftLabel(2) || (type_ == TYPE_MAIN_MENU || type_ == TYPE_MENU_MENU || type_ == TYPE_CLERK_MENU || type_ == TYPE_SYSTEM_MENU || type_ == TYPE_INFO_MENU || type_ == TYPE_ACTION_MENU || type_ == TYPE_LIST_MENU || type_ == TYPE_SETTING_MENU) && canvas_.CheckKeyPulse(65536))
			{
				// result_ is set before Pop so that it is in place when the form is removed.
				result_ = backResult;
				formMan_.Pop();
			}
			else if (apdat_.IsPushSoftLabel(5))
			{
				Canvas.OpenBrowser(GameDefines.URL_SITE);
			}
			return null;
		}
		//X数値入力
		public void  DrawInputValue(Graphics g, int right, int top, int value, bool inputMode, bool active, int color, int fig)
		{
			g.SetColor(Graphics.GetColorOfRGB(200, 200, 255));
			// The field is 6 px per digit plus 2: fig 3 gives 20 px. Outside input mode the whole
			// field is highlighted; in input mode only a 6 px cell for digit inputFig_, counted
			// from the right, is highlighted. The value is drawn right-aligned with anchor 4.
			int width = (fig * 6) + 2;
			if (active)
			{
				if (!inputMode)
				{
					g.FillRect(right - width - 1, top - 1, width + 2, 14);
				}
				else
				{
					g.SetColor(Graphics.GetColorOfRGB(205, 235, 111));
					g.FillRect(right - 6 - 6 * inputFig_ - 1, top, 6, 12);
				}
			}
			g.SetColor(color);
			g.DrawString(java.lang.JString.ValueOf(value), right, top, 4);
		}
		//x特定のメニュー
		public bool IsMenu()
		{
			// Unlike the confirm and cancel lists in FrameMenu, this list also accepts
			// TYPE_SAVE_MENU.
			return type_ == TYPE_MAIN_MENU || type_ == TYPE_MENU_MENU || type_ == TYPE_CLERK_MENU || type_ == TYPE_SYSTEM_MENU || type_ == TYPE_SAVE_MENU || type_ == TYPE_INFO_MENU || type_ == TYPE_SETTING_MENU || type_ == TYPE_ACTION_MENU || type_ == TYPE_LIST_MENU;
		}

		//開始メニューをスキップするもの
		public bool IsSkipWindow()
		{
			return type_ == TYPE_CLERK_MANAGER;
		}

		//スターを表示
		public void  Draw_star(Graphics g, int dx, int dy, int star_num, int haba)
		{
			// Up to five stars are drawn right to left, haba px apart. Above five, a single star
			// is drawn with the count next to it. Zero draws nothing.
			if (star_num == 0)
				return ;
			if (star_num <= 5)
			{
				for (int i = star_num - 1; i >= 0; i--)
				{
					apdat_.DrawSeb(g, dx + haba * i, dy, apdat_.resCom_.seb[37], apdat_.resCom_.img[45], 0);
				}
			}
			else
			{
				apdat_.DrawSeb(g, dx, dy, apdat_.resCom_.seb[37], apdat_.resCom_.img[45], 0);
				g.SetColor(SC_WINDOW_BLACK);
				apdat_.DrawNumImage(g, 9, star_num, dx + 12, dy + 1 + 1, 0, 1);
			}
		}

		public void  Draw_treasure(Graphics g, int dx, int dy, data.FoodSeach fs)
		{
			//個数を数える
			int num = 0;
			// Only non-zero conquest entries are counted. The spacing then tightens from 13 px (up
			// to two entries) to 9 px (six or more).
			for (int i = 0; i < fs.conquest.Length; i++)
			{
				//未設定は0 金は2 銀は1 
				if (fs.conquest[i][0] == 0)
				{
					continue;
				}
				num++;
			}
			if (num == 0)
			{
				return ;
			}
			int haba = 13;
			if (num <= 2)
			{
				haba = 13;
			}
			else if (num <= 3)
			{
				haba = 12;
			}
			else if (num <= 4)
			{
				haba = 11;
			}
			else if (num <= 5)
			{
				haba = 10;
			}
			else
			{
				haba = 9;
			}
			//金銀メダル
			for (int i = num - 1; i >= 0; i--)
			{
				if (fs.conquest[i][0] == 2)
				{
					apdat_.DrawSeb(g, dx + haba * i, dy, apdat_.resCom_.seb[41], apdat_.resCom_.img[51], 1);
				}
			}

			for (int i = num - 1; i >= 0; i--)
			{
				if (fs.conquest[i][0] == 1)
				{
					apdat_.DrawSeb(g, dx + haba * i, dy, apdat_.resCom_.seb[41], apdat_.resCom_.img[51], 0);
				}
			}
		}

		//ハート
		public static void  Draw_heart(Graphics g, int x, int y, int heart_param)
		{
			Draw_heart(g, x, y, heart_param, false);
		}
		
		public static void  Draw_heart(Graphics g, int x, int y, int heart_param, bool green)
		{
			AppData app = AppData.GetInstance();
			// heart_param goes through ClampMax with 6. Each slot uses 2 points, so at most three
			// slots are reached.
			int heart = AppData.ClampMax(heart_param, 6);
			int ox = 0;
			if( green )
			{
				ox += 9;
			}
			for (int i = 0; i < 5; i++)
			{
				if (heart <= 0)
				{
					return ;
				}
				// A full heart takes 9 px of img[67]. With 5 points the result is two full hearts
				// and one half. green shifts the source x by 9 for full hearts and left halves,
				// but not for the right half taken from x 22.
				if (heart >= 2)
				{
					g.DrawImage(app.resCom_.img[67], x + (i * 10), y, 0 + ox, 0, 9, 8);
					heart -= 2;
				}
				else if (heart == 1)
				{
					g.DrawImage(app.resCom_.img[67], x + (i * 10), y, 0 + ox, 0, 4, 8);
					g.DrawImage(app.resCom_.img[67], x + (i * 10) + 4, y, 22, 0, 5, 8);
					return ;
				}
			}
		}

		//任意の家具配置表示
		public void  Draw_furnitureSet(Graphics g, int x, int y, data.FurnitureSet furniture_set, SetMath sm)
		{
			int[] off = furniture_set.set_off_;
			int goods;
			// Without sm, setSize_ values 1, 2 and 4 map to S_MATH rows 0, 1 and 2. Any other
			// value is used unchanged.
			if (sm == null)
			{
				goods = furniture_set.setSize_;
				if (goods == 1)
				{
					goods = 0;
				}
				else if (goods == 2)
				{
					goods = 1;
				}
				else if (goods == 4)
				{
					goods = 2;
				}
			}
			else
			{
				goods = sm.data[5];
			}
			//전체 크기 %
			int magni1 = SetMath.S_MATH[goods][0];
			int magni3 = SetMath.S_MATH[goods][1];
			int zdepth = 0;
			//ドア入り口
			if (goods == 0)
			{
				x -= 16;
				y += 8;
			}
			int x_f;
			int SISUU = 2;
			//ドア、机、いす
			for (int i = 0; i < 3; i++)
			{
				data.Furniture f = null;
				int furniture_num;
				// Slots are visited in the order 1, 0, 2. Slots set to -1 are skipped. Slot 0 uses
				// the piece's frame_ as the last DrawSeb argument, slot 1 uses 0 and slot 2 uses
				// 1.
				if (i == 0)
				{
					furniture_num = 1;
				}
				else if (i == 1)
				{
					furniture_num = 0;
				}
				else
				{
					furniture_num = 2;
				}
				if (furniture_set.furniture_[furniture_num] != - 1)
				{
					f = apdat_.furniture_[furniture_set.furniture_[furniture_num]];
				}
				else
				{
					continue;
				}
				if (furniture_num == 0)
				{
					zdepth = f.frame_;
					//ドアだけ開
				}
				else if (furniture_num == 1)
				{
					zdepth = 0;
				}
				else
				{
					zdepth = 1;
				}
				for (int lt = 0; lt < 2; lt++)
				{
					// Pass lt 1 draws a second copy, shifted by set_offSize4_. It happens only
					// when flag_ bit 32 is set (slot 0) or bit 64 is set (other slots).
					if (lt == 1 && furniture_num == 0)
					{
						if (!kairo.unity.util.BitUtil.Check(furniture_set.flag_, 32))
						{
							continue;
						}
					}
					else if (lt == 1)
					{
						if (!kairo.unity.util.BitUtil.Check(furniture_set.flag_, 64))
						{
							continue;
						}
					}
					// Each slot has an offset pair. The first value moves the piece by (30, 15)
					// times magni1 percent, the second by (-30, 15) times magni3 percent. Pair (2,
					// 1) at 100 and 100 gives x = 60 - 30 = 30 and y = 30 + 15 = 45.
					x_f = off[furniture_num * SISUU] * (30 * magni1) / 100;
					int y_f = off[furniture_num * SISUU] * (15 * magni1) / 100;
					x_f += off[furniture_num * SISUU + 1] * (- 30 * magni3) / 100;
					y_f += off[furniture_num * SISUU + 1] * (15 * magni3) / 100;
					if (lt == 1)
					{
						x_f += furniture_set.set_offSize4_[0];
						y_f += furniture_set.set_offSize4_[1];
					}
					apdat_.DrawSeb(g, x + x_f, y + y_f, apdat_.resFurniture_.seb[f.seb_], apdat_.resFurniture_.img[f.img_], zdepth);
				}
			}
		}

		// 箱の上辺のＹ座標（下辺は-で）
		public static int  GetBoxHeaderY(int boxTop)
		{
			return boxTop - 16;
		}
		
		// 箱の下辺のＹ座標
		public static int  GetBoxFooterY(int boxBottom)
		{
			return boxBottom + 4;
		}
									
		public void  DrawCommand(Graphics g, System.String str, int x, int y, bool active, bool cursor)
		{
			DrawCommand(g, str, x, y, 0, active, 1, cursor);
		}
		
		public void  DrawCommand(Graphics g, System.String str, int x, int y, int anchor, bool active, bool cursor)
		{
			DrawCommand(g, str, x, y, anchor, active, 1, cursor);
		}
		
		public void  DrawCommand(Graphics g, System.String str, int x, int y, int anchor, bool active, int margin, bool cursor)
		{
			// Every overload ends here, with default anchor 0 and margin 1, and adds this form and
			// loopCounter_ for apdat_.DrawCommand.
			apdat_.DrawCommand(g, str, x, y, anchor, active, margin, cursor, this, loopCounter_);
		}

		private void  DrawMeter(Graphics g, int x, int y, int value, int max)
		{
			DrawMeter(g, x, y, value, max, 40, false);
		}
		
		private void  DrawMeter(Graphics g, int x, int y, int value, int max, int scaleNum)
		{
			DrawMeter(g, x, y, value, max, scaleNum, false);
		}
		
		private void  DrawMeter(Graphics g, int x, int y, int value, int max, int scaleNum, bool rev)
		{
			// Value is first clamped to 0..max. The -28 and -2 shifts are undone in the first
			// FillRect, so the frame starts at the caller's x and y.
			value = AppData.Clamp(value, 0, max);
			x -= 28;
			y -= 2;
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(x + 28, y + 2, scaleNum * 2 + 3, 8);
			g.SetColor(Graphics.GetColorOfRGB(64, 64, 64));
			g.FillRect(x + 29, y + 3, scaleNum * 2 + 1, 6);
			// Each of the scaleNum lanes is 1 px wide, 2 px apart, and holds up to 4 px. With max
			// 400 and 40 lanes, part is 10, and value 25 fills heights 4, 4 and 2 before the
			// remainder reaches zero.
			int part = max / scaleNum;
			int miniValue = value;
			int laneX = x + 30;
			if (rev)
			{
				// With rev, filling starts at the rightmost lane and moves left.
				laneX += (scaleNum - 1) * 2;
			}
			for (int i = 0; i < scaleNum; i++)
			{
				g.SetColor(Graphics.GetColorOfRGB(32, 32, 32));
				g.FillRect(laneX, y + 4, 1, 4);
				int miniH = AppData.ClampMax(miniValue * 4 / part, 4);
				if (miniH > 0)
				{
					g.SetColor(Graphics.GetColorOfRGB(64, 255, 128));
					g.FillRect(laneX, y + 4 + 4 - miniH, 1, miniH);
				}
				miniValue -= part;
				if (rev)
				{
					laneX -= 2;
				}
				else
				{
					laneX += 2;
				}
			}
		}
	}
}
