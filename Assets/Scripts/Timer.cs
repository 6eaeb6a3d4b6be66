/*
 * Update measures real seconds since the previous frame, shares them as deltaRealTime and takes
 * them off both energy countdowns and every buff time, stopping at zero. The same delta moves
 * serverTimeToLocalTime forward, and a change in its day of month calls dayPass once while a
 * player is loaded.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Counts the energy and buff times down by real time and follows the server's clock; on a new day
/// it tells WarningManager.
/// </summary>
[System.Serializable]
public class Timer : MonoBehaviour
{
	public static Timer singleTon;
	public static float deltaRealTime;
	public static System.DateTime serverTimeToLocalTime = System.DateTime.Now;
	public float timeToNextEnergyPoint;
	public float timeToNextBattleEnergyPoint;
	public Dictionary<string, float> buffTime = new Dictionary<string, float>();
	private float lastRealTime;
	private int lastDay;

	public virtual void Awake()
	{
		singleTon = this;
		DontDestroyOnLoad(gameObject);
		// Seeded here so the first frame's delta counts from Awake, not from startup.
		lastRealTime = Time.realtimeSinceStartup;
		lastDay = serverTimeToLocalTime.Day;
	}

	public virtual void Update()
	{
		deltaRealTime = Time.realtimeSinceStartup - lastRealTime;
		lastRealTime = Time.realtimeSinceStartup;
		timeToNextEnergyPoint = Mathf.Max(0f, timeToNextEnergyPoint - deltaRealTime);
		timeToNextBattleEnergyPoint = Mathf.Max(0f, timeToNextBattleEnergyPoint - deltaRealTime);
		// Iterates a copy of the keys, since writing to buffTime during its own enumeration
		// throws.
		foreach (string key in new List<string>(buffTime.Keys))
			buffTime[key] = Mathf.Max(0f, buffTime[key] - deltaRealTime);
		serverTimeToLocalTime = serverTimeToLocalTime.AddSeconds(deltaRealTime);
		if (serverTimeToLocalTime.Day != lastDay)
		{
			lastDay = serverTimeToLocalTime.Day;
			if (WarningManager.singleTon && PlayerData.singleTon)
				WarningManager.singleTon.dayPass();
		}
	}

	public virtual float GetBuffTime(string buffId)
	{
		float left;
		return buffTime.TryGetValue(buffId, out left) ? left : 0f;
	}
}
