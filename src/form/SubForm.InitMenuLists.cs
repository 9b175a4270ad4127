/**
 * ゲーム内で普通にウィンドウが開かれているときの画面制御クラスです。
 */
using form;
using java.lang;
using kairo.unity.form;
using main;
using BitUtil = kairo.unity.util.BitUtil;
using graphics = kairo.unity.ui.Graphics;
using vector = java.util.Vector;
using System;

namespace form {
	public partial class SubForm:MyFormBase {
		/// <summary>
		/// この関数は、フォーム作成時にフォームごとに
		/// 変化する初期化を行う場合に使用する。
		/// </summary>
		public override bool Init() {
			// err_method is set before the base initialization so it already names this method
			// while every later step runs.
			this.err_method = "init()";
			base.Init();
			// p_data is fetched before the type branches because most of them read or change
			// player data through it.
			this.p_data = data.PlayerData.GetInstance();

			this.canvas_.DecideKeyState();

			// These two fields are reset on every call, whatever type_ is, so their values from an
			// earlier run of this form don't carry over.
			this.jingle_ = -1;
			this.frame_ = 0;

			// softLabels_ holds one row per form type, and each row has two indices into
			// AppData.softLabels_. type_ must be a valid row. For example, a row {2, 5} sets the
			// labels to entries 2 and 5.
			int ss1 = softLabels_[this.type_][0];
			int ss2 = softLabels_[this.type_][1];
			base.SetSoftLabel(main.AppData.softLabels_[ss1], main.AppData.softLabels_[ss2]);

			// Only the main menu clears menus_ before calling AddMenu. Entry 2 is added only when
			// CheckAlreadyEvent(125) is true or DEBUG_MENU_OPEN is set, and the entries after it
			// keep their order either way.
			if (this.type_ == SubForm.TYPE_MAIN_MENU) {
				this.menus_ = null;
				this.AddMenu(0, 1);
				this.AddMenu(1, 1);
				if(apdat_.CheckAlreadyEvent(125) || data.PlayerData.DEBUG_MENU_OPEN)
					this.AddMenu(2, 1);
				this.AddMenu(3, 1);
				this.AddMenu(4, 1);
				this.AddMenu(5, 1);
			} else if (this.type_ == SubForm.TYPE_MENU_MENU)
			{
				// Entry 6 follows the same gate as the main menu's entry 2, using event 198.
				if(apdat_.CheckAlreadyEvent(198) || data.PlayerData.DEBUG_MENU_OPEN)
					this.AddMenu(6, 1);
				this.AddMenu(7, 1);
			}
			else if (this.type_ == SubForm.TYPE_CLERK_MENU) {
				// The staff popup had no rows: the three kinds its Update handles.
				this.AddMenu(3, 1);
				this.AddMenu(1, 1);
				this.AddMenu(18, 1);
			}
			else if (this.type_ == SubForm.TYPE_INFO_MENU) {
				this.AddMenu(8, 1);
				this.AddMenu(9, 1);
				this.AddMenu(10, 1);
				this.AddMenu(11, 1);
				this.AddMenu(12, 1);
			}
			else if (this.type_ == SubForm.TYPE_SYSTEM_MENU) {
				this.AddMenu(13, 1);
				this.AddMenu(14, 1);
				this.AddMenu(15, 1);
				this.AddMenu(16, 1);
				this.AddMenu(17, 1);
			}
			else if (this.type_ == SubForm.TYPE_MANUAL) {
				// The manual page's text box depends on language. Japanese uses 146x124 with line
				// spacing 6; other languages use a wider 186x124 box with spacing 8 and font size
				// 10. page_ must be a valid index into manualTexts_.
				this.textLay_ = new kairo.unity.ui.TextLayout(false, true);
				if (MyFormBase.Jp()) {
					this.textLay_.SetSize(146f, 124f);
					this.textLay_.SetLineSpace(6);
				}else {
					this.textLay_.SetSize(186f, 124f);
					this.textLay_.SetLineSpace(8);
					this.textLay_.SetFontSize(10);
				}
				this.textLay_.SetColor(graphics.GetColorOfRGB(30, 30, 30));
				this.textLay_.SetText(apdat_.manualTexts_[this.page_]);
				this.textLay_.Flush();

				// Init_manual runs after the first page's text is laid out and flushed.
				this.p_data.Init_manual();
			}
			else if (this.type_ == SubForm.TYPE_SAVE) {
				this.InitDialog("ゲームセーブ中", string.Empty);
			}
			else if (this.type_ == SubForm.TYPE_NEWS)
			{
				//何もしない
			}
			else if (this.type_ == SubForm.TYPE_CLEARPOINT) {
				apdat_.PlayBgm(0);
				// The high score is stored in clearPoint_highScore before SetClearPoint is called,
				// so this reading comes first.
				this.clearPoint_highScore = apdat_.GetHighScore();
				this.p_data.SetClearPoint();
			}
			else if (this.type_ == SubForm.TYPE_EVENT) {
				this.p_data.Init_miniChara();
			}
			else if (this.type_ == SubForm.TYPE_CONFIG) {
				// value1_ receives a working copy of save slot 12. The saved value itself is not
				// touched here.
				this.value1_ = apdat_.save_.ints[12];
			}
			else if (this.type_ == SubForm.TYPE_SAVE_MENU) {
				this.AddMenu(19, 1);
				this.AddMenu(20, 1);
				this.AddMenu(21, 1);
			}
			else if (this.type_ == SubForm.TYPE_DIALOG_SYSTEM) {
				// The caller must set value1_ before Init runs, because here it is moved into
				// systemMsg_index.
				this.systemMsg_index = this.value1_;
			}
			else if (this.type_ == SubForm.TYPE_TEST_BUILD)
			{
				// ary1 ends up with one boxed index per furniture set. Three sets give 0, 1, 2.
				this.ary1 = new vector();
				for (int i = 0; i < apdat_.furnitureSet_.Length; i++)
				{
					this.ary1.AddElement(new JInteger(i));
				}
			}else if (this.type_ == SubForm.TYPE_MAPCHANGE) {
				this.page_ = apdat_.GetNowStoreIndex();
			}else if (this.type_ == SubForm.TYPE_GUEST_INFO || this.type_ == SubForm.TYPE_GUEST_INFO_FROM_G) {
				//何もしない
				
			}else if (this.type_ == SubForm.TYPE_CLERK_INFO
					|| this.type_ == SubForm.TYPE_CLERK_INFO_FROM_MAIN
					|| this.type_ == SubForm.TYPE_CLERK_INFO_FROM_ALL
					|| this.type_ == SubForm.TYPE_CLERK_SELECT
					|| this.type_ == SubForm.TYPE_CLERK_JOBOFFER) {
				if(this.type_ == SubForm.TYPE_CLERK_JOBOFFER){
					// mplan_index must already name the plan that opened the job offer. When task_
					// is 8, the list is that plan's single clerk, found by taskOpt_obj_. Otherwise
					// the candidate list is built.
					data.ManagePlan mp = apdat_.mplan_[this.mplan_index];
					this.ary2 = new vector();

					if(mp.task_ == 8){
						data.ClerkData cd = apdat_.clerkData_[mp.taskOpt_obj_];
						this.ary2.AddElement(cd);

						apdat_.ExecEvent(38, cd.name_, null);
					}
					else{
						// ary2 is created empty just before this call. Its size afterwards decides
						// whether the form stays open.
						SetClerkJobOfferList();

						if(this.ary2.Size() == 0){
							// With no candidates, Init returns whatever formMan_.Pop() returns,
							// not true.
							return this.formMan_.Pop();
						}
						
						// Bit 1 of flg_androidAddEvent is turned on when the hint form is pushed,
						// so the hint appears only on the first job offer.
						if(!BitUtil.Check(this.p_data.flg_androidAddEvent, 1)){
							this.p_data.flg_androidAddEvent = BitUtil.On(this.p_data.flg_androidAddEvent, 1);
							SubForm f = MakeTalkForm(-1, "スクロールバーを下に移動するとスキルや経験した職業を確認できますよ。", string.Empty);
							this.apdat_.Push(f);
						}
						
						// The candidate count is passed as text. Four candidates give "4".
						apdat_.ExecEvent(31, string.Concat(this.ary2.Size()), null);
					}
				}
				else if(this.type_ == SubForm.TYPE_CLERK_INFO){
					// ary2 lists the clerk's coworkers in the same section of the same store: the
					// hall when jobInfo_ is 1, otherwise the kitchen. Slots holding -1 are
					// skipped. page2_ becomes the selected clerk's position. For example,
					// clerk_hall {5, -1, 9} with cd.id_ 9 gives a two-clerk list and page2_ 1.
					this.ary2 = new vector();
					
					data.ClerkData cd = apdat_.clerkData_[this.clerkData_index];
					if(cd.nowStoreIndex != -1){
						data.Store store = this.p_data.now_store[cd.nowStoreIndex];
						if(cd.jobInfo_ == 1){
							for(int i = 0;i < store.clerk_hall.Length; ++i){
								if(store.clerk_hall[i] == -1)
									continue;
								
								this.ary2.AddElement(apdat_.clerkData_[store.clerk_hall[i]]);
								
								if(store.clerk_hall[i] == cd.id_)
									this.page2_ = this.ary2.IndexOf(apdat_.clerkData_[store.clerk_hall[i]]);
							}
						}else{
							for(int i = 0;i < store.clerk_kitchen.Length; ++i){
								if(store.clerk_kitchen[i] == -1)
									continue;
								
								this.ary2.AddElement(apdat_.clerkData_[store.clerk_kitchen[i]]);
								
								if(store.clerk_kitchen[i] == cd.id_)
									this.page2_ = this.ary2.IndexOf(apdat_.clerkData_[store.clerk_kitchen[i]]);
							}
						}
					}
					else{
						// A clerk with no store is listed among the stocked clerks instead, and
						// page2_ marks their position in that list.
						for(int i = 0;i < this.p_data.clerks_stock.Size(); ++i){
							int cdIdx = ((JInteger)this.p_data.clerks_stock.ElementAt(i)).IntValue();
							this.ary2.AddElement(apdat_.clerkData_[cdIdx]);
							
							if(cdIdx == cd.id_)
								this.page2_ = this.ary2.IndexOf((object)cd);
						}
					}
					
					// The clerk's new_ flag is cleared once their info has been opened.
					cd.new_ = false;
				}
				
				// All five clerk-window types reach this call after their own list setup.
				this.SetClerkWindowData(this.type_);
			}else if (this.type_ == SubForm.TYPE_CLERK_MANAGER){
				
				// Event 133 runs only the first time this screen opens.
				if(!apdat_.CheckAlreadyEvent(133))
				   apdat_.ExecEvent(133, null, null);
				
				this.p_data.ClearCatchClerk();
				
				// clerkM_menu is rebuilt on every open. It gets one {0, i} row for each non-null
				// store, followed by a final {1, 0} row.
				if(this.p_data.clerkM_menu.Size() > 0)
					this.p_data.clerkM_menu.RemoveAllElements();
				
				// The loop runs once more than the store count, and the extra pass adds the
				// closing row. For example, three stores with slot 1 empty give {0,0}, {0,2},
				// {1,0}.
				for(int i = 0; i < this.p_data.now_store.Length+1; ++i){
					if(i == this.p_data.now_store.Length+1 - 1){
						this.p_data.clerkM_menu.AddElement(new int[]{1, 0});
					}else{
						if(this.p_data.now_store[i] == null)
							continue;
						
						this.p_data.clerkM_menu.AddElement(new int[]{0, i});
					}
				}
			}else if (this.type_ == SubForm.TYPE_CLERK_JOBSELECT) {
				data.ClerkData cd = apdat_.clerkData_[this.clerkData_index];
				
				// SetPossibleJobChange is called with the clerk before the jobs are filtered.
				data.Job.SetPossibleJobChange(cd);
				
				this.ary1 = new vector();
				// A job is listed only if its state_ is not 0 and it passes BitUtil.Check on flag_
				// with 2 when value1_ is 0, or with 4 otherwise.
				for(int i = 0; i < apdat_.job_.Length; ++i){
					if(apdat_.job_[i].state_ == 0)
						continue;
					
					if(this.value1_ == 0){
						if(!BitUtil.Check(apdat_.job_[i].flag_, 2))
							continue;
					}else{
						if(!BitUtil.Check(apdat_.job_[i].flag_, 4))
							continue;
					}
					
					this.ary1.AddElement(apdat_.job_[i]);
				}
				
				// page_ points at the clerk's current job. If that job was filtered out, page_
				// keeps its earlier value.
				for (int i = 0; i < this.ary1.Size(); ++i)
				{
					data.Job job = (data.Job)this.ary1.ElementAt(i);
					if (cd.job_.id_ == job.id_)
					{
						this.page_ = i;
						break;
					}
				}
			} else if (this.type_ == SubForm.TYPE_CLERK_SKILL_SELECT) {
				this.ary1 = new vector();
				data.ClerkData ss_cd = apdat_.clerkData_[this.clerkData_index];
				// Each of the 22 categories gives at most one candidate skill. A skill is dropped
				// when its category matches a skill equipped in another slot. The slot being
				// edited, clerk_skillSet_index, is ignored, so skills in its own category stay
				// selectable.
				for(int ss_i = 0;ss_i < 22; ++ss_i){
					int ss_id = ss_cd.GetSkillIdFromCategory(ss_i);
					
					if(ss_id == -1)
						continue;
					
					data.Skill ss_skill = apdat_.skill_[ss_id];
						
					bool ss_ok = true;
					
					for(int ss_j = 0;ss_j < ss_cd.skill_equipId.Length; ++ss_j){
						
						if(ss_j == this.p_data.clerk_skillSet_index)
							continue;
						
						if(ss_cd.skill_equipId[ss_j] == -1)
							continue;
						
						data.Skill ss_skill2 = apdat_.skill_[ss_cd.skill_equipId[ss_j]];
						if(ss_skill.category_ == ss_skill2.category_){
							ss_ok = false;
							break;
						}
					}
					
					if(ss_ok){
						this.ary1.AddElement((object)new JInteger(ss_skill.id_));
					}
				}
				
				// With no candidates, the form pops itself, runs event 46 and returns true, so no
				// text layout is built.
				if(this.ary1.Size() == 0){
					formMan_.Pop();
					apdat_.ExecEvent(46, null, null);
					return true;
				}
				
				this.select_ = 0; 
				
				// The search moves select_ forward once for each entry that doesn't match,
				// wrapping modulo the list size. It stops at the current skill's index, or comes
				// back to 0 after a full pass with no match. For example, a match at index 2 of 4
				// gives 2.
				if(this.p_data.clerk_skillSet_index != -1 && ss_cd.skill_equipId[this.p_data.clerk_skillSet_index] != -1){
					data.Skill ss_skill = apdat_.skill_[ss_cd.skill_equipId[this.p_data.clerk_skillSet_index]];//現在設定されてるスキル
					
					for(int ss_i = 0; ss_i < this.ary1.Size(); ++ss_i){
						int ss_id = ((JInteger)this.ary1.ElementAt(ss_i)).IntValue();
						data.Skill ss_skill2 = apdat_.skill_[ss_id];
						
						if(ss_skill2.id_ == ss_skill.id_){
							break;
						}
						
						this.select_ = (this.select_+1)%this.ary1.Size();
					}
					
					// Six rows are visible. Scrolling keeps select_ inside rows scrollValue_
					// through scrollValue_+5. For example, select_ 8 with scrollValue_ 0 gives
					// scrollValue_ 3.
					int ss_layout_num = 6;
					if (this.scrollValue_ > this.select_)
						this.scrollValue_ = this.select_;
					if (this.scrollValue_ + ss_layout_num <= this.select_)
						this.scrollValue_ = this.select_ - ss_layout_num + 1;
				}
				
				// The explanation box shows the skill under select_, so the text matches the
				// starting row.
				int ss_skillId = ((JInteger)this.ary1.ElementAt(this.select_)).IntValue();
				data.Skill ss_skill3 = apdat_.skill_[ss_skillId];
				this.textLay_ = new kairo.unity.ui.TextLayout();
				this.textLay_.SetSize(201, 41);
				this.textLay_.SetSpeed(3000);
				this.textLay_.SetColor(SC_WINDOW_BLACK);
				this.textLay_.SetLineSpace(4);
				this.textLay_.SetText(ss_skill3.explain_);
				this.textLay_.Flush();
			}else if (this.type_ == SubForm.TYPE_MENU_INFO){
				this.ary1 = new vector();
				data.Menu ss_menu = null;
				// The menu shown is the one in the store slot chosen by menuSet_storeIndex and
				// menuSet_index. MENUSET_TOPINDEX means no menu, and then no graph parameters are
				// set. The same menu is passed as both arguments.
				int ss_menuId = this.p_data.now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index];
				if(ss_menuId != SubForm.MENUSET_TOPINDEX){
					ss_menu = apdat_.menu_[ss_menuId];
				}
				
				if(ss_menu != null){
					this.p_data.SetMDevGraphParam(ss_menu, ss_menu);
				}
			}else if (this.type_ == SubForm.TYPE_MENU_GRAPH) {
				//何もしない
			} else if (this.type_ == SubForm.TYPE_MENU_DEVELOP) {
				bool ss_ok = true;
				
				this.nowStore_index = apdat_.GetNowStoreIndex();
				ss_ok = false;
				
				// This keeps a previously chosen developer only if they still sit in some store's
				// kitchen.
				if(data.PlayerData.menuDev_selectClerk != null){
					ss_ok = false;
					for(int ss_i = 0; ss_i < this.p_data.now_store.Length; ++ss_i){
						if(this.p_data.now_store[ss_i] == null)
							continue;
						
						for(int ss_j = 0; ss_j < this.p_data.now_store[ss_i].clerk_kitchen.Length; ++ss_j){
							if(data.PlayerData.menuDev_selectClerk.id_ == this.p_data.now_store[ss_i].clerk_kitchen[ss_j]){
								ss_ok = true;
								break;
							}
						}
						
						if(ss_ok)
							break;
					}
				}
				
				if(!ss_ok){
					data.PlayerData.menuDev_selectClerk = null;
					int ss_cndx = -1;
					
					// break leaves only the inner loop. A later store with a staffed kitchen
					// therefore replaces an earlier pick, so the result is the first kitchen clerk
					// of the last such store.
					for(int ss_i = 0; ss_i < this.p_data.now_store.Length; ++ss_i){
						if(this.p_data.now_store[ss_i] == null)
							continue;
						
						data.Store ss_store = this.p_data.now_store[ss_i];
						for(int ss_j = 0; ss_j < ss_store.clerk_kitchen.Length; ++ss_j){
							if(ss_store.clerk_kitchen[ss_j] != -1){
								ss_cndx = ss_store.clerk_kitchen[ss_j];
								break;
							}
						}
					}
					
					// With no kitchen clerk anywhere, the form pops itself, runs event 129 and
					// returns true.
					if(ss_cndx == -1){
						this.formMan_.Pop();
						apdat_.ExecEvent(129, null, null);
						return true;
					}
					
					data.PlayerData.menuDev_selectClerk = apdat_.clerkData_[ss_cndx];
				}
				
				if(data.PlayerData.menuDev_selectMenu != null){
					//何もしない
				}else{
					// The default menu is the first one whose state_ is not 0. It stays null if
					// there is none.
					data.Menu ss_selectMenu = null;
					for(int ss_i = 0; ss_i < apdat_.menu_.Length; ++ss_i){
						if(apdat_.menu_[ss_i].state_ == 0)
							continue;
						
						ss_selectMenu = apdat_.menu_[ss_i];
						break;
					}
					
					data.PlayerData.menuDev_selectMenu = ss_selectMenu;
				}
				
				// A food already chosen for slot 0 reserves one unit again, or the slot is cleared
				// when none are left. For example, haveNum_ 2 becomes 1. Only when both slots are
				// empty is the first owned, available food placed in slot 0 and one unit taken.
				if(data.PlayerData.menuDev_selectFood[0] != null){
					if(data.PlayerData.menuDev_selectFood[0].haveNum_ > 0)
						data.PlayerData.menuDev_selectFood[0].haveNum_--;
					else
						data.PlayerData.menuDev_selectFood[0] = null;
				}else if(data.PlayerData.menuDev_selectFood[1] == null){
					
					for(int ss_i = 0; ss_i < apdat_.food_.Length; ++ss_i){
						if(apdat_.food_[ss_i].state_ == 0)
							continue;
						
						if(apdat_.food_[ss_i].haveNum_ <= 0)
							continue;
						
						data.PlayerData.menuDev_selectFood[0] = apdat_.food_[ss_i];
						data.PlayerData.menuDev_selectFood[0].haveNum_--;
						break;
					}
				}
				
				// Slot 1 keeps or drops its food by the same rule as slot 0.
				if(data.PlayerData.menuDev_selectFood[1] != null){
					if(data.PlayerData.menuDev_selectFood[1].haveNum_ > 0)
						data.PlayerData.menuDev_selectFood[1].haveNum_--;
					else
						data.PlayerData.menuDev_selectFood[1] = null;
				}
				
				// The first time, running event 130 also fills slot 1 with the first owned food
				// that differs from slot 0. Food ids are compared with array indices. Nothing is
				// chosen if slot 0 is empty.
				if(!apdat_.CheckAlreadyEvent(130)){
					apdat_.ExecEvent(130, null, null);
					for(int ss_i = 0; ss_i < apdat_.food_.Length; ++ss_i){
						if(apdat_.food_[ss_i].state_ == 0)
							continue;
						
						if(apdat_.food_[ss_i].haveNum_ <= 0)
							continue;
						
						if(data.PlayerData.menuDev_selectFood[0] == null)
							continue;
						
						if(data.PlayerData.menuDev_selectFood[0].id_ == ss_i)
							continue;
						
						data.PlayerData.menuDev_selectFood[1] = apdat_.food_[ss_i];
						data.PlayerData.menuDev_selectFood[1].haveNum_--;
						break;
					}
				}
			} else if (this.type_ == SubForm.TYPE_MENU_DEVELOP_FINISH) {
				this.p_data.Update_subWinTopClerkId();
				data.Menu.CookStart_setValue(data.PlayerData.menuDev_selectMenu, data.PlayerData.develFinsh_menu,
				                             data.PlayerData.menuDev_selectFood[0], data.PlayerData.menuDev_selectFood[1]);
			}else if (this.type_ == SubForm.TYPE_MDEV_MENU_SELECT) {
				// subwin_dispAll is a shared static array. It is reallocated only when it is
				// missing or not six long; the food screens use eight. Otherwise its vectors are
				// cleared and reused.
				if(data.Menu.subwin_dispAll == null || data.Menu.subwin_dispAll.Length != 6){
					data.Menu.subwin_dispAll = new vector[6];
					for(int ss_i = 0; ss_i < data.Menu.subwin_dispAll.Length; ++ss_i){
						data.Menu.subwin_dispAll[ss_i] = new vector();
					}
				}
				
				//全カテゴリ「すべて」をクリア
				for(int ss_i = 0; ss_i < data.Menu.subwin_dispAll.Length; ++ss_i){
					if(data.Menu.subwin_dispAll[ss_i].Size() > 0)
						data.Menu.subwin_dispAll[ss_i].RemoveAllElements();
				}
				
				//カテゴリーごとの一覧設定
				for(int ss_i = 0; ss_i < apdat_.menu_.Length; ++ss_i){
					if(apdat_.menu_[ss_i].state_ == 0)
						continue;
					
					data.Menu.subwin_dispAll[apdat_.menu_[ss_i].category_].AddElement(apdat_.menu_[ss_i]);
				}
				
				//「すべて」設定
				for(int ss_i = 0; ss_i < apdat_.menu_.Length; ++ss_i){
					if(apdat_.menu_[ss_i].state_ == 0)
						continue;
					
					data.Menu.subwin_dispAll[0].AddElement(apdat_.menu_[ss_i]);
				}
				
				//カテゴリ数（アイテムが一つもないカテゴリは除外）
				int ss_categoryNum = 0;
				// Only non-empty categories are kept. subwin_categoryId maps each tab back to its
				// category, and each tab holds the same vector object as in subwin_dispAll. For
				// example, sizes {5, 2, 0, 3, 0, 0} give three tabs with ids {0, 1, 3}.
				for (int ss_i = 0; ss_i < data.Menu.subwin_dispAll.Length; ++ss_i) {
					if (data.Menu.subwin_dispAll [ss_i].Size () > 0)
						ss_categoryNum++;
				}

				data.Menu.subwin_disp = new vector[ss_categoryNum];
				data.Menu.subwin_categoryId = new int[ss_categoryNum];
				int ss_wk = 0;
				for (int ss_i = 0; ss_i < data.Menu.subwin_disp.Length; ++ss_i){
					// ss_wk makes each tab's search start just after the category found for the
					// previous tab.
					for(int ss_j = ss_wk;ss_j < data.Menu.subwin_dispAll.Length;++ss_j){
						if(data.Menu.subwin_dispAll[ss_j].Size() > 0){
							data.Menu.subwin_categoryId[ss_i] = ss_j;
							data.Menu.subwin_disp [ss_i] = data.Menu.subwin_dispAll [ss_j];
							
							ss_wk = ss_j+1;
							break;
						}
					}
				}
				
				//初期位置
				if(data.PlayerData.menuDev_selectMenu != null){
					// Only tab 0 is searched for the chosen menu. The saved scroll from
					// menuDev_scrollValue[1] is limited to the range 0 to size-6, then moved so
					// select_ is visible. For example, size 10 with saved 7 gives 4, and select_ 2
					// then pulls it down to 2.
					int ss_idx = data.Menu.subwin_disp[0].IndexOf(data.PlayerData.menuDev_selectMenu);
					if(ss_idx != -1){
						select_ = ss_idx;
						this.scrollValue_ = this.p_data.menuDev_scrollValue[1];
						int ss_lo = 6;
						if(this.scrollValue_ + ss_lo>=data.Menu.subwin_disp[0].Size())
						{
							this.scrollValue_ = data.Menu.subwin_disp[0].Size()-ss_lo;
						}
						if (this.scrollValue_ < 0){
							this.scrollValue_ = 0;
						}
						if (this.scrollValue_ > select_)
							this.scrollValue_ = select_;
						if (this.scrollValue_ + ss_lo <= select_)
							this.scrollValue_ = select_ - ss_lo + 1;
					}
				}
				
				// This flag is set only after the lists and position are ready.
				this.p_data.flg_seeMenuSelectWindow = true;
			}else if (this.type_ == SubForm.TYPE_MENU_SELECT || this.type_ == SubForm.TYPE_MENUPROVIDE) {
				if(data.Menu.subwin_dispAll == null || data.Menu.subwin_dispAll.Length != 6){
					data.Menu.subwin_dispAll = new vector[6];
					for(int ss_i = 0; ss_i < data.Menu.subwin_dispAll.Length; ++ss_i){
						data.Menu.subwin_dispAll[ss_i] = new vector();
					}
				}
				
				//全カテゴリ「すべて」をクリア
				for(int ss_i = 0; ss_i < data.Menu.subwin_dispAll.Length; ++ss_i){
					if(data.Menu.subwin_dispAll[ss_i].Size() > 0)
						data.Menu.subwin_dispAll[ss_i].RemoveAllElements();
				}
				
				//カテゴリーごとの一覧設定
				for(int ss_i = 0; ss_i < apdat_.menu_.Length; ++ss_i){
					if(apdat_.menu_[ss_i].state_ == 0)
						continue;
					
					// Unlike development, these lists leave out menus whose haveNum_ is 0.
					if(apdat_.menu_[ss_i].haveNum_ == 0)
						continue;
					
					data.Menu.subwin_dispAll[apdat_.menu_[ss_i].category_].AddElement(apdat_.menu_[ss_i]);
				}
				
				//「すべて」設定
				for(int ss_i = 0; ss_i < apdat_.menu_.Length; ++ss_i){
					if(apdat_.menu_[ss_i].state_ == 0)
						continue;
					
					if(apdat_.menu_[ss_i].haveNum_ == 0)
						continue;
					
					data.Menu.subwin_dispAll[0].AddElement(apdat_.menu_[ss_i]);
				}
				
				bool ss_ok2 = false;
				for (int ss_i = 0; ss_i < data.Menu.subwin_dispAll.Length; ++ss_i) {
					if (data.Menu.subwin_dispAll [ss_i].Size () > 0){
						ss_ok2 = true;
						break;
					}
				}
				
				// When every category is empty, the form pops itself. The menu selector runs event
				// 47. The provide screen runs event 192, and also event 191 if that has not run
				// yet.
				if(!ss_ok2){
					formMan_.Pop();
					if(this.type_ == TYPE_MENU_SELECT)
						this.apdat_.ExecEvent(47, null, null);
					else{
						this.apdat_.ExecEvent(192,null, null);
						if(!this.apdat_.CheckAlreadyEvent(191)){
							this.apdat_.ExecEvent(191,null, null);
						}
					}
					
					return true;
				}

				// Here all six categories stay as tabs, empty ones included, with ids equal to
				// their positions. page_ starts on the first non-empty tab.
				data.Menu.subwin_disp = new vector[6];
				data.Menu.subwin_categoryId = new int[6];
				for(int ss_i = 0; ss_i < data.Menu.subwin_disp.Length; ++ss_i){
					data.Menu.subwin_categoryId[ss_i] = ss_i;
					data.Menu.subwin_disp[ss_i] = data.Menu.subwin_dispAll[ss_i];
				}
				
				for (int ss_i = 0; ss_i < data.Menu.subwin_disp.Length; ++ss_i) {
					if (data.Menu.subwin_disp [ss_i].Size () > 0)
					{
						this.page_ = ss_i;
						break;
					}
				}

				if(this.type_ == TYPE_MENUPROVIDE && !apdat_.CheckAlreadyEvent(191)){
					apdat_.ExecEvent(191,null, null);
				}

				this.p_data.flg_seeMenuSelectWindow = true;
			}else if (this.type_ == SubForm.TYPE_MENUSTREN_UP) {
				// The improved menu is created from the menu currently in the chosen set slot, or
				// from null for MENUSET_TOPINDEX, together with the food picked by
				// menuStren_foodId.
				this.p_data.Init_miniChara();
				
				data.Menu ss_oldMenu = null;
				int ss_menuId = this.p_data.now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index];
				if(ss_menuId != SubForm.MENUSET_TOPINDEX){
					ss_oldMenu = apdat_.menu_[ss_menuId];
				}
				
				data.Food ss_food = apdat_.food_[data.Menu.menuStren_foodId];
				data.Menu.CreateFinishMenuStren(ss_oldMenu, data.PlayerData.menu_stren, ss_food);
			}else if (this.type_ == SubForm.TYPE_MDEV_FOOD_SELECT || this.type_ == SubForm.TYPE_MENUSTREN_FOODSELECT) {
				if(data.Menu.subwin_dispAll == null || data.Menu.subwin_dispAll.Length != 8){
					data.Menu.subwin_dispAll = new vector[8];
					for(int ss_i = 0; ss_i < data.Menu.subwin_dispAll.Length; ++ss_i){
						data.Menu.subwin_dispAll[ss_i] = new vector();
					}
				}
				
				//全カテゴリ「すべて」をクリア
				for(int ss_i = 0; ss_i < data.Menu.subwin_dispAll.Length; ++ss_i){
					if(data.Menu.subwin_dispAll[ss_i].Size() > 0)
						data.Menu.subwin_dispAll[ss_i].RemoveAllElements();
				}
				
				//カテゴリーごとの一覧設定
				for(int ss_i = 0; ss_i < apdat_.food_.Length; ++ss_i){
					if(apdat_.food_[ss_i].state_ == 0)
						continue;
					
					if(apdat_.food_[ss_i].haveNum_ <= 0)
						continue;
					
					// Food lists hold boxed indices into food_, not Food objects.
					data.Menu.subwin_dispAll[apdat_.food_[ss_i].category_].AddElement(new JInteger(ss_i));
				}
				
				//すでに選択しているのがあるかどうか
				int ss_start = 0;
				// mdev_index-2 picks food slot 0 or 1. When that slot already holds a food, a -1
				// entry goes first in list 0, ahead of all food indices.
				if(this.type_ == TYPE_MDEV_FOOD_SELECT){
					data.Food ss_food = data.PlayerData.menuDev_selectFood[data.PlayerData.mdev_index-2];
					if(ss_food != null){
						data.Menu.subwin_dispAll[0].AddElement(new JInteger(-1));
					}
				}
				
				//「すべて」設定
				for(int ss_i = 0; ss_i < apdat_.food_.Length; ++ss_i){
					if(apdat_.food_[ss_i].state_ == 0)
						continue;
					
					if(apdat_.food_[ss_i].haveNum_ <= 0)
						continue;
					
					data.Menu.subwin_dispAll[0].AddElement(new JInteger(ss_i));
				}
				
				// ss_start is 0, so this fires only when list 0 is empty. A -1 entry by itself is
				// enough to keep the form open.
				if(data.Menu.subwin_dispAll[0].Size() <= ss_start){
					base.Pop();
					apdat_.ExecEvent(172, null, null);
					return true;
				}
				
				//カテゴリ数（アイテムが一つもないカテゴリは除外）
				int ss_categoryNum = 0;
				for (int ss_i = 0; ss_i < data.Menu.subwin_dispAll.Length; ++ss_i) {
					if (data.Menu.subwin_dispAll [ss_i].Size () > 0)
						ss_categoryNum++;
				}

				data.Menu.subwin_disp = new vector[ss_categoryNum];
				data.Menu.subwin_categoryId = new int[ss_categoryNum];
				int ss_wk = 0;
				for (int ss_i = 0; ss_i < data.Menu.subwin_disp.Length; ++ss_i){
					for(int ss_j = ss_wk;ss_j < data.Menu.subwin_dispAll.Length;++ss_j){
						if(data.Menu.subwin_dispAll[ss_j].Size() > 0){
							data.Menu.subwin_categoryId[ss_i] = ss_j;
							data.Menu.subwin_disp [ss_i] = data.Menu.subwin_dispAll [ss_j];
							
							ss_wk = ss_j+1;
							break;
						}
					}
				}
				
				//初期位置
				if(this.type_ == TYPE_MDEV_FOOD_SELECT){
					data.Food ss_food = data.PlayerData.menuDev_selectFood[data.PlayerData.mdev_index-2];
					if(ss_food != null){
						int ss_idx = data.Menu.subwin_disp[0].IndexOf(new JInteger(ss_food.id_));
						if(ss_idx != -1){
							select_ = ss_idx;
							// Scroll is restored from menuDev_scrollValue[mdev_index], while the
							// menu screen uses entry 1 and the clerk screen entry 0. It is limited
							// the same way as there.
							this.scrollValue_ = this.p_data.menuDev_scrollValue[data.PlayerData.mdev_index];
							int ss_lo = 6;
							if(this.scrollValue_ + ss_lo>=data.Menu.subwin_disp[0].Size())
							{
								this.scrollValue_ = data.Menu.subwin_disp[0].Size()-ss_lo;
							}
							if (this.scrollValue_ < 0){
								this.scrollValue_ = 0;
							}
							if (this.scrollValue_ > select_)
								this.scrollValue_ = select_;
							if (this.scrollValue_ + ss_lo <= select_)
								this.scrollValue_ = select_ - ss_lo + 1;
						}
					}
				}
				
				// Event 186 runs only the first time food is chosen for menu improvement.
				if(this.type_ == TYPE_MENUSTREN_FOODSELECT && !apdat_.CheckAlreadyEvent(186)){
					apdat_.ExecEvent(186, null, null);
				}
				
				this.p_data.flg_seeMenuSelectWindow = true;
			}else if (this.type_ == SubForm.TYPE_MDEV_CLERK_SELECT) {
				// One tab lists the id of every staffed kitchen slot across all stores, in store
				// order.
				data.Menu.subwin_disp = new vector[1];
				data.Menu.subwin_disp[0] = new vector();
				for(int ss_i = 0; ss_i < this.p_data.now_store.Length; ++ss_i){
					if(this.p_data.now_store[ss_i] == null)
						continue;
					
					for(int ss_j = 0; ss_j < this.p_data.now_store[ss_i].clerk_kitchen.Length; ++ss_j){
						if(this.p_data.now_store[ss_i].clerk_kitchen[ss_j] != -1){
							data.Menu.subwin_disp[0].AddElement(new JInteger(this.p_data.now_store[ss_i].clerk_kitchen[ss_j]));
						}
					}
				}
				
				//初期位置指定
				if(data.PlayerData.menuDev_selectClerk != null){
					int ss_idx = data.Menu.subwin_disp[0].IndexOf(new JInteger(data.PlayerData.menuDev_selectClerk.id_));
					if(ss_idx != -1){
						select_ = ss_idx;
						this.scrollValue_ = this.p_data.menuDev_scrollValue[0];
						int ss_lo = 6;
						if(this.scrollValue_ + ss_lo>=data.Menu.subwin_disp[0].Size())
						{
							this.scrollValue_ = data.Menu.subwin_disp[0].Size()-ss_lo;
						}
						if (this.scrollValue_ < 0){
							this.scrollValue_ = 0;
						}
						if (this.scrollValue_ > select_)
							this.scrollValue_ = select_;
						if (this.scrollValue_ + ss_lo <= select_)
							this.scrollValue_ = select_ - ss_lo + 1;
					}
				}
			}else if (this.type_ == SubForm.TYPE_MENU_SET || this.type_ == SubForm.TYPE_GUESTOLDER_MENUSELECT) {
				if(this.type_ == SubForm.TYPE_MENU_SET){
					// Both types start on MENUSET_TOPINDEX. The store index comes from the current
					// store, or from the store number of the plan given by guest_task.
					data.Menu.menuSet_index = SubForm.MENUSET_TOPINDEX;//最初は「おすすめメニュー」になっている
					data.Menu.menuSet_storeIndex = this.apdat_.GetNowStoreIndex();
				}else if(this.type_ == SubForm.TYPE_GUESTOLDER_MENUSELECT){
					data.Menu.menuSet_index = SubForm.MENUSET_TOPINDEX;//最初は「おすすめメニュー」になっている
					data.ManagePlan mp = this.apdat_.mplan_[this.p_data.guest_task];
					data.Menu.menuSet_storeIndex = mp.taskOpt_storeNumber_;
				}
			}else if (this.type_ == SubForm.TYPE_LEADER_STUDY) {
				// This form always pops itself first. It then either reports through event 48 or
				// pushes a LEADER_STUDY2 form for one store.
				if(this.p_data.nowStoreNum == 1){
					formMan_.Pop();
					if(this.p_data.now_store[0].acting_leaderInstructId_ != -1){
						data.ManagePlan mp = apdat_.mplan_[this.p_data.now_store[0].acting_leaderInstructId_];
						// With one store that already has an instruction, the event text is
						// select_+1, a tab and the plan name. For example, select_ 0 with plan
						// name X gives "1\tX".
						apdat_.ExecEvent(48, string.Concat(this.select_+1, "\t", mp.name_), null);
					}else{
						SubForm f = new SubForm(SubForm.TYPE_LEADER_STUDY2);
						f.nowStore_index = 0;
						return base.Push(f);
					}
				}else{
					formMan_.Pop();
					// With several stores, the first non-null store with no acting instruction
					// gets the study form. If every store has one, event 68 runs.
					for(int ss_i = 0; ss_i < this.p_data.now_store.Length; ++ss_i){
						if(this.p_data.now_store[ss_i] == null)
							continue;
						
						if(this.p_data.now_store[ss_i].acting_leaderInstructId_ != -1)
							continue;
						
						SubForm f = new SubForm(SubForm.TYPE_LEADER_STUDY2);
						f.nowStore_index = ss_i;
						return base.Push(f);
					}
					
					apdat_.ExecEvent(68, null, null);
					return true;
				}
			}else{
				// Types not handled above are set up by Init2, and its result becomes this
				// method's result.
				return this.Init2();
			}
			// Every branch that doesn't return early reports success.
			return true;
		}
	}
}
