using System;
using kairo.unity.form;
using kairo.unity.ui;

namespace main
{
	/// <summary>
	/// The game's start class. The engine creates it and calls Start: the game data is set up
	/// and the boot form is shown.
	/// </summary>
	public class Main : IApplication
	{
		public Main()
		{
		}

		public void Start()
		{
			AppData apdat = AppData.GetInstance();
			FormManager.GetInstance().Push(apdat.frmBoot_);
		}

		/// <summary>
		/// A jingle that would hold the music back for wait frames: the sounds here are silent and
		/// only printed, so there is no music to hold back.
		/// </summary>
		public static void SetJingle(Sound sound, int wait)
		{
		}
	}
}
