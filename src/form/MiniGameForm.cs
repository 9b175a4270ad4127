using System;
using kairo.unity.ui;

namespace form
{
	/// <summary>
	/// The advertising plan's street campaign: the chosen clerk hands out flyers for a while
	/// (decide hands one out, shown by a rising flyer icon), then the flyers handed out become the
	/// store's attraction for Store.ATTRACT_TIME and the game screen returns.
	/// </summary>
	public class MiniGameForm : MyFormBase
	{
		public const int FORM_ID = 3;
		/// <summary>Frames the campaign lasts.</summary>
		public const int PLAY_TIME = 200;
		/// <summary>Effect kinds of AppData's queue drawn by this form: balloon, bonus point.</summary>
		public const int EK_FUKIDASHI = 12;
		public const int EK_BONUSPT = 13;
		private const int CLERK_X = 120;
		private const int CLERK_Y = 150;
		private const int BALLOON_TIME = 60;
		/// <summary>The balloon's line: AppData.fukiMessage category 25 (before opening), "よろしくね".</summary>
		private const int FUKI_CATEGORY = 25;
		private const int FUKI_ID = 1;
		/// <summary>resCom_ image of the plan icons (20 px cells, 6 a row), as the plan list draws them.</summary>
		private const int IMG_PLAN_ICON = 79;

		/// <summary>The clerk handing out flyers and the plan that started the campaign.</summary>
		public int clerkData_index;
		public int mplan_index;

		private int frame_;
		private int points_;

		public MiniGameForm() : base(FORM_ID)
		{
		}

		public override bool Init()
		{
			frame_ = 0;
			points_ = 0;
			SetSoftLabel("", "");
			apdat_.AddEffectHumanFukidashi(0, BALLOON_TIME, FUKI_CATEGORY, FUKI_ID, 0, clerkData_index);
			return true;
		}

		public override bool Update()
		{
			frame_++;
			if (canvas_.CheckKeyPulse(KairoKey.KEY_DECIDE))
			{
				points_++;
				apdat_.AddEffectBonusIcon(0, main.AppData.EFF_BONUSICON_TIME2, apdat_.mplan_[mplan_index].icon_, clerkData_index, CLERK_X * 1000, points_ % 3 - 1);
			}
			apdat_.UpdateEffect((1 << EK_FUKIDASHI) | (1 << EK_BONUSPT));
			if (frame_ >= PLAY_TIME)
			{
				apdat_.RemoveEffect((1 << EK_FUKIDASHI) | (1 << EK_BONUSPT));
				data.Store store = data.PlayerData.GetInstance().now_store[apdat_.mplan_[mplan_index].taskOpt_storeNumber_];
				store.eva_storeAttract_ = points_;
				store.attract_cnt_ = data.Store.ATTRACT_TIME;
				apdat_.frmGame_.SetAllDraw();
				return Pop();
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			g.SetOrigin(0, 0);
			g.SetColor(Graphics.GetColorOfRGB(200, 230, 255));
			g.FillRect(0, 0, FW, 240);
			data.ClerkData clerk = null;
			if (clerkData_index >= 0 && clerkData_index < apdat_.clerkData_.Length)
			{
				clerk = apdat_.clerkData_[clerkData_index];
				game.HumanManager.Draw_clerk(g, SubForm.tempDisp_human, CLERK_X, CLERK_Y, clerk.id_, frame_, 0, clerk.jobInfo_, false, clerk.job_);
			}
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(LT("宣伝中!"), FW / 2, 30, Graphics.HCENTER);
			g.DrawString(LT("配ったチラシ <0>枚", points_), FW / 2, 50, Graphics.HCENTER);
			g.DrawString(LT("残り <0>", (PLAY_TIME - frame_ + 19) / 20), FW / 2, 70, Graphics.HCENTER);
			apdat_.DrawEffect(g, (1 << EK_FUKIDASHI) | (1 << EK_BONUSPT));
		}

		/// <summary>The clerk's balloon (AppData.AddEffectHumanFukidashi): {12, counter, lifetime, category, id, w, clerk}.</summary>
		public void DrawEffect_fukidashi(Graphics g, int[] param)
		{
			if (param[1] < 0)
			{
				return;
			}
			apdat_.Draw_fukidashi(g, LT(main.AppData.fukiMessage[param[3]][param[4]]), CLERK_X, CLERK_Y - 30);
		}

		/// <summary>A flyer rising from the clerk (AppData.AddEffectBonusIcon): {13, counter, lifetime, plan icon, clerk, x (x1000), drift}.</summary>
		public void DrawEffect_bonusPt(Graphics g, int[] param)
		{
			if (param[1] < 0)
			{
				return;
			}
			int[][] path = main.AppData.EFPOS_DATA[EK_BONUSPT];
			int dy = path == null || path.Length == 0 ? 0 : path[Math.Min(param[1], path.Length - 1)][1];
			g.DrawImage(apdat_.resCom_.img[IMG_PLAN_ICON], param[5] / 1000 - 10, CLERK_Y - 40 + dy, param[3] % 6 * 20, param[3] / 6 * 20, 20, 20);
		}
	}
}
