/*
 * Draws one frame of the sub-window for whichever screen `type_` selects. Those screens are the
 * two-page setup for developing a new dish, the animated result screen shown when development
 * finishes, and the scrolling menu-picker lists; every other type is handed to `_draw2`. Each
 * branch reads shared state rather than taking arguments: the `PlayerData` statics for the chosen
 * clerk, menu and foods, `p_data` for expected and studied values, `data.Menu.subwin_disp` for the
 * list contents, and the form's `page_`, `select_`, `scrollValue_` and frame counters. Touch
 * regions are registered with `GameView.AddTouch` in the same pass as drawing, so a button only
 * has a hit area on frames where its branch draws it. Every temporary font-size change is undone
 * with a matching `BackFontSize` before the next element.
 */
namespace form {
using System;

using java.util;

using game;
using surface;
using data;
using kairo.unity;
using kairo.unity.ui;

public partial class SubForm : MyFormBase {

	/// <summary>
	/// Chooses the layout from `type_`, then from `page_`. The shared locals `x`, `y`, `k`, `c` and
	/// `d` are reassigned before each block, so a block's coordinates depend only on the
	/// assignments just above it.
	/// </summary>
	void _draw1_2(Graphics g) {
		int x, y; //place

		int c, d;

		int k;

		int width_m, height_m;

		// The font is read once, before any `PushFontSize` call, and is later used only to measure
		// the one-line comment width in the non-Japanese branch.
		Font font = g.GetFont();

		if(type_ == TYPE_MENU_DEVELOP) {
			//新しい料理を開発
			apdat_.DrawWindow(g, 228, 200, 0, "新しい料理を開発");

			//１画面目
			apdat_.DrawBox(g, 11, 40, 229, 200);

			if(page_ == 1) {
				// `frame_ % 20 / 5` steps through 0..3 over a 20-frame cycle, so the arrow bobs by
				// up to 3 px; for example, frame 37 gives 17 / 5 = 3. This arrow sits near the
				// left edge and is shown only on page 1.
				surface.GameView.AddTouch(g, 1, 49 - frame_ % 20 / 5, 40, apdat_.resCom_.seb[28], 3, 16);
			}
			if(page_ == 0) {
				// On page 0 the mirrored arrow near the right edge moves outward by the same 0..3
				// px offset.
				surface.GameView.AddTouch(g, 1, 188 + frame_ % 20 / 5, 40, apdat_.resCom_.seb[28], 0, 18);
			}

			//料理データ
					x = 20;
					y = 56;
			if(page_ == 0) {
				// 項目
				int menuRank = 0;
				int menuRank_max = 0;
				string[] s = { "担当", "ﾒﾆｭｰ", "食材", "食材", "合計" };
				// Rows 0..3 are the clerk, menu and two food slots, and row 4 is the total. Row 4
				// ends the loop through its own `break`, so the star and cursor code below never
				// runs for it. Rows are 25 px apart: `k = 56 + 25 * v_`, so row 2 sits at 106.
				for(int v_ = 0; v_ < 4 + 1; v_++) {
							k = y + 25 * v_;
					// Only the four item rows get the label tile, icon and touch area here; the
					// total row draws its own header further down.
					if(v_ < 4 + 1 - 1) {
						g.DrawImage(apdat_.resCom_.img[110], x, k);
						g.SetColor(SC_WINDOW_WHITE);
						if(Jp()) {
							g.DrawString(s[v_], x + 4, k + 9 );
						} else {
							// In non-Japanese text the label is drawn at size 10 and lowered by 1
							// px.
							int add_red = 1;
							PushFontSize(g, 10);//相応しいサイズにする in
							g.DrawString(s[v_], x + 4, k + 9 + add_red);
							BackFontSize(g);
						}
						if(v_ == 0) {
							if(PlayerData.menuDev_selectClerk.id_ != -1) {
								// The clerk portrait is drawn at `y + 32` but clipped to a 22x20
								// box, so only its top part shows. The draw is skipped when `id_`
								// is -1. For row 0, `k` equals `y`.
								g.ClipRect(x + 33, y + 3, 22, 20);
								HumanManager.Draw_clerk(g, tempDisp_human, x + 44, y + 32, PlayerData.menuDev_selectClerk.id_, 0, 1, 2, false, PlayerData.menuDev_selectClerk.job_);
								g.PopClip();
							}
						} else if(v_ == 1) {
							// Icon sheets hold 15 cells of 16 px per row. Column = `icon_ % 15 *
							// 16` and row = `icon_ / 15 * 16`; for example, icon 17 maps to the
							// source rectangle at (32, 16).
							g.DrawImage(apdat_.resCom_.img[112], x + 36, k + 5, PlayerData.menuDev_selectMenu.icon_ % 15 * 16, PlayerData.menuDev_selectMenu.icon_ / 15 * 16, 16, 16);
						} else if(v_ == 2 || v_ == 3) {
							data.Food food=null;
							// Food slots 0 and 1 map to rows 2 and 3 through `v_ - 2`. An empty
							// slot draws the sheet cell at (0, 0) instead of a food icon.
							if(PlayerData.menuDev_selectFood[v_ - 2] != null) {
								food = PlayerData.menuDev_selectFood[v_ - 2];
							}
							if(food != null) {
								g.DrawImage(apdat_.resCom_.img[111], x + 36, k + 5, food.icon_ % 15 * 16, food.icon_ / 15 * 16, 16, 16);
							} else {
								g.DrawImage(apdat_.resCom_.img[111], x + 36, k + 5, 0, 0, 16, 16);
							}
						}
						if(v_ == select_) {
							g.SetColor(SC_WINDOW_SELECT);
							g.FillRect(x + 58, k + 5, 102, 17);
						}

						int size_x = 110;
						// The hit area is 110 px wider than the 102 px highlight and shifted left
						// by half of that, so it stays centred on the highlight. The id keeps bit
						// 17 set and carries the row index in its low bits.
						surface.GameView.AddTouch(g, 27, x + 58 + DLGSEL_TRECT[ 0 ][ 0 ] - size_x / 2, k + 5 + DLGSEL_TRECT[ 0 ][ 1 ],
								102 + DLGSEL_TRECT[ 0 ][ 2 ] + size_x, 17 + DLGSEL_TRECT[ 0 ][ 3 ], (1 << 17) | v_);
					}
					// `flag` controls whether stars are drawn for this row. It is cleared when a
					// clerk is shown, because the clerk's value is drawn as digits instead, and
					// when a food slot is empty.
					bool flag = true;

					//ランクの表示（星）
					int d_value = 0;//データの数字
					int name_y = 1;
					PushFontSize(g, 10);
					g.SetColor(SC_WINDOW_BLACK);
					if(v_ == 0) {
						if(PlayerData.menuDev_selectClerk != null) {
							data.ClerkData clerkData_ = PlayerData.menuDev_selectClerk;
							g.DrawString(clerkData_.name_, x + 60, k + 7 + name_y);
							d_value = clerkData_.disp_v[ 3 ];
							// The clerk's `disp_v[3]` is drawn as a number at a fixed screen
							// position rather than relative to the row, and it becomes the cap
							// that the total row compares against.
							apdat_.DrawNumImage(g, 3, d_value, 200, 63, 0, 2);
							menuRank_max = d_value;

							flag = false;
						}
					} else if(v_ == 1) {
						if(PlayerData.menuDev_selectMenu != null) {
							data.Menu model = PlayerData.menuDev_selectMenu;
							g.DrawString(model.name_, x + 60, k + 7 + name_y);
							d_value = model.rank_;
							// The menu rank and each present food's stars are summed into
							// `menuRank`; an empty food slot adds nothing.
							menuRank += d_value;
							// Items flagged `new_` get the badge image overlapping the lower left
							// of the icon.
							if(model.new_) {
								g.DrawImage(apdat_.resCom_.img[91], x + 32, k + 15);
							}
						}
					} else if(v_ == 2) {
						if(PlayerData.menuDev_selectFood[0] != null) {
							data.Food model = PlayerData.menuDev_selectFood[0];
							g.DrawString(model.name_, x + 60, k + 7 + name_y);
							d_value = model.star_;
							menuRank += d_value;
							if(model.new_) {
								g.DrawImage(apdat_.resCom_.img[91], x + 32, k + 15);
							}
						} else {
							// An empty food slot shows "設定なし" in blue and, because `flag` is
							// cleared, no stars.
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString("設定なし", x + 60, k + 7 + name_y);
							flag = false;
						}
					} else if(v_ == 3) {
						if(PlayerData.menuDev_selectFood[1] != null) {
							data.Food model = PlayerData.menuDev_selectFood[1];
							g.DrawString(model.name_, x + 60, k + 7 + name_y);
							d_value = model.star_;
							menuRank += d_value;
							if(model.new_) {
								g.DrawImage(apdat_.resCom_.img[91], x + 32, k + 15);
							}
						} else {
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString("設定なし", x + 60, k + 7 + name_y);
							flag = false;
						}
					}
					BackFontSize(g);
					// Total row: a header tile cut to 32x26 from the same label image, then a
					// bordered cell holding the sum, its cap and the verdict.
					if(v_ == 4) {
						g.DrawImage(apdat_.resCom_.img[110], x, k, 0, 0, 32, 26);
						g.SetColor(SC_WINDOW_WHITE);
						if(Jp()) {
							g.DrawString(s[v_], x + 4, k + 9);
						} else {
							PushFontSize(g, 10);//相応しいサイズにする in
							g.DrawString(s[v_], x + 4, k + 9 + 1);
							BackFontSize(g);
						}

						g.SetColor(Graphics.GetColorOfRGB(242, 204, 198));
						g.DrawRect(x + 31, k, 169, 25);
						g.SetColor(Graphics.GetColorOfRGB(255, 244, 229));
						g.FillRect(x + 31 + 1, k + 1, 168, 24);

						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(menuRank + "/" + menuRank_max, x + 196, k + 8, 4);
						Draw_star(g, x + 150, k + 7, 1, 0);

						// Cooking is allowed when the sum does not exceed the cap, and equality
						// counts as allowed. For example, menu rank 2 plus food stars 1 and 2
						// gives 5; against a clerk value of 5 the dish is possible, against 4 it
						// is not.
						if(menuRank <= menuRank_max) {
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString("調理可能", x + 70, k + 8);
						} else {
							g.SetColor(SC_WINDOW_RED);
							g.DrawString("調理不可", x + 70, k + 8);
						}

						// Leaving the loop here means row 4 never gets the row cursor; selection
						// of index 4 is shown instead on the bottom button.
						break;
					}
					if(flag) {
						// Stars are skipped for a zero value even when `flag` is set.
						if(d_value != 0) {
							Draw_star(g, x + 163, k + 7, d_value, 6);
						}
					}
					if(v_ == select_) {
						// The cursor sprite is drawn just left of the star column of the selected
						// row.
						apdat_.resCom_.seb[30].Draw(g, x + 163 - 9, k + 13, apdat_.resCom_.img);
					}
				}

				//一行注釈
						y = 186;
				// The comment text can contain `<co=...>` colour markup, which is why
				// `DrawString2` is used to draw it.
				string comment = p_data.GetMDevCommentUeito();
				g.SetColor(Graphics.GetColorOfRGB(217, 214, 207));
				g.DrawRect(20, y, 200, 21);
				g.DrawImage(apdat_.resCom_.img[200], 21, y, 16, 0, 16, 21);
				g.SetColor(SC_WINDOW_BLACK);
				if(Jp()) {
					g.DrawString2(comment, 42, y + 4);
				} else {
					// For non-Japanese text the font shrinks from 12 one step at a time until the
					// measured width fits in 174 px, stopping at size 6 even if it still
					// overflows. For example, a string that only fits at 9 ends the loop with
					// `large_size` 9.
					int large_size = 12;
					string st = comment;
					// `size_yp` recentres the smaller text vertically, using integer division:
					// size 9 gives (12 - 9) / 2 = 1 px, and size 6 gives 3 px.
					int size_yp = (12 - large_size) / 2;
					while(true) {
						PushFontSize(g, large_size);
						int kmwidth = font.StringWidth(st);
						// When colour markup is present, the width of one tag pair is subtracted
						// so that the tag characters do not count toward the fit.
						if(st.IndexOf("<co=") != -1) {
							kmwidth -= font.StringWidth("<co=0064FF></co>");
						}
						BackFontSize(g);

						if(kmwidth > 174) {
							large_size--;
							size_yp = (12 - large_size) / 2;
							// Reaching 6 breaks out of the loop with size 6 kept; a size-7 string
							// that is still too wide is drawn at 6.
							if(large_size <= 6) {
								break;
							}
							continue;
						} else {
							break;
						}
					}
					PushFontSize(g, large_size);
					g.DrawString2(st, 42, y + 4 + size_yp);
					BackFontSize(g);
				}
			} else if(page_ == 1) {
				apdat_.DrawBox(g, 14, 60, 134, 175);

				x = -2;
				y = 0;

				// Page 1 shows the element graph for the two parameter sets, animated from
				// `frame_`, next to a table of the eight expected values.
				DrawGraph_menuElement(g, x, y, PlayerData.mdev_graphParam1, PlayerData.mdev_graphParam2, frame_);

				apdat_.DrawBox(g, 136, 60, 227, 175);

				x = 144;
				y = 75;
				int[] exps = p_data.mdev_expect.v_param_;
				// The eight parameter rows are 14 px apart, starting at y 75.
				for(int k_ = 0; k_ < 8; k_++) {
					k = y + 14 * k_;
					apdat_.DrawSeb(g, x - 2, k, apdat_.resCom_.seb[57], apdat_.resCom_.img[82], k_);

					g.SetColor(SC_WINDOW_BLACK);
					int add_png = 0;
					// The first argument to `DrawNumImage` is picked by comparing the two graph
					// parameters for the row: 6 when the second is larger, 14 when they are equal,
					// and 12 when it is smaller.
					if(PlayerData.mdev_graphParam2[ k_ ] > PlayerData.mdev_graphParam1[ k_ ]) {
						add_png = 6;
					} else if(PlayerData.mdev_graphParam2[ k_ ] == PlayerData.mdev_graphParam1[ k_ ]) {
						add_png = 14;
					} else {
						add_png = 12;
					}
					apdat_.DrawNumImage(g, add_png, exps[ k_ ], x + 77, k + 1, 0, 4);

					g.SetColor(Graphics.GetColorOfRGB(225, 222, 255));
					g.DrawRect(x - 6, k - 1, 85, 13);
				}

				apdat_.DrawBox(g, 14, 176, 227, 198);

						x = 22;
						y = 190;
				// The bottom strip shows the same clipped clerk portrait beside
				// `p_data.shef_comment`.
				if(PlayerData.menuDev_selectClerk.id_ != -1) {
					g.ClipRect(x - 2, y - 2, 22, 20);
					HumanManager.Draw_clerk(g, tempDisp_human, x + 7, y + 28, PlayerData.menuDev_selectClerk.id_, 0, 1, 2, false, PlayerData.menuDev_selectClerk.job_);
					g.PopClip();
				}
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(p_data.shef_comment, x + 21, y + 3);

				g.SetColor(SC_WINDOW_BLACK);
						x = 222;
						y = 57;
				// Of the two coordinates just set, only `y` is used here, to place the heading
				// above the graph.
				g.DrawString("完成予想", 23, y);
			}
			
			width_m = 102;
			height_m = 216;
			// The bottom button is highlighted when row 4 is selected on page 0, and always on
			// page 1, where it is the only control besides the arrow.
			if(select_ == 4 || page_ == 1) {
				g.SetColor(SC_WINDOW_SELECT);
				g.FillRect(120 - width_m / 2, height_m - 2, width_m, 17);
			}

			g.SetColor(SC_WINDOW_BLACK);

			if(page_ == 1) {
				g.DrawString("左画面へ", 120, height_m, 2);
				// 131072 equals 1 << 17, so this id follows the same pattern as the item rows with
				// index 0. The page-0 button below adds index 4, matching `select_ == 4`.
				surface.GameView.AddTouch(g, 2, 120 - width_m / 2, height_m - 2, width_m, 16, 131072);
			} else {
				g.DrawString("メニュー作り開始", 120, height_m, 2);
				surface.GameView.AddTouch(g, 2, 120 - width_m / 2, height_m - 2, width_m, 16, 131072 | 4);
			}
			if(page_ == 1 || select_ == 4) {
				apdat_.resCom_.seb[30].Draw(g, 177, height_m + 6, apdat_.resCom_.img);
			}

		} else if(type_ == TYPE_MENU_DEVELOP_FINISH) {
			//完成
			width_m = 222;
			height_m = 170;
			// The result window is 222x170 and titled "完成".
			apdat_.DrawWindow(g, width_m, height_m, 0, "完成");

			//１画面目
			if(page_ == 0) {
				apdat_.DrawBox(g, 15, 70, width_m + 2, 187);
			}

			y = 67;
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString("メニューの研究完了", 120, y, 2);
			// `p_data.clerks` holds boxed `JInteger` indexes into `apdat_.clerkData_`. The two
			// clerks come from positions `subWin_topClerkId` and the one after it, so the list
			// needs at least `subWin_topClerkId + 2` entries.
			ClerkData tc0 = apdat_.clerkData_[((java.lang.JInteger)((Vector<object>)p_data.clerks).ElementAt(p_data.subWin_topClerkId)).IntValue()];
			ClerkData tc1 = apdat_.clerkData_[((java.lang.JInteger)((Vector<object>)p_data.clerks).ElementAt(p_data.subWin_topClerkId + 1)).IntValue()];

			// Both figures are drawn 26 px below the heading but clipped to an 18 px strip, so
			// only their tops show on either side of the text.
			g.ClipRect(0, y - 3, 240, 18);
			HumanManager.Draw_clerk(g, tempDisp_human, 42, y + 26, tc0.id_, 13, 1, tc0.jobInfo_, false, tc0.job_);
			HumanManager.Draw_clerk(g, tempDisp_human, 198, y + 26, tc1.id_, 13, 2, tc1.jobInfo_, false, tc1.job_);
			g.PopClip();

			if(page_ == 0) {
				data.Menu model = PlayerData.menuDev_selectMenu;

				//完成
						x = 30;
						y = 86;
				g.DrawImage(apdat_.resCom_.img[112], x + 70, y + 1, model.icon_ % 15 * 16, model.icon_ / 15 * 16, 16, 16);

				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(model.name_, 120, 106, 2);
				Draw_star(g, 118, 89, model.rank_, 6);
				
				// The second-to-last entry of `anime_develFinish` marks the end of the reveal.
				// This arrow and the enabled OK button at the bottom both appear only from that
				// frame on.
				if(frame_ >= anime_develFinish[anime_develFinish.Length - 1 - 1]) {
					surface.GameView.AddTouch(g, 32, 223, 131, apdat_.resCom_.seb[28], 0, 851969, kairo.unity.surface.TouchOption.Create().Margin(30, 50, 30, 30));
				}

				//予想結果の表記
				for(int i2_ = 0; i2_ < 2 + 1; i2_++) {
					c = 31;
					d = 120 + 1 + i2_ * 19;

					g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawRect(c, d, 177, 16);
					g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
					g.FillRect(c + 1, d + 1, 56, 15);
					g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawLine(c + 1 + 56, d, c + 1 + 56, d + 15, 1);
					g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawLine(c + 1 + 128, d, c + 1 + 128, d + 15, 1);
					g.SetColor(Graphics.GetColorOfRGB(238, 172, 67));
					g.FillRect(c + 1 + 128 + 1, d + 1, 47, 15);

					g.SetColor(SC_WINDOW_BLUE);
					int add_y = 0;
					PushFontSize(g, 10);//相応しいサイズにする in
					if(i2_ == 0) {
						g.DrawString("販売価格", c + 30, d + 3 + add_y, 2);
					} else if(i2_ == 1) {
						g.DrawString("味", c + 30, d + 3 + add_y, 2);
					} else if(i2_ == 2) {
						g.DrawString("魅力", c + 30, d + 3 + add_y, 2);
					}
					BackFontSize(g);
				}

				if(frame_ < anime_develFinish[anime_develFinish.Length - 2]) {
					apdat_.DrawSeb(g, x + 183, y + 110, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], 0);
					apdat_.DrawSeb(g, x - 2, y + 110, apdat_.resCom_.seb[62], apdat_.resCom_.img[199], 1);
				} else {
					int k_ = 0;
					// After the reveal, `(frame_ % 6) * 2 < 6` holds for remainders 0..2, so both
					// side sprites alternate between frames 3 and 4 every three frames.
					if((frame_ % 6) * 2 < 6) {
						k_ = 1;
					}
					apdat_.DrawSeb(g, x + 183, y + 110, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], k_ + 3);
					apdat_.DrawSeb(g, x - 2, y + 110, apdat_.resCom_.seb[62], apdat_.resCom_.img[199], k_ + 3);
				}

				c = x + 155;
				d = y + 38;
				// Before `anime_develFinish[5]` no grades are drawn.
				if(frame_ < anime_develFinish[5]) {//分からないから黒表示にしておく
					
				} else if(frame_ < anime_develFinish[6]) {
					//インターポレートで表示される
					int grade;
					
					// Between key frames 5 and 6, `RateConvert` receives the frame, the start 5
					// and end `[6] - 15`, and the offsets 24 and 12. Each grade is drawn at that
					// offset inside a 12 px clip, so it slides up into its cell.
					int tar_disp_y = game.GameUtil.RateConvert(frame_, anime_develFinish[5], anime_develFinish[6] - 15, 24, 12);
							
					g.ClipRect(c - 10, d, 20, 12);
					// The price grade comes from the finished menu's price, while taste and charm
					// grades come from the studied points in `p_data`.
					grade = data.Menu.GetPriceGrade(data.PlayerData.develFinsh_menu.GetMenuPrice());
					apdat_.DrawSeb(g, c, d + tar_disp_y, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
					g.PopClip();
					g.ClipRect(c - 10, d + 19, 20, 12);
					grade = data.Menu.GetMenuPGrade(p_data.study_pt_taste);
					apdat_.DrawSeb(g, c, d + 19 + tar_disp_y, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
					g.PopClip();
					g.ClipRect(c - 10, d + 38, 20, 12);
					grade = data.Menu.GetMenuPGrade(p_data.study_pt_charm);
					apdat_.DrawSeb(g, c, d + 38 + tar_disp_y, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
					g.PopClip();
				} else {
					// After key frame 6 the three grades rest at the final 12 px offset without
					// clipping.
					int grade = data.Menu.GetPriceGrade(data.PlayerData.develFinsh_menu.GetMenuPrice());
					apdat_.DrawSeb(g, c, d + 12, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
					grade = data.Menu.GetMenuPGrade(p_data.study_pt_taste);
					apdat_.DrawSeb(g, c, d + 12 + 19, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
					grade = data.Menu.GetMenuPGrade(p_data.study_pt_charm);
					apdat_.DrawSeb(g, c, d + 12 + 38, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
				}

				c = x + 120;
				d = y + 57 + 1;
				// Taste and charm are shown in thousands using integer division, so 45999 displays
				// as 45. Before key frame 2 the old menu values appear; between frames 2 and `[3]
				// - 10` `RateConvert` moves from old to studied values; afterward the studied
				// values remain.
				if(frame_ < anime_develFinish[2]) {
					apdat_.DrawNumImage(g, 6, model.menu_taste_ / 1000, c, d, 0, 4);
					apdat_.DrawNumImage(g, 6, model.menu_charm_ / 1000, c, d + 19, 0, 4);
				} else if(frame_ < anime_develFinish[3]) {
					//インターポレートで表示される
					int tar_disp_value = game.GameUtil.RateConvert(frame_, anime_develFinish[2], anime_develFinish[3] - 10, model.menu_taste_ / 1000, (p_data.study_pt_taste) / 1000);
					int tar2_disp_value = game.GameUtil.RateConvert(frame_, anime_develFinish[2], anime_develFinish[3] - 10, model.menu_charm_ / 1000, (p_data.study_pt_charm) / 1000);
					apdat_.DrawNumImage(g, 6, tar_disp_value, c, d, 0, 4);
					apdat_.DrawNumImage(g, 6, tar2_disp_value, c, d + 19, 0, 4);
				} else {
					apdat_.DrawNumImage(g, 6, p_data.study_pt_taste / 1000, c, d, 0, 4);
					apdat_.DrawNumImage(g, 6, p_data.study_pt_charm / 1000, c, d + 19, 0, 4);
				}
				
				c = x + 121;
				d = y + 38 + 1;
				// The price follows the same three stages, moving from the old menu's price to the
				// price of `develFinsh_menu`. The Japanese layout draws comma-grouped digits plus
				// a unit sprite, and other layouts use `DrawMoney_en` shifted 8 px right.
				if(Jp()) {
					if(frame_ < anime_develFinish[2]) {
						apdat_.DrawNumImageComma(g, 6, model.GetMenuPrice(), c - 9, d , 0, 1, 4);
					} else if(frame_ < anime_develFinish[3]) {
						//インターポレートで表示される
						int tar_disp_value = game.GameUtil.RateConvert(frame_, anime_develFinish[2], anime_develFinish[3] - 10, model.GetMenuPrice(), data.PlayerData.develFinsh_menu.GetMenuPrice());

						apdat_.DrawNumImageComma(g, 6, tar_disp_value, c - 9, d , 0, 1, 4);
					} else {
						apdat_.DrawNumImageComma(g, 6, data.PlayerData.develFinsh_menu.GetMenuPrice(), c - 9, d , 0, 1, 4);
					}
					apdat_.DrawSeb(g, c - 9, d , apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 12);
				} else {
					if(frame_ < anime_develFinish[2]) {
						apdat_.DrawMoney_en(g, 6, model.GetMenuPrice(), c - 9 + 8, d, 0, 0, 4);
					} else if(frame_ < anime_develFinish[3]) {
						//インターポレートで表示される
						int tar_disp_value = game.GameUtil.RateConvert(frame_, anime_develFinish[2], anime_develFinish[3] - 10, model.GetMenuPrice(), data.PlayerData.develFinsh_menu.GetMenuPrice());

						apdat_.DrawMoney_en(g, 6, tar_disp_value, c - 9 + 8, d, 0, 0, 4);
					} else {
						apdat_.DrawMoney_en(g, 6, data.PlayerData.develFinsh_menu.GetMenuPrice(), c - 9 + 8, d, 0, 0, 4);
					}
				}
			} else if(page_ == 1) {
				apdat_.DrawBox(g, 14, 71, 134, 186);

				x = -2;
				y = 11;

				// Page 1 reuses the graph from the setup screen, but animates it from `frame2_`
				// and lowers it by 11 px.
				DrawGraph_menuElement(g, x, y, PlayerData.mdev_graphParam1, PlayerData.mdev_graphParam2, frame2_);

				// The arrow on this page returns to page 0 and is present from the first frame.
				surface.GameView.AddTouch(g, 32, 19, 129, apdat_.resCom_.seb[28], 3, 851968, kairo.unity.surface.TouchOption.Create().Margin(50, 30, 30, 30));

				apdat_.DrawBox(g, 136, 71, 227, 186);

				x = 144;
				y = 86;
				// The table now shows the finished menu's `v_param_` rather than the expected
				// values, with the same colour choice per row.
				int[] exps = data.PlayerData.develFinsh_menu.v_param_;
				for(int k_ = 0; k_ < 8; k_++) {
					k = y + k_ * 14;
					apdat_.DrawSeb(g, x - 2, k, apdat_.resCom_.seb[57], apdat_.resCom_.img[82], k_);

					g.SetColor(SC_WINDOW_BLACK);
					
					int add_png = 0;
					if(PlayerData.mdev_graphParam2[ k_ ] > PlayerData.mdev_graphParam1[ k_ ]) {
						add_png = 6;
					} else if(PlayerData.mdev_graphParam2[ k_ ] == PlayerData.mdev_graphParam1[ k_ ]) {
						add_png = 14;
					} else {
						add_png = 12;
					}
					apdat_.DrawNumImage(g, add_png, exps[ k_ ], x + 77, k + 1, 0, 4);

					g.SetColor(Graphics.GetColorOfRGB(225, 222, 255));
					g.DrawRect(x - 6, k - 1, 85, 13);
				}
			}

			//下方面
					y = 202;
			bool flag = false;
			// The bottom "了解" button is drawn in its active state only once the reveal has reached
			// the second-to-last key frame.
			if(frame_ >= anime_develFinish[anime_develFinish.Length - 1 - 1]) {
				flag = true;
			}
			Draw_btmMsg(g, "了解", y - 2, flag, flag);

			apdat_.DrawEffectSubWin(g);
		} else if(type_ == TYPE_MDEV_MENU_SELECT || type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE) {
			// `add_c` is 4 for every type that reaches this branch, so the window is 189 px tall
			// and the boxes shift up by 2 px.
			int add_c = 0;
			if(type_ == TYPE_MDEV_MENU_SELECT || type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE) {
				add_c = 4;
			}
			
			if(type_ == TYPE_MDEV_MENU_SELECT) {
				// The development picker counts pages over all categories. The other two pickers
				// count only categories whose list is non-empty and number the current page from
				// `page2_`.
				apdat_.DrawWindow(g, 217, 185 + add_c, 0, LT("メニュー <0>/<1>", "" + (page_ + 1) + "\t" + (data.Menu.subwin_disp.Length)));
			} else if(type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE) {
				int subW_disp_menus = 0;
				for(int i4_ = 0; i4_ < data.Menu.subwin_disp.Length; i4_++) {
					if(data.Menu.subwin_disp[i4_].Size() > 0) {
						subW_disp_menus++;
					}
				}
				apdat_.DrawWindow(g, 217, 185 + add_c, 0, LT("メニュー <0>/<1>", "" + (page2_ + 1) + "\t" + (subW_disp_menus)));
			}
			// The arrow y works out to 8 + (240 - 189) / 2 + 12 = 45, which keeps the arrows level
			// with the window's title area.
			surface.GameView.AddTouch(g, 1, 49 - frame_ % 20 / 5, 8 + (240 - (185 + add_c)) / 2 + 12, apdat_.resCom_.seb[28], 3, 16);
			surface.GameView.AddTouch(g, 1, 188 + frame_ % 20 / 5, 8 + (240 - (185 + add_c)) / 2 + 12, apdat_.resCom_.seb[28], 0, 18);

			apdat_.DrawBox(g, 20, 62 - add_c / 2, 221, 62 - add_c / 2 + 106);
			apdat_.DrawBox(g, 20, 170 - add_c / 2, 221, 170 - add_c / 2 + 41);//料理の詳細

			y = 60 - add_c / 2;
			g.SetColor(SC_WINDOW_BLACK);
			//メニュー数を表示
			g.DrawString(data.Menu.CATEGORY_M_NAME[data.Menu.subwin_categoryId[page_]], 30, y, 1);
			g.SetColor(Graphics.GetColorOfRGB(203, 172, 127));
			// The count shown is the size of the whole category, not just the visible rows.
			g.DrawString(LT("全 <0>種", data.Menu.subwin_disp[page_].Size()), 167, y);

			//料理名と価値の表示
					x = 30;
					y = 78 - add_c / 2;
			// Only six rows are visible. `dispPos = i_ - scrollValue_` skips items above the
			// scroll position and stops at the sixth visible row; for example, `scrollValue_` 3
			// shows items 3..8 in rows 0..5.
			for(int i_ = 0; i_ < ((Vector<object>)data.Menu.subwin_disp[page_]).Size(); i_++) {
				int dispPos = i_ - scrollValue_;
				
				if(dispPos < 0) {
					continue;
				}
				if(dispPos >= 6) {
					break;
				}
				
				data.Menu menu = ((Vector<object>)data.Menu.subwin_disp[page_]).ElementAt(i_) as data.Menu;
				// Rows are 16 px apart starting at y 76.
				k = y + 16 * dispPos;

				g.DrawImage(apdat_.resCom_.img[ 112 ], x, k, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
				if(i_ == select_) {
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(x + 19, k + 1, 163, 16);
				}
				if(type_ == TYPE_MDEV_MENU_SELECT || type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE) {
					// The touch id keeps bit 17 set and carries the full list index, not the
					// visible row, so a tap maps straight to `select_`.
					surface.GameView.AddTouch(g, 11, x + 19, k + 1, 163, 16, (1 << 17) | i_, kairo.unity.surface.TouchOption.Create(16).Margin(29, 29, 0, 0));
				} else {
					surface.GameView.AddTouch(g, 11, x + 19 - 15, k + 1, 212, 16, (1 << 17) | i_);
				}

				g.SetColor(SC_WINDOW_BLACK);
				if(Jp()) {
					g.DrawString(menu.name_, x + 23, k + 3);
				} else {
					PushFontSize(g, 10);//相応しいサイズにする in
					g.DrawString(menu.name_, x + 23, k + 3 + 1);
					BackFontSize(g);
				}

				//ランクを表示（星表示）
				Draw_star(g, x + 109, k + 3, menu.rank_, 6);
					
				if(type_ == TYPE_MDEV_MENU_SELECT) {
					//試作回数を表示
					if(menu.devel_num_ == 0) {
						if(Jp()) {
							g.DrawString("初挑戦", x + 178, k + 3, 4);
						} else {
							PushFontSize(g, 10);//相応しいサイズにする in
							g.DrawString("初挑戦", x + 178, k + 3 + 1, 4);
							BackFontSize(g);
						}
					} else {
						if(Jp()) {
							g.DrawString(LT("<0>回", menu.devel_num_), x + 178, k + 3, 4);
						} else {
							PushFontSize(g, 10);//相応しいサイズにする in
							g.DrawString(LT("<0>回", menu.devel_num_), x + 178, k + 3 + 1, 4);
							BackFontSize(g);
						}
					}
				} else if(type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE) {
					//個数を表示
					g.DrawString(LT("<0>個", menu.haveNum_), x + 178, k + 3, 4);
				}
				
				if(menu.new_) {
					g.DrawImage(apdat_.resCom_.img[91], x - 4, k + 8);
				}
			}

					x = 30;
					y = 78 - add_c / 2;
			// The scrollbar receives the last index, `Size() - 1`, and 6 visible rows.
			apdat_.DrawVerticalScroll2(g, x + 192, y - 3, 4, 105, scrollValue_, data.Menu.subwin_disp[page_].Size() - 1, 6);

			//項目
			int money_add = 7;
			int can_init_s = 4;
			int can_input_s = 4;

			// The detail box reads the item at `select_` in the current category, so `select_`
			// must be a valid index there.
			data.Menu modelCn = ((Vector<object>)data.Menu.subwin_disp[page_]).ElementAt(select_) as data.Menu;

			x = 29;
					y = 187 - add_c / 2;

			g.SetColor(SC_WINDOW_BLUE);
			if(Jp()) {
				g.DrawString("価格", x, y );
				g.DrawString("仕入/月", x, y + 18);
				g.DrawString("味", x + 136, y , 2);
				g.DrawString("魅力", x + 136, y + 18, 2);
			} else {
				// Non-Japanese labels use smaller fonts and a 1 px drop. The taste and charm
				// labels and grades move right by 4 px.
				int y_add_ = 1;

				PushFontSize(g, 9);
				g.DrawString("仕入/月", x, y + 18 + y_add_);
				BackFontSize(g);
				PushFontSize(g, 10);
				g.DrawString("価格", x, y + y_add_);
				g.DrawString("味", x + 136 + can_input_s, y + y_add_, 2);
				g.DrawString("魅力", x + 136 + can_input_s, y + 18 + y_add_, 2);
				BackFontSize(g);
			}
			// Price and monthly cost use the same number drawing as the result screen:
			// comma-grouped digits with a unit sprite in Japanese, `DrawMoney_en` otherwise.
			int d_value = modelCn.GetMenuPrice();
			if(Jp()) {
				apdat_.DrawNumImageComma(g, 14, d_value, 127, y + 1, 0, 0, 4);
				apdat_.DrawSeb(g, 128, y + 1, apdat_.resCom_.seb[14], apdat_.resCom_.img[20], 12);
			} else {
				apdat_.DrawMoney_en(g, 14, d_value, 135 + money_add, y + 1, 0, 0, 4);
			}
			d_value = modelCn.GetMenuCost();
			if(Jp()) {
				apdat_.DrawNumImageComma(g, 14, d_value, 127, y + 1 + 18, 0, 0, 4);
				apdat_.DrawSeb(g, 128, y + 1 + 18, apdat_.resCom_.seb[14], apdat_.resCom_.img[20], 12);
			} else {
				apdat_.DrawMoney_en(g, 14, d_value, 135 + money_add, y + 1 + 18, 0, 0, 4);
			}
			d_value = 0;
			if(Jp()) {
				// Taste and charm are not shown as numbers here, only as the grade sprite chosen
				// by `GetMenuPGrade`.
				d_value = data.Menu.GetMenuPGrade(modelCn.menu_taste_);
				apdat_.DrawSeb(g, 197, y + 12, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], d_value);
				d_value = data.Menu.GetMenuPGrade(modelCn.menu_charm_);
				apdat_.DrawSeb(g, 197, y + 12 + 18, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], d_value);
			} else {
				d_value = data.Menu.GetMenuPGrade(modelCn.menu_taste_);
				apdat_.DrawSeb(g, 197 + can_init_s, y + 12, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], d_value);
				d_value = data.Menu.GetMenuPGrade(modelCn.menu_charm_);
				apdat_.DrawSeb(g, 197 + can_init_s, y + 12 + 18, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], d_value);
			}

			if(type_ == TYPE_MDEV_MENU_SELECT || type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE) {
				//項目操作
						x = 120;
						y = 37 - add_c / 2;

				//カーソル表示
						int arrow_dist = 192;
				// While `udArrowCnt` is zero, two 70x30 touch areas sit above and 192 px below the
				// list. Otherwise two arrow sprites replace them, with margins that extend the hit
				// area outward from the list.
				if(udArrowCnt == 0) {
					kairo.unity.surface.TouchOption touch_option0 = kairo.unity.surface.TouchOption.Create();
					kairo.unity.surface.TouchOption touch_option1 = kairo.unity.surface.TouchOption.Create();
					surface.GameView.AddTouch(g, 2, x - 25 - 5, y, 70, 30, 1376456, touch_option0);
					surface.GameView.AddTouch(g, 2, x - 25 - 5, y + arrow_dist, 70, 30, 1376456, touch_option1);
				} else {
					kairo.unity.surface.TouchOption touch_option0_ = kairo.unity.surface.TouchOption.Create();
					kairo.unity.surface.TouchOption touch_option1_ = kairo.unity.surface.TouchOption.Create();
					surface.GameView.AddTouch(g, 33, x, y + 37, apdat_.resCom_.seb[28], 0, 17, touch_option0_.Margin(40, 40, 45, 0));
					surface.GameView.AddTouch(g, 33, x, y + arrow_dist - 23, apdat_.resCom_.seb[28], 1, 19, touch_option1_.Margin(40, 40, -5, 60));
				}
			}

			// This is the same item as `modelCn`, read again to pass to `DrawEnExplainNotes` with
			// no second argument.
			data.Menu mdlFood = ((Vector<object>)data.Menu.subwin_disp[page_]).ElementAt(select_) as data.Menu;
			
			DrawEnExplainNotes(g, mdlFood, null);
		} else {    //もし各サブフォーム出ないなら、
			// Any `type_` not handled above is drawn by `_draw2`.
			_draw2(g);
		}

	}
}

}
