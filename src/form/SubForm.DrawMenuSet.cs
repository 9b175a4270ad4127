/*
 * Draws the body of one sub-window per frame, choosing a branch by type_ and passing every other
 * type to _draw2_1. The menu-strengthening branch compares a store's current menu with
 * PlayerData.menu_stren. Each stage of its animation is gated by comparing frame_ with the
 * thresholds in anime_strenFinish, and page_ switches between the result view and a parameter
 * view. The food, clerk and plan list branches read rows from Menu.subwin_disp or ary1, draw a
 * fixed-size window of rows starting at scrollValue_, highlight select_, and register touch
 * regions with GameView.AddTouch on every draw. The table branch draws the furniture set at
 * setMath_index in the current store's map. Every PushFontSize and ClipRect is paired with a
 * BackFontSize or PopClip in the same block.
 */
using System;
using System.Text;
using java.lang;
using java.util;
using kairo.unity.surface;
using main;
using surface;
using data;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		private void _draw2(kairo.unity.ui.Graphics g)
		{
			// The font is read once here, before any PushFontSize, and is used below only to
			// measure text widths for centring.
			kairo.unity.ui.Font fp = g.GetFont(null);
			if (type_ == TYPE_MENUSTREN_UP)
			{
				// Jp() picks the Japanese layout. Throughout this method, the other branch passes
				// text through LT or draws it at a 10 point font, one pixel lower.
				if (Jp())
				{
					apdat_.DrawWindow(g, 222, 183, 0, "メニュー");
				}
				else
				{
					apdat_.DrawWindow(g, 222, 183, 0, LT("ﾒﾆｭｰ"));
				}
				// The food being applied is looked up by Menu.menuStren_foodId. now_menu is the
				// menu currently set in the chosen store slot.
				Food food = apdat_.food_[Menu.menuStren_foodId];
				Menu now_menu = null;
				// A slot value equal to MENUSET_TOPINDEX marks an empty slot. Any other value
				// indexes apdat_.menu_.
				int ind = p_data.now_store[Menu.menuSet_storeIndex].menu_set[Menu.menuSet_index];
				if (ind != MENUSET_TOPINDEX)
				{
					now_menu = apdat_.menu_[ind];
				}
				// Differences between the strengthened menu and the current one. Taste and charm
				// are stored times 1000, and each side is divided before subtracting, so the
				// difference is between displayed whole values. For example, a taste of 12500
				// against 10900 gives 12 - 10 = 2, and a price of 1200 against 1000 gives pr_sa =
				// 200.
				int pr_sa = PlayerData.menu_stren.GetMenuPrice() - now_menu.GetMenuPrice();
				int taste_sa = PlayerData.menu_stren.menu_taste_ / 1000 - now_menu.menu_taste_ / 1000;
				int charm_sa = PlayerData.menu_stren.menu_charm_ / 1000 - now_menu.menu_charm_ / 1000;
				// Compatibility table, with rows indexed by menu id and columns by food id. The
				// values 0, 1, 2 and 4 select the cases below.
				int match = Menu.COMPATIBILITY_MENUFOOD[now_menu.id_][food.id_];
				// (メニューの枠)メインのウィンドウ描画
				if (page_ == 0)
				{
					apdat_.DrawBox(g, 15, 50, 224, 194);
				}
				// メインのウィンドウ描画
				int kx;
				int ky;
				int sx;
				int sy;
				int tmp;
				int ya;
				if (page_ == 0)
				{
					// メインの画像
					g.DrawImage(apdat_.resCom_.img[73], 73, 65);
					// 食材強化
					if (frame_ < anime_strenFinish[0])
					{
						// Icon sheets hold 15 icons of 16x16 per row. For example, icon 17 is cut
						// from x = 2*16 = 32, y = 1*16 = 16.
						g.DrawImage(apdat_.resCom_.img[112], 112, 80, now_menu.icon_ % 15 * 16, now_menu.icon_ / 15 * 16, 16, 16);
						// ☆描く
						Draw_star(g, 131, 82, now_menu.rank_, 6);
						// For the first 5 frames, only the menu icon and stars are drawn.
						if (frame_ < 5)
						{
						}
						else if (frame_ < 25)
						{
							int num = frame_ - 5;
							// Over frames 5 to 24, num runs 0 to 19 and is passed to RateConvert
							// with the target range 64 to 96. The food icon is drawn 16 px above
							// ya, so it ends on the menu icon at y 80.
							ya = game.GameUtil.RateConvert(num, 0, 19, 64, 96, true);
							g.DrawImage(apdat_.resCom_.img[111], 112, ya - 16, food.icon_ % 15 * 16, food.icon_ / 15 * 16, 16, 16);
						}
						else if (frame_ < 49)
						{
							// This cycles an 8-frame pattern of cells 0,0,0,1,1,1,2,2. Frame 25
							// gives 40 % 8 = 0, so cell 0. Frame 28 gives 3 * 3 / 8 = 1. Frame 31
							// gives 6 * 3 / 8 = 2.
							int num = (frame_ - 5 + 20) % 8 * 3 / 8;
							apdat_.DrawSeb(g, 120, 88, apdat_.resCom_.seb[66], apdat_.resCom_.img[84], num);
						}
					}
					else
					{
						// Once anime_strenFinish[0] is reached, only the menu icon and its rank
						// stars stay on screen.
						g.DrawImage(apdat_.resCom_.img[112], 112, 80, now_menu.icon_ % 15 * 16, now_menu.icon_ / 15 * 16, 16, 16);
						// ☆描く
						Draw_star(g, 131, 82, now_menu.rank_, 6);
					}
					g.SetColor(SC_WINDOW_BLACK);
					if (Jp())
					{
						g.DrawString(now_menu.name_, 119, 80 + 21, 2);
					}
					else
					{
						PushFontSize(g, 10);
						g.DrawString(now_menu.name_, 119, 80 + 21, 2);
						BackFontSize(g);
					}
					// 食材との相性が悪い
					bool d = true;
					if (match == 0 || match == 1)
					{
						d = false;
					}
					else if (pr_sa == 0 && taste_sa == 0 && charm_sa == 0)
					{
						d = false;
					}
					{
						int cy = 132;
						// Two characters are drawn, at x 48 and 192. i % 2 passes 0 for the left
						// one and 1 for the right one.
						int[] cxAry = { 48, 192 };
						for (int i = 0; i < cxAry.Length; i++)
						{
							int cx = cxAry[i];
							// キャラが気分に応じて出てくる
							int wait = 0;
							// Until anime_strenFinish[6], the characters get time -1 and true.
							// After that, they get the frames elapsed since that threshold.
							if (frame_ < anime_strenFinish[6])
							{
								p_data.Draw_miniChara(g, cx, cy, -1, i % 2, true);
							}
							else if (d == false || (pr_sa == 0 && taste_sa == 0 && charm_sa == 0))
							{
								p_data.Draw_miniChara(g, cx, cy, frame_ - anime_strenFinish[6], i % 2, d);
							}
							else
							{
								p_data.Draw_miniChara(g, cx, cy, frame_ - anime_strenFinish[6] - wait, i % 2, d);
							}
						}
					}
					// キャラの吹き出し
					if (frame_ >= anime_strenFinish[6])
					{
						// A speech bubble appears only for compatibility 4, which draws cell 0, or
						// compatibility 0, which draws cell 1.
						if (match == 4 || match == 0)
						{
							int num = 1;
							if (match == 4)
							{
								num = 0;
							}
							// The bubble bobs on a 19-frame cycle: it sits 2 px lower for the
							// first 4 frames. For example, frame 40 gives 40 % 19 = 2, so tmp = 2.
							int a = frame_ % 19;
							if (a < 4)
							{
								tmp = 2;
							}
							else
							{
								tmp = 0;
							}
							apdat_.DrawSeb(g, 120, 73 + tmp, apdat_.resCom_.seb[68], apdat_.resCom_.img[89], num);
						}
					}
					// Three stat rows, for price, taste and charm, at y 142, 161 and 180. Each row
					// has a 56 px label cell, a value cell, and an orange 57 px grade cell
					// starting at x + 130.
					for (int i = 0; i < 3; i++)
					{
						sx = 26;
						sy = 142 + i * 19;
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(233, 233, 232));
						g.DrawRect(sx, sy, 187, 16);
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(191, 239, 243));
						g.FillRect(sx + 1, sy + 1, 56, 15);
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(233, 233, 232));
						g.DrawLine(sx + 1 + 56, sy, sx + 1 + 56, sy + 15, 1);
						// 左
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(233, 233, 232));
						g.DrawLine(sx + 1 + 128, sy, sx + 1 + 128, sy + 15, 1);
						// 中央値
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(238, 172, 67));
						g.FillRect(sx + 1 + 128 + 1, sy + 1, 57, 15);
						// 右
						g.SetColor(SC_WINDOW_BLUE);
						if (Jp())
						{
							if (i == 0)
							{
								g.DrawString("販売価格", sx + 30, sy + 3, 2);
							}
							else if (i == 1)
							{
								g.DrawString("味", sx + 30, sy + 3, 2);
							}
							else if (i == 2)
							{
								g.DrawString("魅力", sx + 30, sy + 3, 2);
							}
						}
						else
						{
							// Outside Japanese, labels use a 10 point font and move down 1 px.
							int yoffset = 1;
							PushFontSize(g, 10);
							if (i == 0)
							{
								g.DrawString("販売価格", sx + 30, sy + 3 + yoffset, 2);
							}
							else if (i == 1)
							{
								g.DrawString("味", sx + 30, sy + 3 + yoffset, 2);
							}
							else if (i == 2)
							{
								g.DrawString("魅力", sx + 30, sy + 3 + yoffset, 2);
							}
							BackFontSize(g);
						}
					}
					sx = 0;
					sy = 0;
					kx = 50;
					ky = 145;
					// The grade column sits at x 186, with its first row at y 145 and later rows
					// 19 px apart.
					sx = kx + 136;
					sy = ky;
					if (frame_ < anime_strenFinish[5])
					{
						// Before anime_strenFinish[5], the grades of the current menu are shown,
						// each drawn 12 px below its row top.
						int grade = Menu.GetPriceGrade(now_menu.GetMenuPrice());
						apdat_.DrawSeb(g, sx, sy + 12, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
						grade = Menu.GetMenuPGrade(now_menu.menu_taste_);
						apdat_.DrawSeb(g, sx, sy + 12 + 19, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
						grade = Menu.GetMenuPGrade(now_menu.menu_charm_);
						apdat_.DrawSeb(g, sx, sy + 12 + 38, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
					}
					else if (frame_ < anime_strenFinish[6])
					{
						// Between anime_strenFinish[5] and anime_strenFinish[6], ya is taken from
						// RateConvert, given the target range 24 to 12. Each grade is clipped to a
						// 20x12 band, so a changed grade is drawn at an offset of ya inside that
						// band.
						ya = game.GameUtil.RateConvert(frame_, anime_strenFinish[5], anime_strenFinish[6] - 15, 24, 12, true);
						// 値段----
						g.ClipRect(sx - 10, sy, 10 * 2, 12, true);
						// The current price plus pr_sa equals the strengthened price, so this is
						// the grade after strengthening. If it matches the old grade, the grade is
						// drawn at rest without sliding.
						int grade = Menu.GetPriceGrade(now_menu.GetMenuPrice() + pr_sa);
						if (grade != Menu.GetPriceGrade(now_menu.GetMenuPrice()))
						{
							apdat_.DrawSeb(g, sx, sy + ya, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
						}
						else
						{
							apdat_.DrawSeb(g, sx, sy + 12, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
						}
						// Each ClipRect is popped before the next row sets its own clip band.
						g.PopClip();
						// 味-----
						g.ClipRect(sx - 10, sy + 19, 10 * 2, 12, true);
						// taste_sa * 1000 is added back onto the current raw value, so the current
						// value's lower three digits are kept. For example, 10900 with taste_sa 2
						// gives 12900.
						grade = Menu.GetMenuPGrade(now_menu.menu_taste_ + taste_sa * 1000);
						if (grade != Menu.GetMenuPGrade(now_menu.menu_taste_))
						{
							apdat_.DrawSeb(g, sx, sy + 19 + ya, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
						}
						else
						{
							apdat_.DrawSeb(g, sx, sy + 19 + 12, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
						}
						g.PopClip();
						// 魅力-----
						g.ClipRect(sx - 10, sy + 38, 10 * 2, 12, true);
						grade = Menu.GetMenuPGrade(now_menu.menu_charm_ + charm_sa * 1000);
						if (grade != Menu.GetMenuPGrade(now_menu.menu_charm_))
						{
							apdat_.DrawSeb(g, sx, sy + 38 + ya, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
						}
						else
						{
							apdat_.DrawSeb(g, sx, sy + 38 + 12, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
						}
						g.PopClip();
					}
					else
					{
						// After anime_strenFinish[6], the post-strengthening grades stay fixed.
						int grade = Menu.GetPriceGrade(now_menu.GetMenuPrice() + pr_sa);
						apdat_.DrawSeb(g, sx, sy + 12, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
						grade = Menu.GetMenuPGrade(now_menu.menu_taste_ + taste_sa * 1000);
						apdat_.DrawSeb(g, sx, sy + 12 + 19, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
						grade = Menu.GetMenuPGrade(now_menu.menu_charm_ + charm_sa * 1000);
						apdat_.DrawSeb(g, sx, sy + 12 + 38, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
					}
					// 数値の[  1]表示
					sx = kx + 95;
					sy = ky + 19;
					// 強化中は数値を数上げる動き
					if (frame_ < anime_strenFinish[2])
					{
						// Before anime_strenFinish[2], the old whole values are shown.
						apdat_.DrawNumImage(g, 6, now_menu.menu_taste_ / 1000, sx, sy, 0, 4);
						apdat_.DrawNumImage(g, 6, now_menu.menu_charm_ / 1000, sx, sy + 19, 0, 4);
					}
					else if (frame_ < anime_strenFinish[3])
					{
						// From anime_strenFinish[2] until anime_strenFinish[3], the displayed
						// number comes from RateConvert, given the old value and the old value
						// plus the difference. The last 10 frames before [3] are left outside that
						// input range.
						int taste_num = game.GameUtil.RateConvert(frame_, anime_strenFinish[2], anime_strenFinish[3] - 10, now_menu.menu_taste_ / 1000, now_menu.menu_taste_ / 1000 + taste_sa, true);
						int charm_num = game.GameUtil.RateConvert(frame_, anime_strenFinish[2], anime_strenFinish[3] - 10, now_menu.menu_charm_ / 1000, now_menu.menu_charm_ / 1000 + charm_sa, true);
						apdat_.DrawNumImage(g, 6, taste_num, sx, sy, 0, 4);
						apdat_.DrawNumImage(g, 6, charm_num, sx, sy + 19, 0, 4);
					}
					else
					{
						apdat_.DrawNumImage(g, 6, now_menu.menu_taste_ / 1000 + taste_sa, sx, sy, 0, 4);
						apdat_.DrawNumImage(g, 6, now_menu.menu_charm_ / 1000 + charm_sa, sx, sy + 19, 0, 4);
					}
					// 値段[p]表示
					sx = kx + 96;
					sy = ky;
					if (Jp())
					{
						// 強化中は数値を数上げる動き
						if (frame_ < anime_strenFinish[2])
						{
							// The Japanese layout draws the price with commas, then draws cell 12
							// of sprite set 6 at the same x.
							apdat_.DrawNumImageComma(g, 6, now_menu.GetMenuPrice(), sx - 9, sy, 0, 1, 4);
						}
						else if (frame_ < anime_strenFinish[3])
						{
							int price_num = game.GameUtil.RateConvert(frame_, anime_strenFinish[2], anime_strenFinish[3] - 10, now_menu.GetMenuPrice(), PlayerData.menu_stren.GetMenuPrice(), true);
							apdat_.DrawNumImageComma(g, 6, price_num, sx - 9, sy, 0, 1, 4);
						}
						else
						{
							apdat_.DrawNumImageComma(g, 6, PlayerData.menu_stren.GetMenuPrice(), sx - 9, sy, 0, 1, 4);
						}
						apdat_.DrawSeb(g, sx - 9, sy, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 12);
					}
					else
					{
						// 強化中は数値を数上げる動き
						if (frame_ < anime_strenFinish[2])
						{
							// Other languages format through DrawMoney_en, shifted 8 px right.
							apdat_.DrawMoney_en(g, 6, now_menu.GetMenuPrice(), sx - 9 + 8, sy, 0, 0, 4);
						}
						else if (frame_ < anime_strenFinish[3])
						{
							int price_num = game.GameUtil.RateConvert(frame_, anime_strenFinish[2], anime_strenFinish[3] - 10, now_menu.GetMenuPrice(), PlayerData.menu_stren.GetMenuPrice(), true);
							apdat_.DrawMoney_en(g, 6, price_num, sx - 9 + 8, sy, 0, 0, 4);
						}
						else
						{
							apdat_.DrawMoney_en(g, 6, PlayerData.menu_stren.GetMenuPrice(), sx - 9 + 8, sy, 0, 0, 4);
						}
					}
					// 強化値UPのやつ
					if (frame_ >= anime_strenFinish[0])
					{
						// Rising delta labels: price starts at anime_strenFinish[0], taste 10
						// frames later and charm 20 frames later. Each moves for VALUE8 = 12
						// frames and is hidden while its time is negative.
						int fontWidthMini = 0;
						int VALUE8 = 12;
						// jt is the offset after time steps with start speed vStop and constant
						// step aStop, in thousandths of a pixel. So jt / 1000 is the pixel offset
						// from the resting row y.
						int vStop = (int) game.GameUtil.SetVStop(-5000, VALUE8 / 2);
						int aStop = (int) game.GameUtil.SetAStop(-5000, VALUE8 / 2);
						kx = 163;
						int time = frame_ - anime_strenFinish[0];
						// Once 12 frames have passed, time is reset to 0, which gives jt = 0 and
						// leaves the label resting on its row.
						if (time >= VALUE8)
						{
							time = 0;
						}
						if (time >= 0)
						{
							int jt = vStop * time + aStop * time * (time + 1) / 2;
							// The label is centred on kx = 163 using its measured width. Negative
							// values are drawn as their absolute value with a separate sign
							// sprite, in sprite set 12 cell 11 instead of set 6 cell 14, and 8 px
							// are taken off their width.
							fontWidthMini = fp.StringWidth(JString.ValueOf(pr_sa)) + 9;
							if (pr_sa < 0)
							{
								fontWidthMini -= 8;
							}
							if (Jp())
							{
								if (pr_sa >= 0)
								{
									apdat_.DrawNumImage(g, 6, pr_sa, kx - (fontWidthMini / 2) + 10, 145 + jt / 1000, 0, 1);
									apdat_.DrawSeb(g, kx - (fontWidthMini / 2), 145 + jt / 1000, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
								}
								else
								{
									apdat_.DrawNumImage(g, 12, -pr_sa, kx - (fontWidthMini / 2) + 10, 145 + jt / 1000, 0, 1);
									apdat_.DrawSeb(g, kx - (fontWidthMini / 2), 145 + jt / 1000, apdat_.resCom_.seb[12], apdat_.resCom_.img[18], 11);
								}
							}
							else
							{
								int pr_sa2 = pr_sa;
								// When sysSave_.ints[14] is 1, the width estimate uses pr_sa /
								// 100. For example, 250 becomes 2, giving a width of 10 + 1 * 8 =
								// 18.
								bool drawYen = AppData.GetInstance().sysSave_.ints[14] == 1;
								if (drawYen)
								{
									pr_sa2 = pr_sa2 / 100;
								}
								// The width is estimated as 10 px plus 8 px per character, instead
								// of using a font measurement.
								fontWidthMini = 10 + (StringEx.Length(JString.ValueOf(pr_sa2)) * 8);
								int wordOffset = 2;
								if (pr_sa >= 0)
								{
									apdat_.DrawMoney_en(g, 6, pr_sa, kx - (fontWidthMini / 2) + 10 + wordOffset, 145 + jt / 1000, 0, 0, 1, false);
									apdat_.DrawSeb(g, kx - (fontWidthMini / 2) + wordOffset, 145 + jt / 1000, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
								}
								else
								{
									apdat_.DrawMoney_en(g, 15, -pr_sa, kx - (fontWidthMini / 2) + 10 + wordOffset, 145 + jt / 1000, 0, 0, 1, false);
									apdat_.DrawSeb(g, kx - (fontWidthMini / 2) + wordOffset, 145 + jt / 1000, apdat_.resCom_.seb[15], apdat_.resCom_.img[21], 15);
								}
							}
						}
						time = frame_ - anime_strenFinish[0] - 10;
						if (time >= VALUE8)
						{
							time = 0;
						}
						if (time >= 0)
						{
							int jt = vStop * time + aStop * time * (time + 1) / 2;
							// The taste label follows the same centring and sign rules as the
							// price label, on row y 164.
							fontWidthMini = fp.StringWidth(JString.ValueOf(taste_sa)) + 9;
							if (taste_sa < 0)
							{
								fontWidthMini -= 8;
							}
							if (taste_sa >= 0)
							{
								apdat_.DrawNumImage(g, 6, taste_sa, kx - (fontWidthMini / 2) + 10, 164 + jt / 1000, 0, 1);
								apdat_.DrawSeb(g, kx - (fontWidthMini / 2), 164 + jt / 1000, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
							}
							else
							{
								apdat_.DrawNumImage(g, 12, -taste_sa, kx - (fontWidthMini / 2) + 10, 164 + jt / 1000, 0, 1);
								apdat_.DrawSeb(g, kx - (fontWidthMini / 2), 164 + jt / 1000, apdat_.resCom_.seb[12], apdat_.resCom_.img[18], 11);
							}
						}
						// 魅力強化
						time = frame_ - anime_strenFinish[0] - 20;
						if (time >= VALUE8)
						{
							time = 0;
						}
						if (time >= 0)
						{
							int jt = vStop * time + aStop * time * (time + 1) / 2;
							// The charm label follows the same rules, on row y 183.
							fontWidthMini = fp.StringWidth(JString.ValueOf(charm_sa)) + 9;
							if (charm_sa < 0)
							{
								fontWidthMini -= 8;
							}
							if (charm_sa >= 0)
							{
								apdat_.DrawNumImage(g, 6, charm_sa, kx - (fontWidthMini / 2) + 10, 183 + jt / 1000, 0, 1);
								apdat_.DrawSeb(g, kx - (fontWidthMini / 2), 183 + jt / 1000, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
							}
							else
							{
								apdat_.DrawNumImage(g, 12, -charm_sa, kx - (fontWidthMini / 2) + 10, 183 + jt / 1000, 0, 1);
								apdat_.DrawSeb(g, kx - (fontWidthMini / 2), 183 + jt / 1000, apdat_.resCom_.seb[12], apdat_.resCom_.img[18], 11);
							}
						}
					}
				}
				// 食材リストのウィンドウ描画
				if (page_ == 1)
				{
					// Page 1 replaces the result view with the parameter graph and a table of
					// eight parameters.
					apdat_.DrawBox(g, 14, 71, 134, 186);
					sx = -2;
					sy = 11;
					// The graph compares mdev_graphParam1 with mdev_graphParam2 and is animated by
					// frame2_.
					DrawGraph_menuElement(g, sx, sy, PlayerData.mdev_graphParam1, PlayerData.mdev_graphParam2, frame2_);
					GameView.AddTouch(g, 32, 19, 129, apdat_.resCom_.seb[28], 3, 851968, TouchOption.Create().Margin(50, 30, 30, 30));
					apdat_.DrawBox(g, 136, 71, 227, 186);
					sx = 144;
					sy = 86;
					int[] pData = PlayerData.menu_stren.v_param_;
					// Eight rows, 14 px apart from y 86. Each row shows a parameter icon and its
					// value from menu_stren.v_param_.
					for (int i = 0; i < 8; i++)
					{
						tmp = sy + 14 * i;
						apdat_.DrawSeb(g, sx - 2, tmp, apdat_.resCom_.seb[57], apdat_.resCom_.img[82], i);
						g.SetColor(SC_WINDOW_BLACK);
						int numSeb = 0;
						// The number colour set is chosen by comparing param2 with param1: set 6
						// when param2 is higher, 14 when equal, 12 when lower.
						if (PlayerData.mdev_graphParam2[i] > PlayerData.mdev_graphParam1[i])
						{
							// もり
							numSeb = 6;
						}
						else if (PlayerData.mdev_graphParam2[i] == PlayerData.mdev_graphParam1[i])
						{
							// フラット
							numSeb = 14;
						}
						else
						{
							// へり
							numSeb = 12;
						}
						apdat_.DrawNumImage(g, numSeb, pData[i], sx + 77, tmp + 1, 0, 4);
						// 下線
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(225, 222, 255));
						g.DrawRect(sx - 6, tmp - 1, 85, 13);
					}
				}
				ky = 209;
				bool scrollEnd = false;
				// The bottom message becomes active only when the animation reaches
				// anime_strenFinish[6].
				if (frame_ >= anime_strenFinish[6])
				{
					scrollEnd = true;
				}
				Draw_btmMsg(g, "了解", ky - 2, scrollEnd, scrollEnd);
				// エフェクト描画
				apdat_.DrawEffectSubWin(g);
			}
			else if (type_ == TYPE_MDEV_FOOD_SELECT || type_ == TYPE_MENUSTREN_FOODSELECT)
			{
				// yoffset is 1, so every yoffset / 2 below is 0 in integer division. Only the
				// terms without the division shift the layout.
				int yoffset = 1;
				// 新食材ウィンドウ描画
				apdat_.DrawWindow(g, 217, 160 + yoffset, 0, LT("食材 <0>/<1>", (page_ + 1) + "\t" + Menu.subwin_disp.Length));
				// The page arrows move outward by frame_ % 20 / 5, which is 0 to 3 px. Their y is
				// 8 + (240 - 161) / 2 + 12 = 59.
				GameView.AddTouch(g, 1, 49 - frame_ % 20 / 5, 8 + (240 - (160 + yoffset)) / 2 + 12, apdat_.resCom_.seb[28], 3, 16);
				GameView.AddTouch(g, 1, 188 + frame_ % 20 / 5, 8 + (240 - (160 + yoffset)) / 2 + 12, apdat_.resCom_.seb[28], 0, 18);
				apdat_.DrawBox(g, 20, 75 - (yoffset / 2), 221, 75 - (yoffset / 2) + 106);
				// ウィンドウ描画開始
				int sx;
				int sy;
				int textY;
				textY = 74 - (yoffset / 2);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(Menu.CATEGORY_F_NAME[Menu.subwin_categoryId[page_]], 30, textY, 1);
				// ｶﾃｺﾞﾘ名
				g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(203, 172, 127));
				// The count covers every entry of this page's list, including a -1 entry if one is
				// present.
				g.DrawString(LT("全 <0>種", ((Vector<Object>)Menu.subwin_disp[page_]).Size()), 173, textY);
				textY = 196 - (yoffset / 2);
				Menu upMenu = null;
				// The menu the food is rated against comes from menu development or from the
				// selected store slot, depending on type_.
				if (type_ == TYPE_MDEV_FOOD_SELECT)
				{
					upMenu = PlayerData.menuDev_selectMenu;
				}
				else if (type_ == TYPE_MENUSTREN_FOODSELECT)
				{
					int ind = p_data.now_store[Menu.menuSet_storeIndex].menu_set[Menu.menuSet_index];
					if (ind != MENUSET_TOPINDEX)
					{
						upMenu = apdat_.menu_[ind];
					}
				}
				// With no menu, the method returns after the frame and header, so no list or touch
				// regions are added.
				if (upMenu == null)
				{
					return;
				}
				// The selected entry's id. A value of -1 is the "remove food" row, which has no
				// compatibility line.
				int foodId = ((JInteger)((Vector<Object>)Menu.subwin_disp[page_]).ElementAt(select_)).IntValue();
				if (foodId != -1)
				{
					if (Jp())
					{
						Food food = apdat_.food_[foodId];
						g.SetColor(SC_WINDOW_BLACK);
						StringBuilder sb = new StringBuilder();
						sb.Append(LT("<0>との相性：", upMenu.name_));
						// The compatibility word is coloured by value: one colour for 0 or 1,
						// another for 2, a third for higher values. DrawString2 receives the
						// colour markup.
						if (Menu.COMPATIBILITY_MENUFOOD[upMenu.id_][food.id_] <= 1)
						{
							sb.Append("<co=FF6419>" + Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[upMenu.id_][food.id_]] + "</co>");
						}
						else if (Menu.COMPATIBILITY_MENUFOOD[upMenu.id_][food.id_] == 2)
						{
							sb.Append("<co=5C331F>" + Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[upMenu.id_][food.id_]] + "</co>");
						}
						else
						{
							sb.Append("<co=0064FF>" + Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[upMenu.id_][food.id_]] + "</co>");
						}
						g.DrawString2(sb.ToString(), 120, textY, 2);
					}
					else
					{
						PushFontSize(g, 10);
						int yoffset2 = 1;
						Food food = apdat_.food_[foodId];
						g.SetColor(SC_WINDOW_BLACK);
						string str_with = LT("<0>との相性：", upMenu.name_);
						int strWithWidth = fp.StringWidth(str_with);
						string strMatch = string.Empty;
						if (Menu.COMPATIBILITY_MENUFOOD[upMenu.id_][food.id_] <= 1)
						{
							strMatch = "<co=FF6419>" + LT(Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[upMenu.id_][food.id_]]) + "</co>";
						}
						else if (Menu.COMPATIBILITY_MENUFOOD[upMenu.id_][food.id_] == 2)
						{
							strMatch = "<co=5C331F>" + LT(Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[upMenu.id_][food.id_]]) + "</co>";
						}
						else
						{
							strMatch = "<co=0064FF>" + LT(Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[upMenu.id_][food.id_]]) + "</co>";
						}
						// The width of an empty tag pair is subtracted so the markup is not
						// counted. All three colour tags have the same length.
						int strMatchWidth = fp.StringWidth(strMatch) - fp.StringWidth("<co=FF6419></co>");
						int allLength = strWithWidth + strMatchWidth;
						// The two parts are centred on x 120. For example, widths of 100 and 40
						// give allLength 140, so the text runs from 50 to 190.
						g.DrawString2(str_with, 120 - (allLength / 2), textY + yoffset2, 1);
						g.DrawString2(strMatch, 120 + (allLength / 2), textY + yoffset2, 4);
						BackFontSize(g);
					}
				}
				// 食材のリスト描画
				sx = 30;
				sy = 91 - (yoffset / 2);
				// At most 6 rows are drawn, starting at scrollValue_. For example, with
				// scrollValue_ 2, entries 2 to 7 fill rows 0 to 5.
				for (int i = 0; i < ((Vector<Object>)Menu.subwin_disp[page_]).Size(); i++)
				{
					int ind2 = i - scrollValue_;
					if (ind2 < 0)
					{
						continue;
					}
					if (ind2 >= 6)
					{
						break;
					}
					int ya = sy + 16 * ind2;
					int id = ((JInteger)((Vector<Object>)Menu.subwin_disp[page_]).ElementAt(i)).IntValue();
					if (id == -1)
					{
						if (i == select_)
						{
							g.SetColor(SC_WINDOW_SELECT);
							g.FillRect(sx + 19, ya + 1, 163, 16);
						}
						g.SetColor(SC_WINDOW_BLACK);
						if (Jp())
						{
							g.DrawString("食材を外す", sx + 23, ya + 3);
						}
						else
						{
							PushFontSize(g, 10);
							g.DrawString("食材を外す", sx + 23, (ya + 3) + 1);
							BackFontSize(g);
						}
					}
					else
					{
						Food food = apdat_.food_[id];
						g.DrawImage(apdat_.resCom_.img[111], sx, ya, food.icon_ % 15 * 16, food.icon_ / 15 * 16, 16, 16);
						if (i == select_)
						{
							g.SetColor(SC_WINDOW_SELECT);
							g.FillRect(sx + 19, ya + 1, 163, 16);
						}
						g.SetColor(SC_WINDOW_BLACK);
						// Food names are drawn in gray when none are owned.
						if (food.haveNum_ <= 0)
						{
							g.SetColor(SC_WINDOW_GRAY);
						}
						if (Jp())
						{
							g.DrawString(food.name_, sx + 23, ya + 3);
						}
						else
						{
							PushFontSize(g, 10);
							g.DrawString(food.name_, sx + 23, (ya + 3) + 1);
							BackFontSize(g);
						}
						Draw_star(g, sx + 109, ya + 3, food.star_, 6);
						g.DrawString(LT("<0>個", food.haveNum_), sx + 178, ya + 3, 4);
						if (food.new_)
						{
							g.DrawImage(apdat_.resCom_.img[91], sx - 4, ya + 8);
						}
					}
					// The row index i is ORed into the touch id, so the handler can tell which row
					// was touched.
					GameView.AddTouch(g, 11, sx + 19, ya + 1, 163, 16, 131072 | i, TouchOption.Create(16).Margin(29, 29, 0, 0));
				}
				// スクロールバー
				sx = 30;
				sy = 91 - (yoffset / 2);
				// The scroll bar is given Size() - 1 as its last index and 6 visible rows.
				apdat_.DrawVerticalScroll2(g, sx + 192, sy - 3, 4, 105, scrollValue_, ((Vector<Object>)Menu.subwin_disp[page_]).Size() - 1, 6);
				sx = 120;
				sy = 51 - (yoffset / 2);
				int hei = 169;
				// 矢印の部分のタッチ
				if (udArrowCnt == 0)
				{
					TouchOption op0 = TouchOption.Create();
					TouchOption op1 = TouchOption.Create();
					GameView.AddTouch(g, 2, sx - 25 - 5, sy, 70, 30, 1376456, op0);
					GameView.AddTouch(g, 2, sx - 25 - 5, sy + hei, 70, 30, 1376456, op1);
				}
				else
				{
					TouchOption op0 = TouchOption.Create();
					TouchOption op1 = TouchOption.Create();
					GameView.AddTouch(g, 33, sx, sy + 37, apdat_.resCom_.seb[28], 0, 17, op0.Margin(40, 40, 45, 0));
					GameView.AddTouch(g, 33, sx, sy + hei - 23, apdat_.resCom_.seb[28], 1, 19, op1.Margin(40, 40, -15, 60));
				}
				// Explanation notes are drawn for the selected food, except on the -1 row.
				int nowFoodId = ((JInteger)((Vector<Object>)Menu.subwin_disp[page_]).ElementAt(select_)).IntValue();
				if (nowFoodId != -1)
				{
					Food food = apdat_.food_[nowFoodId];
					DrawEnExplainNotes(g, null, food);
				}
			}
			else if (type_ == TYPE_MDEV_CLERK_SELECT)
			{
				// ウィンドウ描画開始
				apdat_.DrawWindow(g, 217, 185, 0, "シェフ選択");
				apdat_.DrawBox(g, 20, 62, 221, 168);
				apdat_.DrawBox(g, 20, 170, 221, 211);
				int sx, sy;
				// 料理人情報
				sy = 50 + 10;
				g.SetColor(SC_WINDOW_BLACK);
				if (Jp())
				{
					g.DrawString("料理人", 50 + 4, sy);
					g.DrawString("回数", 132, sy);
					g.DrawString("研究", 181, sy);
				}
				else
				{
					int offset = 0;
					PushFontSize(g, 11);
					g.DrawString("料理人", 50 + 4, sy + offset);
					g.DrawString("回数", 129, sy + offset);
					g.DrawString("研究", 172, sy + offset);
					BackFontSize(g);
				}
				// The detail panel shows the selected clerk, looked up through the id stored in
				// subwin_disp[0].
				int id = ((JInteger)((Vector<Object>)Menu.subwin_disp[0]).ElementAt(select_)).IntValue();
				ClerkData clerk = apdat_.clerkData_[id];
				sy = 177 + 10;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(clerk.job_.name_, 64, sy);
				int offset2 = 0;
				// For zh-CN, the "Lv" label moves 10 px left, while the level number stays where
				// it is.
				if (kairo.unity.util.Language.GetLanguageCode() == "zh-CN")
				{
					offset2 = -10;
				}
				g.DrawString("Lv", 110 + 49 + offset2, sy);
				apdat_.DrawNumImage(g, 3, clerk.job_lv_[clerk.job_.id_], 110 + 49 + 15, sy, 0, 1);
				int[] pData = clerk.disp_v;
				// 進行状態--------
				for (int i = 0; i < 2; i++)
				{
					// i % 2 places the two boxes at x 26 and 124. i / 2 is 0 for both, so they
					// share one row.
					sx = 26 + ((i % 2) * 98);
					sy = 202 + ((i / 2) * 21);
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawRect(sx, sy, 91, 16);
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(191, 239, 243));
					g.FillRect(sx + 1, sy + 1, 40, 15);
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawLine(sx + 1 + 40, sy, sx + 1 + 40, sy + 15, 1);
					g.SetColor(SC_WINDOW_BLUE);
					if (Jp())
					{
						// Labels and values come from index i + 2, so the boxes show parameters 2
						// and 3.
						g.DrawString(ClerkData.PARAM_STR[i + 2], sx + 1 + 20, sy + 3, 2);
					}
					else
					{
						PushFontSize(g, 10);
						g.DrawString(ClerkData.PARAM_STR[i + 2], sx + 1 + 20, (sy + 3) + 1, 2);
						BackFontSize(g);
					}
					int width = 0;
					if (i == 1)
					{
						// The bar width comes from RateConvert, given a target range of 0 to 49
						// px. Parameter 3 uses the input range 3 to 99, and parameter 2 uses 0 to
						// 999.
						width = game.GameUtil.RateConvert(pData[3], 0 + 3, 99, 0, 49, true);
					}
					else
					{
						width = game.GameUtil.RateConvert(pData[2], 0, 999, 0, 49, true);
					}
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(133, 214, 81));
					g.FillRect(sx + 42, sy + 1, width, 15);
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(92, 51, 51));
					g.DrawString(string.Empty + pData[i + 2], sx + 68, sy + 3, 2);
				}
				sx = 24;
				sy = 78;
				for (int i = 0; i < ((Vector<Object>)Menu.subwin_disp[0]).Size(); i++)
				{
					int ind = i - scrollValue_;
					if (ind < 0)
					{
						continue;
					}
					if (ind >= 6)
					{
						break;
					}
					// Clerk rows are 17 px high, with the same 6-row window as the food list.
					int ya = sy + 17 * ind;
					if (i == select_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(sx, ya, 190, 16);
					}
					GameView.AddTouch(g, 11, sx, ya, 190, 16, 131072 | i, TouchOption.Create(16).Margin(29, 29, 0, 0));
					id = ((JInteger)((Vector<Object>)Menu.subwin_disp[0]).ElementAt(i)).IntValue();
					ClerkData clerk2 = apdat_.clerkData_[id];
					// The clerk sprite is drawn 27 px below the row top and clipped to a 16x16
					// box, so only part of it shows.
					g.ClipRect(sx + 3, ya, 16, 16, true);
					game.HumanManager.Draw_clerk(g, tempDisp_human, sx + 11, ya + 27, clerk2.id_, 13, 1, clerk2.jobInfo_, false, clerk2.job_);
					g.PopClip();
					g.SetColor(SC_WINDOW_BLACK);
					if (Jp())
					{
						g.DrawString(clerk2.name_, sx + 25, ya + 2);
					}
					else
					{
						PushFontSize(g, 10);
						g.DrawString(clerk2.name_, sx + 25 - 2, (ya + 2) + 1);
						BackFontSize(g);
					}
					// 研究状況
					apdat_.DrawNumImage(g, 6, clerk2.study_num_, sx + 125, ya + 5, 0, 4);
					// やる気
					int fmax2 = clerk2.disp_v[3];
					apdat_.DrawNumImage(g, 3, fmax2, sx + 178, ya + 2, 0, 4);
				}
				// 縦線
				g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(234, 207, 188));
				g.DrawLine(123, 75, 123, 177, 1);
				g.DrawLine(165, 75, 165, 177, 1);
				sx = 24;
				sy = 78;
				apdat_.DrawVerticalScroll2(g, sx + 168 + 30, sy - 3, 4, 105, scrollValue_, ((Vector<Object>)Menu.subwin_disp[0]).Size() - 1, 6);
				sx = 120;
				sy = 37;
				int hei = 192;
				// 三角部分のタッチ
				if (udArrowCnt == 0)
				{
					TouchOption op0 = TouchOption.Create(2);
					TouchOption op1 = TouchOption.Create(2);
					GameView.AddTouch(g, 2, sx - 25 - 5, sy, 70, 30, 1376456, op0);
					GameView.AddTouch(g, 2, sx - 25 - 5, sy + hei - 30, 70, 60, 1376456, op1);
				}
				else
				{
					TouchOption op0 = TouchOption.Create(2);
					TouchOption op1 = TouchOption.Create(2);
					GameView.AddTouch(g, 33, sx, sy + 37, apdat_.resCom_.seb[28], 0, 17, op0.Margin(40, 40, 45, 0));
					GameView.AddTouch(g, 33, sx, sy + hei - 23, apdat_.resCom_.seb[28], 1, 19, op1.Margin(40, 40, 15, 60));
				}
			}
			else if (type_ == TYPE_MENU_SET || type_ == TYPE_GUESTOLDER_MENUSELECT)
			{
				apdat_.DrawWindow(g, 228, 200, 0, "店内メニュー");
				apdat_.DrawBox(g, 9, 55, 231, 174);
				apdat_.DrawBox(g, 9, 176, 231, 217);
				int sx;
				int sy = 51;
				int tx;
				int ty;
				// MENUSET_TOPINDEX in menuSet_index means the store header is selected. It is
				// highlighted, and the header gets no touch region.
				if (Menu.menuSet_index == MENUSET_TOPINDEX)
				{
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(60, sy, 120, 16);
				}
				else
				{
					if (page_ == 0)
					{
						GameView.AddTouch(g, 10, 50, sy, 140, 16, 917603);
					}
				}
				// 2店舗以上あったら表示
				if (p_data.nowStoreNum >= 2 && page_ == 0)
				{
					int storeNum = p_data.nowStoreNum;
					GameView.AddTouch(g, 32, 38, 57, apdat_.resCom_.seb[28], 3, 1310720 | ((Menu.menuSet_storeIndex - 1 + storeNum) % storeNum), TouchOption.Create().Margin(50, 30, 30, 30));
					GameView.AddTouch(g, 32, 199, 57, apdat_.resCom_.seb[28], 0, 1310720 | ((Menu.menuSet_storeIndex + 1 + storeNum) % storeNum), TouchOption.Create().Margin(30, 50, 30, 30));
				}
				g.SetColor(SC_WINDOW_BLACK);
				if (Jp())
				{
					g.DrawString(LT("<0>号店", (Menu.menuSet_storeIndex + 1)) + p_data.now_store[Menu.menuSet_storeIndex].name_, 120, sy + 2, 2);
				}
				else
				{
					int yof = 1;
					PushFontSize(g, 10);
					g.DrawString(LT("<0>号店", (Menu.menuSet_storeIndex + 1)) + " " + p_data.now_store[Menu.menuSet_storeIndex].name_, 120, (sy + 2 + yof), 2);
					BackFontSize(g);
				}
				sx = 20;
				sy = 69;
				// メニューの表示
				{
					int len = p_data.now_store[Menu.menuSet_storeIndex].menu_set.Length;
					int[] menuset = p_data.now_store[Menu.menuSet_storeIndex].menu_set;
					for (int i = 0; i < len; i++)
					{
						// Slots sit in 3 columns, 68 px apart, with rows 29 px apart. For example,
						// slot 4 is at x 20 + 68 = 88, y 69 + 29 = 98.
						tx = sx + 68 * (i % 3);
						ty = sy + 29 * (i / 3);
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(236, 211, 206));
						g.DrawRect(tx, ty, 65, 27);
						if (page_ == 0)
						{
							// Empty slots get a touch of type 27, extended 5 px on each side.
							// Filled slots get type 10 with a margin option.
							if (menuset[i] == MENUSET_TOPINDEX)
							{
								int wid2 = 10;
								int hei = 10;
								GameView.AddTouch(g, 27, tx - (wid2 / 2), ty - (hei / 2), 65 + wid2, 27 + hei, 917504 | i);
							}
							else
							{
								GameView.AddTouch(g, 10, tx, ty, 65, 27, 917504 | i, TouchOption.Create(16).Margin(10, 10, 0, 0));
							}
						}
						if (menuset[i] == MENUSET_TOPINDEX)
						{
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(220, 225, 228));
							g.FillRect(tx + 1, ty + 1, 64, 26);
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
							g.DrawString("設定なし", tx + 11, ty + 8);
						}
						else
						{
							Menu menu = apdat_.menu_[menuset[i]];
							if (i == Menu.menuSet_index)
							{
								g.SetColor(SC_WINDOW_SELECT);
								g.FillRect(tx, ty, 66, 28);
							}
							g.DrawImage(apdat_.resCom_.img[112], tx + 7, ty + 1, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
							Draw_star(g, tx + 27, ty + 3, menu.rank_, 6);
							if (Jp())
							{
								apdat_.DrawNumImageComma(g, 14, menu.GetMenuPrice(), tx + 54, ty + 17, 0, 0, 4);
								apdat_.DrawSeb(g, tx + 54, ty + 17, apdat_.resCom_.seb[14], apdat_.resCom_.img[20], 12);
							}
							else
							{
								apdat_.DrawMoney_en(g, 14, menu.GetMenuPrice(), tx + 54 + 8, ty + 17, 0, 0, 4);
							}
							if (menu.new_)
							{
								g.DrawImage(apdat_.resCom_.img[91], tx + 3, ty + 13);
							}
						}
					}
				}
				if (page_ == 0)
				{
					// The cursor sprite sits right of the header when it is selected, otherwise
					// right of the selected slot.
					if (Menu.menuSet_index == MENUSET_TOPINDEX)
					{
						tx = sx + 70;
						ty = sy - 21;
						apdat_.resCom_.seb[30].Draw(g, tx + 66 + 28, ty + 11, apdat_.resCom_.img, -1);
					}
					else
					{
						tx = sx + 68 * (Menu.menuSet_index % 3);
						ty = sy + 29 * (Menu.menuSet_index / 3);
						apdat_.resCom_.seb[30].Draw(g, tx + 66, ty + 11, apdat_.resCom_.img, -1);
					}
				}
				// 1行分の表示
				if (Menu.menuSet_index != MENUSET_TOPINDEX)
				{
					int[] menuset = p_data.now_store[Menu.menuSet_storeIndex].menu_set;
					if (menuset[Menu.menuSet_index] != MENUSET_TOPINDEX)
					{
						Menu menu = apdat_.menu_[menuset[Menu.menuSet_index]];
						sx = 26;
						sy = 193;
						g.DrawImage(apdat_.resCom_.img[112], sx, sy, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(menu.name_, sx + 24, sy + 2);
						g.SetColor(SC_WINDOW_BLUE);
						if (Jp())
						{
							g.DrawString("味", 72, 80 + 131);
							g.DrawString("魅力", 153, 80 + 131);
						}
						else
						{
							int yoff = 1;
							PushFontSize(g, 10);
							g.DrawString("味", 72 - 6, (80 + 131) + yoff);
							g.DrawString("魅力", 153 - 6, (80 + 131) + yoff);
							BackFontSize(g);
						}
						int grade = Menu.GetMenuPGrade(menu.menu_taste_);
						apdat_.DrawSeb(g, 110, 80 + 143, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
						grade = Menu.GetMenuPGrade(menu.menu_charm_);
						apdat_.DrawSeb(g, 197, 80 + 143, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
					}
				}
				// 個別メニュー描画
				if (page_ == 1)
				{
					// ベースx,y
					tx = 17 + 68 * (Menu.menuSet_index % 3);
					ty = 98 + 29 * (Menu.menuSet_index / 3);
					// ボタンの大きさ
					int bwid = 75;
					int bhei = 26;
					// ウィンドウ幅 - (位置 + 横幅)
					int offset = g.GetOriginY() + (ty + (bhei * 3)) - (GameForm.VIEW_Y + GameForm.VIEW_H);
					if (offset > 0)
					{
						ty -= offset;
					}
					// ベースその2
					int bx = tx;
					int by = ty;
					// [強化する][入れ替え][能力を見る]のボタンの生成
					string[] strAry = { "強化する", "入れ替え", "能力を見る" };
					// 枠が真っ白にならないようにライン
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(122, 104, 92));
					g.DrawRect(bx, by, bwid, bhei * 3 + 1);
					for (int i = 0; i < strAry.Length; i++)
					{
						// 枠
						by = ty + (bhei * i);
						g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(97, 44, 12));
						g.DrawRect(bx + 1, by + 1, bwid - 2, bhei - 1);
						if (i == select_)
						{
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(255, 67, 120));
						}
						else
						{
							g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(127, 56, 46));
						}
						g.FillRect(bx + 2, by + 2, bwid - 3, bhei - 2);
						// Touch
						int wid = 80;
						int hei = 40;
						// Each button's touch area is 40 px wider on each side and 20 px taller
						// above and below than the drawn button.
						GameView.AddTouch(g, 27, bx + 2 - (wid / 2), by + 2 - (hei / 2), bwid - 3 + wid, bhei - 2 + hei, 131072 | i);
						// モジ
						g.SetColor(SC_WINDOW_WHITE);
						g.DrawString(strAry[i], bx + (bwid / 2) + 1, by + ((bhei - 12) / 2) + 1, 2);
						if (i == select_)
						{
							// 三角矢印
							apdat_.resCom_.seb[30].Draw(g, bx + bwid + 11 - 8, by + (bhei / 2) - 1, apdat_.resCom_.img, -1);
						}
					}
					GameView.AddTouch(4, 22, TouchOption.Create(2));
				}
			}
			// 経営計画で指示
			else if (type_ == TYPE_LEADER_STUDY)
			{
				apdat_.DrawWindow(g, 228, 200, 0, "経営計画");
				apdat_.DrawBox(g, 9, 56, 227, 217);
				// 指示中文字
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("経営計画を指示", 120, 42 + 11, 2);
				int tx = 9 + 11;
				int ty = 72;
				int sx;
				int sy;
				// Each store gets a 51 px band chosen by its index si. A null store leaves its
				// band empty instead of moving later stores up.
				for (int si = 0; si < p_data.now_store.Length; si++)
				{
					Store snow = p_data.now_store[si];
					if (snow == null)
					{
						continue;
					}
					ManagePlan mplan = null;
					// acting_leaderInstructId_ equal to -1 means no plan is assigned.
					if (snow.acting_leaderInstructId_ != -1)
					{
						mplan = apdat_.mplan_[snow.acting_leaderInstructId_];
					}
					sx = tx;
					sy = ty + 51 * si;
					if (mplan != null)
					{
						g.DrawImage(apdat_.resCom_.img[79], sx + 14, sy + 14, mplan.icon_ % 6 * 20, mplan.icon_ / 6 * 20, 20, 20);
					}
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(242, 221, 225));
					g.DrawLine(12, sy + 49, 225, sy + 49, 1);
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(242, 221, 225));
					if (mplan != null)
					{
						g.DrawString(mplan.name_, sx + 24, sy + 34, 2);
					}
					else
					{
						g.DrawString("設定なし", sx + 24, sy + 34, 2);
					}
					if (si == select_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(sx + 58, sy, 143, 17);
					}
					if (mplan != null)
					{
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString(mplan.name_, sx + 132, sy + 3, 2);
					}
					else
					{
						g.SetColor(SC_WINDOW_GRAY);
						g.DrawString("設定なし", sx + 132, sy + 3, 2);
					}
					g.SetColor(SC_WINDOW_BLACK);
					if (mplan != null)
					{
						g.DrawString("実施中のこり", sx + 77, sy + 19);
						// rest is acting_cnt / 10800 + 1. For example, 21600 gives 3, and 0 gives
						// 1.
						int rest = (mplan.acting_cnt / 10800) + 1;
						g.DrawString(LT("", rest), sx + 191, sy + 19, 4);
					}
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("担当", sx + 77, sy + 35);
					g.DrawString(LT("<0>号店", (si + 1)), sx + 119, sy + 35);
				}
			}
			else if (type_ == TYPE_LEADER_STUDY2)
			{
				apdat_.DrawWindow(g, 228, 200, 0, "経営計画");
				apdat_.DrawBox(g, 9, 54, 227, 176);
				apdat_.DrawBox(g, 9, 178, 227, 216);
				// 表示の種類と数の制限
				if (((Vector<Object>)ary1).Size() == 0)
				{
					return;
				}
				int basey;
				// 内容の位置
				basey = 52;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("内容", 48, basey);
				// 表示
				int CX = 13;
				int CY = 73;
				int sx;
				int sy;
				int i;
				// Plans are drawn from scrollValue_ onward, at most 5 rows, 22 px apart. The touch
				// id carries the absolute index i.
				for (i = scrollValue_; i < ((Vector<Object>)ary1).Size(); i++)
				{
					int ind2 = i - scrollValue_;
					if (ind2 >= 5)
					{
						break;
					}
					// 検索で使うデータを取得
					ManagePlan m = (ManagePlan)((Vector<Object>)ary1).ElementAt(i);
					// 表示座標作成
					sx = CX;
					sy = CY + 22 * ind2;
					// アイコン描画
					g.DrawImage(apdat_.resCom_.img[79], CX, sy, m.icon_ % 6 * 20, m.icon_ / 6 * 20, 20, 20);
					// 選択しているならば、選択色
					if (select_ == i)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(CX + 20, sy + 2, 191, 16);
					}
					GameView.AddTouch(g, 11, CX + 20, sy + 2, 191, 16, 131072 | i, TouchOption.Create(16).Margin(10, 10, 0, 0));
					PushFontSize(g, 11);
					// Task 12 also shows p_data.extendable_num_ after the name.
					if (m.task_ == 12)
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(LT("<0> <1>回", (m.name_ + "\t" + p_data.extendable_num_)), CX + 20 + 2, sy + 2 + 2);
					}
					else
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(m.name_, CX + 20 + 2, sy + 2 + 2);
					}
					BackFontSize(g);
					// かかるお金
					PushFontSize(g, 11);
					// For tasks 11, 12, 2, 3 and 4, the cost shown is temp_minCost_ followed by
					// "〜", and other tasks show cost_. The text is blue when save_.lngs[0] covers
					// the shown cost and red otherwise.
					if (m.task_ == 11)
					{
						if (apdat_.save_.lngs[0] >= m.temp_minCost_)
						{
							g.SetColor(SC_WINDOW_BLUE);
						}
						else
						{
							g.SetColor(SC_WINDOW_RED);
						}
						g.DrawString(YEN("円", m.temp_minCost_) + "〜", CX + 204, sy + 2 + 2, 4);
					}
					else if (m.task_ == 12)
					{
						if (apdat_.save_.lngs[0] >= m.temp_minCost_)
						{
							g.SetColor(SC_WINDOW_BLUE);
						}
						else
						{
							g.SetColor(SC_WINDOW_RED);
						}
						g.DrawString(YEN("円", m.temp_minCost_) + "〜", CX + 204, sy + 2 + 2, 4);
					}
					else if (m.task_ == 2 || m.task_ == 4 || m.task_ == 3 || m.task_ == 12)
					{
						if (apdat_.save_.lngs[0] >= m.temp_minCost_)
						{
							g.SetColor(SC_WINDOW_BLUE);
						}
						else
						{
							g.SetColor(SC_WINDOW_RED);
						}
						g.DrawString(YEN("円", m.temp_minCost_) + "〜", CX + 204, sy + 2 + 2, 4);
					}
					else
					{
						if (apdat_.save_.lngs[0] >= m.cost_)
						{
							g.SetColor(SC_WINDOW_BLUE);
						}
						else
						{
							g.SetColor(SC_WINDOW_RED);
						}
						g.DrawString(YEN("円", m.cost_), CX + 204, sy + 2 + 2, 4);
					}
					BackFontSize(g);
					if (m.new_)
					{
						g.DrawImage(apdat_.resCom_.img[91], sx - 2, sy + 9);
					}
				}
				apdat_.DrawVerticalScroll2(g, 228, 67, 4, 121, scrollValue_, ((Vector<Object>)ary1).Size() - 1, 5);
				g.SetColor(SC_WINDOW_BLACK);
				if (Jp())
				{
					textLay_.Draw(g, 9, 190);
				}
				else
				{
					// Outside Japanese, the anchor is set to 34 before drawing, and it stays set
					// on textLay_ afterwards.
					textLay_.SetAnchor(34);
					textLay_.Draw(g, 9, 190);
				}
			}
			else if (type_ == TYPE_TABLE_INFO)
			{
				apdat_.DrawWindow(g, 216, 160, 0, "テーブル情報");
				int sx;
				int sy;
				// テーブル情報の外枠
				apdat_.DrawBox(g, 19, 74, 116, 157);
				// テーブルの名前
				apdat_.DrawBox(g, 19, 158, 221, 181);
				// 進化系統
				apdat_.DrawBox(g, 119, 74, 221, 157);
				// テーブルの名前
				FurnitureSet fset = null;
				// The set comes from the setmath node at setMath_index in the current store's map.
				// A node without a furniture set returns after the frames.
				game.SetMath sm = apdat_.GetMaps()[apdat_.GetNowStoreIndex()].setmath_node[setMath_index];
				fset = sm.furniture_set;
				if (fset == null)
				{
					return;
				}
				// テーブルの名前  
				sy = 73;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(fset.name_, 120, sy, 2);
				// 左カラム
				sy = 196;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("タッチで入れ替えができます", 120, sy, 2);
				// 家具
				sx = 77;
				sy = 101;
				// The furniture is clipped to the left box. setSize_ values 1, 2 and 4 nudge the
				// draw point, and other sizes use x 77, y 101.
				g.ClipRect(22, 50 + 39, 91, 62, true);
				if (fset.setSize_ == 1)
				{
					sy += 12;
				}
				else if (fset.setSize_ == 2)
				{
					sx += 6;
					sy += 4;
				}
				else if (fset.setSize_ == 4)
				{
					sx -= 7;
					sy -= 2;
				}
				Draw_furnitureSet(g, sx, sy, fset, sm);
				g.PopClip();
				// ﾗﾝｸのとこ
				sx = 25;
				sy = 153;
				g.SetColor(SC_WINDOW_BLACK);
				if (Jp())
				{
					g.DrawString("ﾗﾝｸ", sx, sy);
					Draw_star(g, sx + 21, sy - 1, fset.rank_, 13);
				}
				else
				{
					PushFontSize(g, 10);
					g.DrawString("ﾗﾝｸ", sx - 2, sy + 1);
					Draw_star(g, sx + 21 + 2, sy - 1, fset.rank_, 13);
					BackFontSize(g);
				}
				// 人気度
				sx = 159;
				sy = 93;
				g.SetColor(SC_WINDOW_BLUE);
				if (Jp())
				{
					g.DrawString("人気", sx, sy);
				}
				else
				{
					g.DrawString("人気", sx + 12, sy, 2);
				}
				// Up to three generation ids are shown, with -1 entries skipped. Each row is 17
				// px, starting at y 107, and shows an icon, a name and hearts from popular_ for
				// that id.
				int[] id = FurnitureSet.GetGenerationAry(fset);
				for (int i = 0; i < 3; i++)
				{
					if (id[i] == -1)
					{
						continue;
					}
					sy = 107 + 17 * i;
					g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(242, 221, 225));
					g.DrawLine(121, sy, 218, sy, 1);
					g.DrawLine(121, sy + 17, 218, sy + 17, 1);
					g.DrawLine(121 + 58 + 1, sy, 121 + 58 + 1, sy + 17 - 1, 1);
					apdat_.DrawSeb(g, 124, sy + 1, apdat_.resCom_.seb[63], apdat_.resCom_.img[77], id[i]);
					g.SetColor(SC_WINDOW_BLACK);
					if (Jp())
					{
						g.DrawString(Generation.NAME[id[i]], 141, sy + 3);
					}
					else
					{
						PushFontSize(g, 10);
						g.DrawString(Generation.NAME[id[i]], 141, (sy + 3) + 1);
						BackFontSize(g);
					}
					Draw_heart(g, 183, sy + 5, fset.popular_[id[i]]);
				}
				// テーブルの解説文
				g.SetColor(SC_WINDOW_BLACK);
				sx = 30;
				sy = 176;
				if (Jp())
				{
					g.DrawString(fset.explain_, sx, sy);
				}
				else
				{
					PushFontSize(g, 11);
					g.DrawString(fset.explain_, sx, sy);
					BackFontSize(g);
				}
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else
			{
				// Every type not handled above is drawn by _draw2_1.
				_draw2_1(g);
			}
		}
	}
}
