/*
 * Runs game scripts stored as int arrays, checks condition scripts, keeps a depth-sorted list of
 * objects to draw, and queues and animates popup messages. ExecuteScript reads a command from
 * element 0 and its arguments from the elements after it, swaps placeholder values for entries of
 * argi, and pushes the forms it builds. The draw list needs its calls in order: clear the count,
 * call InsertGameObject for each object, zsort by depth, then DrawZSortObjects. Popup messages are
 * held in popupMessages_ as {TextLayout, int[]{id, counter, time}} entries. AddPopupMessage
 * appends them, UpdatePopupMessage advances each counter once per call, and DrawPopupMessage reads
 * the counter to slide each message in and out.
 */
using System;

using form;
using game;
using data;

using kairo.common;
using kairo.common.cfg;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.graphics;

using java.util;
using java.lang;

namespace main
{
public partial class AppData
{
    ///
    ///	スクリプト
    ///
    public SubForm ExecuteScript( int[] scr, bool popup, string args, int[] argi, int[][] script ) {
        // Runs one script command and returns the form it built and pushed. It returns null for
        // commands that push nothing, for numbers with no case (such as 5, 13 to 16, 19 and 25),
        // and when a range check fails. A null or empty script does nothing.
        if ( scr == null || scr.Length == 0 ) {
            return null;
        }
        // sub stays null unless a case builds a form.
        SubForm sub = null;
        int command = scr[ 0 ];

        // 整数引数への参照を実際の値に置き換える
        int[] work = new int[ scr.Length ];
        // Works on a copy so the caller's array keeps its placeholders and can be run again with
        // other argi.
        JSystem.Arraycopy( scr, 0, work, 0, work.Length );
        for ( int i = 1; i < work.Length; i++ ) {
            // Values from int.MinValue to int.MinValue + 99 are placeholders for argi entries 0 to
            // 99; for example int.MinValue + 3 is replaced by argi[3]. Element 0, the command, is
            // never replaced.
            if ( work[ i ] <= int.MinValue + 99 ) {
                int argIndex = work[ i ] - int.MinValue;
                // In debug builds a bad reference only shows an error dialog; the lookup below
                // still runs afterwards.
                if ( Config.DEBUG ) {
                    if ( argi == null ) {
                        Dialog dialog = new Dialog( 0, "ｴﾗｰ" );
                        dialog.SetText( "スクリプトの実行に失敗しました。整数引数への参照が null です。" );
                        dialog.Show();
                    } else if ( argi.Length <= argIndex ) {
                        Dialog dialog = new Dialog( 0, "ｴﾗｰ" );
                        dialog.SetText( "スクリプトの実行に失敗しました。整数引数への参照番号が範囲外です。" + argIndex + "/" + argi.Length );
                        dialog.Show();
                    }
                }
                work[ i ] = argi[ argIndex ];
            }
        }
        scr = work;

        switch ( command ) {
            case 0:
            {
                // Negative amounts are taken away with no popup. Zero or more is added and
                // announced with popup 13, which shows the amount in yen.
                if ( scr[ 1 ] < 0 ) {
                    SubMoney( -scr[ 1 ], 4 );
                } else {
                    AddMoney( scr[ 1 ], 4 );
                    AddPopupMessage( 13, MyFormBase.YEN( "円", scr[ 1 ] ) );
                }
            }
            break;
            case 1:
            {
                sub = ExecEvent( scr[ 1 ], args, argi );
            }
            break;
            case 2:
            {
                // Elements after index 1 are indexes into EventData.stringTable_. Each string gets
                // args substituted, and the strings are joined with tabs to become the new args.
                // For example {2, 5, 10, 11} passes table[10] and table[11], each filled from the
                // old args, with a tab between them. With only two elements, args is passed
                // unchanged.
                if ( scr.Length > 2 ) {
                    string joined = string.Empty;
                    for ( int i = 2; i < scr.Length; i++ ) {
                        if ( i != 2 ) {
                            joined += "\t";
                        }
                        string text = EventData.stringTable_[ scr[ i ] ];
                        joined += kairo.unity.util.StringUtil.Replace( text, args );
                    }
                    args = joined;
                }
                sub = SubForm.MakeTalkForm( scr[ 1 ], args );
                Push( sub );
            }
            break;
            case 3:
            {
                // The notice dialog is pushed after the news form, so it shows first (as in ShowNews).
                sub = SubForm.MakeNews( scr[ 1 ], args );
                Push( sub );
                // The form returned is the news form, not this notice dialog.
                Push( SubForm.MakeDialog( "まんぷく新聞最新号<br>が発行されました" ) );
            }
            break;
            case 4:
            {
                // Builds args the same way as command 2, then opens the event message
                // eventMsgs_[scr[1]] and also passes scr[1] as its id.
                if ( scr.Length > 2 ) {
                    string joined = string.Empty;
                    for ( int i = 2; i < scr.Length; i++ ) {
                        if ( i != 2 ) {
                            joined += "\t";
                        }
                        string text = EventData.stringTable_[ scr[ i ] ];
                        joined += kairo.unity.util.StringUtil.Replace( text, args );
                    }
                    args = joined;
                }
                sub = SubForm.MakeEvent( eventMsgs_[ scr[ 1 ] ], args, scr[ 1 ] );
                Push( sub );
            }
            break;
            case 6:
            {
                sub = SubForm.MakeWait( scr[ 1 ] );
                Push( sub );
            }
            break;
            case 7:
            {
                // Sets the bits of scr[1] in the flag word save_.ints[8]. Command 8 clears the
                // same bits, so both commands take a bit mask, not a bit number.
                save_.ints[ 8 ] |= scr[ 1 ];
            }
            break;
            case 8:
            {
                save_.ints[ 8 ] = BitUtil.Off( save_.ints[ 8 ], scr[ 1 ] );
            }
            break;
            case 9:
            {
                // An out-of-range set index does nothing. Otherwise the get form is pushed, one
                // more of the set is owned, and a set still in state 0 moves to state 1. A set
                // already past state 0 only gains a count.
                if ( scr[ 1 ] >= 0 && scr[ 1 ] < furnitureSet_.Length ) {
                    sub = new SubForm( SubForm.TYPE_GET_TABLE );
                    sub.furnitureSet_index = scr[ 1 ];
                    Push( sub );
                    FurnitureSet fset = furnitureSet_[ scr[ 1 ] ];
                    fset.haveNum_++;
                    if ( fset.state_ == 0 ) {
                        fset.ChangeState( 1 );
                    }
                }
            }
            break;
            case 10:
            {
                // Popup 14 with the layout name appears even when the layout was already past
                // state 0.
                if ( scr[ 1 ] >= 0 && scr[ 1 ] < layout_.Length ) {
                    Layout layout = layout_[ scr[ 1 ] ];
                    if ( layout.state_ == 0 ) {
                        layout.ChangeState( 1 );
                    }
                    AddPopupMessage( 14, layout.name_ );
                }
            }
            break;
            case 11:
            case 12:
            {
                // Commands 11 and 12 both open the job offer form, with scr[1] as its plan index.
                sub = new SubForm( SubForm.TYPE_CLERK_JOBOFFER );
                sub.mplan_index = scr[ 1 ];
                Push( sub );
            }
            break;
            case 17:
            {
                // Only a guest still in state 0 is acted on. It moves to state 1, its generation
                // is raised from 0 to 1 if needed, and the get form is pushed. For a guest already
                // unlocked nothing is pushed and null is returned.
                if ( scr[ 1 ] >= 0 && scr[ 1 ] < guest_.Length ) {
                    Guest guest = guest_[ scr[ 1 ] ];
                    if ( guest.state_ == 0 ) {
                        guest.ChangeState( 1 );
                        Generation generation = generation_[ guest.generation_ ];
                        if ( generation.state_ == 0 ) {
                            generation.ChangeState( 1 );
                        }
                        sub = new SubForm( SubForm.TYPE_GET_GUEST );
                        sub.guest_index = scr[ 1 ];
                        Push( sub );
                    }
                }
            }
            break;
            case 18:
            {
                if ( scr[ 1 ] >= 0 && scr[ 1 ] < mplan_.Length ) {
                    ManagePlan plan = mplan_[ scr[ 1 ] ];
                    // Plans in state 0 or 2 move to state 1 and show popup 5. Any other state is
                    // left alone, with no popup.
                    if ( plan.state_ == 0 || plan.state_ == 2 ) {
                        plan.ChangeState( 1 );
                        AddPopupMessage( 5, plan.name_ );
                    }
                }
            }
            break;
            case 20:
            {
                // The recipe form is pushed even when the recipe was already past state 0.
                if ( scr[ 1 ] >= 0 && scr[ 1 ] < recipe_.Length ) {
                    if ( recipe_[ scr[ 1 ] ].state_ == 0 ) {
                        recipe_[ scr[ 1 ] ].ChangeState( 1 );
                    }
                    sub = new SubForm( SubForm.TYPE_RECIPE_GET );
                    sub.recipe_index = scr[ 1 ];
                    Push( sub );
                }
            }
            break;
            case 21:
            {
                if ( scr[ 1 ] >= 0 && scr[ 1 ] < food_.Length ) {
                    // With a third element, FindFood runs scr[2] times and popup 15 gets the name
                    // and the count joined by a tab. If scr[2] is 0 or less, FindFood never runs
                    // but the popup still shows. Without a third element, FindFood runs once and
                    // popup 16 is shown.
                    if ( scr.Length >= 3 ) {
                        for ( int i = 0; i < scr[ 2 ]; i++ ) {
                            Food.FindFood( food_[ scr[ 1 ] ] );
                        }
                        AddPopupMessage( 15, food_[ scr[ 1 ] ].name_ + "\t" + scr[ 2 ] );
                    } else {
                        Food.FindFood( food_[ scr[ 1 ] ] );
                        AddPopupMessage( 16, food_[ scr[ 1 ] ].name_ );
                    }
                }
            }
            break;
            case 22:
            {
                PlayerData player = PlayerData.GetInstance();
                // scr[1] is a bit number here, not a mask: 3 sets bit 1 << 3 = 8. The same number
                // picks the category name shown in popup 17.
                player.pumpkin_releaseFlg = BitUtil.On( player.pumpkin_releaseFlg, 1 << scr[ 1 ] );
                AddPopupMessage( 17, kairo.unity.util.Language.TranslateText( Food.CATEGORY_NAME[ scr[ 1 ] ], true ) );
            }
            break;
            case 23:
            {
                if ( scr[ 1 ] >= 0 && scr[ 1 ] < fs_.Length ) {
                    FoodSeach seach = fs_[ scr[ 1 ] ];
                    // scr[2] is one-based, so 1 marks conquest[0][0]. The mark is only raised from
                    // 0 to 1.
                    if ( seach.conquest[ scr[ 2 ] - 1 ][ 0 ] == 0 ) {
                        seach.conquest[ scr[ 2 ] - 1 ][ 0 ] = 1;
                    }
                }
            }
            break;
            case 24:
            {
                // Popup 18 takes no arguments, so null is passed for args.
                PlayerData.GetInstance().extendable_num_++;
                AddPopupMessage( 18, null );
            }
            break;
            case 26:
            {
                if ( scr[ 1 ] >= 0 && scr[ 1 ] < menu_.Length ) {
                    Menu menu = menu_[ scr[ 1 ] ];
                    Menu.FindMenu( menu );
                    sub = new SubForm( SubForm.TYPE_GET_NEWMENU );
                    sub.menu_index = scr[ 1 ];
                    Push( sub );
                }
            }
            break;
            case 27:
            {
                // Sets the attraction value of one store to scr[2]. Command 28 sets it on every
                // open store instead. Both commands finish with PlayBgm(2).
                Store store = store_[ scr[ 1 ] ];
                store.eva_storeAttract_ = scr[ 2 ];
                PlayBgm( 2 );
            }
            break;
            case 28:
            {
                PlayerData player = PlayerData.GetInstance();
                // Null slots of now_store are skipped.
                for ( int i = 0; i < player.now_store.Length; i++ ) {
                    if ( player.now_store[ i ] == null ) {
                        continue;
                    }
                    player.now_store[ i ].eva_storeAttract_ = scr[ 1 ];
                }
                PlayBgm( 2 );
            }
            break;
            case 29:
            {
                sub = SubForm.MakeSystemDialog( scr[ 1 ], null );
                Push( sub );
            }
            break;
        }
        return sub;
    }

    //全ての条件を満たしているかを判定する
    public bool CheckTermScript( int[][] terms ) {
        // True only when every term passes. It stops at the first failing term, and an empty array
        // gives true.
        bool result = true;
        for ( int i = 0; i < terms.Length; i++ ) {
            result = CheckTermScript( terms[ i ] );
            if ( !result ) {
                break;
            }
        }
        return result;
    }

    public bool CheckTermScript( int[] term ) {
        // A term is {negate, type, args...}. Most types load a value and then compare it with an
        // optional lower bound and an optional upper bound that follow. Type 2 reads an event id
        // first, so its bounds start one element later. If term[0] is 1, the result is inverted at
        // the end.
        long value = 0L;
        int type = term[ 1 ];
        int index = 2;
        bool result = true;
        switch ( type ) {
            case 0:
                // Type 0 fails before any bound is checked, so with term[0] = 1 it always passes.
                result = false;
                break;
            case 1:
                value = save_.lngs[ 0 ];
                break;
            case 2:
                result = CheckAlreadyEvent( term[ index++ ] );
                break;
            case 3:
                // Types 3 to 5 add one to the stored field, so their bounds are one-based: a
                // stored 0 compares as 1.
                value = save_.ints[ 1 ] + 1;
                break;
            case 4:
                value = save_.ints[ 2 ] + 1;
                break;
            case 5:
                value = save_.ints[ 3 ] + 1;
                break;
            case 6:
                // Types 6 and 12 return at once, so neither the term[0] negation nor the bound
                // check applies to them. Integer division puts game_sec into steps of six: 37
                // gives 6.
                return frmGame_.game_sec / 6 == term[ 2 ];
            case 9:
                value = PlayerData.GetInstance().clerks.Size();
                break;
            case 10:
            {
                // Counts the menus whose state is not 0.
                int count = 0;
                for ( int i = 0; i < menu_.Length; i++ ) {
                    if ( menu_[ i ].state_ != 0 ) {
                        count++;
                    }
                }
                value = count;
            }
            break;
            case 11:
                value = PlayerData.GetInstance().nowStoreNum;
                break;
            case 12:
            {
                Store store = store_[ term[ 2 ] ];
                return store.storeNumGame_older_ <= term[ 3 ];
            }
        }
        // Types with no case leave value at 0 and result true, so any bounds given are compared
        // against 0. A value type with no bounds passes.
        if ( result && index < term.Length ) {
            // 下限 (と上限) の範囲内かどうか
            result = term[ index ] <= value && ( term.Length <= index + 1 || value <= term[ index + 1 ] );
        }
        if ( term[ 0 ] == 1 ) {
            result = !result;
        }
        return result;
    }

    public int GetDelayId( int[][] script ) {
        // Matches by reference, not by content, so a copy of an event's execsScript_ with the same
        // values gives -1. Returns the first matching event index.
        for ( int i = 0; i < eventData_.Length; i++ ) {
            if ( eventData_[ i ] != null && script == eventData_[ i ].execsScript_ ) {
                return i;
            }
        }
        if ( Config.PRINT ) {
            kairo.unity.util.Log.Info( "getDelayId:-1", null );
        }
        return -1;
    }

    public int[][] GetDelayScript( int delayId ) {
        // The array is read only when delayId < 1000. Ids at or above 1000 give null.
        int index = delayId % 1000;
        if ( delayId < 1000 ) {
            return eventData_[ index ].execsScript_;
        }
        return null;
    }

    ///	
    ///	システム
    ///
    public void ClearZSortObjects() {
        // Only list 0 is reset. Resetting just the count keeps the int[10] entries allocated, and
        // InsertGameObject overwrites them in place.
        for ( int zlist = 0; zlist < 1; zlist++ ) {
            gameObjectSize_[ zlist ] = 0;
        }
    }

    public void clearZSortObjects( int listId ) {
        gameObjectSize_[ listId ] = 0;
    }

    /// <summary>
    /// Sorts the first gameObjectSize_[zlist] entries of a list by element 2, the depth, in
    /// ascending order, so lower depths come first in the draw loop. Entries with equal depth keep
    /// no guaranteed order.
    /// </summary>
    public void zsort( int zlist ) {
        if ( gameObjectSize_[ zlist ] <= 0 ) {
            return;
        }

        // quick sort
        bool useQsort = true;
        if ( useQsort ) {
            quickSort( gameObjects_[ zlist ], 0, gameObjectSize_[ zlist ] - 1 );
        } else {
            int[][] gos = gameObjects_[ zlist ];
            int size = gameObjectSize_[ zlist ];

            for ( int i = 0; i < size - 1; i++ ) {
                for ( int k = size - 1; k > i; k-- ) {
                    if ( gos[ k ][ 2 ] < gos[ k - 1 ][ 2 ] ) {
                        int[] tmp = gos[ k ];
                        gos[ k ] = gos[ k - 1 ];
                        gos[ k - 1 ] = tmp;
                    }
                }
            }
        }
    }

    //---------------------------

    private void quickSort( int[][] a, int i, int j ) {
        // Sorts a[i..j] inclusive by element 2. The range never becomes empty, because the pivot
        // choice leaves both parts non-empty.
        if ( i == j ) { 
            // 要素が1のとき
            return;
        }

        // pivot gives -1 when every key in the range is equal, which ends the recursion. Otherwise
        // the pivot key is the larger of the first two different keys, so at least one element is
        // below it and k falls in i+1..j. Trace for keys 5, 5, 3: the pivot key is 5 and partition
        // gives 3, 5, 5 with k = 1. Then (0, 0) returns, and (1, 2) has equal keys and stops.
        int p = pivot( a, i, j );
        if ( p != -1 ) {
            // pivot が見つかったら、分割して各々を整列
            int k = partition( a, i, j, a[ p ][ 2 ] );
            quickSort( a, i, k - 1 );
            quickSort( a, k, j );
        }
    }

    private int pivot( int[][] a, int i, int j ) {
        // Skips past the leading run of keys equal to a[i][2] to find the first key that differs.
        int m = i + 1;
        for ( ; m <= j && a[ i ][ 2 ] == a[ m ][ 2 ]; m++ ) {
            ;
        }
        if ( m > j ) {
            // 異なるキーが見つからなかった
            return -1;
        }

        // Returns the index that holds the larger of the two differing keys.
        if ( a[ i ][ 2 ] >= a[ m ][ 2 ] ) {
            return i;
        }
        return m;
    }

    private int partition( int[][] a, int i, int j, int x ) {
        int l, r;
        // Moves keys below x to the left and keys of x or more to the right, swapping one from
        // each side per pass. The returned l is the first index of the right part.
        for ( l = i, r = j; l <= r; l++, r-- ) {
            for ( ; l <= j && a[ l ][ 2 ] < x; l++ ) {
                ;
            }
            for ( ; r >= i && a[ r ][ 2 ] >= x; r-- ) {
                ;
            }
            if ( l > r ) {
                break;
            } else {
                int[] tmp = a[ l ];
                a[ l ] = a[ r ];
                a[ r ] = tmp;
            }
        }
        return l;
    }

    //---------------------------

    //フラグ付きかどうかを判定する
    static public bool bitCheck( uint v, int bit ) {
        // True when any bit of the mask bit is set in v, not only when all of them are.
        if ( ( ( v & bit ) == 0 ) ) {
            return false;
        }
        return true;
    }

    public void InsertGameObject( int type, int id, int depth, int seb, int frame, int x, int y ) {
        // The shorter overloads fill img with -1, dark with false and layer with -1.
        InsertGameObject( type, id, depth, -1, seb, frame, x, y, false, -1 );
    }
    public void InsertGameObject( int type, int id, int depth, int img, int seb, int frame, int x, int y ) {
        InsertGameObject( type, id, depth, img, seb, frame, x, y, false, -1 );
    }
    public void InsertGameObject( int type, int id, int depth, int seb, int frame, int x, int y, bool dark ) {
        InsertGameObject( type, id, depth, -1, seb, frame, x, y, dark, -1 );
    }
    public void InsertGameObject( int type, int id, int depth, int img, int seb, int frame, int x, int y, bool dark ) {
        InsertGameObject( type, id, depth, img, seb, frame, x, y, dark, -1 );
    }
    
    public void InsertGameObject( int type, int id, int depth, int img, int seb, int frame, int x, int y, bool dark, int layer ) {
        // Every object goes into list 0. When the list is full it grows by 100 slots, each filled
        // with a new int[10], so a later call can write into gos[size] without allocating.
        int zlist = 0;
        int[][] gos = gameObjects_[ zlist ];
        int size = gameObjectSize_[ zlist ];
        if ( gos.Length <= size ) {
            int[][] newGos = new int[ gos.Length + 100 ][];
            for ( int i = 0; i < gos.Length; i++ ) {
                newGos[ i ] = gos[ i ];
            }
            for ( int i = gos.Length; i < newGos.Length; i++ ) {
                newGos[ i ] = new int[ 10 ];
            }
            gameObjects_[ zlist ] = gos = newGos;
        }
        // Slot layout read by DrawZSortObjects: 0 type, 1 id, 2 depth and sort key, 3 image index,
        // 4 seb index, 5 frame, 6 x, 7 y, 8 dark flag as 1 or 0, 9 layer.
        int[] go = gos[ size ];
        go[ 0 ] = type;
        go[ 1 ] = id;
        go[ 2 ] = depth;
        go[ 3 ] = img;
        go[ 4 ] = seb;
        go[ 5 ] = frame;
        go[ 6 ] = x;
        go[ 7 ] = y;
        go[ 8 ] = dark ? 1 : 0;
        go[ 9 ] = layer;
        gameObjectSize_[ zlist ]++;
    }
    
    public void DrawZSortObjects( Graphics g ) {
        // Draws list 0 with mask 0xFFFF, which allows types 0 to 15.
        DrawZSortObjects( g, false, 0, 0xFFFF );
    }
    public void DrawZSortObjects( Graphics g, bool offscreen ) {
		try{
        // Any exception from drawing is caught and dropped here. A throwing entry ends the rest of
        // this pass without the error reaching the caller.
        DrawZSortObjects( g, offscreen, 0, 0xFFFF );
		}catch (System.Exception e) {}
    }
    public void DrawZSortObjects( Graphics g, bool offscreen, int zlist, uint typeBits ) {
        Human h = null;
        // Humans and clerks are looked up by entry id in the vectors of the current store, so each
        // id must be a position in those vectors.
        int nowst = GetNowStoreIndex();
        Vector vecs = hm.GetHumans_s( nowst );
        Vector vecstaff = hm.GetClerks_s( nowst );
        // alpha comes from the weather and is used to darken entries marked dark. Darkening
        // happens only when save_.ints[12] is 1.
        int alpha = frmGame_.GetWeatherAlpha();
        bool isLightEnable = ( save_.ints[ 12 ] == 1 ) ;

        MeshManager mesh = g.GetMeshManager();
        int size = gameObjectSize_[ zlist ];
        int[][] gos = gameObjects_[ zlist ];
        for ( int i = 0; i < size; i++ ) {
            int[] go = gos[ i ];
            int type = go[ 0 ];
            // Entries whose type bit is not in typeBits are skipped. With 0xFFFF, any type of 16
            // or more is always skipped.
            if ( !BitUtil.Check( (int)typeBits, 1 << type) ) {
                continue;
            }
            // Depth is set on the mesh manager before each entry is drawn.
            mesh.SetDepth( go[ 2 ], false );
            bool darkFlg = go[ 8 ] == 1;
            
            if ( !isLightEnable ) {
                darkFlg = false;
            }

            switch ( type ) {
                case 3:
                {
                    if ( !BitUtil.Check( (int)typeBits, 1 << type) ) {
                        break;
                    }
                    // An id of -1 marks an empty chip. Ids below 100 draw from the changeable chip
                    // resources, and other ids draw from the common set.
                    if ( go[ 1 ] == -1 ) {
                        break;
                    }
                    
                    // MAPチップの描画
                    ResourceManager rm = null;
                    Seb seb = null;
                    bool isChangeMap = false;
                    if ( go[ 1 ] < 100 ) {
                        rm = resChangeMapChip_;
                        seb = rm.seb[ go[ 4 ] ];
                        isChangeMap = true;
                    } else {
                        rm = resCommanMapChip_;
                        seb = rm.seb[ go[ 4 ] ];
                    }
                    
                    if ( darkFlg ) {
                        // Each darkened draw sets render mode 0 with the weather alpha, then
                        // resets to mode 0 at 255, so the next entry starts from the normal mode.
                        g.SetRenderMode( 0, alpha, 0 );
                    }
                    if ( offscreen ) {
                        if ( isChangeMap ) {
                            DrawSeb( g, go[ 6 ], go[ 7 ], seb, resChangeMapChip_.img[ go[ 3 ] ],
                                    go[ 5 ] );
                        } else {
                            DrawSeb( g, go[ 6 ], go[ 7 ], seb, rm.img[ go[ 3 ] ], go[ 5 ] );
                        }
                    } else {
                        if ( isChangeMap ) {
                            DrawSeb( g, go[ 6 ], go[ 7 ], seb, resChangeMapChip_.img[ go[ 3 ] ],
                                    go[ 5 ] );
                        } else {
                            DrawSeb( g, go[ 6 ], go[ 7 ], seb, rm.img[ go[ 3 ] ], go[ 5 ] );
                        }
                    }
                    if ( darkFlg ) {
                        g.SetRenderMode( 0, 255, 0 );
                    }
                }
                break;
                case 1:
                {
                  if ( !BitUtil.Check( (int)typeBits, 1 << type) ) {
                      break;
                  }
                  // Customers and clerks are drawn with the layer value from element 9.
                  h = ( Human )vecs.ElementAt( go[ 1 ] );
                  if ( h == null ) {
                      break;
                  }
                  if ( darkFlg ) {
                      g.SetRenderMode( 0, alpha, 0 );
                  }

                  h.Draw( g, go[ 6 ], go[ 7 ], go[ 9 ], true );

                  if ( darkFlg ) {
                      g.SetRenderMode( 0, 255, 0 );
                  }
                }
                break;
                case 2:
                {
                  if ( !BitUtil.Check( (int)typeBits, 1 << type) ) {
                      break;
                  }
                  h = ( Human )vecstaff.ElementAt( go[ 1 ] );
                  if ( h == null ) {
                      break;
                  }

                  if ( darkFlg ) {
                      g.SetRenderMode( 0, alpha, 0 );
                  }

                  h.Draw( g, go[ 6 ], go[ 7 ], go[ 9 ], true );

                  if ( darkFlg ) {
                      g.SetRenderMode( 0, 255, 0 );
                  }
                }
                break;
                case 5:
                {
                  if ( !BitUtil.Check( (int)typeBits, 1 << type) ) {
                      break;
                  }
                  // Seb 19 darkens with a fixed render mode (1, 168, 80) instead of the weather
                  // alpha.
                  if ( go[ 4 ] == 19 ) {
                      if ( darkFlg ) {
                          g.SetRenderMode( 1, 168, 80 );
                      }
                      resCom_.seb[ go[ 4 ] ].DrawFrame( g, go[ 6 ], go[ 7 ], resCom_.img, go[ 5 ], -1 );
                      if ( darkFlg ) {
                          g.SetRenderMode( 0, 255, 0 );
                      }
                  } else {
                      if ( darkFlg ) {
                          g.SetRenderMode( 0, alpha, 0 );
                      }
                      resCom_.seb[ go[ 4 ] ].DrawFrame( g, go[ 6 ], go[ 7 ], resCom_.img, go[ 5 ], -1 );
                      if ( darkFlg ) {
                          g.SetRenderMode( 0, 255, 0 );
                      }
                  }
                }
                break;
                case 6:
                {
                  if ( !BitUtil.Check( (int)typeBits, 1 << type) ) {
                      break;
                  }
                  // Type 6 ignores the dark flag and always draws in the normal mode.
                  DrawSeb( g, go[ 6 ], go[ 7 ], resCom_.seb[ go[ 4 ] ], resCom_. img[ go[ 3 ] ], go[ 5 ] );
                }
                break;
                case 7:
                {
                  if ( !BitUtil.Check( (int)typeBits, 1 << type) ) {
                      break;
                  }
                  if ( darkFlg ) {
                      g.SetRenderMode( 0, alpha, 0 );
                  }

                  // 家具の描画
                  DrawSeb( g, go[ 6 ], go[ 7 ], resFurniture_.seb[ go[ 4 ] ], resFurniture_.img[ go[ 3 ] ], go[ 5 ] );
                  if ( darkFlg ) {
                      g.SetRenderMode( 0, 255, 0 );
                  }
                }
                break;
                case 8:
                {
                  if ( !BitUtil.Check( (int)typeBits, 1 << type ) ) {
                      break;
                  }
                  if ( darkFlg ) {
                      g.SetRenderMode( 0, alpha, 0 );
                  }
                  DrawSeb( g, go[ 6 ], go[ 7 ], resFurniture_.seb[ go[ 4 ] ], resFurniture_.img[ go[ 3 ] ], go[ 5 ] );
                  if ( darkFlg ) {
                      g.SetRenderMode( 0, 255, 0 );
                  }
                }
                break;
                //小物
                case 9:
                {
                  if ( !BitUtil.Check( (int)typeBits, 1 << type) ) {
                      break;
                  }
                  if ( darkFlg ) {
                      g.SetRenderMode( 0, alpha, 0 );
                  }
                    
                  DrawSeb( g, go[ 6 ], go[ 7 ], resArticle_.seb[ go[ 4 ] ], resArticle_.img[ go[ 3 ] ], go[ 5 ] );
                  if ( darkFlg ) {
                      g.SetRenderMode( 0, 255, 0 );
                  }
                }
                break;
                case 10:
                {
                  if ( !BitUtil.Check( (int)typeBits, 1 << type) ) {
                      break;
                  }
                  if ( darkFlg ) {
                      g.SetRenderMode( 0, alpha, 0 );
                  }
                  // Dish icons are 16 by 16 cells, 15 to a row, so id 17 reads column 2, row 1, at
                  // source (32, 16). Frame 3 uses the cells 64 px lower and is only drawn when
                  // lighting is on. The icon is placed 8 px left of and 16 px above the given
                  // point.
                  if ( go[ 5 ] == 3 ) {
                      if ( isLightEnable ) {
                          g.DrawImage( resCom_.img[ RESCOM_IMG_MENUDEV_DISHICON ], go[6] - 8, go[7] - 16, ( go[1] % 15 ) * 16, ( ( go[1] / 15 ) * 16 + 64 ), 16, 16 );
                      }
                  }
                  else {
                       g.DrawImage( resCom_.img[ RESCOM_IMG_MENUDEV_DISHICON ], go[ 6 ] - 8, go[ 7 ] - 16, ( go[ 1 ] % 15 ) * 16, ( ( go[ 1 ] / 15 ) * 16 ), 16, 16 );
                  }
                  if ( darkFlg ) {
                      g.SetRenderMode( 0, 255, 0 );
                  }
                }
                break;
                case 11:	
                {
                  if ( !BitUtil.Check( (int)typeBits, 1 << type) ) {
                      break;
                  }
                  if ( darkFlg ) {
                      g.SetRenderMode( 0, alpha, 0 );
                  }
                  DrawSeb( g, go[ 6 ], go[ 7 ], resCom_.seb[ go[ 4 ] ], resCom_.img[ go[ 3 ] ], go[ 5 ] );
                  if ( darkFlg ) {
                      g.SetRenderMode( 0, 255, 0 );
                  }
                }
                break;
                case 12:
                {
                  // Type 12 draws only when its dark flag survives with lighting enabled. It uses
                  // render mode (1, 255, 255), with the image offset by 21 px up and to the left.
                  if ( darkFlg ) {
                      g.SetRenderMode( 1, 255, 255 );
                      g.DrawImage( resCom_.img[ RESCOM_IMG_ICON_EF_RUMP00 ], go[ 6 ] - 21, go[ 7 ] - 21 );

                      g.SetRenderMode( 0, 255, 0 );
                  }
                }
                break;
            }
        }
    }
    
    //---------------------------

    ///	
    ///	イベント
    //

    public void AddPopupScriptBuffer(int[] script, int popId, string popMsg) {
        // A null script becomes an empty array and a null message becomes an empty string, so each
        // buffer entry is always {int[], JInteger, string}.
        if (script == null) {
            script = new int[0];
        }
        if (popMsg == null) {
            popMsg = string.Empty;
        }
        popupScriptBuffer_.AddElement(new object[] { script, new JInteger(popId), popMsg});
    }

    //---------------------------

    ///	
    ///	コンディション
    //
    public void ChangeMap(int next_mapId) {
        // The store index is set before the camera moves, and a full redraw is requested last.
        SetNowStoreIndex(next_mapId);
        camera.ChangeMap(next_mapId);
        frmGame_.SetAllDraw();
    }
    
    public int GetSeason() {
        // save_.ints[2] holds a zero-based month, so 2 is March. Returns 0 for spring, 1 for
        // summer, 2 for autumn and 3 for anything else, such as 11, 0 or 1 for December to
        // February.
        if ((save_.ints[2] >= 2) && (save_.ints[2] <= 4)) { //3月～5月
            return 0;
        } else if ((save_.ints[2] >= 5) && (save_.ints[2] <= 7)) { //6月～8月
            return 1;
        } else if ((save_.ints[2] >= 8) && (save_.ints[2] <= 10)) { //9月～11月
            return 2;
        }
        return 3;
    }

    //----------------------------
    // ポップアップメッセージ
    //

    //ポップアップメッセージをQueueから削除できるようにしたメソッド
    public void ClearPopupMessages() {
        //ポップアップメッセージを全て削除する。
        popupMessages_.RemoveAllElements();
    }

    public void AddPopupMessage( int id, string args ) {
        // The delay comes from PUP_WAIT[id].
        AddPopupMessage(id,args,PUP_WAIT[id]);
    }

    public void AddPopupMessage( int id, string args, int wait ) {
        // PUP_STR[id] is translated first, then args are substituted. The wait is stored negated,
        // and the display time is fixed at 60 frames.
        string str = kairo.unity.util.StringUtil.Replace( kairo.unity.util.Language.TranslateText( PUP_STR[ id ], true ), args );
        AddPopupMessage( id, str, -wait, 60 );
    }

    public void AddPopupMessage( int id, string msg, int wait, int time ) {
        // Plays sound 16 for each message added. UpdatePopupMessage and DrawPopupMessage work on
        // this entry's int[]. A negative counter is a delay that counts up to 0 before the message
        // shows.
        PlaySe( 16 );

        TextLayout tl = new TextLayout();
        tl.SetColor( Graphics.GetColorOfRGB( 30, 30, 30 ) );
        tl.SetText( msg );
        tl.Flush();
        popupMessages_.AddElement( new object[] { tl,
                                                 new int[] {	id,		// ポップアップを識別するためのID
                                                               wait,	// 何フレームでポップアップさせるか
                                                               time,	// 何フレーム表示させるか
                                                 }} );
    }

    //------------------------

    public void RemovePopupMessages( int id ) {
        // Goes from the end so that removing an entry does not skip the next one. Every entry with
        // the id is removed.
        for ( int i = popupMessages_.Size() - 1; i >= 0; i-- ) {
            object[] works = ( object[] )popupMessages_.ElementAt( i );
            int[] get_messageWork = ( int[] )works[ 1 ];
            if ( get_messageWork[ 0 ] == id ) {
                popupMessages_.RemoveElementAt( i );
            }
        }
    }
    
    public void DrawPopupMessage( Graphics g, int bottom ) {
        // The first pass works out each visible message's height for this frame and subtracts it
        // from bottom, so pup_h ends at the top of the stack. Messages with a negative counter are
        // still waiting and are skipped in both passes.
        int pup_h = bottom;
        for ( int i = 0; i < popupMessages_.Size(); i++ ) {
            object[] works = ( object[] )popupMessages_.ElementAt( i );
            int[] get_messageWork = ( int[] )works[ 1 ];
            if ( get_messageWork[ 1 ] < 0 ) {
                continue;
            }

            int wst = get_messageWork[ 1 ];
            int height = 19;
            // The first queued message, which is the oldest, is 21 px tall; the rest are 19 px.
            if ( i == 0 ) {
                height = 21;
            }

            int ht = 0;
            // A message slides in over counter 0 to 8, stays at full height until time + 8, and
            // shrinks over the next 8. With height 19 and time 60: counter 4 gives 9 px, 30 gives
            // 19, 72 gives 19 - 19*4/8 = 10, and 76 gives 0.
            if ( wst <= 8 ) {
                ht = height * wst / 8;
            }
            else if ( wst >= get_messageWork[ 2 ] + 8 ) {
                ht = height - height * ( wst - ( get_messageWork[ 2 ] + 8 ) ) / 8;
            }
            else {
                ht = height;
            }
            // drawPopupMessage_heights needs a slot for every queued message.
            drawPopupMessage_heights[ i ] = ht;
            if ( ht <= 0 ) {
                continue;
            }
            pup_h -= ht;
        }

        g.ClipRect( GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, true );
        // The second pass draws from the newest message downward, starting at the top, so the
        // oldest lands just above bottom. Heights of 0 take no space.
        for ( int i = popupMessages_.Size() - 1; i >= 0; i-- ) {
            object[] works = ( object[] )popupMessages_.ElementAt( i );
            int[] get_messageWork = ( int[] )works[ 1 ];
            if ( get_messageWork[ 1 ] < 0 ) {
                continue;
            }

            TextLayout tl = ( TextLayout )(works[ 0 ]);

            if ( drawPopupMessage_heights[ i ] <= 0 ) {
                continue;
            }

            // Each message is drawn with its left edge at the side soft width.
            Draw_helpMessage( g, tl.GetText(), surface.GameView.GetInstance().GetSideSoftWidth(), pup_h, false );
            pup_h += drawPopupMessage_heights[ i ];
        }
        g.PopClip();
    }

    public void Draw_helpMessage( Graphics g, string text, int x, int y, bool isSideScale ) {
        // A trailing space is added to the text before it is measured and drawn.
        text = text + " ";

        Font font = g.GetFont( null );
        // Japanese text starts at 12 px and shrinks to no less than 10; other languages go from 10
        // down to 8. fontPadding centres smaller fonts vertically, so size 10 gives 1 px.
        int defaultFontSize = Language.Japanese() ? 12 : 10;
        int orgFontSize = 0;
        int fontPadding = ( 12 - defaultFontSize ) / 2;
        int minFontSize = Language.Japanese() ? 10 : 8;

        surface.GameView gv = surface.GameView.GetInstance();
        int gameWidth = gv.GetGameWidth();
        gameWidth = gameWidth - gv.GetSideSoftWidth();
        // With isSideScale, the strip limit is a fixed 240 px instead of the game width minus one
        // side width.
        if ( isSideScale ) {
            gameWidth = ( 240 );
        }

        // The left part of the box and the icon are drawn first, at x.
        g.DrawImage( resCom_.img[ 201 ], x, y, 0, 0, 32, 22 );
        g.DrawImage( resCom_.img[ 200 ], x + 2, y + 1, 16, 0, 16, 19 );

        int sta_c = 0;
        int sta_pc = 0;
        int sta_ps = 0;
        while ( true ) {
            // Counts "<co=" tags, up to 10. Each tag takes the width of temp_str off the measured
            // text below. Moving sta_ps one past the match lets the next search find the following
            // tag.
            sta_ps = text.IndexOf( "<co=", sta_ps );
            if ( sta_ps == -1 ) {
                break;
            }
            sta_pc++;
            sta_ps++;

            sta_c++;
            if ( sta_c >= 10 ) {
                break;
            }

        }

        // The font's own size is saved here and restored after the text is drawn.
        orgFontSize = font.GetSize();
        font.SetSize( defaultFontSize, true );
        g.SetFont( font );

        int checkFontSize = 0;
        // The fit width leaves room for both side widths plus 48 px. The font shrinks one size at
        // a time until the measured width, minus temp_str once per tag, plus 16, fits. If even the
        // minimum size is too wide, the font stays at the minimum while defaultFontSize ends one
        // lower, and the padding below uses that lower value.
        int checkLayoutWidth = gv.GetGameWidth() - gv.GetSideSoftWidth() * 2 - 48;
        for ( ; defaultFontSize >= minFontSize; defaultFontSize-- ) {
            font.SetSize( defaultFontSize, true );
            g.SetFont( font );
            checkFontSize = font.StringWidth( text ) - font.StringWidth( temp_str ) * sta_pc + 16;
            if ( checkFontSize <= checkLayoutWidth ) {
                break;
            }
        }

        int xp = x + 32;
        int length = 0;

        // The background is as wide as the last measured width. For 300 px the strips are 128, 128
        // and 44, which leaves xp at x + 332 if gameWidth allows.
        int next_str_length = checkFontSize;
        int sta_i = 0;
        while ( true ) {
            // The background body is tiled in strips no wider than 128 px. There are
            // at most 5 strips, and they stop at gameWidth. The 16 px end cap is drawn over the
            // last 16 px of the body.
            length = ClampMax( 128, next_str_length );
            if ( xp + length > gameWidth ) {
                length = gameWidth - xp;
            }
            g.DrawImage( resCom_.img[ 201 ], xp, y, 32, 0, length, 22 );

            xp += length;
            next_str_length -= length;
            if ( xp >= gameWidth ) {
                break;
            }
            if ( next_str_length == 0 ) {
                break;
            }

            sta_i++;
            if ( sta_i >= 5 ) {
                break;// もうないでしょう
            }
        }

        g.SetColor( Graphics.GetColorOfRGB( 30, 30, 30 ) );
        fontPadding = ( 12 - defaultFontSize ) / 2;
        g.DrawString2( text, x + 32, y + 6 + fontPadding );
        font.SetSize( orgFontSize, true );
        g.SetFont( font );
        g.DrawImage( resCom_.img[ 201 ], xp - 16, y, 160, 0, 16, 22 );
    }

    public void UpdatePopupMessage() {
        // Advances every message by one frame, going backwards so that removals are safe. A
        // message is removed once its counter passes time + 16, one frame after its height reaches
        // 0; with time 60 that happens at 77.
        for ( int i = popupMessages_.Size() - 1; i >= 0; i-- ) {
            object[] works = ( object[] )popupMessages_.ElementAt( i );
            int[] get_messageWork = ( int[] )works[ 1 ];
            if ( ( ++get_messageWork[ 1 ] ) < 0 ) {
                continue;
            }
            int wst = get_messageWork[ 1 ];
            int wed = 16 + get_messageWork[ 2 ];

            if ( wst > wed ) {
                popupMessages_.RemoveElementAt( i );
            }
        }
    }

    public object[] GetPopupMessage( int key ) {
        // Searches from the end, so the most recently added message with the key is the one found.
        // The returned array is the live queue entry, so changing its int[] changes the message.
        // Returns null when nothing matches.
        for ( int i = popupMessages_.Size() - 1; i >= 0; i-- ) {
            object[] works = ( object[] )popupMessages_.ElementAt( i );
            int[] get_messageWork = ( int[] )works[ 1 ];
            if ( get_messageWork[ 0 ] == key ) {
                return works;
            }
        }
        return null;
    }

    //---------------------------

    public void ChSetTable() {
        // Rebuilds maps whose placed tables no longer match their set sizes. Sizes 1, 2 and 4
        // become codes 0, 1 and 2 for comparison with node data[5]; other sizes are compared as
        // they are.
        PlayerData player = PlayerData.GetInstance();
        bool flg_armgure = false;
        // flg_armgure is declared outside the map loop and never reset. Once one map mismatches,
        // every later map is rebuilt too, and their check loops stop at the first table.
        for (int mapID = 0; mapID < maps_.Length; mapID++) {
            if ( maps_[mapID] == null )
                continue;
            Map now_map = maps_[mapID];
            for ( int i = 0; i < now_map.setmath_node.Length; i++ ) {
                if ( now_map.setmath_node[ i ] == null )
                    continue;
                if ( now_map.setmath_node[ i ].furniture_set == null )
                    continue;
                FurnitureSet fset = now_map.setmath_node[ i ].furniture_set;
                int setSize = fset.setSize_;
                if ( setSize == 1)
                    setSize = 0;
                else if ( setSize == 2)
                    setSize = 1;
                else if ( setSize == 4)
                    setSize = 2;

                if (now_map.setmath_node[i].data[5] != setSize) {
                    flg_armgure = true;
                }

                if (flg_armgure) {	// 必要な分だけやれば良い
                    break;
                }
            }
            if (flg_armgure) {
                // Rebuilding detaches every table on the map: ClearTable runs, the customer and
                // the set are dropped, and one of the set goes back to the owned count.
                for (int i = 0; i < now_map.setmath_node.Length; i++) {
                    if (now_map.setmath_node[i] == null)
                        continue;
                    if (now_map.setmath_node[i].furniture_set == null)
                        continue;
                    FurnitureSet fset = now_map.setmath_node[i].furniture_set;
                    now_map.setmath_node[i].ClearTable(mapID);
                    now_map.setmath_node[i].using_customer = null;
                    now_map.setmath_node[i].furniture_set = null;
                    flg_armgure = true;
                    fset.haveNum_++;
                }
                // All groups, customers and clerks on the map are then cleared. Clerks are added
                // again from the store's kitchen and hall slots, where -1 marks an empty slot.
                Vector vecg = hm.GetGroups_s(mapID);
                if (vecg.Size() > 0)
                    vecg.RemoveAllElements();

                Vector hvec = hm.GetHumans_s(mapID);
                if ( hvec.Size() > 0)
                    hvec.RemoveAllElements();

                Vector svec = hm.GetClerks_s(mapID);
                if ( svec.Size() > 0)
                    svec.RemoveAllElements();
                Store store = player.now_store[mapID];
                for ( int j = 0; j < store.clerk_kitchen.Length; j++ ) {
                    if (store.clerk_kitchen[j] == -1) {
                        continue;
                    }
                    ClerkData cdata = clerkData_[store.clerk_kitchen[j]];
                    hm.AddClerk(mapID, cdata.jobInfo_, cdata.id_);
                }
                for ( int j = 0; j < store.clerk_hall.Length; j++ ) {
                    if (store.clerk_hall[j] == -1) {
                        continue;
                    }
                    ClerkData cdata = clerkData_[store.clerk_hall[j]];
                    hm.AddClerk(mapID, cdata.jobInfo_, cdata.id_);
                }
            }
        }
    }

    //文字列を吹き出しに表示する
    public void Draw_fukidashi(Graphics g, string str, int dx, int dy) {
        Font font = g.GetFont( null );
        // Text up to 60 px wide uses one slice of image 37 centred at source x 36. Wider text is
        // tiled in 27 px strips from source x 6, so 70 px becomes 27, 27 and 16, and a 5 px piece
        // from source x 33 is drawn at the centre.
        int size = font.StringWidth(str);
        if (size <= 60) {
            g.DrawImage(resCom_.img[37], dx - size / 2, dy, 36 - size / 2, 0, size, 21);
        } else {
            int next_str = size;
            int xp = dx - size / 2;
            while (true) {
                int length = ClampMax(27, next_str);
                g.DrawImage(resCom_.img[37], xp, dy, 6, 0, length, 21 );

                xp += length;

                next_str -= length;
                if (next_str <= 0) {
                    break;
                }
            }
            g.DrawImage(resCom_.img[37], dx - 2, dy, 33, 0, 5, 21);
        }
        // The left and right ends are frames 0 and 1 of seb 23, placed just outside the text
        // width.
        DrawSeb(g, dx-size/2-6, dy, resCom_.seb[23], resCom_.img[37], 0);
        DrawSeb(g, dx+size/2  , dy, resCom_.seb[23], resCom_.img[37], 1);
        g.SetColor(Graphics.GetColorOfRGB(0,0,0));
        g.DrawString(str, dx, dy + 3, 2);
    }

    //金額をコンマありで表示

    public void DrawMoney_en(Graphics g, int seb, long in_value, int x, int y, int padding, int comma_padding, int anchor) {
        // Forwards to the overload that takes a final flag, passing true.
        DrawMoney_en(g,seb, in_value, x, y, padding, comma_padding, anchor, true);
    }
}

}
