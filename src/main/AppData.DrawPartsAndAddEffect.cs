/*
 * Provides AppData's drawing helpers, hit tests, number formatting and the queueing of effect
 * records. The drawing helpers work on a Graphics and on resources from resCom_. They place
 * sprites, digit strings and scrollbars, or register scrollbars as touch areas instead of drawing
 * them. The AddEffect methods build plain int arrays whose first element is a
 * PlayerData.EffectKind value and whose wait is stored negated. They append these records to
 * effect_, or to effect_subWin_ for the sub-window kinds. GetBRectSeb writes into the shared
 * tmpInt4_ buffer, so each call overwrites the previous result.
 */
using System;
using kairo.unity;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;
using game;
using form;
using data;
using java.lang;
using java.util;
using kairo.unity.surface;

//=================================================
// 製栚クラス
//=================================================
namespace main
{
    public partial class AppData
    {
        /// <summary>
        /// Draws every sprite entry of the frame that GetSprites returns, skipping entries whose
        /// image index c[1] is negative. Each image is placed to the left of x by c[6] plus c[4],
        /// so with x 100, c[6] 10 and c[4] 20 it lands at 70, while the vertical offset c[7] is
        /// added to y unchanged.
        /// </summary>
        public void DrawSebReverse(Graphics g, int x, int y, Seb seb, int frame,  kairo.unity.ui.Image[] imgs)
        {
            foreach (int[] c in seb.GetSprites(frame))
            {
                if (c[1] < 0)
                {
                    continue;
                }
                g.DrawImage(imgs[c[1]], x - c[6] - c[4], (y + c[7]), c[2], c[3], c[4], c[5]);
            }
        }
        // 点press_dataが矩圢(left,top)-(right,bottom)の内偎にあるか
        public static bool ColRect(int x, int y, int left, int top, int right, int bottom)
        {
            // All four comparisons are strict, so a point lying exactly on an edge counts as
            // outside; with left 10, x 10 gives false.
            return ((left < x) && (x < right) && (top < y) && (y < bottom));
        }
        // 矩圢同士が衝突しおいるか
        public static bool ColRect(int left1, int top1, int right1, int bottom1,
                                              int left2, int top2, int right2, int bottom2)
        {
            // The rectangles miss only when one lies wholly past the other on some side; the tests
            // are strict, so shared edges count as a hit, and right1 10 with left2 10 returns
            // true.
            if (right1 < left2 || bottom1 < top2 || left1 > right2 || top1 > bottom2)
            {
                return false;
            }

            return true;
        }

        // 矩圢同士が衝突しおいるか2
        public static bool ColRect(float left1, float top1, float right1, float bottom1,
                                                  float left2, float top2, float right2, float bottom2)
        {
            // Uses the same rule as the int overload with float bounds, testing one side at a
            // time; touching edges still count as a collision.
            if (right1 < left2)
            {
                return false;
            }
            if (bottom1 < top2)
            {
                return false;
            }
            if (left1 > right2)
            {
                return false;
            }
            if (top1 > bottom2)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inserts a comma every three digits counting from the right. The sign is taken off first
        /// and put back at the end, so -1234567 becomes "-1,234,567" and 0 becomes "0".
        /// </summary>
        public static string CommaSeparate(long value)
        {
            bool negative = false;
            if (value < 0)
            {
                negative = true;
                value = -value;
            }

            string digits = string.Empty + value;
            string result = string.Empty;

            int count = 0;
            for (int i = StringEx.Length(digits) - 1; i >= 0; i--)
            {
                // Count holds how many digits are already placed, so a comma goes in before the
                // 4th, 7th and later digits; for "1234" the digits 4, 3 and 2 go in first, then
                // ",234", then "1,234".
                if (count > 0 && count % 3 == 0)
                {
                    result = ',' + result;
                }
                result = StringEx.CharAt(digits, i) + result;
                count++;
            }

            if (negative)
            {
                result = "-" + result;
            }
            return result;
        }


        // スプラむトのBRECT取埗
        public int[] GetBRectSeb(Seb seb, int x, int y, int frame)
        {
            // The bounding rectangle is moved by x and y in its first two entries and its last two
            // entries are copied as they are. The result is the shared tmpInt4_ array, so a caller
            // that needs it after another call must copy it.
            int[] tmp = seb.GetBoundingRect();

            tmpInt4_[0] = x + tmp[0];
            tmpInt4_[1] = y + tmp[1];
            tmpInt4_[2] = tmp[2];
            tmpInt4_[3] = tmp[3];

            return tmpInt4_;
        }

        // 瞊方向スクロヌル 方法を遞んで
        public void DrawVerticalScroll(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange)
        {
            // Raising maximum to at least largeChange - 1 keeps the thumb length (largeChange * h)
            // / (maximum + 1) from exceeding h. With h 100, largeChange 10 and maximum 4, maximum
            // becomes 9 and the thumb fills all 100 pixels.
            if (maximum < largeChange - 1)
            {
                maximum = largeChange - 1;
            }

            // The track is a one-pixel line at x + 1 of height h - 2, with one-pixel caps in the
            // other colour at the top row y and at row y + h - 3.
            g.SetColor(Graphics.GetColorOfRGB(0x4e, 0x55, 0x6b));
            g.FillRect((float)(x + 1), (float)(y), 1.0f, (float)(h - 2));

            g.SetColor(Graphics.GetColorOfRGB(0x35, 0x17, 0xd8));
            g.FillRect((float)(x), (float)(y), (float)(w), 1.0f);
            g.SetColor(Graphics.GetColorOfRGB(0x35, 0x17, 0xd8));
            g.FillRect((float)(x), (float)((y - 1) + h - 2), (float)(w), 1.0f);

            // After the raise above, maximum can only be below zero if largeChange is below zero.
            // Clamping it keeps the divisor maximum + 1 at one or more.
            if (maximum < 0)
            {
                maximum = 0;
            }

            // The thumb position and length scale value and largeChange by h over the range
            // maximum + 1. With y 0, h 100, maximum 99, value 30 and largeChange 10, the thumb
            // runs from 30 for 10 pixels.
            int thumbStart = (y + ((value * h) / (maximum + 1)));
            int thumbLength = (largeChange * h) / (maximum + 1);
            // Clips the thumb at the bottom of the bar; value 95 in the same example gives start
            // 95 and length 10, which passes 100, so the length is cut to 5.
            if (thumbStart + thumbLength > (y + h))
            {
                thumbLength = (y + h) - thumbStart;
            }

            // A thumb with no length, from clipping or from a largeChange that is zero or too
            // small, draws nothing.
            if (thumbLength <= 0)
            {
                return;
            }

            g.SetColor(Graphics.GetColorOfRGB(0x35, 0x17, 0xd8));
            g.FillRect((float)(x), (float)(thumbStart), (float)(w), (float)(thumbLength));

            // Repaints the thumb's four corner pixels in the track colour, so the thumb is drawn
            // without its corners.
            g.SetColor(Graphics.GetColorOfRGB(0x4e, 0x55, 0x6b));
            g.FillRect((float)x, (float)thumbStart, 1.0f, 1.0f);
            g.FillRect((float)(x + w - 1), (float)thumbStart, 1f, 1f);
            g.FillRect((float)x, (float)(thumbStart + thumbLength - 1), 1f, 1f);
            g.FillRect((float)(x + w - 1), (float)(thumbStart + thumbLength - 1), 1f, 1f);
        }

        // 瞊方向スクロヌル 方法を遞んで2
        public void DrawVerticalScroll2(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange)
        {
            // Nothing is drawn here. The bar is registered through GameView.AddTouch, with maximum
            // + 1 and largeChange packed into the TouchOption, and maximum is not raised first.
            surface.GameView.AddTouch(g, 12, x, y, w - 1, h, 262144, TouchOption.Create(new int[] { maximum + 1, largeChange, 131072 }));
        }

        // 瞊方向スクロヌル 方法を遞んで3
        public void DrawVerticalScroll3(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange)
        {
            // Raises maximum as DrawVerticalScroll does. Unlike DrawVerticalScroll2, the raised
            // maximum itself is passed to the touch option rather than maximum + 1.
            if (maximum < largeChange - 1)
            {
                maximum = largeChange - 1;
            }

            // Registers the bar with AddTouch in the same way as DrawVerticalScroll2, with a
            // different first code and the raised maximum.
            surface.GameView.AddTouch(g, 29, x, y, w - 1, h, 262144, TouchOption.Create(new int[] { maximum, largeChange, 131072 }));
        }


        // 暪方向スクロヌル
        public void DrawHorizontalScroll(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange)
        {
            // Works like DrawVerticalScroll with the axes swapped: the range is scaled over w, and
            // the caps are one-pixel columns at x and at x + w - 3.
            if (maximum < largeChange - 1)
            {
                maximum = largeChange - 1;
            }

            g.SetColor(Graphics.GetColorOfRGB(0x4e, 0x55, 0x6b));
            g.FillRect((float)(x), (float)(y + 1), (float)(w - 2), 1.0f);

            g.SetColor(Graphics.GetColorOfRGB(0x35, 0x17, 0xd8));
            g.FillRect((float)(x), (float)(y), 1.0f, (float)(h));
            g.SetColor(Graphics.GetColorOfRGB(0x35, 0x17, 0xd8));
            g.FillRect((float)((x - 1) + w - 2), (float)(y), 1.0f, (float)(h));

            if (maximum < 0)
            {
                maximum = 0;
            }

            // With x 0, w 200, maximum 99, value 50 and largeChange 20, the thumb runs from 100 to
            // 140; a thumb past x + w is clipped, and one with no length is skipped.
            int thumbStart = x + ((value * w) / (maximum + 1));
            int thumbLength = (largeChange * w) / (maximum + 1);
            if (thumbStart + thumbLength > (x + w))
            {
                thumbLength = (x + w) - thumbStart;
            }

            if (thumbLength <= 0)
            {
                return;
            }

            g.SetColor(Graphics.GetColorOfRGB(0x35, 0x17, 0xd8));
            g.FillRect((float)(thumbStart), (float)(y), (float)(thumbLength), (float)(h));

            // Paints the thumb's corners in the track colour, as the vertical version does.
            g.SetColor(Graphics.GetColorOfRGB(0x4e, 0x55, 0x6b));
            g.FillRect((float)thumbStart, (float)y, 1f, 1f);
            g.FillRect((float)thumbStart, (float)(y + h - 1), 1f, 1f);
            g.FillRect((float)(thumbStart + thumbLength - 1), (float)y, 1f, 1f);
            g.FillRect((float)(thumbStart + thumbLength - 1), (float)(y + h - 1), 1f, 1f);
        }


        //数倀画像描画 
        public void DrawNumImage(Graphics g, int seb, string header, long value, string footer, int x, int y)
        {
            // The shorter overloads fill in no padding, anchor 1 and empty header and footer
            // strings, so the left edge of the text sits at x.
            DrawNumImage(g, seb, header, value, footer, x, y, 0, 1);
        }

        public void DrawNumImage(Graphics g, int seb, string header, long value, string footer, int x, int y, int padding)
        {
            DrawNumImage(g, seb, header, value, footer, x, y, padding, 1);
        }

        public void DrawNumImage(Graphics g, int seb, long value, int x, int y, int padding, int anchor)
        {
            DrawNumImage(g, seb, string.Empty, value, string.Empty, x, y, padding, anchor);
        }

        public void DrawNumImage(Graphics g, int seb, long value, int x, int y)
        {
            DrawNumImage(g, seb, string.Empty, value, string.Empty, x, y, 0, 1);
        }

        public void DrawNumImage(Graphics g, int seb, string header, long value, string footer, int x, int y, int padding, int anchor)
        {
            // Characters of the header, the digits of value and characters of the footer are drawn
            // in that order. Each one takes a frame of one digit sprite set and advances by a
            // fixed step.
            kairo.unity.ui.ResourceManager res = this.resCom_;

            kairo.unity.ui.Seb s_num = res.seb[seb];
            // The step per character is element 4 of sprite (0, 0) of frame 0, and padding is
            // added between characters.
            int spr_s_num = s_num.GetSprite(0, 0)[4];

            long digitCount = 1L;
            long place = 1L;
            long rest = value;
            // This counts digits, and place ends as 10^(digitCount-1); 4072 gives digitCount 4 and
            // place 1000, and 0 gives 1 and 1. A negative value stops the loop at once,
            // so only non-negative values are split into digits.
            while (rest / 10L > 0L)
            {
                rest /= 10L;
                place *= 10L;
                digitCount += 1L;
            }
            // Total width is the count of characters times the step plus padding, with one padding
            // taken off for the last character. Four digits with step 8 and padding 1 give 4 * 9 -
            // 1 = 35.
            long width = digitCount + StringEx.Length(header);
            width += StringEx.Length(footer);
            width = width * (spr_s_num + padding) - padding;
            // If anchor passes the check for 2, the run is centred on x, moving left 17 in the
            // 35-pixel example; for 4 it ends at x; otherwise it starts at x.
            if (BitUtil.Check(anchor, 2))
            {
                x -= (int)(width / 2L);
            }
            else if (BitUtil.Check(anchor, 4))
            {
                x -= (int)width;
            }
            for (int i = 0; i < StringEx.Length(header); i++)
            {
                // Header and footer characters pick frame c - '0', so the digits '0' to '9' select
                // frames 0 to 9. A space draws nothing but still takes its slot.
                char c = StringEx.CharAt(header, i);
                if (c != ' ')
                {
                    s_num.DrawFrame(g, (float)x, (float)y, res.img, c - '0', -1);
                }
                x += spr_s_num + padding;
            }
            rest = value;
            for (int j = 0; j < digitCount; j++)
            {
                // The leading digit is drawn, then stripped. 4072 draws 4, 0, 7, 2 as place falls
                // 1000, 100, 10, 1.
                s_num.DrawFrame(g, (float)x, (float)y, res.img, (int)(rest / place), -1);
                rest %= place;
                place /= 10L;
                x += spr_s_num + padding;
            }
            for (int k = 0; k < StringEx.Length(footer); k++)
            {
                char c2 = StringEx.CharAt(footer, k);
                if (c2 != ' ')
                {
                    s_num.DrawFrame(g, (float)x, (float)y, res.img, c2 - '0', -1);
                }
                x += spr_s_num + padding;
            }
        }


        public void DrawNumImageComma(Graphics g, int seb, long in_value, int x, int y, int padding, int comma_padding, int anchor)
        {
            // The width is estimated from the plain number text at 8 pixels per character, plus
            // comma_padding per comma. For 1234567 that is 56 + 2 * comma_padding.
            int sum = 0;
            sum += StringEx.Length(JString.ValueOf(in_value)) * 8;
            int commaCount = (StringEx.Length(JString.ValueOf(in_value)) - 1) / 3;
            sum += commaCount * comma_padding;

            // Anchor is compared for equality here, so only exactly 2 centres the number and only
            // exactly 4 puts its right end at x; other values leave it starting at x.
            if (anchor == 2)
            {
                x -= sum / 2;
            }
            else if (anchor == 4)
            {
                x -= sum;
            }

            string str = CommaSeparate(in_value);

            // A comma is not drawn in its own slot. It sets a flag so that the next digit moves
            // right by comma_padding and frame 10 is drawn 2 pixels left of that digit, after the
            // digit itself.
            bool nextComma = false;
            for (int i = 0; i < StringEx.Length(str); i++)
            {
                char c = StringEx.CharAt(str, i);
                if (c == ',')
                {
                    nextComma = true;
                    continue;
                }
                else
                {
                    if (nextComma) { x += comma_padding; }
                    resCom_.seb[seb].DrawFrame(g, x, y, resCom_.img, c - '0', -1);
                    if (nextComma)
                    {
                        resCom_.seb[seb].DrawFrame(g, x - 2, y, resCom_.img, 10, -1);
                        nextComma = false;
                    }

                    // Every digit advances by a fixed 8 pixels, the same figure the width estimate
                    // uses, so the anchoring matches what is drawn.
                    x += 8;
                }
            }
        }

        // フォヌムをスタックに賌入
        public bool Push(FormBase form)
        {
            // Pushes the form onto the FormManager singleton's stack above its current form and
            // returns what that Push returns.
            kairo.unity.form.FormManager fm = kairo.unity.form.FormManager.GetInstance();
            return fm.Push(fm.GetCurrentForm(), form);
        }

        //==============================================
        // 挔出画面
        //==============================================

        // 所持金増加
        public void AddEffectIncome(int nowStoreIndex, int x, int y, int value, int wait)
        {
            // Each effect record is positional: kind, store index, x, y, amount and negated wait.
            // Changing the order changes what every later index holds.
            effect_.AddElement(new int[] {  (int)PlayerData.EffectKind.EK_INCOME,
                                            nowStoreIndex,
                                            x,
                                            y,
                                            value,
                                            -wait,
                                            });
        }

        // 所持金枛小
        public void AddEffectOlder(int nowStoreIndex, int x, int y, int value, int wait)
        {
            // Has the same layout as the income record, with only the kind differing, so the
            // negated wait again sits at index 5.
            effect_.AddElement(new int[] {  (int)PlayerData.EffectKind.EK_OLDER,
                                            nowStoreIndex,
                                            x,
                                            y,
                                            value,
                                            -wait,
                                            });
        }

        //客からの無駄話風吹き出し
        public void AddEffectHumanFukidashi(int nowStoreIndex, int wait, int time, int job, int str_category, int str_id, int str_w, int customer_id)
        {
            // Here the negated wait moves up to index 2, right after the store index, and the
            // balloon's timing, job, text selection, width and customer follow.
            effect_.AddElement(new int[] {  (int)PlayerData.EffectKind.EK_HUMAN_FUKIDASHI,
                                            nowStoreIndex,
                                            -wait,
                                            time,
                                            job,
                                            str_category,
                                            str_id,
                                            str_w,
                                            customer_id,
                                           });
        }

        //客の評䟡増加枛少アむコンの吹き出し
        public void AddEffectStoreEvaFukidashi(int nowStoreIndex, int wait, int customer_id, int pri_value, int after_value)
        {
            // Holds the customer and the values before and after, with the negated wait at index 2
            // as in the balloon records.
            effect_.AddElement(new int[] {  (int)PlayerData.EffectKind.EK_STORE_EVA_FUKIDASHI,
                                            nowStoreIndex,
                                            -wait,
                                            customer_id,
                                            pri_value,
                                            after_value,
                                           });
        }

        //クリアスコアのEXPゲヌゞ挔出
        public void AddEffectExp(int nowStoreIndex, int wait, int time1, int time2, int vy, int ay, int customer_id, int value)
        {
            // Stores two durations with a vertical speed and acceleration from the caller, then
            // the customer and the value.
            effect_.AddElement(new int[] {  (int)PlayerData.EffectKind.EK_EXP,
                                            nowStoreIndex,
                                            -wait,
                                            time1,
                                            time2,
                                            vy,
                                            ay,
                                            customer_id,
                                            value
                                           });
        }

        //レベルアップ挔出
        public void AddEffectLvUp(int nowStoreIndex, int wait, int time1, int time2, int vy, int ay, int customer_id)
        {
            // Has the same layout as the EXP record up to the customer id and carries no value.
            effect_.AddElement(new int[] {  (int)PlayerData.EffectKind.EK_LVUP,
                                            nowStoreIndex,
                                            -wait,
                                            time1,
                                            time2,
                                            vy,
                                            ay,
                                            customer_id,
                                           });
        }

        //評価増加挔出
        public void AddEffectGetEnergy(int nowStoreIndex, int wait, int customer_id, int now_value)
        {
            // Both values cover EFF_GETENE_DIS over half of EFF_GETENE_TIME2. The half uses
            // integer division, so an odd time rounds down.
            int vy = (int)game.GameUtil.SetVStop(PlayerData.EFF_GETENE_DIS, PlayerData.EFF_GETENE_TIME2 / 2);
            // Both SetVStop and SetAStop get the same distance and half-duration, so the speed and
            // the acceleration describe one motion.
            int ay = (int)game.GameUtil.SetAStop(PlayerData.EFF_GETENE_DIS, PlayerData.EFF_GETENE_TIME2 / 2);
            // A fixed EFF_GETENE_WAIT is added to the caller's wait before negating, so wait 10 is
            // stored as -(10 + EFF_GETENE_WAIT).
            effect_.AddElement(new int[] {
                                    (int)PlayerData.EffectKind.EK_GETENE,
                                    nowStoreIndex,
                                    -wait - PlayerData.EFF_GETENE_WAIT,
                                    customer_id, // お客様のID
                                    now_value, // 表瀺する資金
                                    vy,
                                    ay,
                                });
        }

        // 研究開発挔出
        public void AddEffectStudyB2(int nowStoreIndex, int wait, int TIME, int wait2, int icon, int DIS, int disp_value)
        {
            // 開発局長が画面のどちら偎にいるか
            int direct_state = 0; // Down,Left
            // The clerk's x is kept scaled by Camera.POS_UNIT. Dividing brings it to the units of
            // the thresholds 33, 60 and 72, and the end point below multiplies back by 1000.
            int value_kaihatsu_x = PlayerData.kitchen_clerk.pos.x_ / Camera.POS_UNIT;
            // Because && binds tighter than ||, the first test is x < 33, or x < 60 while facing
            // left. Tracing it, x 50 facing left gives 0, x 50 facing down gives 1, x 65 facing
            // left gives 1, and x 65 facing down gives 2.
            if (value_kaihatsu_x < 33 || value_kaihatsu_x < 60 && PlayerData.kitchen_clerk.direct == (int)PlayerData.DIRECT_DEVEL_FOR_HUMAN.DIRECT_DEVEL_LEFT)
            {
                direct_state = 0;
            }
            else if (value_kaihatsu_x < 60 && PlayerData.kitchen_clerk.direct == (int)PlayerData.DIRECT_DEVEL_FOR_HUMAN.DIRECT_DEVEL_DOWN)
            {
                direct_state = 1;
            }
            else if (value_kaihatsu_x < 72 && PlayerData.kitchen_clerk.direct == (int)PlayerData.DIRECT_DEVEL_FOR_HUMAN.DIRECT_DEVEL_LEFT)
            {
                direct_state = 1;
            }
            else
            {
                direct_state = 2;
            }

            // 終点X座暙
            int jx2 = 0;

            if (direct_state == 0)
            {
                jx2 = 1000 * 33;
            }
            else if (direct_state == 1)
            {
                jx2 = 1000 * 60;
            }
            else
            {
                jx2 = 1000 * 72;
            }
            // The end x is the chosen threshold in thousandths plus a shared view offset, ((VIEW_X
            // + VIEW_W) / 2 - 120) * 1000. Threshold 60 thus starts from 60000 before the offset
            // is added.
            jx2 = jx2 + ((GameForm.VIEW_X + GameForm.VIEW_W) / 2 - 120) * 1000;

            // 終点Y座暙
            int jy2 = (GameForm.VIEW_Y + GameForm.VIEW_H - 14) * 1000;

            // ★スマホの架空ラベルのスペヌスずの埋めあわせ
            if (isSoftLabelSpaceShort())
            {
                // Subtracting the same offset leaves only the threshold part of jx2, and jy2 is
                // replaced by a fixed value divided by the soft-label scale rate and truncated to
                // int.
                jx2 = jx2 + -(((GameForm.VIEW_X + GameForm.VIEW_W) / 2 - 120) * 1000);
                jy2 = (int)(226000 / getSoftLabelSpaceScaleRate());
            }


            // 終点の速床
            DIS = DIS * 1000;
            int vx2 = 0;
            // DIS was already multiplied by 1000, so the speed and acceleration are in the same
            // scaled units as jx2 and jy2. Only a vertical speed is set, since vx2 stays 0.
            int vy2 = (int)(game.GameUtil.SetVStop(DIS, TIME));
            int ay2 = (int)(game.GameUtil.SetAStop(DIS, TIME));

            // The duration stored is TIME plus wait2, so the second wait lengthens the record's
            // timing rather than delaying its start.
            effect_.AddElement(new int[] {
                                (int)PlayerData.EffectKind.EK_STUDY_B2,
                                nowStoreIndex,
                                -wait,
                                TIME + wait2,
                                jx2,
                                jy2,
                                vx2,
                                vy2,
                                ay2,
                                icon,
                                disp_value,
                                });
        }
        // 研究開発の吹き出し挔出
        public void AddEffectStudyFukidashi(int nowStoreIndex, int wait, int time, int str_category, int str_id, int str_w)
        {
            // 同じ吹き出しを連続で衚瀺しないようにする
            for (int i = 0; i < effect_.Size(); i++)
            {
                // Every existing lab balloon is removed before the new one is added, so at most
                // one remains. Stepping i back after a removal keeps the next element from being
                // skipped as the list shifts down.
                int[] tmp = (int[])effect_.ElementAt(i);
                if (tmp[0] == (int)PlayerData.EffectKind.EK_LABO_FUKIDASHI)
                {
                    effect_.RemoveElement(tmp);
                    i--;
                }
            }

            effect_.AddElement(new int[] {  (int)PlayerData.EffectKind.EK_LABO_FUKIDASHI,
                                            nowStoreIndex,
                                            -wait,
                                            time,
                                            str_category,
                                            str_id,
                                            str_w
                                           });
        }

        //無駄話風の歀口問わず印刷される吹き出し挔出
        public void AddEffectHumanFukidashi(int wait, int time, int str_category, int str_id, int str_w, int customer_id)
        {
            // This balloon kind has no store index, so the negated wait sits at index 1 and every
            // later field moves one place earlier than in the store-bound balloon.
            effect_.AddElement(new int[] {  (int)PlayerData.EffectKind.EK_HUMAN_FUKIDASHI_HJ,
                                            -wait,
                                            time,
                                            str_category,
                                            str_id,
                                            str_w,
                                            customer_id,
                                           });
        }

        //アむコン吹き出し挔出
        public void AddEffectBonusIcon(int wait, int time, int icon_id, int customer_id, int ox, int direct)
        {
            // Also has no store index and stores an x offset and a direction after the icon and
            // the customer.
            effect_.AddElement(new int[] {  (int)PlayerData.EffectKind.EK_BONUS_ICON,
                                            -wait,
                                            time,
                                            icon_id,
                                            customer_id,
                                            ox,
                                            direct,
                                           });
        }

        //キランキラン挔出
        public void AddEffectKiraKira(int nowStoreIndex, int wait, int time)
        {
            // Is the shortest store-bound record, holding only the kind, store, negated wait and
            // duration.
            effect_.AddElement(new int[] {  (int)PlayerData.EffectKind.EK_KIRAKIRA,
                                            nowStoreIndex,
                                            -wait,
                                            time,
                                           });
        }

        //キランキラン挔出お金の$
        public void AddEffectMoney(int nowStoreIndex, int wait, int time, int sx, int sy)
        {
            // Adds a start point sx and sy to the layout of the KiraKira record.
            effect_.AddElement(new int[] {  (int)PlayerData.EffectKind.EK_MONEY,
                                            nowStoreIndex,
                                            -wait,
                                            time,
                                            sx,
                                            sy});
        }

        //EK_DORON
        public void AddEffectDoron1(int nowStoreIndex, int wait, int time, int sx, int sy)
        {
            // Has the same layout as the money record, and the DORON2 record below differs from it
            // only in kind.
            effect_.AddElement(new int[] {
                                            (int)PlayerData.EffectKind.EK_DORON1,
                                            nowStoreIndex,
                                            -wait,
                                            time,
                                            sx,
                                            sy
                                         });
        }

        //EK_DORON
        public void AddEffectDoron2(int nowStoreIndex, int wait, int time, int sx, int sy)
        {
            effect_.AddElement(new int[] {
                                            (int)PlayerData.EffectKind.EK_DORON2,
                                            nowStoreIndex,
                                            -wait,
                                            time,
                                            sx,
                                            sy});
        }

        // 線集技術開発完了の挔出
        public void AddEffectFS(int wait, int time1, int time2, int px, int py, int vy, int ay, int icon, int value)
        {
            // Sub-window records go to effect_subWin_ instead of effect_ and have no store index,
            // so the negated wait is at index 1.
            effect_subWin_.AddElement(new int[] {
                                        (int)PlayerData.EffectKind.EK_SUBWIN_FS,
                                        -wait,
                                        time1,
                                        time2,
                                        px,
                                        py,
                                        vy,
                                        ay,
                                        icon,
                                        value});
        }

        // 線集技術開発完了の挔出
        public void AddEffectFSTresure(int wait, int time1, int time2, int px, int py, int vy)
        {
            // Is shorter than the FS record, ending at the vertical speed with no acceleration,
            // icon or value.
            effect_subWin_.AddElement(new int[] {
                                        (int)PlayerData.EffectKind.EK_SUBWIN_FS_TRESURE,
                                        -wait,
                                        time1,
                                        time2,
                                        px,
                                        py,
                                        vy});
        }

        // 裁りぞ研究の挔出
        public void AddEffectMDevFinish(int wait, int time1, int time2, int px, int py, int vy, int ay, int bottom_py, int value)
        {
            // Adds a bottom_py after the acceleration and before the value.
            effect_subWin_.AddElement(new int[] {
                                        (int)PlayerData.EffectKind.EK_SUBWIN_MDEVFINISH,
                                        -wait,
                                        time1,
                                        time2,
                                        px,
                                        py,
                                        vy,
                                        ay,
                                        bottom_py,
                                        value});
        }

        // 裁りぞ研究の挔出 資金皮アむコンの数だけ評䟡を増やす
        public void AddEffectMDevFinishEnMoney(int wait, int time1, int time2, int px, int py, int vy, int ay, int bottom_py, int value)
        {
            // Uses the same layout as EK_SUBWIN_MDEVFINISH, with only the kind differing.
            effect_subWin_.AddElement(new int[] { 
                                                (int)PlayerData.EffectKind.EK_SUBWIN_MDEVFINISH_EN_MONEY,
                                                -wait,
                                                time1,
                                                time2,
                                                px,  // 出珟X座暙
                                                py, // 出珟Y座暙
                                                vy,  // Y方向の出珟速床
                                                ay, // 出珟加速床
                                                bottom_py,  // 画面から出るラむン
                                                value
                                                });
        }

        //=============================================
        // 倚目的共通デバッグメ゜ッド
        //=============================================

        // 吹き出しを描画するよ☆
        public static void draw_fukidashi_debug(Graphics g, int x, int y, int fukidashiId)
        {
            // The text comes from fukiMessageDebug at the given id, passes through Language.LT
            // with an empty second argument, and is trimmed before it is placed in the balloon.
            string show_str = Language.LT(fukiMessageDebug[fukidashiId], string.Empty).Trim();

            Balloon bl = new Balloon(show_str, -15972869);

            // お客様の吹き出しのテキストの文字色を赀色にするお☆
            if (fukidashiId == 94
                || fukidashiId == 95
                || fukidashiId == 96
                || fukidashiId == 97
                || fukidashiId == 71)
            {
                // The listed ids 71 and 94 to 97 change the text colour from the balloon's
                // default; all other ids keep it.
                bl.TextColor = -51144;
            }

            bl.Draw(g, x, y);
        }
    }

}
