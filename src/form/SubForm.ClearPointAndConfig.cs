/*
 * Draws and runs several SubForm screens: a per-store popularity chart by customer generation,
 * short guest descriptions, the clear-point results sequence, and the settings window.
 * Update_clearPoint and Draw_clearPoint share the fields clearPoint_mode, clearPoint_cnt,
 * clearPoint_index, clearPoint_score and frame_. The update side advances a small state machine
 * once per frame, and the draw side only reads that state to decide what text and icons to show.
 * ChGenePopularOver50 refreshes the generation ratings in data.Store.generation_eva, which
 * Draw_storePopularBar then reads. It records each generation that has crossed 50 in a bit flag
 * and pushes a popularity SubForm for the first newly crossed generation it finds.
 */
namespace form {
    using game;
    using kairo.unity.ui;
    using kairo.unity.util;
    using java.lang;
    using java.util;
    using main;
    using data;
    using surface;
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Reads the store at nowStore_index and two clerks from p_data.clerks, at
        /// subWin_topClerkId and subWin_topClerkId + 1. The clerk list therefore needs at least two
        /// entries from that index on. The header, clerk portraits, six rating rows and legend are
        /// drawn at fixed coordinates on a 240-pixel-wide layout centred on x = 120.
        /// </summary>
        public void Draw_storePopularBar(Graphics g, int nowStore_index) 
        {
            int ret_y, x, y, eva_offset;

            Store store = p_data.now_store[nowStore_index];

            eva_offset = 64;

            g.SetColor(form.MyFormBase.SC_WINDOW_BLACK);
            if (form.MyFormBase.Jp())
            {
                // The store number is shown 1-based, so index 0 appears as 1. The number and name
                // are passed tab-separated to fill the two placeholders.
                g.DrawString(form.MyFormBase.LT(("<0>号店 <1>"), ((nowStore_index + 1) + "\t" + store.name_)), 120, eva_offset, Graphics.HCENTER);
            } else
            {
                // The non-Japanese branch draws the same header at font size 10, shifted down one
                // pixel. It restores the font right after, so later text is unaffected.
                form.MyFormBase.PushFontSize(g, 10);
                g.DrawString(form.MyFormBase.LT(("<0>号店 <1>"), ((nowStore_index + 1) + "\t" + store.name_)), 120,  eva_offset + 1, Graphics.HCENTER);
                form.MyFormBase.BackFontSize(g);
            }
            
            data.ClerkData clerk1 = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId)).IntValue()];
            data.ClerkData clerk2 = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId+1)).IntValue()];
            // The clip keeps the clerk sprites, drawn at eva_offset + 26, inside a 20-pixel band
            // starting at eva_offset - 5. The PopClip after the two draws must stay paired with
            // this call.
            g.ClipRect(0, eva_offset - 5, 240, 20);
            if (form.MyFormBase.Jp())
            {
                // The Japanese layout places the two clerks at x 42 and 198. The other layout
                // spreads them to 36 and 204, which leaves more room for the wider header.
                game.HumanManager.Draw_clerk(g, tempDisp_human, 42, eva_offset + 26, clerk1.id_, 13, 1, clerk1.jobInfo_, false, clerk1.job_);
                game.HumanManager.Draw_clerk(g, tempDisp_human, 198, eva_offset + 26, clerk2.id_, 13, 2, clerk2.jobInfo_, false, clerk2.job_);
            } else
            {
                game.HumanManager.Draw_clerk(g, tempDisp_human, 36, eva_offset + 26, clerk1.id_, 13, 1, clerk1.jobInfo_, false, clerk1.job_);
                game.HumanManager.Draw_clerk(g, tempDisp_human, 204, eva_offset + 26, clerk2.id_, 13, 2, clerk2.jobInfo_, false, clerk2.job_);
            }
            g.PopClip();

            eva_offset = 82;
            g.SetColor(form.MyFormBase.SC_WINDOW_BLUE);
            g.DrawString(("お客さんの人気"), 120, eva_offset, Graphics.HCENTER);

            // -- 単純に家族の評価を表示する

            ret_y = 95;
            int i;
            // Draws one row per generation, 17 pixels apart starting at y 96. Both
            // data.Generation.NAME and data.Store.generation_eva must have at least six entries.
            for (i = 0; i < 6; i++)
            {
                y = ret_y + 1 + (i * 17);
                x = 22;
                // The row icon is picked by the generation index i, as the last argument to
                // DrawSeb.
                apdat_.DrawSeb(g, x, y, apdat_.resCom_.seb[63], apdat_.resCom_.img[77], i);
                g.SetColor(Graphics.GetColorOfRGB(221, 190, 195));
                g.DrawLine(x, y + 16, x + 194, y + 16, 1);

                x += 17;
                g.SetColor(form.MyFormBase.SC_WINDOW_BLACK);
                if (form.MyFormBase.Jp())
                {
                    g.DrawString(data.Generation.NAME[i], x, y + 2);
                } else
                {
                    form.MyFormBase.PushFontSize(g, 10);
                    g.DrawString(data.Generation.NAME[i], x, y + 2);
                    form.MyFormBase.BackFontSize(g);
                }

                x += 41;
                Draw_heart(g, x, y + 1, 2);
                Draw_heart(g, x + 4, y + 1 + 7, 2, false);
                x += 14;

                g.SetColor(Graphics.GetColorOfRGB(104, 23, 40));
                // The outline is 91 wide and the interior fill is 90 wide. That is why both
                // ratings are requested from RateConvert in a 0 to 90 range.
                g.DrawRect(x, y + 5, 91, 5);
                g.SetColor(Graphics.GetColorOfRGB(46, 65, 46));
                g.FillRect(x + 1, y + 5 + 1, 90, 4);
                int rate_a = game.GameUtil.RateConvert(data.Store.generation_eva[i][0], 0, 100, 0, 90);
                int rate_b = game.GameUtil.RateConvert(data.Store.generation_eva[i][1], 0, 100, 0, 90);
                // Both coloured segments share the 90-pixel interior, so the second is trimmed to
                // whatever space the first leaves. For example, rate_a 60 and rate_b 45 gives
                // rate_b 30, and the bar ends exactly at 90.
                if (rate_a + rate_b > 90)
                {
                    rate_b = 90 - rate_a;
                }
                g.SetColor(Graphics.GetColorOfRGB(170, 239, 170));
                // The first segment starts at the left edge. The second starts where the first
                // ends, so together they form one stacked bar.
                g.FillRect(x + 1, y + 5 + 1, rate_a, 4);
                g.SetColor(Graphics.GetColorOfRGB(255, 154, 255));
                g.FillRect(x + 1 + rate_a, y + 5 + 1, rate_b, 4);
                x += 119;
                // The number beside the bar is the raw sum of both ratings, not the clamped bar
                // width. It can therefore read above 100 even when the bar is full.
                apdat_.DrawNumImage(g, 6, data.Store.generation_eva[i][0] + data.Store.generation_eva[i][1], x, y + 4, 0, 4);
            }

            x = 21;
            y = ret_y;
            g.SetColor(Graphics.GetColorOfRGB(221, 190, 195));
            // The outer frame spans all six rows (6 × 17 = 102). The vertical line at x + 57
            // divides the name column from the bars.
            g.DrawRect(x, y, 195, 102);
            g.DrawLine(x + 57, y, x + 57, y + 101, 1);

            if (form.MyFormBase.Jp())
            {
                // Two fixed 74-pixel legend boxes, one heart style each, explain the bar colours.
                // The second Draw_heart call passes false, the same variant used for the second
                // heart in each row.
                x = 33;
                y = 202;
                g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                g.DrawRect(x, y, 74, 15);
                g.FillRect(x + 1, y + 1, 18, 14);
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(x + 20 - 1, y + 1, 55, 14);
                Draw_heart(g, x + 5, y + 4, 2);
                g.SetColor(form.MyFormBase.SC_WINDOW_BLACK);
                g.DrawString("地域人口", x + 22, y + 2);

                x = 134;
                y = 202;
                g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                g.DrawRect(x, y, 74, 15);
                g.FillRect(x + 1, y + 1, 18, 14);
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(x + 20 - 1, y + 1, 55, 14);
                Draw_heart(g, x + 5, y + 4, 2, false);
                g.SetColor(form.MyFormBase.SC_WINDOW_BLACK);
                g.DrawString("店舗人気", x + 22, y + 2);
            }else {
                // In the other language the legend boxes are sized to their text: 20 pixels for
                // the heart cell plus the text width plus 4.
                int ext_height = 2;
                form.MyFormBase.PushFontSize(g, 8);
                System.String str1 = ("地域人口");
                System.String str2 = ("店舗人気");
                int width1 = (20 + g.GetFont(null).StringWidth(str1) + 4);
                int width2 = (20 + g.GetFont(null).StringWidth(str2) + 4);
                int rect_width1 = width1;
                int rect_width2 = width2;
                int rect_height = 15;
                // Centres both boxes with a 12-pixel gap between them. For example, with widths 60
                // and 70 the half-span is 71, so the first box starts at 49 and ends at 109, and
                // the second starts at 120 + 71 - 70 = 121.
                int center_start = 120 - ((width1 + width2 + 12) / 2);

                x = center_start;
                y = 202;
                g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                g.DrawRect(x, y, rect_width1, rect_height);
                g.FillRect(x + 1, y + 1, 18, rect_height - 1);
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(x + 20 - 1, y + 1, rect_width1 - 19, rect_height - 1);
                Draw_heart(g, x + 5, y + 4, 2);
                g.SetColor(form.MyFormBase.SC_WINDOW_BLACK);
                // ext_height pushes the smaller 8-point text down two pixels. This keeps it
                // visually centred in the 15-pixel box.
                g.DrawString(str1, x + 22, y + 2 + ext_height);

                x = 120 + ((width1 + width2 + 12) / 2) - width2;
                y = 202;
                g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                g.DrawRect(x, y, rect_width2, rect_height);
                g.FillRect(x + 1, y + 1, 18, rect_height - 1);
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(x + 20 - 1, y + 1, rect_width2 - 19, rect_height - 1);
                Draw_heart(g, x + 5, y + 4, 2, false);
                g.SetColor(form.MyFormBase.SC_WINDOW_BLACK);
                g.DrawString(str2, x + 22, y + 2 + ext_height);
                // Undoes the PushFontSize above. Every push in this method is matched by one
                // BackFontSize.
                form.MyFormBase.BackFontSize(g);
            }
        }

        /// <summary>
        /// Picks the message row from the guest's strongest w_element_ entry and the column from
        /// the guest's generation. For example, generation_ 3 gives column 1, and generation_ 5
        /// gives 2, the clamped maximum.
        /// </summary>
        string GetGuestMessage(data.Guest guest)
        {
            int genno = guest.generation_ / 2;
            if (genno > 2)
            {
                genno = 2;
            }
            int idx_favo = 0;
            int favo = 0;
            // The strict greater-than keeps the first index on ties. If no entry is above zero,
            // idx_favo stays 0.
            for (int i = 0; i < guest.w_element_.Length; i++)
            {
                if (favo < guest.w_element_[i])
                {
                    favo = guest.w_element_[i];
                    idx_favo = i;
                }
            }
            return form.SubForm.GUESTINFO_EVA_MEM[idx_favo][genno];
        }
        string GetGuestEatMem(data.Guest guest)
        {
            // Maps appetite_ from 0 to 100 onto the index range of GUESTINFO_EAT_MEM. The top of
            // the range is Length - 1 so the result stays a valid array index.
            int idx = game.GameUtil.RateConvert(guest.appetite_, 0, 100, 0, form.SubForm.GUESTINFO_EAT_MEM.Length - 1);
            return form.SubForm.GUESTINFO_EAT_MEM[idx];
        }
        string GetGuestFriendMem(data.Guest guest)
        {
            // Uses the same mapping as GetGuestEatMem, applied to friend_ and the friend message
            // table.
            int idx = game.GameUtil.RateConvert(guest.friend_, 0, 100, 0, form.SubForm.GUESTINFO_FRIEND_MEM.Length - 1);
            return form.SubForm.GUESTINFO_FRIEND_MEM[idx];
        }

        /// <summary>
        /// Clears the new_ flag on every furniture set listed in ary1. Entries of -1 are skipped,
        /// because they would not be valid indexes into furnitureSet_.
        /// </summary>
        public void UpdateFSetNewMark()
        {
            for (int i = 0; i < ary1.Size(); i++)
            {
                int idx = ((JInteger)ary1.ElementAt(i)).IntValue();
                if (idx == -1)
                {
                    continue;
                }
                apdat_.furnitureSet_[idx].new_ = false;
            }
        }

        /// <summary>
        /// Each call is one frame of the results sequence. Modes 1, 2, 4 and 5 advance on their own
        /// once clearPoint_cnt reaches CLEARPOINT_ANIMETIME for the mode, while modes 0 and 3 wait
        /// for a tap. Mode 3 loops through 5 and back to 1 once per clear-point category, six in
        /// all. After that, mode 4 (new high score) or mode 6 (finish) follows, and mode 6 ends in
        /// mode 7. CLEARPOINT_ANIMETIME is indexed by every mode this method reaches, including 7.
        /// </summary>
        public void Update_clearPoint()
        {
            // The modulo keeps frame_ from overflowing. At Int32.MaxValue - 1 the next value is
            // MaxValue % MaxValue = 0.
            frame_ = (frame_ + 1) % System.Int32.MaxValue;
            if (clearPoint_cnt < CLEARPOINT_ANIMETIME[clearPoint_mode])
            {
                clearPoint_cnt++;
                // With debug commands enabled, holding key 64 jumps straight to the end of the
                // current mode's timer.
                if (kairo.common.cfg.Config.DEBUG_CMD &&
                    canvas_.CheckKeyState(64))
                {
                    clearPoint_cnt = CLEARPOINT_ANIMETIME[clearPoint_mode];
                }
                // The equality test fires only on the single frame the counter reaches the limit,
                // so mode 3 adds a category's points exactly once. Resetting clearPoint_cnt to 0
                // on each mode change allows the next category to add its own points.
                if (clearPoint_cnt == CLEARPOINT_ANIMETIME[clearPoint_mode])
                {
                    // Each branch adds p_data.clear_point[index][1] for index 0 to 5. Indexes of 6
                    // or more add nothing.
                    if (clearPoint_mode == 3)
                    {
                        if (clearPoint_index == 0)
                        {
                            clearPoint_score += p_data.clear_point[0][1];
                        }
                        else if (clearPoint_index == 1)
                        {
                            clearPoint_score += p_data.clear_point[1][1];
                        }
                        else if (clearPoint_index == 2)
                        {
                            clearPoint_score += p_data.clear_point[2][1];
                        }
                        else if (clearPoint_index == 3)
                        {
                            clearPoint_score += p_data.clear_point[3][1];
                        }
                        else if (clearPoint_index == 4)
                        {
                            clearPoint_score += p_data.clear_point[4][1];
                        }
                        else if (clearPoint_index == 5)
                        {
                            clearPoint_score += p_data.clear_point[5][1];
                        }
                    }
                }
            }
            // This runs in the same frame the counter reaches its limit. Modes that need no tap
            // therefore move on as soon as their animation time is used up.
            if (clearPoint_cnt >= CLEARPOINT_ANIMETIME[clearPoint_mode])
            {
                if (clearPoint_mode == 0)
                {
                    // 1 << 20 is the key bit this method treats as a tap. Mode 0 waits here
                    // indefinitely until it is pressed.
                    if (canvas_.CheckKeyPulse(1 << 20))
                    {   // -- tap
                        clearPoint_cnt = 0;
                        clearPoint_mode = 1;
                    }
                }
                else if (clearPoint_mode == 1)
                {
                    clearPoint_cnt = 0;
                    clearPoint_mode = 2;
                }
                else if (clearPoint_mode == 2)
                {
                    clearPoint_cnt = 0;
                    clearPoint_mode = 3;
                }
                else if (clearPoint_mode == 3)
                {
                    if (canvas_.CheckKeyPulse(1 << 20))
                    {   // -- tap
                        clearPoint_cnt = 0;
                        // Moves on to the next category. After the sixth (index 5) the sequence
                        // leaves the loop: to mode 4 if the running score beats the stored high
                        // score, otherwise straight to mode 6.
                        clearPoint_index++;
                        clearPoint_mode = 5;
                        if (clearPoint_index < 6)
                        {
                            clearPoint_mode = 5;
                        }
                        else if (clearPoint_score > clearPoint_highScore)
                        {
                            clearPoint_mode = 4;
                        }
                        else
                        {
                            clearPoint_mode = 6;
                        }
                    }
                }
                else if (clearPoint_mode == 4)
                {
                    clearPoint_cnt = 0;
                    clearPoint_mode = 6;
                }
                else if (clearPoint_mode == 5)
                {
                    clearPoint_cnt = 0;
                    clearPoint_mode = 1;
                }
                else if (clearPoint_mode == 6)
                {
                    // The finish runs only once, because mode 7 is set below and this method has
                    // no branch for 7. It pops this form, switches BGM and fires event 22 before
                    // reporting the result.
                    formMan_.Pop();
                    apdat_.PlayBgm(1);
                    apdat_.ExecEvent(22, null, null);
                    if (clearPoint_score > clearPoint_highScore)
                    {
                        // Chooses the trophy level stored in sysSave_.ints[10], tested from the
                        // highest threshold down. For example, a score of 80000 fails the 100000
                        // test and passes 75000, so it stores 3. Anything under 50000 that still
                        // beats the old high score stores 1.
                        if (clearPoint_score >= 100000)
                        {
                            apdat_.sysSave_.ints[10] = 4;
                        }   // -- プラチナカップ
                        else if (clearPoint_score >= 75000)
                        {
                            apdat_.sysSave_.ints[10] = 3;
                        }   // -- ゴールドカップ
                        else if (clearPoint_score >= 50000)
                        {
                            apdat_.sysSave_.ints[10] = 2;
                        }   // -- シルバーカップ
                        else
                        {
                            apdat_.sysSave_.ints[10] = 1;
                        }   // -- ブロンズカップ
                        // The event text is the comma-separated score and the trophy name,
                        // tab-separated. TROPHY_NAME is indexed by the level just stored, so it
                        // needs entries up to 4.
                        apdat_.ExecEvent(20, main.AppData.CommaSeparate(clearPoint_score)+"\t" + form.MyFormBase.LT(TROPHY_NAME[apdat_.sysSave_.ints[10]]));
                        // The new high score goes into lngs[0], together with strs[0] copied from
                        // the current save into the system save.
                        apdat_.sysSave_.lngs[0] = clearPoint_score;
                        apdat_.sysSave_.strs[0] = apdat_.save_.strs[0];
                    }
                    else
                    {
                        apdat_.ExecEvent(21, main.AppData.CommaSeparate(clearPoint_score));
                    }
                    clearPoint_cnt = 0;
                    clearPoint_mode = 7;
                    // Mode 7 is set before saving, so a failed SaveSystem is only logged and the
                    // sequence still counts as finished.
                    try {
                        apdat_.SaveSystem();
                    }catch(System.Exception e){
                        kairo.unity.util.Log.Info(e);
                    }
                }
            }
        }

        /// <summary>
        /// Draws from the state that Update_clearPoint leaves, and changes none of it. Most text
        /// appears only once clearPoint_cnt reaches 15, and a second line appears at the midpoint
        /// between 15 and the mode's animation time.
        /// </summary>
        public void Draw_clearPoint(Graphics g)
        {
            Font f = g.GetFont(null);
            int x, y;

            apdat_.DrawWindow(g, 222, 155, 0, ("ｸﾘｱﾎﾟｲﾝﾄ発表"));
            apdat_.DrawBox(g, 17, 81, 224, 177);

            y = 105;
            g.DrawImage(apdat_.resCom_.img[130], 30, y);
            apdat_.DrawBox(g, 21, 97, 218, 149, -12);

            y = 181;
            if (clearPoint_mode == 4)
            {
                int rank_eye = 0;
                // The multiplication binds tighter than the comparison, so this tests (frame_ % 6)
                // * 2 < 6. That holds for remainders 0, 1 and 2, so the eyes alternate every three
                // frames while mode 4 is shown.
                if (frame_ % 6 * 2 < 6)
                {
                    rank_eye = 1;
                }
                apdat_.DrawSeb(g, 190, y, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], rank_eye + 3);
                apdat_.DrawSeb(g, 51, y, apdat_.resCom_.seb[62], apdat_.resCom_.img[199], rank_eye + 3);
            }
            else
            {
                apdat_.DrawSeb(g, 190, y, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], 0);
                apdat_.DrawSeb(g, 51, y, apdat_.resCom_.seb[62], apdat_.resCom_.img[199], 1);
            }

            if (clearPoint_mode == 0)
            {
                if (clearPoint_cnt >= 15)
                {   // -- さっそく
                    y = 105;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(LT("それではさっそく"), 120, y, Graphics.HCENTER);
                    // The second line waits until halfway between 15 and the end time. For
                    // example, with an animation time of 45 it appears at count 30.
                    if (clearPoint_cnt >= (CLEARPOINT_ANIMETIME[clearPoint_mode] + 15) / 2)
                    {   // -- ｸﾘｱﾎﾟｲﾝﾄの計算に入ります。
                        y += 22;
                        g.DrawString(LT("ｸﾘｱﾎﾟｲﾝﾄの計算に入ります。"), 120, y, Graphics.HCENTER);
                    }
                }
                // The tap icon shows only after the timer has finished, matching the tap check in
                // Update_clearPoint for mode 0. The frame_ % 40 > 20 test makes it blink, visible
                // on 19 of every 40 frames.
                if (clearPoint_cnt == CLEARPOINT_ANIMETIME[clearPoint_mode])
                {   // -- tap
                    if (frame_ % 40 > 20)
                    {
                        apdat_.DrawSeb(g, 213, 179, apdat_.resCom_.seb[29], apdat_.resCom_.img[43], 0);
                    }
                }
            }
            else if (clearPoint_mode == 1)
            {
                if (clearPoint_cnt >= 15)
                {   // -- xxのクリアポイント
                    y = 105;
                    g.SetColor(SC_WINDOW_BLACK);
                    // CPOINT_STR supplies the category title in column 0 and, for indexes above 0,
                    // a unit label in column 1.
                    g.DrawString((data.PlayerData.CPOINT_STR[clearPoint_index][0]), 120, y, Graphics.HCENTER);
                    if (clearPoint_cnt >= (CLEARPOINT_ANIMETIME[clearPoint_mode] + 15) / 2)
                    {
                        y += 22;
                        // Category 0 is shown as a yen amount through YEN. The other categories
                        // show the comma-separated count followed by their unit label.
                        if (clearPoint_index == 0)
                        {
                            g.DrawString(LT("<0>", YEN("円", p_data.clear_point[clearPoint_index][0])), 120, y, Graphics.HCENTER);
                        }
                        else
                        {   // -- n店達成
                            g.DrawString(LT("<0><1>", AppData.CommaSeparate(p_data.clear_point[clearPoint_index][0]) + "\t" + LT( data.PlayerData.CPOINT_STR[clearPoint_index][1])), 120, y, Graphics.HCENTER);
                        }
                    }
                }
            }
            else if (clearPoint_mode == 2)
            {
                if (clearPoint_cnt >= 15)
                {   // -- に…
                    y = 117;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(("ｸﾘｱﾎﾟｲﾝﾄに…"), 120, y, Graphics.HCENTER);
                }
            }
            else if (clearPoint_mode == 3)
            {
                if (clearPoint_cnt >= 15)
                {   // -- 点追加
                    // The chain picks clear_point[index][1], the same value Update_clearPoint adds
                    // in mode 3. If the index is outside 0 to 5, tmp stays empty.
                    System.String tmp = "";
                    if (clearPoint_index == 0)
                    {
                        tmp = AppData.CommaSeparate(p_data.clear_point[0][1]);
                    }
                    else if (clearPoint_index == 1)
                    {
                        tmp = AppData.CommaSeparate(p_data.clear_point[1][1]);
                    }
                    else if (clearPoint_index == 2)
                    {
                        tmp = AppData.CommaSeparate(p_data.clear_point[2][1]);
                    }
                    else if (clearPoint_index == 3)
                    {
                        tmp = AppData.CommaSeparate(p_data.clear_point[3][1]);
                    }
                    else if (clearPoint_index == 4)
                    {
                        tmp = AppData.CommaSeparate(p_data.clear_point[4][1]);
                    }
                    else if (clearPoint_index == 5)
                    {
                        tmp = AppData.CommaSeparate(p_data.clear_point[5][1]);
                    }
                    System.String str = form.MyFormBase.LT("点追加!!");
                    // Centres the blue number and the black label as one line with a 6-pixel gap.
                    // The start is 120 minus half their combined width.
                    x = 120 - ((f.StringWidth(tmp) + 6 + f.StringWidth(str)) / 2);
                    y = 117;
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString(tmp, x, y);
                    x += f.StringWidth(tmp) + 6;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(str, x, y);
                }
                if (clearPoint_cnt == CLEARPOINT_ANIMETIME[clearPoint_mode])
                {   // -- tap
                    if (frame_ % 40 > 20)
                    {
                        apdat_.DrawSeb(g, 213, 179, apdat_.resCom_.seb[29], apdat_.resCom_.img[43], 0);
                    }
                }
            }
            else if (clearPoint_mode == 5)
            {   // -- つづきまして…
                if (clearPoint_cnt >= 15)
                {
                    y = 117;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(("つづきまして…"), 120, y, Graphics.HCENTER);
                }
            }
            else if (clearPoint_mode == 6)
            {   // -- このクリアポイントの集計は
                if (clearPoint_cnt >= 15)
                {
                    y = 105;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(("ｸﾘｱﾎﾟｲﾝﾄの計算は"), 120, y, Graphics.HCENTER);
                    if (clearPoint_cnt >= (CLEARPOINT_ANIMETIME[clearPoint_mode] + 15) / 2)
                    {
                        y += 22;
                        g.DrawString(("以上となります。"), 120, y, Graphics.HCENTER);
                    }
                }
                if (clearPoint_cnt == CLEARPOINT_ANIMETIME[clearPoint_mode])
                {   // -- tap
                    if (frame_ % 40 > 20)
                    {
                        // The mode 6 tap icon is drawn 12 pixels higher than in modes 0 and 3 (167
                        // instead of 179).
                        apdat_.DrawSeb(g, 213, 167, apdat_.resCom_.seb[29], apdat_.resCom_.img[43], 0);
                    }
                }
            }

            // The running score and the high score are drawn in every mode, with the values
            // right-aligned at x 213.
            y = 78;
            g.SetColor(SC_WINDOW_BLACK);
            // For En() the label is anchored at x 33 with anchor value 1 instead of being
            // right-aligned at 93.
            if (!En())
            {
                g.DrawString(("現在ﾎﾟｲﾝﾄ:"), 93, y, Graphics.RIGHT);
            }
            else
            {
                g.DrawString(("現在ﾎﾟｲﾝﾄ:"), 33, y, 1);
            }
            g.DrawString(LT("<0>点", AppData.CommaSeparate(clearPoint_score)), 213, y, Graphics.RIGHT);

            y = 192;
            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString(("ﾊｲｽｺｱ  :"), 93, y, Graphics.RIGHT);
            g.DrawString(LT("<0>点", AppData.CommaSeparate(clearPoint_highScore)), 213, y, Graphics.RIGHT);
        }

        /// <summary>
        /// Recomputes the generation ratings for the current store, then looks for a generation
        /// whose combined rating has reached 50 and has not yet been flagged. Each generation is
        /// flagged through its own bit, 1 &lt;&lt; i, in flg_storePopularOver50. Because of the
        /// break, at most one generation is handled per call; others crossing 50 at the same time
        /// wait for later calls.
        /// </summary>
        public void ChGenePopularOver50(bool older)
        {
            int nowStore_idx = apdat_.GetNowStoreIndex();
            // Must run first, since the loop below reads data.Store.generation_eva, which this
            // call fills for nowStore_idx.
            data.Store.SetPopularEvaFromSubForm(nowStore_idx);
            for (int i = 0; i < 6; i++)
            {
                if (kairo.unity.util.BitUtil.Check(p_data.flg_storePopularOver50, (1 << i)))
                {
                    continue;
                }
                // Sets the flag before showing anything, so the same generation is never reported
                // twice.
                if (data.Store.generation_eva[i][0] + data.Store.generation_eva[i][1] >= 50)
                {
                    // -- フラグ記録して通知
                    p_data.flg_storePopularOver50 = kairo.unity.util.BitUtil.On(p_data.flg_storePopularOver50, (1 << i));
                    // Both branches fire events 188 and 189 and push a TYPE_STORE_POPULAR form for
                    // the current store. Only their order around the push differs with older.
                    // Event 189 receives the generation name through LT, while event 188 receives
                    // it as stored.
                    if (older)
                    {
                        apdat_.ExecEvent(188, (nowStore_idx + 1) + "\t" + data.Generation.NAME[i]);
                        form.SubForm subForm = new form.SubForm(TYPE_STORE_POPULAR);
                        subForm.nowStore_index = apdat_.GetNowStoreIndex();
                        apdat_.Push(subForm);
                        apdat_.ExecEvent(189, (nowStore_idx + 1) + "\t" + LT(data.Generation.NAME[i]));
                    }
                    else {
                        apdat_.ExecEvent(189, (nowStore_idx + 1) + "\t" + LT(data.Generation.NAME[i]));
                        form.SubForm subForm = new form.SubForm(TYPE_STORE_POPULAR);
                        subForm.nowStore_index = apdat_.GetNowStoreIndex();
                        apdat_.Push(subForm);
                        apdat_.ExecEvent(188, (nowStore_idx + 1) + "\t" + data.Generation.NAME[i]);
                    }
                    break;
                }
            }

        }

        /// <summary>
        /// Lays out one 24-pixel row per entry of CONFIG_NAMES: a label, then either a numeric
        /// volume with step and drag controls, or a set of choice buttons. Each row registers its
        /// touch areas with GameView.AddTouch. Every touch carries (1 &lt;&lt; 17) | i, either as
        /// its value or as an extended value, linking it to row i. Below the rows, a two-line help
        /// text for the selected row is drawn in the box footer.
        /// </summary>
        void DrawConfig_jp(Graphics g)
        {
            int[] ary;
            int x_min, x_max;
            int sel_x;
            int x, y;
            int i, j, k;
            int width;
            int w;

            ary = DrawWindow(g, 210, 210, ("設定"), 4, 4, 39, 80, WNDFLAG_BOX);
            x = ary[WNDRET_BOX_LEFT] + 10;
            y = ary[WNDRET_BOX_TOP] + 10;
            // Value controls run from 65 pixels right of the label start to 15 pixels inside the
            // box's right edge.
            x_min = x + 65;
            x_max = ary[WNDRET_BOX_RIGHT] - 15;
            for (i = 0; i < CONFIG_NAMES.Length; i++)
            {
                // The selection highlight width depends on the row: 54 for the volume rows and 48
                // for orientation and report. All other rows use 36. Outside Japanese the width is
                // fixed at 56.
                width = 36;
                if (i == CONFIG_BGM || i == CONFIG_SE)
                {
                    width = 54;
                }
                if (i == CONFIG_ORIENTATION)
                {
                    width = 48;
                }
                if (i == CONFIG_REPORT)
                {
                    width = 48;
                }
                if (select_ == i)
                {
                    g.SetColor(Graphics.GetColorOfRGB(159, 189, 255));
                    if (form.MyFormBase.Jp())
                    {
                        g.FillRect(x - 1, y - 1, width + 2, 14);
                    }
                    else
                    {
                        g.FillRect(x - 1, y - 1, 56, 14);
                    }
                }

                sel_x = x + 30;
                // This touch spans from x -120 to sel_x, so tapping anywhere left of the value
                // area selects row i.
                GameView.AddTouch(g, 6, -120, y - 6, 120 + sel_x, 24, (1 << 17) | i);

                g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString(CONFIG_NAMES[i], x, y);

                // Rows marked in CONFIG_VALUE_REVERSE store the opposite 0/1 value. (w + 1) % 2
                // flips 0 to 1 and 1 to 0, so the display compares against j directly.
                w = GetTouchValue(CONFIG_VALUES[i]);
                if (CONFIG_VALUE_REVERSE[i])
                {
                    w = (w + 1) % 2;
                }

                if (i == CONFIG_BGM || i == CONFIG_SE)
                {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString(w, x_min - 12, y, Graphics.RIGHT);

                    // The volume row gets three touch areas: a left step area ending at x_min +
                    // 20, a right area from x_max - 20, and a drag strip between x_min + 25 and
                    // x_max - 25. The two step areas differ only in their extended values, 16 and
                    // 18 combined with 1 << 16.
                    GameView.AddTouch(g, 21, sel_x, y - 6, x_min + 20 - sel_x, 24, (1 << 17) | i, kairo.unity.surface.TouchOption.Create().ExtendValues((1 << 16) | 16));
                    GameView.AddTouch(g, 20, x_max - 20, y - 6, 240, 24, (1 << 17) | i, kairo.unity.surface.TouchOption.Create().ExtendValues((1 << 16) | 18));
                    GameView.AddTouch(g, 19, x_min + 25, y - 6, x_max - x_min - 50, 24, CONFIG_VALUES[i],
                        kairo.unity.surface.TouchOption.Drag(g.GetOriginX() + x_min + 25, g.GetOriginY(), x_max - x_min - 50, 0, 6).Flag(4).ExtendValues((1 << 17) | i));
                }
                else {
                    // Each choice is centred in its column j between x_min and x_max, as returned
                    // by GetEvenlyDivisionArea.
                    for (j = 0; j < CONFIG_VALUE_NAMES[i].Length; j++)
                    {
                        int[] div = apdat_.GetEvenlyDivisionArea(x_min, x_max, 2, j, 2);
                        bool mark = false;

                        // Orientation stores -1 for automatic rotation, so the first choice is
                        // marked only for -1. The second is marked for any fixed orientation
                        // value.
                        if (i == CONFIG_ORIENTATION)
                        {
                            if (j == 0 && w == -1)
                            {   // -- AUTO
                                mark = true;
                            }
                            if (j == 1 && w != -1)
                            {   // -- FIXED
                                mark = true;
                            }
                        }
                        else
                        {
                            if (w == j)
                            {
                                mark = true;
                            }
                        }
                        if(mark)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(159, 189, 255));
                            g.FillRect(div[0] + (div[1] - div[0]) / 2 - 26 - 1, y - 1, 54, 14);
                        }

                        g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                        // While sysSave_.ints[9] is 0, the first speed choice is drawn grey and,
                        // through the continue below, gets no touch area, so it cannot be picked.
                        // The footer for that row explains it unlocks after clearing the game.
                        if(i == CONFIG_SPEED && j == 0 && apdat_.sysSave_.ints[9] == 0){
                            g.SetColor(Graphics.GetColorOfRGB(128, 128, 128));
                        }
                        // With ADMOB_ENABLE the automatic orientation choice is only greyed. It
                        // still reaches the AddTouch below.
                        if (GameDefines.ADMOB_ENABLE && i == CONFIG_ORIENTATION && j == 0)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(128, 128, 128));
                        }
                        g.DrawString(CONFIG_VALUE_NAMES[i][j], div[0] + (div[1] - div[0]) / 2, y, Graphics.HCENTER);
                        if (i == CONFIG_SPEED && j == 0 && apdat_.sysSave_.ints[9] == 0)
                        {
                            continue;
                        }

                        int T;
                        // T is the raw value the touch will store. Automatic orientation stores
                        // -1, fixed stores the current orientation from app_, and other rows store
                        // j, flipped back for reversed rows. For example, on a reversed row, j 0
                        // stores 1.
                        if (i == CONFIG_ORIENTATION)
                        {
                            if (j == 0)
                            {   // -- AUTO
                                T = -1;
                            }else {
                                T = app_.GetOrientation();
                            }
                        }
                        else {
                            {
                                T = j;
                                if (CONFIG_VALUE_REVERSE[i])
                                {
                                    T = (T + 1) % 2;
                                }
                            }
                        }

                        // The first column's touch area starts at sel_x so it also covers the gap
                        // before the choices. Later columns start 2 pixels left of their area and
                        // are 240 wide.
                        if (j == 0)
                        {   // -- AUTO(1つ目)
                            GameView.AddTouch(g, 6, sel_x, y - 6, div[1] + 2 - sel_x, 24, Tv(CONFIG_VALUES[i], T), kairo.unity.surface.TouchOption.Create().ExtendValues((1 << 17) | i));
                        }else {
                            GameView.AddTouch(g, 6, div[0] - 2, y - 6, 240, 24, Tv(CONFIG_VALUES[i], T), kairo.unity.surface.TouchOption.Create().ExtendValues((1 << 17) | i));
                        }
                    }
                }
                y += 24;
            }
            k = 21;
            // The help text sits at the box footer. Its second line is 18 pixels lower, and no
            // text is drawn for rows without a case here.
            y = GetBoxFooterY(ary[WNDRET_BOX_BOTTOM]);
            if (select_ == CONFIG_REPORT)
            {
                g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString(LT(("ONにすると夜中に収支報告の")), (ary[WNDRET_BOX_LEFT] + k - 6), y, 1 | 16);
                g.DrawString(LT(("表示がされます")), (ary[WNDRET_BOX_LEFT] + k - 6), y + 18, 1 | 16);
            }
            else if (select_ == CONFIG_QUALITY)
            {
                g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString(("速度優先にすると一部の演出や"), (ary[WNDRET_BOX_LEFT] + k - 6), y, 1 | 16);
                g.DrawString(("表示が削除されます"), (ary[WNDRET_BOX_LEFT] + k - 6), (y + 18), 1 | 16);
            }
            else if (select_ == CONFIG_SPEED)
            {
                g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString(("ゲームの動作速度を変更します"), (ary[WNDRET_BOX_LEFT] + k - 6), y, 1 | 16);
                g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
                g.DrawString(("ｹﾞｰﾑをｸﾘｱすると変更できます"), (ary[WNDRET_BOX_LEFT] + k - 6), (y + 18));
            }
            else if (select_ == CONFIG_BGM || select_ == CONFIG_SE)
            {
                g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString(("ゲーム中のボリュームを"), (ary[WNDRET_BOX_LEFT] + k - 6), y, 1 | 16);
                g.DrawString(("設定します"), (ary[WNDRET_BOX_LEFT] + k - 6), (y + 18), 1 | 16);
            }
            else if (select_ == CONFIG_ORIENTATION)
            {
                // With ADMOB_ENABLE the orientation help is shown in red with different wording,
                // matching the greyed automatic choice above.
                if (GameDefines.ADMOB_ENABLE)
                {
                    g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
                    g.DrawString(("横画面モードは"), (ary[WNDRET_BOX_LEFT] + k - 6), y, 1 | 16);
                    g.DrawString(("正式版でご利用頂けます!!"), (ary[WNDRET_BOX_LEFT] + k - 6), (y + 18), 1 | 16);
                }
                else
                {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString(("本体の向きに合わせて"), (ary[WNDRET_BOX_LEFT] + k - 6), y, 1 | 16);
                    g.DrawString(("画面を回転するか設定します"), (ary[WNDRET_BOX_LEFT] + k - 6), (y + 18), 1 | 16);
                }
            }
        }
    }
}
