using System;
using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.util;

namespace form
{
	/// <summary>
	/// The title: the two save slots with the summary the system save keeps. A slot with data
	/// opens the save menu (SubForm 20: 続きから / 最初から / 削除する); an empty slot opens
	/// the new-game screen (SubForm 88).
	/// </summary>
	public class TitleForm : MyFormBase
	{
		public const int FORM_ID = 1;
		public const int SLOT_NUM = 2;
		/// <summary>System-save places of a slot's summary (plus the slot).</summary>
		private const int SYSSAVEI_DATE = 6;
		private const int SYSSAVEI_AUTO_DATE = 11;
		private const int SYSSAVES_NAME = 2;
		private const int SYSSAVES_MONEY = 4;
		/// <summary>Record of a slot's manual save (plus the slot) and of its autosave.</summary>
		private const int RECORD_SAVE = 1;
		private const int RECORD_AUTOSAVE = 3;
		public const string DEFAULT_NAME = "わたしの店";

		/// <summary>The slot chosen for continue or a new game.</summary>
		public int selectSave_;
		/// <summary>The restaurant name of the new game.</summary>
		public string newGameName_ = DEFAULT_NAME;

		private int select_;
		/// <summary>The open save menu, read when it has closed.</summary>
		private SubForm saveMenu_;

		public TitleForm() : base(FORM_ID)
		{
		}

		public override bool Init()
		{
			saveMenu_ = null;
			SetSoftLabel("", "");
			apdat_.PlayBgm(0);
			return true;
		}

		/// <summary>True when the slot holds a save.</summary>
		public bool HasData(int slot)
		{
			return apdat_.sysSave_.ints[SYSSAVEI_DATE + slot] != -1;
		}

		public override bool Update()
		{
			if (saveMenu_ != null)
			{
				if (formMan_.Contains(saveMenu_))
				{
					return true;
				}
				int result = saveMenu_.result_;
				saveMenu_ = null;
				return SaveMenuResult(result);
			}
			if (canvas_.CheckKeyRepeat(KairoKey.KEY_UP))
			{
				select_ = (select_ - 1 + SLOT_NUM) % SLOT_NUM;
			}
			if (canvas_.CheckKeyRepeat(KairoKey.KEY_DOWN))
			{
				select_ = (select_ + 1) % SLOT_NUM;
			}
			if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE))
			{
				selectSave_ = select_;
				if (HasData(select_))
				{
					saveMenu_ = new SubForm(SubForm.TYPE_SAVE_MENU);
					return Push(saveMenu_);
				}
				return NewGame();
			}
			return true;
		}

		/// <summary>What the save menu chose: 0 continue, 1 start again (confirmed), 2 delete (confirmed).</summary>
		private bool SaveMenuResult(int result)
		{
			if (result == 0)
			{
				try
				{
					apdat_.LoadGame(selectSave_);
				}
				catch (Exception e)
				{
					Log.Info(e);
					return Push(SubForm.MakeDialog("ロードに失敗しました"));
				}
				return formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
			}
			if (result == 1)
			{
				return NewGame();
			}
			if (result == 2)
			{
				DeleteSlot(selectSave_);
			}
			return true;
		}

		private bool NewGame()
		{
			if (newGameName_ == null || newGameName_.Length == 0)
			{
				newGameName_ = DEFAULT_NAME;
			}
			return Push(new SubForm(SubForm.TYPE_NEWGAME));
		}

		/// <summary>Empties the slot: its records and its summary in the system save.</summary>
		public void DeleteSlot(int slot)
		{
			RecordStore record = null;
			try
			{
				record = RecordStore.OpenRecordStore(0);
				record.DeleteRecord(RECORD_SAVE + slot);
				if (apdat_.sysSave_.ints[SYSSAVEI_AUTO_DATE + slot] != -1)
				{
					record.DeleteRecord(RECORD_AUTOSAVE + slot);
				}
			}
			catch (Exception e)
			{
				Log.Info(e);
			}
			finally
			{
				if (record != null)
				{
					record.CloseRecordStore();
				}
			}
			apdat_.sysSave_.ints[SYSSAVEI_DATE + slot] = main.AppData.defSysSaveI_[SYSSAVEI_DATE + slot];
			apdat_.sysSave_.ints[SYSSAVEI_AUTO_DATE + slot] = main.AppData.defSysSaveI_[SYSSAVEI_AUTO_DATE + slot];
			apdat_.sysSave_.strs[SYSSAVES_NAME + slot] = main.AppData.defSysSaveS_[SYSSAVES_NAME + slot];
			apdat_.sysSave_.strs[SYSSAVES_MONEY + slot] = main.AppData.defSysSaveS_[SYSSAVES_MONEY + slot];
			apdat_.SaveSystem();
		}

		/// <summary>The summary lines of a slot: name, money, date; or 記録がありません.</summary>
		public string[] GetSlotSummary(int slot)
		{
			if (!HasData(slot))
			{
				return new string[] { LT("記録がありません") };
			}
			int date = apdat_.sysSave_.ints[SYSSAVEI_DATE + slot];
			long money = 0;
			long.TryParse(apdat_.sysSave_.strs[SYSSAVES_MONEY + slot], out money);
			string name = apdat_.sysSave_.strs[SYSSAVES_NAME + slot];
			string when = LT("<0>年目 <1>月 <2>週", (date / 10000 + 1) + "\t" + (date / 100 % 100 + 1) + "\t" + (date % 100 + 1));
			return new string[] { name, YEN("円", money), when };
		}

		public override void Draw(Graphics g)
		{
			g.SetOrigin(0, 0);
			g.SetColor(Graphics.GetColorOfRGB(255, 235, 190));
			g.FillRect(0, 0, FW, 240);
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(LT("セーブデータを選んでください"), FW / 2, 20, Graphics.HCENTER);
			for (int slot = 0; slot < SLOT_NUM; slot++)
			{
				int y = 50 + slot * 90;
				if (slot == select_)
				{
					g.SetColor(Graphics.GetColorOfRGB(159, 189, 255));
					g.FillRect(16, y - 4, FW - 32, 80);
				}
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawRect(16, y - 4, FW - 32, 80);
				g.DrawString(LT("セーブデータ<0>", slot + 1), 24, y);
				string[] lines = GetSlotSummary(slot);
				for (int i = 0; i < lines.Length; i++)
				{
					g.DrawString(lines[i], 40, y + 18 + i * 18);
				}
			}
		}
	}
}
