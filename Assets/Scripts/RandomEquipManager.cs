using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the equipment library (library key to entry, read from Resources/EquipLibrary) and the
/// shard icon backgrounds by rarity, which the scene sets.
/// </summary>
[System.Serializable]
public class RandomEquipManager : MonoBehaviour
{
	public static RandomEquipManager singleTon;
	public Hashtable equipLibrary;
	public Texture[] rarityIconShardBg;
	public Material[] rarityIconShardBgMat;
	public Material[] rarityIconShardBgMatForClip;

	public virtual void Awake()
	{
		singleTon = this;
		equipLibrary = JSON.ParseJSON((Resources.Load("EquipLibrary") as TextAsset).text);
	}
}
