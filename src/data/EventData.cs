using System;
using System.Collections.Generic;

namespace data
{
	/// <summary>
	///   イベント1件: 発生条件 (terms_) と台本 (execsScript_)。
	///   台本の1行は AppData.ExecuteScript が読む int 列 (先頭がコマンド)、
	///   条件の1行は AppData.CheckTermScript が読む int 列 (否定フラグ, 種類, …)。
	/// </summary>
	public class EventData
	{
		/// <summary>イベントの最小件数 (旧セーブの移行で 352 件のイベント回数を読む)</summary>
		public const int EVENT_MAX = 352;

		/// <summary>台本から番号で引く文字列 (ExecuteScript のコマンド 2 と 4)</summary>
		public static string[] stringTable_ = new string[0];

		public int id_;
		/// <summary>すべて満たすと実行できる条件。空なら常に実行。</summary>
		public int[][] terms_;
		/// <summary>上から順に実行する台本</summary>
		public int[][] execsScript_;

		/// <summary>
		///   eventdata.tsv: 列0 ID、列1 条件、列2 台本 (列3 以降はメモ)。
		///   条件と台本は行を ';'、数値を ',' で区切る。欠番は空のイベント。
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
