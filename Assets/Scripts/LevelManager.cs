using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The boss events' levels by level id, read from Resources/EventLevel.
/// </summary>
[System.Serializable]
public class LevelManager : MonoBehaviour
{
	public static LevelManager singleTon;
	public Dictionary<string, LevelData> myEventLevelDic = new Dictionary<string, LevelData>();

	public virtual void Awake()
	{
		singleTon = this;
		foreach (DictionaryEntry de in JSON.ParseJSON((Resources.Load("EventLevel") as TextAsset).text))
			myEventLevelDic[de.Key as string] = new LevelData(de.Value as Hashtable);
	}
}
