/*
 * Draws one sub-window, choosing its layout from type_: a recipe card, the store-information
 * pages, the paged clerk roster, a store's popularity bars, the new-game setup dialog, the
 * menu-tasting event animation, or the menu/food explanation box. Each branch reads shared form
 * state (page_, select_, scrollValue_, frame_) and game data reached through apdat_ and p_data. In
 * the same pass it registers touch regions through surface.GameView.AddTouch, so the hit areas
 * follow the layout just drawn. Coordinates assume a 240-pixel-wide layout centred on x 120, and
 * every PushFontSize and ClipRect is paired with BackFontSize and PopClip inside its branch.
 * Japanese and other languages use separate coordinate sets, and en-US sometimes gets smaller
 * type; when type_ is TYPE_GUEST_STOREEVA nothing is drawn.
 */
using java.lang;
using java.util;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;

namespace form {
    
    public partial class SubForm : MyFormBase {
        
        /// <summary>
        /// font1 is fetched once, before any font-size push, and is reused for every width
        /// measurement in the branches below.
        /// </summary>
        private void _draw3(Graphics g) {
            Font font1 = g.GetFont(null);
            if ((this.type_ == TYPE_RECIPE_DICTIONARY)) {
                // The title shows the selected recipe one-based over the recipe count. With
                // subWindow_recipeSelect_ 0 and 12 entries in ary1 the values are 1 and 12, passed
                // as one tab-joined argument for the two placeholders.
                this.apdat_.DrawWindow(g, 222, 140, 0, MyFormBase.LT("レシピ辞典 <0>/<1>", ((this.p_data.subWindow_recipeSelect_ + 1) + ("\t" + ((Vector<object>)(this.ary1)).Size()))));
                this.apdat_.DrawBox(g, 12, 87, 228, 172);
                // Left paging arrow: (frame_ % 20) / 5 cycles 0, 1, 2, 3 over 20 frames, so its x
                // steps 49, 48, 47, 46 and then snaps back. The right arrow below adds the same
                // term to 188 and so moves the opposite way.
                surface.GameView.AddTouch(g, 1, (49 - ((this.frame_ % 20) 
                                / 5)), 70, this.apdat_.resCom_.seb[28], 3, 16);
                surface.GameView.AddTouch(g, 1, (188 
                                + ((this.frame_ % 20) 
                                / 5)), 70, this.apdat_.resCom_.seb[28], 0, 18);
                surface.GameView.AddTouch(2, TouchOption.Create(2));
                int iconX = 31;
                int y;
                // The recipe is fetched by the current selection index, so subWindow_recipeSelect_
                // has to stay within 0..Size()-1 of ary1. menu1 (from new_menu_) supplies the
                // heading and the owned-dish count; menu2 (from menu_) is the first ingredient
                // row.
                data.Recipe recipe1 = ((data.Recipe)(((Vector<object>)(this.ary1)).ElementAt(this.p_data.subWindow_recipeSelect_)));
                data.Menu menu1 = this.apdat_.menu_[recipe1.new_menu_];
                data.Menu menu2 = this.apdat_.menu_[recipe1.menu_];
                data.Food food1 = null;
                data.Food food2 = null;
                // An ingredient index of -1 leaves its food null, and the row loop skips that row.
                if ((recipe1.foodA_ != -1)) {
                    food1 = this.apdat_.food_[recipe1.foodA_];
                }
                if ((recipe1.foodB_ != -1)) {
                    food2 = this.apdat_.food_[recipe1.foodB_];
                }
                // num2 adds one pixel of vertical offset, and only to the heading text.
                int num2 = 1;
                MyFormBase.PushFontSize(g, 10);
                y = 81;
                string str1 = MyFormBase.LT("<0>の作り方", menu1.name_);
                // The heading is centred as a unit: x is the 16-pixel icon, a 2-pixel gap and the
                // text width. For text 60 pixels wide x is 78, the icon lands at 120 - 39 = 81 and
                // the text at 99, so the pair spans 81..159 around 120.
                int x = (18 + font1.StringWidth(str1));
                // Icons are 16x16 cells on a sheet 15 cells wide, so icon_ % 15 gives the column
                // and icon_ / 15 the row. For icon_ 32 the source rectangle starts at (32, 32):
                // column 2 of row 2.
                g.DrawImage(this.apdat_.resCom_.img[112], 120 - x / 2
                    , y, ((menu1.icon_ % 15) 
                                * 16), ((menu1.icon_ / 15) 
                                * 16), 16, 16);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(str1, 120 - x / 2 + 16 + 2, y + 2 
                                        + num2);
                MyFormBase.BackFontSize(g);
                // A recipe flagged new_ gets a badge. In Japanese it sits at a fixed x of 28;
                // otherwise it is placed 26 pixels left of the centred heading, so it follows
                // headings of any width.
                if (recipe1.new_) {
                    if (MyFormBase.Jp()) {
                        g.DrawImage(this.apdat_.resCom_.img[91], 28, 
                            y + 3);
                    }
                    else {
                        g.DrawImage(this.apdat_.resCom_.img[91], 120 - x / 2 
                                        - 26, y + 3);
                    }
                }
                y = 109;
                // Three rows: item 0 is the base dish menu2, and items 1 and 2 are food1 and
                // food2. Each row keeps its own slot 25 pixels apart (109, 134, 159) even when an
                // earlier row is skipped, so a recipe with only foodB still draws that food at
                // 159.
                for (int item = 0; (item < 3); item = (item + 1)) {
                    int y2 = (y + (25 * item));
                    if ((item == 1)) {
                        if ((food1 == null)) {
                            continue;
                        }
                    }
                    else if (((item == 2) 
                                && (food2 == null))) {
                        continue;
                    }
                    // Every row after the first gets a connector sprite 10 pixels above it (y2 +
                    // 15 - 25), between it and the slot before.
                    if ((item != 0)) {
                        this.apdat_.DrawSeb(g, (iconX + 4), ((y2 + 15) - 25), this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 14);
                    }
                    bool have = false;
                    // The base dish counts as owned when its state_ is non-zero.
                    if ((item == 0)) {
                        if ((menu2.state_ != 0)) {
                            have = true;
                        }
                    }
                    else if ((item == 1)) {
                        // Food ownership is haveNum_ plus one for each of the two
                        // menuDev_selectFood slots holding the same food id, so a food placed in a
                        // development slot still counts. With haveNum_ 0 and slot 0 holding this
                        // food the count is 1 and the row reads as owned. The slots are checked
                        // separately, so a food in both adds 2.
                        int food1Num = food1.haveNum_;
                        if (((data.PlayerData.menuDev_selectFood[0] != null) 
                                    && (data.PlayerData.menuDev_selectFood[0].id_ == food1.id_))) {
                            food1Num++;
                        }
                        if (((data.PlayerData.menuDev_selectFood[1] != null) 
                                    && (data.PlayerData.menuDev_selectFood[1].id_ == food1.id_))) {
                            food1Num++;
                        }
                        if ((food1Num > 0)) {
                            have = true;
                        }
                    }
                    else if ((item == 2)) {
                        // The same count as for food1, applied to the second ingredient.
                        int food2Num = food2.haveNum_;
                        if (((data.PlayerData.menuDev_selectFood[0] != null) 
                                    && (data.PlayerData.menuDev_selectFood[0].id_ == food2.id_))) {
                            food2Num++;
                        }
                        if (((data.PlayerData.menuDev_selectFood[1] != null) 
                                    && (data.PlayerData.menuDev_selectFood[1].id_ == food2.id_))) {
                            food2Num++;
                        }
                        if ((food2Num > 0)) {
                            have = true;
                        }
                    }
                    // Dish icons come from sheet img[112] and food icons from img[111]; both use
                    // the 15-column, 16-pixel cell layout.
                    if ((item == 0)) {
                        g.DrawImage(this.apdat_.resCom_.img[112], iconX
                            , y2, ((menu2.icon_ % 15) 
                                        * 16), ((menu2.icon_ / 15) 
                                        * 16), 16, 16);
                    }
                    else if ((item == 1)) {
                        g.DrawImage(this.apdat_.resCom_.img[111], iconX
                            , y2, ((food1.icon_ % 15) 
                                        * 16), ((food1.icon_ / 15) 
                                        * 16), 16, 16);
                    }
                    else if ((item == 2)) {
                        g.DrawImage(this.apdat_.resCom_.img[111], iconX
                            , y2, ((food2.icon_ % 15) 
                                        * 16), ((food2.icon_ / 15) 
                                        * 16), 16, 16);
                    }
                    // The name colour follows ownership: blue when owned, grey when not.
                    if (have) {
                        g.SetColor(SC_WINDOW_BLUE);
                    }
                    else {
                        g.SetColor(SC_WINDOW_GRAY);
                    }
                    MyFormBase.PushFontSize(g, 11);
                    if ((item == 0)) {
                        g.DrawString(menu2.name_, iconX + 16 
                                    + 2, y2 + 2);
                    }
                    else if ((item == 1)) {
                        g.DrawString(food1.name_, iconX + 16 
                                    + 2, y2 + 2);
                    }
                    else if ((item == 2)) {
                        g.DrawString(food2.name_, iconX + 16 
                                    + 2, y2 + 2);
                    }
                    // The status label is drawn at x 183 (iconX + 152) with anchor 2. Both its
                    // colour and its text switch on have.
                    if (have) {
                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString("もってる", iconX + 120 
                                        + 32, y2 + 2, 2);
                    }
                    else {
                        g.SetColor(SC_WINDOW_RED);
                        g.DrawString("もってない", iconX + 120 
                                        + 32, y2 + 2, 2);
                    }
                    MyFormBase.BackFontSize(g);
                }
                // The finished-dish count adds menu1.haveNum_ to every occurrence of menu1.id_ in
                // the menu_set of each non-null now_store entry. With haveNum_ 1 and two stores
                // that each list the dish once, dishNum is 3. Null stores are skipped and do not
                // end the scan.
                int dishNum = menu1.haveNum_;
                for (int i2 = 0; (i2 < this.p_data.now_store.Length); i2 = (i2 + 1)) {
                    if ((this.p_data.now_store[i2] == null)) {
                        continue;
                    }
                    for (int i3 = 0; (i3 < this.p_data.now_store[i2].menu_set.Length); i3 = (i3 + 1)) {
                        if ((this.p_data.now_store[i2].menu_set[i3] == menu1.id_)) {
                            dishNum++;
                        }
                    }
                }
                // A positive count is printed in blue; zero falls through to the fixed red
                // message.
                if ((dishNum > 0)) {
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString(MyFormBase.LT("", ((long)(dishNum))), 120, 
                        187, 2);
                }
                else {
                    g.SetColor(SC_WINDOW_RED);
                    g.DrawString("完成品を所持していません", 120, 187, 
                        2);
                }
                // Closes the card with the notes block for menu1, passing null as the second
                // argument.
                this.DrawEnExplainNotes(g, menu1, null);
            }
            else if ((this.type_ == TYPE_STORE_REPORT)) {
                this.Draw_storeReport(g);
            }
            else if ((this.type_ == TYPE_STORE_INFO_TOP)) {
                // selectNum is the number of rows select_ can reach: 4 on page 0 and 2 on any
                // store page. The scroll bar receives selectNum - 1 as its maximum.
                surface.GameView.AddTouch(2);
                int selectNum = 4;
                if ((this.page_ != 0)) {
                    selectNum = 2;
                }
                // Page 0 is the all-store summary and page k describes store k - 1, so the title's
                // total is nowStoreNum + 1; with nowStoreNum 2 it reads out of 3.
                int storeNum = (this.p_data.nowStoreNum + 1);
                this.apdat_.DrawWindow(g, 221, 176, 0, MyFormBase.LT("店舗情報 <0>/<1>", (((this.page_ + 1) 
                                        + ("\t" + 
                                        storeNum)))));
                this.apdat_.DrawBox(g, 16, 67, 223, 188);
                surface.GameView.AddTouch(g, 1, (49 - ((this.frame_ % 20) 
                                / 5)), 51, this.apdat_.resCom_.seb[28], 3, 16);
                surface.GameView.AddTouch(g, 1, (188 
                                + ((this.frame_ % 20) 
                                / 5)), 51, this.apdat_.resCom_.seb[28], 0, 18);
                // Each select_ case below draws a whole alternative view and returns early. Each
                // draws the scroll bar itself, because returning skips the call at the end of this
                // branch. select_ 0 on page 0 goes on to the summary.
                if (((this.select_ == 0) 
                            && (this.page_ != 0))) {
                    // On a store page, select_ 0 shows that store's popularity bars, using the
                    // zero-based store index page_ - 1.
                    this.Draw_storePopularBar(g, (this.page_ - 1));
                    this.apdat_.DrawVerticalScroll2(g, 224, 79, 4, 122, this.select_, (selectNum - 1), 1);
                    return;
                }
                if ((this.select_ == 1)) {
                    if ((this.page_ == 0)) {
                        // The income graph receives -1 on the summary page and the store index
                        // page_ - 1 otherwise.
                        this.Draw_storeIncomeGraph(g, -1);
                    }
                    else {
                        this.Draw_storeIncomeGraph(g, (this.page_ - 1));
                    }
                    this.apdat_.DrawVerticalScroll2(g, 224, 79, 4, 122, this.select_, (selectNum - 1), 1);
                    return;
                }
                if (((this.select_ == 2) 
                            || (this.select_ == 3))) {
                    this.Draw_storeReport(g);
                    this.apdat_.DrawVerticalScroll2(g, 224, 79, 4, 122, this.select_, (selectNum - 1), 1);
                    return;
                }
                // Summary header: strs[0] from the save is formatted into the template.
                // Non-Japanese text drops to size 10 and moves down 1 pixel.
                int y = 64;
                g.SetColor(SC_WINDOW_BLACK);
                if (MyFormBase.Jp()) {
                    g.DrawString(MyFormBase.LT("<0> 全店舗", this.apdat_.save_.strs[0]), 120, y, 2);
                }
                else {
                    MyFormBase.PushFontSize(g, 10);
                    g.DrawString(MyFormBase.LT("<0> 全店舗", this.apdat_.save_.strs[0]), 120, y + 1
                            , 2);
                    MyFormBase.BackFontSize(g);
                }
                // Two clerks flank the header: the entries at subWin_topClerkId and
                // subWin_topClerkId + 1 of p_data.clerks, each mapped to clerkData_ through its
                // stored integer id. The vector therefore needs at least subWin_topClerkId + 2
                // entries.
                data.ClerkData cdata1 = this.apdat_.clerkData_[((JInteger)(((Vector<object>)(this.p_data.clerks)).ElementAt(this.p_data.subWin_topClerkId))).IntValue()];
                data.ClerkData cdata2 = this.apdat_.clerkData_[((JInteger)(((Vector<object>)(this.p_data.clerks)).ElementAt((this.p_data.subWin_topClerkId + 1))))
                 .IntValue()];
                // The clip band starts at y - 5 and is 20 pixels tall, while the clerks are
                // anchored at y + 26, so only the part of each sprite inside the band appears.
                // PopClip must follow before any other drawing.
                g.ClipRect(0, y - 5, 240, 20, true);
                if (MyFormBase.Jp()) {
                    // The left figure is passed 1 and the right one 2 in the same argument. The
                    // non-Japanese layout places them 6 pixels further out on each side (36/204
                    // instead of 42/198).
                    game.HumanManager.Draw_clerk(g, tempDisp_human, 42, (y + 26), cdata1.id_, 13, 1, cdata1.jobInfo_, false, cdata1.job_);
                    game.HumanManager.Draw_clerk(g, tempDisp_human, 198, (y + 26), cdata2.id_, 13, 2, cdata2.jobInfo_, false, cdata2.job_);
                }
                else {
                    game.HumanManager.Draw_clerk(g, tempDisp_human, 36, (y + 26), cdata1.id_, 13, 1, cdata1.jobInfo_, false, cdata1.job_);
                    game.HumanManager.Draw_clerk(g, tempDisp_human, 204, (y + 26), cdata2.id_, 13, 2, cdata2.jobInfo_, false, cdata2.job_);
                }
                g.PopClip();
                y = 87;
                g.SetColor(SC_WINDOW_BLACK);
                // ints[1] from the save is shown plus one, so a stored 0 reads as year 1.
                g.DrawString(MyFormBase.LT("創業 <0>年", (((long)(this.apdat_.save_.ints[1])) + 1)), 120, y, 2);
                y = 107;
                g.SetColor(SC_WINDOW_BLUE);
                g.DrawString("年間最高売上", 23, y, 1);
                g.SetColor(SC_WINDOW_BLACK);
                // The yearly high income is right-anchored at x 215, one line (18 pixels) below
                // its label.
                g.DrawString(MyFormBase.YEN("円", this.p_data.player_yearhighIncome), 215, y + 18, 4);
                // The six storeInfoTop_param counters form a two-column grid on rows 150, 166 and
                // 182. Indices 0, 2 and 4 end at x 114 and indices 1, 3 and 5 end at x 216. Labels
                // are blue and values black.
                if (MyFormBase.Jp()) {
                    y = 150;
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("食材発見", 24, y, 1);
                    g.DrawString("計画実行", 156, y, 2);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(MyFormBase.LT("<0>種", ((long)(this.p_data.storeInfoTop_param[0])))
                            , 114, y, 4);
                    g.DrawString(MyFormBase.LT("<0>枚", ((long)(this.p_data.storeInfoTop_param[1])))
                            , 216, y, 4);
                    y = 166;
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("ﾃｰﾌﾞﾙ発見", 24, y, 1);
                    g.DrawString("ﾚｼﾋﾟ", 156, y, 2);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(MyFormBase.LT("<0>種", ((long)(this.p_data.storeInfoTop_param[2])))
                            , 114, y, 4);
                    g.DrawString(MyFormBase.LT("<0>種", ((long)(this.p_data.storeInfoTop_param[3])))
                            , 216, y, 4);
                    y = 182;
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("客層", 24, y, 1);
                    g.DrawString("店員", 156, y, 2);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(MyFormBase.LT("<0>組", ((long)(this.p_data.storeInfoTop_param[4])))
                            , 114, y, 4);
                    g.DrawString(MyFormBase.LT("<0>人", ((long)(this.p_data.storeInfoTop_param[5])))
                            , 216, y, 4);
                }
                else {
                    // The non-Japanese layout moves every row down by num1 (1 pixel). It also
                    // shifts the right-column labels 24 pixels left with left anchoring, leaving
                    // room for longer text before the right-anchored values.
                    int num1 = 1;
                    int num11 = -24;
                    y = (150 + num1);
                    g.SetColor(SC_WINDOW_BLUE);
                    // The first label is size 8 under en-US and 10 otherwise. That push is popped
                    // at once so the rest of the grid can run under one size-10 push, which the
                    // BackFontSize at the end of this block releases.
                    if ((Language.GetLanguageCode() == "en-US")) {
                        MyFormBase.PushFontSize(g, 8);
                    }
                    else {
                        MyFormBase.PushFontSize(g, 10);
                    }
                    g.DrawString("食材発見", 24, y + 1, 1);
                    MyFormBase.BackFontSize(g);
                    MyFormBase.PushFontSize(g, 10);
                    g.DrawString("計画実行", 156 + num11, y, 1);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(MyFormBase.LT("<0>種", ((long)(this.p_data.storeInfoTop_param[0])))
                            , 114, y, 4);
                    g.DrawString(MyFormBase.LT("<0>枚", ((long)(this.p_data.storeInfoTop_param[1])))
                            , 216, y, 4);
                    y = (166 + num1);
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("ﾃｰﾌﾞﾙ発見", 24, y, 1);
                    g.DrawString("ﾚｼﾋﾟ", 156 + num11, y, 1);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(MyFormBase.LT("<0>種", ((long)(this.p_data.storeInfoTop_param[2])))
                            , 114, y, 4);
                    g.DrawString(MyFormBase.LT("<0>種", ((long)(this.p_data.storeInfoTop_param[3])))
                            , 216, y, 4);
                    y = (182 + num1);
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("客層", 24, y, 1);
                    g.DrawString("店員", 156 + num11, y, 1);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(MyFormBase.LT("<0>組", ((long)(this.p_data.storeInfoTop_param[4])))
                            , 114, y, 4);
                    g.DrawString(MyFormBase.LT("<0>人", ((long)(this.p_data.storeInfoTop_param[5])))
                            , 216, y, 4);
                    MyFormBase.BackFontSize(g);
                }
                // The summary's scroll bar shows select_ against the last reachable row.
                this.apdat_.DrawVerticalScroll2(g, 224, 79, 4, 122, this.select_, (selectNum - 1), 1);
            }
            else if ((this.type_ != TYPE_GUEST_STOREEVA)) {
                // This group runs for every type except TYPE_GUEST_STOREEVA, which gets no drawing
                // in this method.
                if ((this.type_ == TYPE_CLERK_ALL)) {
                    // The roster has four fixed pages over the same clerk list, each showing
                    // different columns. The header row comes from CLERKALL_TOPNAME[page_].
                    this.apdat_.DrawWindow(g, 217, 175, 0, MyFormBase.LT("店員一覧 <0>/4", ((long)(((this.page_ + 1))))));
                    this.apdat_.DrawBox(g, 20, 69, 221, 205);
                    surface.GameView.AddTouch(g, 1, (49 - ((this.frame_ % 20) 
                                    / 5)), 52, this.apdat_.resCom_.seb[28], 3, 16);
                    surface.GameView.AddTouch(g, 1, (188 
                                    + ((this.frame_ % 20) 
                                    / 5)), 52, this.apdat_.resCom_.seb[28], 0, 18);
                    // textOffY moves header and name text down 1 pixel where the smaller
                    // non-Japanese type is used. It stays 0 for Japanese and in the non-en-US
                    // branch of page 3.
                    int textOffY = 0;
                    int y = 67;
                    g.SetColor(SC_WINDOW_BLACK);
                    // Each page places its captions above the value columns drawn in the row loop.
                    // The branches that are neither Japanese nor en-US right-anchor (4) or centre
                    // (2) some captions instead of left-aligning them.
                    if ((this.page_ == 0)) {
                        if (MyFormBase.Jp()) {
                            g.DrawString(CLERKALL_TOPNAME[0][0], 60, 
                                y);
                            g.DrawString(CLERKALL_TOPNAME[0][1], 127, 
                                y);
                            g.DrawString(CLERKALL_TOPNAME[0][2], 178, 
                                y);
                        }
                        else if ((Language.GetLanguageCode() == "en-US")) {
                            textOffY = 1;
                            MyFormBase.PushFontSize(g, 10);
                            g.DrawString(CLERKALL_TOPNAME[0][0], 54, 
                                y + textOffY);
                            g.DrawString(CLERKALL_TOPNAME[0][1], 120, 
                                y + textOffY);
                            g.DrawString(CLERKALL_TOPNAME[0][2], 172, 
                                y + textOffY);
                            MyFormBase.BackFontSize(g);
                        }
                        else {
                            MyFormBase.PushFontSize(g, 10);
                            g.DrawString(CLERKALL_TOPNAME[0][0], 54, 
                                y, 4);
                            g.DrawString(CLERKALL_TOPNAME[0][1], 156, 
                                y, 4);
                            g.DrawString(CLERKALL_TOPNAME[0][2], 210, 
                                y, 4);
                            MyFormBase.BackFontSize(g);
                        }
                    }
                    else if ((this.page_ == 1)) {
                        if (MyFormBase.Jp()) {
                            g.DrawString(CLERKALL_TOPNAME[1][0], 52, 
                                y);
                            g.DrawString(CLERKALL_TOPNAME[1][1], 96, 
                                y);
                            g.DrawString(CLERKALL_TOPNAME[1][2], 161, 
                                y);
                        }
                        else if ((Language.GetLanguageCode() == "en-US")) {
                            textOffY = 1;
                            MyFormBase.PushFontSize(g, 10);
                            g.DrawString(CLERKALL_TOPNAME[1][0], 58, 
                                y + textOffY);
                            g.DrawString(CLERKALL_TOPNAME[1][1], 105, 
                                y + textOffY);
                            g.DrawString(CLERKALL_TOPNAME[1][2], 174, 
                                y + textOffY);
                            MyFormBase.BackFontSize(g);
                        }
                        else {
                            MyFormBase.PushFontSize(g, 10);
                            g.DrawString(CLERKALL_TOPNAME[1][0], 88, 
                                y, 4);
                            g.DrawString(CLERKALL_TOPNAME[1][1], 135, 
                                y, 4);
                            g.DrawString(CLERKALL_TOPNAME[1][2], 209, 
                                y, 4);
                            MyFormBase.BackFontSize(g);
                        }
                    }
                    else if ((this.page_ == 2)) {
                        if (MyFormBase.Jp()) {
                            g.DrawString(CLERKALL_TOPNAME[2][0], 60, 
                                y);
                            g.DrawString(CLERKALL_TOPNAME[2][1], 143, 
                                y);
                        }
                        else {
                            textOffY = 1;
                            MyFormBase.PushFontSize(g, 10);
                            g.DrawString(CLERKALL_TOPNAME[2][0], 60, 
                                y + textOffY);
                            g.DrawString(CLERKALL_TOPNAME[2][1], 143, 
                                y + textOffY);
                            MyFormBase.BackFontSize(g);
                        }
                    }
                    else if ((this.page_ == 3)) {
                        if (MyFormBase.Jp()) {
                            g.DrawString(CLERKALL_TOPNAME[3][0], 57, 
                                y);
                            g.DrawString(CLERKALL_TOPNAME[3][1], 91, 
                                y);
                            g.DrawString(CLERKALL_TOPNAME[3][2], 160, 
                                y);
                        }
                        else if ((Language.GetLanguageCode() == "en-US")) {
                            textOffY = 1;
                            MyFormBase.PushFontSize(g, 10);
                            g.DrawString(CLERKALL_TOPNAME[3][0], 55, 
                                y + textOffY);
                            g.DrawString(CLERKALL_TOPNAME[3][1], 88, 
                                y + textOffY);
                            g.DrawString(CLERKALL_TOPNAME[3][2], 145, 
                                y + textOffY);
                            MyFormBase.BackFontSize(g);
                        }
                        else {
                            MyFormBase.PushFontSize(g, 10);
                            g.DrawString(CLERKALL_TOPNAME[3][0], 55, 
                                y + textOffY);
                            g.DrawString(CLERKALL_TOPNAME[3][1], 113, 
                                y + textOffY, 2);
                            g.DrawString(CLERKALL_TOPNAME[3][2], 185, 
                                y + textOffY, 4);
                            MyFormBase.BackFontSize(g);
                        }
                    }
                    // Rows start at index scrollValue_ and stop after 8 rows or at the end of the
                    // list, each row 16 pixels tall from y 85. With scrollValue_ 5 and 20 clerks,
                    // indices 5..12 fill rows 0..7.
                    int x = 24;
                    y = 85;
                    for (int clerkIndex = this.scrollValue_; (clerkIndex < ((Vector<object>)(this.p_data.clerks)).Size()); clerkIndex = (clerkIndex + 1)) {
                        int row = (clerkIndex - this.scrollValue_);
                        if ((row >= 8)) {
                            break;
                        }
                        int rowY = (y + (16 * row));
                        // select_ holds an absolute clerk index, not a row number, so the
                        // highlight moves with scrolling and vanishes once the selected clerk
                        // scrolls out of view.
                        if ((this.select_ == clerkIndex)) {
                            g.SetColor(SC_WINDOW_SELECT);
                            g.FillRect(x, rowY, 190, 16);
                        }
                        // Each row's touch tag ORs the absolute clerk index into 131072 (bit 17).
                        // Row 7 of a list scrolled by 5 therefore carries 131072 | 12.
                        surface.GameView.AddTouch(g, 11, x, rowY, 190, 16, (131072 | clerkIndex));
                        data.ClerkData clerkData = this.apdat_.clerkData_[((JInteger)(((Vector<object>)(this.p_data.clerks)).ElementAt(clerkIndex))).IntValue()];
                        // A 16x16 clip window at x + 3 shows only part of the clerk figure,
                        // anchored at x + 11 and rowY + 29, as a small portrait.
                        g.ClipRect((x + 3), rowY, 16, 16, true);
                        game.HumanManager.Draw_clerk(g, tempDisp_human, (x + 11), ((rowY + 27) + 2)
                                , clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
                        g.PopClip();
                        // disp_v holds per-clerk display values: page 0 prints entries 2 and 3,
                        // and page 1 prints entries 0 and 1.
                        int[] disp_v = clerkData.disp_v;
                        if ((this.page_ == 0)) {
                            g.SetColor(SC_WINDOW_BLACK);
                            if (MyFormBase.Jp()) {
                                g.DrawString(clerkData.name_, x + 25,
                                            rowY + 2);
                                this.apdat_.DrawNumImage(g, 6, ((long)(disp_v[2])), (x + 121)
                                        , (rowY + 4), 0, 4);
                                this.apdat_.DrawNumImage(g, 6, ((long)(disp_v[3])), (x + 173)
                                        , (rowY + 4), 0, 4);
                            }
                            else {
                                textOffY = 1;
                                MyFormBase.PushFontSize(g, 10);
                                g.DrawString(clerkData.name_, x + 25, rowY + 2 
                                                + textOffY);
                                MyFormBase.BackFontSize(g);
                                // The non-Japanese layout shifts the number columns right to match
                                // its captions: by 10 and 8 here, and by 12 and 16 on page 1.
                                this.apdat_.DrawNumImage(g, 6, ((long)(disp_v[2])), ((x + 121) 
                                                + 10), (rowY + 4), 0, 4);
                                this.apdat_.DrawNumImage(g, 6, ((long)(disp_v[3])), ((x + 173) 
                                                + 8), (rowY + 4), 0, 4);
                            }
                        }
                        else if ((this.page_ == 1)) {
                            if (MyFormBase.Jp()) {
                                this.apdat_.DrawNumImage(g, 6, ((long)(disp_v[0])), (x + 49)
                                        , (rowY + 4), 0, 4);
                                this.apdat_.DrawNumImage(g, 6, ((long)(disp_v[1])), (x + 92)
                                        , (rowY + 4), 0, 4);
                                // Salary is drawn with grouping commas at x 195, with a seb[6]
                                // sprite placed at the same point.
                                this.apdat_.DrawNumImageComma(g, 6, clerkData.salary_, 195, 
                                    (rowY + 4), 0, 0, 4);
                                this.apdat_.DrawSeb(g, 195, (rowY + 4), this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 12);
                            }
                            else {
                                this.apdat_.DrawNumImage(g, 6, ((long)(disp_v[0])), ((x + 49) 
                                                + 12), (rowY + 4), 0, 4);
                                this.apdat_.DrawNumImage(g, 6, ((long)(disp_v[1])), ((x + 92) 
                                                + 16), (rowY + 4), 0, 4);
                                if (MyFormBase.Jp()) {
                                    this.apdat_.DrawNumImageComma(g, 6, clerkData.salary_, 197, (rowY + 4), 0, 0, 4);
                                    this.apdat_.DrawSeb(g, 197, (rowY + 4), this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 12);
                                }
                                else {
                                    // Non-Japanese text draws the salary through DrawMoney_en at x
                                    // 205 instead of the comma-and-sprite pair.
                                    this.apdat_.DrawMoney_en(g, 6, ((long)(clerkData.salary_)), 205, (rowY + 4), 0, 0, 4);
                                }
                            }
                        }
                        else if ((this.page_ == 2)) {
                            // Months worked is the number of set bits among the low 12 bits of
                            // goWorkMonthNum_, so 0b101 gives 2. Higher bits are ignored.
                            int workMonths = 0;
                            for (int i2 = 0; (i2 < 12); i2 = (i2 + 1)) {
                                if (BitUtil.Check(clerkData.goWorkMonthNum_, (1 << i2))) {
                                    workMonths++;
                                }
                            }
                            this.apdat_.DrawNumImage(g, 6, ((long)(workMonths)), (x + 52)
                                    , (rowY + 4), 0, 4);
                            g.SetColor(SC_WINDOW_BLACK);
                            if (MyFormBase.Jp()) {
                                g.DrawString("ヵ月", x + 52, rowY + 3);
                            }
                            else {
                                g.DrawString("ヵ月", x + 52 + 6
                                        , rowY + 3);
                            }
                            if (MyFormBase.Jp()) {
                                // Total salary uses the same two layouts as the monthly salary on
                                // page 1, at x 195 or 203.
                                this.apdat_.DrawNumImageComma(g, 6, clerkData.totalSalary_, 
                                    195, (rowY + 4), 0, 0, 4);
                                this.apdat_.DrawSeb(g, 195, (rowY + 4), this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 12);
                            }
                            else {
                                this.apdat_.DrawMoney_en(g, 6, ((long)(clerkData.totalSalary_)), 203, (rowY + 4), 0, 0, 4);
                            }
                        }
                        else if ((this.page_ == 3)) {
                            // Page 3 shows the level for the clerk's current job (job_lv_ indexed
                            // by job_id_), then lvUp_num_.
                            this.apdat_.DrawNumImage(g, 6, ((long)(clerkData.job_lv_[clerkData.job_id_])), (x + 48)
                                    , (rowY + 4), 0, 4);
                            this.apdat_.DrawNumImage(g, 6, ((long)(clerkData.lvUp_num_)), (x + 90)
                                    , (rowY + 4), 0, 4);
                            g.SetColor(SC_WINDOW_BLACK);
                            // A nowStoreIndex of -1 gets the fixed label. Any other value is shown
                            // one-based, so index 0 prints as store 1.
                            if ((clerkData.nowStoreIndex != -1)) {
                                g.DrawString(MyFormBase.LT("<0>号店", ((long)(((clerkData.nowStoreIndex + 1))))),
                                            x + 148, rowY + 3, 2);
                            }
                            else {
                                g.DrawString("控室", x + 148, rowY + 3, 
                                    2);
                            }
                        }
                    }
                    // The roster's scroll bar tracks scrollValue_ against the last clerk index,
                    // with 8 visible rows.
                    this.apdat_.DrawVerticalScroll2(g, 222, 81, 4, 136, this.scrollValue_, (((Vector<object>)(this.p_data.clerks)).Size() - 1), 8);
                }
                else if ((this.type_ == TYPE_STORE_POPULAR)) {
                    // Popular-dish bars for the store at nowStore_index, drawn inside the same
                    // frame as the store-information pages.
                    this.apdat_.DrawWindow(g, 221, 176, 0, "店舗情報");
                    this.apdat_.DrawBox(g, 16, 67, 223, 188);
                    this.Draw_storePopularBar(g, this.nowStore_index);
                    surface.GameView.AddTouch(2, TouchOption.Create(2));
                }
                else if ((this.type_ == TYPE_NEWGAME)) {
                    // New-game dialog with three cursor rows in select_: 0 is the store name, 1
                    // the starting menu set and 2 the start button. Touch tags 131072, 131073 and
                    // 131074 belong to those rows in that order.
                    this.apdat_.DrawWindow(g, 221, 159, 0, "新規開店");
                    this.apdat_.DrawBox(g, 18, 76, 226, 103);
                    this.apdat_.DrawBox(g, 18, 105, 226, 179);
                    int itemY;
                    int y = 74;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("開店の準備", 120, y, 2);
                    // Decorative sprites beside the heading are clipped to an 18-pixel band from y
                    // 70. The non-Japanese layout spreads them 18 pixels further apart on each
                    // side.
                    g.ClipRect(0, 70, 240, 18, true);
                    if (MyFormBase.Jp()) {
                        this.apdat_.DrawSeb(g, 185, (y + 23), this.apdat_.resCom_.seb[33], this.apdat_.resCom_.img[200], 0);
                        this.apdat_.DrawSeb(g, 56, (y + 23), this.apdat_.resCom_.seb[62], this.apdat_.resCom_.img[199], 1);
                    }
                    else {
                        int num20 = 18;
                        this.apdat_.DrawSeb(g, (185 + num20), (y + 23), this.apdat_.resCom_.seb[33], this.apdat_.resCom_.img[200], 0);
                        this.apdat_.DrawSeb(g, (56 - num20), (y + 23), this.apdat_.resCom_.seb[62], this.apdat_.resCom_.img[199], 1);
                    }
                    g.PopClip();
                    y = 96;
                    // The name-row highlight is wider in the non-Japanese layout (100 from x 112
                    // instead of 90 from 117). The touch region is built separately, from a 106x17
                    // base plus the DLGSEL_TRECT[0] adjustments.
                    if ((this.select_ == 0)) {
                        g.SetColor(SC_WINDOW_SELECT);
                        if (MyFormBase.Jp()) {
                            g.FillRect(117, (y - 2), 90, 17);
                        }
                        else {
                            g.FillRect(112, (y - 2), 100, 17);
                        }
                    }
                    surface.GameView.AddTouch(g, 11, (117 
                                    + DLGSEL_TRECT[0][0]), ((y - 2) 
                                    + DLGSEL_TRECT[0][1]), (106 + DLGSEL_TRECT[0][2]), (17 + DLGSEL_TRECT[0][3]), 131072);
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("お店の名前", 28, y);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(this.apdat_.frmTitle_.newGameName_, 162, y, 2);
                    y = 122;
                    g.SetColor(SC_WINDOW_BLUE);
                    if (MyFormBase.Jp()) {
                        g.DrawString("最初のﾒﾆｭｰ", 28, y);
                    }
                    else {
                        MyFormBase.PushFontSize(g, 11);
                        g.DrawString("最初のﾒﾆｭｰ", 28, y);
                        MyFormBase.BackFontSize(g);
                    }
                    // Paging arrows for the starting menu set, with widened touch margins. They
                    // sit at x 111 and 212, either side of the value centred at 162.
                    surface.GameView.AddTouch(g, 18, 111, 
                        (y + 4), this.apdat_.resCom_.seb[28], 3, 16, 
                        TouchOption.Create().Margin(30, 5, 20, 20));
                    surface.GameView.AddTouch(g, 18, 212, 
                        (y + 4), this.apdat_.resCom_.seb[28], 0, 18, 
                        TouchOption.Create().Margin(5, 20, 20, 20));
                    if ((this.select_ == 1)) {
                        g.SetColor(SC_WINDOW_SELECT);
                        g.FillRect(129, (y - 2), 66, 17);
                    }
                    // The menu-set touch rectangle reaches 5 pixels above the highlight and is 27
                    // pixels tall, against the 17-pixel highlight.
                    surface.GameView.AddTouch(g, 27, 119, 
                        ((y - 2) - 5), 86, 27, 131073);
                    g.SetColor(SC_WINDOW_BLACK);
                    // initMenuSelect_ indexes NEWGAME_BFORM_STR for the set's name and also
                    // selects the flag bit below, so the same value has to be valid for both.
                    g.DrawString(this.NEWGAME_BFORM_STR[this.p_data.initMenuSelect_], 162, y, 2);
                    y = 141;
                    int menuCount = 0;
                    // Lists up to three dishes whose flag_ has bit 1 + initMenuSelect_ set, in
                    // menu_ order and 16 pixels apart from y 141. For initMenuSelect_ 0 the mask
                    // is 1 << 1 = 2; for set 2 it is 8. Matching dishes past the third are not
                    // shown.
                    for (int i4 = 0; (i4 < this.apdat_.menu_.Length); i4 = (i4 + 1)) {
                        if (BitUtil.Check(this.apdat_.menu_[i4].flag_, (1 << (1 + this.p_data.initMenuSelect_)))) {
                            data.Menu menu3 = this.apdat_.menu_[i4];
                            itemY = (y + (16 * menuCount));
                            if (MyFormBase.Jp()) {
                                g.DrawImage(this.apdat_.resCom_.img[112], 81
                                    , itemY, ((menu3.icon_ % 15) 
                                                * 16), ((menu3.icon_ / 15) 
                                                * 16), 16, 16);
                                g.SetColor(SC_WINDOW_BLUE);
                                g.DrawString(menu3.name_, 99, itemY);
                            }
                            else {
                                int iconX = 77;
                                g.DrawImage(this.apdat_.resCom_.img[112], iconX
                                    , itemY, ((menu3.icon_ % 15) 
                                                * 16), ((menu3.icon_ / 15) 
                                                * 16), 16, 16);
                                g.SetColor(SC_WINDOW_BLUE);
                                g.DrawString(menu3.name_, iconX + 18, itemY);
                            }
                            menuCount++;
                            if ((menuCount >= 3)) {
                                break;
                            }
                        }
                    }
                    // The start button's highlight is sized to its text: width + 16 pixels,
                    // centred on 120.
                    y = 196;
                    bool selected = false;
                    if ((this.select_ == 2)) {
                        selected = true;
                    }
                    itemY = (y - 2);
                    string text1 = "ゲーム開始";
                    int width = g.GetFont(null).StringWidth(text1);
                    if (selected) {
                        g.SetColor(SC_WINDOW_SELECT);
                        g.FillRect(120 - (width + 16) / 2
                            , itemY, width + 16, 16);
                    }
                    // The touch area is enlarged by 40 pixels in width and 30 in height. For text
                    // 60 pixels wide the highlight spans x 82..158 at y 194, and the touch
                    // rectangle starts at x 82 + 6 - 20 = 68, y 194 - 3 - 15 = 176, and measures
                    // 116 by 46.
                    int centerPadSizeWidth = 40;
                    int centerPadSizeHeight = 30;
                    surface.GameView.AddTouch(g, 11, (((120 - ((width + 16) / 2)) 
                                    + 6) - (centerPadSizeWidth / 2)), ((itemY - 3) - (centerPadSizeHeight / 2)), 
                        (width + (16 + centerPadSizeWidth)), (16 + centerPadSizeHeight), 131074);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(text1, 120, itemY + 2, 
                        2);
                    // The cursor sprite seb[30] follows select_, with a fixed x for each row (211,
                    // 200, 159) at that row's y plus 6.
                    if ((this.select_ == 0)) {
                        y = 96;
                        this.apdat_.resCom_.seb[30].Draw(g, 211f, y + 6, this.apdat_.resCom_.img, -1);
                    }
                    else if ((this.select_ == 1)) {
                        y = 122;
                        this.apdat_.resCom_.seb[30].Draw(g, 200f, y + 6, this.apdat_.resCom_.img, -1);
                    }
                    else if ((this.select_ == 2)) {
                        y = 196;
                        this.apdat_.resCom_.seb[30].Draw(g, 159f, y + 6, this.apdat_.resCom_.img, -1);
                    }
                }
                else if ((this.type_ == TYPE_MENUPROVIDE_MAIN)) {
                    // Menu-tasting event: clerkData_index and menu_index pick the clerk and the
                    // dish. frame_ drives every stage below, compared against
                    // anime_menuProvide_fuki and anime_menuProvide.
                    data.ClerkData cdata4 = this.apdat_.clerkData_[this.clerkData_index];
                    data.Menu menu4 = this.apdat_.menu_[this.menu_index];
                    this.apdat_.DrawWindow(g, 222, 169, 0, "イベント");
                    this.apdat_.DrawBox(g, 15, 141, 224, 187);
                    int y = 71;
                    g.DrawImage(this.apdat_.resCom_.img[130], 30
                        , y);
                    game.HumanManager.Draw_clerk(g, tempDisp_human, 120, (y + 71), cdata4.id_, 13, 2, cdata4.jobInfo_, false, cdata4.job_);
                    int iconY = (y + 71);
                    // Balloon stages: from fuki[0] to fuki[1] it shows MENUPROVIDE_MEM[0], and
                    // from fuki[2] it shows a result message; between fuki[1] and fuki[2] no
                    // balloon is drawn. Each balloon is two seb[23] end caps around a 60-pixel
                    // middle strip cut from img[37].
                    if ((this.frame_ >= anime_menuProvide_fuki[0])) {
                        int balloonW = 60;
                        y = 87;
                        if ((this.frame_ < anime_menuProvide_fuki[1])) {
                            this.apdat_.DrawSeb(g, ((120 - (balloonW / 2)) 
                                            - 6), y, this.apdat_.resCom_.seb[23], this.apdat_.resCom_.img[37], 0);
                            this.apdat_.DrawSeb(g, (120 + (balloonW / 2)), y, this.apdat_.resCom_.seb[23], this.apdat_.resCom_.img[37], 1);
                            // The middle strip is copied from source x 36 - 30 = 6, 60 pixels wide
                            // and 21 tall, so it is centred on x 36 of the source image.
                            g.DrawImage(this.apdat_.resCom_.img[37], 120 - balloonW / 2, y, (36 - (balloonW / 2)), 0, balloonW, 21);
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString(MyFormBase.LT(data.Menu.MENUPROVIDE_MEM[0]), 120, y + 3, 2);
                        }
                        else if ((this.frame_ >= anime_menuProvide_fuki[2])) {
                            this.apdat_.DrawSeb(g, ((120 - (balloonW / 2)) 
                                            - 6), y, this.apdat_.resCom_.seb[23], this.apdat_.resCom_.img[37], 0);
                            this.apdat_.DrawSeb(g, (120 + (balloonW / 2)), y, this.apdat_.resCom_.seb[23], this.apdat_.resCom_.img[37], 1);
                            g.DrawImage(this.apdat_.resCom_.img[37], 120 - balloonW / 2, y, (36 - (balloonW / 2)), 0, balloonW, 21);
                            g.SetColor(SC_WINDOW_BLACK);
                            // The result message follows the gain in MENUPROVIDE_UPPARAM[2]: 0 or
                            // less uses entry 1, 1 to 4 uses entry 2, and 5 or more uses entry 3.
                            // A gain of 3 picks entry 2.
                            int memIndex = 1;
                            if (((data.Menu.MENUPROVIDE_UPPARAM[2] > 0) 
                                        && (data.Menu.MENUPROVIDE_UPPARAM[2] < 5))) {
                                memIndex = 2;
                            }
                            else if ((data.Menu.MENUPROVIDE_UPPARAM[2] >= 5)) {
                                memIndex = 3;
                            }
                            g.DrawString(MyFormBase.LT(data.Menu.MENUPROVIDE_MEM[memIndex]), 120, y + 3, 2);
                        }
                    }
                    // Dish icon stages: nothing before frame 10. Frames 10 to 49 pass frame_ - 10
                    // to RateConvert with the ranges 0..30 and 93..135 to place the icon. Frames
                    // 50 to 61 play a sprite effect, and after that neither is drawn.
                    if ((this.frame_ < 10)) {
                    }
                    else if ((this.frame_ < 50)) {
                        int x1 = (this.frame_ - 10);
                        iconY = game.GameUtil.RateConvert(x1, 0, 30, 93, 135, true);
                        g.DrawImage(this.apdat_.resCom_.img[112], 112, 
                            iconY - 16, ((menu4.icon_ 
                                        % 15) 
                                        * 16), ((menu4.icon_ 
                                        / 15) 
                                        * 16), 16, 16);
                    }
                    else if ((this.frame_ < 62)) {
                        // The effect frame is ((frame_ - 50) % 12) / 4, which gives 0, 1 and 2 for
                        // four frames each; frame 55 gives 5 / 4 = 1.
                        int num32 = (this.frame_ - 50);
                        int num33 = (num32 % 12);
                        int i5 = (num33 / 4);
                        this.apdat_.DrawSeb(g, 120, 127, this.apdat_.resCom_.seb[66], this.apdat_.resCom_.img[84], i5);
                    }
                    y = 170;
                    g.SetColor(SC_WINDOW_BLACK);
                    // The text line shows the intro before anime_menuProvide[0] and the result
                    // from anime_menuProvide[1]. Between those two frames it stays empty.
                    if ((this.frame_ < anime_menuProvide[0])) {
                        g.DrawString(MyFormBase.LT("<0>を", menu4.name_), 120, y + -8
                                , 2);
                        g.DrawString("ごちそうしたところ…。", 120, y + 8, 
                            2);
                    }
                    else if ((this.frame_ >= anime_menuProvide[1])) {
                        // MENUPROVIDE_UPPARAM[0] indexes these four stat labels and
                        // MENUPROVIDE_UPPARAM[2] is the amount. A positive amount prints the gain
                        // message; any other value prints the fixed no-effect text.
                        string[] strArray1 = new string[4];
                        strArray1[0] = "EXP";
                        strArray1[1] = "魅力";
                        strArray1[2] = "速度";
                        strArray1[3] = "調理";
                        if ((data.Menu.MENUPROVIDE_UPPARAM[2] > 0)) {
                            if (MyFormBase.Jp()) {
                                g.DrawString2(MyFormBase.LT("<co=0064FF><0></co>が<1>ｱｯﾌﾟしました。", 
                                        (strArray1[data.Menu.MENUPROVIDE_UPPARAM[0]] + ("\t" + 
                                        data.Menu.MENUPROVIDE_UPPARAM[2]))), 120, 
                                    y, 2);
                            }
                            else {
                                // Non-Japanese text is split into two pieces that are centred
                                // together. The first piece is measured without its colour tags by
                                // subtracting the width of the bare tag pair. With 40 visible
                                // pixels for t1 and 80 for t2, num37 is 126, so t1 starts at 57
                                // (anchor 1) and t2 ends at 183 (anchor 4).
                                string t1 = MyFormBase.LT("<co=0064FF><0></co>", strArray1[data.Menu.MENUPROVIDE_UPPARAM[0]]);
                                string t2 = MyFormBase.LT("が<0>ｱｯﾌﾟしました。", ((long)(data.Menu.MENUPROVIDE_UPPARAM[2])));
                                int num35 = (font1.StringWidth(t1) - font1.StringWidth("<co=0064FF></co>"));
                                int num36 = font1.StringWidth(t2);
                                int num37 = ((num35 + 6) 
                                            + num36);
                                g.DrawString2(t1, 120 - num37 / 2
                                        , y, 1);
                                g.SetColor(SC_WINDOW_BLACK);
                                g.DrawString2(t2, 120 + num37 / 2
                                        , y, 4);
                            }
                        }
                        else {
                            g.DrawString2("効果はありませんでした…。", 120, 
                                y, 2);
                        }
                    }
                    // flag2 is passed to both state arguments of Draw_btmMsg and turns true once
                    // frame_ reaches the last value in anime_menuProvide.
                    y = 202;
                    bool flag2 = false;
                    if ((this.frame_ >= anime_menuProvide[(anime_menuProvide.Length - 1)])) {
                        flag2 = true;
                    }
                    this.Draw_btmMsg(g, "了解", (y - 2), flag2, flag2);
                    this.apdat_.DrawEffectSubWin(g);
                }
                else if (((this.type_ == TYPE_MENU_EXPLAIN) 
                            || (this.type_ == TYPE_FOOD_EXPLAIN))) {
                    // Shared layout for a dish or a food: value1_ indexes menu_ or food_ depending
                    // on type_. The icon-and-name heading is centred the same way as the recipe
                    // heading.
                    this.apdat_.DrawWindow(g, 222, 140, 0, "説明");
                    this.apdat_.DrawBox(g, 12, 87, 228, 172);
                    int num38 = 0;
                    int y = 81;
                    if ((this.type_ == TYPE_MENU_EXPLAIN)) {
                        data.Menu menu5 = this.apdat_.menu_[this.value1_];
                        string text2 = menu5.name_;
                        int num40 = (18 + font1.StringWidth(text2));
                        g.DrawImage(this.apdat_.resCom_.img[112], 120 - num40 / 2
                            , y, ((menu5.icon_ % 15) 
                                        * 16), ((menu5.icon_ / 15) 
                                        * 16), 16, 16);
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(text2
                            , 120 - num40 / 2 + 16 + 2
                            , y + 2);
                    }
                    else {
                        // Food icons come from img[111], the same sheet the recipe card uses for
                        // its ingredient rows.
                        data.Food food3 = this.apdat_.food_[this.value1_];
                        string text3 = food3.name_;
                        int num41 = (18 + font1.StringWidth(text3));
                        g.DrawImage(this.apdat_.resCom_.img[111], 120 - num41 / 2
                            , y, ((food3.icon_ % 15) 
                                        * 16), ((food3.icon_ / 15) 
                                        * 16), 16, 16);
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(text3
                            , 120 - num41 / 2 + 16 + 2
                            , y + 2);
                    }
                    // The same clerk pair as on the store summary flanks the heading, here in a
                    // 23-pixel clip band and always at x 36 and 204.
                    data.ClerkData cdata5 = this.apdat_.clerkData_[((JInteger)(((Vector<object>)(this.p_data.clerks)).ElementAt(this.p_data.subWin_topClerkId))).IntValue()];
                    data.ClerkData cdata6 = this.apdat_.clerkData_[((JInteger)(((Vector<object>)(this.p_data.clerks)).ElementAt((this.p_data.subWin_topClerkId + 1))))
                     .IntValue()];
                    g.ClipRect(0, y - 5, 240, 23, true);
                    game.HumanManager.Draw_clerk(g, tempDisp_human, 36, (y + 26), cdata5.id_, 13, 1, cdata5.jobInfo_, false, cdata5.job_);
                    game.HumanManager.Draw_clerk(g, tempDisp_human, 204, (y + 26), cdata6.id_, 13, 2, cdata6.jobInfo_, false, cdata6.job_);
                    g.PopClip();
                    // The explanation text in textLay_ is placed at ENEXPLAIN_POS, offset 2 right
                    // and 4 down. num38 is set to that x just before use.
                    num38 = ENEXPLAIN_POS[0];
                    y = ENEXPLAIN_POS[1];
                    this.textLay_.Draw(g, num38 + 2
                        , y + 4);
                    // The confirm button sits at y 185 and is passed true for both state
                    // arguments.
                    this.Draw_btmMsg(g, "確認", 185, true, true);
                }
            }
        }
    }
}
