/*
 * Runs one frame of input handling for SubForm, choosing behaviour from type_. Most branches read
 * keys through canvas_, change the shared cursor fields (select_, page_, scrollValue_, frame_) and
 * then close the form with fList.Pop(), push a dialog or child SubForm, or switch forms through
 * formMan_. A row cursor that can pass a visible window is kept in view by adjusting scrollValue_;
 * ScrollControl and ScrollUpdate wrap that same rule for reuse. AddMenu appends {menuId, state}
 * pairs to menus_.
 */
namespace form
{
	
	public partial class SubForm : MyFormBase
	{

		/// <summary>
		/// Each branch of the type_ chain handles one screen. Only the pumpkin and
		/// recipe-dictionary branches return false, when DispEnExplain returns true. Other paths
		/// return true, or the result of Push or Pop.
		/// </summary>
		private bool Update3()
		{
			kairo.unity.form.FormManager fList = kairo.unity.form.FormManager.GetInstance();
			if (type_ == TYPE_PUMPKIN)
			{
				// カボチャ売りきれちゃんの会話中
				frame_++;
				// Element [0] indexes apdat_.food_, and element [1] is a remaining count that is
				// decremented on each purchase.
				int[] sellItemData = (int[])((java.util.Vector)p_data.pumpkin_sellItem).ElementAt(select_);
				data.Food food = apdat_.food_[sellItemData[0]];
				if (DispEnExplain(null, food))
				{
					return false;
				}
				// itemEmpty becomes true as soon as any entry has a count above zero. When every
				// count is zero, the form pops and runs event 72. Because of this, sellCount is at
				// least 1 below and the modulo cannot divide by zero.
				bool itemEmpty = false;
				for (int i = 0; i < ((java.util.Vector)p_data.pumpkin_sellItem).Size(); i++)
				{
					int[] sellItemData2 = (int[])((java.util.Vector)p_data.pumpkin_sellItem).ElementAt(i);
					if (sellItemData2[1] > 0)
					{
						itemEmpty = true;
						break;
					}
				}
				if (!itemEmpty)
				{
					fList.Pop();
					apdat_.ExecEvent(72, null, null);
					return true;
				}
				int sellCount = ((java.util.Vector)p_data.pumpkin_sellItem).Size();
				if (canvas_.CheckKeyRepeat(131072))
				{
					// Adding sellCount before the modulo keeps the result non-negative. For
					// example, with sellCount 5 and select_ 0, up gives (0-1+5)%5 = 4.
					select_ = (select_ - 1 + sellCount) % sellCount;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					select_ = (select_ + 1) % sellCount;
				}
				// Keeps select_ inside a 6-row window. With select_ 7 and scrollValue_ 0, 0+6<=7,
				// so scrollValue_ becomes 2 and rows 2–7 show.
				int showCount = 6;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + showCount <= select_)
				{
					scrollValue_ = select_ - showCount + 1;
				}
				if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
				{
					// 購入 or 取扱わない
					int money = food.price_;
					// Confirming an entry whose count is 0 ends the update with true and buys
					// nothing.
					if (sellItemData[1] == 0)
					{
						// 購入しない
						return true;
					}
					else
					{
						// 購入する
						if (apdat_.save_.lngs[0] < money)
						{
							return base.Push(MakeDialog("資金が足りません"));
						}
						if (food.haveNum_ >= data.Food.HAVE_MAX)
						{
							return base.Push(MakeDialog("それ以上所持できません"));
						}
						// Both funds and HAVE_MAX are checked before anything changes. Only then
						// does it run event 71, subtract the price, call FindFood, decrement the
						// stock and clear sellNew_.
						apdat_.ExecEvent(71, null, null);
						apdat_.SubMoney(money, 4);
						data.Food.FindFood(food);
						sellItemData[1]--;
						food.sellNew_ = false;
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					// 会話を終わる
					fList.Pop();
					// sellNew_ is cleared on all foods before event 173, and new_ is cleared after
					// it.
					formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
					for (int i = 0; i < apdat_.food_.Length; i++)
					{
						apdat_.food_[i].sellNew_ = false;
					}
					apdat_.ExecEvent(173, null, null);
					for (int i = 0; i < apdat_.food_.Length; i++)
					{
						apdat_.food_[i].new_ = false;
					}
				}
			}
			else if (type_ == TYPE_RECIPE_GET)
			{
				// レシピGET
				frame_++;
				if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
				{
					fList.Pop();
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					// 会話を終わる
					fList.Pop();
				}
			}
			else if (type_ == TYPE_RECIPE_DICTIONARY)
			{
				// レシピ図鑑
				frame_++;
				// ary1 must hold at least one recipe, because its size is used both as a modulus
				// and as the range for ElementAt.
				int recipeMax = ((java.util.Vector)ary1).Size();
				if (canvas_.CheckKeyRepeat(65536))
				{
					p_data.subWindow_recipeSelect_ = (p_data.subWindow_recipeSelect_ - 1 + recipeMax) % recipeMax;
				}
				if (canvas_.CheckKeyRepeat(262144))
				{
					p_data.subWindow_recipeSelect_ = (p_data.subWindow_recipeSelect_ + 1) % recipeMax;
				}
				data.Recipe recipe = (data.Recipe)((java.util.Vector)ary1).ElementAt(p_data.subWindow_recipeSelect_);
				data.Menu menu = apdat_.menu_[recipe.new_menu_];
				if (DispEnExplain(menu, null))
				{
					return false;
				}
				if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
				{
					fList.Pop();
					// new_ is cleared only on recipes whose state_ is nonzero. Entries with state_
					// 0 keep their flag.
					for (int i = 0; i < apdat_.recipe_.Length; i++)
					{
						if (apdat_.recipe_[i].state_ == 0)
						{
							continue;
						}
						apdat_.recipe_[i].new_ = false;
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					// 会話を終わる
					fList.Pop();
					for (int i = 0; i < apdat_.recipe_.Length; i++)
					{
						if (apdat_.recipe_[i].state_ == 0)
						{
							continue;
						}
						apdat_.recipe_[i].new_ = false;
					}
				}
			}
			else if (type_ == TYPE_STORE_REPORT)
			{
				// レストランレポート
				frame_++;
				if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
				{
					fList.Pop();
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					// 会話を終わる
					fList.Pop();
				}
			}
			else if (type_ == TYPE_STORE_INFO_TOP)
			{
				// レストラン営業情報TOP
				frame_++;
				// scrollValue_ stores the selected row between frames. It is copied into select_
				// here and written back after the keys are handled.
				select_ = scrollValue_;
				int beforePage = page_;
				int beforeView = select_;
				// There is one page for the overview plus one per store. Page 0 has 4 rows and
				// each store page has 2.
				int pageMax = p_data.nowStoreNum + 1;
				if (canvas_.CheckKeyRepeat(65536))
				{
					page_ = (page_ - 1 + pageMax) % pageMax;
				}
				if (canvas_.CheckKeyRepeat(262144))
				{
					page_ = (page_ + 1) % pageMax;
				}
				int viewSum = 4;
				if (page_ != 0)
				{
					viewSum = 2;
				}
				if (canvas_.CheckKeyRepeat(131072))
				{
					select_ = (select_ - 1 + viewSum) % viewSum;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					select_ = (select_ + 1) % viewSum;
				}
				// Moving from page 0 row 3 to a store page with 2 rows resets the row to 0.
				if (select_ >= viewSum)
				{
					select_ = 0;
					scrollValue_ = 0;
				}
				// This is called only when the page or row changed and the cursor ends on row 0 of
				// a store page. Page n maps to store index n-1.
				if (beforePage != page_ || beforeView != select_)
				{
					if (select_ == 0 && page_ != 0)
					{
						data.Store.SetPopularEvaFromSubForm(page_ - 1);
					}
				}
				scrollValue_ = select_;
				if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
				{
					fList.Pop();
					// Confirming row 1 of store page n switches the map to store n-1 after the
					// pop, then redraws the game form.
					if (select_ == 1 && page_ != 0)
					{
						// 他店舗の状況を見る
						apdat_.ChangeMap(page_ - 1);
						apdat_.frmGame_.SetAllDraw();
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					// 会話を終わる
					fList.Pop();
				}
			}
			else if (type_ == TYPE_GUEST_STOREEVA)
			{
				// お客さまの声
				frame_++;
				if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
				{
					fList.Pop();
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					// 会話を終わる
					fList.Pop();
				}
			}
			else if (type_ == TYPE_CHANGE_NOWSTOREINDEX)
			{
				// 表示する地域を変える
				if (value1_ < p_data.now_store.Length && value1_ >= 0 && value1_ != apdat_.GetNowStoreIndex() && p_data.now_store[value1_] != null)
				{
					// 表示する
					apdat_.ChangeMap(value1_);
					apdat_.frmGame_.SetAllDraw();
				}
				fList.Pop();
			}
			else if (type_ == TYPE_CLERK_ALL)
			{
				// クラーク一覧
				frame_++;
				// page_ cycles through 4 tabs. tabEnd is then reused as the clerk count for
				// wrapping rows, so clerks must be non-empty.
				int tabEnd = 4;
				if (canvas_.CheckKeyRepeat(65536))
				{
					page_ = (page_ - 1 + tabEnd) % tabEnd;
				}
				if (canvas_.CheckKeyRepeat(262144))
				{
					page_ = (page_ + 1) % tabEnd;
				}
				tabEnd = ((java.util.Vector)p_data.clerks).Size();
				if (canvas_.CheckKeyRepeat(131072))
				{
					select_ = (select_ - 1 + tabEnd) % tabEnd;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					select_ = (select_ + 1) % tabEnd;
				}
				// This uses the same window rule as the pumpkin list, with 8 rows.
				int maxView = 8;
				if (scrollValue_ > select_)
				{
					scrollValue_ = select_;
				}
				if (scrollValue_ + maxView <= select_)
				{
					scrollValue_ = select_ - maxView + 1;
				}
				if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
				{
					// 決定
					int idx = ((java.lang.JInteger)((java.util.Vector)p_data.clerks).ElementAt(select_)).IntValue();
					data.ClerkData cd = apdat_.clerkData_[idx];
					SubForm newForm = new SubForm(TYPE_CLERK_INFO_FROM_ALL);
					newForm.clerkData_index = cd.id_;
					return base.Push(newForm);
				}
				if (apdat_.IsPushSoftLabel(2))
				{
					// 会話を終わる
					fList.Pop();
				}
			}
			else if (type_ == TYPE_STORE_POPULAR)
			{
				// 人気調査レポート
				if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
				{
					fList.Pop();
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					// 会話を終わる
					fList.Pop();
				}
			}
			else if (type_ == TYPE_NEWGAME)
			{
				// ニューゲーム
				if (keyboard_ != null)
				{
					// キーボードから帰ってきた
					string result = keyboard_.resultText_;
					if (result != null && java.lang.StringEx.Length(result) > 0)
					{
						int inputId = keyboard_.inputID_;
						switch (inputId)
						{
						case 1:
							// レストラン名
							apdat_.frmTitle_.newGameName_ = result;
							break;
						}
					}
					keyboard_ = null;
				}
				if (canvas_.CheckKeyRepeat(131072))
				{
					// 上
					select_ = (select_ - 1 + 3) % 3;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					// 下
					select_ = (select_ + 1) % 3;
				}
				// 決定に移るタイミング
				if (value1_ % 100 > 0)
				{
					value1_--;
				}
				int clerkNum = NEWGAME_BFORM_STR.Length;
				if (canvas_.CheckKeyRepeat(65536))
				{
					p_data.initMenuSelect_ = (p_data.initMenuSelect_ - 1 + clerkNum) % clerkNum;
					value1_ = p_data.initMenuSelect_ * 200 + 3;
				}
				if (canvas_.CheckKeyRepeat(262144))
				{
					// Adding clerkNum before the modulo does not change the result. It gives the
					// same value as (x+1)%clerkNum.
					p_data.initMenuSelect_ = (p_data.initMenuSelect_ + 1 + clerkNum) % clerkNum;
					value1_ = p_data.initMenuSelect_ * 200 + 100 + 3;
				}
				if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
				{
					// 決定
					if (select_ == 0)
					{
						// レストラン名を変更する
						panel.MainPanel mainPanel = new panel.MainPanel("ﾚｽﾄﾗﾝの名前", apdat_.frmTitle_.newGameName_, 14);
						// Row 0 opens a name panel seeded with the current name, and
						// OnFinishMethod_SetNewGameName receives the result. Confirming row 1 does
						// nothing.
						mainPanel.Show(canvas_, new panel.MainPanel.OnFinishMethod(OnFinishMethod_SetNewGameName));
					}
					else
					{
						if (select_ == 2)
						{
							// レストラン決定
							try
							{
								apdat_.NewGame(apdat_.frmTitle_.selectSave_, apdat_.frmTitle_.newGameName_);
								// ゲーム開始
								formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
							}
							catch (System.Exception exc)
							{
								// On failure, save_ is cleared, the exception is logged when PRINT
								// is set, and an error dialog is pushed while this form stays
								// open.
								apdat_.save_ = null;
								if (kairo.common.cfg.Config.PRINT)
								{
									kairo.unity.util.Log.Info(exc);
								}
								apdat_.save_ = null;
								base.Push(MakeDialog("ゲーム開始に失敗しました"));
							}
						}
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					// result_ is set to -1 before the pop, so cancelling can be told apart from
					// other exits.
					result_ = -1;
					fList.Pop();
				}
			}
			else if (type_ == TYPE_MENUPROVIDE_MAIN)
			{
				frame_++;
				// The sound effect plays when frame_ reaches 50. Confirming before the last
				// animation frame jumps to that frame, and plays the sound first if frame 50 has
				// not been reached, so it plays once.
				if (frame_ == 50)
				{
					apdat_.PlaySe(13);
				}
				if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
				{
					if (frame_ < anime_menuProvide[anime_menuProvide.Length - 1])
					{
						if (frame_ < 50)
						{
							apdat_.PlaySe(13);
						}
						frame_ = anime_menuProvide[anime_menuProvide.Length - 1];
					}
					else
					{
						return fList.Pop();
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					fList.Pop();
				}
			}
			else if (type_ == TYPE_GET_MONEY)
			{
				// お金をもらう
				if (value1_ < 0)
				{
					// お金を支払う
					apdat_.SubMoney(-value1_, 4);
				}
				else
				{
					// お金を付与する
					apdat_.AddMoney(value1_, 4);
					// ポップアップメッセージの表示
					apdat_.AddPopupMessage(13, YEN("円", value1_));
				}
				fList.Pop();
			}
			else if (type_ == TYPE_MENU_EXPLAIN || type_ == TYPE_FOOD_EXPLAIN)
			{
				// 決定 or キャンセルボタンが押された
				if (canvas_.CheckKeyPulse(1048576) || kairo.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))
				{
					// The explain screens close with base.Pop, where the other branches use
					// fList.Pop.
					base.Pop();
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					// 会話を終わる
					base.Pop();
				}
			}
			return true;
		}
		
		/// <summary>
		/// Down is checked only when up was not pressed, so the cursor moves at most one row per
		/// frame. num &lt;= 0 does nothing.
		/// </summary>
		private void ScrollControl(int num, int showMax)
		{
			if (num <= 0)
			{
				return;
			}
			if (canvas_.CheckKeyRepeat(131072))
			{
				select_ = (select_ - 1 + num) % num;
			}
			else
			{
				if (canvas_.CheckKeyRepeat(524288))
				{
					select_ = (select_ + 1) % num;
				}
			}
			ScrollUpdate(num, showMax);
		}
		
		public void ScrollUpdate(int num, int showMax)
		{
			ScrollUpdate(num, showMax, select_);
		}
		
		public void ScrollUpdate(int num, int showMax, int value)
		{
			if (num <= 0)
			{
				return;
			}
			// Scrolls so that value becomes the bottom row. With showMax 4, scrollValue_ 0 and
			// value 5, scrollValue_ becomes 2 and rows 2–5 show.
			if (value >= scrollValue_ + showMax)
			{
				scrollValue_ = value - (showMax - 1);
			}
			// A value above the window moves the top of the window to that value.
			if (value < scrollValue_)
			{
				scrollValue_ = value;
			}
		}
		
		/// <summary>
		/// Each call allocates an array one longer and copies the old entries into it. A null
		/// menus_ is treated as empty.
		/// </summary>
		private void AddMenu(int menuId, int state)
		{
			if (menus_ == null)
			{
				menus_ = new int[0][];
			}
			int[][] newMenus = new int[menus_.Length + 1][];
			if (menus_.Length > 0)
			{
				java.lang.JSystem.Arraycopy(menus_, 0, newMenus, 0, menus_.Length);
			}
			newMenus[newMenus.Length - 1] = new int[]{menuId, state};
			menus_ = newMenus;
		}
	}
}
