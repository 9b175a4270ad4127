using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using kairo.unity.form;
using kairo.unity.ui;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Drives the game as the Host does: boots main.Main, runs frames with keys, and reads what the
	/// last frame drew. Each driver boots as a new process would: the game's singletons are dropped
	/// first, so the boot reads the save folder again (a new empty one unless a folder is given).
	/// </summary>
	public class GameDriver
	{
		public const int LEFT = 1 << 16, UP = 1 << 17, RIGHT = 1 << 18, DOWN = 1 << 19, OK = 1 << 20, SOFT1 = 1 << 21, SOFT2 = 1 << 22;

		public readonly Graphics screen = new Graphics();
		public readonly string saveDir;

		public GameDriver() : this(null) { }

		/// <summary>Boots the game on the given save folder (a new empty one when null).</summary>
		public GameDriver(string dir)
		{
			saveDir = dir ?? Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(saveDir);
			Environment.SetEnvironmentVariable("GAME_SAVE_DIR", saveDir);
			foreach (Type t in new Type[] { typeof(main.AppData), typeof(data.PlayerData), typeof(game.HumanManager), typeof(game.Camera) })
			{
				t.GetField("instance_", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			}
			FormManager.GetInstance().RemoveAllForms();
			new main.Main().Start();
			Frame(0);
		}

		public void Frame(int keys)
		{
			Canvas.GetInstance().SetKeys(keys);
			FormManager.GetInstance().UpdateForms();
			surface.GameView.GetInstance().ClearTouchComponent();
			screen.Clear();
			FormManager.GetInstance().DrawForms(screen);
		}

		/// <summary>Presses the keys for one frame, then runs one idle frame; n times.</summary>
		public GameDriver Press(int keys, int n = 1)
		{
			for (int i = 0; i < n; i++)
			{
				Frame(keys);
				Frame(0);
			}
			return this;
		}

		public GameDriver Wait(int n)
		{
			for (int i = 0; i < n; i++)
			{
				Frame(0);
			}
			return this;
		}

		/// <summary>Answers the open text panel.</summary>
		public GameDriver Text(string answer)
		{
			Assert.True(panel.MainPanel.Answer(answer), "no text panel open");
			Frame(0);
			return this;
		}

		/// <summary>The talk, event, wait and system-message windows: 0, 11, 16, 21.</summary>
		public static readonly int[] TALKS = { 0, 11, 16, 21 };
		/// <summary>Those, the dialogs (OK answers their default) and the newspaper (1, 15).</summary>
		public static readonly int[] MESSAGES = { 0, 1, 11, 15, 16, 21 };

		/// <summary>The texts of the frames SkipTalks last went through.</summary>
		private readonly List<string> skipped_ = new List<string>();

		/// <summary>Presses OK while a window of the types (TALKS by default) is on top, at most max times.</summary>
		public GameDriver SkipTalks(int[] types = null, int max = 80)
		{
			types = types ?? TALKS;
			skipped_.Clear();
			skipped_.AddRange(Texts());
			for (int i = 0; i < max && Array.IndexOf(types, TopType()) >= 0; i++)
			{
				Press(OK);
				skipped_.AddRange(Texts());
			}
			return this;
		}

		/// <summary>Whether a window SkipTalks last went through showed part.</summary>
		public bool Skipped(string part)
		{
			return skipped_.Exists(t => t.Contains(part));
		}

		public List<string> Texts()
		{
			List<string> list = new List<string>();
			foreach (DrawRecord r in screen.records_)
			{
				if (r.kind_ == DrawRecord.TEXT)
				{
					list.Add(r.text_);
				}
			}
			return list;
		}

		public bool Shows(string part)
		{
			return Texts().Exists(t => t.Contains(part));
		}

		public FormBase Top()
		{
			return FormManager.GetInstance().GetTopForm();
		}

		/// <summary>The top form's SubForm type, or -1 when the top is another form.</summary>
		public int TopType()
		{
			form.SubForm sf = Top() as form.SubForm;
			return sf != null ? sf.type_ : -1;
		}

		/// <summary>Whether a SubForm of the type is anywhere on the form stack.</summary>
		public static bool IsOpen(int type)
		{
			FormManager fm = FormManager.GetInstance();
			for (int i = 0; i < fm.GetFormCount(); i++)
			{
				form.SubForm sf = fm.GetForm(i) as form.SubForm;
				if (sf != null && sf.type_ == type)
				{
					return true;
				}
			}
			return false;
		}

		public main.AppData App()
		{
			return main.AppData.GetInstance();
		}

		/// <summary>No guest may visit (as before any is met).</summary>
		public void NoGuests()
		{
			foreach (data.Guest g in main.AppData.GetInstance().guest_)
			{
				g.state_ = 0;
			}
		}

		/// <summary>
		/// From the title, starts a new game in the first slot with the given first-menu style.
		/// Unless guests is true, no guest may visit, so that window 79 does not cut into the tests
		/// of other windows.
		/// </summary>
		public GameDriver NewGame(string name = "テスト亭", int style = 0, bool guests = false)
		{
			Press(OK);                       // empty slot 1: new-game screen (88)
			Assert.Equal(88, TopType());
			Press(OK);                       // name row opens the text panel
			Text(name);
			Press(DOWN);
			Press(RIGHT, style);
			Press(DOWN);
			Press(OK);                       // ゲーム開始
			App().sysSave_.ints[1] = 1;      // 収支報告 OFF: the nightly report (83) does not cut in either
			if (!guests)
			{
				NoGuests();
			}
			Wait(5);
			return this;
		}
	}
}
