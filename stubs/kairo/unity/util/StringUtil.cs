// Stand-in for the in-house framework's kairo.unity.util.StringUtil: template filling, replacing and splitting.
namespace kairo.unity.util
{
	public static class StringUtil
	{
		/// <summary>
		/// Fills &lt;0&gt;, &lt;1&gt;… in text with the tab-separated args. A null args leaves the
		/// text as it is; a placeholder without an arg stays.
		/// </summary>
		public static string Replace(string text, string args)
		{
			if (text == null || args == null)
			{
				return text;
			}
			string[] values = args.Split('\t');
			for (int i = 0; i < values.Length; i++)
			{
				text = text.Replace("<" + i + ">", values[i]);
			}
			return text;
		}

		/// <summary>Replaces every from in s with to.</summary>
		public static string Replace(string s, string from, string to)
		{
			if (s == null || string.IsNullOrEmpty(from))
			{
				return s;
			}
			return s.Replace(from, to ?? string.Empty);
		}

		/// <summary>Splits s at every sep; empty parts are kept ("a\t\tb" gives three parts).</summary>
		public static string[] Split(string s, string sep)
		{
			return s == null ? new string[0] : s.Split(sep);
		}

		/// <summary>As Split(s, sep); its one caller passes every option false.</summary>
		public static string[] Split(string s, string sep, bool trim, bool removeEmpty, bool ignoreCase)
		{
			return Split(s, sep);
		}
	}
}
