/*
 * Draws one frame of one of several SubForm screens, chosen by type_. The clerk manager screen has
 * a store list, kitchen seats, hall seats, a stock-room grid, a bottom info panel and a command
 * popup. The other screens are the job-change page, the skill-choice list and the menu information
 * page, and any other type_ is passed on to _draw1_2. Each pass also registers touch rectangles
 * through surface.GameView.AddTouch from the same coordinates it paints with, so hit areas are
 * rebuilt every frame. Cursor state in page_, page2_, select_, scrollValue_ and p_data's
 * s1_clerkId, s1_page2 and s1_aryIndex is only read here, and frame_ drives the blinking and
 * bobbing.
 */
using kairo.unity.ui;
using kairo.unity.surface;

using java.lang;

using data;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		
		/// <summary>
		/// The locals a, b, c and d are reused as scratch coordinates throughout. a and b usually
		/// hold a panel's top-left corner, and c and d hold a cell inside it. Each block sets them
		/// again before it uses them.
		/// </summary>
		private void _draw1_1(Graphics g)
		{
			int ua2 = 0;
			
			int a;
			int b;
			int c;
			int d = ua2;
			c = ua2;
			b = ua2;
			a = ua2;
			// The font is captured once here. Only the non-Japanese menu-info branch uses it, to
			// measure two strings for centring.
			Font font = g.GetFont(null);
			if (type_ == TYPE_CLERK_MANAGER)
			{
				this.apdat_.DrawWindow(g, 222, 205, 0, "店員ﾏﾈｰｼﾞｬｰ");
				// Each clerkM_menu entry is an int pair. entry[0] == 0 names a store whose
				// now_store index is entry[1], and entry[0] == 1 names the stock room. page_
				// chooses the highlighted entry.
				int[] menuEntry = (int[])this.p_data.clerkM_menu.ElementAt(this.page_);
				// selectedClerkId picks the clerk the bottom panel describes, and -1 means none.
				// It stays -1 while page2_ is 0, for store indices above 2, and for a stock cursor
				// past the last stocked clerk.
				int selectedClerkId = -1;
				if (menuEntry[0] == 0 && menuEntry[1] <= 2)
				{
					Store store = this.p_data.now_store[menuEntry[1]];
					// page2_ 1 reads the kitchen seat under select_ and page2_ 2 reads the hall
					// seat. Other values resolve nothing for a store.
					if (this.page2_ == 1)
					{
						selectedClerkId = store.clerk_kitchen[this.select_];
					}
					else if (this.page2_ == 2)
					{
						selectedClerkId = store.clerk_hall[this.select_];
					}
				}
				else if (menuEntry[0] == 1 && this.page2_ != 0 && this.select_ < this.p_data.clerks_stock.Size())
				{
					// Stock entries are boxed JInteger IDs, so every read unboxes them with
					// IntValue. The Size check on the condition keeps ElementAt in range.
					selectedClerkId = ((JInteger)this.p_data.clerks_stock.ElementAt(this.select_)).IntValue();
				}
				// Left list frame. Two outlines one pixel apart plus an inner fill, the
				// three-layer pattern every panel here repeats.
				a = 18;
				b = 50;
				g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
				g.DrawRect(a, b, 53, 130);
				g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
				g.DrawRect(a + 1, b + 1, 51, 128);
				g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
				g.FillRect(a + 2, b + 2, 50, 127);
				// Entry rows step by 16 + rowGap = 28 from y = 86 - 18 = 68. Entry 0 sits at y 68,
				// entry 1 at 96 and entry 2 at 124.
				int offX = 0;
				int offY = -18;
				int rowGap = 12;
				a = 46 + offX;
				b = 86 + offY;
				for (int n = 0; n < this.p_data.clerkM_menu.Size(); n++)
				{
					menuEntry = (int[])this.p_data.clerkM_menu.ElementAt(n);
					string text;
					if (menuEntry[0] == 0)
					{
						// The store label is built from entry[1] + 1, so store index 0 is shown as
						// number 1. The stock-room entry uses a fixed label.
						text = MyFormBase.LT("<0>号店", (long)(menuEntry[1] + 1));
					}
					else
					{
						text = "控室";
					}
					d = b + (16 + rowGap) * n;
					// The Japanese path keeps the current font. The other path pushes size 10 for
					// stores or 8 for the stock room, shifts the text down 1 or 2 pixels to match,
					// and must pop the size with BackFontSize so later text is unaffected.
					if (MyFormBase.Jp())
					{
						if (this.page_ == n)
						{
							g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
							g.FillRect(a - 23, d - 1, 44, 14);
							g.SetColor(MyFormBase.SC_WINDOW_WHITE);
							g.DrawString(text, a, d, 2);
							// The pointer sprite beside the highlighted entry shows only while
							// focus is in this list, that is, page2_ 0.
							if (this.page2_ == 0)
							{
								this.apdat_.resCom_.seb[31].Draw(g, a - 27, d + 6, this.apdat_.resCom_.img, -1);
							}
						}
						else
						{
							g.SetColor(MyFormBase.SC_WINDOW_BLACK);
							g.DrawString(text, a, d, 2);
						}
					}
					else
					{
						int fontSize = 10;
						int textOffY = 1;
						if (menuEntry[0] != 0)
						{
							fontSize = 8;
							textOffY = 2;
						}
						MyFormBase.PushFontSize(g, fontSize);
						if (this.page_ == n)
						{
							g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
							g.FillRect(a - 23, d - 1, 44, 14);
							g.SetColor(MyFormBase.SC_WINDOW_WHITE);
							g.DrawString(text, a, d + textOffY, 2);
							if (this.page2_ == 0)
							{
								this.apdat_.resCom_.seb[31].Draw(g, a - 27, d + 6, this.apdat_.resCom_.img, -1);
							}
						}
						else
						{
							g.SetColor(MyFormBase.SC_WINDOW_BLACK);
							g.DrawString(text, a, d + textOffY, 2);
						}
						MyFormBase.BackFontSize(g);
					}
					// While the popup is open (page2_ 3) no list touch areas are added, so only
					// the popup's targets respond. + binds tighter than |, so entry 2 gets 1114112
					// | 2. The area is 94x24, which is 50 wider and 10 taller than the 44x14
					// highlight, and it starts 78 pixels left of a.
					if (this.page2_ != 3)
					{
						int addW = 50;
						int addH = 10;
						surface.GameView.AddTouch(g, 27, a - 23 - addW / 2 - 30, d - 1 - addH / 2, 44 + addW, 14 + addH, 1114112 | 0 + n);
					}
				}
				// menuEntry is reloaded because the loop above left it holding the last entry, not
				// the one at page_.
				menuEntry = (int[])this.p_data.clerkM_menu.ElementAt(this.page_);
				// Kitchen panel, drawn only for store entries. It occupies the upper right at y
				// 50.
				if (menuEntry[0] == 0)
				{
					a = 75;
					b = 50;
					g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
					g.DrawRect(a, b, 147, 51);
					g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
					g.DrawRect(a + 1, b + 1, 145, 49);
					g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
					g.FillRect(a + 2, b + 2, 144, 48);
					g.DrawImage(this.apdat_.resCom_.img[100], a + 1, b + 1, 0, 0, 146, 17);
					this.apdat_.DrawSeb(g, a + 4, b + 3, this.apdat_.resCom_.seb[34], this.apdat_.resCom_.img[102], 1);
					Store store = this.p_data.now_store[menuEntry[1]];
					int[] clerk_kitchen = store.clerk_kitchen;
					d = b + 21;
					// Kitchen seats form a single row, 21 pixels apart. Seat 2 starts at x = 75 +
					// 28 + 42 = 145.
					for (int seat = 0; seat < clerk_kitchen.Length; seat++)
					{
						this.apdat_.DrawSeb(g, a + 16, d + 18, this.apdat_.resCom_.seb[7], this.apdat_.resCom_.img[14], 10);
						c = a + 28 + seat * 21;
						g.DrawImage(this.apdat_.resCom_.img[104], c, d);
						// A cell is highlighted when it is under the live cursor (page2_ 1). It is
						// also highlighted while the popup is open if it is the seat the popup
						// belongs to (s1_page2 1 and s1_aryIndex).
						if ((this.page2_ == 1 && seat == this.select_) || (this.page2_ == 3 && this.p_data.s1_page2 == 1 && seat == this.p_data.s1_aryIndex))
						{
							g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
							g.FillRect(c + 1, d + 1, 18, 23);
						}
						if (this.page2_ != 3)
						{
							int addW = 20;
							int addH = 20;
							// Seat IDs are 1048576 | (100 + seat), so kitchen seat 3 reports
							// 1048679. Hall seats use 200 + seat and stock slots 500 + index,
							// keeping the grids apart by offset.
							surface.GameView.AddTouch(g, 27, c + 1 - addW / 2, d + 1 - addH / 2, 18 + addW, 23 + addH, 1048576 | 100 + seat);
						}
						int clerkId = clerk_kitchen[seat];
						// -1 marks an empty seat, drawn as a placeholder image instead of a
						// figure.
						if (clerkId == -1)
						{
							g.DrawImage(this.apdat_.resCom_.img[103], c + 6, d + 5);
						}
						else
						{
							ClerkData clerkData = this.apdat_.clerkData_[clerkId];
							// The popup's seat draws its clerk 4 pixels higher inside a taller
							// clip of 41 rows from d - 24, so the figure rises out of the cell.
							// Other seats clip to the 16-row cell from d + 1.
							if (this.page2_ == 3 && this.p_data.s1_page2 == 1 && seat == this.p_data.s1_aryIndex)
							{
								g.ClipRect(c, d - 24, 20, 41, true);
								game.HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + 27 - 4, clerkData.id_, 0, 1, 2, false, clerkData.job_);
								g.PopClip();
							}
							else if ((this.page2_ != 1 || seat != this.select_) && (clerkId != this.p_data.s1_clerkId || this.frame_ % 20 < 10))
							{
								g.ClipRect(c, d - -1, 20, 16, true);
								game.HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + 27, clerkData.id_, 0, 1, 2, false, clerkData.job_);
								g.PopClip();
							}
							// Each occupied cell gets its lvUp_num_ under the figure. When new_ is
							// set, a marker is added at the cell's lower left.
							this.apdat_.DrawNumImage(g, 7, (long)clerkData.lvUp_num_, c + 10, d + 19, 1, 18);
							if (clerkData.new_)
							{
								g.DrawImage(this.apdat_.resCom_.img[91], c - 2, d + 17);
							}
						}
					}
					// The cursor seat is painted after the loop so its raised figure overlaps its
					// neighbours. A held clerk is previewed there with one marker image. Otherwise
					// the occupant is shown with the other marker, and an empty seat shows only
					// that marker, 4 pixels lower.
					if (this.page2_ == 1)
					{
						c = a + 28 + this.select_ * 21;
						int clerkId = this.p_data.s1_clerkId;
						if (this.p_data.s1_clerkId != -1)
						{
							clerkId = this.p_data.s1_clerkId;
						}
						else
						{
							clerkId = clerk_kitchen[this.select_];
						}
						if (clerkId != -1)
						{
							ClerkData clerkData = this.apdat_.clerkData_[clerkId];
							g.ClipRect(c, d - 24, 20, 41, true);
							game.HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + 27 - 4, clerkData.id_, 0, 1, 2, false, clerkData.job_);
							if (this.p_data.s1_clerkId != -1)
							{
								g.DrawImage(this.apdat_.resCom_.img[98], c + 4, d - 13);
							}
							else
							{
								this.apdat_.resCom_.seb[32].Draw(g, c + 12, d - 12, this.apdat_.resCom_.img, -1);
							}
							g.PopClip();
						}
						else
						{
							this.apdat_.resCom_.seb[32].Draw(g, c + 12, d - 12 + 4, this.apdat_.resCom_.img, -1);
						}
					}
				}
				// Hall panel, also only for store entries. It sits below the kitchen panel at y
				// 103 and is 77 pixels tall.
				if (menuEntry[0] == 0)
				{
					a = 75;
					b = 103;
					g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
					g.DrawRect(a, b, 147, 77);
					g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
					g.DrawRect(a + 1, b + 1, 145, 75);
					g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
					g.FillRect(a + 2, b + 2, 144, 74);
					g.DrawImage(this.apdat_.resCom_.img[100], a + 1, b + 1, 0, 0, 146, 17);
					this.apdat_.DrawSeb(g, a + 4, b + 3, this.apdat_.resCom_.seb[34], this.apdat_.resCom_.img[102], 2);
					Store store = this.p_data.now_store[menuEntry[1]];
					int[] clerk_hall = store.clerk_hall;
					// This value survives only if the hall has no seats. The loop below sets d
					// again for each seat.
					d = b + 22;
					// Hall seats wrap five per row, 21 pixels across and 27 down. Seat 7 lands in
					// column 2, row 1, at x = 75 + 28 + 42 = 145 and y = 103 + 21 + 27 = 151.
					for (int seat = 0; seat < clerk_hall.Length; seat++)
					{
						c = a + 28 + seat % 5 * 21;
						d = b + 21 + seat / 5 * 27;
						g.DrawImage(this.apdat_.resCom_.img[104], c, d);
						if ((this.page2_ == 2 && seat == this.select_) || (this.page2_ == 3 && this.p_data.s1_page2 == 2 && seat == this.p_data.s1_aryIndex))
						{
							g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
							g.FillRect(c + 1, d + 1, 18, 23);
						}
						if (this.page2_ != 3)
						{
							int addW = 20;
							int addH = 20;
							surface.GameView.AddTouch(g, 27, c + 1 - addW / 2, d + 1 - addH / 2, 18 + addW, 23 + addH, 1048576 | 200 + seat);
						}
						int clerkId = clerk_hall[seat];
						// While a clerk is held, the cursor seat takes that clerk's ID. The cell
						// then shows the held clerk's level and new marker, and the figure itself
						// comes from the raised pass after the loop.
						if (this.page2_ == 2 && seat == this.select_ && this.p_data.s1_clerkId != -1)
						{
							clerkId = this.p_data.s1_clerkId;
						}
						if (clerkId == -1)
						{
							g.DrawImage(this.apdat_.resCom_.img[103], c + 6, d + 5);
							// An empty cursor seat gets its marker here, because the raised pass
							// after the loop only draws it when nothing is held.
							if (this.page2_ == 2 && seat == this.select_)
							{
								this.apdat_.resCom_.seb[32].Draw(g, c + 12, d - 12 + 4, this.apdat_.resCom_.img, -1);
							}
						}
						else
						{
							ClerkData clerkData = this.apdat_.clerkData_[clerkId];
							g.ClipRect(c, d - 24, 20, 41, true);
							if (this.page2_ == 3 && this.p_data.s1_page2 == 2 && seat == this.p_data.s1_aryIndex)
							{
								game.HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + 27 - 4, clerkData.id_, 13, 1, 1, false, clerkData.job_);
							}
							else if ((this.page2_ != 2 || seat != this.select_) && (clerkId != this.p_data.s1_clerkId || this.frame_ % 20 < 10))
							{
								game.HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + 27, clerkData.id_, 13, 1, 1, false, clerkData.job_);
							}
							g.PopClip();
							this.apdat_.DrawNumImage(g, 7, (long)clerkData.lvUp_num_, c + 10, d + 19, 1, 18);
							if (clerkData.new_)
							{
								g.DrawImage(this.apdat_.resCom_.img[91], c - 2, d + 17);
							}
						}
						// A badge is drawn once per row, at each row's first seat.
						if (seat % 5 == 0)
						{
							this.apdat_.DrawSeb(g, a + 16, d + 18, this.apdat_.resCom_.seb[7], this.apdat_.resCom_.img[14], 10);
						}
					}
					// After the loop d still holds the last seat's row. With no hall seats it is b
					// + 22 from before the loop.
					this.apdat_.DrawSeb(g, a + 16, d + 18, this.apdat_.resCom_.seb[7], this.apdat_.resCom_.img[14], 10);
					// Raised cursor figure for the hall, using the wrapped position of select_ and
					// the same held-versus-occupant rules as the kitchen.
					if (this.page2_ == 2)
					{
						c = a + 28 + this.select_ % 5 * 21;
						d = b + 21 + this.select_ / 5 * 27;
						int clerkId = this.p_data.s1_clerkId;
						if (this.p_data.s1_clerkId != -1)
						{
							clerkId = this.p_data.s1_clerkId;
						}
						else
						{
							clerkId = clerk_hall[this.select_];
						}
						if (clerkId != -1)
						{
							ClerkData clerkData = this.apdat_.clerkData_[clerkId];
							g.ClipRect(c, d - 24, 20, 41, true);
							game.HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + 27 - 4, clerkData.id_, 13, 1, 1, false, clerkData.job_);
							if (this.p_data.s1_clerkId != -1)
							{
								g.DrawImage(this.apdat_.resCom_.img[98], c + 4, d - 13);
							}
							else
							{
								this.apdat_.resCom_.seb[32].Draw(g, c + 12, d - 12, this.apdat_.resCom_.img, -1);
							}
							g.PopClip();
						}
						else
						{
							this.apdat_.resCom_.seb[32].Draw(g, c + 12, d - 12 + 4, this.apdat_.resCom_.img, -1);
						}
					}
				}
				// Stock-room grid. It fills the whole right column, 130 pixels tall.
				if (menuEntry[0] == 1)
				{
					a = 75;
					b = 50;
					g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
					g.DrawRect(a, b, 147, 130);
					g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
					g.DrawRect(a + 1, b + 1, 145, 128);
					g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
					g.FillRect(a + 2, b + 2, 144, 127);
					if (this.page2_ != 3)
					{
						// The scrollbar counts rows of five, rounded up, with 4 visible. Twelve
						// stocked clerks give (12 + 4) / 5 = 3 rows. It is hidden while the popup
						// is open.
						this.apdat_.DrawVerticalScroll3(g, 225, 71, 4, 107, this.scrollValue_, (this.p_data.clerks_stock.Size() + 4) / 5, 4);
					}
					g.DrawImage(this.apdat_.resCom_.img[100], a + 1, b + 1, 0, 0, 146, 17);
					this.apdat_.DrawSeb(g, a + 4, b + 3, this.apdat_.resCom_.seb[34], this.apdat_.resCom_.img[102], 0);
					for (int n = 0; n < this.p_data.clerks_stock.Size(); n++)
					{
						// num13 is the slot within the scrolled view, and scrollValue_ counts rows
						// of five. Slots above the view are skipped, and the loop stops at the
						// twentieth visible slot (four rows of five). With scrollValue_ 2, clerk
						// 13 becomes slot 3 in row 0.
						int num13 = n - this.scrollValue_ * 5;
						if (num13 >= 0)
						{
							if (num13 >= 20)
							{
								break;
							}
							int clerkId = ((JInteger)this.p_data.clerks_stock.ElementAt(n)).IntValue();
							c = a + 28 + num13 % 5 * 21;
							d = b + 21 + num13 / 5 * 27;
							g.DrawImage(this.apdat_.resCom_.img[104], c, d);
							if ((this.page2_ == 5 && n == this.select_) || (this.page2_ == 3 && this.p_data.s1_page2 == 5 && n == this.p_data.s1_aryIndex))
							{
								g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
								g.FillRect(c + 1, d + 1, 18, 23);
							}
							if (this.page2_ != 3)
							{
								int addW = 20;
								int addH = 20;
								surface.GameView.AddTouch(g, 27, c + 1 - addW / 2, d + 1 - addH / 2, 18 + addW, 23 + addH, 1048576 | 500 + n);
							}
							if (clerkId == -1)
							{
								g.DrawImage(this.apdat_.resCom_.img[103], c + 6, d + 5);
								if (this.page2_ == 1 && n == this.select_)
								{
									this.apdat_.resCom_.seb[32].Draw(g, c + 12, d - 12 + 4, this.apdat_.resCom_.img, -1);
								}
							}
							else
							{
								ClerkData clerkData = this.apdat_.clerkData_[clerkId];
								g.ClipRect(c, d - 24, 20, 41, true);
								// Stock figures pass the clerk's own jobInfo_ to Draw_clerk, where
								// the store grids pass a fixed value. Otherwise they follow the
								// same raised, skipped and blinking rules.
								if (this.page2_ == 3 && this.p_data.s1_page2 == 5 && n == this.p_data.s1_aryIndex)
								{
									game.HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + 27 - 4, clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
								}
								else if ((this.page2_ != 5 || n != this.select_) && (clerkId != this.p_data.s1_clerkId || this.frame_ % 20 < 10))
								{
									game.HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + 27, clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
								}
								g.PopClip();
								this.apdat_.DrawNumImage(g, 7, (long)clerkData.lvUp_num_, c + 10, d + 19, 1, 18);
								if (clerkData.new_)
								{
									g.DrawImage(this.apdat_.resCom_.img[91], c - 2, d + 17);
								}
							}
							if (n % 5 == 0)
							{
								this.apdat_.DrawSeb(g, a + 16, d + 18, this.apdat_.resCom_.seb[7], this.apdat_.resCom_.img[14], 10);
							}
						}
					}
					// The raised cursor clerk is drawn only when select_ is a real stock index and
					// lies inside the 20 visible slots.
					if (this.page2_ == 5 && this.select_ < this.p_data.clerks_stock.Size())
					{
						int num14 = this.select_ - this.scrollValue_ * 5;
						if (num14 >= 0 && num14 < 20)
						{
							c = a + 28 + num14 % 5 * 21;
							d = b + 21 + num14 / 5 * 27;
							int clerkId = ((JInteger)this.p_data.clerks_stock.ElementAt(this.select_)).IntValue();
							ClerkData clerkData = this.apdat_.clerkData_[clerkId];
							g.ClipRect(c, d - 24, 20, 41, true);
							game.HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + 27 - 4, clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
							if (this.p_data.s1_clerkId != -1)
							{
								g.DrawImage(this.apdat_.resCom_.img[98], c + 4, d - 13);
							}
							else
							{
								this.apdat_.resCom_.seb[32].Draw(g, c + 12, d - 12, this.apdat_.resCom_.img, -1);
							}
							g.PopClip();
						}
					}
				}
				// Bottom panel at y 183. With a clerk held and no popup open, it splits into a
				// 40-wide box at x 12 for the held clerk and a 170-wide box at x 57. Otherwise it
				// is a single 215-wide box at x 12.
				a = 107;
				b = 183;
				if (this.p_data.s1_clerkId != -1 && this.page2_ != 3)
				{
					a = 12;
					b = 183;
					int num15 = 40;
					g.SetColor(Graphics.GetColorOfRGB(253, 210, 189));
					g.DrawRect(a, b, num15, 45);
					g.SetColor(Graphics.GetColorOfRGB(255, 254, 251));
					g.DrawRect(a + 1, b + 1, num15 - 2, 43);
					g.SetColor(Graphics.GetColorOfRGB(198, 96, 43));
					g.DrawRect(a + 2, b + 2, num15 - 4, 41);
					g.SetColor(Graphics.GetColorOfRGB(255, 143, 73));
					g.DrawRect(a + 3, b + 3, 28, 39);
					g.SetColor(Graphics.GetColorOfRGB(250, 204, 114));
					g.FillRect(a + 4, b + 4, 27, 7);
					g.SetColor(Graphics.GetColorOfRGB(207, 116, 59));
					g.FillRect(a + 4, b + 11, 27, 31);
					g.SetColor(Graphics.GetColorOfRGB(255, 218, 106));
					g.FillRect(a + 32, b + 3, 6, 40);
					if (this.p_data.s1_clerkId != -1)
					{
						ClerkData clerkData = this.apdat_.clerkData_[this.p_data.s1_clerkId];
						this.apdat_.DrawSeb(g, a + 8, b + 5, this.apdat_.resCom_.seb[7], this.apdat_.resCom_.img[14], 10);
						this.apdat_.DrawNumImage(g, 7, (long)clerkData.lvUp_num_, a + 8 + 19, b + 5, 1, 20);
						// The held clerk is drawn at x 30, y 223 with its own jobInfo_, plus its
						// level and new marker.
						game.HumanManager.Draw_clerk(g, tempDisp_human, a + 18, b + 40, clerkData.id_, 0, 1, clerkData.jobInfo_, true, clerkData.job_);
						if (clerkData.new_)
						{
							g.DrawImage(this.apdat_.resCom_.img[91], a + 5, b + 32);
						}
					}
					a = 57;
					b = 183;
					int num16 = 170;
					g.SetColor(Graphics.GetColorOfRGB(253, 210, 189));
					g.DrawRect(a, b, num16, 45);
					g.SetColor(Graphics.GetColorOfRGB(255, 254, 251));
					g.DrawRect(a + 1, b + 1, num16 - 2, 43);
					g.SetColor(Graphics.GetColorOfRGB(198, 96, 43));
					g.DrawRect(a + 2, b + 2, num16 - 4, 41);
					g.SetColor(Graphics.GetColorOfRGB(255, 143, 73));
					g.DrawRect(a + 3, b + 3, 28, 39);
					g.SetColor(Graphics.GetColorOfRGB(250, 204, 114));
					g.FillRect(a + 4, b + 4, 27, 7);
					g.SetColor(Graphics.GetColorOfRGB(207, 116, 59));
					g.FillRect(a + 4, b + 11, 27, 31);
					g.SetColor(Graphics.GetColorOfRGB(255, 218, 106));
					g.FillRect(a + 32, b + 3, num16 - 34, 40);
					// The right box shows a clerk when the cursor resolved one, or during the
					// popup. In popup mode s1_clerkId always wins, and if the cursor resolved
					// nothing the held ID is used.
					if (selectedClerkId != -1 || (this.p_data.s1_clerkId != -1 && this.page2_ == 3))
					{
						if (selectedClerkId == -1)
						{
							selectedClerkId = this.p_data.s1_clerkId;
						}
						if (this.page2_ == 3)
						{
							selectedClerkId = this.p_data.s1_clerkId;
						}
						a = 57;
						b = 183;
						ClerkData clerkData = this.apdat_.clerkData_[selectedClerkId];
						this.apdat_.DrawSeb(g, a + 8, b + 5, this.apdat_.resCom_.seb[7], this.apdat_.resCom_.img[14], 10);
						this.apdat_.DrawNumImage(g, 7, (long)clerkData.lvUp_num_, a + 8 + 19, b + 5, 1, 20);
						game.HumanManager.Draw_clerk(g, tempDisp_human, a + 18, b + 40, clerkData.id_, 0, 1, clerkData.jobInfo_, true, clerkData.job_);
						if (clerkData.new_)
						{
							g.DrawImage(this.apdat_.resCom_.img[91], a + 5, b + 32);
						}
						// disp_v supplies four values laid out 2x2, 15 pixels between rows.
						// Columns are 77 pixels apart, or 67 outside Japanese. Value 3 goes to
						// column 1, row 1.
						int[] disp_v = clerkData.disp_v;
						for (int i = 0; i < 4; i++)
						{
							if (MyFormBase.Jp())
							{
								c = a + 36 + i % 2 * 77;
								d = b + 10 + i / 2 * 15;
								g.SetColor(MyFormBase.SC_WINDOW_BLUE);
								g.DrawString(ClerkData.PARAM_STR[i], c, d, 1);
								this.apdat_.DrawNumImage(g, 14, (long)disp_v[i], c + 52, d + 2, 0, 4);
							}
							else
							{
								c = a + 36 + i % 2 * 67;
								d = b + 10 + i / 2 * 15;
								g.SetColor(MyFormBase.SC_WINDOW_BLUE);
								int vFontOffsetY = 2;
								MyFormBase.PushFontSize(g, 8);
								g.DrawString(ClerkData.PARAM_STR[i], c, d + vFontOffsetY, 1);
								this.apdat_.DrawNumImage(g, 14, (long)disp_v[i], c + 52 + 10, d + 2, 0, 4);
								MyFormBase.BackFontSize(g);
							}
						}
					}
					else if (this.p_data.s1_clerkId != -1)
					{
						// A held clerk with nothing under the cursor shows the empty-seat image
						// and a hint. On the left list (page2_ 0) the hint names the destination
						// entry, numbered from entry[1] + 1 for stores. Otherwise a fixed
						// placement hint is shown.
						a = 57;
						b = 183;
						g.DrawImage(this.apdat_.resCom_.img[103], a + 18 - 5, b + 40 - 12);
						if (this.page2_ == 0)
						{
							if (menuEntry[0] == 0)
							{
								int storeIndex = menuEntry[1];
								g.SetColor(MyFormBase.SC_WINDOW_BLACK);
								g.DrawString(MyFormBase.LT("<0>号店に移動します。", (long)(storeIndex + 1)), 95, 200);
							}
							else if (menuEntry[0] == 1)
							{
								g.SetColor(MyFormBase.SC_WINDOW_BLACK);
								g.DrawString("控室に移動します。", 95, 200);
							}
						}
						else
						{
							g.SetColor(MyFormBase.SC_WINDOW_BLACK);
							g.DrawString("タッチで配置できます。", 95, 200);
						}
					}
				}
				else
				{
					// Full-width variant. It has the same layers as above, and its light fill runs
					// 181 pixels to reach the wider right edge.
					a = 12;
					b = 183;
					int num17 = 215;
					g.SetColor(Graphics.GetColorOfRGB(253, 210, 189));
					g.DrawRect(a, b, num17, 45);
					g.SetColor(Graphics.GetColorOfRGB(255, 254, 251));
					g.DrawRect(a + 1, b + 1, num17 - 2, 43);
					g.SetColor(Graphics.GetColorOfRGB(198, 96, 43));
					g.DrawRect(a + 2, b + 2, num17 - 4, 41);
					g.SetColor(Graphics.GetColorOfRGB(255, 143, 73));
					g.DrawRect(a + 3, b + 3, 28, 39);
					g.SetColor(Graphics.GetColorOfRGB(250, 204, 114));
					g.FillRect(a + 4, b + 4, 27, 7);
					g.SetColor(Graphics.GetColorOfRGB(207, 116, 59));
					g.FillRect(a + 4, b + 11, 27, 31);
					g.SetColor(Graphics.GetColorOfRGB(255, 218, 106));
					g.FillRect(a + 32, b + 3, 181, 40);
					if (selectedClerkId != -1 || (this.p_data.s1_clerkId != -1 && this.page2_ == 3))
					{
						if (selectedClerkId == -1)
						{
							selectedClerkId = this.p_data.s1_clerkId;
						}
						if (this.page2_ == 3)
						{
							selectedClerkId = this.p_data.s1_clerkId;
						}
						a = 12;
						b = 183;
						ClerkData clerkData = this.apdat_.clerkData_[selectedClerkId];
						this.apdat_.DrawSeb(g, a + 8, b + 5, this.apdat_.resCom_.seb[7], this.apdat_.resCom_.img[14], 10);
						this.apdat_.DrawNumImage(g, 7, (long)clerkData.lvUp_num_, a + 8 + 19, b + 5, 1, 20);
						game.HumanManager.Draw_clerk(g, tempDisp_human, a + 18, b + 40, clerkData.id_, 0, 1, clerkData.jobInfo_, true, clerkData.job_);
						if (clerkData.new_)
						{
							g.DrawImage(this.apdat_.resCom_.img[91], a + 5, b + 32);
						}
						int[] disp_v = clerkData.disp_v;
						for (int i = 0; i < 4; i++)
						{
							if (MyFormBase.Jp())
							{
								c = a + 56 + i % 2 * 77;
								d = b + 10 + i / 2 * 15;
								g.SetColor(MyFormBase.SC_WINDOW_BLUE);
								g.DrawString(ClerkData.PARAM_STR[i], c, d, 1);
								this.apdat_.DrawNumImage(g, 14, (long)disp_v[i], c + 52, d + 2, 0, 4);
							}
							else
							{
								int vFontOffsetY = 1;
								MyFormBase.PushFontSize(g, 10);
								// Outside Japanese the labels move 7 pixels left and the numbers
								// 18 further right to suit font size 10.
								c = a + 56 - 7 + i % 2 * 77;
								d = b + 10 + i / 2 * 15;
								g.SetColor(MyFormBase.SC_WINDOW_BLUE);
								g.DrawString(ClerkData.PARAM_STR[i], c, d + vFontOffsetY, 1);
								this.apdat_.DrawNumImage(g, 14, (long)disp_v[i], c + 52 + 18, d + 2, 0, 4);
								MyFormBase.BackFontSize(g);
							}
						}
					}
					else if (this.page2_ == 0)
					{
						// With nothing selected and focus on the list, a status line is shown. For
						// a store it is the first message if every kitchen seat is -1, else the
						// second if every hall seat is -1, else the third. The stock room shows
						// either its empty text or the count.
						if (menuEntry[0] == 0)
						{
							g.SetColor(MyFormBase.SC_WINDOW_BLACK);
							string str = string.Empty;
							int storeIndex = menuEntry[1];
							// hasClerk starts false, so the kitchen scan always runs. The hall
							// scan runs only after a kitchen occupant is found.
							bool hasClerk = false;
							if (!hasClerk)
							{
								for (int seat = 0; seat < this.p_data.now_store[storeIndex].clerk_kitchen.Length; seat++)
								{
									if (this.p_data.now_store[storeIndex].clerk_kitchen[seat] != -1)
									{
										hasClerk = true;
										break;
									}
								}
								if (!hasClerk)
								{
									str = "ｷｯﾁﾝには誰もいません。";
								}
							}
							if (hasClerk)
							{
								hasClerk = false;
								for (int seat = 0; seat < this.p_data.now_store[storeIndex].clerk_hall.Length; seat++)
								{
									if (this.p_data.now_store[storeIndex].clerk_hall[seat] != -1)
									{
										hasClerk = true;
										break;
									}
								}
								if (!hasClerk)
								{
									str = "ﾎｰﾙには誰もいません。";
								}
							}
							if (hasClerk)
							{
								str = "店員編成を行えます。";
							}
							g.DrawString(str, 60, 200);
						}
						else if (menuEntry[0] == 1)
						{
							g.SetColor(MyFormBase.SC_WINDOW_BLACK);
							// The count text reads clerks_stock.Size, so 3 stocked clerks fill the
							// template with 3.
							if (this.p_data.clerks_stock.Size() == 0)
							{
								g.DrawString("控室に現在誰もいません。", 60, 200);
							}
							else
							{
								g.DrawString(MyFormBase.LT("控室に現在<0>人います。", (long)this.p_data.clerks_stock.Size()), 60, 200);
							}
						}
					}
				}
				// Animated hint while a clerk is held. frame_ % 12 / 6 alternates between 0 and 1
				// every six frames: frame 14 gives 2 / 6 = 0 and frame 20 gives 8 / 6 = 1.
				if (this.p_data.s1_clerkId != -1 && this.page2_ != 3)
				{
					int num19 = this.frame_ % 12 / 6;
					this.apdat_.DrawSeb(g, 55, 220, this.apdat_.resCom_.seb[36], this.apdat_.resCom_.img[99], num19);
					g.DrawImage(this.apdat_.resCom_.img[97], 38, 196);
				}
				// The command popup is anchored at the seat it was opened on. For the stock room
				// the stored index becomes view-relative by subtracting scrollValue_ * 5.
				if (this.page2_ == 3)
				{
					int num20 = this.p_data.s1_aryIndex;
					if (menuEntry[0] == 1)
					{
						num20 = this.p_data.s1_aryIndex - this.scrollValue_ * 5;
					}
					a = 35 + num20 % 5 * 21;
					// The y position depends on the grid that opened the popup: 81 for the single
					// kitchen row, 134 plus 27 per hall row, or 81 plus 27 per stock row. Hall
					// index 6 gives x = 35 + 21 = 56 and y = 134 + 27 = 161. Any other s1_page2
					// keeps b at 183 from above.
					if (this.p_data.s1_page2 == 1)
					{
						b = 81;
					}
					else if (this.p_data.s1_page2 == 2)
					{
						b = 134 + num20 / 5 * 27;
					}
					else if (this.p_data.s1_page2 == 5)
					{
						b = 81 + num20 / 5 * 27;
					}
					string[] commands = new string[]
					{
						"入れ替え",
						"能力を見る",
						"控室へ"
					};
					int itemWidth = 75;
					int itemHeight = 26;
					int vh = 40;
					int vw = 80;
					g.SetColor(Graphics.GetColorOfRGB(122, 104, 92));
					// The stock room opens a two-row popup, 26 * 2 + 1 = 53 tall, without the
					// third command. Store seats get all three rows, 79 tall.
					if (this.p_data.s1_page2 != 5)
					{
						g.DrawRect(a, b, itemWidth, itemHeight * 3 + 1);
					}
					else
					{
						g.DrawRect(a, b, itemWidth, itemHeight * 2 + 1);
					}
					c = a;
					for (int row = 0; row < commands.Length; row++)
					{
						d = b + itemHeight * row;
						if (row <= 1 || this.p_data.s1_page2 != 5)
						{
							g.SetColor(Graphics.GetColorOfRGB(97, 44, 12));
							g.DrawRect(c + 1, d + 1, itemWidth - 2, itemHeight - 1);
						}
						if (row <= 1 || this.p_data.s1_page2 != 5)
						{
							g.SetColor(Graphics.GetColorOfRGB(127, 56, 46));
							g.FillRect(c + 2, d + 2, itemWidth - 3, itemHeight - 2);
						}
						// In popup mode select_ is compared with the popup row, not with a seat.
						if (row == this.select_)
						{
							g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
							g.FillRect(c + 2, d + 3, itemWidth - 3, itemHeight - 4);
						}
						if (row <= 1 || this.p_data.s1_page2 != 5)
						{
							// The popup IDs are 131072 | row. Each area is padded by 40 pixels
							// left and right and by 20 above and below.
							surface.GameView.AddTouch(g, 27, c + 2 - vw / 2, d + 3 - vh / 2, itemWidth - 3 + vw, itemHeight - 4 + vh, 131072 | row);
						}
						if (row <= 1 || this.p_data.s1_page2 != 5)
						{
							g.SetColor(MyFormBase.SC_WINDOW_WHITE);
							// Outside Japanese, only the third command is redrawn at font size 11.
							if (MyFormBase.Jp())
							{
								g.DrawString(commands[row], c + (itemWidth / 2 - 1), d + (itemHeight - 12) / 2 + 1, 2);
							}
							else if (row <= 1)
							{
								g.DrawString(commands[row], c + (itemWidth / 2 - 1), d + (itemHeight - 12) / 2 + 1, 2);
							}
							else
							{
								int vFontOffsetY = 0;
								PushFontSize(g, 11);
								g.DrawString(commands[row], c + (itemWidth / 2 - 1), d + (itemHeight - 12) / 2 + 1 + vFontOffsetY, 2);
								MyFormBase.BackFontSize(g);
							}
						}
					}
					surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
				}
			}
			else if (type_ == TYPE_CLERK_JOBSELECT)
			{
				// Job-change page. ary1 holds Job objects and page_ picks the one shown, while
				// clerkData_index picks the clerk. The title gets page_ + 1, a tab and the total
				// concatenated into one argument.
				ClerkData clerkData = this.apdat_.clerkData_[this.clerkData_index];
				Job job = (Job)this.ary1.ElementAt(this.page_);
				this.apdat_.DrawWindow(g, 222, 170, 0, MyFormBase.LT("転職する <0>/<1>", string.Concat(new object[]
				{
					this.page_ + 1,
					"\t",
					this.ary1.Size()
				})));
				this.apdat_.DrawBox(g, 34, 104, 212, 126);
				this.apdat_.DrawBox(g, 15, 128, 224, 187);
				b = 68;
				// A clerk with a store index draws that store's badge frame, its name and its
				// jobInfo_ text. An index of -1 shows the fixed stock-room label instead, placed
				// further right in Japanese.
				if (clerkData.nowStoreIndex != -1)
				{
					this.apdat_.DrawSeb(g, 23, b - 3, this.apdat_.resCom_.seb[55], this.apdat_.resCom_.img[70], clerkData.nowStoreIndex);
					g.SetColor(MyFormBase.SC_WINDOW_BLACK);
					g.DrawString(clerkData.name_, 47, b);
					g.SetColor(MyFormBase.SC_WINDOW_BLUE);
					g.DrawString("担当", 147, b);
					g.SetColor(MyFormBase.SC_WINDOW_BLACK);
					g.DrawString(ClerkData.JOBINFO_STR[clerkData.jobInfo_], 183, b);
				}
				else
				{
					g.SetColor(MyFormBase.SC_WINDOW_BLACK);
					g.DrawString(clerkData.name_, 47, b);
					if (MyFormBase.Jp())
					{
						g.DrawString("控室", 165, b);
					}
					else
					{
						g.DrawString("控室", 147, b);
					}
				}
				// The footer says one of three things: the shown job is the current one, it can be
				// chosen (temp_possibleJobChange, with a touch prompt), or it is locked.
				if (clerkData.job_.id_ == job.id_)
				{
					g.SetColor(MyFormBase.SC_WINDOW_BLUE);
					g.DrawString("現在の職業です", 120, 202, 2);
				}
				else if (job.temp_possibleJobChange)
				{
					this.Draw_btmMsg(g, "タッチで職業を決定", 200, true, false);
				}
				else
				{
					g.SetColor(MyFormBase.SC_WINDOW_RED);
					g.DrawString("条件を満たしていません", 120, 202, 2);
				}
				b = 112;
				// eg becomes 2 when BitUtil.Check finds 2 in job.flag_, otherwise it stays 1. It
				// is passed to Draw_clerk for the preview figure.
				int eg = 1;
				if (kairo.unity.util.BitUtil.Check(job.flag_, 2))
				{
					eg = 2;
				}
				// The preview at x 147 draws the shown job with ID -1, the clerk's sex_ and
				// faceImgId_. The current look at x 90 is drawn from clerkData_index. A job level
				// of 5 adds a badge beside the preview.
				game.HumanManager.Draw_clerk(g, tempDisp_human, 147, b, -1, 13, 1, eg, true, job, clerkData.sex_, clerkData.faceImgId_);
				if (clerkData.job_lv_[job.id_] == 5)
				{
					this.apdat_.DrawSeb(g, 159, b - 9, this.apdat_.resCom_.seb[37], this.apdat_.resCom_.img[45], 1);
				}
				game.HumanManager.Draw_clerk(g, tempDisp_human, 90, b, this.clerkData_index, 0, 1, clerkData.jobInfo_, true, clerkData.job_, clerkData.sex_);
				// Three dots lie between the two figures. frame_ % 42 / 14 steps through 0, 1 and
				// 2 every 14 frames, and the matching dot uses frame 3 while the others use frame
				// 1.
				int eh = this.frame_ % 42 / 14;
				for (int i = 0; i < 3; i++)
				{
					if (i == eh)
					{
						this.apdat_.resCom_.seb[28].DrawFrame(g, 110 + i * 8, b - 13, this.apdat_.resCom_.img, 3, -1);
					}
					else
					{
						this.apdat_.resCom_.seb[28].DrawFrame(g, 110 + i * 8, b - 13, this.apdat_.resCom_.img, 1, -1);
					}
				}
				b = 121;
				b = 121;
				// Left and right paging arrows. They carry mirrored horizontal margins, (65, 15)
				// and (15, 65), and the same 45 vertically.
				surface.GameView.AddTouch(g, 18, 50, b + 5, this.apdat_.resCom_.seb[28], 3, 16, TouchOption.Create().Margin(65, 15, 45, 45));
				surface.GameView.AddTouch(g, 18, 199, b + 5, this.apdat_.resCom_.seb[28], 0, 18, TouchOption.Create().Margin(15, 65, 45, 45));
				g.SetColor(MyFormBase.SC_WINDOW_BLACK);
				g.DrawString(job.name_, 64, b);
				// Level 0 in this job shows an image instead of a number. Otherwise "Lv" and the
				// level are drawn, shifted 12 left and the digits 2 down for zh-CN.
				if (clerkData.job_lv_[job.id_] == 0)
				{
					if (MyFormBase.Jp())
					{
						g.DrawImage(this.apdat_.resCom_.img[75], 165, b - 2);
					}
					else
					{
						g.DrawImage(this.apdat_.resCom_.img[75], 165, b - 2 + 2);
					}
				}
				else
				{
					int en = 0;
					int vFontOffsetY = 0;
					if (kairo.unity.util.Language.GetLanguageCode() == "zh-CN")
					{
						en = -12;
						vFontOffsetY = 2;
					}
					g.DrawString("Lv", 166 + en, b);
					this.apdat_.DrawNumImage(g, 3, (long)clerkData.job_lv_[job.id_], 179, b - 1 + vFontOffsetY);
				}
				b = 184;
				g.SetColor(MyFormBase.SC_WINDOW_BLACK);
				if (MyFormBase.Jp())
				{
					g.DrawString("固有ｽｷﾙ", 21, b);
					// A first learn_skillId of -1 shows the fixed none text. Otherwise the skill's
					// dispName_ is shown, centred in Japanese and anchored at x 90 elsewhere.
					if (job.learn_skillId[0] == -1)
					{
						g.DrawString("なし", 120, b, 2);
					}
					else
					{
						g.DrawString(string.Empty + this.apdat_.skill_[job.learn_skillId[0]].dispName_, 120, b, 2);
					}
				}
				else
				{
					int vw = 90;
					MyFormBase.PushFontSize(g, 11);
					g.DrawString("固有ｽｷﾙ", 21, b);
					if (job.learn_skillId[0] == -1)
					{
						g.DrawString("なし", vw, b, 1);
					}
					else
					{
						g.DrawString(string.Empty + this.apdat_.skill_[job.learn_skillId[0]].dispName_, vw, b, 1);
					}
					MyFormBase.BackFontSize(g);
				}
				// The four bar values come from GetDispValue for the shown job.
				int[] dispValue = clerkData.GetDispValue(job);
				for (int ej = 0; ej < 4; ej++)
				{
					c = 21 + ej % 2 * 99;
					d = 144 + ej / 2 * 21;
					g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawRect(c, d, 91, 16);
					g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
					g.FillRect(c + 1, d + 1, 40, 15);
					g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawLine(c + 1 + 40, d, c + 1 + 40, d + 15, 1);
					g.SetColor(MyFormBase.SC_WINDOW_BLUE);
					if (MyFormBase.Jp())
					{
						g.DrawString(ClerkData.PARAM_STR[ej], c + 1 + 20, d + 3, 2);
					}
					else
					{
						int vFontOffsetY = 1;
						int fontSize = 10;
						if (ej == 3)
						{
							fontSize = 9;
						}
						MyFormBase.PushFontSize(g, fontSize);
						g.DrawString(ClerkData.PARAM_STR[ej], c + 1 + 20, d + 3 + vFontOffsetY, 2);
						MyFormBase.BackFontSize(g);
					}
					// Each box is 91 wide, with a 40-wide label, a divider at c + 41 and a bar
					// starting at c + 42. RateConvert maps 0 to 999 onto 0 to 49, so a full bar
					// ends at c + 91, the box edge.
					int el = game.GameUtil.RateConvert(dispValue[ej], 0, 999, 0, 49, true);
					g.SetColor(Graphics.GetColorOfRGB(133, 214, 81));
					g.FillRect(c + 42, d + 1, el, 15);
					g.SetColor(Graphics.GetColorOfRGB(92, 51, 51));
					// Rate icons: above 100 gives three icons, 80 to 100 gives two, and 50 to 79
					// gives one, all with frame 14. Below 50 gives a single icon with frame 15. A
					// rate of 90 gives two icons.
					if (job.clerkParam_rate_[ej] > 100)
					{
						for (int vInfo = 0; vInfo < 3; vInfo++)
						{
							this.apdat_.DrawSeb(g, c + 51 + vInfo * 10, d + 4, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 14);
						}
					}
					else if (job.clerkParam_rate_[ej] >= 80)
					{
						for (int vInfo = 0; vInfo < 2; vInfo++)
						{
							this.apdat_.DrawSeb(g, c + 51 + vInfo * 10, d + 4, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 14);
						}
					}
					else if (job.clerkParam_rate_[ej] >= 50)
					{
						this.apdat_.DrawSeb(g, c + 51, d + 4, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 14);
					}
					else
					{
						this.apdat_.DrawSeb(g, c + 51, d + 4, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 15);
					}
				}
			}
			else if (type_ == TYPE_CLERK_SKILL_SELECT)
			{
				// Skill list. ary1 holds boxed skill IDs, shown six rows of 16 pixels from
				// scrollValue_. Each row is a touch area with ID 131072 | n, padded 29 on both
				// sides.
				ClerkData clerkData = this.apdat_.clerkData_[this.clerkData_index];
				this.apdat_.DrawWindow(g, 217, 185, 0, "ｽｷﾙ選択");
				this.apdat_.DrawBox(g, 19, 62, 220, 168);
				this.apdat_.DrawBox(g, 19, 170, 220, 211);
				b = 60;
				g.SetColor(MyFormBase.SC_WINDOW_BLACK);
				g.DrawString(MyFormBase.LT("<0>さんが習得したｽｷﾙ", clerkData.name_), 120, b, 2);
				g.SetColor(MyFormBase.SC_WINDOW_GRAY);
				if (MyFormBase.Jp())
				{
					this.textLay_.Draw(g, 47, 183);
				}
				else
				{
					MyFormBase.PushFontSize(g, 11);
					this.textLay_.Draw(g, 29, 183);
					MyFormBase.BackFontSize(g);
				}
				a = 38;
				b = 78;
				for (int n = 0; n < this.ary1.Size(); n++)
				{
					int num23 = n - this.scrollValue_;
					if (num23 >= 0)
					{
						if (num23 >= 6)
						{
							break;
						}
						int skillId = ((JInteger)this.ary1.ElementAt(n)).IntValue();
						Skill skill = this.apdat_.skill_[skillId];
						d = b + 16 * num23;
						if (n == this.select_)
						{
							g.SetColor(MyFormBase.SC_WINDOW_SELECT);
							g.FillRect(a, d, 163, 16);
						}
						surface.GameView.AddTouch(g, 11, a, d, 163, 16, 131072 | n, TouchOption.Create(16).Margin(29, 29, 0, 0));
						g.SetColor(MyFormBase.SC_WINDOW_BLACK);
						g.DrawString(Skill.CATEGORY_NAME[skill.category_], a + 4, d + 2);
						int vFontOffsetX = 0;
						int vFontOffsetY = 0;
						int vw = 0;
						// For zh-CN the "Lv" label is drawn at size 8. The previous size is read
						// from a fresh Font into vFontOffsetX and written back after the label.
						if (kairo.unity.util.Language.GetLanguageCode() == "zh-CN")
						{
							Font font2 = new Font();
							vFontOffsetX = font2.GetSize();
							font2.SetSize(8, true);
							g.SetFont(font2);
							vFontOffsetY = 3;
							vw = -3;
						}
						g.DrawString("Lv", a + 135 + vw, d + 4 + vFontOffsetY);
						if (kairo.unity.util.Language.GetLanguageCode() == "zh-CN")
						{
							Font font3 = new Font();
							font3.SetSize(vFontOffsetX, true);
							g.SetFont(font3);
						}
						this.apdat_.DrawNumImage(g, 3, (long)skill.lv_, a + 135 + 14, d + 3);
					}
				}
				// The scrollbar gets Size - 1 as its range and 6 visible rows.
				this.apdat_.DrawVerticalScroll2(g, 221, 75, 4, 105, this.scrollValue_, this.ary1.Size() - 1, 6);
				a = 120;
				b = 37;
				int en = 193;
				// With udArrowCnt 0, two plain 70x30 touch areas sit above and below the list,
				// both with ID 1376456. Otherwise arrow sprites are registered with IDs 17 and 19
				// at y b + 37 and b + 170.
				if (this.udArrowCnt == 0)
				{
					TouchOption option = TouchOption.Create(2);
					TouchOption option2 = TouchOption.Create(2);
					surface.GameView.AddTouch(g, 2, a - 25 - 5, b, 70, 30, 1376456, option);
					surface.GameView.AddTouch(g, 2, a - 25 - 5, b + en, 70, 30, 1376456, option2);
				}
				else
				{
					TouchOption option = TouchOption.Create();
					TouchOption option2 = TouchOption.Create();
					surface.GameView.AddTouch(g, 33, a, b + 37, this.apdat_.resCom_.seb[28], 0, 17, option.Margin(40, 40, 45, 0));
					surface.GameView.AddTouch(g, 33, a, b + en - 23, this.apdat_.resCom_.seb[28], 1, 19, option2.Margin(40, 40, -5, 60));
				}
			}
			else if (type_ == TYPE_MENU_INFO)
			{
				// Menu-info page. It shows slot Menu.menuSet_index of the store at
				// Menu.menuSet_storeIndex, and a slot equal to MENUSET_TOPINDEX leaves menu null.
				Menu menu = null;
				int[] menu_set = this.p_data.now_store[Menu.menuSet_storeIndex].menu_set;
				if (menu_set[Menu.menuSet_index] != MENUSET_TOPINDEX)
				{
					menu = this.apdat_.menu_[menu_set[Menu.menuSet_index]];
				}
				surface.GameView.AddTouch(2);
				this.apdat_.DrawWindow(g, 226, 167, 0, MyFormBase.LT("ﾒﾆｭｰ情報 <0>/<1>", string.Concat(new object[]
				{
					Menu.menuSet_index + 1,
					"\t",
					menu_set.Length
				})));
				// The arrows bob outward by frame_ % 20 / 5 pixels, from 0 to 3, stepping every 5
				// frames.
				surface.GameView.AddTouch(g, 1, 49 - this.frame_ % 20 / 5, 55, this.apdat_.resCom_.seb[28], 3, 16);
				surface.GameView.AddTouch(g, 1, 188 + this.frame_ % 20 / 5, 55, this.apdat_.resCom_.seb[28], 0, 18);
				a = 46;
				b = 74;
				// The early return also skips the page scrollbar at the end of this branch.
				if (menu == null)
				{
					g.SetColor(MyFormBase.SC_WINDOW_BLACK);
					g.DrawString("設定なし", 120, b + 6, 2);
					g.SetColor(MyFormBase.SC_WINDOW_BLUE);
					g.DrawString("タッチで入れ替えができます", 120, 196, 2);
					return;
				}
				// The header is the same for all three sub-pages: icon, name, touch hint and rank
				// stars.
				if (this.select_ == 0 || this.select_ == 1 || this.select_ == 2)
				{
					// The icon sheet holds 15 icons per row in 16-pixel cells. Icon_ 17 reads from
					// x 32, y 16.
					g.DrawImage(this.apdat_.resCom_.img[112], 41, 67, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
					g.SetColor(MyFormBase.SC_WINDOW_BLACK);
					g.DrawString(menu.name_, 59, 70);
					g.SetColor(MyFormBase.SC_WINDOW_BLUE);
					g.DrawString("タッチで入れ替えができます", 120, 202, 2);
					this.Draw_star(g, 189, 69, menu.rank_, 6);
				}
				if (this.select_ == 0)
				{
					this.apdat_.DrawBox(g, 10, 72, 223, 187);
					a = 32;
					b = 117;
					g.SetColor(MyFormBase.SC_WINDOW_BLACK);
					for (int row = 0; row < 3; row++)
					{
						c = 54;
						d = 96 + row * 17;
						g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
						g.DrawRect(c, d, 131, 16);
						g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
						g.FillRect(c + 1, d + 1, 40, 15);
						g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
						g.DrawLine(c + 1 + 40, d, c + 1 + 40, d + 15, 1);
						g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
						g.DrawLine(c + 1 + 105, d, c + 1 + 105, d + 15, 1);
						g.SetColor(Graphics.GetColorOfRGB(238, 172, 67));
						g.FillRect(c + 1 + 105 + 1, d + 1, 24, 15);
						g.SetColor(MyFormBase.SC_WINDOW_BLUE);
						if (MyFormBase.Jp())
						{
							if (row == 0)
							{
								g.DrawString("価格", c + 23, d + 3, 2);
							}
							else if (row == 1)
							{
								g.DrawString("味", c + 23, d + 3, 2);
							}
							else if (row == 2)
							{
								g.DrawString("魅力", c + 23, d + 3, 2);
							}
						}
						else
						{
							int vFontOffsetY = 1;
							MyFormBase.PushFontSize(g, 10);
							if (row == 0)
							{
								g.DrawString("価格", c + 23, d + 3 + vFontOffsetY, 2);
							}
							else if (row == 1)
							{
								g.DrawString("味", c + 23, d + 3 + vFontOffsetY, 2);
							}
							else if (row == 2)
							{
								g.DrawString("魅力", c + 23, d + 3 + vFontOffsetY, 2);
							}
							MyFormBase.BackFontSize(g);
						}
						int grade = 0;
						if (row == 0)
						{
							// num26 is the digit width plus 8 for the currency glyph. A price of
							// 1200 has 4 digits and gives 40, so the figure starts at c + 56 and
							// the glyph follows 32 pixels later.
							int price = menu.GetMenuPrice();
							int num26 = StringEx.Length(JString.ValueOf(price)) * 8 + 8;
							if (MyFormBase.Jp())
							{
								this.apdat_.DrawNumImageComma(g, 14, price, c + 76 - num26 / 2, d + 3 + 1, 0, 0, 1);
								this.apdat_.DrawSeb(g, c + 76 - num26 / 2 + StringEx.Length(JString.ValueOf(price)) * 8, d + 3 + 1, this.apdat_.resCom_.seb[14], this.apdat_.resCom_.img[20], 12);
							}
							else
							{
								this.apdat_.DrawMoney_en(g, 14, (long)price, c + 76 - num26 / 2 + StringEx.Length(JString.ValueOf(price)) * 8, d + 3 + 1, 0, 0, 4);
							}
							grade = Menu.GetPriceGrade(menu.GetMenuPrice());
						}
						else if (row == 1)
						{
							// Taste and charm are shown divided by 1000, but their grade comes
							// from the unscaled value.
							this.apdat_.DrawNumImage(g, 14, (long)(menu.menu_taste_ / 1000), c + 76, d + 3 + 1, 0, 2);
							grade = Menu.GetMenuPGrade(menu.menu_taste_);
						}
						else if (row == 2)
						{
							this.apdat_.DrawNumImage(g, 14, (long)(menu.menu_charm_ / 1000), c + 76, d + 3 + 1, 0, 2);
							grade = Menu.GetMenuPGrade(menu.menu_charm_);
						}
						this.apdat_.DrawSeb(g, c + 120, d + 14 + 1, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], grade);
					}
					// totalNum starts at haveNum_ and gains one for each slot, in any non-null
					// store, holding this menu. The second figure, totalNum - haveNum_, is
					// therefore the count placed in stores. haveNum_ 3 with two placements gives 5
					// and 2.
					int totalNum = menu.haveNum_;
					for (int storeIndex = 0; storeIndex < this.p_data.now_store.Length; storeIndex++)
					{
						if (this.p_data.now_store[storeIndex] != null)
						{
							for (int slot = 0; slot < this.p_data.now_store[storeIndex].menu_set.Length; slot++)
							{
								if (this.p_data.now_store[storeIndex].menu_set[slot] == menu.id_)
								{
									totalNum++;
								}
							}
						}
					}
					if (MyFormBase.Jp())
					{
						g.SetColor(MyFormBase.SC_WINDOW_BLUE);
						g.DrawString(MyFormBase.LT("", (long)totalNum), 102, 155, 4);
						g.DrawString(MyFormBase.LT("/ <0>個提供中", (long)(totalNum - menu.haveNum_)), 116, 155, 1);
					}
					else
					{
						// Outside Japanese both parts are measured with the captured font. They
						// are placed at 120 minus and plus half their combined width, with a
						// 4-pixel gap allowed between them.
						string vLeft = MyFormBase.LT("", (long)totalNum);
						string vRight = MyFormBase.LT("/ <0>個提供中", (long)(totalNum - menu.haveNum_));
						int vLeftWidth = font.StringWidth(vLeft);
						int vRightWidth = font.StringWidth(vRight);
						int vWholeWidth = vLeftWidth + 4 + vRightWidth;
						g.SetColor(MyFormBase.SC_WINDOW_BLUE);
						g.DrawString(MyFormBase.LT("", (long)totalNum), 120 - vWholeWidth / 2, 155, 1);
						g.DrawString(MyFormBase.LT("/ <0>個提供中", (long)(totalNum - menu.haveNum_)), 120 + vWholeWidth / 2, 155, 4);
					}
					g.SetColor(MyFormBase.SC_WINDOW_BLUE);
					g.DrawString("仕入れ/月", 59, 177);
					// The monthly cost uses the same comma-and-glyph drawing as the price in
					// Japanese, and DrawMoney_en elsewhere.
					int menuCost = menu.GetMenuCost();
					if (MyFormBase.Jp())
					{
						this.apdat_.DrawNumImageComma(g, 14, menuCost, 175, 178, 0, 0, 4);
						this.apdat_.DrawSeb(g, 176, 178, this.apdat_.resCom_.seb[14], this.apdat_.resCom_.img[20], 12);
					}
					else
					{
						this.apdat_.DrawMoney_en(g, 14, (long)menuCost, 183, 178, 0, 0, 4);
					}
				}
				else if (this.select_ == 1)
				{
					this.apdat_.DrawBox(g, 10, 72, 130, 187);
					this.apdat_.DrawBox(g, 132, 72, 223, 187);
					// Sub-page 1 draws the element graph from mdev_graphParam1 and
					// mdev_graphParam2 and lists eight v_param_ values.
					a = -6;
					b = 12;
					this.DrawGraph_menuElement(g, a, b, PlayerData.mdev_graphParam1, PlayerData.mdev_graphParam2, this.frame_);
					a = 12 + 128;
					b = 87;
					int[] v_param_ = menu.v_param_;
					for (int vInfo = 0; vInfo < 8; vInfo++)
					{
						d = b + 14 * vInfo;
						this.apdat_.DrawSeb(g, a - 2, d, this.apdat_.resCom_.seb[57], this.apdat_.resCom_.img[82], vInfo);
						g.SetColor(MyFormBase.SC_WINDOW_BLACK);
						int numSeb = 0;
						// The digit set is 6 when param2 exceeds param1, 14 when they are equal
						// and 12 otherwise.
						if (PlayerData.mdev_graphParam2[vInfo] > PlayerData.mdev_graphParam1[vInfo])
						{
							numSeb = 6;
						}
						else if (PlayerData.mdev_graphParam2[vInfo] == PlayerData.mdev_graphParam1[vInfo])
						{
							numSeb = 14;
						}
						else
						{
							numSeb = 12;
						}
						this.apdat_.DrawNumImage(g, numSeb, (long)v_param_[vInfo], a + 77, d + 1, 0, 4);
						g.SetColor(Graphics.GetColorOfRGB(225, 222, 255));
						g.DrawRect(a - 6, d - 1, 85, 13);
					}
				}
				else if (this.select_ == 2)
				{
					// Sub-page 2 draws only an empty box.
					this.apdat_.DrawBox(g, 20, 89, 219, 181);
				}
				// The page scrollbar takes select_ as its position.
				this.apdat_.DrawVerticalScroll2(g, 225, 84, 4, 115, this.select_, 1, 1);
			}
			else
			{
				// Every other type_ is drawn by _draw1_2.
				this._draw1_2(g);
			}
		}
	}
}
