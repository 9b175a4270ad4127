using System;

namespace main
{
	/// <summary>Build settings of this edition.</summary>
	public class GameDefines
	{
		/// <summary>No advertising in this build.</summary>
		public const bool ADMOB_ENABLE = false;
		/// <summary>No copy of the save outside the record store.</summary>
		public const bool ISSaveOut = false;
		/// <summary>Quitting does not go through the analytics SDK.</summary>
		public const bool B_NeedCallSDKQuit = false;
		/// <summary>The site address: the setting GAME_URL_SITE, else the server address of the settings (Config).</summary>
		public static string URL_SITE = SiteSetting();

		private static string SiteSetting()
		{
			string url = Environment.GetEnvironmentVariable("GAME_URL_SITE");
			if (!string.IsNullOrEmpty(url))
			{
				return url;
			}
			// Config.URL_DATA is the server address followed by "data/".
			string data = kairo.common.cfg.Config.URL_DATA;
			return data.EndsWith("data/") ? data.Substring(0, data.Length - "data/".Length) : data;
		}
	}
}
