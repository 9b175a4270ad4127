// Stand-in for the in-house framework's build configuration (kairo.common.cfg.Config): the trial edition's release build.
using System;

namespace kairo.common.cfg
{
	/// <summary>
	/// The build settings: a release build of the trial edition. The server addresses come from the
	/// environment variable GAME_SERVER_URL (default http://localhost/, where Http's in-process
	/// stand-in answers).
	/// </summary>
	public static class Config
	{
		/// <summary>The trial edition: always true.</summary>
		public const bool TRIAL_VERSION = true;

		public static readonly bool DEBUG = false;
		public static readonly bool DEBUG_CMD = false;
		public static readonly bool PRINT = false;
		public static readonly bool PTW = false;
		public static readonly bool REGIST_ENABLE = false;
		public static readonly bool MUTE_SE = false;

		/// <summary>The distribution type; 0 would be the DOCOMO one.</summary>
		public static readonly int APPLI_TYPE = 1;

		public static string URL_DATA;
		public static string URL_REGIST;
		public static string URL_REGIST_SCORE;
		public static string URL_GET_SCORE;
		public static string URL_RANKING;

		static Config()
		{
			string baseUrl = ServerSetting();
			URL_DATA = baseUrl + "data/";
			URL_REGIST = baseUrl + "cgi/regist.php?pid=43";
			URL_REGIST_SCORE = baseUrl + "cgi/regist_score.php?pid=43";
			URL_GET_SCORE = baseUrl + "cgi/get_score.php?pid=43";
			URL_RANKING = baseUrl + "cgi/ranking.php?pid=43";
		}

		/// <summary>The server base URL from the settings, ending in '/'.</summary>
		internal static string ServerSetting()
		{
			string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (string.IsNullOrEmpty(url))
			{
				url = "http://localhost/";
			}
			return url.EndsWith("/") ? url : url + "/";
		}

		/// <summary>The platform name.</summary>
		public static string GetPlatform()
		{
			return "pc";
		}

		/// <summary>Takes the address the program was started from (null here); the addresses are already set.</summary>
		public static void Init(string jarUrl)
		{
		}
	}
}
