/// <summary>
/// A part that is built from shards: key is its entry in the equipment library, shardNeed the
/// shards one exchange takes.
/// </summary>
[System.Serializable]
public class AdvanceEquipData
{
	public string key;
	public int shardNeed;
	public string myBaseEquipType;
	public int rarity;
}
