using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The signed-in player's data, kept across scenes. ColorDic is read from Resources/ColorMask.
/// </summary>
[System.Serializable]
public class PlayerData : MonoBehaviour
{
	public static PlayerData singleTon;
	public string playerId = string.Empty;
	public string playerName = string.Empty;
	public int playerLevel;
	public int playerVipLevel;
	public int playerVipExp;
	public int[] playerVipExpArray = new int[0];
	public double playerEnergy;
	public float playerEnergyMax;
	public double playerBattleEnergy;
	public float playerBattleEnergyMax;
	public Dictionary<string, ColorMask> ColorDic = new Dictionary<string, ColorMask>();

	public virtual void Awake()
	{
		singleTon = this;
		DontDestroyOnLoad(gameObject);
		Hashtable colors = JSON.ParseJSON((Resources.Load("ColorMask") as TextAsset).text);
		foreach (DictionaryEntry de in colors)
		{
			ColorMask mask = new ColorMask();
			mask.Inti(de.Key as string, de.Value as Hashtable);
			ColorDic[mask.key] = mask;
		}
	}

	/// <summary>
	/// Clears the badges, drops the player and goes back to the Start scene.
	/// </summary>
	public virtual void Logout()
	{
		WarningManager.ClearAll();
		singleTon = null;
		Destroy(gameObject);
		ApplicationLoader.singleTon.StartCoroutine(ApplicationLoader.singleTon.LoadLevel("Start"));
	}
}
