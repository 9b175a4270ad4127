/*
 * Restores a saved game and supplies the shared drawing helpers used by forms. LoadGame resets to
 * a new game and records the chosen slot in the system save. It then reads one record into save_
 * and deserializes sections in a fixed order: events, delayed events, player, clerks, stores,
 * furniture and the other object tables, then camera and hm. Next it rebuilds the maps from
 * bins[15], repairing duplicate store links, failed maps and a store left in slot 2, and it fixes
 * up clerks_stock. The drawing methods place windows and boxes on a 240-pixel-wide layout shifted
 * down by half of GameForm.VIEW_Y, and draw rounded and bevelled rectangles and Seb sprite frames.
 */
using System;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.io;
using form;
using game;
using data;
using java.lang;
using java.io;
using java.util;

namespace main
{
    public partial class AppData
    {
        /// <summary>
        /// slot picks the save slot and auto selects the automatic-save record, so the record index
        /// is 1 + slot, plus 2 when auto is set. For example, slot 1 with auto reads record 4.
        /// There is no catch, so a read or parse failure propagates after the finally block closes
        /// the stream and record store, and in that case the filter and old-load steps at the end
        /// do not run.
        /// </summary>
        public void LoadGame(int slot, bool auto)
        {
            // The loops below call Deserialize on existing elements of clerkData_, store_, maps_
            // and the rest, so those arrays must already hold objects before the record is
            // applied.
            NewGame(slot, string.Empty);
            data.PlayerData playerData_ = data.PlayerData.GetInstance();
            RecordStore rs = null;
            ByteArrayInputStream @is = null;
            // The slot is written into sysSave_ and persisted before the game record is read, so
            // the system save points at this slot even if loading then fails.
            currentSaveSlot_ = slot;
            sysSave_.ints[8] = slot;
            SaveSystem();
            try
            {
                // rs is kept only so the finally block can close the store; the record itself is
                // read through the static ReadRecord.
                rs = RecordStore.OpenRecordStore(0);
                int delayCount;
                // Worked case: slot 0 without auto gives 1 + 0 + 0 = record 1, and slot 2 with
                // auto gives 1 + 2 + 2 = record 5.
                byte[] dat = RecordStore.ReadRecord(0, 1 + (auto ? 2 : 0) + currentSaveSlot_);
                // A fresh Property is built from the default tables and then filled from the
                // record bytes, so any earlier save_ is discarded.
                save_ = new Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);
                save_.Load(dat);
                if (kairo.common.cfg.Config.PRINT)
                {
                    // save_.ints[16] equal to 1 marks an old-format load; it is cleared to 0 only
                    // after a load completes.
                    Log.Info("LoadGame" + ((save_.ints[16] == 1) ? "[OLD_LOAD]" : "[NORMAL]"));
                }
                // eventNum_ is sized by eventData_ and the saved counters are copied over its
                // start, so the saved array must not be longer than eventData_. Any trailing
                // entries stay 0.
                eventNum_ = new int[eventData_.Length];
                JSystem.Arraycopy(save_.pros[0].ints, 0, eventNum_, 0, save_.pros[0].ints.Length);
                delayEvents_ = new Vector();
                // bins[18] holds an int count followed by that many DelayEvent records, read in
                // order into a new delayEvents_ vector.
                @is = new ByteArrayInputStream(save_.bins[18]);
                {
                    delayCount = StreamUtil.ReadInt(@is);
                    for (int id = 0; id < delayCount; id++)
                    {
                        DelayEvent delayEvent = new DelayEvent();
                        delayEvent.Deserialize(@is);
                        delayEvents_.AddElement(delayEvent);
                    }
                }
                @is.Close();
                // Each of bins[0] to bins[14] carries one section with its own stream. The array
                // sections are read element by element in index order, so each array's length must
                // match its length at save time or the stream runs short or is left unread.
                @is = new ByteArrayInputStream(save_.bins[0]);
                PlayerData.GetInstance().Deserialize(@is);
                @is.Close();
                @is = new ByteArrayInputStream(save_.bins[1]);
                for (int i = 0; i < clerkData_.Length; i++)
                {
                    clerkData_[i].Deserialize(@is);
                }
                @is.Close();
                @is = new ByteArrayInputStream(save_.bins[2]);
                for (int i = 0; i < store_.Length; i++)
                {
                    store_[i].Deserialize(@is);
                }
                @is.Close();
                @is = new ByteArrayInputStream(save_.bins[3]);
                for (int i = 0; i < furnitureSet_.Length; i++)
                {
                    furnitureSet_[i].Deserialize(@is);
                }
                @is.Close();
                @is = new ByteArrayInputStream(save_.bins[4]);
                for (int i = 0; i < layout_.Length; i++)
                {
                    layout_[i].Deserialize(@is);
                }
                @is.Close();
                @is = new ByteArrayInputStream(save_.bins[5]);
                for (int i = 0; i < menu_.Length; i++)
                {
                    menu_[i].Deserialize(@is);
                }
                @is.Close();
                @is = new ByteArrayInputStream(save_.bins[6]);
                for (int i = 0; i < recipe_.Length; i++)
                {
                    recipe_[i].Deserialize(@is);
                }
                @is.Close();
                @is = new ByteArrayInputStream(save_.bins[7]);
                for (int i = 0; i < food_.Length; i++)
                {
                    food_[i].Deserialize(@is);
                }
                @is.Close();
                @is = new ByteArrayInputStream(save_.bins[8]);
                for (int i = 0; i < job_.Length; i++)
                {
                    job_[i].Deserialize(@is);
                }
                @is.Close();
                @is = new ByteArrayInputStream(save_.bins[9]);
                for (int i = 0; i < mplan_.Length; i++)
                {
                    mplan_[i].Deserialize(@is);
                }
                @is.Close();
                @is = new ByteArrayInputStream(save_.bins[10]);
                for (int i = 0; i < guest_.Length; i++)
                {
                    guest_[i].Deserialize(@is);
                }
                @is.Close();
                @is = new ByteArrayInputStream(save_.bins[11]);
                for (int i = 0; i < generation_.Length; i++)
                {
                    generation_[i].Deserialize(@is);
                }
                @is.Close();
                @is = new ByteArrayInputStream(save_.bins[12]);
                for (int i = 0; i < fs_.Length; i++)
                {
                    fs_[i].Deserialize(@is);
                }
                @is.Close();
                @is = new ByteArrayInputStream(save_.bins[13]);
                // camera and hm each read from their own section; hm is finished later by
                // Deserialize2, once the maps and stores are settled.
                camera.Deserialize(@is);
                @is.Close();
                @is = new ByteArrayInputStream(save_.bins[14]);
                hm.Deserialize(@is);
                @is.Close();
                // storeIds has three entries, one per map slot, with -1 for an empty slot. Because
                // it is indexed by map slot, maps_ and now_store must have no more than three
                // entries.
                int[] storeIds = new int[3];
                for (int i = 0; i < storeIds.Length; i++)
                {
                    storeIds[i] = -1;
                }
                // loadFinishIndex holds the last map slot handled in a pass. Reaching 2 means all
                // three slots were processed and ends the retries.
                int loadFinishIndex = -1;
                // bins[15] lists, for each map slot, an int store index (-1 when the slot is
                // empty), followed by that map's data when the index is not -1. Each retry
                // re-reads it from the start. A retry happens only when a map fails and its
                // store's extension is rolled back, so at most four extensions are undone.
                for (int retry = 0; retry < 4; retry++)
                {
                    @is = new ByteArrayInputStream(save_.bins[15]);
                    for (int mapIndex = 0; mapIndex < maps_.Length; mapIndex++)
                    {
                        // An empty slot still counts as handled, so a save with stores in slots 0
                        // and 1 and -1 in slot 2 finishes with loadFinishIndex 2.
                        int nowStoreIndex = StreamUtil.ReadInt(@is);
                        if (nowStoreIndex == -1)
                        {
                            loadFinishIndex = mapIndex;
                            continue;
                        }
                        // The store id comes from the player's store that the entry points at. A
                        // repeated id is how a slot that points at the same store twice is detected.
                        int storeId = playerData_.now_store[nowStoreIndex].id_;
                        storeIds[mapIndex] = storeId;
                        if (kairo.common.cfg.Config.PRINT)
                        {
                            Log.Info("■AppData.java loadGame() i=" + mapIndex + ", nowStoreIndex=" + nowStoreIndex + ", store_id=" + storeId);
                        }
                        // Worked case: entries 0, 1, 1 give store ids A, B, B. At slot 2 the id
                        // matches slot 1, so slot 2 loses its now_store entry and map, the store
                        // count drops by one, and the current store resets to 0. In that case, a
                        // state of 2 in mplan_[2] is moved back to 1.
                        if (mapIndex > 0)
                        {
                            bool disconnected = false;
                            for (int j = mapIndex - 1; j >= 0; j--)
                            {
                                if (storeIds[mapIndex] == storeIds[j])
                                {
                                    if (kairo.common.cfg.Config.PRINT)
                                    {
                                        Log.Info("■AppData.java loadGame() i=" + mapIndex + ", j=" + j + ", nowStoreIndex=" + nowStoreIndex + ", のnow_store, mapの接続を解除します(マップ接続解除)");
                                    }
                                    storeIds[mapIndex] = -1;
                                    playerData_.now_store[mapIndex] = null;
                                    // The store count is decremented through ClampMin with a bound
                                    // of 1.
                                    playerData_.nowStoreNum = ClampMin(playerData_.nowStoreNum - 1, 1);
                                    maps_[mapIndex] = null;
                                    SetNowStoreIndex(0);
                                    if (mplan_[2].state_ == 2)
                                    {
                                        mplan_[2].ChangeState(1);
                                    }
                                    disconnected = true;
                                    break;
                                }
                            }
                            if (disconnected)
                            {
                                loadFinishIndex = mapIndex;
                                continue;
                            }
                        }
                        try
                        {
                            if (kairo.common.cfg.Config.PRINT)
                            {
                                Log.Info("■AppData.java loadGame() chhh i=" + mapIndex + ", nowStoreIndex=" + nowStoreIndex + ", store_id=" + storeId);
                            }
                            if (nowStoreIndex == -1)
                            {
                                continue;
                            }
                            // The map is created and stored under the store index read from the
                            // stream, not under mapIndex. Success marks this slot as handled.
                            maps_[nowStoreIndex] = new Map(nowStoreIndex);
                            maps_[nowStoreIndex].Deserialize(@is);
                            loadFinishIndex = mapIndex;
                        }
                        catch (Exception)
                        {
                            // When a map fails and its store exists, the store is taken back one
                            // extension level: extend_num drops (not below 0), extendable_num_
                            // gains one, and the menu and clerk arrays are rebuilt at that level's
                            // capacities. The break then ends this pass so the next retry starts
                            // over with the smaller store.
                            if (nowStoreIndex != -1 && playerData_.now_store[nowStoreIndex] != null)
                            {
                                if (kairo.common.cfg.Config.PRINT)
                                {
                                    Log.Info("■AppData.java loadGame() エラーの増築数 p_data.now_store[" + nowStoreIndex + "].extend_num = " + playerData_.now_store[nowStoreIndex].extend_num);
                                }
                                data.Store store = playerData_.now_store[nowStoreIndex];
                                store.extend_num = ClampMin(store.extend_num - 1, 0);
                                playerData_.extendable_num_++;
                                // The old arrays are copied first because the store's arrays are
                                // replaced with new, shorter ones right after.
                                int[] oldMenuSet = new int[store.menu_set.Length];
                                int[] oldMenuStock = new int[store.menu_stock.Length];
                                int[] oldKitchen = new int[store.clerk_kitchen.Length];
                                int[] oldHall = new int[store.clerk_hall.Length];
                                for (int i = 0; i < oldMenuSet.Length; i++)
                                {
                                    oldMenuSet[i] = store.menu_set[i];
                                }
                                for (int i = 0; i < oldMenuStock.Length; i++)
                                {
                                    oldMenuStock[i] = store.menu_stock[i];
                                }
                                for (int i = 0; i < oldKitchen.Length; i++)
                                {
                                    oldKitchen[i] = store.clerk_kitchen[i];
                                }
                                for (int i = 0; i < oldHall.Length; i++)
                                {
                                    oldHall[i] = store.clerk_hall[i];
                                }
                                // The new lengths come from the capacity tables indexed by the
                                // reduced extend_num, so each table needs an entry for every level
                                // down to 0.
                                store.menu_set = new int[store.capa_menuNum_[store.extend_num]];
                                store.menu_stock = new int[store.capa_menuNum_[store.extend_num]];
                                store.clerk_kitchen = new int[store.capa_kitNum_[store.extend_num]];
                                store.clerk_hall = new int[store.capa_hallNum_[store.extend_num]];
                                for (int i = 0; i < oldMenuSet.Length; i++)
                                {
                                    if (i < store.menu_set.Length)
                                    {
                                        store.menu_set[i] = oldMenuSet[i];
                                    }
                                }
                                for (int i = 0; i < oldMenuStock.Length; i++)
                                {
                                    if (i < store.menu_stock.Length)
                                    {
                                        store.menu_stock[i] = oldMenuStock[i];
                                    }
                                }
                                // Entries that still fit are kept in place. Assigned clerks beyond
                                // the new length go to clerks_stock rather than being lost. For
                                // example, kitchen [3, -1, 5, 7] cut to 2 slots keeps [3, -1] and
                                // stocks clerks 5 and 7. Menu entries past the new length are
                                // simply dropped.
                                for (int i = 0; i < oldKitchen.Length; i++)
                                {
                                    if (i < store.clerk_kitchen.Length)
                                    {
                                        store.clerk_kitchen[i] = oldKitchen[i];
                                    }
                                    else if (oldKitchen[i] != -1)
                                    {
                                        playerData_.clerks_stock.AddElement(new JInteger(oldKitchen[i]));
                                    }
                                }
                                for (int i = 0; i < oldHall.Length; i++)
                                {
                                    if (i < store.clerk_hall.Length)
                                    {
                                        store.clerk_hall[i] = oldHall[i];
                                    }
                                    else if (oldHall[i] != -1)
                                    {
                                        playerData_.clerks_stock.AddElement(new JInteger(oldHall[i]));
                                    }
                                }
                                break;
                            }
                            // A failure with no store behind it, such as a null now_store entry,
                            // skips just this slot and the pass goes on.
                            continue;
                        }
                    }
                    @is.Close();
                    if (kairo.common.cfg.Config.PRINT)
                    {
                        Log.Info("■AppData.java loadGame() loadFinish_index = " + loadFinishIndex);
                    }
                    // Only a complete pass stops the retry loop. Otherwise the next retry re-reads
                    // bins[15] with whatever rollback the catch applied.
                    if (loadFinishIndex == 2)
                    {
                        break;
                    }
                }
                // Two stores counted, with slot 1 empty and slot 2 filled, means the second store
                // sits one slot too far. It is moved to slot 1, and the maps are rebuilt into
                // consecutive slots. For example, entries 0, -1, 2 put entry 0's map into maps_[0]
                // and entry 2's map into maps_[1].
                if (playerData_.nowStoreNum == 2 && playerData_.now_store[1] == null && playerData_.now_store[2] != null)
                {
                    data.Store store = playerData_.now_store[2];
                    playerData_.now_store[1] = store;
                    playerData_.now_store[2] = null;
                    // mapSlot counts only non-empty entries, so -1 entries do not leave a gap. The
                    // loop stops after two maps.
                    int mapSlot = 0;
                    @is = new ByteArrayInputStream(save_.bins[15]);
                    for (int i = 0; i < 3; i++)
                    {
                        int nowStoreIndex = StreamUtil.ReadInt(@is);
                        try
                        {
                            if (nowStoreIndex == -1)
                            {
                                continue;
                            }
                            maps_[mapSlot] = new Map(mapSlot);
                            maps_[mapSlot].Deserialize(@is);
                            mapSlot++;
                            if (mapSlot == 2)
                            {
                                break;
                            }
                        }
                        catch (Exception e)
                        {
                            // A failing map is logged and the next entry is tried; no extension
                            // rollback happens on this path.
                            Log.Info(e);
                            continue;
                        }
                    }
                    @is.Close();
                    // The hm lists for slots 1 and 2 belonged to the old placement, so they are
                    // emptied before ChSetTable. The flag makes slot 1 get its clerks rebuilt
                    // after Deserialize2.
                    if (hm.dishs[1].Size() > 0)
                    {
                        hm.dishs[1].RemoveAllElements();
                    }
                    if (hm.dishs[2].Size() > 0)
                    {
                        hm.dishs[2].RemoveAllElements();
                    }
                    if (hm.humans_s[1].Size() > 0)
                    {
                        hm.humans_s[1].RemoveAllElements();
                    }
                    if (hm.humans_s[2].Size() > 0)
                    {
                        hm.humans_s[2].RemoveAllElements();
                    }
                    if (hm.clerks_s[1].Size() > 0)
                    {
                        hm.clerks_s[1].RemoveAllElements();
                    }
                    if (hm.clerks_s[2].Size() > 0)
                    {
                        hm.clerks_s[2].RemoveAllElements();
                    }
                    if (hm.groups_s[1].Size() > 0)
                    {
                        hm.groups_s[1].RemoveAllElements();
                    }
                    if (hm.groups_s[2].Size() > 0)
                    {
                        hm.groups_s[2].RemoveAllElements();
                    }
                    ChSetTable();
                    flg_bugIndex2on1 = true;
                }
                // storeIds is reused. In the fallback pass below it holds raw store indices from
                // the stream rather than store ids.
                for (int i = 0; i < storeIds.Length; i++)
                {
                    storeIds[i] = -1;
                }
                // Used only when the retries never completed a pass. This last pass applies the
                // same duplicate disconnection, but it compares store indices and silently ignores
                // map failures.
                if (loadFinishIndex != 2)
                {
                    @is = new ByteArrayInputStream(save_.bins[15]);
                    for (int mapIndex = 0; mapIndex < maps_.Length; mapIndex++)
                    {
                        int nowStoreIndex = StreamUtil.ReadInt(@is);
                        storeIds[mapIndex] = nowStoreIndex;
                        if (kairo.common.cfg.Config.PRINT)
                        {
                            Log.Info("■AppData.java loadGame() i=" + mapIndex + ", nowStoreIndex=" + nowStoreIndex);
                        }
                        if (mapIndex > 0)
                        {
                            bool disconnected = false;
                            for (int j = mapIndex - 1; j >= 0; j--)
                            {
                                if (storeIds[mapIndex] == storeIds[j])
                                {
                                    if (kairo.common.cfg.Config.PRINT)
                                    {
                                        Log.Info("■AppData.java loadGame() i=" + mapIndex + ", j=" + j + ", nowStoreIndex=" + nowStoreIndex + ", のnow_store, mapの接続を解除します(マップ接続解除)");
                                    }
                                    storeIds[mapIndex] = -1;
                                    playerData_.now_store[mapIndex] = null;
                                    playerData_.nowStoreNum = ClampMin(playerData_.nowStoreNum - 1, 1);
                                    maps_[mapIndex] = null;
                                    SetNowStoreIndex(0);
                                    if (mplan_[2].state_ == 2)
                                    {
                                        mplan_[2].ChangeState(1);
                                    }
                                    disconnected = true;
                                    break;
                                }
                            }
                            if (disconnected)
                            {
                                loadFinishIndex = mapIndex;
                                continue;
                            }
                        }
                        try
                        {
                            if (nowStoreIndex == -1)
                            {
                                continue;
                            }
                            maps_[nowStoreIndex] = new Map(nowStoreIndex);
                            maps_[nowStoreIndex].Deserialize(@is);
                            loadFinishIndex = mapIndex;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    @is.Close();
                    ChSetTable();
                }
                // Stale -1 entries are removed first. The loop runs backwards so each removal does
                // not shift elements not yet visited.
                for (int i = playerData_.clerks_stock.Size() - 1; i >= 0; i--)
                {
                    int clerkId = ((JInteger)playerData_.clerks_stock.ElementAt(i)).IntValue();
                    if (clerkId == -1)
                    {
                        playerData_.clerks_stock.RemoveElementAt(i);
                    }
                }
                // assigned marks every clerk that is already accounted for: clerks with state_ 0,
                // clerks seated in any store's kitchen or hall, and clerks in stock. Clerk ids are
                // used directly as indices into clerkData_.
                bool[] assigned = new bool[clerkData_.Length];
                for (int i = 0; i < assigned.Length; i++)
                {
                    assigned[i] = false;
                }
                for (int i = 0; i < clerkData_.Length; i++)
                {
                    if (clerkData_[i].state_ == 0)
                    {
                        assigned[i] = true;
                    }
                }
                for (int storeIndex = 0; storeIndex < playerData_.now_store.Length; storeIndex++)
                {
                    if (playerData_.now_store[storeIndex] == null)
                    {
                        continue;
                    }
                    data.Store store = playerData_.now_store[storeIndex];
                    for (int i = 0; i < store.clerk_kitchen.Length; i++)
                    {
                        if (store.clerk_kitchen[i] != -1)
                        {
                            assigned[store.clerk_kitchen[i]] = true;
                        }
                    }
                    for (int i = 0; i < store.clerk_hall.Length; i++)
                    {
                        if (store.clerk_hall[i] != -1)
                        {
                            assigned[store.clerk_hall[i]] = true;
                        }
                    }
                }
                for (int i = 0; i < playerData_.clerks_stock.Size(); i++)
                {
                    int clerkId = ((JInteger)playerData_.clerks_stock.ElementAt(i)).IntValue();
                    if (clerkId != -1)
                    {
                        assigned[clerkId] = true;
                    }
                }
                // Any clerk still unmarked is appended to clerks_stock. For example, with five
                // clerks where clerk 0 has state_ 0, stores seat 1 and 3, and the stock holds 2,
                // only clerk 4 is added.
                for (int i = 0; i < assigned.Length; i++)
                {
                    if (!assigned[i])
                    {
                        playerData_.clerks_stock.AddElement(new JInteger(i));
                    }
                }
                // A final check by store id over now_store itself catches duplicates that the map
                // passes did not see. A later slot with the same id as an earlier one is
                // disconnected in the same way.
                for (int i = 0; i < storeIds.Length; i++)
                {
                    storeIds[i] = -1;
                }
                for (int storeIndex = 0; storeIndex < playerData_.now_store.Length; storeIndex++)
                {
                    if (playerData_.now_store[storeIndex] == null)
                    {
                        continue;
                    }
                    storeIds[storeIndex] = playerData_.now_store[storeIndex].id_;
                    if (kairo.common.cfg.Config.PRINT)
                    {
                        Log.Info("■AppData.java loadGame() 重複チェック(store_id) i=" + storeIndex + ", store_id=" + playerData_.now_store[storeIndex].id_);
                    }
                    if (storeIndex == 0)
                    {
                        continue;
                    }
                    for (int j = storeIndex - 1; j >= 0; j--)
                    {
                        if (storeIds[storeIndex] == storeIds[j])
                        {
                            if (kairo.common.cfg.Config.PRINT)
                            {
                                Log.Info("■AppData.java loadGame() 重複チェック(store_id) i=" + storeIndex + ", のnow_store, mapの接続を解除します");
                            }
                            storeIds[storeIndex] = -1;
                            playerData_.now_store[storeIndex] = null;
                            playerData_.nowStoreNum = ClampMin(playerData_.nowStoreNum - 1, 1);
                            maps_[storeIndex] = null;
                            SetNowStoreIndex(0);
                            if (mplan_[2].state_ == 2)
                            {
                                mplan_[2].ChangeState(1);
                            }
                            break;
                        }
                    }
                }
                // After event 94, with two stores, a state of 2 in mplan_[2] is set to 1 by direct
                // assignment, not through ChangeState.
                if (CheckAlreadyEvent(94) && playerData_.nowStoreNum == 2 && mplan_[2].state_ == 2)
                {
                    mplan_[2].state_ = 1;
                }
                // The second phase runs only after the store and map arrays have their final
                // shape: hm first, then each remaining map with its slot index.
                hm.Deserialize2();
                for (int i = 0; i < maps_.Length; i++)
                {
                    if (maps_[i] != null)
                    {
                        maps_[i].Deserialize2(i);
                    }
                }
                // For a store moved from slot 2 to slot 1, hm's slot 1 lists are emptied again
                // after Deserialize2. That slot's kitchen clerks and then its hall clerks are
                // re-added from clerkData_.
                if (flg_bugIndex2on1)
                {
                    if (hm.dishs[1].Size() > 0)
                    {
                        hm.dishs[1].RemoveAllElements();
                    }
                    if (hm.humans_s[1].Size() > 0)
                    {
                        hm.humans_s[1].RemoveAllElements();
                    }
                    if (hm.clerks_s[1].Size() > 0)
                    {
                        hm.clerks_s[1].RemoveAllElements();
                    }
                    if (hm.groups_s[1].Size() > 0)
                    {
                        hm.groups_s[1].RemoveAllElements();
                    }
                    data.Store store = playerData_.now_store[1];
                    for (int i = 0; i < store.clerk_kitchen.Length; i++)
                    {
                        if (store.clerk_kitchen[i] != -1)
                        {
                            data.ClerkData clerkData = clerkData_[store.clerk_kitchen[i]];
                            hm.AddClerk(1, clerkData.jobInfo_, clerkData.id_);
                        }
                    }
                    for (int i = 0; i < store.clerk_hall.Length; i++)
                    {
                        if (store.clerk_hall[i] != -1)
                        {
                            data.ClerkData clerkData = clerkData_[store.clerk_hall[i]];
                            hm.AddClerk(1, clerkData.jobInfo_, clerkData.id_);
                        }
                    }
                }
                // Store parameters are refreshed last, after every rollback, move and
                // disconnection above.
                PlayerData.GetInstance().RefreshStoreParam();
            }
            finally
            {
                // This cleanup runs whether the body finished or threw, and it releases whichever
                // stream is still held in @is and the record store.
                if (@is != null)
                {
                    @is.Close();
                }
                @is = null;
                if (rs != null)
                {
                    rs.CloseRecordStore();
                }
                rs = null;
            }
            // Reached only after a successful load. Linear filtering follows save_.ints[12], where
            // 1 enables it.
            canvas_.SetLinearFilterEnable(save_.ints[12] == 1);
            if (save_.ints[16] == 1)
            {
                save_.ints[16] = 0;
            }
        }

        /// <summary>
        /// Same as the full overload with no extra vertical offset.
        /// </summary>
        public void DrawWindow(Graphics g, int GWidth, int GHeight, int GTop, string T_S)
        {
            DrawWindow(g, GWidth, GHeight, GTop, T_S, 0);
        }

        /// <summary>
        /// Draws a window GWidth by GHeight, centred horizontally on x 120 and vertically on 120 +
        /// OY + VIEW_Y/2, then moved down by GTop. The fill comes first, then two outlines, the
        /// title strip and the centred title text.
        /// </summary>
        public void DrawWindow(Graphics g, int GWidth, int GHeight, int GTop, string T_S, int OY)
        {
            Font font = g.GetFont(null);
            int screenWidth = 240;
            int screenHeight = 240;
            // OY gains half of GameForm.VIEW_Y, so callers pass positions relative to the view
            // rather than the screen.
            OY += GameForm.VIEW_Y / 2;
            g.SetColor(Graphics.GetColorOfRGB(255, 235, 205));
            // Worked case, with OY 0 after the shift: GWidth 200 and GHeight 100 fill x 20 to 220
            // and y 70 to 170.
            g.FillRect(120 - GWidth / 2, OY + screenHeight / 2 - GHeight / 2 + GTop, GWidth, GHeight);
            g.SetColor(Graphics.GetColorOfRGB(199, 146, 105));
            // For the same window, the outer outline starts at (19, 68) with size 201 by 102, and
            // the inner one starts at (20, 69) with size 199 by 100. The fill therefore sits
            // inside both lines.
            g.DrawRect(screenWidth / 2 - GWidth / 2 - 1, OY + screenHeight / 2 - GHeight / 2 - 1 + GTop - 1, GWidth + 1, GHeight + 2);
            g.SetColor(Graphics.GetColorOfRGB(239, 239, 221));
            g.DrawRect(screenWidth / 2 - GWidth / 2, OY + screenHeight / 2 - GHeight / 2 - 1 + GTop, GWidth - 1, GHeight);
            // The title strip is 17 pixels high and GWidth - 2 wide, taken from resCom_.img[30].
            // Its fourth and fifth arguments repeat the destination x and use 0.
            g.DrawImage(resCom_.img[30], 120 - GWidth / 2 + 1, OY + screenHeight / 2 - GHeight / 2 + GTop, 120 - GWidth / 2 + 1, 0, GWidth - 2, 17);
            g.SetColor(SubForm.SC_WINDOW_TITLE);
            if (T_S != null)
            {
                // The title is centred on x 120 using the width of the graphics' current font and
                // placed 2 pixels below the window top. A null title draws only the frame.
                g.DrawString(T_S, (float)(120 - font.StringWidth(T_S) / 2), (float)(OY + screenHeight / 2 - GHeight / 2 - 1 + GTop + 3));
            }
        }

        /// <summary>
        /// Same as the full overload with no extra vertical offset.
        /// </summary>
        public void DrawBox(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2)
        {
            DrawBox(g, BoxX1, BoxY1, BoxX2, BoxY2, 0);
        }

        /// <summary>
        /// Draws a box between the two corners: a white fill, then three nested one-pixel outlines,
        /// then corner frames 0 to 3 of resCom_.seb[27]. Those frames go at top-left, top-right,
        /// bottom-right and bottom-left.
        /// </summary>
        public void DrawBox(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2, int OY)
        {
            // Width and height are taken before the vertical shift, so the shift moves the box
            // without resizing it. For example, (10, 20) to (50, 60) gives 40 by 40.
            int boxWidth = BoxX2 - BoxX1;
            int boxHeight = BoxY2 - BoxY1;
            BoxY1 += GameForm.VIEW_Y / 2 + OY;
            BoxY2 += GameForm.VIEW_Y / 2 + OY;
            g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
            g.FillRect((float)BoxX1, (float)BoxY1, (float)boxWidth, (float)boxHeight);
            g.SetColor(Graphics.GetColorOfRGB(232, 220, 161));
            // Outlines are drawn at insets 0, 1 and 2 with sizes reduced by 1, 3 and 5. For the
            // 40-pixel box these are 39, 37 and 35.
            g.DrawRect((float)BoxX1, (float)BoxY1, (float)(boxWidth - 1), (float)(boxHeight - 1));
            g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
            g.DrawRect((float)(BoxX1 + 1), (float)(BoxY1 + 1), (float)(boxWidth - 2 - 1), (float)(boxHeight - 2 - 1));
            g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
            g.DrawRect((float)(BoxX1 + 2), (float)(BoxY1 + 2), (float)(boxWidth - 4 - 1), (float)(boxHeight - 4 - 1));
            resCom_.seb[27].DrawFrame(g, BoxX1, BoxY1, resCom_.img, 0);
            resCom_.seb[27].DrawFrame(g, BoxX2, BoxY1, resCom_.img, 1);
            resCom_.seb[27].DrawFrame(g, BoxX2, BoxY2, resCom_.img, 2);
            resCom_.seb[27].DrawFrame(g, BoxX1, BoxY2, resCom_.img, 3);
        }

        /// <summary>
        /// Outlines a rounded rectangle whose right and bottom edges lie on x + w and y + h, so it
        /// spans w + 1 by h + 1 pixels.
        /// </summary>
        public void DrawArcRect(Graphics g, int x, int y, int w, int h, int r)
        {
            // Each straight edge is shortened by r at both ends to leave room for the corner arcs.
            g.DrawLine(x, y + r, x, y + h - r, 1f);
            g.DrawLine(x + w, y + r, x + w, y + h - r, 1f);
            g.DrawLine(x + r, y, x + w - r, y, 1f);
            g.DrawLine(x + r, y + h, x + w - r, y + h, 1f);
            // Each corner is a 90-degree arc inside a 2r square, and the start angle selects which
            // quarter is drawn.
            g.DrawArc(x, y, r * 2, r * 2, 90f, 90f, 1f);
            g.DrawArc(x, y + h - r * 2, r * 2, r * 2, 180f, 90f, 1f);
            g.DrawArc(x + w - r * 2, y, r * 2, r * 2, 0f, 90f, 1f);
            g.DrawArc(x + w - r * 2, y + h - r * 2, r * 2, r * 2, 270f, 90f, 1f);
        }

        /// <summary>
        /// Fills a rounded rectangle as five rectangles plus four quarter arcs. w and h must be at
        /// least 2r, or the strip sizes go negative.
        /// </summary>
        public void FillArcRect(Graphics g, int x, int y, int w, int h, int r)
        {
            int diameter = r * 2;
            // The left and right strips are r wide and the top and bottom strips are r tall. With
            // the centre rectangle, they cover everything except the four r by r corner squares,
            // which the arcs fill.
            g.FillRect(x, y + r, r, h - diameter);
            g.FillRect(x + w - r, y + r, r, h - diameter);
            g.FillRect(x + r, y, w - diameter, r);
            g.FillRect(x + r, y + h - r, w - diameter, r);
            g.FillRect(x + r, y + r, w - diameter, h - diameter);
            g.FillArc(x, y, r * 2, r * 2, 90f, 90f);
            g.FillArc(x, y + h - r * 2, r * 2, r * 2, 180f, 90f);
            g.FillArc(x + w - r * 2, y, r * 2, r * 2, 0f, 90f);
            g.FillArc(x + w - r * 2, y + h - r * 2, r * 2, r * 2, 270f, 90f);
        }

        /// <summary>
        /// Fills with the first colour inset by one pixel, then outlines with the second colour
        /// over w - 1 by h - 1. For x 0 and w 20, the fill covers 1 to 19 and the outline runs from
        /// 0 to 19.
        /// </summary>
        public void DrawFillArcRect(Graphics g, int x, int y, int w, int h, int r, int r0, int g0, int b0, int r1, int g1, int b1)
        {
            g.SetColor(Graphics.GetColorOfRGB(r0, g0, b0));
            FillArcRect(g, x + 1, y + 1, w - 2, h - 2, r);
            g.SetColor(Graphics.GetColorOfRGB(r1, g1, b1));
            DrawArcRect(g, x, y, w - 1, h - 1, r);
        }

        /// <summary>
        /// colors holds four RGB rows: 0 for the outer outline, 1 for the interior fill, 2 for the
        /// top and left bevel, and 3 for the bottom and right bevel.
        /// </summary>
        public void Draw3DBox(Graphics g, int offset_x, int offset_y, int width, int height, int[][] colors)
        {
            int outerX = offset_x;
            int outerY = offset_y;
            int outerW = width;
            int outerH = height;
            g.SetColor(Graphics.GetColorOfRGB(colors[0][0], colors[0][1], colors[0][2]));
            // With width 10, the outline spans x 0 to 9, the bevel lines run from 1 to 8, and the
            // fill starts at 2 with width 6.
            g.DrawRect(outerX, outerY, outerW - 1, outerH - 1);
            int edgeX = offset_x + 1;
            int edgeY = offset_y + 1;
            int edgeW = width - 2;
            int edgeH = height - 2;
            g.SetColor(Graphics.GetColorOfRGB(colors[2][0], colors[2][1], colors[2][2]));
            // The top line takes the corner pixel, so the left line starts one row lower. The
            // bottom and right lines share the opposite corner in the same way.
            g.DrawLine(edgeX, edgeY, edgeX + edgeW - 1, edgeY, 1f);
            g.DrawLine(edgeX, edgeY + 1, edgeX, edgeY + edgeH - 2, 1f);
            g.SetColor(Graphics.GetColorOfRGB(colors[3][0], colors[3][1], colors[3][2]));
            g.DrawLine(edgeX, edgeY + edgeH - 1, edgeX + edgeW - 1, edgeY + edgeH - 1, 1f);
            g.DrawLine(edgeX + edgeW - 1, edgeY + 1, edgeX + edgeW - 1, edgeY + edgeH - 2, 1f);
            int innerX = offset_x + 2;
            int innerY = offset_y + 2;
            int innerW = width - 4;
            int innerH = height - 4;
            g.SetColor(Graphics.GetColorOfRGB(colors[1][0], colors[1][1], colors[1][2]));
            g.FillRect(innerX, innerY, innerW, innerH);
        }

        /// <summary>
        /// Compares by reference with the form FormManager reports on top.
        /// </summary>
        public bool IsTopForm(kairo.unity.form.FormBase formBase)
        {
            kairo.unity.form.FormManager instance = kairo.unity.form.FormManager.GetInstance();
            return formBase == instance.GetTopForm();
        }

        /// <summary>
        /// Passing -1 for both maximums makes every sprite use its own size.
        /// </summary>
        public int DrawSeb(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int w1000, int h1000)
        {
            return DrawSeb(g, x, y, seb, imgs, frame, w1000, h1000, -1, -1);
        }

        /// <summary>
        /// w1000 and h1000 are scale factors out of 1000, limited to the range 0 to 1000. For
        /// example, 500 draws a 40 px sprite 20 px wide. The method returns the
        /// rightmost drawn edge, or x if nothing is drawn.
        /// </summary>
        public int DrawSeb(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int w1000, int h1000, int maxWidth, int maxHeight)
        {
            // Sprite rows use index 1 for the image in imgs, 2 and 3 for the source position, 4
            // and 5 for the size, and 6 and 7 for the offset from x and y.
            int right = x;
            w1000 = Clamp(w1000, 0, 1000);
            h1000 = Clamp(h1000, 0, 1000);
            if (w1000 > 0 && h1000 > 0)
            {
                foreach (int[] sprite in seb.GetSprites(frame))
                {
                    // A maximum other than -1 replaces every sprite's own width or height before
                    // scaling, not only larger ones.
                    int drawWidth = maxWidth;
                    int drawHeight = maxHeight;
                    if (drawWidth == -1)
                    {
                        drawWidth = sprite[4];
                    }
                    if (drawHeight == -1)
                    {
                        drawHeight = sprite[5];
                    }
                    Image image = imgs[sprite[1]];
                    g.DrawImage(image, x + sprite[6], y + sprite[7], sprite[2], sprite[3], drawWidth * w1000 / 1000, drawHeight * h1000 / 1000);
                    // Worked case: x 100, offset 10, width 40 and w1000 500 draw 20 pixels wide,
                    // so the right edge becomes 130.
                    int spriteRight = x + sprite[6] + drawWidth * w1000 / 1000;
                    if (right < spriteRight)
                    {
                        right = spriteRight;
                    }
                }
            }
            return right;
        }

        /// <summary>
        /// Draws each sprite from the cell ucnt sprite-widths to the right of its source x in a
        /// horizontal strip. For example, source x 0, width 16 and ucnt 3 read from x 48.
        /// </summary>
        public void DrawSeb(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int ucnt)
        {
            int[][] sprites = seb.GetSprites(frame);
            foreach (int[] sprite in sprites)
            {
                Image image = imgs[sprite[1]];
                // Both branches pass the same arguments, so the result is identical whether or not
                // the cell lies inside the image width.
                if (sprite[2] + ucnt * sprite[4] + sprite[4] < image.GetWidth())
                {
                    g.DrawImage(image, x + sprite[6], y + sprite[7], sprite[2] + ucnt * sprite[4], sprite[3], sprite[4], sprite[5]);
                }
                else
                {
                    g.DrawImage(image, x + sprite[6], y + sprite[7], sprite[2] + ucnt * sprite[4], sprite[3], sprite[4], sprite[5]);
                }
            }
        }

        /// <summary>
        /// Vertical counterpart: the source y moves down by vcnt sprite heights. For example,
        /// source y 8, height 12 and vcnt 2 read from y 32.
        /// </summary>
        public void DrawSebV(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int vcnt)
        {
            foreach (int[] sprite in seb.GetSprites(frame))
            {
                Image image = imgs[sprite[1]];
                if (sprite[3] + vcnt * sprite[5] + sprite[5] < image.GetHeight())
                {
                    g.DrawImage(image, x + sprite[6], y + sprite[7], sprite[2], sprite[3] + vcnt * sprite[5], sprite[4], sprite[5]);
                }
                else
                {
                    g.DrawImage(image, x + sprite[6], y + sprite[7], sprite[2], sprite[3] + vcnt * sprite[5], sprite[4], sprite[5]);
                }
            }
        }

        /// <summary>
        /// Draws every sprite of the frame from one image. It returns without drawing when seb, img
        /// or the frame's sprite list is null.
        /// </summary>
        public void DrawSeb(Graphics g, int x, int y, Seb seb, Image img, int frame)
        {
            if (seb == null || img == null)
            {
                return;
            }
            int[][] sprites = seb.GetSprites(frame);
            if (sprites == null)
            {
                return;
            }
            for (int i = 0; i < sprites.Length; i++)
            {
                int[] sprite = sprites[i];
                // Null sprites and sprites with a negative image index are skipped. Otherwise
                // sprite[1] is not used to choose an image, because img serves every sprite.
                if (sprite != null && sprite[1] >= 0)
                {
                    g.DrawImage(img, x + sprite[6], y + sprite[7], sprite[2], sprite[3], sprite[4], sprite[5]);
                }
            }
        }
    }
}
