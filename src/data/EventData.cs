using System;
using System.Collections.Generic;

namespace data
{
	/// <summary>
	///   One event: its conditions (terms_) and its script (execsScript_).
	///   A script line is a row of ints read by AppData.ExecuteScript (the command first);
	///   a condition line is a row of ints read by AppData.CheckTermScript (negation flag, kind, …).
	/// </summary>
	public class EventData
	{
		/// <summary>The least number of events (moving an older save reads 352 event counts).</summary>
		public const int EVENT_MAX = 352;

		/// <summary>Strings the scripts look up by number (ExecuteScript's commands 2 and 4).</summary>
		public static string[] stringTable_ = new string[0];

		public int id_;
		/// <summary>The conditions that must all hold for the event to run; empty runs it always.</summary>
		public int[][] terms_;
		/// <summary>The script, run from the top.</summary>
		public int[][] execsScript_;

		/// <summary>
		///   eventdata.tsv: column 0 id, column 1 conditions, column 2 script (columns 3 on are notes).
		///   Conditions and scripts separate lines with ';' and numbers with ','. Missing ids are empty events.
		/// </summary>
		public static EventData[] Load(string[][] rows)
		{
			int size = EVENT_MAX;
			for (int i = 0; i < rows.Length; i++)
			{
				size = Math.Max(size, int.Parse(rows[i][0]) + 1);
			}
			EventData[] ret = new EventData[size];
			for (int i = 0; i < size; i++)
			{
				ret[i] = new EventData();
				ret[i].id_ = i;
				ret[i].terms_ = new int[0][];
				ret[i].execsScript_ = new int[0][];
			}
			for (int i = 0; i < rows.Length; i++)
			{
				EventData e = ret[int.Parse(rows[i][0])];
				e.terms_ = ParseLines(rows[i].Length > 1 ? rows[i][1] : string.Empty);
				e.execsScript_ = ParseLines(rows[i].Length > 2 ? rows[i][2] : string.Empty);
			}
			return ret;
		}

		/// <summary>"2,133;1,125" → {{2,133},{1,125}}</summary>
		private static int[][] ParseLines(string text)
		{
			List<int[]> lines = new List<int[]>();
			string[] parts = text.Split(';');
			for (int i = 0; i < parts.Length; i++)
			{
				if (parts[i].Trim().Length == 0)
				{
					continue;
				}
				lines.Add(main.AppData.ParseInts(parts[i]));
			}
			return lines.ToArray();
		}
	}
}
