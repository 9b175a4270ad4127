// Stand-in for the in-house framework's kairo.unity.io.Http: requests to the game's server, answered in process by a small ranking server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using kairo.common.cfg;

namespace kairo.unity.io
{
	/// <summary>
	/// Answers requests to the server named by Config (GAME_SERVER_URL) in process. The ranking
	/// server keeps the scores registered through regist_score.php (the best score per mode m and
	/// name r) for the life of the program. Every reply is UTF-8 text whose first line is 1 (done)
	/// or 0 (refused):
	///   regist_score.php?m=&amp;s=&amp;r=: "1\nRANK", the name's rank in mode m.
	///   get_score.php?m=: "1\nSCORE", the best score of mode m (0 when there is none).
	///   ranking.php?m=&amp;r=&amp;p=: "1\nRANK\tSCORE" for name r (0 and 0 when r is absent or has no
	///   score), then page p (from 1, 10 a page) as lines "RANK\tNAME\tSCORE".
	/// Other addresses fail: Connect returns null and GetErrorText says why.
	/// </summary>
	public static class Http
	{
		private const int PAGE_SIZE = 10;

		private static string errorText_;
		private static readonly Dictionary<string, Dictionary<string, long>> scores_ = new Dictionary<string, Dictionary<string, long>>();

		/// <summary>Sends a GET to url and returns the reply, or null on failure. post and flag are taken as the callers pass them; the stand-in sends no body.</summary>
		public static byte[] Connect(string url, byte[] post, bool flag)
		{
			errorText_ = null;
			string reply = Answer(url);
			if (reply == null)
			{
				return null;
			}
			return Encoding.UTF8.GetBytes(reply);
		}

		/// <summary>Downloads a data file as its parts; the stand-in server holds no data files, so this fails.</summary>
		public static byte[][] Connect(string url, byte[] post, bool flag, bool parts)
		{
			errorText_ = null;
			if (Script(url) == null)
			{
				return null;
			}
			errorText_ = "ファイルが見つかりません";
			return null;
		}

		/// <summary>The error of the last request, or null when it succeeded.</summary>
		public static string GetErrorText()
		{
			return errorText_;
		}

		/// <summary>The path after the server base up to '?', or null (with the error set) when url is not on the server.</summary>
		private static string Script(string url)
		{
			string server = Config.ServerSetting();
			if (url == null || !url.StartsWith(server, StringComparison.OrdinalIgnoreCase))
			{
				errorText_ = "サーバーに接続できません";
				return null;
			}
			string rest = url.Substring(server.Length);
			int q = rest.IndexOf('?');
			return q < 0 ? rest : rest.Substring(0, q);
		}

		private static Dictionary<string, string> Query(string url)
		{
			Dictionary<string, string> args = new Dictionary<string, string>();
			int q = url.IndexOf('?');
			if (q < 0)
			{
				return args;
			}
			foreach (string pair in url.Substring(q + 1).Split('&'))
			{
				if (pair.Length == 0)
				{
					continue;
				}
				int eq = pair.IndexOf('=');
				string key = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
				string value = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
				args[key] = value;
			}
			return args;
		}

		private static string Answer(string url)
		{
			string script = Script(url);
			if (script == null)
			{
				return null;
			}
			Dictionary<string, string> args = Query(url);
			switch (script)
			{
			case "cgi/regist_score.php":
				return RegistScore(Arg(args, "m"), Arg(args, "s"), Arg(args, "r"));
			case "cgi/get_score.php":
				return GetScore(Arg(args, "m"));
			case "cgi/ranking.php":
				return Ranking(Arg(args, "m"), Arg(args, "r"), Arg(args, "p"));
			}
			errorText_ = "ページが見つかりません";
			return null;
		}

		private static string Arg(Dictionary<string, string> args, string key)
		{
			string value;
			return args.TryGetValue(key, out value) ? value : null;
		}

		private static string RegistScore(string m, string s, string r)
		{
			long score;
			if (m == null || r == null || s == null || !long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out score))
			{
				return "0";
			}
			Dictionary<string, long> mode;
			if (!scores_.TryGetValue(m, out mode))
			{
				mode = new Dictionary<string, long>();
				scores_[m] = mode;
			}
			long old;
			if (!mode.TryGetValue(r, out old) || score > old)
			{
				mode[r] = score;
			}
			return "1\n" + RankOf(Sorted(m), r);
		}

		private static string GetScore(string m)
		{
			if (m == null)
			{
				return "0";
			}
			List<KeyValuePair<string, long>> list = Sorted(m);
			return "1\n" + (list.Count == 0 ? 0 : list[0].Value);
		}

		private static string Ranking(string m, string r, string p)
		{
			int page;
			if (m == null)
			{
				return "0";
			}
			if (p == null)
			{
				page = 1;
			}
			else if (!int.TryParse(p, NumberStyles.None, CultureInfo.InvariantCulture, out page) || page < 1)
			{
				return "0";
			}
			List<KeyValuePair<string, long>> list = Sorted(m);
			int rank = r == null ? 0 : RankOf(list, r);
			StringBuilder sb = new StringBuilder("1\n");
			sb.Append(rank).Append('\t').Append(rank == 0 ? 0 : list[rank - 1].Value);
			for (int i = (page - 1) * PAGE_SIZE; i < list.Count && i < page * PAGE_SIZE; i++)
			{
				sb.Append('\n').Append(i + 1).Append('\t').Append(list[i].Key).Append('\t').Append(list[i].Value);
			}
			return sb.ToString();
		}

		/// <summary>The scores of mode m, best first; equal scores in name order.</summary>
		private static List<KeyValuePair<string, long>> Sorted(string m)
		{
			List<KeyValuePair<string, long>> list = new List<KeyValuePair<string, long>>();
			Dictionary<string, long> mode;
			if (scores_.TryGetValue(m, out mode))
			{
				list.AddRange(mode);
			}
			list.Sort((a, b) => a.Value != b.Value ? b.Value.CompareTo(a.Value) : string.CompareOrdinal(a.Key, b.Key));
			return list;
		}

		/// <summary>The 1-based place of name in the list, or 0.</summary>
		private static int RankOf(List<KeyValuePair<string, long>> list, string name)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].Key == name)
				{
					return i + 1;
				}
			}
			return 0;
		}
	}
}
