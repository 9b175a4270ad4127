using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using data;

namespace main
{
public partial class AppData
{
	// イベントID (eventData_ の添字)
	public const int EVENT_INIT_LVUP = 107;		// 店員のレベルアップ初回
	public const int EVENT_ONESEAT_NONE = 205;	// 一人席が足りない
	public const int EVENT_INIT_END_FS = 220;	// 食材探し初回終了

	/// <summary>会話 (キャラ \t 次の会話ID \t 1ページ目 \t 2ページ目 …)</summary>
	public static string[] talks_ = new string[0];
	/// <summary>システムメッセージ</summary>
	public string[] systemMsgs_ = new string[0];
	/// <summary>まんぷく新聞の本文と見出し</summary>
	public string[] newsTexts_ = new string[0];
	public string[] newsTitles_ = new string[0];
	/// <summary>遊び方 (最後のページはこのゲームについて)</summary>
	public string[] manualTexts_ = new string[0];
	/// <summary>イベント演出 ("種類&amp;本文")</summary>
	public string[] eventMsgs_ = new string[0];

	/// <summary>
	///   res/&lt;name&gt;.tsv を読む (UTF-8、1行目の見出しは捨てる、空行は飛ばす、各行はタブで分割)
	/// </summary>
	public static string[][] ReadTable(string name)
	{
		string path = Path.Combine(AppContext.BaseDirectory, "res", name + ".tsv");
		string[] lines = File.ReadAllLines(path, Encoding.UTF8);
		List<string[]> rows = new List<string[]>();
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i].Length == 0)
			{
				continue;
			}
			rows.Add(lines[i].Split('\t'));
		}
		return rows.ToArray();
	}

	/// <summary>
	///   表の欄の数字のリスト ("1,2,3"、"-" は空) を読む
	/// </summary>
	public static int[] ParseInts(string s)
	{
		if (s == "-")
		{
			return new int[0];
		}
		string[] p = s.Split(',');
		int[] ret = new int[p.Length];
		for (int i = 0; i < p.Length; i++)
		{
			ret[i] = int.Parse(p[i].Trim());
		}
		return ret;
	}

	/// <summary>
	///   マスターデータと文章を読み込む
	/// </summary>
	public void LoadMasterData()
	{
		clerkData_ = data.ClerkData.Load(ReadTable("clerkdata"));
		job_ = data.Job.Load(ReadTable("job"));
		skill_ = data.Skill.Load(ReadTable("skill"));
		furniture_ = data.Furniture.Load(ReadTable("furniture"));
		furnitureSet_ = data.FurnitureSet.Load(ReadTable("furnitureset"));
		guest_ = data.Guest.Load(ReadTable("guest"));
		generation_ = data.Generation.Load(ReadTable("generation"));
		store_ = data.Store.Load(ReadTable("store"));
		layout_ = data.Layout.Load(ReadTable("layout"));
		menu_ = data.Menu.Load(ReadTable("menu"));
		recipe_ = data.Recipe.Load(ReadTable("recipe"));
		food_ = data.Food.Load(ReadTable("food"));
		fs_ = data.FoodSeach.Load(ReadTable("foodseach"));
		mplan_ = data.ManagePlan.Load(ReadTable("manageplan"));
		commonChipModels_ = data.ChipModel.Load(ReadTable("commonchipmodel"));
		changeChipModels_ = data.ChipModel.Load(ReadTable("changechipmodel"));

		EventData.stringTable_ = ToTextTable(ReadTable("eventstrings"), 1, 1);
		eventData_ = data.EventData.Load(ReadTable("eventdata"));

		talks_ = ToTextTable(ReadTable("talks"), 1, int.MaxValue);
		systemMsgs_ = ToTextTable(ReadTable("systemmsgs"), 1, 1);
		string[][] news = ReadTable("news");
		newsTitles_ = ToTextTable(news, 1, 1);
		newsTexts_ = ToTextTable(news, 2, 1);
		manualTexts_ = ToTextTable(ReadTable("manual"), 1, 1);
		eventMsgs_ = ToEventMsgs(ReadTable("eventmsgs"));
	}

	/// <summary>
	///   列0 のIDを添字にした表。列 column から最大 count 列をタブでつなぐ (会話は複数ページ)。
	///   欠番は null。
	/// </summary>
	private static string[] ToTextTable(string[][] rows, int column, int count)
	{
		string[] table = new string[MaxId(rows) + 1];
		for (int i = 0; i < rows.Length; i++)
		{
			string[] row = rows[i];
			table[int.Parse(row[0])] = string.Join("\t", row, column, Math.Min(count, row.Length - column));
		}
		return table;
	}

	/// <summary>
	///   イベント演出の表: 列0 ID、列1 種類 (0 喜び / 1 悲しみ)、列2 本文 → "種類&amp;本文"
	/// </summary>
	private static string[] ToEventMsgs(string[][] rows)
	{
		string[] table = new string[MaxId(rows) + 1];
		for (int i = 0; i < rows.Length; i++)
		{
			table[int.Parse(rows[i][0])] = rows[i][1] + "&" + rows[i][2];
		}
		return table;
	}

	private static int MaxId(string[][] rows)
	{
		int max = -1;
		for (int i = 0; i < rows.Length; i++)
		{
			max = Math.Max(max, int.Parse(rows[i][0]));
		}
		return max;
	}
}
}
