/*
 * Gets a sub-window's data ready when it opens and draws it on screen. Init2 branches on type_
 * and, for the chosen screen, fills ary1 with the entries it will show, sets select_, page_ or
 * fields in p_data, builds textLay_, and fires one-time events that are guarded by
 * CheckAlreadyEvent. When a screen has nothing to show, its branch pops the form through formMan_,
 * usually fires an event in its place, and returns early. IsOwnedStore supports the cost scan of
 * the leader-study screen. Draw moves the graphics origin, calls _draw and then DrawEnExplainEf,
 * and resets the origin even if drawing throws.
 */
using data;
using game;
using form;
using java.lang;
using java.util;
using kairo.common;
using kairo.common.cfg;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity;
using main;
using surface;
namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Runs once per opening of a screen, with type_ already set. It returns true on most
        /// paths; the setlayout and explain branches instead return whatever Pop reports. Only the
        /// branch that matches type_ runs, and types that match no branch fall through to true with
        /// nothing prepared.
        /// </summary>
        public bool Init2()
        {
            // Builds the list of manage plans a leader can be told to carry out, gives each listed
            // plan a cheapest cost, and shows the first plan's explanation.
            if (this.type_ == TYPE_LEADER_STUDY2)
            {
                // Each flag marks one store-level task, by task_ code 4, 2, 12 or 3, that is
                // already in progress. If any flag is set, every plan of those four kinds is left
                // out of the list below.
                bool moveBusy = false;
                bool reformBusy = false;
                bool extendBusy = false;
                bool openBusy = false;
                // A store counts as busy with a task when its acting_leaderInstructId_ points at a
                // plan of that kind. Empty slots and stores with -1 are skipped.
                for (int i = 0; i < this.p_data.now_store.Length; i++)
                {
                    Store store = this.p_data.now_store[i];
                    if (store == null || store.acting_leaderInstructId_ == -1)
                    {
                        continue;
                    }

                    ManagePlan plan = this.apdat_.mplan_[store.acting_leaderInstructId_];
                    if (plan.task_ == 4)
                    {
                        moveBusy = true;
                    }

                    if (plan.task_ == 2)
                    {
                        reformBusy = true;
                    }

                    if (plan.task_ == 12)
                    {
                        extendBusy = true;
                    }

                    if (plan.task_ == 3)
                    {
                        openBusy = true;
                    }
                }

                // Plans whose state_ is 5 also mark their kind busy, but this pass checks only
                // codes 4, 2 and 12, not 3.
                for (int i = 0; i < this.apdat_.mplan_.Length; i++)
                {
                    ManagePlan plan = this.apdat_.mplan_[i];
                    if (plan.state_ != 5)
                    {
                        continue;
                    }

                    if (plan.task_ == 4)
                    {
                        moveBusy = true;
                    }

                    if (plan.task_ == 2)
                    {
                        reformBusy = true;
                    }

                    if (plan.task_ == 12)
                    {
                        extendBusy = true;
                    }
                }

                bool storeTaskBusy = moveBusy || reformBusy || extendBusy || openBusy;
                // Event 210 fires only the first time any store task is found busy.
                if (storeTaskBusy && !this.apdat_.CheckAlreadyEvent(210))
                {
                    this.apdat_.ExecEvent(210, null, null);
                }

                this.ary1 = new Vector();
                for (int i = 0; i < this.apdat_.mplan_.Length; i++)
                {
                    ManagePlan plan = this.apdat_.mplan_[i];
                    // While any store task runs, all four store-task kinds are hidden, not only
                    // the one already running.
                    if (storeTaskBusy && (plan.task_ == 4 || plan.task_ == 2 || plan.task_ == 12 || plan.task_ == 3))
                    {
                        continue;
                    }

                    // Task 12 bypasses the state_ check. It is listed in any state as long as
                    // extendable_num_ is above zero, so with extendable_num_ at 0 it is dropped.
                    // Every other plan must have state_ equal to 1.
                    if (plan.task_ == 12)
                    {
                        if (this.p_data.extendable_num_ <= 0)
                        {
                            continue;
                        }
                    }
                    else if (plan.state_ != 1)
                    {
                        continue;
                    }

                    // A task 0 plan is listed only if some clerk whose state_ is not 1 has one of
                    // the flag bits that clerk_r covers.
                    if (plan.task_ == 0)
                    {
                        bool clerkFound = false;
                        for (int n = 0; n < this.apdat_.clerkData_.Length && !clerkFound; n++)
                        {
                            if (this.apdat_.clerkData_[n].state_ == 1)
                            {
                                continue;
                            }

                            for (int r = 0; r < clerk_r.Length; r++)
                            {
                                // Because + binds tighter than <<, the mask is 1 << (2 + r). For r
                                // = 0 it is 4 and for r = 1 it is 8. The outer loop's !clerkFound
                                // test stops the scan at the first match.
                                if (BitUtil.Check(this.apdat_.clerkData_[n].flag_, 1 << 2 + r))
                                {
                                    clerkFound = true;
                                    break;
                                }
                            }
                        }

                        if (!clerkFound)
                        {
                            continue;
                        }
                    }

                    // A task 4 or task 2 plan that names store slot 1 or 2 is skipped while that
                    // slot of now_store is empty.
                    if (plan.task_ == 4 || plan.task_ == 2)
                    {
                        if (this.p_data.now_store[2] == null && plan.taskOpt_storeNumber_ == 2)
                        {
                            continue;
                        }

                        if (this.p_data.now_store[1] == null && plan.taskOpt_storeNumber_ == 1)
                        {
                            continue;
                        }
                    }

                    this.ary1.AddElement(plan);
                }

                // With nothing to list, the form is popped and event 64 fires. Event 132 still
                // fires if it has not run before, so it is not lost on this path.
                if (this.ary1.Size() == 0)
                {
                    this.formMan_.Pop();
                    this.apdat_.ExecEvent(64, null, null);
                    if (!this.apdat_.CheckAlreadyEvent(132))
                    {
                        this.apdat_.ExecEvent(132, null, null);
                    }

                    return true;
                }

                // temp_minCost_ is written into the shared ManagePlan objects themselves. Plans of
                // kinds not handled below keep whatever value they held before.
                for (int p = 0; p < this.ary1.Size(); p++)
                {
                    ManagePlan plan = (ManagePlan)this.ary1.ElementAt(p);
                    if (plan.task_ == 3)
                    {
                        // Task 3 takes the cheapest current-level cost among stores the player
                        // does not own. If every store is owned, the value stays at int.MaxValue.
                        plan.temp_minCost_ = int.MaxValue;
                        for (int s = 0; s < this.apdat_.store_.Length; s++)
                        {
                            if (this.IsOwnedStore(s))
                            {
                                continue;
                            }

                            // cost_ is indexed by the store's own extend_num, so each candidate is
                            // priced at its present extension level.
                            int cost = this.apdat_.store_[s].cost_[this.apdat_.store_[s].extend_num];
                            if (plan.temp_minCost_ > cost)
                            {
                                plan.temp_minCost_ = cost;
                            }
                        }
                    }
                    else if (plan.task_ == 4)
                    {
                        plan.temp_minCost_ = int.MaxValue;
                        for (int s = 0; s < this.apdat_.store_.Length; s++)
                        {
                            if (this.IsOwnedStore(s))
                            {
                                continue;
                            }

                            // Task 4 costs half of the same figure, using integer division. For
                            // example, a cost of 301 gives 150.
                            int cost = this.apdat_.store_[s].cost_[this.apdat_.store_[s].extend_num] / 2;
                            if (plan.temp_minCost_ > cost)
                            {
                                plan.temp_minCost_ = cost;
                            }
                        }
                    }
                    else if (plan.task_ == 12)
                    {
                        plan.temp_minCost_ = int.MaxValue;
                        for (int s = 0; s < this.apdat_.store_.Length; s++)
                        {
                            if (!this.IsOwnedStore(s))
                            {
                                continue;
                            }

                            // Task 12 looks only at owned stores and prices the next extension
                            // level, with the index capped at 2. A store at level 2 is priced at
                            // cost_[2] again, not at cost_[3].
                            int nextExtend = AppData.ClampMax(this.apdat_.store_[s].extend_num + 1, 2);
                            if (plan.temp_minCost_ > this.apdat_.store_[s].cost_[nextExtend])
                            {
                                plan.temp_minCost_ = this.apdat_.store_[s].cost_[nextExtend];
                            }
                        }
                    }
                    else if (plan.task_ == 2)
                    {
                        plan.temp_minCost_ = 0;
                        int minCost2 = int.MaxValue;
                        int minCost4 = int.MaxValue;
                        int minCost8 = int.MaxValue;
                        // Each unlocked layout counts toward one kind only. The masks are tried in
                        // the order 2, 4, 8, so a layout that matches both 2 and 4 is counted
                        // under 2.
                        for (int l = this.apdat_.layout_.Length - 1; l >= 0; l--)
                        {
                            if (this.apdat_.layout_[l].state_ == 0)
                            {
                                continue;
                            }

                            int cost = this.apdat_.layout_[l].cost_;
                            if (BitUtil.Check(this.apdat_.layout_[l].flag_, 2))
                            {
                                if (minCost2 > cost)
                                {
                                    minCost2 = cost;
                                }
                            }
                            else if (BitUtil.Check(this.apdat_.layout_[l].flag_, 4))
                            {
                                if (minCost4 > cost)
                                {
                                    minCost4 = cost;
                                }
                            }
                            else if (BitUtil.Check(this.apdat_.layout_[l].flag_, 8) && minCost8 > cost)
                            {
                                minCost8 = cost;
                            }
                        }

                        // The cost is the cheapest unlocked layout of each of the three kinds
                        // added together. For example, 100 + 50 + 30 gives 180. A kind with none
                        // unlocked keeps the sum at int.MaxValue.
                        plan.temp_minCost_ = (int)AppData.ClampMax((long)minCost2 + minCost4 + minCost8, int.MaxValue);
                    }
                    else if (plan.task_ == 11)
                    {
                        plan.temp_minCost_ = int.MaxValue;
                        // Task 11 takes the lowest food price among the items in pumpkin_sellItem,
                        // where item[0] is the index into food_. With an empty list it stays at
                        // int.MaxValue.
                        for (int m = 0; m < this.p_data.pumpkin_sellItem.Size(); m++)
                        {
                            int[] item = (int[])this.p_data.pumpkin_sellItem.ElementAt(m);
                            Food food = this.apdat_.food_[item[0]];
                            if (plan.temp_minCost_ > food.price_)
                            {
                                plan.temp_minCost_ = food.price_;
                            }
                        }
                    }
                }

                // On the first visit event 132 fires. On later visits event 175 fires instead,
                // once, when the player has exactly two stores.
                if (!this.apdat_.CheckAlreadyEvent(132))
                {
                    this.apdat_.ExecEvent(132, null, null);
                }
                else if (this.p_data.nowStoreNum == 2 && !this.apdat_.CheckAlreadyEvent(175))
                {
                    this.apdat_.ExecEvent(175, null, null);
                }

                // ary1 cannot be empty here because of the early return above, so element 0 always
                // exists. Flush is called right after SetText.
                ManagePlan first = (ManagePlan)this.ary1.ElementAt(0);
                this.textLay_ = new TextLayout();
                this.textLay_.SetSize(218f, 38f);
                this.textLay_.SetSpeed(2000);
                this.textLay_.SetColor(SC_WINDOW_BLACK);
                this.textLay_.SetLineSpace(4);
                this.textLay_.SetText(first.explain_);
                this.textLay_.Flush();
            }
            else if (this.type_ == TYPE_TABLE_CHANGE)
            {
                // Lists the furniture sets that can replace the set at the chosen SetMath spot of
                // the current store's map.
                this.ary1 = new Vector();
                game.Map map = this.apdat_.GetMaps()[this.apdat_.GetNowStoreIndex()];
                SetMath setMath = map.setmath_node[this.setMath_index];
                if (setMath.furniture_set != null)
                {
                    // A -1 entry stands for the set already placed at this spot and is put first
                    // in the list.
                    this.ary1.AddElement(new JInteger(-1));
                }

                // The set size is data[5] + 1, except that 2 maps to 4. So data[5] values 0, 1, 2
                // and 3 give sizes 1, 2, 4 and 4.
                int setSize = setMath.data[5] + 1;
                if (setMath.data[5] == 2)
                {
                    setSize = setMath.data[5] + 2;
                }

                // Only sets of exactly that size whose state_ is not 0 are offered, in
                // furnitureSet_ order.
                for (int i = 0; i < this.apdat_.furnitureSet_.Length; i++)
                {
                    if (setSize == this.apdat_.furnitureSet_[i].setSize_ && this.apdat_.furnitureSet_[i].state_ != 0)
                    {
                        this.ary1.AddElement(new JInteger(i));
                    }
                }

                // If there are no candidates, or only the -1 entry, the form pops and event 49
                // fires with the size passed as a string.
                if (this.ary1.Size() == 0)
                {
                    this.formMan_.Pop();
                    this.apdat_.ExecEvent(49, setSize + "", null);
                    return true;
                }

                if (this.ary1.Size() == 1 && ((JInteger)this.ary1.ElementAt(0)).IntValue() == -1)
                {
                    this.formMan_.Pop();
                    this.apdat_.ExecEvent(49, setSize + "", null);
                    return true;
                }

                // select_ is raised once for each entry before the one that equals the placed set,
                // so the cursor starts on it. It counts up from the value select_ already holds,
                // and the -1 entry at the front always adds one.
                if (setMath.furniture_set != null)
                {
                    for (int i = 0; i < this.ary1.Size(); i++)
                    {
                        int setIndex = ((JInteger)this.ary1.ElementAt(i)).IntValue();
                        if (setIndex != -1 && setMath.furniture_set.Equals(this.apdat_.furnitureSet_[setIndex]))
                        {
                            break;
                        }

                        this.select_++;
                    }

                    // Raises haveNum_ of the placed set by one on every run of this branch, so
                    // running Init2 twice for one opening counts it twice.
                    setMath.furniture_set.haveNum_++;
                }
            }
            else if (this.type_ == TYPE_AREA_INFO || this.type_ == TYPE_AREA_INFO_FROM_M)
            {
                // Event 135 fires only on the first opening that comes through
                // TYPE_AREA_INFO_FROM_M.
                if (this.type_ == TYPE_AREA_INFO_FROM_M && !this.apdat_.CheckAlreadyEvent(135))
                {
                    this.apdat_.ExecEvent(135, null, null);
                }

                // Both the area position and page_ take the current store's id_, not its slot
                // index.
                Store store = this.p_data.now_store[this.apdat_.GetNowStoreIndex()];
                this.p_data.Area_setPos(store.id_);
                this.page_ = store.id_;
            }
            else if (this.type_ == TYPE_PAYSALARY_LIST)
            {
                this.ary1 = new Vector();
            }
            else if (this.type_ == TYPE_FOODSEARCH_PLACE)
            {
                // If Init_fs fails, the form pops with no event and returns true.
                if (!this.p_data.Init_fs())
                {
                    this.formMan_.Pop();
                    return true;
                }

                this.ary1 = new Vector();
                bool hasNew = false;
                for (int i = 0; i < this.apdat_.fs_.Length; i++)
                {
                    if (this.apdat_.fs_[i].state_ == 0)
                    {
                        continue;
                    }

                    // A food-search place is listed only when its town_ matches the id_ of an
                    // owned store.
                    int storeIndex = -1;
                    for (int s = 0; s < this.p_data.now_store.Length; s++)
                    {
                        if (this.p_data.now_store[s] != null && this.p_data.now_store[s].id_ == this.apdat_.fs_[i].town_)
                        {
                            storeIndex = s;
                            break;
                        }
                    }

                    if (storeIndex == -1)
                    {
                        continue;
                    }

                    Store store = this.p_data.now_store[storeIndex];
                    // That store must also have at least one kitchen or hall clerk slot that is
                    // not -1, with -1 marking an empty slot. The kitchen scan runs first, and the
                    // hall scan is skipped once a clerk is found.
                    bool hasClerk = false;
                    for (int k = 0; k < store.clerk_kitchen.Length && !hasClerk; k++)
                    {
                        if (store.clerk_kitchen[k] != -1)
                        {
                            hasClerk = true;
                        }
                    }

                    for (int h = 0; h < store.clerk_hall.Length && !hasClerk; h++)
                    {
                        if (store.clerk_hall[h] != -1)
                        {
                            hasClerk = true;
                        }
                    }

                    if (!hasClerk)
                    {
                        continue;
                    }

                    this.ary1.AddElement(this.apdat_.fs_[i]);
                    if (this.apdat_.fs_[i].new_)
                    {
                        hasNew = true;
                    }
                }

                // Event 178 fires once, and only when at least one listed place has new_ set.
                if (hasNew && !this.apdat_.CheckAlreadyEvent(178))
                {
                    this.apdat_.ExecEvent(178, null, null);
                }

                // Event 9 always fires here and is passed the first saved string.
                this.apdat_.ExecEvent(9, this.apdat_.save_.strs[0], null);
                this.p_data.Update_subWinTopClerkId();
            }
            else if (this.type_ == TYPE_FOODSEARCH_MAIN)
            {
                this.p_data.SetGetItem_fs();
                this.apdat_.PlayBgm(4);
            }
            else if (this.type_ == TYPE_STORE_INFO)
            {
                this.page_ = this.apdat_.GetNowStoreIndex();
                Store.SetPopularEvaFromSubForm(this.page_);
            }
            else if (this.type_ == TYPE_GUEST_INFOALL)
            {
                if (!this.apdat_.CheckAlreadyEvent(137))
                {
                    this.apdat_.ExecEvent(137, null, null);
                }

                // select_ is reset to MENUSET_TOPINDEX on every opening.
                this.select_ = MENUSET_TOPINDEX;
            }
            else if (this.type_ == TYPE_SETLAYOUT)
            {
                // With no store in the current slot, the form pops and Pop's result is returned.
                Store store = this.p_data.now_store[this.apdat_.GetNowStoreIndex()];
                if (store == null)
                {
                    return this.formMan_.Pop();
                }

                this.ary1 = new Vector();
                // ary1 receives three Vectors of unlocked layouts, one for each kind, using masks
                // 1 << (1 + kind). That gives 2, 4 and 8 for kinds 0, 1 and 2, the same three
                // kinds summed in the leader-study reform cost.
                for (int kind = 0; kind < 3; kind++)
                {
                    Vector layouts = new Vector();
                    for (int l = 0; l < this.apdat_.layout_.Length; l++)
                    {
                        if (this.apdat_.layout_[l].state_ == 0)
                        {
                            continue;
                        }

                        if (BitUtil.Check(this.apdat_.layout_[l].flag_, 1 << 1 + kind))
                        {
                            layouts.AddElement(this.apdat_.layout_[l]);
                            // reform_index[kind] becomes the position of the layout whose
                            // category_ equals the store's root_floor_. If several match, the last
                            // one wins. If none match, the index keeps its old value.
                            if (this.apdat_.layout_[l].category_ == store.root_floor_)
                            {
                                this.p_data.reform_index[kind] = layouts.Size() - 1;
                            }
                        }
                    }

                    this.ary1.AddElement(layouts);
                }
            }
            else if (this.type_ == TYPE_GET_GUEST || this.type_ == TYPE_GET_NEWMENU)
            {
                this.p_data.Init_miniChara();
            }
            else if (this.type_ == TYPE_JOB_MASTER)
            {
                ClerkData clerk = this.apdat_.clerkData_[this.clerkData_index];
                // The clerk's name and job name are joined by a tab into one argument string for
                // LT.
                string text = MyFormBase.LT("<po=cm><0>が…<br><1>をついに極めました", clerk.name_ + "\t" + clerk.job_.name_);
                this.textLay_ = new TextLayout();
                this.textLay_.SetSize(192f, 106f);
                this.textLay_.SetSpeed(3000);
                this.textLay_.SetColor(SC_WINDOW_BLACK);
                this.textLay_.SetLineSpace(6);
                this.textLay_.SetText(text);
            }
            else if (this.type_ == TYPE_NEW_DISH)
            {
                string text = "<po=cm>新しい料理を作ってましたが…";
                this.textLay_ = new TextLayout();
                this.textLay_.SetSize(192f, 106f);
                this.textLay_.SetSpeed(2000);
                this.textLay_.SetColor(SC_WINDOW_BLACK);
                this.textLay_.SetLineSpace(6);
                this.textLay_.SetText(text);
            }
            else if (this.type_ == TYPE_NEW_DISH_INFO)
            {
                this.p_data.Update_subWinTopClerkId();
            }
            else if (this.type_ == TYPE_PUMPKIN)
            {
                Vector sellItems = this.p_data.pumpkin_sellItem;
                // Merges entries that share an item id, item[0], by walking from the end and
                // adding each duplicate's count, item[1], into the nearest earlier entry with that
                // id. Removing index i is safe because only indices below i are read afterwards.
                // For example, [(5,2),(7,1),(5,3)] becomes [(5,5),(7,1)].
                for (int i = sellItems.Size() - 1; i >= 0; i--)
                {
                    int[] item = (int[])sellItems.ElementAt(i);
                    bool merged = false;
                    for (int j = i - 1; j >= 0; j--)
                    {
                        int[] other = (int[])sellItems.ElementAt(j);
                        if (item[0] == other[0])
                        {
                            merged = true;
                            other[1] += item[1];
                            break;
                        }
                    }

                    if (merged)
                    {
                        sellItems.RemoveElementAt(i);
                    }
                }

                // If no entry has a count above zero, the form pops and event 73 fires. Otherwise
                // event 70 fires.
                bool hasStock = false;
                for (int i = 0; i < sellItems.Size(); i++)
                {
                    int[] item = (int[])sellItems.ElementAt(i);
                    if (item[1] > 0)
                    {
                        hasStock = true;
                        break;
                    }
                }

                if (!hasStock)
                {
                    this.formMan_.Pop();
                    this.apdat_.ExecEvent(73, null, null);
                }
                else
                {
                    this.apdat_.ExecEvent(70, null, null);
                }
            }
            else if (this.type_ == TYPE_RECIPE_DICTIONARY)
            {
                // Lists the recipes whose state_ is not 0. If there are none, the form pops and
                // event 74 fires.
                this.ary1 = new Vector();
                for (int i = 0; i < this.apdat_.recipe_.Length; i++)
                {
                    if (this.apdat_.recipe_[i].state_ != 0)
                    {
                        this.ary1.AddElement(this.apdat_.recipe_[i]);
                    }
                }

                if (this.ary1.Size() == 0)
                {
                    this.formMan_.Pop();
                    this.apdat_.ExecEvent(74, null, null);
                    return true;
                }

                // Keeps the remembered selection inside the new list. For example, a saved 7 with
                // five recipes becomes 4.
                this.p_data.subWindow_recipeSelect_ = AppData.Clamp(this.p_data.subWindow_recipeSelect_, 0, this.ary1.Size() - 1);
                if (!this.apdat_.CheckAlreadyEvent(136))
                {
                    this.apdat_.ExecEvent(136, null, null);
                }
            }
            else if (this.type_ == TYPE_STORE_INFO_TOP)
            {
                if (!this.apdat_.CheckAlreadyEvent(134))
                {
                    this.apdat_.ExecEvent(134, null, null);
                }

                this.p_data.Update_subWinTopClerkId();
                // storeInfoTop_param is reused across openings and each count below only goes up,
                // so all entries are zeroed first. Indices 0 to 5 are written, so the array needs
                // at least six entries.
                int[] param = this.p_data.storeInfoTop_param;
                for (int i = 0; i < param.Length; i++)
                {
                    param[i] = 0;
                }

                // The counts go into these indices: 0 for unlocked foods, 1 for plans with state_
                // 2, 2 for furniture sets, 3 for recipes, 4 for guests, and 5 for clerks.
                for (int i = 0; i < this.apdat_.food_.Length; i++)
                {
                    if (this.apdat_.food_[i].state_ != 0)
                    {
                        param[0]++;
                    }
                }

                for (int i = 0; i < this.apdat_.mplan_.Length; i++)
                {
                    if (this.apdat_.mplan_[i].state_ == 2)
                    {
                        param[1]++;
                    }
                }

                for (int i = 0; i < this.apdat_.furnitureSet_.Length; i++)
                {
                    if (this.apdat_.furnitureSet_[i].state_ != 0)
                    {
                        param[2]++;
                    }
                }

                for (int i = 0; i < this.apdat_.recipe_.Length; i++)
                {
                    if (this.apdat_.recipe_[i].state_ != 0)
                    {
                        param[3]++;
                    }
                }

                for (int i = 0; i < this.apdat_.guest_.Length; i++)
                {
                    if (this.apdat_.guest_[i].state_ != 0)
                    {
                        param[4]++;
                    }
                }

                for (int i = 0; i < this.apdat_.clerkData_.Length; i++)
                {
                    if (this.apdat_.clerkData_[i].state_ != 0)
                    {
                        param[5]++;
                    }
                }
            }
            else if (this.type_ == TYPE_CLERK_ALL)
            {
                if (!this.apdat_.CheckAlreadyEvent(138))
                {
                    this.apdat_.ExecEvent(138, null, null);
                }
            }
            else if (this.type_ == TYPE_MENUPROVIDE_MAIN)
            {
                // SetMenuProvideData fills the shared MENUPROVIDE_UPPARAM array. Element 0 picks
                // what rises, element 1 holds the amount, and element 2 is written here with the
                // gain to show. Because arrays are reference types, the write lands in that shared
                // array.
                data.Menu.SetMenuProvideData(this.apdat_.menu_[this.menu_index]);
                int[] upParam = data.Menu.MENUPROVIDE_UPPARAM;
                // The first four display values are copied before any change so the gain can be
                // measured afterwards.
                int[] oldValues = new int[4];
                ClerkData clerk = this.apdat_.clerkData_[this.clerkData_index];
                for (int i = 0; i < oldValues.Length; i++)
                {
                    oldValues[i] = clerk.disp_v[i];
                }

                // Kind 0 adds experience to exp_storage_ and reports the raw amount as the gain.
                if (upParam[0] == 0)
                {
                    clerk.exp_storage_ += upParam[1];
                    upParam[2] = upParam[1];
                }
                else
                {
                    // Kinds 1, 2 and 3 add to bonus_up[1], [0] and [2] respectively.
                    if (upParam[0] == 1)
                    {
                        clerk.bonus_up[1] += upParam[1];
                    }

                    if (upParam[0] == 2)
                    {
                        clerk.bonus_up[0] += upParam[1];
                    }

                    if (upParam[0] == 3)
                    {
                        clerk.bonus_up[2] += upParam[1];
                    }

                    // After SetDispValue recomputes disp_v, the reported gain is the change in the
                    // matching display value. For example, disp_v[1] going from 40 to 43 reports
                    // 3.
                    clerk.SetDispValue();
                    if (upParam[0] == 1)
                    {
                        upParam[2] = clerk.disp_v[1] - oldValues[1];
                    }

                    if (upParam[0] == 2)
                    {
                        upParam[2] = clerk.disp_v[0] - oldValues[0];
                    }

                    if (upParam[0] == 3)
                    {
                        upParam[2] = clerk.disp_v[2] - oldValues[2];
                    }
                }
            }
            else if (this.type_ == TYPE_MENU_EXPLAIN || this.type_ == TYPE_FOOD_EXPLAIN)
            {
                this.p_data.Update_subWinTopClerkId();
                // value1_ indexes menu_ or food_ depending on the screen type.
                string explain;
                if (this.type_ == TYPE_MENU_EXPLAIN)
                {
                    explain = this.apdat_.menu_[this.value1_].en_explain_;
                }
                else
                {
                    explain = this.apdat_.food_[this.value1_].en_explain_;
                }

                // An empty explanation closes the screen through base.Pop at once.
                if (StringEx.Length(explain) == 0)
                {
                    return base.Pop();
                }

                this.textLay_ = new TextLayout();
                // The text box takes its width and height from elements 2 and 3 of ENEXPLAIN_POS.
                this.textLay_.SetSize((float)ENEXPLAIN_POS[2], (float)ENEXPLAIN_POS[3]);
                this.textLay_.SetSpeed(2000);
                this.textLay_.SetColor(SC_WINDOW_BLACK);
                this.textLay_.SetLineSpace(4);
                this.textLay_.SetText(explain);
                this.textLay_.Flush();
            }

            return true;
        }

        /// <summary>
        /// Compares storeId against the id_ of the first nowStoreNum entries of now_store, so the
        /// callers' store_ index is treated as a store id. Those entries are read without a null
        /// check.
        /// </summary>
        private bool IsOwnedStore(int storeId)
        {
            for (int i = 0; i < this.p_data.nowStoreNum; i++)
            {
                if (this.p_data.now_store[i].id_ == storeId)
                {
                    return true;
                }
            }

            return false;
        }

        public override void Draw(Graphics g)
        {
            int originX = x_;
            int originY = y_;
            // On a game area wider or taller than 240, the 240 by 240 layout is centred by
            // offsetting the origin by half the excess. A width of 320 adds 40. A height of 200 in
            // the same case gives (200 - 240) / 2 = -20.
            if (this.view_.GetGameWidth() > 240 || this.view_.GetGameHeight() > 240)
            {
                FormBase topForm = this.formMan_.GetForm(0);
                int topId = topForm.GetId();
                // No centring is applied when the form at index 0 has id 2 and this sub-form
                // reports IsMenu.
                if (!(topId == 2 && this.IsMenu()))
                {
                    originX += (this.view_.GetGameWidth() - 240) / 2;
                    originY += (this.view_.GetGameHeight() - 240) / 2;
                }
            }

            g.SetOrigin(originX, originY);
            try
            {
                this._draw(g);
                this.DrawEnExplainEf(g);
            }
            catch (System.Exception ex)
            {
                // When Config.DEBUG_CMD is set, the screen type is logged before the exception is
                // thrown again.
                if (Config.DEBUG_CMD)
                {
                    Log.Info("■SubForm.java draw()でエラー発生 type_ = " + this.type_ + ", toString() = " + this.ToString(), null);
                }

                throw ex;
            }
            finally
            {
                // Resetting the origin in finally keeps a failed draw from shifting whatever is
                // drawn next.
                g.SetOrigin(0, 0);
                // For 500 ms after touchInvalidTime_ is set, every drawn frame clears the touched
                // component. A value of 0 turns this off.
                if (this.touchInvalidTime_ != 0L && JSystem.CurrentTimeMillis() - this.touchInvalidTime_ < 500L)
                {
                    GameView.GetInstance().ClearTouchComponent();
                }
            }
        }
    }
}
