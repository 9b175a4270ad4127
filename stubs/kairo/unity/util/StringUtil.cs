// Stand-in for the in-house framework's kairo.unity.util.StringUtil: template filling, replacing and splitting.
using System;
using System.Collections.Generic;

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
			return Split(s, sep, false, false, false);
		}

		/// <summary>Splits s at every sep; trim trims each part, removeEmpty drops empty parts, ignoreCase matches sep in any case.</summary>
		public static string[] Split(string s, string sep, bool trim, bool removeEmpty, bool ignoreCase)
		{
			if (s == null)
			{
				return new string[0];
			}
			if (string.IsNullOrEmpty(sep))
			{
				return new string[] { trim ? s.Trim() : s };
			}
			StringComparison cmp = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			List<string> parts = new List<string>();
			int start = 0;
			while (true)
			{
				int at = s.IndexOf(sep, start, cmp);
				string part = at < 0 ? s.Substring(start) : s.Substring(start, at - start);
				if (trim)
				{
					part = part.Trim();
				}
				if (!removeEmpty || part.Length > 0)
				{
					parts.Add(part);
				}
				if (at < 0)
				{
					break;
				}
				start = at + sep.Length;
			}
			return parts.ToArray();
		}
	}
}
