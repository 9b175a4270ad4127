/*
 * Draws the contents of a sub-window in one pass, choosing the layout by the value of type_: table
 * change, salary, food search place and progress, guest list, and layout settings. Modes not
 * handled here fall through to _draw2_2. The drawing reads shared state: select_, scrollValue_,
 * page_, frame_, ary1 (whose element kind depends on the mode), p_data and apdat_. Touch regions
 * are registered through GameView.AddTouch as each element is drawn, so clickable areas always
 * match what was drawn in this frame. Most elements have a Jp() branch and an alternate branch
 * that shifts positions or shrinks the font.
 */
using kairo.unity;
using kairo.unity.surface;
using kairo.unity.ui;
using surface;
using data;
using game;

namespace form
{
	public partial class SubForm : MyFormBase
	{
        /// <summary>
        /// Each branch is independent and tests type_ in turn, so only one mode is drawn per call.
        /// The t0 to t3 locals are scratch coordinates that the branches reassign freely.
        /// </summary>
        private void _draw2_1(Graphics g)
		{
			// All four scratch coordinates start at zero through se, so every branch begins from
			// the same state.
			int se = 0;
			int t1;
			int t2;
			int t3;
			int t0 = se;
			t3 = se;
			t2 = se;
			t1 = se;
			// The font is captured once so label widths can be measured for the salary highlight
			// and the guest-list title centering.
			Font font = g.GetFont();
			if (type_ == TYPE_TABLE_CHANGE)
			{
				apdat_.DrawWindow(g, 216, 200, 0, "ﾃｰﾌﾞﾙ入れ替え");
				t1 = 46;
				t2 = 74;
				apdat_.DrawBox(g, 18, 41, 115, 124);
				apdat_.DrawBox(g, 18, 125, 115, 201);
				apdat_.DrawBox(g, 118, 41, 218, 201);
				// The set-math node of the current store at setMath_index is passed to
				// Draw_furnitureSet, so the preview is drawn in the context of that slot.
				SetMath sm = apdat_.GetMaps()[apdat_.GetNowStoreIndex()].setmath_node[setMath_index];
				// In this mode ary1 holds boxed furniture ids. An id of -1 leaves furni null; the
				// list draws that entry as the put-away row at 175.
				int furniId = ((java.lang.JInteger)ary1.ElementAt(select_)).IntValue();
				FurnitureSet furni = null;
				if (furniId != -1)
				{
					furni = apdat_.furnitureSet_[furniId];
				}
				t1 = 114;
				t2 = 217;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("値段", t1, t2);
				if (furni != null)
				{
					// The price is black when save_.lngs[0] covers cost_ and red otherwise. For
					// example, a value of 500 against a cost of 800 draws red.
					if (apdat_.save_.lngs[0] >= furni.cost_)
					{
						g.SetColor(SC_WINDOW_BLACK);
					}
					else
					{
						g.SetColor(SC_WINDOW_RED);
					}
					g.DrawString(YEN("円", furni.cost_), t1 + 101, t2, 4);
				}
				else
				{
					g.SetColor(SC_WINDOW_BLACK);
					// With no furniture selected, the price line still appears and shows zero.
					g.DrawString(YEN("円", 0), t1 + 101, t2, 4);
				}
				if (furni != null)
				{
					t1 = 80;
					t2 = 68;
					// The clip keeps the preview inside its box, and the PopClip at 66 must follow
					// before anything else is drawn.
					g.ClipRect(25, 57, 81, 53);
					Draw_furnitureSet(g, t1, t2, furni, sm);
					g.PopClip();
					int centerPadSizeWidth = 30;
					int centerPadSizeHeight = 20;
					// The touch rectangle is the preview box enlarged by the pads: x = 25 - 15 =
					// 10, y = 57 - 10 = 47, width 81 + 30 = 111, height 53 + 20 + 20 = 93.
					surface.GameView.AddTouch(g, 4, 25 - centerPadSizeWidth / 2, 57 - centerPadSizeHeight / 2, 81 + centerPadSizeWidth, 53 + centerPadSizeHeight + 20, 20);
					int haveNum = furni.haveNum_;
					string haveNumStr = java.lang.JString.ValueOf(haveNum);
					// The owned-count display is anchored to the preview origin. With t1 = 80 and
					// t2 = 68, this gives t3 = 107 and t0 = 104.
					t3 = t1 + 27;
					t0 = t2 + 36;
					if (Jp())
					{
						g.DrawImage(apdat_.resCom_.img[92], t3 - 44, t0 + 3);
						apdat_.DrawNumImage(g, 13, haveNum, t3 - 4, t0 + 5, 0, 4);
						g.DrawImage(apdat_.resCom_.img[118], t3 - 2, t0 + 6, 29, 0, 6, 8);
					}
					else
					{
						g.DrawImage(apdat_.resCom_.img[92], t3 - 44 - 13, t0 + 3);
						apdat_.DrawNumImage(g, 13, haveNum, t3 - 4 + 2, t0 + 5, 0, 4);
					}
					// When none are owned, a translucent banner covers the top of the preview at
					// (20, 57), 93 by 17, with the prompt text drawn over it.
					if (haveNum == 0)
					{
						g.SetColor(Graphics.GetColorOfRGB(35, 7, 247, 128));
						g.FillRect(t1 - 60, t2 + 5 - 16, 93, 17);
						g.SetColor(Graphics.GetColorOfRGB(254, 229, 219));
						if (Jp())
						{
							g.DrawString("タッチで購入", t1 - 60 + 9, t2 + 7 - 16);
						}
						else
						{
							g.DrawString("タッチで購入", t1 - 60 + 9 + 36, t2 + 7 - 16, 2);
						}
					}
					t1 = 23;
					t2 = 120;
					g.SetColor(SC_WINDOW_BLACK);
					if (Jp())
					{
						g.DrawString("ﾗﾝｸ", t1, t2);
						Draw_star(g, t1 + 22, t2 - 1, furni.rank_, 13);
					}
					else
					{
						// Every PushFontSize is paired with a BackFontSize in the same branch, so
						// the font size does not leak into later drawing.
						PushFontSize(g, 10);
						g.DrawString("ﾗﾝｸ", t1 - 2, t2 + 1);
						Draw_star(g, t1 + 22 + 2, t2 - 1, furni.rank_, 13);
						BackFontSize(g);
					}
				}
				if (furni != null)
				{
					t1 = 56;
					t2 = 141;
					g.SetColor(SC_WINDOW_BLUE);
					if (Jp())
					{
						g.DrawString("人気", t1, t2);
					}
					else
					{
						g.DrawString("人気", t1 + 12, t2, 2);
					}
					// Up to three entries are read, and -1 entries are skipped. The row position
					// uses i rather than a running count, so a skipped entry leaves a gap. For
					// example, with i = 2 the row y is 141 + 15 + 34 = 190.
					int[] genAry = FurnitureSet.GetGenerationAry(furni);
					for (int i = 0; i < 3; i++)
					{
						if (genAry[i] == -1)
						{
							continue;
						}
						t3 = t1 - 38;
						t0 = t2 + 15 + 17 * i;
						g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
						g.DrawLine(t3 + 1, t0, t3 + 94, t0);
						g.DrawLine(t3 + 1, t0 + 17, t3 + 94, t0 + 17);
						g.DrawLine(t1 + 21, t0, t1 + 21, t0 + 17 - 1);
						apdat_.DrawSeb(g, t3 + 3, t0 + 1, apdat_.resCom_.seb[63], apdat_.resCom_.img[77], genAry[i]);
						g.SetColor(SC_WINDOW_BLACK);
						if (Jp())
						{
							g.DrawString(Generation.NAME[genAry[i]], t3 + 3 + 17, t0 + 3);
						}
						else
						{
							PushFontSize(g, 10);
							g.DrawString(Generation.NAME[genAry[i]], t3 + 3 + 17, t0 + 3 + 1);
							BackFontSize(g);
						}
						Draw_heart(g, t3 + 3 + 59, t0 + 5, furni.popular_[genAry[i]]);
					}
				}
				// The scroll bar receives the last index, ary1.Size() - 1, and a window of 9 rows,
				// which matches the row limit below.
				apdat_.DrawVerticalScroll2(g, 220, 54, 4, 159, scrollValue_, ary1.Size() - 1, 9);
				t1 = 131;
				t2 = 65;
				// The loop starts at scrollValue_, so t4 is never negative. Rows with t4 of 9 or
				// more are skipped with continue. For example, with scrollValue_ = 3 and i = 5, t4
				// = 2 and the row y is 65 + 32 = 97.
				for (int i = scrollValue_; i < ary1.Size(); i++)
				{
					int t4 = i - scrollValue_;
					if (t4 < 0 || t4 >= 9)
					{
						continue;
					}
					t0 = t2 + 16 * t4;
					if (i == select_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(t1 - 7, t0 - 3, 89, 17);
					}
					// Each visible row registers a touch whose value carries the row index i in
					// its low bits, giving a distinct value per row.
					GameView.AddTouch(g, 11, t1 - 7, t0 - 3, 89, 17, 131072 | i, TouchOption.Create(16).Margin(10, 10, 0, 0));
					g.SetColor(SC_WINDOW_BLACK);
					int rowFurniId = ((java.lang.JInteger)ary1.ElementAt(i)).IntValue();
					if (rowFurniId == -1)
					{
						if (Jp())
						{
							g.DrawString("倉庫にしまう", t1, t0);
						}
						else
						{
							PushFontSize(g, 10);
							g.DrawString("倉庫にしまう", t1, t0 + 1);
							BackFontSize(g);
						}
					}
					else
					{
						FurnitureSet rowFurni = apdat_.furnitureSet_[rowFurniId];
						if (Jp())
						{
							g.DrawString(rowFurni.name_, t1, t0);
						}
						else
						{
							PushFontSize(g, 10);
							g.DrawString(rowFurni.name_, t1, t0 + 1);
							BackFontSize(g);
						}
						// A marker image is drawn beside the name only for furniture whose new_
						// flag is set.
						if (rowFurni.new_)
						{
							g.DrawImage(apdat_.resCom_.img[91], t1 + 61, t0);
						}
					}
					// The selection arrow is drawn after the row text so that it sits on top of
					// the highlight.
					if (i == select_)
					{
						apdat_.resCom_.seb[30].Draw(g, t1 + 87, t0 + 5, apdat_.resCom_.img, -1);
					}
				}
			}
			else if (type_ == TYPE_STORE_START || type_ == TYPE_AREA_START || type_ == TYPE_TVNEWS)
			{
			}
			else if (type_ == TYPE_AREA_INFO || type_ == TYPE_AREA_INFO_FROM_M)
			{
				// The area info modes are drawn entirely by p_data.Area_draw, which receives this
				// sub-window.
				p_data.Area_draw(g, this);
			}
			
			else if (type_ == TYPE_PAYSALARY)
			{
				apdat_.DrawWindow(g, 222, 159, 0, "給料");
				t1 = 46;
				apdat_.DrawBox(g, 20, 82, 220, 150);
				g.DrawImage(apdat_.resCom_.img[41], 191, 160);

				t1 = 206;
				t2 = 190;
				apdat_.DrawSeb(g, t1, t2, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], 0);

				t2 = 75;
				g.SetColor(SC_WINDOW_BLACK);
				// The count read from save_.ints[1] is substituted into the LT template and
				// centered at x = 120.
				g.DrawString(LT("<0>年目 給料支払い", apdat_.save_.ints[1]), 120, t2, 2);

				t1 = 26;
				t2 = 100;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("今期は総額", t1, t2, 1);
				g.DrawString(YEN("円", value1_), 120, t2 + 22, 2);
				g.DrawString("を支払いました。", 214, t2 + 43, 4);

				t2 = 172;
				string yy = "了解";
				string kk = "詳細";
				int yy_w = 0;
				// The highlight width follows the label that is selected, plus 12 px of padding,
				// so the bar fits the text it covers.
				if (select_ == 0)
				{
					yy_w = font.StringWidth(yy) + 12;
				}
				else
				{
					yy_w = font.StringWidth(kk) + 12;
				}
				g.SetColor(SC_WINDOW_SELECT);
				// The bar is centered on x = 120 and moves down 23 px per choice. With select_ = 1
				// its top is 172 - 2 + 23 = 193.
				g.FillRect(120 - yy_w / 2, t2 - 2 + 23 * select_, yy_w, 16);
				apdat_.resCom_.seb[30].Draw(g, 120 + yy_w / 2 + 12, t2 - 2 + 8 + 23 * select_, apdat_.resCom_.img, -1);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(yy, 120, t2, 2);
				g.DrawString(kk, 120, t2 + 23, 2);
				int centerPadSizeWidth = 60;
				int centerPadSizeHeight = 40;

				for (int i = 0; i < 2; i++)
				{
					// Two touch rows are registered, each enlarged by the pads. x = 102 - 30 = 72
					// and width 36 + 60 = 96; row i starts at y = 170 + 23i - 20.
					GameView.AddTouch(g, 10, 102 - centerPadSizeWidth / 2, t2 - 2 + 23 * i - centerPadSizeHeight / 2, 36 + centerPadSizeWidth, 16 + centerPadSizeHeight, 131072 | i);
				}
			}
			else if (type_ == TYPE_PAYSALARY_LIST)
			{
				apdat_.DrawWindow(g, 222, 159, 0, "給料");
				t1 = 46;
				apdat_.DrawBox(g, 20, 82, 220, 150);
			}
			else if (type_ == TYPE_FOODSEARCH_PLACE)
			{
				apdat_.DrawWindow(g, 222, 187, 0, "食材を探す");
				apdat_.DrawBox(g, 15, 64, 224, 195);

				t2 = 61;

				// A page_ value of 1 highlights the top line instead of a list row; the list
				// highlight and arrow below require page_ 0.
				if (page_ == 1)
				{
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(72, t2 - 2, 96, 16);
					apdat_.resCom_.seb[30].Draw(g, 172, t2 + 6, apdat_.resCom_.img, -1);
				}
				//ary1： FoodSeachの配列
				g.SetColor(SC_WINDOW_BLACK);
				// Here ary1 holds FoodSeach entries. The selected entry's town_ is matched against
				// store ids.
				FoodSeach fs = (FoodSeach)ary1.ElementAt(select_);
				int persons_in_town = 0;
				int belong_store_id = 0;
				//fs.town_ : 場所（店）のid
				for (int i = 0; i < p_data.now_store.Length; i++)
				{
					if (p_data.now_store[i] == null)
					{
						continue;
					}
					if (p_data.now_store[i].id_ != fs.town_)
					{
						continue;
					}
					Store store = p_data.now_store[i];
					for (int j = 0; j < store.clerk_kitchen.Length; j++)
					{
						if (store.clerk_kitchen[j] != -1)
						{
							persons_in_town++;
						}
					}
					for (int k = 0; k < store.clerk_hall.Length; k++)
					{
						if (store.clerk_hall[k] != -1)
						{
							persons_in_town++;
						}
					}
					belong_store_id = i;
					break;
				}
				g.DrawString(LT("", persons_in_town), 96, t2);
				apdat_.DrawSeb(g, 74, t2 - 3, apdat_.resCom_.seb[55], apdat_.resCom_.img[70], belong_store_id);
				// Two clerks are read from p_data.clerks, at subWin_topClerkId and at the next
				// position.
				ClerkData cld1 = apdat_.clerkData_[((java.lang.JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId)).IntValue()];
				ClerkData cld2 = apdat_.clerkData_[((java.lang.JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId + 1)).IntValue()];

				// The 20 px clip strip crops both clerk figures to the top line of the window.
				g.ClipRect(0, t2 - 5, 240, 20, true);

				HumanManager.Draw_clerk(g, tempDisp_human, 42, t2 + 24, cld1.id_, 13, 1, cld1.jobInfo_, false, cld1.job_);
				HumanManager.Draw_clerk(g, tempDisp_human, 198, t2 + 24, cld2.id_, 13, 2, cld2.jobInfo_, false, cld2.job_);

				g.PopClip();

				t1 = 43;
				t2 = 79;
				g.SetColor(SC_WINDOW_BLUE);
				if (Jp())
				{
					g.DrawString("場所", t1, t2);
				}
				else
				{
					g.DrawString("場所", t1 + 12, t2, 2);
				}
				g.DrawString("費用", t1 + 82, t2, 2);
				g.DrawString("お宝", t1 + 147, t2, 2);

				t1 = 20;
				t2 = 96;


				// Rows before scrollValue_ are skipped with continue. The loop breaks after 7
				// visible rows, since later rows cannot be visible either.
				for (int i = 0; i < ary1.Size(); i++)
				{
					int t4 = i - scrollValue_;
					if (t4 < 0)
					{
						continue;
					}
					if (t4 >= 7)
					{
						break;
					}
					fs = (FoodSeach)ary1.ElementAt(i);
					int y = t2 + t4 * 16;
					if (select_ == i && page_ == 0)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(t1 - 3, y - 3, 205, 16);
					}
					GameView.AddTouch(g, 11, t1 - 3, y - 3, 205, 16, 131072 | i, TouchOption.Create(16).Margin(10, 10, 0, 0));
					g.SetColor(SC_WINDOW_BLACK);
					if (Jp())
					{
						g.DrawString(fs.name_, t1, y);
					}
					else
					{
						PushFontSize(g, 9);
						g.DrawString(fs.name_, t1, y + 1);
						BackFontSize(g);
					}
					if (Jp())
					{
						// Integer division drops the remainder, so a cost of 125000 is shown as 12
						// before the unit frame is drawn next to it.
						apdat_.DrawNumImageComma(g, 6, fs.cost_ / 10000, t1 + 113, y + 1, 0, 1, 4); 
						apdat_.resCom_.seb[6].DrawFrame(g, t1 + 113 + 2, y + 1, apdat_.resCom_.img, 13, -1);
					}
					else
					{
						apdat_.DrawMoneyK_en(g, 6, fs.cost_ / 10000, t1 + 113 + 16, y + 1, 0, 0, 4, true);
					}
					Draw_treasure(g, t1 + 142, y - 2, fs);
					g.DrawImage(apdat_.resCom_.img[52], t1 + 140, y + 9, 0, 0, 52, 3);

					// A meter length of -1 is replaced by conquestMeterMax_, so the drawn bar is
					// computed from the maximum.
					int mm = fs.GetMeterLength();
					if (mm == -1)
					{
						mm = fs.conquestMeterMax_;

					}
					// w is the width of the one-pixel slice of img[52] drawn next, over the 52 px
					// bar frame drawn at 391.
					int w = GameUtil.RateConvert(mm, 0, fs.conquestMeterMax_, 0, 50, true);

					g.DrawImage(apdat_.resCom_.img[52], t1 + 140 + 1, y + 9 + 1, 1, 3, w, 1);
				}
				g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
				g.DrawLine(17, 92, 221, 92, 1);
				g.DrawLine(94, 78, 94, 204, 1);
				g.DrawLine(157, 78, 157, 204, 1);
				apdat_.DrawVerticalScroll2(g, 225, 76, 4, 132, scrollValue_, ary1.Size() - 1, 7);

				// The arrow is drawn only when the selected row is among the 7 visible rows and
				// page_ is 0.
				int actual_select = select_ - scrollValue_;



				if (actual_select >= 0 && actual_select < 7 && page_ == 0)
				{
					int y = t2 + actual_select * 16;
					apdat_.resCom_.seb[30].Draw(g, t1 + 202, y + 5, apdat_.resCom_.img, -1);
				}

				t2 = 211;
				g.SetColor(SC_WINDOW_BLUE);

				if (page_ == 0)
				{
					g.DrawString("タッチで出発します", 120, t2, 2);
				}
				else
				{
					g.DrawString("タッチでリストの確認", 120, t2, 2);
				}
			}
			else if (type_ == TYPE_FOODSEARCH_MAIN)
			{
				apdat_.DrawWindow(g, 222, 170, 0, "食材を探す");
				// This mode takes its FoodSeach from apdat_.fs_ at p_data.selectFs_index instead
				// of from ary1.
				FoodSeach fs = apdat_.fs_[p_data.selectFs_index];

				t2 = 67;
				g.SetColor(SC_WINDOW_BLACK);
				if (Jp())
				{
					g.DrawString(fs.name_, 27, t2);
				}
				else
				{
					PushFontSize(g, 11);
					g.DrawString(fs.name_, 27, t2);
					BackFontSize(g);

				}
				g.SetColor(SC_WINDOW_BLACK);
				apdat_.DrawBox(g, 15, 69, 130, 150);

				g.SetColor(Graphics.GetColorOfRGB(165, 133, 136));
				g.DrawString("合計", 58, 87);
				t1 = 27;
				t2 = 105;
				// Each of the three counters is drawn only when it is positive. t2 advances
				// regardless, so each counter keeps a fixed line.
				if (p_data.getFsItem_now[0] > 0)
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawImage(apdat_.resCom_.img[111], t1, t2, 0, 0, 16, 16);
					g.DrawString("食材", t1 + 16 + 2, t2 + 2);
					g.DrawString(LT("<0>個", p_data.getFsItem_now[0]), t1 + 82, t2 + 2, 4);
				}
				t2 += 16;
				if (p_data.getFsItem_now[1] > 0)
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawImage(apdat_.resCom_.img[112], t1, t2, 0, 0, 16, 16);
					g.DrawString("ﾒﾆｭｰ", t1 + 16 + 2, t2 + 2);
					g.DrawString(LT("<0>個", p_data.getFsItem_now[1]), t1 + 82, t2 + 2, 4);
				}
				t2 += 19;
				if (p_data.getFsItem_now[2] > 0)
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("お金", t1 - 7, t2);
					g.DrawString(YEN("円", p_data.getFsItem_now[2]), t1 + 98, t2, 4);
				}

				t1 = 137;
				t2 = 83;

				// The background image, at index 85 + backImgId_, is drawn twice, 40 px apart, to
				// fill the 81 px wide frame.
				g.DrawImage(apdat_.resCom_.img[85 + fs.backImgId_], t1 + 1, t2 + 1);
				g.DrawImage(apdat_.resCom_.img[85 + fs.backImgId_], t1 + 1 + 40, t2 + 1);

				g.SetColor(Graphics.GetColorOfRGB(202, 169, 138));
				g.DrawRect(t1, t2, 81, 76);
				p_data.Draw_fs(g);

				apdat_.DrawBox(g, 15, 152, 224, 202);
				t2 = 174;

				// Message lines whose fs_strCnt is negative are skipped. Each line's y comes from
				// its index, so the others keep their positions.
				for (int i = 0; i < p_data.fs_str.Length; i++)
				{
					if (p_data.fs_strCnt[i] < 0)
					{
						continue;
					}
					g.SetColor(SC_WINDOW_BLACK);
					if (Jp())
					{
						g.DrawString2(p_data.fs_str[i], 120, t2 + 16 * i, 2);
					}
					else
					{
						PushFontSize(g, 11);
						g.DrawString2(p_data.fs_str[i], 120, t2 + 16 * i, 2);
						BackFontSize(g);
					}
				}

				// When fs_end is 2, the end message is drawn at t2, the same y as the first
				// message line.
				if (p_data.fs_end == 2)
				{
					g.DrawString("散策が終了しました。", 120, t2, 2);
				}

				// The prompt blinks: it is visible while frame_ % 50 is below 30, that is, for 30
				// of every 50 frames.
				if (p_data.fs_end == 2 && frame_ % 50 < 30)
				{
					apdat_.DrawSeb(g, 213, 205, apdat_.resCom_.seb[29], apdat_.resCom_.img[43], 0);
				}
				apdat_.DrawEffectSubWin(g);
				// This touch is registered without a graphics context or a rectangle, unlike the
				// other touches in this method.
				GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_FOODSEARCH_LIST)
			{
			}
			else if (type_ == TYPE_MASKCLERK)
			{
			}
			else if (type_ == TYPE_STORE_INFO)
			{
			}
			else if (type_ == TYPE_GUEST_INFOALL)
			{
				// The title template receives page_ + 1 and the page count 6, joined by a tab.
				apdat_.DrawWindow(g, 216, 168, 0, LT("客層一覧 <0>/<1>", (page_ + 1) + "\t" + 6));

				apdat_.DrawBox(g, 19, 71, 221, 202);
				Generation gen = apdat_.generation_[page_];

				string str2 = "世代";

				// w adds up the generation icon (18 px), the name, a 4 px gap and the suffix. The
				// alternate layout uses it to center the title on x = 120.
				int w = 18 + font.StringWidth(gen.name_) + 4 + font.StringWidth(str2);

				t2 = 69;

				if (select_ == MENUSET_TOPINDEX)
				{
					g.SetColor(SC_WINDOW_SELECT);
					if (Jp())
					{
						g.FillRect(74, t2 - 3, 92, 16);
					}
					else
					{
						g.FillRect(120 - (w + 10) / 2, t2 - 3, w + 10, 16);
					}
				}
				GameView.AddTouch(g, 11, 64, t2 - 3, 127, 16, 131171);


				if (Jp())
				{
					// frame_ % 20 / 5 yields 0 to 3, so the arrows bob by up to 3 px. Page indices
					// wrap through + 6 and % 6: from page 0 the left arrow targets 5, and from
					// page 5 the right arrow targets 0.
					GameView.AddTouch(g, 32, 49 - frame_ % 20 / 5, t2 + 4, apdat_.resCom_.seb[28], 3, 851968 | (page_ - 1 + 6) % 6, TouchOption.Create().Margin(50, 30, 30, 30));
					GameView.AddTouch(g, 32, 188 + frame_ % 20 / 5, t2 + 4, apdat_.resCom_.seb[28], 0, 851968 | (page_ + 1 + 6) % 6, TouchOption.Create().Margin(30, 50, 30, 30));
				}
				else
				{
					GameView.AddTouch(g, 32, 39 - frame_ % 20 / 5, t2 + 4, apdat_.resCom_.seb[28], 3, 851968 | (page_ - 1 + 6) % 6, TouchOption.Create().Margin(50, 30, 30, 30));
					GameView.AddTouch(g, 32, 198 + frame_ % 20 / 5, t2 + 4, apdat_.resCom_.seb[28], 0, 851968 | (page_ + 1 + 6) % 6, TouchOption.Create().Margin(30, 50, 30, 30));
				}

				if (Jp())
				{
					apdat_.DrawSeb(g, 78, t2 - 3, apdat_.resCom_.seb[63], apdat_.resCom_.img[77], gen.id_);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(gen.name_, 96, t2);
					g.DrawString("世代", 138, t2);
				}
				else
				{
					apdat_.DrawSeb(g, 120 - w / 2, t2 - 3, apdat_.resCom_.seb[63], apdat_.resCom_.img[77], gen.id_);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(gen.name_, 120 - w / 2 + 18, t2);
					g.DrawString(str2, 120 + w / 2, t2, 4);
				}

				t1 = 23;
				t2 = 87;

				// The eight guests form two columns of four: i / 4 picks the column and i % 4
				// picks the row. For i = 5, x = 23 + 97 = 120 and y = 87 + 31 = 118.
				for (int i = 0; i < 8; i++)
				{
					int x = t1 + 97 * (i / 4);
					int y = t2 + 31 * (i % 4);
					// Each generation owns eight consecutive guest slots, so gen.id_ = 2 reads
					// guests 16 to 23.
					Guest guest = apdat_.guest_[8 * gen.id_ + i];

					g.SetColor(Graphics.GetColorOfRGB(255, 191, 80));
					g.FillRect(x, y, 23, 30);

					g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
					g.DrawRect(x - 1, y - 1, 96, 31);

					// Touch rectangles in the right column start 80 px to the right of the cell,
					// while those in the left column start 10 px to its left.
					if (i < 4)
					{
						GameView.AddTouch(g, 11, x - 10, y, 117, 30, 131072 | i);
					}
					else
					{
						GameView.AddTouch(g, 11, x + 80, y, 117, 30, 131072 | i);
					}
					// A guest whose state_ is 0 is drawn as a placeholder image, with no figure,
					// name or score.
					if (guest.state_ == 0)
					{
						g.DrawImage(apdat_.resCom_.img[72], x + 5, y + 10);
					}
					else
					{
						HumanManager.Draw_human(g, tempDisp_human, x + 12, y + 29, guest.id_, 0, 1, false, null, 0);
						if (Jp())
						{
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(guest.name_, x + 60, y + 2, 2);
							// A high score of 0 shows the no-score text instead of the number.
							if (guest.storeEva_highScore == 0)
							{
								g.SetColor(SC_WINDOW_GRAY);
								g.DrawString("得点なし", x + 60, y + 2 + 14, 2);
							}
							else
							{
								apdat_.DrawNumImage(g, 11, guest.storeEva_highScore, x + 72, y + 19, 0, 4);
								apdat_.DrawSeb(g, x + 72, y + 19, apdat_.resCom_.seb[11], apdat_.resCom_.img[18], 13);
							}
						}
						else
						{
							int wb = 1;
							PushFontSize(g, 9);
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(guest.name_, x + 60, y + 2 + wb, 2);
							BackFontSize(g);
							if (guest.storeEva_highScore == 0)
							{
								PushFontSize(g, 10);
								g.SetColor(SC_WINDOW_GRAY);
								g.DrawString("得点なし", x + 60, y + 2 + 14 + wb, 2);
								BackFontSize(g);
							}
							else
							{
								apdat_.DrawNumImage(g, 11, guest.storeEva_highScore, x + 72 - 1, y + 19 - 1, 0, 4);
								apdat_.DrawSeb(g, x + 72, y + 19, apdat_.resCom_.seb[11], apdat_.resCom_.img[18], 13);
							}

						}
					}
				}
				// When select_ is MENUSET_TOPINDEX, the arrow points at the title line. Otherwise
				// it uses the grid formula: select_ = 5 gives x = 120 + 94 = 214 and y = 118 + 14
				// = 132.
				if (select_ == MENUSET_TOPINDEX)
				{
					if (Jp())
					{
						apdat_.resCom_.seb[30].Draw(g, 172, 75, apdat_.resCom_.img, -1);
					}
					else
					{
						apdat_.resCom_.seb[30].Draw(g, 120 + (w + 10) / 2 + 6, 75, apdat_.resCom_.img, -1);
					}
				}
				else
				{
					int x = t1 + 97 * (select_ / 4) + 94;
					int y = t2 + 31 * (select_ % 4) + 14;
					apdat_.resCom_.seb[30].Draw(g, x, y, apdat_.resCom_.img, -1);
				}
			}
			else if (type_ == TYPE_SETLAYOUT)
			{
				// レイアウト
				apdat_.DrawWindow(g, 216, 208, 0, "ﾚｲｱｳﾄ設定");

				// The three rows use the same index i for the label, the box position (y = 35 +
				// 56i) and the element of ary1.
				string[] str2 = { "床", "ﾚｼﾞ", "壁" };
				for (int i = 0; i < 3; i++)
				{
					int x = 20;
					int y = 35 + 56 * i;
					apdat_.DrawBox(g, x, y, x + 86, y + 55);
					apdat_.DrawBox(g, x + 88, y, x + 88 + 112, y + 55);
					g.SetColor(Graphics.GetColorOfRGB(255, 190, 127));
					g.FillRect(x + 3, y + 15, 80, 49);

					// In this mode ary1 holds one Vector of Layout per row. p_data.reform_index[i]
					// picks the current choice within row i.
					java.util.Vector v1 = (java.util.Vector)ary1.ElementAt(i);
					Layout layout = (Layout)v1.ElementAt(p_data.reform_index[i]);

					g.ClipRect(x + 3 + 1, y + 15 + 1, 78, 47);
					if (i == 0)
					{
						t1 = 32;
						t2 = 62;
						// Resource indices step by 100 per category. For example, category 2 gives
						// floor image 203.
						int r1 = 3 + 100 * layout.category_;
						apdat_.DrawSeb(g, t1, t2, apdat_.resChangeMapChip_.seb[0], apdat_.resChangeMapChip_.img[r1], 0);
					}
					else if (i == 1)
					{
						t1 = 22;
						t2 = 129;
						int r1 = 37 + 100 * layout.category_;
						int r2 = 38 + 100 * layout.category_;
						apdat_.DrawSeb(g, t1, t2, apdat_.resChangeMapChip_.seb[13], apdat_.resChangeMapChip_.img[r2], 0);
						apdat_.DrawSeb(g, t1 + 30, t2 + 15, apdat_.resChangeMapChip_.seb[12], apdat_.resChangeMapChip_.img[r1], 0);
					}
					else if (i == 2)
					{
						t1 = 7;
						t2 = 190;
						int r2 = 35 + 100 * layout.category_;
						int r1 = 36 + 100 * layout.category_;
						apdat_.DrawSeb(g, t1, t2, apdat_.resChangeMapChip_.seb[10], apdat_.resChangeMapChip_.img[r2], 0);
						apdat_.DrawSeb(g, t1 + 30, t2 + 15, apdat_.resChangeMapChip_.seb[11], apdat_.resChangeMapChip_.img[r1], 0);
					}
					g.PopClip();

					// The position counter, such as 2/5, is shown only on the focused row, where
					// page_ equals i.
					if (page_ == i)
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString((p_data.reform_index[i] + 1) + "/" + v1.Size(), x + 83, y + 16, 4);
					}

					int ox = x + 92;
					int oy = y + 16;
					x = ox;
					y = oy + 1;

					g.SetColor(SC_WINDOW_BLUE);
					if (Jp())
					{
						g.DrawString(str2[i], x, y);
					}
					if (i == page_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(x + 26 + 2, y - 2, 57, 14);
					}
					// The row's touch value carries i in its low bits. The confirm button at 831
					// uses the same base with 3, which matches page_ 3.
					GameView.AddTouch(g, 27, x + 26 + 2 - 5, y - 2 - 5, 67, 24, 851968 | i, TouchOption.Create(2));
					g.SetColor(SC_WINDOW_BLACK);
					if (Jp())
					{
						g.DrawString(layout.name_, x + 57, y, 2);
					}
					else
					{
						PushFontSize(g, 11);
						g.DrawString(layout.name_, x + 57, y, 2);
						BackFontSize(g);
					}
					// Only two generations are shown per layout here, and -1 entries are skipped
					// while keeping their slot position.
					int[] genAry = Layout.GetGenerationAry(layout);
					x = ox + 5;
					for (int j = 0; j < 2; j++)
					{
						if (genAry[j] == -1)
						{
							continue;
						}
						y = oy + 13 + 17 * j;
						g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
						g.DrawLine(x, y, x + 94, y);
						apdat_.DrawSeb(g, x + 1, y + 1, apdat_.resCom_.seb[63], apdat_.resCom_.img[77], genAry[j]);
						g.SetColor(SC_WINDOW_BLACK);
						if (Jp())
						{
							g.DrawString(Generation.NAME[genAry[j]], x + 18, y + 3);
						}
						else
						{
							PushFontSize(g, 10);
							g.DrawString(Generation.NAME[genAry[j]], x + 18, y + 3 + 1);
							BackFontSize(g);
						}
						Draw_heart(g, x + 59, y + 5, layout.popular_[genAry[j]]);

						g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
						g.DrawRect(x, y, 94, 17);
						g.DrawLine(x + 57, y, x + 57, y + 17 - 1);
					}

					x = ox;
					y = oy;
					// Each row's arrows carry 100 + 10i for left and that value plus 1 for right,
					// so row 1 gives 110 and 111.
					GameView.AddTouch(g, 30, 132, y + 4 + 1, apdat_.resCom_.seb[28], 3, 1179648 | (100 + i * 10), TouchOption.Create().Margin(50, 5, 30, 30));
					GameView.AddTouch(g, 30, 200, y + 4 + 1, apdat_.resCom_.seb[28], 0, 1179648 | (100 + i * 10 + 1), TouchOption.Create().Margin(5, 50, 30, 30));

					if (i == page_)
					{
						apdat_.resCom_.seb[30].Draw(g, x + 107, y + 6, apdat_.resCom_.img, -1);
					}
				}

				// The total sums cost_ of the currently chosen layout in each of the three rows.
				// It is compared with save_.lngs[0] to color it red or black.
				int seikyu = 0;
				for (int i = 0; i < 3; i++)
				{
					java.util.Vector v1 = (java.util.Vector)ary1.ElementAt(i);
					Layout layout = (Layout)v1.ElementAt(p_data.reform_index[i]);
					seikyu += layout.cost_;
				}

				t1 = 21;
				t2 = 219;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("合計", t1, t2);
				if (apdat_.save_.lngs[0] >= seikyu)
				{
					g.SetColor(SC_WINDOW_BLACK);
				}
				else
				{
					g.SetColor(SC_WINDOW_RED);
				}
				g.DrawString(YEN("円", seikyu), t1 + 120, t2, 4);

				t1 = 154;
				t2 = 216;
				g.SetColor(Graphics.GetColorOfRGB(208, 213, 190));
				g.FillRect(t1, t2, 66, 18);

				// page_ values 0 to 2 focus the rows, and 3 focuses the confirm button, which then
				// gets the highlight fill and the arrow.
				if (page_ != 3)
				{
					g.SetColor(Graphics.GetColorOfRGB(247, 250, 237));
				}
				else
				{
					g.SetColor(SC_WINDOW_SELECT);
				}
				g.FillRect(t1 + 1, t2 + 1, 63, 15);
				int buttonWidth = 66;
				TouchOption opt1 = TouchOption.Create(18);
				opt1.Margin(10, 10, 10, 10);
				GameView.AddTouch(g, 10, t1, t2, buttonWidth, 18, 851971, opt1);
				g.SetColor(SC_WINDOW_BLACK);
				if (Jp())
				{
					g.DrawString("決定", t1 + 22, t2 + 3);
				}
				else
				{
					g.DrawString("決定", t1 + 34 - 2, t2 + 3, 2);
				}
				if (page_ == 3)
				{
					apdat_.resCom_.seb[30].Draw(g, t1 + 22 + 40 + 2, t2 + 3 - 3 + 9, apdat_.resCom_.img, -1);
				}

			}
			else
			{
				// Every type_ value not matched above, including unknown ones, is drawn by
				// _draw2_2.
				_draw2_2(g);
			}
		}
	}
}
