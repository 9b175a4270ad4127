using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using data;

namespace main
{
public partial class AppData
{
	// Event ids (indexes into eventData_)
	public const int EVENT_INIT_LVUP = 107;		// 店員のレベルアップ初回
	public const int EVENT_ONESEAT_NONE = 205;	// 一人席が足りない
	public const int EVENT_INIT_END_FS = 220;	// 食材探し初回終了

	/// <summary>Talks (character \t next talk id \t page 1 \t page 2 …).</summary>
	public static string[] talks_ = new string[0];
	/// <summary>System messages.</summary>
	public string[] systemMsgs_ = new string[0];
	/// <summary>The texts and headlines of the まんぷく新聞 newspaper.</summary>
	public string[] newsTexts_ = new string[0];
	public string[] newsTitles_ = new string[0];
	/// <summary>How to play (the last page is about this game).</summary>
	public string[] manualTexts_ = new string[0];
	/// <summary>Event effects ("kind&amp;text").</summary>
	public string[] eventMsgs_ = new string[0];

	/// <summary>
	///   Reads res/&lt;name&gt;.tsv (UTF-8; the header line is dropped, empty lines skipped, each line split at tabs).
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
	///   Reads a table cell's list of numbers ("1,2,3"; "-" is empty).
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
	///   Loads the master data and the texts.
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
	///   A table indexed by the id in column 0: up to count columns from column, joined by tabs (talks have several pages).
	///   Missing ids are null.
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
	///   The event effects table: column 0 id, column 1 kind (0 joy / 1 sorrow), column 2 text → "kind&amp;text".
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
