// Stand-in for NGUI's Localization: texts by key and language, read once from Resources/Localization.csv.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public static class Localization
{
	static string[] languages;
	static Dictionary<string, string[]> texts;
	static string current;

	// The current language: a column name of the CSV; the first column until set.
	public static string language
	{
		get { Load(); return current; }
		set { Load(); current = value; }
	}

	// The key's text in the current language, else in the first language, else the key itself.
	public static string Get(string key, string context)
	{
		Load();
		string[] row;
		if (key == null || !texts.TryGetValue(key, out row))
			return key;
		int i = Array.IndexOf(languages, current);
		if (i >= 0 && i < row.Length && row[i] != "")
			return row[i];
		if (row.Length > 0 && row[0] != "")
			return row[0];
		return key;
	}

	static void Load()
	{
		if (texts != null)
			return;
		texts = new Dictionary<string, string[]>();
		languages = new string[0];
		string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.csv");
		if (!File.Exists(path))
		{
			UnityEngine.Debug.LogWarning("Localization: no file " + path);
			return;
		}
		List<string[]> rows = Parse(File.ReadAllText(path));
		if (rows.Count == 0)
			return;
		languages = rows[0][1..];
		if (current == null && languages.Length > 0)
			current = languages[0];
		for (int r = 1; r < rows.Count; r++)
			if (rows[r][0] != "")
				texts[rows[r][0]] = rows[r][1..];
	}

	// CSV cells: a double-quoted cell may hold commas, line breaks and "" for a quote.
	static List<string[]> Parse(string csv)
	{
		List<string[]> rows = new List<string[]>();
		List<string> row = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < csv.Length; i++)
		{
			char c = csv[i];
			if (quoted)
			{
				if (c != '"')
					cell.Append(c);
				else if (i + 1 < csv.Length && csv[i + 1] == '"')
					cell.Append(csv[++i]);
				else
					quoted = false;
			}
			else if (c == '"')
				quoted = true;
			else if (c == ',' || c == '\n')
			{
				row.Add(cell.ToString());
				cell.Length = 0;
				if (c == '\n')
				{
					rows.Add(row.ToArray());
					row.Clear();
				}
			}
			else if (c != '\r')
				cell.Append(c);
		}
		if (cell.Length > 0 || row.Count > 0)
		{
			row.Add(cell.ToString());
			rows.Add(row.ToArray());
		}
		return rows;
	}
}
