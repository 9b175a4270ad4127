/*
 * Builds ranking query URLs, reads soft-label key presses, supplies small clamp and min/max
 * helpers, and stores two kinds of data in a RecordStore: system-wide data (sysSave_) in record 0
 * and per-slot game saves (save_) in later records. LoadSystem rebuilds sysSave_ from defaults and
 * overlays the stored bytes, while SaveSystem trims one string and writes sysSave_ back. NewGame
 * selects a slot, resets every game table, then copies clerk levels, salaries, bonuses and menu
 * parameters from sysSave_.bins into the fresh objects before saving system data. SaveGame
 * serializes each subsystem into its own save_.bins entry, writes save_ to a record chosen by slot
 * and auto flag, records a summary of that save in sysSave_, and reloads the slot after a manual
 * save.
 */
using java.util;
using java.io;
using game;
using data;
using System;
using kairo.unity.io;
using kairo.unity.util;
using kairo.unity.ui;
using kairo.common.cfg;
using java.lang;
namespace main
{
	/// <summary>ゲーム状態を保持するクラス
	/// </summary>
	public partial class AppData
	{
		/// <summary>
		/// Any null argument drops its key entirely; for example m = "5", r = null, p = "x" gives
		/// Config.URL_RANKING + "&amp;ver=100&amp;m=5&amp;p=x", since the integer 100 is
		/// concatenated as text.
		/// </summary>
		public string CgiRankingURL(string m, string r, string p)
		{	// ランキング用
			m = MakeQuery("&m=", m);
			r = MakeQuery("&r=", r);
			p = MakeQuery("&p=", p);
			return Config.URL_RANKING + "&ver=" + 100 + m + r + p;
		}
		
		public static string MakeQuery(string query, string param)
		{
			// Only null suppresses the pair; an empty string still yields the bare key, such as
			// "&m=".
			return param == null ? string.Empty : query + param;
		}
		
		
		/// <summary>
		/// ソフトラベルのキーが押されているかどうか
		/// <para>ボタンを表示している必要はありません。</para>
		/// </summary>
		/// <param name="softlabel"></param>
		/// <returns></returns>
		public bool IsPushSoftLabel(int softlabel)
		{	// ボタンが表示されてなくても、呼べます。
			// Delegates with 0 as the extra key code, so only the label-matching checks in the
			// two-argument overload decide the result apart from whatever a pulse of code 0
			// reports.
			return this.IsPushSoftLabel(softlabel, 0);
		}
		
		
		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, each condition reads as (label matches AND
		/// label code pulsed) OR extra key pulsed, so a pulse of the extra key returns true
		/// whatever text the soft labels currently show.
		/// </summary>
		public bool IsPushSoftLabel(int softlabel, int key)
		{	// ボタンが表示されてなくても、呼べます。
			String l = main.AppData.canvas_.GetSoftLabelL();
			String r = main.AppData.canvas_.GetSoftLabelR();
			// The left label is tested with code 2097152 and the right label with 4194304; the
			// label text must equal softLabels_[softlabel] exactly for those codes to count.
			if (l.Equals(softLabels_[softlabel]) && main.AppData.canvas_.CheckKeyPulse(2097152) || main.AppData.canvas_.CheckKeyPulse(key))
			{
				return true;
			}
			else if (r.Equals(softLabels_[softlabel]) && main.AppData.canvas_.CheckKeyPulse(4194304) || main.AppData.canvas_.CheckKeyPulse(key))
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// The max test runs before the min test, so when min &gt; max the result is min; for
		/// example Clamp(5, 10, 3) first becomes 3 and then 10.
		/// </summary>
		public static int Clamp(int val, int min, int max)
		{
			if (val > max)
			{
				val = max;
			}
			if (val < min)
			{
				val = min;
			}
			return val;
		}
		
		public static float Clamp(float val, float min, float max)
		{
			if (val > max)
			{
				val = max;
			}
			if (val < min)
			{
				val = min;
			}
			return val;
		}
		
		public static long Clamp(long val, long min, long max)
		{
			if (val > max)
			{
				val = max;
			}
			if (val < min)
			{
				val = min;
			}
			return val;
		}
		
		/// <summary>
		/// One-sided bound for int values: returns min when val is below it and val otherwise, with
		/// no upper limit.
		/// </summary>
		public static int ClampMin(int val, int min)
		{
			if (val < min)
			{
				return min;
			}
			return val;
		}
		
		public static int ClampMax(int val, int max)
		{
			if (val > max)
			{
				return max;
			}
			return val;
		}
		
		public static long ClampMin(long val, long min)
		{
			if (val < min)
			{
				return min;
			}
			return val;
		}
		
		public static long ClampMax(long val, long max)
		{
			if (val > max)
			{
				return max;
			}
			return val;
		}
		
		public static int Max(int v1, int v2)
		{
			if (v1 < v2)
			{
				return v2;
			}
			return v1;
		}
		
		public static int Min(int v1, int v2)
		{
			if (v1 < v2)
			{
				return v1;
			}
			return v2;
		}
		
		
		/// <summary>
		/// 永続データ初期化
		/// </summary>
		public void InitSystemSaveData()
		{
			// デフォルト値で初期化
			this.sysSave_ = new Property(defSysSaveP_, defSysSaveI_, defSysSaveL_, defSysSaveS_, defSysSaveB_);
			// Index 14 of the ints array is chosen from the language check, 0 for Japanese and 1
			// for any other language.
			if (Language.Japanese())
			{	//日本語
				this.sysSave_.ints[14] = 0;
			}
			else
			{	// 英語
				this.sysSave_.ints[14] = 1;
			}
			// Index 4 is zeroed here only when Config.MUTE_SE is set and the platform string
			// starts with "ap".
			if (Config.MUTE_SE && platform_.StartsWith("ap"))
			{	// iPhone & マナーモード
				this.sysSave_.ints[4] = 0;
			}
		}
		
		
		/// <summary>
		/// 永続データ読み込み
		/// </summary>
		/// <returns>初プレイならfalse</returns>
		public bool LoadSystem()
		{
			{
				RecordStore record = null;
				try
				{	// セーブ
					// If the store has no records the method returns false before touching
					// sysSave_, so in that case sysSave_ keeps whatever value it had before the
					// call.
					record = RecordStore.OpenRecordStore(0);
					if (record.GetNumRecords() == 0)
					{	// 初プレイ
						return false;
					}
					// Defaults are rebuilt after the read, so sysSave_ starts from the default
					// arrays and Load then applies the stored bytes over them.
					byte[] bytes = RecordStore.ReadRecord(0, 0);
					
					// デフォルト値で初期化
					this.InitSystemSaveData();
					
					// セーブを読み込む
					this.sysSave_.Load(bytes);
				}
				finally
				{
					// There is no catch block, so any exception from opening or reading reaches
					// the caller; the finally block still closes the store.
					if (record != null)
					{
						record.CloseRecordStore();
					}
					record = null;
				}
			}
			this.LogOut("■AppData.cs LoadSystem() Config.MUTE_SE = " + Config.MUTE_SE);
			// Unlike InitSystemSaveData, this step zeroes index 4 whenever MUTE_SE is set, on any
			// platform.
			if (Config.MUTE_SE)
			{	// マナーモード
										sysSave_.ints[4] = 0;
			}
			return true;
		}
		
		
		public void SaveSystem()
		{
			// Keeps only the last 300 characters of strs[10]; for a 350-character string
			// SubstringJ(50) drops the first 50.
			if (StringEx.Length(this.sysSave_.strs[10]) > 300)
			{
				this.sysSave_.strs[10] = this.sysSave_.strs[10].SubstringJ(StringEx.Length(this.sysSave_.strs[10]) - 300);
			}
			{
				RecordStore record = null;
				try
				{	// セーブ
					record = RecordStore.OpenRecordStore(0);
					// Record 0 holds system data, while SaveGame writes game saves to records 1
					// and higher.
					record.WriteRecord(0, this.sysSave_.ToByteArray());
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveSystem() sysSave_.toByteArray().length = " + this.sysSave_.ToByteArray().Length, null);
					}
				}
				catch (Exception e)
				{
					// Exceptions are logged and swallowed, so callers cannot tell whether the
					// write succeeded.
					Log.Info(e);
				}
				finally
				{
					if (record != null)
					{
						record.CloseRecordStore();
					}
					record = null;
				}
			}
		}
		
		
		public void NewGame(int slot, String name)
		{	// プレイ中に新規でプレイを開始した場合と、プレイの途中でロードして新規配置を行います。
			// セーブ処理
			currentSaveSlot_ = slot;
			// The chosen slot is stored both in the static currentSaveSlot_, which SaveGame uses
			// to pick its record, and in sysSave_ index 8, and system data is written before any
			// game state is reset.
			this.sysSave_.ints[8] = slot;
			this.SaveSystem();			this.save_ = new Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);
			this.save_.strs[0] = name;
			this.save_.ints[4] = GameUtil.RateConvert(51, 0, 144, 0, WEEK_SECOND, true);
			// A new array has every event counter at zero; SaveGame later stores this same array
			// in save_.pros[0].
			this.eventNum_ = new int[this.eventData_.Length];
			this.delayEvents_ = new Vector();
			this.NOWSTORE_INDEX = 0;
			this.popupMessages_ = new Vector();
			this.effect_ = new Vector();
			this.effect_subWin_ = new Vector();
			PlayerData player = PlayerData.GetInstance();
			player.NewGame();
			for (int i = 0; i < this.fs_.Length; i++)
			{
				this.fs_[i].NewGame();
			}
			for (int i = 0; i < this.mplan_.Length; i++)
			{
				this.mplan_[i].NewGame();
			}
			for (int i = 0; i < this.menu_.Length; i++)
			{
				this.menu_[i].NewGame();
			}
			for (int i = 0; i < this.clerkData_.Length; i++)
			{
				this.clerkData_[i].NewGame();
			}
			for (int i = 0; i < this.food_.Length; i++)
			{
				this.food_[i].NewGame();
			}
			for (int i = 0; i < this.furnitureSet_.Length; i++)
			{
				this.furnitureSet_[i].NewGame();
			}
			for (int i = 0; i < this.generation_.Length; i++)
			{
				this.generation_[i].NewGame();
			}
			for (int i = 0; i < this.guest_.Length; i++)
			{
				this.guest_[i].NewGame();
			}
			for (int i = 0; i < this.job_.Length; i++)
			{
				this.job_[i].NewGame();
			}
			for (int i = 0; i < this.layout_.Length; i++)
			{
				this.layout_[i].NewGame();
			}
			for (int i = 0; i < this.recipe_.Length; i++)
			{
				this.recipe_[i].NewGame();
			}
			for (int i = 0; i < this.skill_.Length; i++)
			{
				this.skill_[i].NewGame();
			}
			// Camera, HumanManager and player.Setting run only after every data table has been
			// reset, so they see the fresh state.
			this.camera.Init();
			HumanManager.GetInstance().Init();
			player.Setting();
			// bins[0] holds one byte per clerk per job, laid out in rows of job_.Length bytes;
			// with 10 jobs, clerk 2 job 3 reads index 23. Each value is clamped to 0..100, and job
			// 0 is raised to 1 if it reads 0.
			if (this.sysSave_.bins[0].Length > 0)
			{
				for (int i = 0; i < this.clerkData_.Length; i++)
				{
					ClerkData data = this.clerkData_[i];
					for (int j = 0; j < data.job_lv_.Length; j++)
					{
						data.job_lv_[j] = Clamp(this.sysSave_.bins[0][i * this.job_.Length + j], 0, 100);
					}
					if (data.job_lv_[0] == 0)
					{
						data.job_lv_[0] = 1;
					}
				}
			}
			// bins[1] supplies one int per clerk in clerk order; with no catch here, any exception
			// from reading leaves NewGame at this point.
			if (this.sysSave_.bins[1].Length > 0)
			{
				{
					ByteArrayInputStream bin = null;
					try
					{
						bin = new ByteArrayInputStream(this.sysSave_.bins[1]);
						for (int i = 0; i < this.clerkData_.Length; i++)
						{
							ClerkData data = this.clerkData_[i];
							data.salary_ = StreamUtil.ReadInt(bin);
						}

					}
					finally
					{
						if (bin != null)
						{
							bin.Close();
						}
						bin = null;
					}
				}
			}
			// bins[2] supplies four shorts per clerk, read in clerk order into bonus_up.
			if (this.sysSave_.bins[2].Length > 0)
			{
				{
					ByteArrayInputStream bin = null;
					try
					{
						bin = new ByteArrayInputStream(this.sysSave_.bins[2]);
						for (int i = 0; i < this.clerkData_.Length; i++)
						{
							ClerkData data = this.clerkData_[i];
							// Bonus
							for (int j = 0; j < 4; j++)
							{
								data.bonus_up[j] = StreamUtil.ReadShort(bin);
							}
						}

					}
					finally
					{
						if (bin != null)
						{
							bin.Close();
						}
						bin = null;
					}
				}
			}
			// bins[3] supplies, for each menu in order, two ints followed by one short per
			// v_param_ entry; SetMenuParam then applies the values that were read.
			if (this.sysSave_.bins[3].Length > 0)
			{
				{
					ByteArrayInputStream bin = null;
					try
					{
						bin = new ByteArrayInputStream(this.sysSave_.bins[3]);
						if (Config.PRINT)
						{
							Log.Info("■AppData.java newGame() sysSave_.bins[AppData.SYSSAVEB_MENU_PARAM].length = " + this.sysSave_.bins[3].Length, null);
						}
						for (int i = 0; i < this.menu_.Length; i++)
						{
							Menu menu = this.menu_[i];
							menu.menu_taste_ = StreamUtil.ReadInt(bin);
							menu.menu_charm_ = StreamUtil.ReadInt(bin);
							for (int j = 0; j < menu.v_param_.Length; j++)
							{
								menu.v_param_[j] = StreamUtil.ReadShort(bin);
							}
							menu.SetMenuParam();
						}
					}
					catch (Exception e)
					{
						// An exception ends the loop, so any menus not yet reached keep the values
						// their NewGame call gave them.
						Log.Info(e);
					}
					finally
					{
						if (bin != null)
						{
							bin.Close();
						}
						bin = null;
					}
				}
			}
			// Derived clerk data is recomputed only after levels, salaries and bonuses have all
			// been applied, and only when bins[0] carried levels.
			if (this.sysSave_.bins[0].Length > 0)
			{
				for (int i = 0; i < this.clerkData_.Length; i++)
				{
					ClerkData cd = this.clerkData_[i];
					cd.SetClerkJobData();
					cd.SetJob(cd.job_id_);
					cd.SetDispValue();
				}
			}
			try
			{
				this.SaveSystem();
			}
			catch (Exception e)
			{
				Log.Info(e);
			}
			// A final save of system data is followed by recomputing store parameters from the
			// freshly set up player.
			PlayerData.GetInstance().RefreshStoreParam();
			IApplication app = IApplication.GetCurrentApp();
			// If the app's width or height is 480 or less, index 12 is forced to 1, and the linear
			// filter is switched on exactly when that value is 1.
			if (app.GetWidth() <= 480 || app.GetHeight() <= 480)
			{
				this.save_.ints[12] = 1;
			}
			canvas_.SetLinearFilterEnable(this.save_.ints[12] == 1);
		}
		
		
		public void SaveGame()
		{
			// A call without arguments counts as a manual save, which also reloads the slot
			// afterwards.
			this.SaveGame(false);
		}
		
		
		/// <param name="auto">自動保存かどうか</param>
		public void SaveGame(bool auto)
		{
			// saveLine_ advances as each step starts, so after an exception its value shows how
			// far saving got; for example, 20 means the map loop had been reached.
			this.saveLine_ = 0;
			{
				RecordStore record = null;
				ByteArrayOutputStream bout = null;
				if (Config.PRINT && this.save_ == null)
				{
					Log.Info("■AppData.java saveGame() save_ == null", null);
				}
				try
				{
					// The flag at index 15 is set before save_ is turned into bytes, so the
					// written record includes it.
					this.save_.ints[0x0F] = 1;
					this.saveLine_ = 0;
					this.save_.pros[0].ints = this.eventNum_;
					this.saveLine_ = 1;
					bout = new ByteArrayOutputStream();
					// Delayed events are written as a count followed by each event's own bytes;
					// the count is written first so the events can be read back in order.
					StreamUtil.WriteInt(bout, this.delayEvents_.Size());
					for (int i = 0; i < this.delayEvents_.Size(); ++i)
					{
						this.saveLine_ = 2;
						DelayEvent d = (DelayEvent)this.delayEvents_.ElementAt(i);
						this.saveLine_ = 3;
						d.Serialize(bout);
					}
					this.save_.bins[18] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() 遅延イベント_size = " + this.save_.bins[18].Length, null);
					}
					bout.Close();
					this.saveLine_ = 4;
					bout = new ByteArrayOutputStream();
					// From here on, each subsystem gets a fresh stream, and the order of its
					// Serialize calls fixes the byte layout stored in its bins slot.
					PlayerData.GetInstance().Serialize(bout);
					this.save_.bins[0] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() プレイヤーデータ_size = " + this.save_.bins[0].Length, null);
					}
					bout.Close();
					this.saveLine_ = 5;
					bout = new ByteArrayOutputStream();
					for (int i = 0; i < this.clerkData_.Length; i++)
					{
						this.clerkData_[i].Serialize(bout);
					}
					this.save_.bins[1] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() 店員データ_size = " + this.save_.bins[1].Length, null);
					}
					bout.Close();
					this.saveLine_ = 6;
					bout = new ByteArrayOutputStream();
					for (int i = 0; i < this.store_.Length; i++)
					{
						this.store_[i].Serialize(bout);
					}
					this.save_.bins[2] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() ストアデータ_size = " + this.save_.bins[2].Length, null);
					}
					bout.Close();
					this.saveLine_ = 7;
					bout = new ByteArrayOutputStream();
					for (int i = 0; i < this.furnitureSet_.Length; i++)
					{
						this.furnitureSet_[i].Serialize(bout);
					}
					this.save_.bins[3] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() テーブルデータ_size = " + this.save_.bins[3].Length, null);
					}
					bout.Close();
					this.saveLine_ = 8;
					bout = new ByteArrayOutputStream();
					for (int i = 0; i < this.layout_.Length; i++)
					{
						this.layout_[i].Serialize(bout);
					}
					this.save_.bins[4] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() レイアウトデータ_size = " + this.save_.bins[4].Length, null);
					}
					bout.Close();
					this.saveLine_ = 9;
					bout = new ByteArrayOutputStream();
					for (int i = 0; i < this.menu_.Length; i++)
					{
						this.menu_[i].Serialize(bout);
					}
					this.save_.bins[5] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() メニューデータ_size = " + this.save_.bins[5].Length, null);
					}
					bout.Close();
					this.saveLine_ = 10;
					bout = new ByteArrayOutputStream();
					for (int i = 0; i < this.recipe_.Length; i++)
					{
						this.recipe_[i].Serialize(bout);
					}
					this.save_.bins[6] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() レシピデータ_size = " + this.save_.bins[6].Length, null);
					}
					bout.Close();
					this.saveLine_ = 11;
					bout = new ByteArrayOutputStream();
					for (int i = 0; i < this.food_.Length; i++)
					{
						this.food_[i].Serialize(bout);
					}
					this.save_.bins[7] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() 食材データ_size = " + this.save_.bins[7].Length, null);
					}
					bout.Close();
					this.saveLine_ = 12;
					bout = new ByteArrayOutputStream();
					for (int i = 0; i < this.job_.Length; i++)
					{
						this.job_[i].Serialize(bout);
					}
					this.save_.bins[8] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() 職業データ_size = " + this.save_.bins[8].Length, null);
					}
					bout.Close();
					this.saveLine_ = 13;
					bout = new ByteArrayOutputStream();
					for (int i = 0; i < this.mplan_.Length; i++)
					{
						this.mplan_[i].Serialize(bout);
					}
					this.save_.bins[9] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() ﾘｰﾀﾞｰ指示データ_size = " + this.save_.bins[9].Length, null);
					}
					bout.Close();
					this.saveLine_ = 14;
					bout = new ByteArrayOutputStream();
					for (int i = 0; i < this.guest_.Length; i++)
					{
						this.guest_[i].Serialize(bout);
					}
					this.save_.bins[10] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() ゲストデータ_size = " + this.save_.bins[10].Length, null);
					}
					bout.Close();
					this.saveLine_ = 15;
					bout = new ByteArrayOutputStream();
					for (int i = 0; i < this.generation_.Length; i++)
					{
						this.generation_[i].Serialize(bout);
					}
					this.save_.bins[11] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() 世代データ_size = " + this.save_.bins[11].Length, null);
					}
					bout.Close();
					this.saveLine_ = 16;
					bout = new ByteArrayOutputStream();
					for (int i = 0; i < this.fs_.Length; i++)
					{
						this.fs_[i].Serialize(bout);
					}
					this.save_.bins[12] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() 食材探索データ_size = " + this.save_.bins[12].Length, null);
					}
					bout.Close();
					this.saveLine_ = 17;
					bout = new ByteArrayOutputStream();
					this.camera.Serialize(bout);
					this.save_.bins[13] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() カメラ_size = " + this.save_.bins[13].Length, null);
					}
					bout.Close();
					this.saveLine_ = 18;
					bout = new ByteArrayOutputStream();
					this.hm.Serialize(bout);
					this.save_.bins[14] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() HManager_size = " + this.save_.bins[14].Length, null);
					}
					bout.Close();
					this.saveLine_ = 19;
					bout = new ByteArrayOutputStream();
					PlayerData gdata = PlayerData.GetInstance();
					for (int i = 0; i < maps_.Length; i++)
					{
						this.saveLine_ = 20;
						
						// Each map entry starts with its store index, or -1 when the map is null;
						// the map body follows only when both the map and gdata.now_store[i] are
						// non-null.
						if (maps_[i] == null)
						{
							StreamUtil.WriteInt(bout, -1);
						}
						else
						{
							StreamUtil.WriteInt(bout, maps_[i].nowStoreIndex);
						}
						if (gdata.now_store[i] == null)
						{
							continue;
						}
						if (maps_[i] == null)
						{
							continue;
						}
						maps_[i].Serialize(bout);
					}
					this.save_.bins[15] = bout.ToByteArray();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() マップ_size = " + this.save_.bins[15].Length, null);
					}
					bout.Close();
					this.saveLine_ = 21;
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() save_.toByteArray().length = " + this.save_.ToByteArray().Length, null);
					}
					// 書き込み
					record = RecordStore.OpenRecordStore(0);
					// Manual saves go to record 1 + slot and auto saves to 3 + slot; for slot 1
					// that means record 2 or record 4, leaving record 0 for system data.
					record.WriteRecord((auto ? 3 : 1) + AppData.currentSaveSlot_, this.save_.ToByteArray());
					// セーブ済の情報を書き込む
					this.saveLine_ = 31;
					// Packs three save values into one int as a*10000 + b*100 + c; for example 3,
					// 12, 5 becomes 31205. Manual saves use base index 6 and auto saves use base
					// 11.
					this.sysSave_.ints[(auto ? 11 : 6) + AppData.currentSaveSlot_] = this.save_.ints[1] * 100 * 100 + this.save_.ints[2] * 100 + this.save_.ints[3];
					// The long at lngs[0] and the player name from strs[0] are copied as text into
					// the system strings, at bases 4 and 2 for manual saves and 8 and 6 for auto
					// saves.
					this.sysSave_.strs[(auto ? 8 : 4) + AppData.currentSaveSlot_] = JString.ValueOf(this.save_.lngs[0]);
					this.sysSave_.strs[(auto ? 6 : 2) + AppData.currentSaveSlot_] = this.save_.strs[0];
					this.saveLine_ = 32;
					if (GameDefines.ISSaveOut)
					{
						MonkeyData.SaveDataToAndroidExternDir(this.save_.ToByteArray());
					}
					
					// System data is written after the game record, so the summary stored in
					// sysSave_ describes a save that has already been written.
					this.SaveSystem();
					if (Config.PRINT)
					{
						Log.Info("■AppData.java saveGame() currentSaveSlot_ = " + AppData.currentSaveSlot_ + ", sysSave_.ints[SYSSAVEI_SAVE1_DATE+currentSaveSlot_] = " + this.sysSave_.ints[SYSSAVEI_SAVE1_DATE + AppData.currentSaveSlot_], null);
					}
					
					if (Config.PRINT)
					{
						int size = this.save_.ToByteArray().Length;
						// Prints the size as whole kilobytes plus a two-digit fraction; for
						// example 1536 bytes gives 1536/1024 = 1 and 512*100/1024 = 50, printed as
						// "1.50kb".
						Log.Info("save:" + size + "byte (" + (size / 0x400) + "." + ((size % 0x400) * 100 / 0x400) + "kb)", null);
					}
				}
				finally
				{
					if (bout != null)
					{
						bout.Close();
					}
					bout = null;
					
					if (record != null)
					{
						record.CloseRecordStore();
					}
					record = null;
				}
			}
			
			// Only manual saves reload the slot from storage; auto saves leave the in-memory state
			// as it is.
			if (!auto) this.LoadGame(AppData.currentSaveSlot_);
		}
		
		
		public void LoadGame(int slot)
		{
			// Delegates with false as the second argument.
			this.LoadGame(slot, false);
		}
	}
	
}
