/*
 * Runs one frame of a stack-based menu and dialog system in which a single SubForm class serves
 * many screens, chosen by type_. Shared timers, sound, sprite frames and effects are updated
 * first. Then one branch per type reads key codes and soft-label presses, moves cursor fields such
 * as select_, page_, page2_ and scrollValue_, and pushes or pops forms through FormManager and
 * apdat_. A parent that opens a child keeps it in dialog_ or subForm_ and reads the child's
 * result_ on a later frame, after the child has popped itself. Types with no branch here go to
 * Update2.
 */
using kairo.unity.form;


using kairo.unity.util;
using data;
using main;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Called once per frame. It returns true on most paths. Some paths instead return whatever
        /// Push, Pop, RemoveAllMenuForms, ChangeCurrentForm or Update2 returns. A few return false:
        /// the wait countdown, the setting-menu dialog frame and the explanation pop-ups. The same
        /// fields mean different things per type. For example, page_ is a tab index in the food
        /// lists, a stock row in the clerk screens and a manual page in the help screen. Read each
        /// branch on its own before reusing a field.
        /// </summary>
        public override bool Update()
        {
            err_method = "update()";
            FormManager fm = FormManager.GetInstance();
            // Cleared at the start of every frame, so any code that wants it set must set it again
            // on each frame.
            untilActiveHide_ = false;
            // A countdown that holds the form back. While wait_ is above zero, all forms are
            // redrawn and the counter drops by one. The rest of Update runs only on the frame
            // where it reaches zero. For example, with wait_ = 3, the first two calls return true
            // early (3→2, 2→1), and the third call (1→0) goes on to the per-type logic. While the
            // countdown runs, the sound, sprite and effect updates below are skipped as well.
            if (wait_ > 0)
            {
                formMan_.DrawAllForms();
                wait_--;
                if (wait_ > 0)
                {
                    return true;
                }
            }
            // Unlike wait_, this countdown does not block the frame. It only forces one full
            // redraw on the call where it reaches zero.
            if (udArrowCnt > 0)
            {
                udArrowCnt--;
                if (udArrowCnt == 0)
                {
                    formMan_.DrawAllForms();
                }
            }

            // The modulo keeps the counter from overflowing. When loopCounter_ is int.MaxValue -
            // 1, the sum equals int.MaxValue and the remainder wraps it to 0.
            loopCounter_ = (loopCounter_ + 1) % int.MaxValue;
            // jingle_ is a one-shot request. A value other than -1 is played once here and then
            // reset, so code that sets it during a frame gets its sound on the next Update.
            if (jingle_ != -1)
            {
                apdat_.PlayJingle(jingle_);
            }
            jingle_ = -1;

            // Three fixed entries of seb are stepped once per Update, whatever the form type. This
            // happens after the wait_ check, so they pause while wait_ is counting down.
            apdat_.resCom_.seb[30].Frame();

            apdat_.resCom_.seb[31].Frame();

            apdat_.resCom_.seb[32].Frame();

            // Wraps to 0 at int.MaxValue in the same way as loopCounter_.
            tempDisp_human.frame = (tempDisp_human.frame + 1) % int.MaxValue;

            // The effect sub-window and the explanation effect are advanced before the type
            // dispatch. Branches that return early further down have therefore already updated
            // them for this frame.
            apdat_.UpdateEffectSubWin();
            UpdateEnExplainEf();

            // The shared handler for the three simple dialog types. Key code 262144 moves select_
            // forward and 65536 moves it back, with wrap-around over selectButtons_. With two
            // buttons, 1 + 1 gives 0, and 0 - 1 + 2 gives 1. The else-if chain means only one
            // action is taken per frame.
            if (type_ == TYPE_DIALOG || type_ == TYPE_NO_MYMENU || type_ == TYPE_DIALOG_CHARA)
            {
                if (canvas_.CheckKeyRepeat(262144))
                {
                    select_ = (select_ + 1) % selectButtons_.Length;
                }
                else if (canvas_.CheckKeyRepeat(65536))
                {
                    select_ = (select_ - 1 + selectButtons_.Length) % selectButtons_.Length;
                }
                else if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    // The chosen button index is stored in result_ before popping, so the parent
                    // that kept this form in dialog_ can read it on its next Update.
                    result_ = select_;
                    fm.Pop();
                    // For the TYPE_NO_MYMENU dialog, button 0 also opens AppData.SITE_URL. This
                    // happens after the pop, in the same frame.
                    if (type_ == TYPE_NO_MYMENU && result_ == 0)
                    {
                        kairo.unity.ui.Canvas.OpenBrowser(AppData.SITE_URL);
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    // Closing with soft label 2 pops without writing result_, so the parent sees
                    // whatever result_ already held.
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_MAIN_MENU)
            {
                // frame2_ wraps at int.MaxValue like the other counters.
                frame2_ = (frame2_ + 1) % int.MaxValue;

                // In trial builds, a left soft label equal to softLabels_[3] is replaced by
                // softLabels_[5] and softLabels_[2]. It is checked every frame, so a label set
                // elsewhere is swapped again at once. Below, soft label index 3 leads to the save
                // screen and index 5 opens the site URL.
                if (kairo.common.cfg.Config.TRIAL_VERSION)
                {
                    if (GetLeftSoftLabel() == AppData.softLabels_[3])
                    {
                        SetSoftLabel(AppData.softLabels_[5], AppData.softLabels_[2], null, null);
                    }
                }
                // The result of a dialog opened by this menu is taken once: dialog_ is cleared
                // whatever the value. A result of -1 closes every menu form and ends the frame.
                // Any other result lets the menu carry on this frame.
                if (dialog_ != null)
                {
                    int i_retval = dialog_.result_;
                    dialog_ = null;
                    if (i_retval == -1)
                    {
                        return apdat_.RemoveAllMenuForms();
                    }
                }

                // FrameMenu returns null while nothing has been chosen. Otherwise element 0 of the
                // array selects the branch taken below.
                int[] i_ary_result = FrameMenu();

                if (i_ary_result != null)
                {
                    int i_kind = i_ary_result[0];
                    int i_num = i_ary_result[1];
                    // Submenus open beside the main menu: 104 to the right of x_, and lower by 27
                    // for each step of select_, minus 2. With x_ = 10, y_ = 40 and select_ = 2,
                    // the submenu is placed at (114, 92).
                    int i_shoheight = 27;
                    // Kinds 0, 4 and 5 return right after pushing a positioned submenu, so the
                    // menu stack is kept. Kinds 1, 2 and 3, and any other kind, reach
                    // RemoveAllMenuForms at the end of this block; kinds 1 to 3 push their screen
                    // before that call.
                    if (i_kind == 0)
                    {
                        return Push(new SubForm(TYPE_MENU_MENU, x_ + 104, y_ + i_shoheight * select_ - 2));
                    }
                    else if (i_kind == 1)
                    {
                        Push(new SubForm(TYPE_LEADER_STUDY));
                    }
                    else if (i_kind == 2)
                    {
                        Push(new SubForm(TYPE_PUMPKIN));
                    }
                    else if (i_kind == 3)
                    {
                        Push(new SubForm(TYPE_CLERK_MANAGER));
                    }
                    else if (i_kind == 4)
                    {
                        return Push(new SubForm(TYPE_INFO_MENU, x_ + 104, y_ + i_shoheight * select_ - 2));
                    }
                    else if (i_kind == 5)
                    {
                        return Push(new SubForm(TYPE_SYSTEM_MENU, x_ + 104, y_ + i_shoheight * select_ - 2));
                    }
                    return apdat_.RemoveAllMenuForms();
                }
                else
                {
                    // With no menu choice this frame, soft label 3 first pops this menu and then
                    // pushes the save screen. Soft label 5 opens GameDefines.URL_SITE and leaves
                    // the menu open.
                    if (apdat_.IsPushSoftLabel(3))
                    {
                        fm.Pop();
                        return Push(new SubForm(TYPE_SAVE));
                    }
                    else if (apdat_.IsPushSoftLabel(5))
                    {
                        kairo.unity.ui.Canvas.OpenBrowser(GameDefines.URL_SITE);
                    }
                }
            }
            else if (type_ == TYPE_SETTING_MENU)
            {
                // A pending dialog takes the whole frame. A result of 0 pops this form, dialog_ is
                // cleared either way, and false is returned, so FrameMenu is not run on the frame
                // the answer is read.
                if (dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        fm.Pop();
                    }
                    dialog_ = null;
                    return false;
                }
                // Any choice from this menu just closes all menu forms; the chosen kind does not
                // change the outcome.
                int[] i_ary_result = FrameMenu();

                if (i_ary_result != null)
                {
                    int i_kind = i_ary_result[0];
                    int i_num = i_ary_result[1];
                    return apdat_.RemoveAllMenuForms();
                }
            }
            else if (type_ == TYPE_MENU_MENU)
            {
                // Kinds 6 and 7 open their screens first. Then every choice, including unknown
                // kinds, ends with RemoveAllMenuForms.
                int[] i_ary_result = FrameMenu();

                if (i_ary_result != null)
                {
                    int i_kind = i_ary_result[0];
                    int i_num = i_ary_result[1];
                    if (i_kind == 6)
                    {//開発
                        // While PlayerData.study_state is anything other than 0 or 4, choosing
                        // this item runs event 7 with the name of the menu currently selected for
                        // development, instead of opening the development screen.
                        if (PlayerData.study_state != 0 && PlayerData.study_state != 4)
                        {
                            apdat_.ExecEvent(7, PlayerData.menuDev_selectMenu.name_);
                        }
                        else
                        {
                            Push(new SubForm(TYPE_MENU_DEVELOP));
                        }
                    }
                    else if (i_kind == 7)
                    {//設定
                        // Event 131 runs only the first time this item is chosen, guarded by
                        // CheckAlreadyEvent. After that the form opens directly.
                        if (!apdat_.CheckAlreadyEvent(131))
                        {
                            apdat_.ExecEvent(131);
                        }
                        SubForm sf = new SubForm(TYPE_MENU_SET);
                        // nowStore_index must be assigned before Push, because the new form is
                        // created with only its type.
                        sf.nowStore_index = apdat_.GetNowStoreIndex();
                        Push(sf);
                    }
                    return apdat_.RemoveAllMenuForms();
                }
            }
            else if (type_ == TYPE_CLERK_MENU)
            {
                // Kinds 3, 1 and 18 each push their screen. Every choice, matched or not, then
                // calls RemoveAllMenuForms.
                int[] i_ary_result = FrameMenu();

                if (i_ary_result != null)
                {
                    int i_kind = i_ary_result[0];
                    int i_num = i_ary_result[1];
                    if (i_kind == 3)
                    {
                        Push(new SubForm(TYPE_CLERK_MANAGER));
                    }
                    else if (i_kind == 1)
                    {
                        Push(new SubForm(TYPE_LEADER_STUDY));
                    }
                    else if (i_kind == 18)
                    {
                        Push(new SubForm(TYPE_FOODSEARCH_PLACE));
                    }
                    return apdat_.RemoveAllMenuForms();
                }
            }
            else if (type_ == TYPE_INFO_MENU)
            {
                int[] i_ary_result = FrameMenu();

                if (i_ary_result != null)
                {
                    int i_kind = i_ary_result[0];
                    int i_num = i_ary_result[1];
                    if (i_kind == 8)
                    {
                        Push(new SubForm(TYPE_STORE_INFO_TOP));
                    }
                    else if (i_kind == 9)
                    {
                        Push(new SubForm(TYPE_AREA_INFO_FROM_M));
                    }
                    else if (i_kind == 10)
                    {
                        // The recipe selection index is reset to 0 only on this path. The
                        // development screen's soft label 19 opens the same dictionary type
                        // without the reset, so it keeps the earlier value.
                        p_data.subWindow_recipeSelect_ = 0;
                        Push(new SubForm(TYPE_RECIPE_DICTIONARY));
                    }
                    else if (i_kind == 11)
                    {
                        Push(new SubForm(TYPE_GUEST_INFOALL));
                    }
                    else if (i_kind == 12)
                    {
                        Push(new SubForm(TYPE_CLERK_ALL));
                    }
                    return apdat_.RemoveAllMenuForms();
                }
            }
            else if (type_ == TYPE_SYSTEM_MENU)
            {
                // Answers to this menu's dialogs are read here. For result 0: id 99 clears dialog_
                // and opens AppData.SITE_URL, then falls through so FrameMenu still runs this
                // frame. Id 101 (set by kind 22 below) switches to the title form. Any other id,
                // including the quit dialog from kind 17 unless MakeDialog gives it 99 or 101,
                // removes every form. Other results just clear dialog_.
                if (dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        if (dialog_.dialogId_ == 99)
                        {
                            dialog_ = null;
                            kairo.unity.ui.Canvas.OpenBrowser(AppData.SITE_URL);
                        }
                        else
                        {
                            if (dialog_.dialogId_ == 101)
                            {
                                return formMan_.ChangeCurrentForm(apdat_.frmTitle_, false);
                            }
                            else
                            {
                                return formMan_.RemoveAllForms();
                            }
                        }
                    }
                    dialog_ = null;
                }
                int[] i_ary_result = FrameMenu();

                if (i_ary_result != null)
                {
                    int i_kind = i_ary_result[0];
                    int i_num = i_ary_result[1];
                    if (i_kind == 13)
                    {
                        Push(new SubForm(TYPE_SAVE));
                    }
                    else if (i_kind == 14)
                    {
                        Push(new SubForm(TYPE_CONFIG));
                    }
                    else if (i_kind == 15)
                    {
                        Push(new SubForm(TYPE_MANUAL));
                    }
                    else if (i_kind == 16)
                    {
                        // The ranking form is only pushed in full builds. In trial builds a talk
                        // form is shown instead, with -1 as its character index.
                        if (!kairo.common.cfg.Config.TRIAL_VERSION)
                        {
                            Push(new RankForm());
                        }
                        else
                        {
                            return Push(MakeTalkForm(-1, LT("ハイスコアは<br>正式版でご利用頂けます!!"), null));
                        }
                    }
                    else if (i_kind == 17)
                    {
                        // When GameDefines.B_NeedCallSDKQuit is set, quitting is handed to the SDK
                        // quit call and the frame ends without a confirmation dialog. Otherwise a
                        // yes/no dialog is kept in dialog_, and its answer is handled at the top
                        // of this branch on a later frame.
                        if (GameDefines.B_NeedCallSDKQuit)
                        {
                            TalkingDataGA.DoSDKCallQuit();
                            return true;
                        }
                        else
                        {
                            dialog_ = MakeDialog("ゲームを終了します", BUTTONSTR_HAI_IIE, 1);
                            return Push(dialog_);
                        }
                    }
                    else if (i_kind == 22)
                    {
                        // dialogId_ is set after MakeDialog and before Push. The answer handler
                        // tells this dialog from the quit dialog only by id 101.
                        dialog_ = MakeDialog("データを保存せず<br>タイトルに戻りますか", BUTTONSTR_HAI_IIE, 1);
                        dialog_.dialogId_ = 101;
                        return Push(dialog_);
                    }
                    return apdat_.RemoveAllMenuForms();
                }

                else
                {
                    if (apdat_.IsPushSoftLabel(5))
                    {
                        kairo.unity.ui.Canvas.OpenBrowser(GameDefines.URL_SITE);
                    }
                }
            }
            else if (type_ == TYPE_SAVE_MENU)
            {
                // This form reports its choice to its parent through result_: 0, 1 or 2. For 1 and
                // 2, result_ is written before the confirmation opens. A yes (result 0) then pops
                // this form with that value still in result_. A no clears dialog_, keeps the form
                // open and leaves result_ at 1 or 2 until a new choice replaces it.
                if (dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        return Pop();
                    }
                    dialog_ = null;
                }
                int[] i_ary_result = FrameMenu();
                if (i_ary_result != null)
                {
                    int i_kind = i_ary_result[0];
                    int i_num = i_ary_result[1];
                    // Kind 19 needs no confirmation and pops at once with result_ 0. Kinds other
                    // than 19 to 21 do nothing here, and no RemoveAllMenuForms is called in this
                    // branch.
                    if (i_kind == 19)
                    {
                        result_ = 0;
                        return Pop();
                    }
                    else if (i_kind == 20)
                    {
                        result_ = 1;
                        dialog_ = MakeDialog("今のセーブデータに<br>上書きされます", BUTTONSTR_HAI_IIE, 1);
                        return Push(dialog_);
                    }
                    else if (i_kind == 21)
                    {
                        result_ = 2;
                        dialog_ = MakeDialog("今のセーブデータは<br>消えてしまいます", BUTTONSTR_HAI_IIE, 1);
                        return Push(dialog_);
                    }
                }
            }
            else if (type_ == TYPE_TALK)
            {
                // textLay_.Frame runs every frame to advance the text. On a confirm press, text
                // that has not finished is flushed rather than skipped. Only a press after IsEnd
                // moves to the next string.
                textLay_.Frame();
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    if (textLay_.IsEnd())
                    {
                        textIdx_++;
                        if (textIdx_ < textAry_.Length)
                        {
                            textLay_.SetText(textAry_[textIdx_]); 
                        }
                        else
                        {
                            // When textAry_ is used up, nextIndex_ -1 closes the talk. Otherwise
                            // the next entry is loaded from AppData.talks_, after talkArg_
                            // substitution. The entry is split on tabs: field 1 is the following
                            // index and fields from 2 on are the pages. For "x\t5\tA\tB",
                            // nextIndex_ becomes 5 and textAry_ becomes [A, B]; field 0 is not
                            // read. Each chained entry needs at least three fields, since
                            // textAry_[0] is shown right away.
                            if (nextIndex_ == -1)
                            {
                                return fm.Pop();
                            }
                            else
                            {
                                string s_txt = AppData.talks_[nextIndex_];
                                if (talkArg_ != null)
                                {
                                    s_txt = StringUtil.Replace(s_txt, talkArg_);
                                }
                                string[] str_line = StringUtil.Split(s_txt, "\t");
                                nextIndex_ = java.lang.JInteger.ParseInt(str_line[1]);
                                textAry_ = new string[str_line.Length - 2];
                                java.lang.JSystem.Arraycopy(str_line, 2, textAry_, 0, str_line.Length - 2);
                                textIdx_ = 0;
                                textLay_.SetText(textAry_[textIdx_]);
                            }
                        }
                    }
                    else
                    {
                        textLay_.Flush();
                    }
                }
            }
            else if (type_ == TYPE_EVENT)
            {
                // The jingle is chosen once, on the first Update, while frame_ is still 0. The
                // entry of eventIds_ at page_ picks jingle 10 when it is 0 and jingle 6 otherwise.
                int i_temp = eventIds_[page_];
                if (frame_ == 0)
                {
                    if (i_temp == 0)
                    {//ゲージ上昇
                        apdat_.PlayJingle(10);
                    }
                    else
                    {//売上アップ
                        apdat_.PlayJingle(6);
                    }
                }
                // frame_ is increased before the input check. A confirm press before frame 60 only
                // jumps the animation to its end; a press at or after 60 pops the form. For
                // example, a press at frame 30 sets frame_ to 60, and the next press closes it.
                frame_++;
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    if (frame_ < 60)
                    {
                        frame_ = 60;
                    }
                    else if (frame_ >= 60)
                    {
                        fm.Pop();
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_CONFIG)
            {
                // frame_ cycles 0 to 19. Keys 131072 and 524288 move select_ over CONFIG_NAMES
                // with wrap-around. The stored setting is then read and normalised, so that every
                // entry can be edited as an index from 0 up to its CONFIG_VALUE_MAX.
                frame_ = (frame_ + 1) % 20;
                if (Jp())
                {
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        select_ = (select_ - 1 + CONFIG_NAMES.Length) % CONFIG_NAMES.Length;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        select_ = (select_ + 1) % CONFIG_NAMES.Length;
                    }

                    int i_tmp = GetTouchValue(CONFIG_VALUES[select_], 0);
                    // Reversed settings are stored flipped: a stored 1 is shown as 0, and a stored
                    // 0 as 1.
                    if (CONFIG_VALUE_REVERSE[select_])
                    {
                        i_tmp = (i_tmp + 1) % 2;
                    }
                    // Orientation is stored as -1 or as an actual orientation value. It is shown
                    // as 0 for -1 and as 1 for anything else.
                    if (select_ == CONFIG_ORIENTATION)
                    {
                        if (i_tmp == -1)
                        {
                            i_tmp = 0;
                        }
                        else
                        {
                            i_tmp = 1;
                        }
                    }

                    int i_befr = i_tmp;

                    // The speed entry cannot be changed while sysSave_.ints[9] is 0. Keys 65536
                    // and 262144 step the value down or up modulo its maximum; with a maximum of
                    // 2, 0 - 1 + 2 gives 1.
                    if (select_ != CONFIG_SPEED || apdat_.sysSave_.ints[9] != 0)
                    {
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            i_tmp = (i_tmp - 1 + CONFIG_VALUE_MAX[select_]) % CONFIG_VALUE_MAX[select_];
                        }
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            i_tmp = (i_tmp + 1) % CONFIG_VALUE_MAX[select_];
                        }
                    }
                    // The setting is written back only when the shown value changed, and the
                    // normalisation is undone first. For example, orientation stored as -1 is
                    // shown as 0; one step up gives 1, so app_.GetOrientation() is stored. A
                    // reversed setting stored as 1 is shown as 0; stepping to 1 stores 0.
                    if (i_befr != i_tmp)
                    {
                        if (CONFIG_VALUE_REVERSE[select_])
                        {
                            i_tmp = (i_tmp + 1) % 2;
                        }

                        if (select_ == CONFIG_ORIENTATION)
                        {
                            if (i_tmp == 0)
                            {
                                i_tmp = -1;
                            }
                            else
                            {
                                i_tmp = app_.GetOrientation();
                            }
                        }

                        SetTouchValue(CONFIG_VALUES[select_], i_tmp);
                    }

                    // Leaving with soft label 2 saves the system data. An exception is logged only
                    // when Config.PRINT is set and is otherwise ignored. The redraw and pop happen
                    // whether or not the save succeeded.
                    if (apdat_.IsPushSoftLabel(2))
                    {
                        try
                        {
                            apdat_.SaveSystem();
                        }
                        catch (System.Exception e)
                        {
                            if (kairo.common.cfg.Config.PRINT)
                            {
                                Log.Info(e);
                            }
                        }
                        formMan_.DrawAllForms();
                        apdat_.frmGame_.SetAllDraw();
                        return Pop();
                    }
                }

                else if (En())
                {
                    // This mirrors the Japanese branch with the CONFIG_EN_* tables. In addition,
                    // the currency entry is stepped over when the language code is neither ja-JP
                    // nor en-US. Moving back from the entry after currency lands on currency, and
                    // select_-- then moves one further. So with currency at index 3, moving back
                    // from 4 ends on 2.
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        select_ = (select_ - 1 + CONFIG_EN_NAMES.Length) % CONFIG_EN_NAMES.Length;

                        if (Language.GetLanguageCode() != "ja-JP" && Language.GetLanguageCode() != "en-US" && select_ == CONFIG_EN_CURRENCY)
                        {
                            select_--;
                        }
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        select_ = (select_ + 1) % CONFIG_EN_NAMES.Length;

                        if (Language.GetLanguageCode() != "ja-JP" && Language.GetLanguageCode() != "en-US" && select_ == CONFIG_EN_CURRENCY)
                        {
                            select_++;
                        }
                    }

                    // The same normalisation as in the Japanese branch, using the
                    // CONFIG_EN_VALUE_REVERSE flags and the CONFIG_EN_ORIENTATION index.
                    int i_tmp = GetTouchValue(CONFIG_EN_VALUES[select_], 0);
                    if (CONFIG_EN_VALUE_REVERSE[select_])
                    {
                        i_tmp = (i_tmp + 1) % 2;
                    }
                    if (select_ == CONFIG_EN_ORIENTATION)
                    {
                        if (i_tmp == -1)
                        {
                            i_tmp = 0;
                        }
                        else
                        {
                            i_tmp = 1;
                        }
                    }

                    int i_befr = i_tmp;

                    if (select_ != CONFIG_EN_SPEED || apdat_.sysSave_.ints[9] != 0)
                    {
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            i_tmp = (i_tmp - 1 + CONFIG_EN_VALUE_MAX[select_]) % CONFIG_EN_VALUE_MAX[select_];
                        }
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            i_tmp = (i_tmp + 1) % CONFIG_EN_VALUE_MAX[select_];
                        }
                    }

                    if (i_befr != i_tmp)
                    {
                        if (CONFIG_EN_VALUE_REVERSE[select_])
                        {
                            i_tmp = (i_tmp + 1) % 2;
                        }

                        if (select_ == CONFIG_EN_ORIENTATION)
                        {
                            if (i_tmp == 0)
                            {
                                i_tmp = -1;
                            }
                            else
                            {
                                i_tmp = app_.GetOrientation();
                            }
                        }

                        // A change to the currency entry also marks the whole game form for redraw
                        // at once, so shown prices pick up the new unit before the settings screen
                        // is closed.
                        SetTouchValue(CONFIG_EN_VALUES[select_], i_tmp);

                        //通貨単位
                        if (select_ == CONFIG_EN_CURRENCY)
                        {
                            apdat_.frmGame_.SetAllDraw();
                        }
                    }

                    // Unlike the Japanese branch, SetAllDraw is called inside the try as well as
                    // after it. If SaveSystem throws, the call after the catch still marks the
                    // redraw.
                    if (apdat_.IsPushSoftLabel(2))
                    {
                        try
                        {
                            apdat_.SaveSystem();
                            apdat_.frmGame_.SetAllDraw();
                        }
                        catch (System.Exception e)
                        {
                            if (kairo.common.cfg.Config.PRINT)
                            {
                                Log.Info(e);
                            }
                        }
                        formMan_.DrawAllForms();
                        apdat_.frmGame_.SetAllDraw();
                        return Pop();
                    }
                }
            }
            else if (type_ == TYPE_MANUAL)
            {//ヘルプ
                // Key 1048576 and key 262144 both move to the next page, wrapping from the last
                // page to the first. Key 65536 moves back.
                frame_ = (frame_ + 1) % int.MaxValue;
                int i_befr = page_;
                if (canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyRepeat(262144))
                {
                    page_ = (page_ + 1) % apdat_.manualTexts_.Length;
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    page_ = (page_ - 1 + apdat_.manualTexts_.Length) % apdat_.manualTexts_.Length;
                }
                // Text is replaced only when page_ changes, so the page shown when the form opens
                // is whatever textLay_ already holds. Pages 15 and 16 have an amount substituted
                // through YEN: 500000 and 1500000. Flush shows the new page in full right away.
                if (i_befr != page_)
                {
                    string s_txtTemp = apdat_.manualTexts_[page_];
                    if (page_ == 15)
                    {
                        s_txtTemp = StringUtil.Replace(s_txtTemp, YEN("", 500000));
                    }
                    else if (page_ == 16)
                    {
                        s_txtTemp = StringUtil.Replace(s_txtTemp, YEN("", 1500000));
                    }
                    textLay_.SetText(s_txtTemp);
                    textLay_.Flush();
                }
                // Update_manual is called on every frame that the last page is shown, not only on
                // arrival.
                if (page_ == apdat_.manualTexts_.Length - 1)
                {
                    p_data.Update_manual();
                }

                if (apdat_.IsPushSoftLabel(2, 1048576))
                {
                    return fm.Pop();
                }
            }
            else if (type_ == TYPE_SAVE)
            {//セーブ
                // A three-step state machine. Step 0 only moves to 1, so the save runs one Update
                // after the form opens. Step 1 saves and sets text_ to a success message or to a
                // failure message built from apdat_.saveLine_ and the exception. Step 2 waits for
                // the close input.
                if (saveState_ == 0)
                {
                    saveState_ = 1;
                }
                else if (saveState_ == 1)
                {
                    try
                    {
                        apdat_.SaveGame();
                        text_ = "ゲームセーブ完了";
                    }
                    catch (System.Exception e)
                    {
                        if (kairo.common.cfg.Config.PRINT)
                        {
                            Log.Info(e);
                        }
                        text_ = LT("セーブに失敗しました【<0>】", apdat_.saveLine_) + e;
                    }

                    saveState_ = 2;
                }
                else if (saveState_ == 2 && apdat_.IsPushSoftLabel(2, 1048576))
                {
                    return fm.Pop();
                }
            }
            else if (type_ == TYPE_NEWS)
            {
                // Keys 65536 and 262144 page with wrap-around; adding pagesNum_ in the forward
                // case does not change the result. A confirm press moves forward without wrap and
                // closes the form after the last page. With pagesNum_ = 3, a confirm on page 2
                // makes page_ 3, so the form pops.
                frame_ = (frame_ + 1) % 20;

                if (canvas_.CheckKeyRepeat(65536))
                {
                    page_ = (page_ - 1 + pagesNum_) % pagesNum_;
                }
                if (canvas_.CheckKeyRepeat(262144))
                {
                    page_ = (page_ + 1 + pagesNum_) % pagesNum_;
                }
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    page_++;
                    if (page_ >= pagesNum_)
                    {
                        return fm.Pop();
                    }
                }

                if (apdat_.IsPushSoftLabel(2))
                {
                    return fm.Pop();
                }
            }
            else if (type_ == TYPE_WAIT)
            {
                // value1_ counts frames down. With value1_ = 30 the form pops on the 30th Update,
                // and a start value of 0 or less pops on the first.
                value1_--;
                if (value1_ <= 0)
                {
                    return fm.Pop();
                }
            }
            else if (type_ == TYPE_CLEARPOINT)
            {
                Update_clearPoint();
            }
            else if (type_ == TYPE_DIALOG_SYSTEM)
            {
                // The form redraws all forms every frame and ignores input until frame_ has passed
                // 3, so a press in the first few frames cannot close it.
                frame_ = frame_ + 1;
                formMan_.DrawAllForms();
                if (frame_ > 3)
                {
                    if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                    {
                        fm.Pop();
                    }
                    else if (apdat_.IsPushSoftLabel(2))
                    {
                        fm.Pop();
                    }
                }
            }
            else if (type_ == TYPE_TEST_BUILD)
            {
            }
            else if (type_ == TYPE_MAPCHANGE)
            {
                // Keys 65536 and 262144, or soft label 7, step through the stores in
                // p_data.now_store and skip null slots. With [A, null, C] and page_ 0, stepping
                // back goes to index 2. The loops only end on a non-null entry, so now_store needs
                // at least one store.
                formMan_.DrawAllForms();
                frame_ = frame_ + 1;
                int i_befr = page_;

                p_data.Update_btmBar();

                if (canvas_.CheckKeyPulse(65536))
                {
                    while (true)
                    {
                        page_ = (page_ - 1 + p_data.now_store.Length) % p_data.now_store.Length;
                        if (p_data.now_store[page_] != null)
                        {
                            break;
                        }
                    }
                }
                if (canvas_.CheckKeyPulse(262144) || apdat_.IsPushSoftLabel(7))
                {
                    while (true)
                    {
                        page_ = (page_ + 1) % p_data.now_store.Length;
                        if (p_data.now_store[page_] != null)
                        {
                            break;
                        }
                    }
                }
                // Closing is checked before the map switch below. A page change and a close in the
                // same frame still run ChangeMap after fm.Pop.
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    fm.Pop();
                }

                // ChangeMap and a full redraw run only when page_ actually changed this frame.
                if (i_befr != page_)
                {
                    apdat_.ChangeMap(page_);
                    apdat_.frmGame_.SetAllDraw();
                }
            }
            else if (type_ == TYPE_GUEST_INFO || type_ == TYPE_GUEST_INFO_FROM_G)
            {
                // Soft label 18 opens the guest's store review, copying human_index to the new
                // form. Only the confirm path of TYPE_GUEST_INFO resets the camera;
                // TYPE_GUEST_INFO_FROM_G and soft label 2 just pop.
                frame_ = frame_ + 1;
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    if (type_ == TYPE_GUEST_INFO)
                    {
                        //プレイヤーの位置を最初に戻す
                        apdat_.camera.ChangeState(1);
                    }
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(18))
                {//口コミ詳細
                    SubForm sf = new SubForm(TYPE_GUEST_STOREEVA);
                    sf.human_index = human_index;
                    return Push(sf);
                }
            }
            else if (type_ == TYPE_CLERK_INFO || type_ == TYPE_CLERK_INFO_FROM_MAIN || type_ == TYPE_CLERK_INFO_FROM_ALL || type_ == TYPE_CLERK_SELECT || type_ == TYPE_CLERK_JOBOFFER)
            {
                // Five clerk screens share this branch. They differ in where the shown clerk comes
                // from. The FROM_MAIN and FROM_ALL types index apdat_.clerkData_ with
                // clerkData_index. TYPE_CLERK_INFO and TYPE_CLERK_JOBOFFER take the entry of ary2
                // at page2_. TYPE_CLERK_SELECT turns the clerks_stock entry at page2_ into a
                // clerkData_ index.
                frame_ = frame_ + 1;

                data.ClerkData clerkgo = null;
                if (type_ == TYPE_CLERK_INFO_FROM_MAIN || type_ == TYPE_CLERK_INFO_FROM_ALL)
                {
                    clerkgo = apdat_.clerkData_[clerkData_index];
                }
                else if (type_ == TYPE_CLERK_INFO)
                {
                    clerkgo = (data.ClerkData)ary2.ElementAt(page2_);
                }
                else if (type_ == TYPE_CLERK_SELECT)
                {
                    int i_tmp = ((java.lang.JInteger)p_data.clerks_stock.ElementAt(page2_)).IntValue();
                    clerkgo = apdat_.clerkData_[i_tmp];
                }
                else if (type_ == TYPE_CLERK_JOBOFFER)
                {
                    clerkgo = (data.ClerkData)ary2.ElementAt(page2_);
                }

                // The job-offer screen opens two kinds of yes/no dialog and tells them apart by
                // dialog_.value1_. Value 1 (decline) pops and moves the management plan to its
                // nextState_fail_. Value 2 (hire) pops, runs event 185 once, then runs event 33
                // with the clerk's name. The returned form gets character index id_ + 1000, the
                // same offset the clerk manager uses for clerk talk forms. Finally the clerk is
                // added, placed and store values are refreshed. A "no" only clears dialog_.
                if (type_ == TYPE_CLERK_JOBOFFER)
                {
                    if (dialog_ != null)
                    {
                        if (dialog_.result_ == 0)
                        {
                            if (dialog_.value1_ == 1)
                            {//採用見送り
                                fm.Pop();
                                dialog_ = null;
                                data.ManagePlan plan_ = apdat_.mplan_[mplan_index];
                                plan_.ChangeState(plan_.nextState_fail_);
                            }
                            else if (dialog_.value1_ == 2)
                            {//採用
                                fm.Pop();
                                dialog_ = null;
                                if (!apdat_.CheckAlreadyEvent(185))
                                {
                                    apdat_.ExecEvent(185);
                                }
                                SubForm temp = apdat_.ExecEvent(33, clerkgo.name_);
                                temp.humanCharaIndex_ = clerkgo.id_ + 1000;

                                p_data.AddNewClerk(clerkgo.id_);
                                p_data.SetClerkRestroomToStore(clerkgo);
                                p_data.RefreshStoreParam();
                            }
                        }
                        dialog_ = null;
                    }
                }
                else
                {
                    //子フォームがあれば待機
                    if (dialog_ != null)
                    {
                        // In the other clerk screens, dialog_ is the kitchen/hall dialog opened
                        // below. Any result other than -1 opens the job-select form with the clerk
                        // id and the chosen button in value1_. That form is kept in subForm_ so
                        // its result can be read on a later frame.
                        if (dialog_.result_ != -1)
                        {
                            subForm_ = new SubForm(TYPE_CLERK_JOBSELECT);
                            subForm_.clerkData_index = clerkgo.id_;
                            subForm_.value1_ = dialog_.result_;
                            dialog_ = null;
                            return Push(subForm_);
                        }
                        else
                        {
                            dialog_ = null;
                        }
                    }
                    // Job select sets result_ 1 after a job change. In that case ary1 is rebuilt
                    // as {job index, level} pairs for each job of level above 0, and page_ goes
                    // back to 0. subForm_ is cleared whatever the result.
                    if (subForm_ != null)
                    {
                        if (subForm_.result_ == 1)
                        {
                            page_ = 0;
                            if (ary1.Size() > 0)
                            {
                                ary1.RemoveAllElements();
                            }
                            for (int i = 0; i < clerkgo.job_lv_.Length; i++)
                            {
                                if (clerkgo.job_lv_[i] > 0)
                                {
                                    ary1.AddElement(new int[] { i, clerkgo.job_lv_[i] });
                                }
                            }
                        }
                        subForm_ = null;
                    }
                }
                // scrollValue_ holds the page between frames, and page_ is reloaded from it here.
                // If scrollValue_ was changed to 1 elsewhere, select_ is set as if that page was
                // entered by key: 0 when coming from page 0 and 2 when coming from page 2.
                if (page_ != scrollValue_ && scrollValue_ == 1)
                {
                    if (page_ == 0)
                    {
                        select_ = 0;
                    }
                    else if (page_ == 2)
                    {
                        select_ = 2;
                    }
                }
                page_ = scrollValue_;
                {//上下入力
                    int i_befr = page_;
                    // Page 0 and page 1 come first. Each further page shows up to 6 entries of
                    // ary1, and there is always at least one such page. With 0 or 6 entries there
                    // are 3 pages in all, with 7 there are 4, and with 13 there are 5; C# integer
                    // division turns (0 - 1) / 6 into 0.
                    int i_pages = 2 + ((ary1.Size() - 1) / 6 + 1);

                    if (page_ == 0)
                    {
                        if (canvas_.CheckKeyRepeat(131072))
                        {
                            page_ = (page_ - 1 + i_pages) % i_pages;
                        }
                        if (canvas_.CheckKeyRepeat(524288))
                        {
                            page_ = (page_ + 1) % i_pages;
                        }
                    }
                    else if (page_ == 1)
                    {
                        // On page 1, the job-offer screen moves between pages directly. The other
                        // screens first move select_ through rows 0 to 2 and only leave the page
                        // at either end: row 0 with key 131072 goes to page 0, and row 2 with key
                        // 524288 goes to page 2. Those moves do not wrap.
                        if (type_ == TYPE_CLERK_JOBOFFER)
                        {
                            if (canvas_.CheckKeyRepeat(131072))
                            {
                                page_--;
                            }
                            if (canvas_.CheckKeyRepeat(524288))
                            {
                                page_++;
                            }
                        }
                        else
                        {
                            if (canvas_.CheckKeyRepeat(131072))
                            {
                                if (select_ == 0)
                                {
                                    page_ = 0;
                                }
                                else
                                {
                                    select_--;
                                }
                            }
                            else if (canvas_.CheckKeyRepeat(524288))
                            {
                                if (select_ == 2)
                                {
                                    page_ = 2;
                                }
                                else
                                {
                                    select_++;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (canvas_.CheckKeyRepeat(131072))
                        {
                            page_ = (page_ - 1 + i_pages) % i_pages;
                        }
                        if (canvas_.CheckKeyRepeat(524288))
                        {
                            page_ = (page_ + 1) % i_pages;
                        }
                    }
                    // The new page is stored back so it survives to the next frame. Entering page
                    // 1 sets select_ by the page it came from, using the same rule as above.
                    scrollValue_ = page_;

                    if (i_befr != page_)
                    {
                        if (page_ == 1)
                        {
                            if (i_befr == 0)
                            {
                                select_ = 0;
                            }
                            else if (i_befr == 2)
                            {
                                select_ = 2;
                            }
                        }
                    }
                }

                // page2_ steps through clerks_stock with wrap-around. On a change,
                // SetClerkWindowData reloads the shown clerk and page_ becomes 0 for the rest of
                // this frame. On the next frame, page_ is reloaded from scrollValue_ at the top of
                // this branch.
                if (type_ == TYPE_CLERK_SELECT)
                {
                    int i_befr = page2_;
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        page2_ = (page2_ - 1 + p_data.clerks_stock.Size()) % p_data.clerks_stock.Size();
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        page2_ = (page2_ + 1) % p_data.clerks_stock.Size();
                    }
                    if (page2_ != i_befr)
                    {
                        SetClerkWindowData(type_);
                        page_ = 0;
                    }
                    if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                    {
                        // A confirm on page 0 takes the clerk id out of the stock, returns it in
                        // result_ and pops. The clerk manager's sub-form handler then places that
                        // id into the slot it was opened for.
                        if (page_ == 0)
                        {
                            if (page2_ < p_data.clerks_stock.Size())
                            {
                                int i_back = ((java.lang.JInteger)p_data.clerks_stock.ElementAt(page2_)).IntValue();
                                p_data.clerks_stock.RemoveElementAt(page2_);
                                result_ = i_back;
                                return fm.Pop();
                            }
                        }
                        else if (page_ == 1)
                        {
                            // When skill row 0 is chosen and the clerk's job has learn_skillId[0]
                            // set to anything other than -1, event 51 runs instead of the skill
                            // picker. Other rows store the row in p_data.clerk_skillSet_index,
                            // which the skill-select form reads to know which slot to fill.
                            if (select_ == 0 && clerkgo.job_.learn_skillId[0] != -1)
                            {
                                apdat_.ExecEvent(51, null, null);
                            }
                            else
                            {
                                p_data.clerk_skillSet_index = select_;
                                SubForm sf = new SubForm(TYPE_CLERK_SKILL_SELECT);
                                sf.clerkData_index = clerkgo.id_;
                                return Push(sf);
                            }
                        }
                        else
                        {
                            // Clerks placed in a store get a prompt that names their current duty,
                            // and the default button follows it. The clerk manager writes jobInfo_
                            // 1 for a hall slot and 2 for a kitchen slot, so any value other than
                            // 1 is shown as kitchen with default button 0. Clerks not in a store
                            // get the short prompt with the default button. The non-Japanese
                            // branch runs each piece through LT and adds two leading spaces.
                            if (clerkgo.nowStoreIndex != -1)
                            {
                                if (Jp())
                                {
                                    string s_tempTxt = "現在担当　";
                                    int i_tmp = 0;
                                    if (clerkgo.jobInfo_ == 1)
                                    {
                                        s_tempTxt += "ホール";
                                        i_tmp = 1;
                                    }
                                    else
                                    {
                                        s_tempTxt += "キッチン";
                                        i_tmp = 0;
                                    }
                                    dialog_ = MakeDialog("どちらのタイプにしますか<br>" + s_tempTxt, "キッチン\tホール", i_tmp);
                                }
                                else
                                {
                                    string s_tempTxt = LT("現在担当") + "　";
                                    int i_tmp = 0;
                                    if (clerkgo.jobInfo_ == 1)
                                    {
                                        s_tempTxt += LT("ホール");
                                        i_tmp = 1;
                                    }
                                    else
                                    {
                                        s_tempTxt += LT("キッチン");
                                        i_tmp = 0;
                                    }
                                    string s_tempTxt2 = "  " + LT("どちらのタイプにしますか<br>") + s_tempTxt;

                                    dialog_ = MakeDialog(s_tempTxt2, "キッチン\tホール", i_tmp);
                                }
                            }
                            else
                            {
                                dialog_ = MakeDialog("どちらのタイプにしますか", "キッチン\tホール");
                            }
                            return Push(dialog_);
                        }
                    }
                    else if (apdat_.IsPushSoftLabel(2))
                    {
                        // Cancelling reports -1 so the caller can tell that nothing was chosen.
                        result_ = -1;
                        fm.Pop();
                    }
                    // TYPE_CLERK_SELECT always ends the frame here, so none of the branches below
                    // run for it.
                    return true;
                }
                else if (type_ == TYPE_CLERK_JOBOFFER)
                {
                    {
                        // The applicant list in ary2 is paged with wrap-around. A change reloads
                        // the window and resets page_, as in the stock-select screen.
                        int i_befr = page2_;
                        int isize = ary2.Size();
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            page2_ = (page2_ - 1 + isize) % isize;
                        }
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            page2_ = (page2_ + 1) % isize;
                        }
                        if (page2_ != i_befr)
                        {
                            SetClerkWindowData(type_);
                            page_ = 0;
                        }
                    }

                    if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                    {
                        // For a plan whose task_ is 8, confirm runs event 32 and hands the clerk
                        // and plan ids to the mini-game form. It then pushes that form and returns
                        // Pop() for this one. Any other task asks to hire, with value1_ 2 marking
                        // the dialog for the handler at the top of this branch.
                        data.ManagePlan mplan = apdat_.mplan_[mplan_index];
                        if (mplan.task_ == 8)
                        {//広告案
                            apdat_.ExecEvent(32, clerkgo.name_);
                            apdat_.frmMiniGame_.clerkData_index = clerkgo.id_;
                            apdat_.frmMiniGame_.mplan_index = mplan.id_;
                            Push(apdat_.frmMiniGame_);
                            return Pop();
                        }
                        else//求人
                        {
                            string temp_ = LT("<0>さんを<br>採用しますか", clerkgo.name_);
                            dialog_ = MakeDialog(temp_, BUTTONSTR_HAI_IIE);
                            dialog_.value1_ = 2;
                            return Push(dialog_);
                        }
                    }
                    else if (apdat_.IsPushSoftLabel(2))
                    {
                        // Soft label 2 does not close the screen straight away. It opens a decline
                        // confirmation tagged value1_ 1, and only a yes in that dialog pops the
                        // form and fails the plan.
                        dialog_ = MakeDialog("今回の採用は見送りますか", BUTTONSTR_HAI_IIE);
                        dialog_.value1_ = 1;
                        return Push(dialog_);
                    }
                }
                else if (type_ == TYPE_CLERK_INFO)
                {
                    // Page 0 offers menu serving, page 1 the skill rows, and any later page the
                    // kitchen/hall choice. page2_ steps through ary2 as in the job-offer screen.
                    int i_befr = page2_;
                    int isize = ary2.Size();
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        page2_ = (page2_ - 1 + isize) % isize;
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        page2_ = (page2_ + 1) % isize;
                    }
                    if (page2_ != i_befr)
                    {
                        SetClerkWindowData(type_);
                        page_ = 0;
                    }

                    if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                    {
                        if (page_ == 0)
                        {//メニュー提供
                            // The serving screen receives the clerk's id_ through clerkData_index
                            // before it is pushed.
                            SubForm sf = new SubForm(TYPE_MENUPROVIDE);
                            sf.clerkData_index = clerkgo.id_;
                            return Push(sf);
                        }
                        else if (page_ == 1)
                        {
                            // Returns true right after event 51, so the skill picker is not opened
                            // on the same frame.
                            if (select_ == 0 && clerkgo.job_.learn_skillId[0] != -1)
                            {
                                apdat_.ExecEvent(51, null, null);
                                return true;
                            }
                            p_data.clerk_skillSet_index = select_;
                            SubForm sf = new SubForm(TYPE_CLERK_SKILL_SELECT);
                            sf.clerkData_index = clerkgo.id_;
                            return Push(sf);
                        }
                        else
                        {
                            if (clerkgo.nowStoreIndex != -1)
                            {
                                if (Jp())
                                {
                                    string s_tempTxt = "現在担当　";
                                    int i_tmp = 0;
                                    if (clerkgo.jobInfo_ == 1)
                                    {
                                        s_tempTxt += "ホール";
                                        i_tmp = 1;
                                    }
                                    else
                                    {
                                        s_tempTxt += "キッチン";
                                        i_tmp = 0;
                                    }
                                    dialog_ = MakeDialog("どちらのタイプにしますか<br>" + s_tempTxt, "キッチン\tホール", i_tmp);
                                }
                                else
                                {
                                    string s_tempTxt = LT("現在担当") + "　";
                                    int i_tmp = 0;
                                    if (clerkgo.jobInfo_ == 1)
                                    {
                                        s_tempTxt += LT("ホール");
                                        i_tmp = 1;
                                    }
                                    else
                                    {
                                        s_tempTxt += LT("キッチン");
                                        i_tmp = 0;
                                    }
                                    string s_tempTxt2 = "  " + LT("どちらのタイプにしますか<br>") + s_tempTxt;

                                    dialog_ = MakeDialog(s_tempTxt2, "キッチン\tホール", i_tmp);
                                }
                            }
                            else
                            {
                                dialog_ = MakeDialog("どちらのタイプにしますか", "キッチン\tホール");
                            }
                            return Push(dialog_);
                        }
                    }
                    else if (apdat_.IsPushSoftLabel(2))
                    {
                        fm.Pop();
                    }
                    else if (apdat_.IsPushSoftLabel(17))
                    {
                        if (clerkgo.nowStoreIndex != -1)
                        {
                            if (Jp())
                            {
                                string s_tempTxt = "現在担当　";
                                int i_tmp = 0;
                                if (clerkgo.jobInfo_ == 1)
                                {
                                    s_tempTxt += "ホール";
                                    i_tmp = 1;
                                }
                                else
                                {
                                    s_tempTxt += "キッチン";
                                    i_tmp = 0;
                                }
                                dialog_ = MakeDialog("どちらのタイプにしますか<br>" + s_tempTxt, "キッチン\tホール", i_tmp);
                            }
                            else
                            {
                                string s_tempTxt = LT("現在担当") + "　";
                                int i_tmp = 0;
                                if (clerkgo.jobInfo_ == 1)
                                {
                                    s_tempTxt += LT("ホール");
                                    i_tmp = 1;
                                }
                                else
                                {
                                    s_tempTxt += LT("キッチン");
                                    i_tmp = 0;
                                }
                                string s_tempTxt2 = "  " + LT("どちらのタイプにしますか<br>") + s_tempTxt;

                                dialog_ = MakeDialog(s_tempTxt2, "キッチン\tホール", i_tmp);
                            }
                        }
                        else
                        {
                            dialog_ = MakeDialog("どちらのタイプにしますか", "キッチン\tホール");
                        }
                        return Push(dialog_);
                    }
                }
                else
                {//TYPE_CLERK_INFO_FROM_MAIN or TYPE_CLERK_INFO_FROM_ALL
                    // These two types have no page2_ list, so the shown clerk stays fixed at
                    // clerkData_index. Otherwise they handle the same actions as TYPE_CLERK_INFO.
                    if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                    {
                        if (page_ == 0)
                        {//メニュー提供
                            SubForm sf = new SubForm(TYPE_MENUPROVIDE);
                            sf.clerkData_index = clerkgo.id_;
                            return Push(sf);
                        }
                        else if (page_ == 1)
                        {
                            if (select_ == 0 && clerkgo.job_.learn_skillId[0] != -1)
                            {
                                apdat_.ExecEvent(51, null, null);
                                return true;
                            }
                            p_data.clerk_skillSet_index = select_;
                            SubForm sf = new SubForm(TYPE_CLERK_SKILL_SELECT);
                            // Here the skill picker receives clerkData_index directly, where the
                            // other screens pass clerkgo.id_.
                            sf.clerkData_index = clerkData_index;
                            return Push(sf);
                        }
                        else
                        {
                            if (clerkgo.nowStoreIndex != -1)
                            {
                                if (Jp())
                                {
                                    string s_tempTxt = "現在担当　";
                                    int i_tmp = 0;
                                    if (clerkgo.jobInfo_ == 1)
                                    {
                                        s_tempTxt += "ホール";
                                        i_tmp = 1;
                                    }
                                    else
                                    {
                                        s_tempTxt += "キッチン";
                                        i_tmp = 0;
                                    }
                                    dialog_ = MakeDialog("どちらのタイプにしますか<br>" + s_tempTxt, "キッチン\tホール", i_tmp);
                                }
                                else
                                {
                                    string s_tempTxt = LT("現在担当") + "　";
                                    int i_tmp = 0;
                                    if (clerkgo.jobInfo_ == 1)
                                    {
                                        s_tempTxt += LT("ホール");
                                        i_tmp = 1;
                                    }
                                    else
                                    {
                                        s_tempTxt += LT("キッチン");
                                        i_tmp = 0;
                                    }
                                    string s_tempTxt2 = "  " + LT("どちらのタイプにしますか<br>") + s_tempTxt;

                                    dialog_ = MakeDialog(s_tempTxt2, "キッチン\tホール", i_tmp);
                                }
                            }
                            else
                            {
                                dialog_ = MakeDialog("どちらのタイプにしますか", "キッチン\tホール");
                            }
                            return Push(dialog_);
                        }
                    }
                    else if (apdat_.IsPushSoftLabel(2))
                    {
                        fm.Pop();
                    }
                    else if (apdat_.IsPushSoftLabel(17))
                    {
                        if (clerkgo.nowStoreIndex != -1)
                        {
                            if (Jp())
                            {
                                string s_tempTxt = "現在担当　";
                                int i_tmp = 0;
                                if (clerkgo.jobInfo_ == 1)
                                {
                                    s_tempTxt += "ホール";
                                    i_tmp = 1;
                                }
                                else
                                {
                                    s_tempTxt += "キッチン";
                                    i_tmp = 0;
                                }
                                dialog_ = MakeDialog("どちらのタイプにしますか<br>" + s_tempTxt, "キッチン\tホール", i_tmp);
                            }
                            else
                            {
                                string s_tempTxt = LT("現在担当") + "　";
                                int i_tmp = 0;
                                if (clerkgo.jobInfo_ == 1)
                                {
                                    s_tempTxt += LT("ホール");
                                    i_tmp = 1;
                                }
                                else
                                {
                                    s_tempTxt += LT("キッチン");
                                    i_tmp = 0;
                                }
                                string s_tempTxt2 = "  " + LT("どちらのタイプにしますか<br>") + s_tempTxt;

                                dialog_ = MakeDialog(s_tempTxt2, "キッチン\tホール", i_tmp);
                            }
                        }
                        else
                        {
                            dialog_ = MakeDialog("どちらのタイプにしますか", "キッチン\tホール");
                        }
                        return Push(dialog_);
                    }
                }
            }
            else if (type_ == TYPE_CLERK_MANAGER)
            {
                // The clerk manager. page2_ picks the area: 0 is the left menu list, 1 the kitchen
                // slots of a store, 2 its hall slots, 3 the action list for a picked clerk, and 5
                // the stock grid. page_ indexes p_data.clerkM_menu. Each entry is an int pair: {0,
                // store index} for a store, or {1, …} for the stock.
                frame_ = frame_ + 1;

                int i_befr = page2_;
                // Snapshot of the picked clerk id, compared at the end of the branch to spot a
                // release made during this frame.
                int i_clerkId = p_data.s1_clerkId;

                int[] i_mentries = (int[])p_data.clerkM_menu.ElementAt(page_);
                // Only the exit confirmation is kept in dialog_ here. A yes refreshes store values
                // and closes the manager; any other answer just clears it.
                if (dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        dialog_ = null;
                        p_data.RefreshStoreParam();
                        return fm.Pop();
                    }
                    dialog_ = null;
                }
                // subForm_ is the stock-select form pushed for an empty slot. For a store entry
                // and a result other than -1, the chosen clerk goes into kitchen or hall slot
                // select_. jobInfo_ is set to 2 for kitchen or 1 for hall, the clerk is added to
                // the hall manager, store membership is recomputed and a random line from
                // CLERKGO_MESSAGE row 0 or 1 is shown. Any other result only clears subForm_ and
                // recomputes membership.
                if (subForm_ != null)
                {
                    int i_ch = subForm_.result_;
                    if (i_mentries[0] == 0 && i_ch != -1)
                    {
                        data.Store store_temp = p_data.now_store[i_mentries[1]];
                        int i_ttt = 0;
                        if (page2_ == 1)
                        {
                            store_temp.clerk_kitchen[select_] = i_ch;
                            i_ttt = 2;
                        }
                        else if (page2_ == 2)
                        {
                            store_temp.clerk_hall[select_] = i_ch;
                            i_ttt = 1;
                        }
                        apdat_.clerkData_[i_ch].jobInfo_ = i_ttt;
                        apdat_.hm.AddClerk(i_mentries[1], i_ttt, i_ch);
                        p_data.SetClerkBelongStoreId();
                        subForm_ = null;

                        int i_temp = 0;
                        if (page2_ == 2)
                        {
                            i_temp = 1;
                        }
                        int i_rnd = game.GameUtil.Random(CLERKGO_MESSAGE[i_temp].Length);
                        SubForm sf = MakeTalkForm(i_ch + 1000, LT(CLERKGO_MESSAGE[i_temp][i_rnd]), apdat_.clerkData_[i_ch].name_);
                        return Push(sf);
                    }
                    else
                    {
                        subForm_ = null;
                        p_data.SetClerkBelongStoreId();
                    }
                }

                // Keys 131072 and 524288 move through the menu with wrap-around. Key 262144 or a
                // confirm press enters an entry: kitchen slots for a store, or the stock grid when
                // it holds at least one clerk. select_ starts at 0 in either case.
                if (page2_ == 0)
                {//メニュー
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        page_ = (page_ - 1 + p_data.clerkM_menu.Size()) % p_data.clerkM_menu.Size();
                    }
                    else if (canvas_.CheckKeyRepeat(524288))
                    {
                        page_ = (page_ + 1) % p_data.clerkM_menu.Size();
                    }
                    else if (canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyPulse(1048576))
                    {
                        if (i_mentries[0] == 0)
                        {
                            page2_ = 1;
                            select_ = 0;
                        }
                        else if (i_mentries[0] == 1 && p_data.clerks_stock.Size() > 0)
                        {
                            page2_ = 5;
                            select_ = 0;
                        }
                    }
                }
                else if (page2_ == 1)
                {//キッチン
                    // Kitchen slots form one row sized by capa_kitNum_ for the store's current
                    // extend_num. Key 65536 at slot 0 goes back to the menu; elsewhere it and key
                    // 262144 move one slot without passing the ends. Key 524288 switches to the
                    // hall page and keeps select_, which the clamp below fits to the hall size.
                    data.Store store_temp = p_data.now_store[i_mentries[1]];
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        if (select_ == 0)
                        {
                            page2_ = 0;
                            select_ = 0;
                        }
                        else
                        {
                            select_ = (select_ - 1 + store_temp.capa_kitNum_[store_temp.extend_num]) % store_temp.capa_kitNum_[store_temp.extend_num];
                        }
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        if (select_ % store_temp.capa_kitNum_[store_temp.extend_num] != store_temp.capa_kitNum_[store_temp.extend_num] - 1)
                        {
                            select_ = (select_ + 1) % store_temp.capa_kitNum_[store_temp.extend_num];
                        }
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        page2_ = 2;
                    }
                }
                else if (page2_ == 2)
                {//ホール
                    // Hall slots form rows of 5. Key 65536 in the first column goes back to the
                    // menu. Key 131072 from the first row goes to the kitchen page and otherwise
                    // moves up a row. Key 524288 moves down a row only from the first row and only
                    // when the store has more than 5 hall slots. With 7 slots and select_ 3,
                    // moving down gives 8, which the clamp below turns into 6.
                    data.Store store_temp = p_data.now_store[i_mentries[1]];
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        if (select_ % 5 == 0)
                        {
                            page2_ = 0;
                            select_ = 0;
                        }
                        else
                        {
                            select_ = (select_ - 1 + store_temp.capa_hallNum_[store_temp.extend_num]) % store_temp.capa_hallNum_[store_temp.extend_num];
                        }
                    }
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        if (select_ % store_temp.capa_hallNum_[store_temp.extend_num] != store_temp.capa_hallNum_[store_temp.extend_num] - 1)
                        {
                            select_ = (select_ + 1) % store_temp.capa_hallNum_[store_temp.extend_num];
                        }
                    }
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        if (select_ < 5)
                        {
                            page2_ = 1;
                        }
                        else
                        {
                            select_ -= 5;
                        }
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        if (select_ < 5 && store_temp.capa_hallNum_[store_temp.extend_num] > 5)
                        {
                            select_ += 5;
                        }
                    }
                }
                else if (page2_ == 3)
                {
                    // The action list has three entries, or two when the clerk was picked from the
                    // stock (s1_page2 5). In that case the send-to-stock action at index 2 cannot
                    // be reached.
                    int iii = 3;
                    if (p_data.s1_page2 == 5)
                    {
                        iii = 2;
                    }
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        select_ = (select_ - 1 + iii) % iii;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        select_ = (select_ + 1) % iii;
                    }

                }
                else if (page2_ == 5)
                {//社員
                    // The stock is a grid 5 wide. Key 65536 in the first column returns to the
                    // menu and resets the scroll. Key 262144 moves right unless at column 4 or the
                    // last clerk. Key 131072 moves up a row from the second row on. Key 524288
                    // moves down a row, clamped to the last clerk. With 12 clerks and select_ 8,
                    // moving down gives 13, clamped to 11.
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        if (select_ % 5 == 0)
                        {
                            page2_ = 0;
                            select_ = 0;
                            scrollValue_ = 0;
                        }
                        else
                        {
                            select_--;
                        }
                    }
                    else if (canvas_.CheckKeyRepeat(262144))
                    {
                        if (select_ % 5 != 4 && select_ + 1 < p_data.clerks_stock.Size())
                        {
                            select_++;
                        }
                    }
                    else if (canvas_.CheckKeyRepeat(131072))
                    {
                        if (select_ >= 5)
                        {
                            select_ -= 5;
                        }
                    }
                    else if (canvas_.CheckKeyRepeat(524288))
                    {
                        select_ += 5;
                        if (select_ >= p_data.clerks_stock.Size())
                        {
                            select_ = p_data.clerks_stock.Size() - 1;
                        }
                    }
                }
                // Keeps the cursor row inside a window of 4 visible rows starting at scrollValue_.
                // For select_ 22 the row is 4; with scrollValue_ 0, 0 + 4 <= 4 holds, so
                // scrollValue_ becomes 1 and rows 1 to 4 are shown.
                if (page2_ == 5)
                {//下上画面
                    int i_temp = select_ / 5;
                    if (scrollValue_ > i_temp)
                    {
                        scrollValue_ = i_temp;
                    }
                    if (scrollValue_ + 4 <= i_temp)
                    {
                        scrollValue_ = i_temp - 4 + 1;
                    }
                }

                // Clamps select_ to the slot count of the current page. This covers moving from
                // kitchen to hall and any page whose capacity is smaller than the cursor.
                if (i_mentries[0] == 0)
                {
                    data.Store store_temp = p_data.now_store[i_mentries[1]];
                    if (page2_ == 1 && select_ >= store_temp.capa_kitNum_[store_temp.extend_num])
                    {
                        select_ = store_temp.capa_kitNum_[store_temp.extend_num] - 1;
                    }
                    else if (page2_ == 2 && select_ >= store_temp.capa_hallNum_[store_temp.extend_num])
                    {
                        select_ = store_temp.capa_hallNum_[store_temp.extend_num] - 1;
                    }
                }


                // Here clerkgo is an int clerk id, unlike the ClerkData of the branch above. It is
                // the id in the slot or stock cell under the cursor, or -1 when the cell is empty
                // or outside the stock.
                int clerkgo = -1;
                if (i_mentries[0] == 0)
                {
                    data.Store store_temp = p_data.now_store[i_mentries[1]];
                    if (page2_ == 1)
                    {
                        clerkgo = store_temp.clerk_kitchen[select_];
                    }
                    else if (page2_ == 2)
                    {
                        clerkgo = store_temp.clerk_hall[select_];
                    }
                }
                else
                {
                    if (select_ < p_data.clerks_stock.Size())
                    {
                        clerkgo = ((java.lang.JInteger)p_data.clerks_stock.ElementAt(select_)).IntValue();
                    }
                }

                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {//切り替え
                    // On a slot or stock page, a confirm press does one of three things. With a
                    // clerk already picked, Proc_clerkChange swaps or moves it into the cursor
                    // cell, using store index -1 for the stock, and the pick is cleared. With no
                    // pick and a clerk under the cursor, its location (store index or -1, page,
                    // index) and id are recorded in the s1_ fields and the action list opens. An
                    // empty cell opens the stock-select form.
                    if (page2_ == 1 || page2_ == 2 || page2_ == 5)
                    {
                        if (p_data.s1_clerkId != -1)
                        {//チェンジ
                            int i_storeIndex;
                            if (i_mentries[0] == 0)
                            {
                                i_storeIndex = i_mentries[1];
                            }
                            else
                            {
                                i_storeIndex = -1;
                            }

                            p_data.Proc_clerkChange(i_storeIndex, page2_, select_, clerkgo);
                            p_data.ClearCatchClerk();
                            i_befr = -1;
                        }
                        else
                        {//選択
                            if (clerkgo != -1)
                            {
                                if (i_mentries[0] == 0)
                                {
                                    p_data.s1_page = i_mentries[1];
                                }
                                else
                                {
                                    p_data.s1_page = -1;
                                }
                                p_data.s1_page2 = page2_;
                                p_data.s1_aryIndex = select_;
                                p_data.s1_clerkId = clerkgo;
                                page2_ = 3;
                                select_ = 0;
                            }
                            else
                            {
                                subForm_ = new SubForm(TYPE_CLERK_SELECT);
                                return Push(subForm_);
                            }
                        }
                    }
                    else if (page2_ == 3)
                    {
                        // Action 0 returns to the cell the clerk came from while keeping it
                        // picked, sets the soft labels for placing it, and runs event 190 the
                        // first time. Action 1 returns, clears the pick and opens the clerk's
                        // info. Action 2 sends the picked clerk to the stock from its recorded
                        // location, clears the pick and shows system dialog 2.
                        if (select_ == 0)
                        {
                            page2_ = p_data.s1_page2;
                            select_ = p_data.s1_aryIndex;
                            SetSoftLabel(AppData.softLabels_[14], AppData.softLabels_[13], null, null);

                            if (!apdat_.CheckAlreadyEvent(190))
                            {//新しい編成イベント
                                apdat_.ExecEvent(190);
                            }
                        }
                        else if (select_ == 1)
                        {
                            SubForm sf = new SubForm(TYPE_CLERK_INFO);
                            sf.clerkData_index = p_data.s1_clerkId;
                            page2_ = p_data.s1_page2;
                            select_ = p_data.s1_aryIndex;
                            p_data.ClearCatchClerk();
                            return Push(sf);
                        }
                        else if (select_ == 2)
                        {
                            if (p_data.s1_clerkId != -1)
                            {
                                p_data.Proc_clerkStock(p_data.s1_page, p_data.s1_page2, p_data.s1_aryIndex, p_data.s1_clerkId);
                                page2_ = p_data.s1_page2;
                                select_ = p_data.s1_aryIndex;
                                p_data.ClearCatchClerk();
                                apdat_.Push(MakeSystemDialog(2, null));
                            }
                        }
                    }
                }
                else if (apdat_.IsPushSoftLabel(20))
                {//選択時ストック
                    // Soft label 20 sends the clerk under the cursor straight to the stock, only
                    // when no clerk is picked and the cell is not empty.
                    if (p_data.s1_clerkId == -1 && clerkgo != -1)
                    {
                        int i_storeIndex;
                        if (i_mentries[0] == 0)
                        {
                            i_storeIndex = i_mentries[1];
                        }
                        else
                        {
                            i_storeIndex = -1;
                        }
                        p_data.Proc_clerkStock(i_storeIndex, page2_, select_, clerkgo);
                        p_data.ClearCatchClerk();
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    // Soft label 2 backs out one level. From the action list it returns to the
                    // recorded cell and clears the pick. From a slot or stock page it returns to
                    // the menu, resetting the scroll and the picked id. From the menu it closes at
                    // once when value1_ is 0; any other value first asks for confirmation.
                    if (page2_ == 3)
                    {
                        page2_ = p_data.s1_page2;
                        select_ = p_data.s1_aryIndex;
                        p_data.ClearCatchClerk();
                    }
                    else if (page2_ == 1 || page2_ == 2 || page2_ == 5)
                    {
                        page2_ = 0;
                        scrollValue_ = 0;
                        p_data.s1_clerkId = -1;
                    }
                    else
                    {
                        if (value1_ == 0)
                        {//外部から最新データに更新
                            p_data.RefreshStoreParam();
                            fm.Pop();
                        }
                        else
                        {
                            dialog_ = MakeDialog("店員編成を終了しても<br>よろしいですか", BUTTONSTR_HAI_IIE);
                            return Push(dialog_);
                        }
                    }
                }
                else if (apdat_.IsPushSoftLabel(13))
                {//外す
                    // Soft label 13 drops a pick only by setting s1_clerkId to -1; the other s1_
                    // fields keep their old values.
                    if (page2_ == 1 || page2_ == 2 || page2_ == 5 || page2_ == 0)
                    {
                        p_data.s1_clerkId = -1;
                    }
                }
                else if (apdat_.IsPushSoftLabel(14))
                {//情報
                    // Soft label 14 opens the info of the picked clerk when on the menu page, and
                    // of the clerk under the cursor on any other page. Nothing opens for an empty
                    // cell or when no clerk is picked on the menu.
                    if (page2_ == 0)
                    {
                        if (p_data.s1_clerkId != -1)
                        {
                            SubForm sf = new SubForm(TYPE_CLERK_INFO);
                            sf.clerkData_index = p_data.s1_clerkId;
                            return Push(sf);
                        }
                    }
                    else if (clerkgo != -1)
                    {
                        SubForm sf = new SubForm(TYPE_CLERK_INFO);
                        sf.clerkData_index = clerkgo;
                        return Push(sf);

                    }
                }
                // When a pick held at the start of this frame was dropped during it, the soft
                // labels are put back. For example, s1_clerkId 5 at the start and -1 after soft
                // label 13 restores labels 14 and 2; a frame with no pick before or after leaves
                // them alone.
                if (i_clerkId != p_data.s1_clerkId && p_data.s1_clerkId == -1)
                {
                    SetSoftLabel(AppData.softLabels_[14], AppData.softLabels_[2], null, null);
                }
            }
            else if (type_ == TYPE_CLERK_SELECT)
            {
                // page_ cycles over three rows and page2_ over clerks_stock, both with
                // wrap-around. A confirm press returns in result_ the clerk id at page2_ and pops.
                // Soft label 2 returns -1, which the clerk manager treats as no choice.
                frame_ = frame_ + 1;
                int i_upMax = 3;
                if (canvas_.CheckKeyRepeat(131072))
                {
                    page_ = (page_ - 1 + i_upMax) % i_upMax;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    page_ = (page_ + 1) % i_upMax;
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    page2_ = (page2_ - 1 + p_data.clerks_stock.Size()) % p_data.clerks_stock.Size();
                }
                if (canvas_.CheckKeyRepeat(262144))
                {
                    page2_ = (page2_ + 1) % p_data.clerks_stock.Size();
                }
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    int i_back = ((java.lang.JInteger)p_data.clerks_stock.ElementAt(page2_)).IntValue();
                    p_data.clerks_stock.RemoveElementAt(page_);
                    result_ = i_back;
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    result_ = -1;
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_CLERK_JOBSELECT)
            {
                frame_ = frame_ + 1;
                // ary1 holds Job objects here. job is read before page_ moves, so a confirm in the
                // same frame acts on the entry under the cursor when the frame started.
                data.Job job = (data.Job)ary1.ElementAt(page_);
                int i_size = ary1.Size();
                if (canvas_.CheckKeyRepeat(65536))
                {
                    page_ = (page_ - 1 + i_size) % i_size;
                }
                if (canvas_.CheckKeyRepeat(262144))
                {
                    page_ = (page_ + 1) % i_size;
                }
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    // A job change is allowed when the job's temp_possibleJobChange flag or the
                    // global JOBCHANGE_ALLOK flag is set. Picking the clerk's current job does
                    // nothing. Otherwise result_ 1 tells the info screen to rebuild its job list.
                    // Then this form pops, the skill-setting form is pushed, event 41 runs and the
                    // job-change form is pushed last, in that order.
                    if (job.temp_possibleJobChange || data.Job.JOBCHANGE_ALLOK)
                    {
                        data.ClerkData clerk = apdat_.clerkData_[clerkData_index];
                        if (clerk.job_.id_ != job.id_)
                        {
                            result_ = 1;
                            fm.Pop();
                            SubForm sf_skill = new SubForm(TYPE_JOB_CHANGE_SETSKILL);
                            sf_skill.clerkData_index = clerkData_index;
                            apdat_.Push(sf_skill);
                            apdat_.ExecEvent(41, null, null);
                            SubForm sf_change = new SubForm(TYPE_JOB_CHANGE);
                            sf_change.clerkData_index = clerkData_index;
                            sf_change.job_index = job.id_;
                            apdat_.Push(sf_change);
                        }
                    }
                    else
                    {
                        apdat_.ExecEvent(54, null, null);
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    // Cancelling reports 0, so the info screen does not rebuild ary1.
                    result_ = 0;
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(9))
                {
                    // Soft label 9 lists the conditions for the job. Each termJobChange_ entry is
                    // a {job id, level} pair. A required job whose state_ is 0 is shown with a
                    // generic label, and any other with its name and level passed to LT as one
                    // tab-joined argument. Event 28 shows the list; event 29 runs when there are
                    // no conditions.
                    string s_term = "";
                    if (job.termJobChange_.Length > 0)
                    {
                        for (int i = 0; i < job.termJobChange_.Length; i++)
                        {
                            data.Job needJob = apdat_.job_[job.termJobChange_[i][0]];
                            if (needJob.state_ == 0)
                            {
                                s_term += "何かの職業 Lv" + job.termJobChange_[i][1] + "<br>";
                            }
                            else
                            {
                                s_term += LT("<0> Lv<1><br>", needJob.name_ + "\t" + job.termJobChange_[i][1]);
                            }
                        }
                        apdat_.ExecEvent(28, s_term, null);
                    }
                    else
                    {
                        apdat_.ExecEvent(29, null, null);
                    }
                }
            }
            else if (type_ == TYPE_CLERK_SKILL_SELECT)
            {
                frame_ = frame_ + 1;
                int i_befr = select_;
                // ary1 holds skill ids. The cursor moves with wrap-around only when the list is
                // not empty, and the scroll window keeps 6 rows visible. With select_ 7 and
                // scrollValue_ 0, 0 + 6 <= 7, so scrollValue_ becomes 2 and rows 2 to 7 show.
                int i_size = ary1.Size();
                if (i_size > 0)
                {
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        select_ = (select_ - 1 + i_size) % i_size;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        select_ = (select_ + 1) % i_size;
                    }
                }
                int i_dispNum = 6;
                if (scrollValue_ > select_)
                {
                    scrollValue_ = select_;
                }
                if (scrollValue_ + i_dispNum <= select_)
                {
                    scrollValue_ = select_ - i_dispNum + 1;
                }
                // The explanation box is fully reset (size, speed, colour, line spacing) and
                // filled with the new skill's text only when the cursor moved. Flush shows it in
                // full at once.
                if (i_befr != select_)
                {
                    int i_skillId = ((java.lang.JInteger)ary1.ElementAt(select_)).IntValue();
                    data.Skill skill = apdat_.skill_[i_skillId];
                    textLay_.Init();
                    textLay_.SetSize(201f, 41f);
                    textLay_.SetSpeed(3000);
                    textLay_.SetColor(SC_WINDOW_BLACK);
                    textLay_.SetLineSpace(4);
                    textLay_.SetText(skill.explain_);
                    textLay_.Flush();
                }
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    // The skill is written into the slot chosen earlier through
                    // p_data.clerk_skillSet_index. The clerk's shown values are then recomputed
                    // and store values refreshed before closing.
                    data.ClerkData clerk = apdat_.clerkData_[clerkData_index];
                    int i_skillId = ((java.lang.JInteger)ary1.ElementAt(select_)).IntValue();
                    clerk.skill_equipId[p_data.clerk_skillSet_index] = i_skillId;
                    clerk.SetDispValue();
                    p_data.RefreshStoreParam();
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_MENU_INFO)
            {
                frame_ = frame_ + 1;
                // Data.Menu.menuSet_storeIndex and menuSet_index are static, so this screen shares
                // the chosen store and slot with the menu-select form it opens and with the
                // upgrade animation. Keys 65536 and 262144 move between slots with wrap-around,
                // and keys 131072 and 524288 toggle select_ between 0 and 1.
                int[] i_menuSet = p_data.now_store[data.Menu.menuSet_storeIndex].menu_set;
                int i_size = i_menuSet.Length;
                int i_befr = data.Menu.menuSet_index;
                if (canvas_.CheckKeyRepeat(65536))
                {
                    data.Menu.menuSet_index = (data.Menu.menuSet_index - 1 + i_size) % i_size;
                }
                if (canvas_.CheckKeyRepeat(262144))
                {
                    data.Menu.menuSet_index = (data.Menu.menuSet_index + 1) % i_size;
                }
                if (canvas_.CheckKeyRepeat(131072))
                {
                    select_ = (select_ - 1 + 2) % 2;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    select_ = (select_ + 1) % 2;
                }
                // Graph data is reloaded only when the slot changed and the new slot's id is not
                // MENUSET_TOPINDEX.
                if (i_befr != data.Menu.menuSet_index && i_menuSet[data.Menu.menuSet_index] != MENUSET_TOPINDEX)
                {
                    data.Menu menu = apdat_.menu_[i_menuSet[data.Menu.menuSet_index]];
                    p_data.SetMDevGraphParam(menu, menu);
                }
                // When select_ is 1 and ary1 has entries, value1_ becomes a second cursor over
                // ary1, with a 4-row scroll window. Because the same keys also toggle select_
                // above, a press changes both select_ and value1_.
                if (select_ == 1 && ary1.Size() > 0)
                {
                    i_size = ary1.Size();
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        value1_ = (value1_ - 1 + i_size) % i_size;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        value1_ = (value1_ + 1) % i_size;
                    }
                    int i_dispNum = 4;
                    if (scrollValue_ > value1_)
                    {
                        scrollValue_ = value1_;
                    }
                    if (scrollValue_ + i_dispNum <= value1_)
                    {
                        scrollValue_ = value1_ - i_dispNum + 1;
                    }
                }
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    return Push(new SubForm(TYPE_MENU_SELECT));
                }
                if (apdat_.IsPushSoftLabel(2))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_MENU_GRAPH)
            {
                frame_ = frame_ + 1;
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_MENU_DEVELOP)
            {
                frame_ = frame_ + 1;
                // A yes to the start dialog closes this screen, runs event 5 with the menu name
                // and starts development with the chosen menu and two foods. It then updates the
                // new marks and ends the frame.
                if (dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        dialog_ = null;
                        fm.Pop();
                        data.Menu devMenu = PlayerData.menuDev_selectMenu;
                        apdat_.ExecEvent(5, devMenu.name_, null);
                        data.Food food1 = PlayerData.menuDev_selectFood[0];
                        data.Food food2 = PlayerData.menuDev_selectFood[1];
                        p_data.Start_developMenu(devMenu, food1, food2);
                        p_data.ChMenuAndFoodNewMark();
                        return true;
                    }
                    dialog_ = null;
                }
                // page_ 0 is the list of choices and page_ 1 a preview. Entering the preview with
                // key 262144 resets frame_ and rebuilds the finished menu and its comment, so they
                // match the current choices.
                if (canvas_.CheckKeyRepeat(65536) && page_ == 1)
                {
                    page_ = 0;
                }
                if (canvas_.CheckKeyRepeat(262144) && page_ == 0)
                {
                    frame_ = 0;
                    page_ = 1;
                    data.Menu.CreateFinishMenu(PlayerData.menuDev_selectMenu, p_data.mdev_expect, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]);
                    p_data.SetMDevComment(PlayerData.menuDev_selectMenu, p_data.mdev_expect);
                }
                // The five rows are clerk, menu, food 1, food 2 and start. A confirm stores the
                // row in PlayerData.mdev_index first; the food picker reads it, as mdev_index - 2,
                // to know which food slot to fill.
                if (page_ == 0)
                {
                    int i_itemNum = 5;
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        select_ = (select_ - 1 + i_itemNum) % i_itemNum;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        select_ = (select_ + 1) % i_itemNum;
                    }
                }
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    if (page_ == 0)
                    {
                        PlayerData.mdev_index = select_;
                        if (select_ == 0)
                        {
                            SubForm sf = new SubForm(TYPE_MDEV_CLERK_SELECT);
                            sf.nowStore_index = apdat_.GetNowStoreIndex();
                            return Push(sf);
                        }
                        else if (select_ == 1)
                        {
                            return Push(new SubForm(TYPE_MDEV_MENU_SELECT));
                        }
                        else if (select_ == 2 || select_ == 3)
                        {
                            return Push(new SubForm(TYPE_MDEV_FOOD_SELECT));
                        }
                        else if (select_ == 4)
                        {
                            // Development starts only when the clerk's disp_v[3] is at least the
                            // menu's rank_ plus the stars of both foods. Missing parts count as 0.
                            // For rank 3 and foods of 2 and 1 stars, 6 is needed, and a clerk at 5
                            // fails. On failure, event 171 runs the first time and event 55 on
                            // later tries.
                            int i_clerkPower = 0;
                            int i_needPower = 0;
                            if (PlayerData.menuDev_selectClerk != null)
                            {
                                i_clerkPower = PlayerData.menuDev_selectClerk.disp_v[3];
                            }
                            if (PlayerData.menuDev_selectMenu != null)
                            {
                                i_needPower += PlayerData.menuDev_selectMenu.rank_;
                            }
                            if (PlayerData.menuDev_selectFood[0] != null)
                            {
                                i_needPower += PlayerData.menuDev_selectFood[0].star_;
                            }
                            if (PlayerData.menuDev_selectFood[1] != null)
                            {
                                i_needPower += PlayerData.menuDev_selectFood[1].star_;
                            }
                            if (i_clerkPower >= i_needPower)
                            {
                                dialog_ = MakeDialog("開発をスタートします", BUTTONSTR_HAI_IIE);
                                return Push(dialog_);
                            }
                            if (!apdat_.CheckAlreadyEvent(171))
                            {
                                apdat_.ExecEvent(171, null, null);
                            }
                            else
                            {
                                apdat_.ExecEvent(55, null, null);
                            }
                        }
                    }
                    else
                    {
                        page_ = 0;
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    // Leaving from the list returns each chosen food to stock, adding one capped
                    // at Food.HAVE_MAX, before closing. On the preview page the same label just
                    // returns to the list.
                    if (page_ == 0)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            data.Food food = PlayerData.menuDev_selectFood[i];
                            if (food != null)
                            {
                                food.haveNum_ = AppData.ClampMax(food.haveNum_ + 1, data.Food.HAVE_MAX);
                            }
                        }
                        p_data.ChMenuAndFoodNewMark();
                        return fm.Pop();
                    }
                    page_ = 0;
                }
                else if (apdat_.IsPushSoftLabel(19))
                {
                    return Push(new SubForm(TYPE_RECIPE_DICTIONARY));
                }
                else if (apdat_.IsPushSoftLabel(8))
                {
                    // Soft label 8 on a food row gives that food back to stock and empties the
                    // slot.
                    if (page_ == 0 && (select_ == 2 || select_ == 3))
                    {
                        data.Food food = PlayerData.menuDev_selectFood[select_ - 2];
                        if (food != null)
                        {
                            food.haveNum_ = AppData.ClampMax(food.haveNum_ + 1, data.Food.HAVE_MAX);
                            PlayerData.menuDev_selectFood[select_ - 2] = null;
                        }
                    }
                }
                else if (apdat_.IsPushSoftLabel(15))
                {
                    data.Menu.CreateFinishMenu(PlayerData.menuDev_selectMenu, p_data.mdev_expect, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]);
                    return Push(new SubForm(TYPE_MENU_GRAPH));
                }
                // Runs on every frame that does not return earlier, keeping the finished-menu
                // preview up to date with the current choices.
                data.Menu.CreateFinishMenu(PlayerData.menuDev_selectMenu, p_data.mdev_expect, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]);
            }
            else if (type_ == TYPE_MENU_DEVELOP_FINISH)
            {
                frame_ = frame_ + 1;
                frame2_ = frame2_ + 1;
                // The result animation is timed by anime_develFinish. Input is accepted only once
                // frame_ reaches entry 1. The number pop-ups are started once, on the frame equal
                // to entry 0.
                if (frame_ >= anime_develFinish[0])
                {
                    if (frame_ < anime_develFinish[1])
                    {
                        if (frame_ == anime_develFinish[0])
                        {
                            // Taste and charm gains are compared in thousands, each side divided
                            // before subtracting: 12500 / 1000 - 10999 / 1000 = 12 - 10 = 2. The
                            // price gain is the plain difference of GetMenuPrice.
                            int i_priceUp = PlayerData.develFinsh_menu.GetMenuPrice() - PlayerData.menuDev_selectMenu.GetMenuPrice();
                            int i_tasteUp = p_data.study_pt_taste / 1000 - PlayerData.menuDev_selectMenu.menu_taste_ / 1000;
                            int i_charmUp = p_data.study_pt_charm / 1000 - PlayerData.menuDev_selectMenu.menu_charm_ / 1000;
                            // The three pop-ups start 0, 10 and 20 frames late and sit 19 units
                            // apart from base y 125, in thousandths. Each stay is shortened by its
                            // delay so all end together. With entry 0 = 30 and entry 3 = 90, the
                            // stay is 90 - 30 - 12 = 48. The taste pop-up runs 10 + 12 + 38 = 60
                            // frames, like the other two.
                            int i_delay = 10;
                            int i_moveTime = 12;
                            int i_stayTime = anime_develFinish[3] - anime_develFinish[0] - i_moveTime;
                            int i_vy = (int)game.GameUtil.SetVStop(-5000f, i_moveTime / 2);
                            int i_ay = (int)game.GameUtil.SetAStop(-5000f, i_moveTime / 2);
                            int i_baseY = 125;
                            // Only the price pop-up has a separate non-Japanese version; taste and
                            // charm use the same call in both languages.
                            if (Jp())
                            {
                                apdat_.AddEffectMDevFinish(0, i_moveTime, i_stayTime, 201, i_baseY * 1000, i_vy, i_ay, i_baseY * 1000, i_priceUp);
                            }
                            else
                            {
                                apdat_.AddEffectMDevFinishEnMoney(0, i_moveTime, i_stayTime, 201, i_baseY * 1000, i_vy, i_ay, i_baseY * 1000, i_priceUp);
                            }
                            apdat_.AddEffectMDevFinish(i_delay, i_moveTime, i_stayTime - i_delay, 201, (i_baseY + 19) * 1000, i_vy, i_ay, (i_baseY + 19) * 1000, i_tasteUp);
                            apdat_.AddEffectMDevFinish(i_delay * 2, i_moveTime, i_stayTime - i_delay * 2, 201, (i_baseY + 38) * 1000, i_vy, i_ay, (i_baseY + 38) * 1000, i_charmUp);
                        }
                    }
                    else
                    {
                        if (canvas_.CheckKeyRepeat(65536) && page_ == 1)
                        {
                            page_ = 0;
                        }
                        if (canvas_.CheckKeyRepeat(262144) && page_ == 0)
                        {
                            frame2_ = 0;
                            page_ = 1;
                            p_data.SetMDevGraphParam(PlayerData.develFinsh_menu, PlayerData.develFinsh_menu);
                        }
                        // Confirm ends the study and closes this form, then applies the finished
                        // values to the source menu and copies the studied taste and charm into
                        // it. It reopens the development screen and runs event 196. Event 193 runs
                        // once when v_param_ entries 7, 4 and 5 are all 100, and event 208 once
                        // when the price reaches 50000.
                        if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                        {
                            PlayerData.ChangeStudyState(0);
                            fm.Pop();
                            data.Menu.CookEnd_setValue(PlayerData.develFinsh_menu, PlayerData.menuDev_selectMenu, false);
                            PlayerData.menuDev_selectMenu.menu_taste_ = p_data.study_pt_taste;
                            PlayerData.menuDev_selectMenu.menu_charm_ = p_data.study_pt_charm;
                            apdat_.Push(new SubForm(TYPE_MENU_DEVELOP));
                            apdat_.ExecEvent(196, null, null);
                            if (PlayerData.menuDev_selectMenu.v_param_[7] == 100 && PlayerData.menuDev_selectMenu.v_param_[4] == 100 && PlayerData.menuDev_selectMenu.v_param_[5] == 100 && !apdat_.CheckAlreadyEvent(193))
                            {
                                apdat_.ExecEvent(193, PlayerData.menuDev_selectMenu.name_, null);
                            }
                            if (!apdat_.CheckAlreadyEvent(208) && PlayerData.menuDev_selectMenu.GetMenuPrice() >= 50000)
                            {
                                apdat_.ExecEvent(208, null, null);
                            }
                        }
                        else if (apdat_.IsPushSoftLabel(2))
                        {
                            fm.Pop();
                        }
                    }
                }
            }
            else if (type_ == TYPE_MDEV_MENU_SELECT)
            {
                frame_ = frame_ + 1;
                // Keys 65536 and 262144 switch tabs in Data.Menu.subwin_disp and reset the cursor.
                // The list scrolls in a window of 6 rows, as in the skill picker.
                int i_befr = page_;
                if (canvas_.CheckKeyRepeat(65536))
                {
                    page_ = (page_ - 1 + data.Menu.subwin_disp.Length) % data.Menu.subwin_disp.Length;
                }
                if (canvas_.CheckKeyRepeat(262144))
                {
                    page_ = (page_ + 1) % data.Menu.subwin_disp.Length;
                }
                if (i_befr != page_)
                {
                    select_ = 0;
                }
                int i_size = data.Menu.subwin_disp[page_].Size();
                if (i_size > 0)
                {
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        select_ = (select_ - 1 + i_size) % i_size;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        select_ = (select_ + 1) % i_size;
                    }
                }
                int i_dispNum = 6;
                if (scrollValue_ > select_)
                {
                    scrollValue_ = select_;
                }
                if (scrollValue_ + i_dispNum <= select_)
                {
                    scrollValue_ = select_ - i_dispNum + 1;
                }
                data.Menu menu = (data.Menu)data.Menu.subwin_disp[page_].ElementAt(select_);
                // When DispEnExplain reports that it handled the frame, the method returns false
                // before any confirm or cancel is read.
                if (DispEnExplain(menu, null))
                {
                    return false;
                }
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    // The scroll position is kept for slot 1 of menuDev_scrollValue only when the
                    // choice comes from tab 0; other tabs store 0.
                    p_data.menuDev_scrollValue[1] = scrollValue_;
                    if (page_ != 0)
                    {
                        p_data.menuDev_scrollValue[1] = 0;
                    }
                    PlayerData.menuDev_selectMenu = menu;
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE)
            {
                frame_ = frame_ + 1;
                // page_ is the real tab index and page2_ counts only non-empty tabs. With tab
                // sizes [3, 0, 2] and page_ 0, key 262144 moves page_ past the empty tab to 2 and
                // page2_ from 0 to 1. The skip loops need at least one non-empty tab to end.
                int i_tabNum = 0;
                for (int i = 0; i < data.Menu.subwin_disp.Length; i++)
                {
                    if (data.Menu.subwin_disp[i].Size() > 0)
                    {
                        i_tabNum++;
                    }
                }
                int i_befr = page_;
                if (canvas_.CheckKeyRepeat(65536))
                {
                    page2_ = (page2_ - 1 + i_tabNum) % i_tabNum;
                    while (true)
                    {
                        page_ = (page_ - 1 + data.Menu.subwin_disp.Length) % data.Menu.subwin_disp.Length;
                        if (data.Menu.subwin_disp[page_].Size() > 0)
                        {
                            break;
                        }
                    }
                }
                if (canvas_.CheckKeyRepeat(262144))
                {
                    page2_ = (page2_ + 1 + i_tabNum) % i_tabNum;
                    while (true)
                    {
                        page_ = (page_ + 1) % data.Menu.subwin_disp.Length;
                        if (data.Menu.subwin_disp[page_].Size() > 0)
                        {
                            break;
                        }
                    }
                }
                if (i_befr != page_)
                {
                    select_ = 0;
                }
                int i_size = data.Menu.subwin_disp[page_].Size();
                if (i_size > 0)
                {
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        select_ = (select_ - 1 + i_size) % i_size;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        select_ = (select_ + 1) % i_size;
                    }
                }
                int i_dispNum = 6;
                if (scrollValue_ > select_)
                {
                    scrollValue_ = select_;
                }
                if (scrollValue_ + i_dispNum <= select_)
                {
                    scrollValue_ = select_ - i_dispNum + 1;
                }
                data.Menu menu = (data.Menu)data.Menu.subwin_disp[page_].ElementAt(select_);
                if (DispEnExplain(menu, null))
                {
                    return false;
                }
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    // Items with no stock are ignored. The menu-select type writes the menu into
                    // the shared store slot and closes. The serving type uses up one item, capped
                    // at 0, clears its new mark and opens the serving screen with the clerk and
                    // menu ids.
                    if (menu.haveNum_ > 0)
                    {
                        if (type_ == TYPE_MENU_SELECT)
                        {
                            data.Menu.SetMenuSet(p_data.now_store[data.Menu.menuSet_storeIndex], data.Menu.menuSet_index, menu);
                            return fm.Pop();
                        }
                        else if (type_ == TYPE_MENUPROVIDE)
                        {
                            menu.haveNum_ = AppData.ClampMin(menu.haveNum_ - 1, 0);
                            menu.new_ = false;
                            SubForm sf = new SubForm(TYPE_MENUPROVIDE_MAIN);
                            sf.clerkData_index = clerkData_index;
                            sf.menu_index = menu.id_;
                            return Push(sf);
                        }
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    return fm.Pop();
                }
            }
            else if (type_ == TYPE_MENUSTREN_UP)
            {
                frame_ = frame_ + 1;
                frame2_ = frame2_ + 1;
                data.Menu menu = null;
                // The upgraded menu comes from the shared store slot and stays null when the slot
                // holds -1. The food is the one the food picker stored in
                // Data.Menu.menuStren_foodId.
                int i_menuId = p_data.now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index];
                if (i_menuId != -1)
                {
                    menu = apdat_.menu_[i_menuId];
                }
                data.Food food = apdat_.food_[data.Menu.menuStren_foodId];
                // A confirm press before entry 6 of anime_strenFinish skips to it. Sound 13 is
                // played on the skip if frame 25 has not yet passed, matching the sound normally
                // played at frame 25 while frame_ is below entry 0.
                if (frame_ < anime_strenFinish[6] && (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
                {
                    if (frame_ <= 25)
                    {
                        apdat_.PlaySe(13);
                    }
                    frame_ = anime_strenFinish[6];
                    return true;
                }
                if (frame_ < anime_strenFinish[0])
                {
                    if (frame_ == 25)
                    {
                        apdat_.PlaySe(13);
                    }
                }
                else if (frame_ >= anime_strenFinish[1])
                {
                    if (frame_ < anime_strenFinish[6])
                    {
                        // On the frame equal to entry 5, the price, taste and charm gains are
                        // computed. When none of them moves its grade, as reported by
                        // GetPriceGrade and GetMenuPGrade, the rest of the animation is skipped by
                        // jumping to entry 6.
                        if (frame_ == anime_strenFinish[5])
                        {
                            int i_priceUp = PlayerData.menu_stren.GetMenuPrice() - menu.GetMenuPrice();
                            int i_tasteUp = PlayerData.menu_stren.menu_taste_ / 1000 - menu.menu_taste_ / 1000;
                            int i_charmUp = PlayerData.menu_stren.menu_charm_ / 1000 - menu.menu_charm_ / 1000;
                            bool b_sameGrade = true;
                            if (data.Menu.GetPriceGrade(menu.GetMenuPrice()) != data.Menu.GetPriceGrade(menu.GetMenuPrice() + i_priceUp))
                            {
                                b_sameGrade = false;
                            }
                            if (data.Menu.GetMenuPGrade(menu.menu_taste_) != data.Menu.GetMenuPGrade(menu.menu_taste_ + i_tasteUp))
                            {
                                b_sameGrade = false;
                            }
                            if (data.Menu.GetMenuPGrade(menu.menu_charm_) != data.Menu.GetMenuPGrade(menu.menu_charm_ + i_charmUp))
                            {
                                b_sameGrade = false;
                            }
                            if (b_sameGrade)
                            {
                                frame_ = anime_strenFinish[6];
                            }
                        }
                    }
                    else
                    {
                        if (canvas_.CheckKeyRepeat(65536) && page_ == 1)
                        {
                            page_ = 0;
                        }
                        // Only a confirm applies the upgrade through MstrenEnd_setValue, with the
                        // food used. Event 193 then runs once when v_param_ entries 7, 4 and 5 are
                        // all 100. Soft label 2 closes without calling it.
                        if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                        {
                            fm.Pop();
                            data.Menu.MstrenEnd_setValue(PlayerData.menu_stren, menu, true, food);
                            if (menu.v_param_[7] == 100 && menu.v_param_[4] == 100 && menu.v_param_[5] == 100 && !apdat_.CheckAlreadyEvent(193))
                            {
                                apdat_.ExecEvent(193, menu.name_, null);
                            }
                        }
                        else if (apdat_.IsPushSoftLabel(2))
                        {
                            fm.Pop();
                        }
                    }
                }
            }
            else if (type_ == TYPE_MDEV_FOOD_SELECT || type_ == TYPE_MENUSTREN_FOODSELECT)
            {
                frame_ = frame_ + 1;
                int i_befr = page_;
                if (canvas_.CheckKeyRepeat(65536))
                {
                    page_ = (page_ - 1 + data.Menu.subwin_disp.Length) % data.Menu.subwin_disp.Length;
                }
                if (canvas_.CheckKeyRepeat(262144))
                {
                    page_ = (page_ + 1) % data.Menu.subwin_disp.Length;
                }
                if (i_befr != page_)
                {
                    select_ = 0;
                }
                int i_size = data.Menu.subwin_disp[page_].Size();
                if (i_size > 0)
                {
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        select_ = (select_ - 1 + i_size) % i_size;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        select_ = (select_ + 1) % i_size;
                    }
                }
                int i_dispNum = 6;
                if (scrollValue_ > select_)
                {
                    scrollValue_ = select_;
                }
                if (scrollValue_ + i_dispNum <= select_)
                {
                    scrollValue_ = select_ - i_dispNum + 1;
                }
                // Entries here are food ids, and -1 marks an entry that empties the food slot
                // chosen by PlayerData.mdev_index - 2. Confirming it gives the current food back
                // to stock and closes the picker.
                int i_foodId = ((java.lang.JInteger)data.Menu.subwin_disp[page_].ElementAt(select_)).IntValue();
                if (i_foodId != -1)
                {
                    if (DispEnExplain(null, apdat_.food_[i_foodId]))
                    {
                        return false;
                    }
                }
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    if (i_foodId == -1)
                    {
                        data.Food food = PlayerData.menuDev_selectFood[PlayerData.mdev_index - 2];
                        if (food != null)
                        {
                            food.haveNum_ = AppData.ClampMax(food.haveNum_ + 1, data.Food.HAVE_MAX);
                            PlayerData.menuDev_selectFood[PlayerData.mdev_index - 2] = null;
                        }
                        return fm.Pop();
                    }
                    data.Food selFood = apdat_.food_[i_foodId];
                    if (selFood.haveNum_ > 0)
                    {
                        // For development, scroll is kept in menuDev_scrollValue slot 2 for the
                        // first food row and slot 3 for the second. A food already in the chosen
                        // slot is returned first, then one of the new food is taken. For example,
                        // swapping food A (3 held) for B (2 held) leaves A at 4 and B at 1.
                        if (type_ == TYPE_MDEV_FOOD_SELECT)
                        {
                            int i_slot = 3;
                            if (PlayerData.mdev_index == 2)
                            {
                                i_slot = 2;
                            }
                            p_data.menuDev_scrollValue[i_slot] = scrollValue_;
                            if (page_ != 0)
                            {
                                p_data.menuDev_scrollValue[i_slot] = 0;
                            }
                            if (PlayerData.mdev_index == 2 && PlayerData.menuDev_selectFood[0] != null)
                            {
                                PlayerData.menuDev_selectFood[0].haveNum_ = AppData.ClampMax(PlayerData.menuDev_selectFood[0].haveNum_ + 1, data.Food.HAVE_MAX);
                            }
                            else if (PlayerData.mdev_index == 3 && PlayerData.menuDev_selectFood[1] != null)
                            {
                                PlayerData.menuDev_selectFood[1].haveNum_ = AppData.ClampMax(PlayerData.menuDev_selectFood[1].haveNum_ + 1, data.Food.HAVE_MAX);
                            }
                            selFood.haveNum_--;
                            if (PlayerData.mdev_index == 2)
                            {
                                PlayerData.menuDev_selectFood[0] = selFood;
                            }
                            else
                            {
                                PlayerData.menuDev_selectFood[1] = selFood;
                            }
                            fm.Pop();
                        }
                        else if (type_ == TYPE_MENUSTREN_FOODSELECT)
                        {
                            // For an upgrade, one food is taken at once, its id stored in the
                            // shared menuStren_foodId and its new mark cleared. The upgrade
                            // animation is then pushed on top of this picker.
                            selFood.haveNum_--;
                            data.Menu.menuStren_foodId = selFood.id_;
                            selFood.new_ = false;
                            return Push(new SubForm(TYPE_MENUSTREN_UP));
                        }
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    fm.Pop();
                }
            }
            else if (type_ == TYPE_MDEV_CLERK_SELECT)
            {
                frame_ = frame_ + 1;
                // Tab 0 of Data.Menu.subwin_disp lists clerk indexes for development. A confirm
                // stores the scroll in slot 0 of menuDev_scrollValue and the chosen ClerkData in
                // PlayerData.menuDev_selectClerk, which the start check above reads.
                int i_size = data.Menu.subwin_disp[0].Size();
                if (i_size > 0)
                {
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        select_ = (select_ - 1 + i_size) % i_size;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        select_ = (select_ + 1) % i_size;
                    }
                }
                int i_dispNum = 6;
                if (scrollValue_ > select_)
                {
                    scrollValue_ = select_;
                }
                if (scrollValue_ + i_dispNum <= select_)
                {
                    scrollValue_ = select_ - i_dispNum + 1;
                }
                if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    p_data.menuDev_scrollValue[0] = scrollValue_;
                    int i_clerkIndex = ((java.lang.JInteger)data.Menu.subwin_disp[0].ElementAt(select_)).IntValue();
                    PlayerData.menuDev_selectClerk = apdat_.clerkData_[i_clerkIndex];
                    fm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    fm.Pop();
                }
            }
            else
            {
                // Types not handled above are passed to Update2, and its return value is passed on
                // as is.
                return Update2();
            }
            // Reached by every branch that did not return earlier, so those frames report true.
            return true;
        }
    }
}
