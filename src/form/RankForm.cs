/*
 * Shows the name and clear points of the best score in a window, and pops itself when the right
 * soft label is pushed.
 */
using System;
using kairo.unity.ui;

namespace form
{
	/// <summary>The high score: the best clear points and the restaurant that made them. 戻る closes it.</summary>
	public class RankForm : MyFormBase
	{
		public const int FORM_ID = 5;

		public RankForm() : base(FORM_ID)
		{
		}

		public override bool Init()
		{
			SetSoftLabel("", main.AppData.softLabels_[main.AppData.MENU_RIGHT]);
			return true;
		}

		public override bool Update()
		{
			if (apdat_.IsPushSoftLabel(main.AppData.MENU_RIGHT))
			{
				return Pop();
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			g.SetOrigin(0, 0);
			apdat_.DrawWindow(g, 200, 120, 0, LT("ハイスコア"));
			// The 120-high window's top is 120 - 60. Half of VIEW_Y shifts it to screen y, as
			// DrawWindow does, and the text starts 30 below that.
			int y = 120 - 60 + GameForm.VIEW_Y / 2 + 30;
			g.SetColor(SC_WINDOW_BLACK);
			// Update_clearPoint stores save_.strs[0] here with each new high score.
			g.DrawString(apdat_.sysSave_.strs[0], FW / 2, y, Graphics.HCENTER);
			g.DrawString(LT("<0>点", main.AppData.CommaSeparate(apdat_.GetHighScore())), FW / 2, y + 24, Graphics.HCENTER);
		}
	}
}
