/*
 * Draws this sub-window once per frame, choosing one of many layouts by type_. Each branch paints
 * its frame, text and sprites through apdat_ and Graphics, and registers matching touch regions
 * with GameView.AddTouch, so input lines up with what is on screen. Several fields shared with the
 * rest of the class drive the output: frame_ times the animations, page_, page2_, select_ and
 * scrollValue_ pick the content, and apdat_ supplies images and game data. Types not matched here
 * are passed on to _draw1_1.
 */
using kairo.common.cfg;
using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		private void _draw(Graphics g)
		{
			// err_method names the running method, and err_line is set to step markers further
			// down, so they always hold the last point that drawing reached.
			err_method = "_draw()";
			// While untilActiveHide_ is set or wait_ is positive, nothing is drawn and no touch
			// areas are registered for this frame.
			if (untilActiveHide_ || wait_ > 0)
			{
				return;
			}
			// A form that is not on top may still draw when a system dialog SubForm sits above it
			// and IsSkipWindow() holds for this form.
			bool topIsSkipWindow = false;
			FormBase topForm = formMan_.GetTopForm();
			// The && chain checks GetId() == 4 first, so the SubForm cast only runs on a form with
			// that id.
			if (topForm.GetId() == 4 && ((SubForm)topForm).type_ == TYPE_DIALOG_SYSTEM && IsSkipWindow())
			{
				topIsSkipWindow = true;
			}

			// A non-menu form draws only when it is on top or when the skip-window case applies.
			// Menus go on to the next check.
			if (!IsMenu() && !topIsSkipWindow && !apdat_.IsTopForm(this))
			{
				return;
			}

			// A menu that is not on top keeps drawing under another menu. It stops drawing only
			// when the top form is a SubForm that is not a menu.
			if (IsMenu() && !apdat_.IsTopForm(this))
			{
				FormBase topForm2 = formMan_.GetTopForm();
				if (topForm2.GetId() == 4 && !((SubForm)topForm2).IsMenu())
				{
					return;
				}
			}
			// fnt is used only to measure button labels in the dialog branch.
			Font fnt = g.GetFont(null);
			if (type_ == TYPE_DIALOG || type_ == TYPE_SAVE || type_ == TYPE_NO_MYMENU)
			{
				err_line = 205;
				apdat_.DrawWindow(g, 210, 110, 0, "メッセージ", -12);
				apdat_.DrawBox(g, 26, 90, 213, 148, -12);
				if (text_ != null)
				{
					TextLayout.Draw(g, text_, 26, 105, 187, 32,
							SC_WINDOW_BLACK, 6, 34);
				}
				err_line = 206;
				// Dialog and no-menu types always draw their buttons. A save dialog draws them
				// only in saveState_ 2, and only when the labels and font are present.
				if (type_ != TYPE_SAVE
						|| (saveState_ == 2 && selectButtons_ != null && fnt != null))
				{
					// Every button uses the width of the widest label plus 2. This keeps all
					// highlights and touch areas the same width.
					float strw = 0;
					err_line = 2061;
					for (int cp = 0; cp < selectButtons_.Length; cp++)
					{
						if (selectButtons_[cp] == null)
						{
							continue;
						}
						float w = fnt.StringWidthF(selectButtons_[cp]);
						if (strw < w)
						{
							strw = w;
						}
					}
					strw += 2;

					err_line = 2062;
					int BTNTX = 200;
					int BTNTY = 200;
					for (int cp = 0; cp < selectButtons_.Length; cp++)
					{
						if (selectButtons_[cp] == null)
						{
							continue;
						}
						// Buttons are centred on x = 120 and spaced 72 apart. With 2 buttons they
						// sit at 84 and 156; with 3 they sit at 48, 120 and 192. The spacing
						// counts null entries, so a null leaves a gap.
						int x = 120 - (selectButtons_.Length - 1)
								* 72 / 2 + cp * 72;
						// The selected button gets a filled bar strw + 10 wide, centred on its x.
						if (cp == select_)
						{
							g.SetColor(SC_WINDOW_SELECT);
							g.FillRect(x - strw / 2 - 5, 152, strw + 10, 17);
						}
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(selectButtons_[cp], x, 155, 2);
						// The touch area is the highlight grown by BTNTX / 2 = 100 on each side
						// and by BTNTY / 2 = 100 above. The code 0x20000 | cp reports which button
						// was hit.
						surface.GameView.AddTouch(g, 3,
								(int)(x - strw / 2 - 5 - BTNTX / 2),
								152 - BTNTY / 2,
								(int)(strw + 10 + BTNTX), 17 + BTNTY,
								0x20000 | cp);
					}
				}
				err_line = 207;
			}
			else if (type_ == TYPE_DIALOG_CHARA)
			{
				// Character dialogs, waits, endings and test builds draw nothing in this method.
				return;
			}
			else if (type_ == TYPE_MAIN_MENU)
			{
				// Menu types differ only in the second DrawMenu argument: 0 for the main menu, 2
				// for the clerk menu, 1 for all others. Each menu type registers the same
				// AddTouch(4, 22) entry.
				DrawMenu(g, 0);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_SETTING_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_MENU_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_CLERK_MENU)
			{
				DrawMenu(g, 2);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_ACTION_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_LIST_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_INFO_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_SYSTEM_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_SAVE_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_TALK)
			{
				// The talk window draws the laid-out text, then a portrait and a name for the
				// speaker chosen by humanCharaIndex_.
				apdat_.DrawWindow(g, 202, 122, 0, "会話ウィンドウ", -12);
				apdat_.DrawBox(g, 27, 82, 214, 159, -12);
				g.DrawImage(apdat_.resCom_.img[41], 174, 157);
				textLay_.Draw(g, 37, 90);
				int lff = 0;
				// In English the name font drops to 10 and the name moves down 1 pixel. The
				// PushFontSize here must be matched by the BackFontSize below.
				if (En())
				{
					PushFontSize(g, 10);
					lff = 1;
				}
				g.SetColor(SC_WINDOW_BLACK);
				// humanCharaIndex_ values -1 and -2 pick two fixed sprites and names. Values below
				// 1000 index guest_ directly. Values of 1000 and above index clerkData_ by value %
				// 1000, so 1003 shows clerkData_[3].
				if (humanCharaIndex_ == -1)
				{
					apdat_.DrawSeb(g, 193, 179,
							apdat_.resCom_.seb[33],
							apdat_.resCom_.img[200], 0);
					g.DrawString(HISHOKO_NAME, 84, 164 + lff);
				}
				else if (humanCharaIndex_ == -2)
				{
					apdat_.DrawSeb(g, 193, 179,
							apdat_.resCom_.seb[65],
							apdat_.resCom_.img[198], 0);
					g.DrawString(PUMPKIN_NAME, 84, 164 + lff);
				}
				else if (humanCharaIndex_ < 1000)
				{
					data.Guest gt = apdat_.guest_[humanCharaIndex_ % 1000];
					game.HumanManager.Draw_human(g, tempDisp_human, 193, 179,
							gt.id_, 0, 2, false, null, 0);
					g.DrawString(gt.name_, 84, 164 + lff);
				}
				else
				{
					data.ClerkData cd = apdat_.clerkData_[humanCharaIndex_ % 1000];
					game.HumanManager.Draw_clerk(g, tempDisp_human, 193, 179,
							cd.id_, 13, 2, cd.jobInfo_, false, cd.job_, cd.sex_);
					g.DrawString(cd.name_, 84, 164 + lff);
				}
				if (En())
				{
					BackFontSize(g);
				}
				surface.GameView.AddTouch(2);
			}
			else if (type_ == TYPE_EVENT)
			{
				// eventIds_[page_] picks variant 0 or 1. The variant decides the background, the
				// staff animation and the gender passed to the mini characters.
				int q_no = eventIds_[page_];
				apdat_.DrawWindow(g, 222, 170, 0, "イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				int yt = 67;
				if (q_no == 0)
				{
					g.DrawImage(apdat_.resCom_.img[130], 30, yt);
				}
				else
				{
					g.DrawImage(apdat_.resCom_.img[131], 30, yt);
				}
				/**
				 * セリフ
				 */
				yt = 159;
				// SERIF_H maps frame_ from 5..60 onto a height of 0..48. The text is clipped to
				// that height, so it is uncovered from the top as the frames advance.
				int SERIF_H = game.GameUtil.RateConvert(frame_, 5, 60, 0, 48, true);
				g.ClipRect(0, yt, 240, SERIF_H, true);
				// Japanese text gets a box 49 high and layout flag 2. Other languages get 46 and
				// flag 34.
				if (Jp())
				{
					TextLayout.Draw(g, eventTexts_[page_], 28, yt, 182, 49,
							SC_WINDOW_BLACK, 6, 2);
				}
				else
				{
					TextLayout.Draw(g, eventTexts_[page_], 28, yt, 182, 46,
							SC_WINDOW_BLACK, 6, 34);
				}
				g.PopClip();
				/**
				 * 職員達のアニメーション
				 */
				yt = 67;
				g.ClipRect(0, yt, 240, 79, true);
				// The offset table advances one entry every 2 frames and holds its last entry once
				// frame_ runs past it. For example, a 10-entry table at frame_ 30 gives index 15,
				// which is clamped to 9.
				int tmp_frame = frame_ / 2;
				int anime_y;
				if (q_no == 0)
				{
					if (tmp_frame > EVENT_HAPPY_ANIME_OY.Length - 1)
					{
						tmp_frame = EVENT_HAPPY_ANIME_OY.Length - 1;
					}
					anime_y = EVENT_HAPPY_ANIME_OY[tmp_frame] + 148;
					apdat_.DrawSeb(g, 95, anime_y,
							apdat_.resCom_.seb[59],
							apdat_.resCom_.img[132], 0);
					apdat_.DrawSeb(g, 143, anime_y,
							apdat_.resCom_.seb[59],
							apdat_.resCom_.img[132], 1);
				}
				else if (q_no == 1)
				{
					if (tmp_frame > EVENT_SAD_ANIME_OY.Length - 1)
					{
						tmp_frame = EVENT_SAD_ANIME_OY.Length - 1;
					}
					// The sad variant sits 3 pixels higher than the happy one, and its right
					// sprite is 1 pixel further left.
					anime_y = EVENT_SAD_ANIME_OY[tmp_frame] + 148 - 3;
					apdat_.DrawSeb(g, 95, anime_y,
							apdat_.resCom_.seb[60],
							apdat_.resCom_.img[133], 0);
					apdat_.DrawSeb(g, 142, anime_y,
							apdat_.resCom_.seb[60],
							apdat_.resCom_.img[133], 1);
				}
				bool bMale = true;
				if (q_no == 1)
				{
					bMale = false;
				}
				// Four mini characters stand in fixed slots. yp / 2 gives 0, 0, 1, 1, so each pair
				// shares a value.
				int[] charaX = new int[] { 44, 65, 174, 196 };
				for (int yp = 0; yp < 4; yp++)
				{
					p_data.Draw_miniChara(g, charaX[yp], 143, frame_, yp / 2, bMale);
				}
				surface.GameView.AddTouch(2);
				g.PopClip();
			}
			else if (type_ == TYPE_CONFIG)
			{
				// Config drawing has three layouts: Japanese, the en-US language code, and one
				// shared layout for every other language.
				if (Jp())
				{
					DrawConfig_jp(g);
				}
				else if (kairo.unity.util.Language.GetLanguageCode() == "en-US")
				{
					DrawConfig_en(g);
				}
				else
				{
					DrawConfig_lang(g);
				}
			}
			else if (type_ == TYPE_MANUAL)
			{
				// Outside Japanese the manual window is 40 wider. The arrows and the text box each
				// move out by SIZE_R / 2 = 20 on each side.
				int SIZE_R = 0;
				if (!Jp())
				{
					SIZE_R = 40;
				}
				string tutorialTicle = "遊び方";
				if (Jp())
				{
					// The title shows the page as page_ + 1 over the number of manual texts, so
					// page_ 0 of 5 reads 1/5.
					apdat_.DrawWindow(g, 180 + SIZE_R, 166, 0,
							tutorialTicle + " " + (page_ + 1) + "/"
							+ apdat_.manualTexts_.Length);
				}
				else if (En())
				{
					apdat_.DrawWindow(g, 180 + SIZE_R, 166, 0,
							LT(tutorialTicle) + " " + (page_ + 1) + "/"
							+ apdat_.manualTexts_.Length);
				}
				// The arrow offset frame_ % 20 / 5 steps through 0 to 3. It is subtracted on the
				// left arrow and added on the right, so the two bob outward together.
				surface.GameView.AddTouch(g, 1,
						44 - frame_ % 20 / 5 - SIZE_R / 2,
						56,
						apdat_.resCom_.seb[28], 3, 16);
				surface.GameView.AddTouch(g, 1,
						193 + frame_ % 20 / 5 + SIZE_R / 2,
						56,
						apdat_.resCom_.seb[28], 0, 18);

				apdat_.DrawBox(g, 37 - SIZE_R / 2, 60,
						203 + SIZE_R / 2, 197);
				// The last manual page replaces the laid-out text with an about screen: a title, a
				// product line, a credit and a clipped picture.
				if (page_ == apdat_.manualTexts_.Length - 1)
				{
					g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
					g.DrawString("このゲームについて", 120, 80, 2);

					// Only the trial build appends "Lite" to the product name, with a leading
					// space outside Japanese.
					if (!Config.TRIAL_VERSION)
					{
						g.DrawString("大盛グルメ食堂", 120, 166, 2);
					}
					else if (Jp())
					{
						g.DrawString(LT("大盛グルメ食堂") + "Lite", 120, 166, 2);
					}
					else
					{
						g.DrawString(LT("大盛グルメ食堂") + " Lite", 120, 166, 2);
					}
					g.DrawString("(C)callelin", 120, 182, 2);
					// The clip keeps both the picture and Draw_manual inside the 162 by 46 frame.
					// PopClip must follow.
					g.ClipRect(39, 101, 162, 46, true);
					g.DrawImage(apdat_.resMinigame_.img[10], 39, 101,
							26, 27,
							162, 46);
					p_data.Draw_manual(g);
					g.PopClip();
				}
				else
				{
					textLay_.Draw(g, 48 - SIZE_R / 2, 80);
				}
				surface.GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_NEWS)
			{
				if (Jp())
				{
					apdat_.DrawWindow(g, 194, 186, 0,
							"まんぷく新聞 " + (page_ + 1) + "/" + pagesNum_);
				}
				else if (En())
				{
					apdat_.DrawWindow(g, 194, 186, 0,
							LT("まんぷく新聞 ") + " " + (page_ + 1) + "/" + pagesNum_);
				}
				g.DrawImage(apdat_.resCom_.img[78], 35, 59);
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString(name_, 120, 81, 2);
				// Page arrows are registered only when the news has more than one page.
				if (pagesNum_ > 1)
				{
					surface.GameView.AddTouch(g, 1,
							44 - frame_ % 20 / 5, 46,
							apdat_.resCom_.seb[28], 3, 16);
					surface.GameView.AddTouch(g, 1,
							193 + frame_ % 20 / 5, 46,
							apdat_.resCom_.seb[28], 0, 18);
				}
				apdat_.DrawBox(g, 31, 82, 210, 209);
				// The laid-out text is offset by page_ * 18 * 6, which is 108 more per page. Page
				// 2, for example, starts 216 into the layout.
				textLay_.Draw(g, 41, 106, page_ * 18 * 6);
				surface.GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_WAIT)
			{
				return;
			}
			else if (type_ == TYPE_CLEARPOINT)
			{
				Draw_clearPoint(g);
				surface.GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_ENDING)
			{
				return;
			}
			else if (type_ == TYPE_DIALOG_SYSTEM)
			{
				int h = 108;
				// hs is the box width, mapped from frame_ 1..3 onto 6..232. w = 120 - hs / 2 keeps
				// the box centred, so at full width it spans x 4 to 235.
				int hs = game.GameUtil.RateConvert(frame_, 1, 3, 6, 232, true);
				int basey = 53;
				int w = 120 - hs / 2;
				g.SetColor(Graphics.GetColorOfRGB(
						43, 37, 32));
				// The frame is drawn as a dark outline, then two lighter rectangles inset by 1 and
				// 2 pixels, then a fill inset by 3.
				g.DrawRect(w, h, hs - 1, basey - 1 - 1);
				g.DrawLine(w, h + basey - 2, w + hs - 1, h + basey - 2, 1);
				g.SetColor(Graphics.GetColorOfRGB(199, 184, 175));
				g.DrawRect(w + 1, h + 1, hs - 3, basey - 4);
				g.SetColor(Graphics.GetColorOfRGB(163, 150, 141));
				g.DrawRect(w + 2, h + 2, hs - 5, basey - 6);
				g.SetColor(Graphics.GetColorOfRGB(
						72, 61, 55));
				g.FillRect(w + 3, h + 3, hs - 6, basey - 7);
				// Text appears only from frame 3, once the box has finished opening. The indicator
				// sprite blinks, showing for 30 of every 50 frames.
				if (frame_ >= 3)
				{
					g.SetColor(Graphics.GetColorOfRGB(241, 241, 241));
					if (Jp())
					{
						g.DrawString2(text_, 120, 108 + 27, 2);
					}
					else
					{
						g.DrawString2(text_, 120, 108 + 27, 34);
					}
					if (frame_ % 50 < 30)
					{
						apdat_.DrawSeb(g, 223, h + 40,
								apdat_.resCom_.seb[29],
								apdat_.resCom_.img[43], 0);
					}
				}
				surface.GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_TEST_BUILD)
			{
				return;
			}
			else if (type_ == TYPE_MAPCHANGE)
			{
				// Subtracting the origin makes x and y the screen's top-left corner, whatever
				// translation g has. The band therefore covers the full view width.
				int x = 0 - g.GetOriginX();
				int y = 0 - g.GetOriginY();
				int w = GameForm.VIEW_W;
				int h = GameForm.VIEW_H;
				int hemisphere = 80;
				// The band is a grey fill at alpha 100 drawn in one render mode. The next
				// SetRenderMode switches back before the white edge lines are drawn.
				g.SetRenderMode(0, 255, 255);
				g.SetColor(Graphics.GetColorOfRGB(60, 60, 60, 100));
				g.FillRect(x, (y + h) / 2 - hemisphere / 2, w, hemisphere);
				g.SetRenderMode(0, 255, 0);
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawLine(x, (y + h) / 2 - hemisphere / 2, w,
						(y + h) / 2 - hemisphere / 2, 1);
				g.DrawLine(x, (y + h) / 2 + hemisphere / 2, w,
						(y + h) / 2 + hemisphere / 2, 1);

				int ix = 0;
				// ix counts only non-null stores, so the icons are spaced by how many stores exist
				// rather than by their array slots.
				for (int i = 0; i < p_data.now_store.Length; i++)
				{
					if (p_data.now_store[i] == null)
					{
						continue;
					}
					// ix is spread over -1..nowStoreNum onto 0..240, which leaves a margin at each
					// end. With 3 stores, ix 0, 1 and 2 land at 60, 120 and 180.
					int mx = game.GameUtil.RateConvert(
							ix, -1, p_data.nowStoreNum - 1 + 1, 0, 240, true);
					// The store at page_ sits 9 pixels higher than the others and gets a distinct
					// frame and fill.
					int my = (y + h) / 2 - 19;
					if (i != page_)
					{
						my = (y + h) / 2 - 10;
					}
					if (i == page_)
					{
						g.SetColor(Graphics.GetColorOfRGB(252, 239, 193));
						g.FillRect(mx - 19, my, 38, 38);
						g.SetColor(Graphics.GetColorOfRGB(255, 178, 255));
						g.DrawRect(mx - 19 - 2, my - 2, 41, 41);
						g.SetColor(Graphics.GetColorOfRGB(236, 115, 64));
						g.DrawRect(mx - 19 - 1, my - 1, 39, 39);
						g.SetColor(Graphics.GetColorOfRGB(247, 195, 170));
						g.DrawRect(mx - 19, my, 37, 37);
						// Each touch area is the 38-pixel tile grown 30 on each side. The code
						// 0xD0000 | i carries the array slot i, not ix.
						surface.GameView.AddTouch(g, 3, mx - 19 - 30, my - 30, 98, 98, 0xD0000 | i);
					}
					else
					{
						g.SetColor(Graphics.GetColorOfRGB(240, 207, 145));
						g.FillRect(mx - 19, my, 38, 38);
						g.SetColor(Graphics.GetColorOfRGB(202, 81, 45));
						g.DrawRect(mx - 19 - 2, my - 2, 41, 41);
						g.SetColor(Graphics.GetColorOfRGB(226, 147, 123));
						g.DrawRect(mx - 19 - 1, my - 1, 39, 39);
						g.SetColor(Graphics.GetColorOfRGB(240, 207, 145));
						g.DrawRect(mx - 19, my, 37, 37);
						surface.GameView.AddTouch(g, 3, mx - 19 - 30, my - 30, 98, 98, 0xD0000 | i);
					}
					apdat_.DrawSeb(g, mx - 7, my + 3,
							apdat_.resCom_.seb[55],
							apdat_.resCom_.img[70], i);
					// Both number sprites show frame 3 and frame i. Outside Japanese the two
					// sprites swap sides and shift slightly.
					if (Jp())
					{
						apdat_.DrawSeb(g, mx + 4, my + 32,
								apdat_.resCom_.seb[52],
								apdat_.resCom_.img[65], 3);
						apdat_.DrawSeb(g, mx - 10, my + 32,
								apdat_.resCom_.seb[52],
								apdat_.resCom_.img[65], i);
					}
					else
					{
						apdat_.DrawSeb(g, mx + 4 - 10 + 2, my + 32 + 1,
								apdat_.resCom_.seb[52],
								apdat_.resCom_.img[65], 3);
						apdat_.DrawSeb(g, mx - 10 + 20 + 2, my + 32,
								apdat_.resCom_.seb[52],
								apdat_.resCom_.img[65], i);
					}
					if (i == page_)
					{
						// Only the selected store gets the cursor sprite to its right.
						apdat_.resCom_.seb[30].Draw(g, mx + 26, my + 19,
								apdat_.resCom_.img, -1);
					}
					ix++;
				}
			}
			else if (type_ == TYPE_GUEST_INFO || type_ == TYPE_GUEST_INFO_FROM_G)
			{
				// The in-store guest view uses a taller window and offY = -16. This moves every
				// box and line below up by offY / 2 = 8.
				int offY = 0;
				if (type_ == TYPE_GUEST_INFO)
				{
					apdat_.DrawWindow(g, 222, 153, 0, "お客さん情報", -12);
					offY = -16;
				}
				else
				{
					apdat_.DrawWindow(g, 222, 135, 0, "お客さん情報", -12);
				}
				apdat_.DrawBox(g, 15, 75 + offY / 2, 224,
						75 + offY / 2 + 98);

				data.Guest guest = null;
				if (type_ == TYPE_GUEST_INFO)
				{
					// The guest comes from the current store's human list at human_index, and only
					// when human_job is 0. In any other case, or when the human has data_index -1,
					// the method returns after drawing only the window and box.
					game.Human hm = null;
					if (human_job == 0)
					{
						java.util.Vector humans = apdat_.hm.GetHumans_s(apdat_.GetNowStoreIndex());
						hm = (game.Human)humans.ElementAt(human_index);
					}
					if (hm == null)
					{
						return;
					}
					if (hm.data_index == -1)
					{
						return;
					}
					guest = apdat_.guest_[hm.data_index];
				}
				else if (type_ == TYPE_GUEST_INFO_FROM_G)
				{
					guest = apdat_.guest_[guest_index];
				}
				int px = 18;
				int py = 71 + offY / 2;
				// The generation icon and its name are drawn only for generation_ values below 6.
				if (guest.generation_ < 6)
				{
					apdat_.DrawSeb(g, px, py,
							apdat_.resCom_.seb[63],
							apdat_.resCom_.img[77],
							guest.generation_);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(data.Generation.NAME[guest.generation_], px + 18, py + 2);
				}

				py = 91 + offY / 2;
				// The rectangle, edge lines and short diagonals make a speech-bubble outline with
				// cut corners. The block after it draws the bubble's tail.
				g.SetColor(Graphics.GetColorOfRGB(239, 237, 237));
				g.DrawRect(19, py, 200, 37);
				g.SetColor(Graphics.GetColorOfRGB(222, 219, 219));
				g.DrawLine(20, py - 1, 218, py - 1, 1);
				g.DrawLine(20, py + 38, 218, py + 38, 1);
				g.DrawLine(18, py + 1, 18, py + 36, 1);
				g.DrawLine(220, py + 1, 220, py + 36, 1);
				g.DrawLine(19, py + 1 + 1, 21, py - 1 + 1, 1);
				g.DrawLine(218, py - 1 + 1, 220, py + 1 + 1, 1);
				g.DrawLine(220, py + 36, 218, py + 38, 1);
				g.DrawLine(21, py + 38, 19, py + 36, 1);

				// 吹き出しの口
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.FillRect(76, py + 37, 3, 6);
				g.SetColor(Graphics.GetColorOfRGB(222, 219, 219));
				g.DrawLine(76, py + 38, 76, py + 42, 1);
				g.SetColor(Graphics.GetColorOfRGB(222, 219, 219));
				g.DrawLine(77, py + 42, 80, py + 39, 1);
				g.SetColor(Graphics.GetColorOfRGB(223, 235, 239));
				g.DrawLine(77, py + 42 - 1, 80, py + 39 - 1, 1);
				g.SetColor(Graphics.GetColorOfRGB(239, 237, 237));
				g.DrawLine(77, py + 42 - 2, 80, py + 39 - 2, 1);

				px = 28;
				py = 95 + offY / 2;
				g.SetColor(SC_WINDOW_BLUE);
				// LT fills the <0> placeholder with the guest's high score for the store.
				g.DrawString(LT("お店に点をつけるなら <0>点…。", (long)guest.storeEva_highScore), px, py);
				g.DrawString(GetGuestMessage(guest), px, py + 16);
				game.HumanManager.Draw_human(g, tempDisp_human, 65,
						py + 57, guest.id_, 0, 1, false, null, 0);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(guest.name_, 97, py + 39);

				py = 164 + offY / 2;
				if (Jp())
				{
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("食い気", 26, py);
					g.DrawString("お友達", 130, py);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(GetGuestEatMem(guest), 66, py);
					g.DrawString(GetGuestFriendMem(guest), 175, py);
				}
				else
				{
					// Outside Japanese the labels use font size 9 and sit 1 pixel lower. The
					// friend value moves from 175 to 167.
					int ly = 1;
					PushFontSize(g, 9);
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("食い気", 26, py + ly);
					g.DrawString("お友達", 130, py + ly);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(GetGuestEatMem(guest), 66, py + ly);
					g.DrawString(GetGuestFriendMem(guest), 167, py + ly);
					BackFontSize(g);
				}
				g.SetColor(SC_WINDOW_BLACK);
				// Only the in-store guest view shows the touch-to-follow hint.
				if (type_ == TYPE_GUEST_INFO)
				{
					py = 180;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("タッチすると追跡します", 120, py, 2);
				}
				surface.GameView.AddTouch(2);
			}
			else if (type_ == TYPE_CLERK_INFO || type_ == TYPE_CLERK_INFO_FROM_MAIN
					|| type_ == TYPE_CLERK_INFO_FROM_ALL || type_ == TYPE_CLERK_SELECT
					|| type_ == TYPE_CLERK_JOBOFFER)
			{
				// page_ is overwritten from scrollValue_ every frame, so the scroll position
				// decides which clerk page is shown.
				page_ = scrollValue_;

				data.ClerkData clerkData = null;
				// The clerk's source depends on the type. The two direct types use
				// clerkData_index, TYPE_CLERK_INFO and job offers use ary2 at page2_, and
				// selection uses a boxed JInteger from clerks_stock. A counter and paging arrows
				// appear only when the source holds more than one clerk.
				if (type_ == TYPE_CLERK_INFO_FROM_MAIN || type_ == TYPE_CLERK_INFO_FROM_ALL)
				{
					clerkData = apdat_.clerkData_[clerkData_index];
					apdat_.DrawWindow(g, 222, 159, 0, "店員情報");
				}
				else if (type_ == TYPE_CLERK_INFO)
				{
					clerkData = (data.ClerkData)ary2.ElementAt(page2_);
					if (ary2.Size() > 1)
					{
						apdat_.DrawWindow(g, 222, 159, 0,
								LT("店員情報 <0>/<1>", (page2_ + 1) + "\t" + ary2.Size()));
						surface.GameView.AddTouch(g, 1,
								49 - frame_ % 20 / 5, 60,
								apdat_.resCom_.seb[28], 3, 16);
						surface.GameView.AddTouch(g, 1,
								188 + frame_ % 20 / 5, 60,
								apdat_.resCom_.seb[28], 0, 18);
					}
					else
					{
						apdat_.DrawWindow(g, 222, 159, 0, "店員情報");
					}
				}
				else if (type_ == TYPE_CLERK_SELECT)
				{
					int clerkIndex = ((java.lang.JInteger)p_data.clerks_stock.ElementAt(page2_)).IntValue();
					clerkData = apdat_.clerkData_[clerkIndex];
					if (p_data.clerks_stock.Size() == 1)
					{
						apdat_.DrawWindow(g, 222, 159, 0, "店員情報");
					}
					else
					{
						apdat_.DrawWindow(g, 222, 159, 0,
								LT("店員情報 <0>/<1>", (page2_ + 1) + "\t" + p_data.clerks_stock.Size()));
						surface.GameView.AddTouch(g, 1,
								49 - frame_ % 20 / 5, 60,
								apdat_.resCom_.seb[28], 3, 16);
						surface.GameView.AddTouch(g, 1,
								188 + frame_ % 20 / 5, 60,
								apdat_.resCom_.seb[28], 0, 18);
					}
				}
				else if (type_ == TYPE_CLERK_JOBOFFER)
				{
					clerkData = (data.ClerkData)ary2.ElementAt(page2_);
					if (ary2.Size() == 1)
					{
						apdat_.DrawWindow(g, 222, 159, 0, "求人募集");
					}
					else
					{
						apdat_.DrawWindow(g, 222, 159, 0,
								LT("求人募集 <0>/<1>", (page2_ + 1) + "\t" + ary2.Size()));
						surface.GameView.AddTouch(g, 1,
								49 - frame_ % 20 / 5, 60,
								apdat_.resCom_.seb[28], 3, 16);
						surface.GameView.AddTouch(g, 1,
								188 + frame_ % 20 / 5, 60,
								apdat_.resCom_.seb[28], 0, 18);
					}
				}

				apdat_.DrawBox(g, 16, 79, 224, 177);
				int y = 75;
				// Pages 0 and 1 show the clerk's name header; later pages show the job-history
				// title instead.
				if (page_ == 0 || page_ == 1)
				{
					if (type_ == TYPE_CLERK_JOBOFFER)
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(clerkData.name_, 48, y);
					}
					else if (clerkData.nowStoreIndex != -1)
					{
						apdat_.DrawSeb(g, 23, y - 3,
								apdat_.resCom_.seb[55],
								apdat_.resCom_.img[70],
								clerkData.nowStoreIndex);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(clerkData.name_, 48, y);
						if (Jp())
						{
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString("担当", 147, y);
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(data.ClerkData.JOBINFO_STR[clerkData.jobInfo_], 183, y);
						}
						else
						{
							int ly = 1;
							PushFontSize(g, 10);
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString("担当", 147, y + ly);
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(data.ClerkData.JOBINFO_STR[clerkData.jobInfo_], 173, y + ly);
							BackFontSize(g);
						}
					}
					else
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(clerkData.name_, 48, y);
						if (Jp())
						{
							g.DrawString("控室", 165, y);
						}
						else
						{
							int ly = 1;
							PushFontSize(g, 10);
							g.DrawString("控室", 155, y + ly);
							BackFontSize(g);
						}
					}
				}
				else
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("経験職業の一覧", 120, y, 2);
				}

				if (type_ == TYPE_CLERK_JOBOFFER)
				{
					Draw_btmMsg(g, "タッチで採用する", 193);
				}
				else if (page_ == 0)
				{
					g.SetColor(SC_WINDOW_BLACK);
					int workMonths = 0;
					// Counts the months 0 to 11 whose bit BitUtil.Check finds set in
					// goWorkMonthNum_. For example, a mask of 0b101 gives 2.
					for (int month = 0; month < 12; month++)
					{
						if (kairo.unity.util.BitUtil.Check(clerkData.goWorkMonthNum_, 1 << month))
						{
							workMonths++;
						}
					}
					if (Jp())
					{
						g.DrawString("今期", 24, 195);
						g.DrawString("勤務", 96, 195);
						g.DrawString(LT("", (long)workMonths), 90, 195, 4);
					}
					else
					{
						int ly = 1;
						PushFontSize(g, 9);
						g.DrawString("今期", 17, 195 + ly);
						g.DrawString("勤務", 106, 195 + ly);
						g.DrawString(LT("", (long)workMonths), 103, 195 + ly, 4);
						BackFontSize(g);
					}
					// Selection and the other info types share the same button box and touch code
					// 20. Only the button label differs.
					if (type_ == TYPE_CLERK_SELECT)
					{
						Draw_btmMsg(g, "配属する", 181, 191);
						surface.GameView.AddTouch(g, 4,
								145 + DLGSEL_TRECT[0][0],
								191 + DLGSEL_TRECT[0][1],
								73 + DLGSEL_TRECT[0][2],
								17 + DLGSEL_TRECT[0][3], 20);
					}
					else
					{
						Draw_btmMsg(g, "食事支給", 181, 191);
						surface.GameView.AddTouch(g, 4,
								145 + DLGSEL_TRECT[0][0],
								191 + DLGSEL_TRECT[0][1],
								73 + DLGSEL_TRECT[0][2],
								17 + DLGSEL_TRECT[0][3], 20);
					}
				}
				else if (page_ == 1)
				{
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("タッチでｽｷﾙを変更", 120, 195, 2);
				}
				else
				{
					Draw_btmMsg(g, "転職する", 193);
				}
				// The last page index is 2 + ((ary1.Size() - 1) / 6 + 1) - 1. With 13 jobs this
				// gives 4, so pages 2, 3 and 4 hold jobs 0 to 5, 6 to 11, and 12.
				apdat_.DrawVerticalScroll2(g, 225, 91, 4, 98, page_,
						2 + ((ary1.Size() - 1) / 6 + 1) - 1, 1);

				if (page_ == 0)
				{
					game.HumanManager.Draw_clerk(g, tempDisp_human, 66, 134,
							clerkData.id_, 0, 1, clerkData.jobInfo_, true, clerkData.job_);
					// A clerk at level 5 in the current job gets an extra mark beside the
					// portrait.
					if (clerkData.job_lv_[clerkData.job_.id_] == 5)
					{
						apdat_.DrawSeb(g, 79, 125,
								apdat_.resCom_.seb[37],
								apdat_.resCom_.img[45], 1);
					}
					int px = 122;
					int py;
					int[] param = clerkData.disp_v;
					for (int pi = 0; pi < 4; pi++)
					{
						py = 97 + pi * 17;
						g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
						g.DrawRect(px, py, 91, 16);
						g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
						g.FillRect(px + 1, py + 1, 40, 15);
						g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
						g.DrawLine(px + 1 + 40, py,
								px + 1 + 40, py + 15, 1);
						g.SetColor(SC_WINDOW_BLUE);
						if (Jp())
						{
							g.DrawString(data.ClerkData.PARAM_STR[pi], px + 1 + 20, py + 3, 2);
						}
						else
						{
							int ly = 1;
							PushFontSize(g, 9);
							g.DrawString(data.ClerkData.PARAM_STR[pi], px + 1 + 20, py + 3 + ly, 2);
							BackFontSize(g);
						}
						int barW = 0;
						// Each bar is at most 49 pixels. Parameter 3 maps from 3..99, while the
						// others map from 0..999, and the number sprite style differs to match.
						if (pi == 3)
						{
							barW = game.GameUtil.RateConvert(param[pi], 3, 99, 0, 49, true);
						}
						else
						{
							barW = game.GameUtil.RateConvert(param[pi], 0, 999, 0, 49, true);
						}
						g.SetColor(Graphics.GetColorOfRGB(133, 214, 81));
						g.FillRect(px + 42, py + 1, barW, 15);
						g.SetColor(Graphics.GetColorOfRGB(92, 51, 51));
						if (pi == 3)
						{
							apdat_.DrawNumImage(g, 3, (long)param[pi], px + 68, py + 4, 0, 2);
						}
						else
						{
							apdat_.DrawNumImage(g, 14, (long)param[pi], px + 68, py + 4, 0, 2);
						}
					}
					g.DrawImage(apdat_.resCom_.img[109], 41, 137);

					px = 67;
					py = 141;
					// The frame is p_energy_ * 3 + 1 pixels wide. The fill maps now_energy_
					// 0..100000 onto 0..10 steps of 3 pixels, so 50000 gives 15 pixels.
					int energyW = clerkData.p_energy_ * 3 + 1;
					g.DrawImage(apdat_.resCom_.img[50], px, py, 0, 0, energyW, 5);
					int gauge = game.GameUtil.RateConvert(clerkData.now_energy_, 0, 100000, 0, 10, true) * 3;
					g.DrawImage(apdat_.resCom_.img[50], px + 1, py + 1, 1, 5, gauge, 3);
					g.SetColor(Graphics.GetColorOfRGB(47, 103, 19));
					g.DrawLine(px + energyW - 1, py, px + energyW - 1, py + 5 - 1, 1);

					px = 21;
					py = 153;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("月給", px, py);
					g.DrawString(YEN("円", (long)clerkData.salary_), px + 94, py, 4);
					py += 18;
					g.DrawString("" + clerkData.job_.name_, px, py);
					int lvOffX = 0;
					// Under zh-CN the Lv label moves 10 pixels left.
					if (kairo.unity.util.Language.GetLanguageCode() == "zh-CN")
					{
						lvOffX = -10;
					}
					g.DrawString("Lv", px + 95 + lvOffX, py);
					apdat_.DrawNumImage(g, 3, (long)clerkData.job_lv_[clerkData.job_.id_], px + 110, py);
					g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawRect(px - 2, py - 3, 201, 17);
					g.DrawLine(px + 124, py - 3, px + 124, py + 16, 1);
					g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
					g.FillRect(px + 124 + 1, py - 3 + 1, 74, 16);
					// Under zh-CN the experience label is drawn as bold text at size 8 instead of
					// an image. The font size is restored afterwards.
					if (kairo.unity.util.Language.GetLanguageCode() == "zh-CN")
					{
						Font font = new Font();
						int sz = font.GetSize();
						font.SetSize(8, true);
						g.SetFont(font);
						g.SetColor(0, 247, 154);
						g.DrawStringBold("经验值", px + 130, py, -16777216);
						font.SetSize(sz, true);
						g.SetFont(font);
					}
					else
					{
						g.DrawImage(apdat_.resCom_.img[54], px + 130, py);
					}
					g.SetColor(Graphics.GetColorOfRGB(92, 51, 51));
					int exp = clerkData.job_exp_[clerkData.job_.id_];
					// At level 5 the experience shows as 0. The gauge maps experience against
					// exp_lv_ for the current level onto 68 pixels: red for the filled part and
					// dark green for the rest.
					if (clerkData.job_lv_[clerkData.job_.id_] == 5)
					{
						exp = 0;
					}
					g.DrawString("" + exp, px + 197, py - 2, 4);
					gauge = game.GameUtil.RateConvert(exp, 0,
							clerkData.job_.exp_lv_[clerkData.job_lv_[clerkData.job_.id_]],
							0, 68, true);
					g.SetColor(Graphics.GetColorOfRGB(242, 17, 13));
					g.FillRect(151, 181, gauge, 3);
					g.SetColor(Graphics.GetColorOfRGB(6, 85, 5));
					g.FillRect(151 + gauge, 181, 68 - gauge, 3);
				}
				else if (page_ == 1)
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("装備スキル", 120, 95, 2);
					// The three skill slots are 25 pixels apart. English shifts them 6 pixels
					// right.
					int scx = 49;
					if (En())
					{
						scx += 6;
					}
					for (int i = 0; i < 3; i++)
					{
						int scy = 108 + 25 * i;
						g.DrawImage(apdat_.resCom_.img[110], scx, scy,
								56, 0, 145, 26);
						int add = 40;
						// Each slot's touch area is widened by 40. The code 0x20000 | i reports
						// the slot.
						surface.GameView.AddTouch(g, 27,
								scx - add / 2 - 10, scy, 145 + add, 26,
								0x20000 | i);
						// Slot 0 gets an extra marker when the job has a learnable skill.
						if (i == 0 && clerkData.job_.learn_skillId[0] != -1)
						{
							g.DrawImage(apdat_.resCom_.img[90], 18, scy + 2);
						}
						int now_equip = clerkData.skill_equipId[i];
						data.Skill nowskill = null;
						// An equip id of -1 leaves nowskill null, so the slot shows the grey
						// no-setting label and no level.
						if (now_equip != -1)
						{
							nowskill = apdat_.skill_[now_equip];
						}
						if (nowskill == null)
						{
							g.SetColor(SC_WINDOW_GRAY);
							g.DrawString("設定なし", scx + 52, scy + 7, 2);
						}
						else
						{
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(nowskill.dispName_, scx + 52, scy + 7, 2);
						}
						if (nowskill != null)
						{
							g.SetColor(Graphics.GetColorOfRGB(227, 234, 237));
							int baseSize = 0;
							int lvOffY = 0;
							int lvOffX = 0;
							// Under zh-CN the Lv label is drawn at size 8, nudged 3 down and 3
							// left, and then the saved size is restored.
							if (kairo.unity.util.Language.GetLanguageCode() == "zh-CN")
							{
								Font font = new Font();
								baseSize = font.GetSize();
								font.SetSize(8, true);
								g.SetFont(font);
								lvOffY = 3;
								lvOffX = -3;
							}
							g.DrawString("Lv", scx + 113 + lvOffX, scy + 7 + lvOffY);
							if (kairo.unity.util.Language.GetLanguageCode() == "zh-CN")
							{
								Font font = new Font();
								font.SetSize(baseSize, true);
								g.SetFont(font);
							}
							apdat_.DrawNumImage(g, 3, (long)nowskill.lv_, scx + 113 + 14, scy + 6);
						}
					}
					g.SetColor(Graphics.GetColorOfRGB(242, 204, 198));
					g.DrawLine(scx - 1, 108, scx - 1, 183, 1);
					// Job-offer windows show no slot cursor.
					if (type_ != TYPE_CLERK_JOBOFFER)
					{
						apdat_.resCom_.seb[30].Draw(g, scx + 150,
								113 + 25 * select_ + 8,
								apdat_.resCom_.img, -1);
					}
				}
				else
				{
					if (ary1 == null)
					{
						return;
					}
					// Job pages start at page_ 2. Each page shows six cells in 2 columns and 3
					// rows: cx is 19 or 121, and cy is 93, 124 or 155.
					int jobPage = page_ - 2;
					for (int cell = 0; cell < 6; cell++)
					{
						int cx = 19 + cell % 2 * 102;
						int cy = 93 + cell / 2 * 31;
						// Each ary1 entry is an int array of job id and level. The loop stops at
						// the first index past the list, so the final page may be partly empty.
						int index = jobPage * 6 + cell;
						if (index >= ary1.Size())
						{
							break;
						}
						int[] ss = (int[])ary1.ElementAt(index);
						data.Job job = apdat_.job_[ss[0]];
						g.SetColor(Graphics.GetColorOfRGB(215, 215, 215));
						g.DrawRect(cx, cy, 99, 31);
						g.SetColor(Graphics.GetColorOfRGB(234, 207, 188));
						g.DrawRect(cx + 1, cy + 1, 97, 28);
						g.SetColor(Graphics.GetColorOfRGB(247, 210, 147));
						g.DrawLine(cx + 1, cy + 1 + 28 + 1,
								cx + 1 + 99 - 2, cy + 30, 1);
						g.SetColor(Graphics.GetColorOfRGB(255, 252, 245));
						g.FillRect(cx + 2, cy + 2, 96, 14);
						g.SetColor(Graphics.GetColorOfRGB(254, 243, 233));
						g.FillRect(cx + 2, cy + 17, 96, 12);
						g.SetColor(Graphics.GetColorOfRGB(254, 241, 216));
						g.DrawLine(cx + 2, cy + 16, cx + 2 + 95, cy + 16, 1);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(job.name_, cx + 6, cy + 3);
						int baseSize = 0;
						int lvOffY = 0;
						int lvOffX = 0;
						if (kairo.unity.util.Language.GetLanguageCode() == "zh-CN")
						{
							Font font = new Font();
							baseSize = font.GetSize();
							font.SetSize(8, true);
							g.SetFont(font);
							lvOffY = 3;
							lvOffX = -3;
						}
						g.DrawString("Lv", cx + 70 + lvOffX, cy + 18 + lvOffY);
						if (kairo.unity.util.Language.GetLanguageCode() == "zh-CN")
						{
							Font font = new Font();
							font.SetSize(baseSize, true);
							g.SetFont(font);
						}
						apdat_.DrawNumImage(g, 3, (long)ss[1], cx + 70 + 16, cy + 17);
					}
				}
			}
			else
			{
				// Any type not handled above is drawn by _draw1_1.
				_draw1_1(g);
			}
		}
	}
}
