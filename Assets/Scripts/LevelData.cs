using System.Collections;

/// <summary>
/// A boss event's level: its name ("English{l}Chinese"), the energy a fight costs and the boss's
/// level.
/// </summary>
[System.Serializable]
public class LevelData
{
	public string levelName;
	public int levelEnergyCost;
	public int bossLevelLv;

	public LevelData(Hashtable hash)
	{
		levelName = hash["name"] as string;
		levelEnergyCost = int.Parse(hash["cost"] as string);
		bossLevelLv = int.Parse(hash["lv"] as string);
	}

	public virtual string GetLevelName()
	{
		return GlobalFormulaForEquipSystem.GetACutFormString(levelName);
	}
}
