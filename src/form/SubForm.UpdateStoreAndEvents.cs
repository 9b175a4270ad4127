/*
 * Runs one frame of input and state handling for a SubForm, with a separate block for each screen
 * type chosen by type_. Covered screens include the menu-set grid, picking a dish for a waiting
 * customer, choosing a business plan, placing furniture, choosing an area, salary, food search,
 * the guest list, layout reform, reward animations, job change, menu development, and the fades
 * for store open, move and extend. Most blocks increment frame_, then read the result of a dialog_
 * or subForm_ pushed on an earlier frame, then move the cursor, then handle the decide key or a
 * soft label. A pushed form's answer is read at the top of its owner's block on a later frame.
 * Types with no block here go to Update3.
 */
using System.Linq;

using java.lang;
using java.util;

using kairo.common.cfg;
using kairo.unity.util;
using kairo.unity.ui;
using kairo.unity.form;

using main;
using game;
using data;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		//-------------------------------------------------------------
		//	update2
		//-------------------------------------------------------------
		private bool Update2()
		{
			// Called once per frame; the bool it returns is what the form manager receives. Many
			// branches return the result of Push or Pop directly, and the rest fall through to the
			// final return true.
			FormManager frmMan = FormManager.GetInstance();
			// Menu set screen. On page_ 0 the cursor moves over the selected store's menu_set
			// slots in a three-column grid, plus a title row marked by MENUSET_TOPINDEX. Page_ 1
			// is a three-option popup for an occupied slot. With value1_ equal to 1, the back key
			// asks for confirmation, and decide on any slot goes straight to menu selection.
			if (type_ == TYPE_MENU_SET)
			{//ﾒﾆｭｰ設定
				frame_++;

				// dialog_ here can only be the exit confirmation pushed by the back key. On yes,
				// the new marks are refreshed and this form pops. On any other answer the dialog
				// is dropped and input is handled in the same frame.
				if (dialog_ != null)
				{
					if (dialog_.result_ == RESULT_YES)
					{
						dialog_ = null;
						p_data.ChMenuAndFoodNewMark();
						return frmMan.Pop();
					}
					else
					{
						dialog_ = null;
					}
				}

				// Slot i sits at row i / 3 and column i % 3. The cursor index is shared through
				// data.Menu.menuSet_index, so it persists across forms.
				if (page_ == 0)
				{
					if (data.Menu.menuSet_index == MENUSET_TOPINDEX)
					{//ｾｯﾄ決定表題中
						if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
						{//↓を押した時
							data.Menu.menuSet_index = 0;//表題から左上に移動
						}
						else
						{
							// While the cursor is on the title row and Down is not pressed, the
							// store being edited may change through SelectMoveStoreIndex. The grid
							// below then uses that store's menu_set length.
							data.Menu.menuSet_storeIndex = p_data.SelectMoveStoreIndex(data.Menu.menuSet_storeIndex);
						}
					}
					else
					{//ｾｯﾄ決定表題以外
						// max is the slot count of the current store, and the modulus keeps the
						// index inside 0..max-1.
						int max = p_data.now_store[data.Menu.menuSet_storeIndex].menu_set.Length;
						if (canvas_.CheckKeyRepeat(KairoKey.KEY_UP))
						{//↑を押した時
							// Up moves one row up. For example, with max 9, index 4 becomes (4 - 3
							// + 9) % 9 = 1. Any index in the top row (0-2) goes to the title row
							// instead.
							if (data.Menu.menuSet_index >= 3)
							{//上端の行以外にカーソルがある時
								data.Menu.menuSet_index = (data.Menu.menuSet_index -3 + max) % max;
							}
							else
							{//上端の時
								data.Menu.menuSet_index = MENUSET_TOPINDEX;//表題に移動
							}
						}
						// Down is allowed only if the slot three ahead exists. With max 8, index 5
						// stays put because 5 + 3 is not below 8, while index 4 moves to 7.
						if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN) && data.Menu.menuSet_index+3 < max)
						{//↓を押した時
							data.Menu.menuSet_index = (data.Menu.menuSet_index +3 + max) % max;
						}
						// Left is blocked in column 0 and Right in column 2, so horizontal moves
						// stay in the row. In a partial last row the modulus can still wrap: with
						// max 8, Right at index 7 (column 1) gives (8 + 8) % 8 = 0.
						if (canvas_.CheckKeyRepeat(KairoKey.KEY_LEFT) && data.Menu.menuSet_index%3 != 0)
						{//←を押した時
							data.Menu.menuSet_index = (data.Menu.menuSet_index -1 + max) % max;
						}
						if (canvas_.CheckKeyRepeat(KairoKey.KEY_RIGHT) && data.Menu.menuSet_index%3 != 2)
						{//→を押した時
							data.Menu.menuSet_index = (data.Menu.menuSet_index +1 + max) % max;
						}
					}
				}
				else if (page_ == 1)
				{
					// The popup has three options that wrap. For example, Up from 0 gives (0 - 1 +
					// 3) % 3 = 2.
					if (canvas_.CheckKeyRepeat(KairoKey.KEY_UP))
					{//↑を押した時
						select_ = (select_ -1 + 3) % 3;
					}
					if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
					{//↓を押した時
						select_ = (select_ +1) % 3;
					}
				}

				// Decide fires on a key pulse. In debug builds it also fires on every frame that
				// key 3 is held, because CheckKeyState reads the held state rather than a press.
				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					// Decide on the title row only drops the cursor to the top-left slot, the same
					// as Down.
					if (data.Menu.menuSet_index == MENUSET_TOPINDEX)
					{//ｾｯﾄ決定表題中
						data.Menu.menuSet_index = 0;//表題から左上に移動
					}
					else
					{
						if (page_ == 0)
						{
							// A slot whose value equals MENUSET_TOPINDEX counts as empty, so it
							// opens menu selection to fill it. An occupied slot opens the popup
							// with its first option selected.
							if (value1_ == 1 || p_data.now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index] == MENUSET_TOPINDEX)
							{//選択したﾒﾆｭｰをｾｯﾄしている｢･････(ぐぅー)｣(新規追加)
								SubForm subFrm = new SubForm(TYPE_MENU_SELECT);
								return Push(subFrm);
							}
							else
							{
								page_ = 1;
								select_ = 0;
							}
						}
						else if (page_ == 1)
						{
							// page_ is reset to 0 before any child form is pushed, so the grid is
							// showing when that form closes.
							page_ = 0;
							if (select_ == 0)
							{//商品ﾆｭｰｽﾘｽﾄへ
								apdat_.ExecEvent(65);
                                return Push(new SubForm(TYPE_MENUSTREN_FOODSELECT));
							}
							else if (select_ == 1)
							{//出すﾒﾆｭｰ追加
								SubForm subFrm = new SubForm(TYPE_MENU_SELECT);
								return Push(subFrm);
							}
							else if (select_ == 2)
							{
								SubForm subFrm = new SubForm(TYPE_MENU_INFO);
								return Push(subFrm);
							}
						}
					}
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					if (page_ == 0)
					{
						if (value1_ == 0)
						{
							p_data.ChMenuAndFoodNewMark();
							frmMan.Pop();
						}
						else
						{
							dialog_ = MakeDialog("ﾒﾆｭｰ設定を終了して<br>よろしいですか", BUTTONSTR_HAI_IIE);
							return Push(dialog_);
						}
					}
					else
					{
						page_ = 0;
                        formMan_.DrawAllForms();
                    }
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_INFO))
				{//情報
					// The info soft label works only from the grid page, not from the popup.
					if (page_ == 0)
					{
						SubForm subFrm = new SubForm(TYPE_MENU_INFO);
						return Push(subFrm);
					}
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_DELETE))
				{//出すﾒﾆｭｰから削除
					// Delete acts on the slot under the cursor, only when the cursor is not on the
					// title row. Setting page_ to 0 also closes the popup if it was open.
					if (data.Menu.menuSet_index != MENUSET_TOPINDEX)
					{
						data.Menu.RemoveMenuSet(p_data.now_store[data.Menu.menuSet_storeIndex], data.Menu.menuSet_index);
						page_ = 0;
					}
				}
			}
			else if (type_ == TYPE_GUESTOLDER_MENUSELECT)
			{//未評価客が食したﾒﾆｭｰの評価
				frame_++;

				if (dialog_ != null)
				{
					if (dialog_.result_ == RESULT_YES)
					{//はい
						// This form is popped before the customer is looked up and updated, so the
						// changes below apply after the form has left the stack.
						frmMan.Pop();
						Human human = apdat_.hm.GetHumanFromId(nowStore_index, human_index);

						if (dialog_.value1_ == 1)
						{//ﾒﾆｭｰ未選択
							// With no dish chosen, the customer's script is cleared and a fresh
							// command sequence is queued that ends by switching the customer to
							// state Human.ST_EVA.
							human.ClearScript();
							human.AddCommandFlagOff(28);
							human.Proc_registPartChair(human);
							human.AddCommandChangeSeb(Bitmap.TYPE_NORMAL);
							human.AddCommandChangeState(Human.ST_EVA);
						}
						else if (dialog_.value1_ == 2)
						{
							// The dish is read again from the slot under the cursor, which is the
							// slot that was shown in the confirmation. The pair {menu id, 1} is
							// appended to the customer's orders, the dish is placed at the
							// customer's table set, and CustomerGetStoreEva is called with 1 for
							// this customer.
							data.Menu temp = apdat_.menu_[p_data.now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index]];
							human.older_menu.AddElement(new int[2]{temp.id_, 1});

							apdat_.hm.OlderDish(human.map_id, human.use_tableSetMath.index, temp.id_);

							data.PlayerData.CustomerGetStoreEva(1, human);
						}
						dialog_ = null;
						return true;//formManagerのUpdate2の返り値をtrueへ
					}
					else
					{
						dialog_ = null;
					}
				}

				// Unlike the menu-set screen, the title row here offers no store change. Only Down
				// leaves it.
				if (data.Menu.menuSet_index == MENUSET_TOPINDEX)
				{//ｾｯﾄ決定表題中
					if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
					{//↓を押した時
						data.Menu.menuSet_index = 0;//表題から左上に移動
					}
				}
				else
				{//ｾｯﾄ決定表題以外
					int max = p_data.now_store[data.Menu.menuSet_storeIndex].menu_set.Length;
					if (canvas_.CheckKeyRepeat(KairoKey.KEY_UP))
					{//↑を押した時
						if (data.Menu.menuSet_index >= 3)
						{//上端の行以外にカーソルがある時
							data.Menu.menuSet_index = (data.Menu.menuSet_index -3 + max) % max;
						}
						else
						{//上端の時
							data.Menu.menuSet_index = MENUSET_TOPINDEX;//表題に移動
						}
					}
					if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN) && data.Menu.menuSet_index+3 < max)
					{//↓を押した時
						data.Menu.menuSet_index = (data.Menu.menuSet_index +3 + max) % max;
					}
					if (canvas_.CheckKeyRepeat(KairoKey.KEY_LEFT) && data.Menu.menuSet_index%3 != 0)
					{//←を押した時
						data.Menu.menuSet_index = (data.Menu.menuSet_index -1 + max) % max;
					}
					if (canvas_.CheckKeyRepeat(KairoKey.KEY_RIGHT) && data.Menu.menuSet_index%3 != 2)
					{//→を押した時
						data.Menu.menuSet_index = (data.Menu.menuSet_index +1 + max) % max;
					}
				}

				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					if (data.Menu.menuSet_index == MENUSET_TOPINDEX)
					{//ｾｯﾄ決定表題中
						data.Menu.menuSet_index = 0;//表題から左上に移動
					}
					else
					{
						// Decide on an empty slot, marked by MENUSET_TOPINDEX, does nothing. An
						// occupied slot asks for confirmation with the dish name filled into <0>.
						if (p_data.now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index] != MENUSET_TOPINDEX)
						{//選択したﾒﾆｭｰをｾｯﾄしている
							data.Menu temp = apdat_.menu_[p_data.now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index]];

							dialog_ = MakeDialog(LT("<0>で<br>よろしいですか", temp.name_), BUTTONSTR_HAI_IIE);
							dialog_.value1_ = 2;

							return Push(dialog_);
						}
					}
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//ﾒﾆｭｰを選択しないで戻る
					// Backing out does not pop directly. It asks first and tags the dialog with 1,
					// so the yes branch above takes the path for no dish.
					dialog_ = MakeDialog("ﾒﾆｭｰを選択しないで<br>よろしいですか", BUTTONSTR_HAI_IIE);
					dialog_.value1_ = 1;
					return Push(dialog_);
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_INFO))
				{//情報
					if (page_ == 0)
					{
						SubForm subFrm = new SubForm(TYPE_MENU_INFO);
						return Push(subFrm);
					}
				}
			}
			else if (type_ == TYPE_LEADER_STUDY)
			{//長期ビジネス　すでに始めているもの
				frame_++;

				select_ = p_data.SelectMoveStoreIndexUpDown(select_);

				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					Store store = p_data.now_store[select_];
					if(store == null){
						return true;
					}else if(store.acting_leaderInstructId_ == -1){
						SubForm subFrm = new SubForm(TYPE_LEADER_STUDY2);
						subFrm.nowStore_index = select_;
						return Push(subFrm);
					}else{
						ManagePlan m_plan = apdat_.mplan_[store.acting_leaderInstructId_];
						// A store already running a plan plays event 48 with the 1-based slot
						// number and the plan name joined by a tab. For example, slot 0 gives
						// "1\t" followed by the name.
						apdat_.ExecEvent(48, (1 + select_) + "\t" + m_plan.name_, null);
					}
					return true;
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_LEADER_STUDY2)
			{//長期ビジネス　ﾅﾆｶ始めようかな
				frame_++;

                // ary1 holds the ManagePlan candidates. An empty list pops right away, which also
                // keeps the modulo by mplan_size below from dividing by zero.
                if(ary1.Size() == 0){
                    return frmMan.Pop();
                }

				// subForm_ is set when the chosen plan needed a further form. Its result is read
				// here once that form has closed. The plan is taken at select_, which could not
				// change while the child was on top, and it is decided for the store index found
				// in the child's nowStore_index.
				if (subForm_ != null)
				{//ﾒﾆｭｰ設定が終わった時
					if (subForm_.result_ == RESULT_YES)
					{
						ManagePlan m_plan = (ManagePlan)ary1.ElementAt(select_);
						int temp = m_plan.DecideLeaderInstruct(subForm_.nowStore_index);
						subForm_ = null;

						if (temp == ManagePlan.LEADRT_INSTR_SUCCESS)
						{//お店を立ち上げた時

							//明示的にフレームを減らす(連続でｲﾍﾞﾝﾄを実行すると　前回フレームを再変更してしまうため)
							formMan_.ChangeCurrentForm(apdat_.frmGame_, false);

							//冷蔵庫を増やしていない店長経営で新冷蔵庫選択ｲﾍﾞﾝﾄを実行していない時
							if (!apdat_.CheckAlreadyEvent(EventItem.TYPE_FIRST_TOP_REG) &&
								m_plan.task_ == TaskInfo.TYPE_EXTEND)
							{
								// index is the area id recorded by the plan, or -1 when
								// acting_dataAry is empty. Event TYPE_FIRST_TOP_REG then runs only
								// for a store slot from 0 to 2 whose owned extend_num is greater
								// than that area's template extend_num.
								int index = -1;
								if (m_plan.acting_dataAry.Length >= 1)
								{
									index = m_plan.acting_dataAry[0];
								}

								if (m_plan.taskOpt_storeNumber_ >= 0 &&
									m_plan.taskOpt_storeNumber_ <= 2 &&
									index != -1)
								{
									Store store1 = p_data.now_store[m_plan.taskOpt_storeNumber_];
									Store store2 = apdat_.store_[index];

									if (store1 != null && store1.extend_num > store2.extend_num)
									{//立地を拡張した場合
										apdat_.ExecEvent(EventItem.TYPE_FIRST_TOP_REG);
									}
								}
							}

							// After any successful plan, every plan's new_ mark is cleared, so the
							// list shows nothing as new the next time it opens.
							apdat_.ExecEvent(EventItem.TYPE_LEADERSELECT_AFTER);
							for (int i = 0; i < apdat_.mplan_.Length; i++) apdat_.mplan_[i].new_ = false;
							return true;//formManagerのUpdate2の返り値をtrueへ
						}
						else if (temp == ManagePlan.LEADRT_INSTR_NO_MONEY)
						{//資金が足りない時
							dialog_ = MakeDialog("資金が足りません");
							return Push(dialog_);
						}
					}
					// Reached when the child did not answer yes, or when the plan returned a
					// result other than success or no money. The child reference is dropped either
					// way.
					subForm_ = null;
				}

				int before_index = select_;
				int mplan_size = ary1.Size();
				// The cursor wraps over the plan count. For example, with 4 plans, Up at 0 gives
				// 3.
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_UP))
				{//↑を押した時
					select_ = (select_ -1 + mplan_size) % mplan_size;
				}
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
				{//↓を押した時
					select_ = (select_ +1) % mplan_size;
				}
				// The description text layout is rebuilt only when the selection changes, not on
				// every frame.
				if (before_index != select_)
				{//インデックスが切り替わった時
					ManagePlan m_plan = (ManagePlan)ary1.ElementAt(select_);
					textLay_ = new TextLayout();
					textLay_.SetSize(218, 38);
					textLay_.SetSpeed(2000);
					textLay_.SetColor(SC_WINDOW_BLACK);
					textLay_.SetLineSpace(4);
					textLay_.SetText(m_plan.explain_);
					textLay_.Flush();
				}
				value1_ = select_;

				//表示位置の設定
				int stocking_label_num = 5;
				// These lines scroll the 5-row window so select_ stays within
				// scrollValue_..scrollValue_+4. For example, select_ 7 with scrollValue_ 2 gives 2
				// + 5 <= 7, so scrollValue_ becomes 3. Wrapping down to 0 pulls the window back to
				// 0.
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + stocking_label_num <= select_)
				{
					scrollValue_ = select_ - stocking_label_num + 1;
				}

				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					// The chosen plan loses its new_ mark. If SelectLeaderInstruct returns a form,
					// that form gets the store index and plan id and is pushed, and its answer
					// comes back through the subForm_ check above. Otherwise the plan is decided
					// at once for nowStore_index.
					ManagePlan m_plan = (ManagePlan)ary1.ElementAt(select_);
					m_plan.new_ = false;
					subForm_ = m_plan.SelectLeaderInstruct();
					if (subForm_ != null)
					{//ﾒﾆｭｰ設定が必要な時
						subForm_.nowStore_index = nowStore_index;
						subForm_.mplan_index = m_plan.id_;
						Push(subForm_);
					}
					else
					{
						int res = m_plan.DecideLeaderInstruct(nowStore_index);
						if (res == ManagePlan.LEADRT_INSTR_SUCCESS)
						{//お店を立ち上げた時
							//明示的にフレームを減らす(連続でｲﾍﾞﾝﾄを実行すると　前回フレームを再変更してしまうため)
							formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
							apdat_.ExecEvent(EventItem.TYPE_LEADERSELECT_AFTER);
							for (int i = 0; i < apdat_.mplan_.Length; i++) apdat_.mplan_[i].new_ = false;
							return true;//formManagerのUpdate2の返り値をtrueへ
						}
						else if (res == ManagePlan.LEADRT_INSTR_NO_MONEY)
						{//資金が足りない時
							dialog_ = MakeDialog("資金が足りません");
							return Push(dialog_);
						}
					}
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					// Leaving the plan list clears every plan's new_ mark, the same as after a
					// successful plan.
					frmMan.Pop();
					for (int i = 0; i < apdat_.mplan_.Length; i++) apdat_.mplan_[i].new_ = false;
				}
			}
			else if (type_ == TYPE_TABLE_INFO)
			{//家具配置
				// Furniture info for one tile, given by setMath_index in the current store's map.
				// A yes here answers the removal question from the unequip label. The removed
				// furniture goes back into storage (haveNum_ goes up by one) before this form
				// pops.
				if (dialog_ != null)
				{
					if (dialog_.result_ == RESULT_YES)
					{//はい
						dialog_ = null;
						Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
						SetMath setMath = map.setmath_node[setMath_index];
						if (setMath.furniture_set != null)
						{//今置いてあるのが家具の時
							setMath.furniture_set.haveNum_++;
							setMath.furniture_set = null;
						}
						return frmMan.Pop();
					}
					else
					{
						dialog_ = null;
					}
				}

				frame_++;
				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					// Decide opens the furniture change list for the same tile.
					SubForm subFrm = new SubForm(TYPE_TABLE_CHANGE);
					subFrm.setMath_index = setMath_index;
					return Push(subFrm);
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					frmMan.Pop();
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_UNEQUIP))
				{//外す		
					// Unequip asks for confirmation only when the tile holds furniture. An empty
					// tile ignores the label.
					Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
					SetMath setMath = map.setmath_node[setMath_index];
					FurnitureSet t_fset = setMath.furniture_set;
					if (t_fset != null)
					{//家具が置いてある時
						dialog_ = MakeDialog(LT("<0>を<br>撤去します", t_fset.name_), BUTTONSTR_HAI_IIE);
						return Push(dialog_);
					}
				}
			}
			else if (type_ == TYPE_TABLE_CHANGE)
			{//家具入れ替え
				// Furniture change list. ary1 holds JInteger furniture ids, where -1 is the
				// removal entry. Both the removal question (from decide) and the purchase question
				// (from the buy label, with value1_ 2) come back through this check, and each
				// reads the entry at select_.
				if (dialog_ != null)
				{
					if (dialog_.result_ == RESULT_YES)
					{
						Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
						SetMath setMath = map.setmath_node[setMath_index];
						int num = ((JInteger)ary1.ElementAt(select_)).IntValue();
						// The removal entry clears the tile and returns control to the game form.
						// No count is changed on this path.
						if (num == -1)
						{
							if (setMath.furniture_set != null)
							{
								setMath.furniture_set = null;
							}
							formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
							UpdateFSetNewMark();
							return true;
						}
						FurnitureSet fset = apdat_.furnitureSet_[num];
						// The money check compares cost_ with lngs[PlayerData.LNG_MONEY]. When
						// money is short, a message dialog is pushed and dialog_ is then dropped
						// below, so this list stays open.
						if (fset.cost_ > apdat_.save_.lngs[PlayerData.LNG_MONEY])
						{//資金が足りない時
							Push(MakeDialog("資金が足りません"));
						}
						else
						{
							apdat_.SubMoney(fset.cost_, AppData.SUBMONEY_TYPE_SHOP_DECORATION);
							fset.haveNum_++;

							// value1_ 1 buys and also places the furniture on the tile, then
							// returns to the game form. Any other value, including the 2 set by
							// the buy label, only adds one to storage and plays TYPE_FIRSTROOM.
							if (dialog_.value1_ == 1)
							{//無料
								setMath.BuildTable(fset.id_);
								formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
								UpdateFSetNewMark();
								apdat_.frmGame_.SetAllDraw();

								p_data.SetHumanAppearData(apdat_.GetNowStoreIndex());

								apdat_.ExecEvent(EventItem.TYPE_FIRSTROOM, fset.name_);
								ChGenePopularOver50(true);

								//立食コーナーを置いたとき
								if (!apdat_.CheckAlreadyEvent(EventItem.TYPE_FIRSTEVENT_212_FIRST) &&
									fset.setSize_ == FurnitureSet.SHAPE_S_SIZE &&
									fset.furniture_[1] != -1)
								{
									apdat_.ExecEvent(EventItem.TYPE_FIRSTEVENT_212_FIRST);
								}
							}
							else
							{
								apdat_.ExecEvent(EventItem.TYPE_FIRSTROOM, fset.name_);
							}
							dialog_ = null;
							return true;
						}
					}
					dialog_ = null;
				}
				frame_++;

				// The list cursor wraps over the entry count, and a 9-row window follows it in the
				// same way as the plan list.
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_UP))
				{//上
					select_ = (select_ -1 + ary1.Size()) % ary1.Size();
				}
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
				{//下
					select_ = (select_ +1) % ary1.Size();
				}
				int max_num = 9;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + max_num <= select_)
				{
					scrollValue_ = select_ - max_num + 1;
				}

				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
					SetMath setMath = map.setmath_node[setMath_index];
					int num = ((JInteger)ary1.ElementAt(select_)).IntValue();
					// Decide on the removal entry asks for confirmation only when the tile has
					// furniture. Otherwise nothing happens.
					if (num == -1)
					{//撤去
						FurnitureSet t_fset = setMath.furniture_set;
						if (t_fset != null)
						{//家具が置いてある時
							dialog_ = MakeDialog(LT("<0>を<br>倉庫にしまいます", t_fset.name_), BUTTONSTR_HAI_IIE);
							return Push(dialog_);
						}
					}
					else
					{
						FurnitureSet fset = apdat_.furnitureSet_[num];
						// Picking the furniture already on the tile changes nothing on the map. It
						// returns to the game form, shows the SAME_TABLE notice, and lowers that
						// furniture's haveNum_ by one.
						if (setMath.furniture_set != null && setMath.furniture_set.id_ == fset.id_)
						{//同じ家具を配置しようとした時
							frmMan.Pop();
							formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
							UpdateFSetNewMark();
							apdat_.frmGame_.Push(MakeSystemDialog(SYSTEMDIALOG_TYPE_SAME_TABLE, fset.name_));
							setMath.furniture_set.haveNum_--;
							return true;
						}
						// With none in storage (haveNum_ 0), the furniture is bought at cost_ and
						// placed at once. With some in storage, it is placed without charge and a
						// BUILD_TABLE notice is pushed.
						if (fset.haveNum_ == 0)
						{//倉庫に家具がない時
							if (fset.cost_ > apdat_.save_.lngs[PlayerData.LNG_MONEY])
							{//資金が足りない時
								Push(MakeDialog("資金が足りません"));
							}
							else
							{
								apdat_.SubMoney(fset.cost_, AppData.SUBMONEY_TYPE_SHOP_DECORATION);
								fset.haveNum_++;
								setMath.BuildTable(fset.id_);
								formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
								apdat_.frmGame_.SetAllDraw();
								UpdateFSetNewMark();

								p_data.SetHumanAppearData(apdat_.GetNowStoreIndex());

								ChGenePopularOver50(false);

								apdat_.ExecEvent(EventItem.TYPE_FIRSTROOM, fset.name_);

								//立食コーナーを置いたとき
								if (!apdat_.CheckAlreadyEvent(EventItem.TYPE_FIRSTEVENT_212_FIRST) &&
									fset.setSize_ == FurnitureSet.SHAPE_S_SIZE &&
									fset.furniture_[1] != -1)
								{
									apdat_.ExecEvent(EventItem.TYPE_FIRSTEVENT_212_FIRST);
								}

								return true;
							}
						}
						else
						{
							setMath.BuildTable(fset.id_);
							formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
							UpdateFSetNewMark();

							p_data.SetHumanAppearData(apdat_.GetNowStoreIndex());

							ChGenePopularOver50(false);
							apdat_.Push( MakeSystemDialog(SYSTEMDIALOG_TYPE_BUILD_TABLE, fset.name_));

							//立食コーナーを置いたとき
							if (!apdat_.CheckAlreadyEvent(EventItem.TYPE_FIRSTEVENT_212_FIRST) &&
								fset.setSize_ == FurnitureSet.SHAPE_S_SIZE &&
								fset.furniture_[1] != -1)
							{
								apdat_.ExecEvent(EventItem.TYPE_FIRSTEVENT_212_FIRST);
							}

							return true;
						}
					}
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					// Back lowers the count of the furniture on the tile by one before popping,
					// and then refreshes the new marks.
					Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
					SetMath setMath = map.setmath_node[setMath_index];
					if (setMath.furniture_set != null)
					{
						setMath.furniture_set.haveNum_--;
					}
					frmMan.Pop();
					UpdateFSetNewMark();
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_BUY))
				{//購入
					// Buy works only on real furniture entries. The name and the formatted cost
					// are joined by a tab to fill <0> and <1> of the message, and value1_ 2 marks
					// the answer as buy-only.
					int num = ((JInteger)ary1.ElementAt(select_)).IntValue();
					if (num != -1)
					{
						FurnitureSet fset = apdat_.furnitureSet_[num];
						dialog_ = MakeDialog(LT("<0>を購入しますか<br>購入費：<1>", fset.name_ + "\t" + YEN("円", fset.cost_)), BUTTONSTR_HAI_IIE);
						dialog_.value1_ = 2;
						return Push(dialog_);
					}
				}
			}
			else if (type_ == TYPE_STORE_START)
			{//開業店選択
				// Opening-store view: decide and back both just pop.
				frame_++;
				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					frmMan.Pop();
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_AREA_START)
			{//開業立地選択
				// Opening-area view: decide and back both just pop.
				frame_++;
				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					frmMan.Pop();
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_TVNEWS)
			{//ＴＶﾆｭｰｽ
				// TV news: decide and back both just pop.
				frame_++;
				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					frmMan.Pop();
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_AREA_INFO || type_ == TYPE_AREA_INFO_FROM_M)
			{//立地選択
				//明示的に画面更新を行う
				frame_++;
				// The modulus keeps frame_ from overflowing. When the increment reaches
				// int.MaxValue, it is folded to 0 before the next increment. While Area_update
				// reports a nonzero AREA_MOVE_CNT, the cursor is moving and all input is skipped.
				frame_ %= int.MaxValue;
				p_data.Area_update(this);
				if (p_data.AREA_MOVE_CNT != 0)
				{
					return true;
				}

				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					if (type_ == TYPE_AREA_INFO)
					{
						// Opened by a plan at mplan_index, with page_ holding the area id under
						// the cursor. The loop finds the owned store slot whose id_ equals page_,
						// or leaves -1 when none matches.
						ManagePlan m_plan = apdat_.mplan_[mplan_index];

						//所有しているﾌﾗﾝﾁｬｲｽﾞか判定
						int frndplan_indx = -1;
						for (int i = 0; i < p_data.now_store.Length; i++)
						{
							if (p_data.now_store[i] == null)
							{
								continue;
							}
							if (p_data.now_store[i].id_ == page_)
							{
								frndplan_indx = i;
								break;
							}
						}

						bool isFC = false;
						//FC開店による価格半額化
						if (m_plan.task_ == TaskInfo.TYPE_EXTEND)
						{
							isFC = true;
						}

						// In task 12, an owned area goes through the extension checks below, while
						// an area not owned plays TYPE_SFCH_OPEN and opens nothing.
						if (m_plan.task_ == 12)
						{//2号店以降開業でﾌﾗﾝﾁｬｲｽﾞ
							if (frndplan_indx != -1)
							{
								Store t_cp_store = apdat_.store_[page_];
								if (t_cp_store.extend_num >= 2)
								{//ﾌﾗﾝﾁｬｲｽﾞの拡張限界を越えている時
									apdat_.ExecEvent(EventItem.TYPE_FIRST_FC_SELECT_TOP);
									return true;
								}
								//臨時ﾘｰﾀﾞｰが派遣されている場合
								if (t_cp_store.acting_leaderInstructId_ != -1)
								{
									ManagePlan actingPlan = apdat_.mplan_[t_cp_store.acting_leaderInstructId_];
									if (actingPlan.task_ == TaskInfo.TYPE_EXTEND)
									{//ﾌﾗﾝﾁｬｲｽﾞ開店の場合
										apdat_.ExecEvent(EventItem.TYPE_FIRST_LEADER_STOREEVA);
										return true;
									}
								}
								// This point is reached only with extend_num below 2, so
								// extend_num + 1 is at most 2. For example, extend_num 1 reads
								// cost_[2].
								int extendNxt = AppData.ClampMax(t_cp_store.extend_num + 1, 2);

								int extendCost = t_cp_store.cost_[extendNxt];
								if (isFC) extendCost /= 2;
								if (extendCost > apdat_.save_.lngs[PlayerData.LNG_MONEY])
								{//資金が足りない時
									return Push(MakeDialog("資金が足りません"));
								}
								apdat_.SubMoney(extendCost, AppData.SUBMONEY_TYPE_NEW_BRANCH);

								// The plan records the area id and the owned slot number, and one
								// fewer extendable store is counted. result_ YES is what the plan
								// list reads through subForm_.result_ after this pop.
								m_plan.acting_dataAry = new int[1];
								m_plan.acting_dataAry[0] = page_;//立地のID
								m_plan.taskOpt_storeNumber_ = frndplan_indx;//開店するお店の着地番号
								p_data.extendable_num_--;//拡張可能店の減らす
								result_ = RESULT_YES;
								frmMan.Pop();
							}
							else
							{//SF開店
								apdat_.ExecEvent(EventItem.TYPE_SFCH_OPEN);
								return true;
							}
						}
						else
						{
							// In other tasks, an area the player already owns plays event 52 with
							// the 1-based slot number and stops there. Otherwise the price is
							// cost_ at the area's current extend_num.
							if (frndplan_indx != -1)
							{//所有しているﾌﾗﾝﾁｬｲｽﾞの場合
								//立地のイベントを実行する
								apdat_.ExecEvent(52, (frndplan_indx + 1) + "");
								return true;
							}

							Store temp = apdat_.store_[page_];

							int cost = temp.cost_[temp.extend_num];
							if (isFC) cost /= 2;

							if (cost > apdat_.save_.lngs[PlayerData.LNG_MONEY])
							{//資金が足りない時
								return Push(MakeDialog("資金が足りません"));
							}
							apdat_.SubMoney(cost, AppData.SUBMONEY_TYPE_NEW_BRANCH);

							m_plan.acting_dataAry = new int[1];
							m_plan.acting_dataAry[0] = page_;//立地のID
							result_ = RESULT_YES;
							frmMan.Pop();
						}
					}
					else if(type_ == TYPE_AREA_INFO_FROM_M){
                        // The variant opened with TYPE_AREA_INFO_FROM_M only lets the player view
                        // areas. Decide just pops.
                        frmMan.Pop();
                    }
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_PAYSALARY)
			{//給料支払い
				// Salary payment has two options that wrap. Option 0 pays GetSalaryPay, resets the
				// clerks' month counters, pops, and plays TYPE_PAID_SALARY. Option 1 opens the
				// clerk list on page 2. This screen has no back label.
				frame_++;

				if (canvas_.CheckKeyRepeat(KairoKey.KEY_UP))
				{//上
					select_ = (select_ -1 + 2) % 2;
				}
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
				{//下
					select_ = (select_ +1) % 2;
				}

				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					if (select_ == 0)
					{
						int salary = p_data.GetSalaryPay();
						apdat_.SubMoney(salary, AppData.SUBMONEY_TYPE_SALARY);
						p_data.ResetClerkWorkMonthNum();
						frmMan.Pop();
						apdat_.ExecEvent(EventItem.TYPE_PAID_SALARY);
					}
					else if (select_ == 1)
					{
						SubForm subFrm = new SubForm(TYPE_CLERK_ALL);
						subFrm.page_ = 2;
						return Push(subFrm);
					}
				}
			}
			else if (type_ == TYPE_PAYSALARY_LIST)
			{//	月給賃金一覧
				// The salary list moves select_ between two entries, but decide and back both just
				// pop.
				frame_++;

				if (canvas_.CheckKeyRepeat(KairoKey.KEY_UP))
				{//上
					select_ = (select_ -1 + 2) % 2;
				}
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
				{//下
					select_ = (select_ +1) % 2;
				}

				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					frmMan.Pop();
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_FOODSEARCH_PLACE)
			{//食材探索　場所選択
				// Food search place selection, with one FoodSeach per entry in ary1. The only
				// dialog with a yes option here is the cancel question from back. Yes pops, plays
				// TYPE_REG_AFTER and clears every new_ mark, and the dialog is dropped whatever
				// the answer.
				frame_++;

				if (dialog_ != null)
				{
					if (dialog_.result_ == RESULT_YES)
					{//はい
						dialog_ = null;
						frmMan.Pop();
						apdat_.ExecEvent(EventItem.TYPE_REG_AFTER);
						//選択ﾌﾗｸﾞをOFF
						for (int i = 0; i < ary1.Size(); i++)
						{
							FoodSeach temp = (FoodSeach)ary1.ElementAt(i);
							temp.new_ = false;
						}
					}
					dialog_ = null;
				}

				// The cursor wraps over the place count, and a 7-row window follows it.
				int foodSeach_num = ary1.Size();
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_UP))
				{//上を押した時
					select_ = (select_ - 1 + foodSeach_num) % foodSeach_num;
				}
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
				{//下を押した時
					select_ = (select_ + 1) % foodSeach_num;
				}

				int max_num = 7;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + max_num <= select_)
				{
					scrollValue_ = select_ - max_num + 1;
				}

				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					FoodSeach temp = (FoodSeach)ary1.ElementAt(select_);
					// Decide charges the place's cost_ when money allows. It stores the place id
					// and its meter index in p_data for the search run, plays
					// TYPE_FOODSEACH_START, clears every new_ mark, then pushes the main search
					// form before returning this form's own Pop.
					if (temp.cost_ > apdat_.save_.lngs[PlayerData.LNG_MONEY])
					{//資金が足りない時
						return Push(MakeDialog("資金が足りません"));
					}
					apdat_.SubMoney(temp.cost_, AppData.SUBMONEY_TYPE_FOOD_SEARCH);

					p_data.selectFs_index = temp.id_;
					p_data.selectFs_conquestIndex = temp.GetMeterIndex();
					apdat_.ExecEvent(EventItem.TYPE_FOODSEACH_START, temp.name_);

					SubForm subFrm = new SubForm(TYPE_FOODSEARCH_MAIN);
					//選択ﾌﾗｸﾞをOFF
					for (int i = 0; i < ary1.Size(); i++)
					{
						FoodSeach temp1 = (FoodSeach)ary1.ElementAt(i);
						temp1.new_ = false;
					}
					Push(subFrm);
					return Pop();
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					dialog_ = MakeDialog("今回の食材探索は中止しても<br>よろしいですか", BUTTONSTR_HAI_IIE);
					return Push(dialog_);
				}
			}
			else if (type_ == TYPE_FOODSEARCH_MAIN)
			{//食材探索　ﾒｲﾝ
				frame_++;

				// loop_num sets how many search steps run per frame. In debug builds, holding key
				// 0, the asterisk key or key 3 gives 2, 20 or 10 steps.
				int loop_num = 1;//×倍速を変更(1倍速:1, 2倍速:2)
				if (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_0))
				{
					loop_num = 2;
				}
				else if (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_ASTERISK))
				{
					loop_num = 20;
				}
				else if (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3))
				{
					loop_num = 10;
				}
				for (int i = 0; i < loop_num; i++)
				{
					p_data.Update_fs();
				}

				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					// Decide ends the search only after Update_fs has set fs_end to 2. It then
					// pops, plays TYPE_EXPLORE_AFTER once, calls End_fs and restarts BGM 1.
					// Stopping from back pops without End_fs.
					if (p_data.fs_end == 2)
					{
						frmMan.Pop();
						if(!apdat_.CheckAlreadyEvent(EventItem.TYPE_EXPLORE_AFTER)){//食材探索後をまだ見ていない場合
							apdat_.ExecEvent(EventItem.TYPE_EXPLORE_AFTER);
						}
						p_data.End_fs();

						//BGM停止状態にしているため、BGMを再開する
						apdat_.PlayBgm(1);
					}
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//中止
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_FOODSEARCH_LIST)
			{//食材探索　成果一覧
				frame_++;

				// Results list: the cursor wraps over p_data.fs_ary, a 7-row window follows it,
				// and decide and back both pop.
				int fsroute_num = p_data.fs_ary.Size();
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_UP))
				{//上を押した時
					select_ = (select_ - 1 + fsroute_num) % fsroute_num;
				}
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
				{//下を押した時
					select_ = (select_ + 1) % fsroute_num;
				}

				int max_num = 7;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + max_num <= select_)
				{
					scrollValue_ = select_ - max_num + 1;
				}

				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					frmMan.Pop();
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_MASKCLERK)
			{//ｷｯﾁﾝｽﾀｯﾌの能力
				// Kitchen staff ability view: decide and back both just pop.
				frame_++;
				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{
					frmMan.Pop();
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_STORE_INFO)
			{//現在の流行
				frame_++;
				// page_ holds the store slot here. The popularity values are recomputed only when
				// SelectMoveStoreIndex actually changes it.
				int num = page_;
				page_ = p_data.SelectMoveStoreIndex(page_);
				if (num != page_)
				{
					Store.SetPopularEvaFromSubForm(page_);
				}
				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{
					frmMan.Pop();
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_GUEST_INFOALL)
			{//料理ﾊﾟｽﾎﾟｰﾄ一覧
				// Guest list with page_max 6 pages of 8 guests each. Entries 0-3 form the left
				// column and 4-7 the right. The title row (MENUSET_TOPINDEX) turns pages with Left
				// and Right, and Down enters the grid at entry 0.
				frame_++;

				int page_max = 6;
				if (select_ == MENUSET_TOPINDEX)
				{
					if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
					{
						select_ = 0;
					}
					else if (canvas_.CheckKeyRepeat(KairoKey.KEY_LEFT))
					{
						page_ = (page_ - 1 + page_max) % page_max;
					}
					else if (canvas_.CheckKeyRepeat(KairoKey.KEY_RIGHT))
					{
						page_ = (page_ + 1 + page_max) % page_max;
					}
				}
				else
				{
					if (canvas_.CheckKeyRepeat(KairoKey.KEY_UP))
					{
						// Up from the top of either column (select_ % 4 == 0) goes to the title
						// row. Down stops at the bottom of a column.
						if (select_ % 4 == 0)
						{
							select_ = MENUSET_TOPINDEX;
						}
						else
						{
							select_--;
						}
					}
					else if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
					{
						if (select_ % 4 != 3)
						{
							select_++;
						}
					}
					else if (canvas_.CheckKeyRepeat(KairoKey.KEY_LEFT))
					{
						// Left from the left column turns back a page and lands in the right
						// column. For example, select_ 2 gives (2 - 4 + 8) % 8 = 6. Right from the
						// right column does the reverse: select_ 5 gives (5 + 4 + 8) % 8 = 1 on
						// the next page.
						if (select_ >= 4)
						{
							select_ -= 4;
						}
						else
						{
							page_ = (page_ - 1 + page_max) % page_max;
							select_ = (select_ - 4 + 8) % 8;
						}
					}
					else if (canvas_.CheckKeyRepeat(KairoKey.KEY_RIGHT))
					{
						if (select_ < 4)
						{
							select_ += 4;
						}
						else
						{
							page_ = (page_ + 1 + page_max) % page_max;
							select_ = (select_ + 4 + 8) % 8;
						}
					}
				}

				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					if (select_ != MENUSET_TOPINDEX)
					{
						Generation temp = apdat_.generation_[page_];
						// Guests are stored 8 per generation, so generation id 2 with select_ 5
						// reads guest_[21].
						Guest guest = apdat_.guest_[temp.id_ * 8 + select_];
						// An unmet guest plays event 69 instead of opening its details.
						if (guest.state_ == Guest.TYPE_NOT_MET)
						{
							apdat_.ExecEvent(69);
						}
						else
						{
							SubForm subFrm = new SubForm(TYPE_GUEST_INFO_FROM_G);
							subFrm.guest_index = guest.id_;
							return Push(subFrm);
						}
					}
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_SETLAYOUT)
			{//立地の入れ替え
				// Layout choice. Pages 0-2 pick the floor, register and wall options from the
				// three Layout vectors in ary1, and page 3 is the confirmation. Up and Down cycle
				// through the four pages.
				frame_++;

				if (canvas_.CheckKeyRepeat(KairoKey.KEY_UP))
				{//上を押した時
					//表示切替
					page_ = (page_ - 1 + 4) % 4;
				}
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
				{//下を押した時
					//表示切替
					page_ = (page_ + 1) % 4;
				}

				//特定の表示を解除する
				if (value1_ % 100 > 0)
				{
					// value1_ highlights one arrow for a few frames. Its value is page * 200, plus
					// 100 for Right, plus a countdown of 3. For example, Right on page 1 sets 303,
					// which then counts down to 300, where the countdown part reaches 0 and stops.
					value1_--;
				}

				if (page_ <= 2)
				{
					int reform_num = ((Vector)ary1.ElementAt(page_)).Size();
					if (canvas_.CheckKeyRepeat(KairoKey.KEY_LEFT))
					{
						// Each option index wraps within its own vector. For example, with 3
						// options, Left at 0 gives 2.
						p_data.reform_index[page_] = (p_data.reform_index[page_] - 1 + reform_num) % reform_num;

						value1_ = page_ * 200 + 0 + 3;//特定の表示だけ設定する
					}
					if (canvas_.CheckKeyRepeat(KairoKey.KEY_RIGHT))
					{
						p_data.reform_index[page_] = (p_data.reform_index[page_] + 1) % reform_num;
						value1_ = page_ * 200 + 100 + 3;//特定の表示だけ設定する
					}
				}

				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					// On pages 0-2, decide only jumps to the confirmation page.
					if (page_ < 3)
					{
						page_ = 3;
					}
					else
					{
						// The price is the sum of the three chosen layouts' cost_, checked against
						// lngs[0]. When money is short, a message is pushed and nothing else
						// changes.
						int need_cost = 0;
						for (int i = 0; i < 3; i++)
						{
							Vector reform_vec = ((Vector)ary1.ElementAt(i));
							Layout layout = (Layout)reform_vec.ElementAt(p_data.reform_index[i]);
							need_cost += layout.cost_;
						}
						if (need_cost > apdat_.save_.lngs[0])
						{//資金が足りない時
							Push(MakeDialog("資金が足りません"));
							return true;
						}

						ManagePlan m_plan = apdat_.mplan_[mplan_index];

						//立地を同一に変えた場合
						bool same_layout = true;

						Store store = p_data.now_store[m_plan.taskOpt_storeNumber_];
						// Compares each chosen layout's root_index_ with the store's current
						// floor, register and wall. Any difference means a real change.
						for (int i = 0; i < 3; i++)
						{
							Vector reform_vec = ((Vector)ary1.ElementAt(i));
							Layout layout = (Layout)reform_vec.ElementAt(p_data.reform_index[i]);
							int layoutNo = 0;
							if (i == 0)
							{
								layoutNo = store.root_floor_;
							}
							else if (i == 1)
							{
								layoutNo = store.root_regi_;
							}
							else if (i == 2)
							{
								layoutNo = store.root_wall_;
							}
							if (layoutNo != layout.root_index_)
							{
								same_layout = false;
								break;
							}
						}
						// Choosing the layout the store already has plays an event and charges
						// nothing. It also stays on this form.
						if (same_layout)
						{
							//同じ立地を選んだ場合
							apdat_.ExecEvent(EventItem.TYPE_SETLAYOUT_SAME_LAYOUT);
						}
						else
						{
							apdat_.SubMoney(need_cost, AppData.SUBMONEY_TYPE_NEW_BRANCH);
							result_ = RESULT_YES;

							// The plan stores the three layout ids and then the store slot in
							// entry 3. TYPE_REFORM reads these four entries when it swaps the
							// store's look.
							m_plan.acting_dataAry = new int[4];
							for (int i = 0; i < 3; i++)
							{//立地要素を保存
								Vector reform_vec = ((Vector)ary1.ElementAt(i));
								Layout layout = (Layout)reform_vec.ElementAt(p_data.reform_index[i]);
								m_plan.acting_dataAry[i] = layout.id_;
							}
							m_plan.acting_dataAry[3] = m_plan.taskOpt_storeNumber_;
							frmMan.Pop();
						}
					}
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_GET_TABLE)
			{
				// The pickup jingle plays on the first frame only. A decide press before the last
				// anime_getTable frame jumps to that frame, and a decide press after it pops the
				// form.
				if (frame_ == 0)
				{//0フレーム時
					apdat_.PlayJingle(AudioIdJ.SE_TAKARA_GET);
				}
				frame_++;

				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					if (frame_ >= anime_getTable[anime_getTable.Length - 1])
					{//入手画像終了
						frmMan.Pop();
					}
					else
					{
						frame_ = anime_getTable[anime_getTable.Length - 1];
					}
				}
			}
			else if (type_ == TYPE_GET_GUEST)
			{

				// Same skip-then-close rule as the table pickup, timed by anime_getTable as well.
				if (frame_ == 0)
				{//0フレーム時
					apdat_.PlayJingle(AudioIdJ.SE_TAKARA_GET);
				}
				frame_++;
				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					if (frame_ >= anime_getTable[anime_getTable.Length - 1])
					{//入手画像終了
						frmMan.Pop();
					}
					else
					{
						frame_ = anime_getTable[anime_getTable.Length - 1];
					}
				}
			}
			else if (type_ == TYPE_GET_NEWMENU)
			{
				// Same skip-then-close rule as the table pickup, timed by anime_getTable as well.
				if (frame_ == 0)
				{//0フレーム時
					apdat_.PlayJingle(AudioIdJ.SE_TAKARA_GET);
				}
				frame_++;
				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					if (frame_ >= anime_getTable[anime_getTable.Length - 1])
					{//入手画像終了
						frmMan.Pop();
					}
					else
					{
						frame_ = anime_getTable[anime_getTable.Length - 1];
					}
				}
			}
			else if (type_ == TYPE_JOB_CHANGE)
			{//転職
				// Job change animation for clerk clerkData_index. The stat work runs once, at
				// frame anime_jobChange[1], and every frame before anime_jobChange[4] returns
				// early with no input handled.
				ClerkData clerkData = apdat_.clerkData_[clerkData_index];
				data.Job job = apdat_.job_[job_index];

				frame_++;
				if (frame_ == anime_jobChange[1])
				{
					//ｽｷﾙの差分の配列
					int[] up = new int[4];
					//ｽｷﾙ込みの担当能力値と現状値を足した配列
					int[] job_v = clerkData.GetDispValue(job);
					//担当能力値+担当ﾆｭｰｼｬﾙ+調理人の場合の調理ﾆｭｰｼｬﾙ　の配列
					int[] now_v = clerkData.disp_v_nonSkill;
					for (int i = 0; i < now_v.Length; i++)
					{
						// The gains are taken before SetJob, so now_v still holds the values from
						// before the job change. The up array has 4 entries, so now_v must have at
						// most 4.
						up[i] = job_v[i] - now_v[i];
						Log.Info("■SubForm.java update2() i = " + i + ", now = " + now_v[i] + ", next = " + job_v[i] + ", up = " + up[i]);
					}
					// Each plate starts 8 frames after the previous one (0, 8, 16, 24) and
					// finishes at the same frame. Its length is end2 - 8i, where end2 is the
					// animation span minus 12.
					int X_UP_DELAY = 8;
					int Y_UP_DELAY = 12;
					int end = anime_jobChange[4] - anime_jobChange[1];
					int end2 = end - Y_UP_DELAY;

					int value_v_endValue = (int)GameUtil.SetVStop(-5000, Y_UP_DELAY / 2);
					int value_a_endValue = (int)GameUtil.SetAStop(-5000, Y_UP_DELAY / 2);

					int x;
					int y;
					//ﾌﾟﾚｰﾄが動く
					for (int i = 0; i < now_v.Length; i++)
					{
						//ﾌﾟﾚｰﾄのX座標
						x = 99 + 56 * (i % 2) + 42 * (i % 2);
						// The plates form a 2x2 grid. x is 99 or 197 (99 + 98 * (i % 2)), and y is
						// 161 for the first row and 181 for the second. The y values are passed
						// multiplied by 1000.
						y = 280 + (i / 2) * 20 - 119;
						apdat_.AddEffectMDevFinish(
							X_UP_DELAY * i,
							Y_UP_DELAY,
							end2 - X_UP_DELAY * i,
							x,
							y * 1000,
							value_v_endValue,
							value_a_endValue,
							y * 1000,
							up[i]);
					}

					clerkData.SetJob(job.id_);
				}

				if (frame_ < anime_jobChange[4])
				{
					return true;
				}

				// After the animation, decide pops. A hall clerk whose job has JFLAG_HALL_MIX, or
				// another clerk whose job has JFLAG_KITCHEN_MIX2, skips the region selection
				// event. All other clerks get it.
				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					frmMan.Pop();

					//調理人がｼｪﾌ以外に、ｼｪﾌ以外の調理人がいない場合以外ﾊﾟｽ
					bool pass = false;
					if (clerkData.jobInfo_ == ClerkData.TYPE_HALL)
					{//ホールスタッフの場合
						if (BitUtil.Check(clerkData.job_.flag_, ClerkData.JFLAG_HALL_MIX))
						{
							pass = true;
						}
					}
					else
					{//ﾎｰﾙｽﾀｯﾌ以外の場合
						if (BitUtil.Check(clerkData.job_.flag_, ClerkData.JFLAG_KITCHEN_MIX2))
						{
							pass = true;
						}
					}

					if (!pass)
					{
						apdat_.ExecEvent(EventItem.TYPE_CLERK_REGION_SEL);
					}

				}
			}
			else if (type_ == TYPE_JOB_CHANGE_SETSKILL)
			{//転職ｽｷﾙｾｯﾄ
				// Skill slots after a job change: three slots that wrap. A yes to the exit
				// question from back pops the form.
				ClerkData clerkData = apdat_.clerkData_[clerkData_index];

				if (dialog_ != null)
				{
					if (dialog_.result_ == RESULT_YES)
					{
						dialog_ = null;
						return frmMan.Pop();
					}
					else
					{
						dialog_ = null;
					}
				}

				frame_++;

				int label_num = 3;
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_UP))
				{//上を押した時
					select_ = (select_ - 1 + label_num) % label_num;
				}
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
				{//下を押した時
					select_ = (select_ + 1) % label_num;
				}

				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定

					// Slot 0 cannot be changed while the job lists a learned skill at
					// learn_skillId[0], so a reason event plays instead. Any other slot is stored
					// in p_data and opens skill selection.
					if (select_ == 0 && clerkData.job_.learn_skillId[0] != -1)
					{//習得不可ｽｷﾙの場合は外したくない理由を喋らせる
						apdat_.ExecEvent(EventItem.TYPE_CANTDETCH_SKILL);
					}
					else
					{
						p_data.clerk_skillSet_index = select_;
						SubForm subFrm = new SubForm(TYPE_CLERK_SKILL_SELECT);
						subFrm.clerkData_index = clerkData_index;
						return Push(subFrm);
					}
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{//戻る
					dialog_ = MakeDialog("ｽｷﾙ設定を終了して<br>よろしいですか", BUTTONSTR_HAI_IIE);
					return Push(dialog_);
				}
			}
			else if (type_ == TYPE_JOB_MASTER)
			{//ﾏｽﾀｰ説明
				// Master job explanation. The fanfare plays on frame 0. Pages 0 and 1 are text
				// pages that lead to page 2, a yes/no on changing the work type.
				if (frame_ == 0)
				{//転職後の初めて
					apdat_.PlayJingle(AudioIdJ.SE_FANFARE_1);
				}
				frame_++;

				ClerkData clerkData = apdat_.clerkData_[clerkData_index];

				if (dialog_ != null)
				{
					// Any dialog result other than -1 is the chosen type. It is passed as value1_
					// to the job selection form, and that form's answer comes back through
					// subForm_ below.
					if (dialog_.result_ != -1)
					{//タイプを選択した時
						subForm_ = new SubForm(TYPE_CLERK_JOBSELECT);
						subForm_.clerkData_index = clerkData.id_;
						subForm_.value1_ = dialog_.result_;
						dialog_ = null;
						return Push(subForm_);
					}
					else
					{
						dialog_ = null;
					}
				}
				if (subForm_ != null)
				{
					// result_ 1 from job selection finishes the flow. It pops, plays the
					// skill-later event with this clerk as the shown character, and plays
					// TYPE_SHEF_MASTER once if Ch5ShefMaster accepts the clerk.
					if (subForm_.result_ == 1)
					{
						subForm_ = null;
						frmMan.Pop();
						SubForm subForm = apdat_.ExecEvent(EventItem.TYPE_CLERK_DET_SKILL_LATER, clerkData.name_);
						subForm.humanCharaIndex_ = clerkData.id_ + PlayerData.HUMAN_CHARA_INDEX_CLERK;//転職したﾁｬｰｻﾝをｲﾍﾞﾝﾄに反映
						//ｼｪﾌ特性担当可能可能か判定する
						if (!apdat_.CheckAlreadyEvent(EventItem.TYPE_SHEF_MASTER))
						{
							bool res = data.Job.Ch5ShefMaster(clerkData);
							if (res)
							{
								apdat_.ExecEvent(EventItem.TYPE_SHEF_MASTER);
							}
						}
						return true;
					}
					else
					{
						subForm_ = null;
					}
				}

				if (page_ == 0)
				{//ﾏｲﾅｽ 5 の人　説明
					textLay_.Frame();
					// Decide first shows the rest of the text with Flush. A second decide after
					// IsEnd moves to page 2.
					if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
					{//決定
						if (textLay_.IsEnd())
						{
							page_ = 2;
						}
						else
						{
							textLay_.Flush();
						}
					}
				}
				else if (page_ == 1)
				{//ﾊﾟｰﾄに着いた説明
					textLay_.Frame();
					// Decide first shows the rest of the text with Flush. A second decide after
					// IsEnd moves to page 2.
					if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
					{//決定
						if (textLay_.IsEnd())
						{
							page_ = 2;
						}
						else
						{
							textLay_.Flush();
						}
					}
				}
				else if (page_ == 2)
				{//転職最終確認
					if (canvas_.CheckKeyRepeat(KairoKey.KEY_UP))
					{//上を押した時
						select_ = (select_ - 1 + 2) % 2;
					}
					if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
					{//下を押した時
						select_ = (select_ + 1) % 2;
					}
					if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
					{
						if (select_ == 0)
						{
							// A clerk already assigned to a store sees the current hall or kitchen
							// duty, and that duty is preselected. The Jp() branch uses the literal
							// text, while the other branch passes each piece through LT.
							if (clerkData.nowStoreIndex != Operation.NUM_NONE)
							{//現在派遣されている場合
								if (Jp())
								{
									string destatus = "現在担当　";
									int def = 0;
									if (clerkData.jobInfo_ == ClerkData.TYPE_HALL)
									{
										destatus += "ホール";
										def = SEL_HALL;
									}
									else
									{
										destatus += "キッチン";
										def = SEL_SHEF;
									}
									dialog_ = MakeDialog("どちらのタイプにしますか<br>" + destatus, "キッチン\tホール", def);
								}
								else
								{
									string destatus = LT("現在担当") + "　";
									int def = 0;
									if (clerkData.jobInfo_ == ClerkData.TYPE_HALL)
									{
										destatus += LT("ホール");
										def = SEL_HALL;
									}
									else
									{
										destatus += LT("キッチン");
										def = SEL_SHEF;
									}
									string message = "  " + LT("どちらのタイプにしますか<br>") + destatus;
									dialog_ = MakeDialog(message, "キッチン\tホール", def);
								}
							}
							else
							{//派遣されていない場合
								dialog_ = MakeDialog("どちらのタイプにしますか", "キッチン\tホール");
							}
							return Push(dialog_);
						}
						// Choosing option 1 skips the type choice and ends the same way as a
						// finished job selection.
						frmMan.Pop();
						SubForm subForm = apdat_.ExecEvent(EventItem.TYPE_CLERK_DET_SKILL_LATER, clerkData.name_);
						subForm.humanCharaIndex_ = clerkData.id_ + PlayerData.HUMAN_CHARA_INDEX_CLERK;//転職したﾁｬｰｻﾝをｲﾍﾞﾝﾄに反映

						//ｼｪﾌ特性担当可能可能か判定する
						if (!apdat_.CheckAlreadyEvent(EventItem.TYPE_SHEF_MASTER))
						{
							bool res = data.Job.Ch5ShefMaster(clerkData);
							if (res)
							{
								apdat_.ExecEvent(EventItem.TYPE_SHEF_MASTER);
							}
						}
						return true;
					}
				}
			}
			else if (type_ == TYPE_NEW_DISH)
			{//調理人ﾒﾆｭｰ開発
				frame_++;

				// Menu development result in three text pages. A sub form answering 1 pops this
				// form.
				ClerkData clerkData = apdat_.clerkData_[clerkData_index];

				if (subForm_ != null)
				{//特技変化
					if (subForm_.result_ == 1)
					{
						subForm_ = null;
						return frmMan.Pop();
					}
					else
					{
						subForm_ = null;
					}
				}

				if (page_ == 0)
				{//ﾒﾆｭｰ開発成功
					textLay_.Frame();
					// Decide shows the rest of the text, then opens page 1 with frame_ reset. The
					// new menu's name comes from the recipe for the selected menu and its two
					// selected foods.
					if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
					{//決定
						if (textLay_.IsEnd())
						{
							page_ = 1;
							frame_ = 0;
							Recipe recipe = Recipe.GetNewRecipe(PlayerData.menuDev_selectMenu, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]);

							string message = LT("<po=cm>なんと新しく"
								+ "<br><co=0064FF>「<0>」</co><br>"
								+ "の開発を成功しました!", apdat_.menu_[recipe.new_menu_].name_);
							textLay_ = new TextLayout();
							textLay_.SetSize(192, 106);
							textLay_.SetSpeed(2000);
							textLay_.SetColor(SC_WINDOW_BLACK);
							textLay_.SetLineSpace(4);
							textLay_.SetText(message);
						}
						else
						{
							textLay_.Flush();
						}
					}
				}
				else if (page_ == 1)
				{//お客さまに感謝されたｽﾀｯﾌ
					textLay_.Frame();
					// Decide shows the rest of the text, then opens page 2 with a message naming
					// the clerk who developed the dish.
					if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
					{//決定
						if (textLay_.IsEnd())
						{
							page_ = 2;
							frame_ = 0;
							string message = LT("<po=cm>新料理の発見に<0>さんも"
								+ "<br>ご満悦の様です。", PlayerData.menuDev_selectClerk.name_);
							textLay_ = new TextLayout();
							textLay_.SetSize(192, 106);
							textLay_.SetSpeed(2000);
							textLay_.SetColor(SC_WINDOW_BLACK);
							textLay_.SetLineSpace(4);
							textLay_.SetText(message);
						}
						else
						{
							textLay_.Flush();
						}
					}
				}
				else if (page_ == 2)
				{//おめでとう
					textLay_.Frame();
					// On the last page, decide after IsEnd pops.
					if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
					{//決定
						if (textLay_.IsEnd())
						{
							return frmMan.Pop();
						}
						else
						{
							textLay_.Flush();
						}
					}
				}
			}
			else if (type_ == TYPE_NEW_DISH_INFO)
			{//メニュー開発(情報)
				//成功ﾒﾆｭｰ情報をPlayerDataから再取得
				Recipe recipe = Recipe.GetNewRecipe(PlayerData.menuDev_selectMenu, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]);
				// The recipe is looked up again on every frame from the selections stored in
				// PlayerData.
				data.Menu newmenu = apdat_.menu_[recipe.new_menu_];
				frame_++;
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_LEFT) && page_ == 1)
				{//情報から料理
					page_ = 0;
				}
				// Moving to the info page resets frame2_ and loads the graph with the new menu as
				// both of its arguments.
				if (canvas_.CheckKeyRepeat(KairoKey.KEY_RIGHT) && page_ == 0)
				{//料理から情報
					frame2_ = 0;
					page_ = 1;
					//graphﾊﾟﾗﾒｰﾀのｾｯﾄ
					p_data.SetMDevGraphParam(newmenu, newmenu);
				}
				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{//決定
					// Decide puts the study state back to idle and pops through formMan_.
					PlayerData.ChangeStudyState(PlayerData.TYPE_IDLE);
					formMan_.Pop();
				}
			}
			else if (type_ == TYPE_CLERK_LIST)
			{//ｽﾀｯﾌ全体一覧
				frame_++;
				// Staff list view: decide and back both just pop.
				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{
					frmMan.Pop();
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_REFORM)
			{
				// Reform fade, redrawn on every frame. At frame FADE_TIME_V + FADE_TIME_WAIT, the
				// store in slot acting_dataAry[3] takes the root indexes of layouts
				// acting_dataAry[0..2]. The form pops once a second FADE_TIME_V has passed.
				frame_++;
				formMan_.DrawAllForms();
				if (frame_ == FADE_TIME_V + FADE_TIME_WAIT)
				{//店舗の要素差し替え
					ManagePlan m_plan = apdat_.mplan_[mplan_index];
					if (m_plan.acting_dataAry != null)
					{
						Store store = PlayerData.GetInstance().now_store[m_plan.acting_dataAry[3]];
						if (store != null)
						{
							Layout lay1 = apdat_.layout_[m_plan.acting_dataAry[0]];
							Layout lay2 = apdat_.layout_[m_plan.acting_dataAry[1]];
							Layout lay3 = apdat_.layout_[m_plan.acting_dataAry[2]];
							store.root_floor_ = lay1.root_index_;
							store.root_regi_ = lay2.root_index_;
							store.root_wall_ = lay3.root_index_;
						}
						apdat_.frmGame_.SetAllDraw();

					}
				}
				else if (frame_ == FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V)
				{//次のイベントへ
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_STORE_NEWOPEN)
			{//ﾌﾗﾝﾁｬｲｽﾞ開店選択 開店
				// New store open fade. The store is created once, at frame FADE_TIME_V. The game
				// form is fully redrawn on the next frame, and the follow-up forms are queued at
				// FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V + NEWOPEN_WAIT.
				frame_++;
				formMan_.DrawAllForms();
				if (frame_ == FADE_TIME_V)
				{//アニメーション終了時
					ManagePlan m_plan = apdat_.mplan_[mplan_index];

					// This local hides the field of the same name. It picks the first empty slot
					// of 1 and 2: slot 1 filled and slot 2 empty gives 2, both empty gives 1, and
					// both filled leaves 1.
					int nowStore_index = 1;//ﾌﾗﾝﾁｬｲｽﾞ開店の場合
					if (p_data.now_store[2] == null)
					{//1号店の場合
						nowStore_index = 2;
					}
					if (p_data.now_store[1] == null)
					{//本店の場合
						nowStore_index = 1;
					}

					if (Config.PRINT)
					{
						Log.Info("■SubForm.java update2() nowStore_index = " + nowStore_index + ", m_plan.acting_dataAry[0] = " + m_plan.acting_dataAry[0]);
					}
					//前フロアの情報を消す
					if (apdat_.hm.clerks_s[nowStore_index].Size() > 0)
					{
						// Staff lists left from an earlier store in the slot are cleared before
						// the new store is added with the area's extend_num.
						apdat_.hm.clerks_s[nowStore_index].RemoveAllElements();
					}

					p_data.AddNewStore(nowStore_index, m_plan.acting_dataAry[0], apdat_.store_[m_plan.acting_dataAry[0]].extend_num);
					apdat_.ChangeMap(nowStore_index);

					//画面遷移
					apdat_.camera.Update_move();

					p_data.SetTable((Map)apdat_.GetMaps()[nowStore_index]);
					p_data.SetHumanAppearData(apdat_.GetNowStoreIndex());

					p_data.RefreshStoreParam();

				}
				else if (frame_ > FADE_TIME_V && frame_ < FADE_TIME_V + FADE_TIME_WAIT)
				{//開店に切り替え完了した後、暗転が完了するのを待つ
					if (frame_ == FADE_TIME_V + 1)
					{
						apdat_.frmGame_.SetAllDraw();
					}
				}
				else if (frame_ >= FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V)
				{//次のイベントへ
					if (frame_ == FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V + NEWOPEN_WAIT)
					{
						#region 次のイベント
						// This form pops, then each event and each form is queued in this order:
						// the menu-set and staff-manager forms open with argument 1, and each is
						// preceded by its event.
						formMan_.Pop();
						apdat_.ExecEvent(EventItem.TYPE_MENU_OPENSET_FINISH);
						apdat_.Push(new SubForm(TYPE_MENU_SET, 1));
						apdat_.ExecEvent(EventItem.TYPE_MENU_OPENSET);
						apdat_.Push(new SubForm(TYPE_CLERK_MANAGER, 1));
						apdat_.ExecEvent(EventItem.TYPE_MENU_OPENSETTING);
						#endregion
					}
				}
			}
			else if (type_ == TYPE_STORE_MOVE)
			{//ﾌﾗﾝﾁｬｲｽﾞ移動開店選択
				// Store move fade with the same timing as opening. At FADE_TIME_V the store in
				// slot taskOpt_storeNumber_ moves to area acting_dataAry[0], and the map, camera,
				// tables and parameters are rebuilt.
				frame_++;
				formMan_.DrawAllForms();
				if (frame_ == FADE_TIME_V)
				{//アニメーション終了時
					ManagePlan m_plan = apdat_.mplan_[mplan_index];
					int nowStore_index = m_plan.taskOpt_storeNumber_;
					Log.Info("■SubForm.java update2() 引越しの実行 nowStore_index(m_plan.taskOpt_storeNumber_) = " + nowStore_index + ", m_plan.acting_dataAry[0] = " + m_plan.acting_dataAry[0]);
					//前フロアの情報を消す
					p_data.MoveStore(nowStore_index, m_plan.acting_dataAry[0]);
					apdat_.ChangeMap(nowStore_index);

					//画面遷移
					apdat_.camera.Update_move();

					p_data.SetTable((Map)apdat_.GetMaps()[nowStore_index]);
					p_data.SetHumanAppearData(apdat_.GetNowStoreIndex());

					p_data.RefreshStoreParam();
				}
				else if (frame_ > FADE_TIME_V && frame_ < FADE_TIME_V + FADE_TIME_WAIT)
				{//開店に切り替え完了した後、暗転が完了するのを待つ
					if (frame_ == FADE_TIME_V + 1)
					{
						apdat_.frmGame_.SetAllDraw();
					}
				}
				else if (frame_ >= FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V)
				{//次のイベントへ
					if (frame_ == FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V + NEWOPEN_WAIT)
					{
						#region 次のイベント
						// After the wait, this form pops, and the branch entry event, menu set,
						// staff manager and setting events are queued in order.
						formMan_.Pop();
						apdat_.ExecEvent(EventItem.TYPE_MOVE_BRANCH_ENTRY);
						apdat_.Push(new SubForm(TYPE_MENU_SET, 1));
						apdat_.ExecEvent(EventItem.TYPE_MENU_OPENSET);
						apdat_.Push(new SubForm(TYPE_CLERK_MANAGER, 1));
						apdat_.ExecEvent(EventItem.TYPE_MOVE_BRANCH_OPENSETTING);
						#endregion
					}
				}
			}
			else if (type_ == TYPE_STORE_EXTEND)
			{//店舗拡張
				// Store extension fade with the same timing. At FADE_TIME_V the store in slot
				// taskOpt_storeNumber_ is extended and its map rebuilt, and afterwards
				// TYPE_BRANCH_REFORM_REPORT plays.
				frame_++;
				formMan_.DrawAllForms();
				if (frame_ == FADE_TIME_V)
				{//アニメーション終了時
					ManagePlan m_plan = apdat_.mplan_[mplan_index];
					int nowStore_index = m_plan.taskOpt_storeNumber_;
					p_data.ExtendStore(nowStore_index);
					apdat_.ChangeMap(nowStore_index);

					//画面遷移
					apdat_.camera.Update_move();

					p_data.SetTable((Map)apdat_.GetMaps()[nowStore_index]);
					p_data.SetHumanAppearData(apdat_.GetNowStoreIndex());

					p_data.RefreshStoreParam();
				}
				else if (frame_ > FADE_TIME_V && frame_ < FADE_TIME_V + FADE_TIME_WAIT)
				{//開店に切り替え完了した後、暗転が完了するのを待つ
					if (frame_ == FADE_TIME_V + 1)
					{
						apdat_.frmGame_.SetAllDraw();
					}
				}
				else if (frame_ >= FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V)
				{//次のイベントへ
					if (frame_ == FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V + NEWOPEN_WAIT)
					{
						#region 次のイベント
						formMan_.Pop();
						apdat_.ExecEvent(EventItem.TYPE_BRANCH_REFORM_REPORT);
						#endregion
					}
				}
			}
			else if (type_ == TYPE_MEDAL_INFO)
			{//称号ﾒﾀﾞﾙ情報
				// Medal info view: decide and back both just pop.
				frame_++;
				if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
				{
					frmMan.Pop();
				}
				else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
				{
					frmMan.Pop();
				}
			}
			else if (type_ == TYPE_MEDAL_GET)
			{//称号ﾒﾀﾞﾙ獲得
				frame_++;
				// Input is ignored for the first 3 frames. Decide or back from frame 4 onward
				// pops.
				if (frame_ > 3)
				{
					if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(KairoKey.KEY_3)))
					{
						frmMan.Pop();
					}
					else if (apdat_.IsPushSoftLabel(AppData.MENU_RIGHT))
					{
						frmMan.Pop();
					}
				}
			}
            else if(type_ == TYPE_CLERK_JOBOFFER)
            {
            }
            else
            {
                // Any type without a block in this method is handled by Update3.
                // TYPE_CLERK_JOBOFFER matches its own empty block above, so it never reaches
                // Update3.
                Update3();
            }
            // Branches that pop or change state without returning end here. The manager gets true
            // for them.
            return true;
		}
	}
}
