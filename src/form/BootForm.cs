using System;
using kairo.unity.ui;

namespace form
{
	/// <summary>
	/// The boot: reads the master data, builds the resource sets, loads the system save (or
	/// starts a fresh one) and shows the title.
	/// </summary>
	public class BootForm : MyFormBase
	{
		public const int FORM_ID = 0;

		private bool loaded_;

		public BootForm() : base(FORM_ID)
		{
		}

		public override bool Init()
		{
			if (loaded_)
			{
				return true;
			}
			apdat_.LoadMasterData();
			apdat_.resCom_ = new ResourceManager();
			// The music tracks (AppData.BGM) loop; the other sounds are effects.
			apdat_.resSound_ = new ResourceManager(main.AppData.BGM);
			apdat_.resMinigame_ = new ResourceManager();
			apdat_.resChangeMapChip_ = new ResourceManager();
			apdat_.resCommanMapChip_ = new ResourceManager();
			apdat_.resFurniture_ = new ResourceManager();
			apdat_.resArticle_ = new ResourceManager();
			if (!apdat_.LoadSystem())
			{
				// First run: a fresh system save.
				apdat_.InitSystemSaveData();
			}
			apdat_.RestorationData();
			loaded_ = true;
			return true;
		}

		public override bool Update()
		{
			return formMan_.ChangeCurrentForm(apdat_.frmTitle_, false);
		}

		public override void Draw(Graphics g)
		{
			g.SetOrigin(0, 0);
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(0, 0, FW, 240);
		}
	}
}
