using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's strings, read from Resources/LocLang (one key=text line each, the languages joined by
/// {l}) and cut for GlobalOption.langIndex.
/// </summary>
public class LocLang
{
	private static Dictionary<string, string> table;

	public static string GetLocString(string key)
	{
		if (table == null)
		{
			table = new Dictionary<string, string>();
			foreach (string line in (Resources.Load("LocLang") as TextAsset).text.Split('\n'))
			{
				int cut = line.IndexOf('=');
				if (cut > 0)
					table[line.Substring(0, cut)] = line.Substring(cut + 1).TrimEnd('\r');
			}
		}
		string text;
		return table.TryGetValue(key, out text) ? GlobalFormulaForEquipSystem.GetACutFormString(text) : key;
	}
}
