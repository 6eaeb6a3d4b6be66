using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// One part of a unit (chassis, turret, driver...): its kind and rarity, its own properties and,
/// on a main part, its evolution buffs. Its text form is
/// "webId|kind|rarity|key=value;key=value|buff=amount;buff=amount".
/// </summary>
[System.Serializable]
public class EquipInstance
{
	public string webId;
	public EquipBaseType myBaseType;
	public int myRarity;
	public Dictionary<string, string> propDic = new Dictionary<string, string>();
	public Dictionary<string, string> buffDic = new Dictionary<string, string>();
	public bool isValid;
	public UnitData myUnit;

	public virtual void SetUnit(UnitData unit)
	{
		myUnit = unit;
	}

	public virtual void IntiDataFromWeb(string _webId, Hashtable hash)
	{
		IntiDataFromWeb(_webId, hash, false);
	}

	/// <summary>
	/// A part from the server names its library entry under "key", which gives its kind and
	/// rarity; a library entry holds them itself. Either way "prop" and "buff" are the part's own.
	/// </summary>
	public virtual void IntiDataFromWeb(string _webId, Hashtable hash, bool fromLibrary)
	{
		Hashtable entry = fromLibrary ? hash : RandomEquipManager.singleTon.equipLibrary[hash["key"]] as Hashtable;
		webId = _webId;
		myBaseType = new EquipBaseType(entry["type"] as string);
		myRarity = int.Parse(entry["rarity"] as string);
		Fill(propDic, hash["prop"] as Hashtable);
		Fill(buffDic, hash["buff"] as Hashtable);
		isValid = true;
	}

	/// <summary>
	/// A shard's display part: the library entry the shards build into.
	/// </summary>
	public virtual void IntiAsShard(AdvanceEquipData data)
	{
		IntiDataFromWeb(null, RandomEquipManager.singleTon.equipLibrary[data.key] as Hashtable, true);
	}

	/// <summary>
	/// Reads the text that OutPutDataToString writes; other text leaves the part invalid.
	/// </summary>
	public virtual void IntiDataFromString(string str)
	{
		string[] pieces = str.Split('|');
		isValid = false;
		if (pieces.Length != 5)
			return;
		webId = pieces[0];
		myBaseType = new EquipBaseType(pieces[1]);
		myRarity = int.Parse(pieces[2]);
		Fill(propDic, pieces[3]);
		Fill(buffDic, pieces[4]);
		isValid = true;
	}

	public virtual string OutPutDataToString()
	{
		return webId + "|" + myBaseType.key + "|" + myRarity + "|" + Write(propDic) + "|" + Write(buffDic);
	}

	public virtual float GetProp(string key)
	{
		return PropAddDic.ToFloat(GetPropStr(key));
	}

	/// <summary>
	/// The value with the unit's bonuses: (own + add[key] + add[key_add]) * (1 + add[key_mul]).
	/// </summary>
	public virtual float GetProp(string key, PropAddDic add)
	{
		return (GetProp(key) + add[key] + add[key + "_add"]) * (1 + add[key + "_mul"]);
	}

	public virtual string GetPropStr(string key)
	{
		string value;
		return propDic.TryGetValue(key, out value) ? value : string.Empty;
	}

	public virtual List<EvolutionBuff> GetEBuff()
	{
		return buffDic.Select(b => new EvolutionBuff { key = b.Key, amount = PropAddDic.ToFloat(b.Value) }).ToList();
	}

	/// <summary>
	/// Each buff's name, with its amount when needDisc.
	/// </summary>
	public virtual List<string> GetEBuffDisc(bool needDisc)
	{
		return buffDic.Select(b => LocLang.GetLocString("EBuff_" + b.Key) + (needDisc ? " +" + b.Value : string.Empty)).ToList();
	}

	/// <summary>
	/// The value with the unit's bonuses, the bonus shown in green after the part's own value:
	/// "1000[00ff00]+300[-]".
	/// </summary>
	public virtual string GetAPorpStrForPopupDisplay(string key, PropAddDic add)
	{
		int own = (int)GetProp(key);
		int bonus = (int)GetProp(key, add) - own;
		return bonus == 0 ? "" + own : own + "[00ff00]" + (bonus > 0 ? "+" : string.Empty) + bonus + "[-]";
	}

	private static void Fill(Dictionary<string, string> dic, Hashtable hash)
	{
		dic.Clear();
		if (hash != null)
			foreach (DictionaryEntry de in hash)
				dic[de.Key as string] = de.Value as string;
	}

	private static void Fill(Dictionary<string, string> dic, string text)
	{
		dic.Clear();
		foreach (string pair in text.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
		{
			int cut = pair.IndexOf('=');
			dic[pair.Substring(0, cut)] = pair.Substring(cut + 1);
		}
	}

	private static string Write(Dictionary<string, string> dic)
	{
		return string.Join(";", dic.Select(p => p.Key + "=" + p.Value));
	}
}
