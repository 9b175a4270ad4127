// Stand-in for the in-house framework's kairo.unity.util.Language: the language setting (environment variable GAME_LANG, default ja-JP) and text translation.
using System;

namespace kairo.unity.util
{
	public static class Language
	{
		/// <summary>The language code, e.g. "ja-JP" or "en-US".</summary>
		public static string GetLanguageCode()
		{
			string code = Environment.GetEnvironmentVariable("GAME_LANG");
			return string.IsNullOrEmpty(code) ? "ja-JP" : code;
		}

		/// <summary>True when the language is Japanese.</summary>
		public static bool Japanese()
		{
			return GetLanguageCode().StartsWith("ja", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The text in the current language. The texts are written in Japanese and no translation
		/// table exists here, so every language gets the text as it is.
		/// </summary>
		public static string TranslateText(string text, bool keepTags)
		{
			return text;
		}

		/// <summary>Translates text, then fills its &lt;0&gt;, &lt;1&gt;… from the tab-separated args (none when args is null or empty).</summary>
		public static string LT(string text, string args)
		{
			string s = TranslateText(text, true);
			return string.IsNullOrEmpty(args) ? s : StringUtil.Replace(s, args);
		}
	}
}
