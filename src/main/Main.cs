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
		/// <summary>The jingle playing now and the frames it holds the music back.</summary>
		private static Sound jingle_;
		private static int jingleWait_;

		public Main()
		{
		}

		public void Start()
		{
			AppData apdat = AppData.GetInstance();
			FormManager.GetInstance().Push(apdat.frmBoot_);
		}

		/// <summary>Notes a jingle that holds the music back for wait frames.</summary>
		public static void SetJingle(Sound sound, int wait)
		{
			jingle_ = sound;
			jingleWait_ = wait;
		}
	}
}
