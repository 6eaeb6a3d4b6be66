/*
 * Keeps a static table of named warnings, each with an optional remove key, a minimum player
 * level, a countdown and a scene in which it clears itself. AddWarning registers entries and
 * queues those with a countdown, and the single persistent WarningManager counts them down in real
 * time each frame. CheckWarning reports a warning only after its countdown ends and once the
 * player reaches its level. Scene loads drop warnings tied to the new scene and record visits to
 * sensitive scenes per player and day in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class OneWarning
{
	public string index;

	public string removeKey;

	public int avalibleLevel;

	public double remainTime;

	public string autoRemoveScene;
	
	/// <summary>
	/// A non-string scene argument is converted to a string through the runtime's coercion.
	/// </summary>
	public OneWarning(string _index, string _removeKey, int _avalibleLevel, double _remainTime, object _autoRemoveScene)
	{
		this.index = _index;
		this.removeKey = _removeKey;
		this.avalibleLevel = _avalibleLevel;
		this.remainTime = _remainTime;
		object obj = _autoRemoveScene;
		if (!(_autoRemoveScene is string))
		{
			obj = RuntimeServices.Coerce(obj, typeof(string));
		}
		this.autoRemoveScene = (string)obj;
	}
}
[Serializable]
public class WarningManager : MonoBehaviour
{
	[NonSerialized]
	public static Dictionary<string, OneWarning> warningDic = new Dictionary<string, OneWarning>();

	[NonSerialized]
	public static WarningManager singleTon;

	public List<string> warningsNeedCountDown;

	public int dataInt;

	public string sceneString;

	public string sensiveScene;

	private int i;
	

	public WarningManager()
	{
		this.warningsNeedCountDown = new List<string>();
	}

	/// <summary>
	/// The first instance becomes singleTon and survives scene loads; later copies destroy their
	/// own object.
	/// </summary>
	public virtual void Awake()
	{
		if (!singleTon)
		{
			singleTon = this;
			DontDestroyOnLoad(this.gameObject);
		
		}
		else if (singleTon != this)
		{
			Destroy(this.gameObject);
		
		}
	}
	
	public virtual void Update()
	{
		// Walks backwards so that RemoveAt doesn't shift the entries still to be visited.
		this.i = this.warningsNeedCountDown.Count - 1;
		while (this.i >= 0)
		{
			if (WarningManager.warningDic.ContainsKey(this.warningsNeedCountDown[this.i]))
			{
				WarningManager.warningDic[this.warningsNeedCountDown[this.i]].remainTime -= Timer.deltaRealTime;
				if (WarningManager.warningDic[this.warningsNeedCountDown[this.i]].remainTime < 0.0)
				{
					// An expired warning is deleted only while its auto-remove scene is loaded;
					// elsewhere it stays, and with remainTime below 0 it becomes visible to
					// CheckWarning.
					if (WarningManager.warningDic[this.warningsNeedCountDown[this.i]].autoRemoveScene == Application.loadedLevelName)
					{
						WarningManager.warningDic.Remove(this.warningsNeedCountDown[this.i]);
					}
					this.warningsNeedCountDown.RemoveAt(this.i);
				}
			}
			else
			{
				// Names no longer in warningDic are dropped from the queue.
				this.warningsNeedCountDown.RemoveAt(this.i);
			}
			this.i--;
		}
	}
	
	public static void ClearAll()
	{
		WarningManager.warningDic.Clear();
		WarningManager.singleTon.warningsNeedCountDown.Clear();
	}
	
	public virtual void OnLevelWasLoaded()
	{
		string loadedLevelName = Application.loadedLevelName;
		List<string> list = new List<string>();
		foreach (KeyValuePair<string, OneWarning> kvp in WarningManager.warningDic)
		{
			if (kvp.Value.autoRemoveScene == loadedLevelName)
			{
				list.Add(kvp.Key);
			}
		}
		if (list.Count > 0)
		{
			this.i = 0;
			while (this.i < list.Count)
			{
				// RemoveWarning skips entries still counting down and entries that have a remove
				// key, so not every listed warning is removed.
				WarningManager.RemoveWarning(list[this.i]);
				this.i++;
			}
		}
		// sceneString collects the sensitive scene names visited; it is saved together with the
		// current day so that dayPass can reset it on another day.
		if (this.sensiveScene.Contains(loadedLevelName) && !this.sceneString.Contains(loadedLevelName))
		{
			this.sceneString += loadedLevelName;
			PlayerPrefs.SetInt("WarningData" + PlayerData.singleTon.playerId, Timer.serverTimeToLocalTime.Day);
			PlayerPrefs.SetString("WarningScene" + PlayerData.singleTon.playerId, this.sceneString);
		}
	}
	
	public static void AddWarning(string index)
	{
		WarningManager.AddWarning(index, string.Empty, 0, 0.0, string.Empty);
	}
	
	public static void AddWarning(string index, string removeKey, int avalibelLevel, double countDown, object autoRemoveScene)
	{
		if (WarningManager.warningDic.ContainsKey(index))
		{
			WarningManager.warningDic.Remove(index);
		}
		// A warning with no countdown whose auto-remove scene is the current one would be removed
		// at once, so it is not added; any older entry under this index has already been removed.
		if (countDown <= 0.0 && !RuntimeServices.EqualityOperator(autoRemoveScene, string.Empty) && RuntimeServices.EqualityOperator(autoRemoveScene, Application.loadedLevelName))
		{
			return;
		}
		OneWarning value = new OneWarning(index, removeKey, avalibelLevel, countDown, autoRemoveScene);
		WarningManager.warningDic[index] = value;
		// Only warnings with a countdown are queued, and each name only once.
		if (countDown > 0.0 && !WarningManager.singleTon.warningsNeedCountDown.Contains(index))
		{
			WarningManager.singleTon.warningsNeedCountDown.Add(index);
		}
	}
	
	public static void RemoveWarning(string index)
	{
		WarningManager.RemoveWarning(index, string.Empty);
	}
	
	public static void RemoveWarning(string index, string removeKey)
	{
		if (WarningManager.warningDic.ContainsKey(index))
		{
			OneWarning oneWarning = WarningManager.warningDic[index];
			// Removal is ignored while the warning is still counting down.
			if (oneWarning.remainTime > 0.0)
			{
				return;
			}
			// A warning with a remove key is removed only when the same key is given.
			if (string.IsNullOrEmpty(oneWarning.removeKey) || oneWarning.removeKey == removeKey)
			{
				WarningManager.warningDic.Remove(index);
			}
		}
	}
	
	public static bool CheckWarning(string index)
	{
		// Returns false when PlayerData isn't ready, the warning is missing, the player's level is
		// below avalibleLevel, or the countdown hasn't finished.
		return PlayerData.singleTon && WarningManager.warningDic.ContainsKey(index) && PlayerData.singleTon.playerLevel >= WarningManager.warningDic[index].avalibleLevel && WarningManager.warningDic[index].remainTime <= 0.0;
	}
	
	/// <summary>
	/// Reloads this player's saved scene list, discarding it when the stored day number differs
	/// from the current one, and re-adds the NewSearch warning at level 16 unless NewSearch is in
	/// the list.
	/// </summary>
	public virtual void dayPass()
	{
		this.dataInt = PlayerPrefs.GetInt("WarningData" + PlayerData.singleTon.playerId);
		this.sceneString = PlayerPrefs.GetString("WarningScene" + PlayerData.singleTon.playerId);
		if (this.dataInt != Timer.serverTimeToLocalTime.Day)
		{
			this.sceneString = string.Empty;
		}
		if (!this.sceneString.Contains("NewSearch"))
		{
			WarningManager.AddWarning("NewSearch", string.Empty, 16, 0.0, "NewSearch");
		}
	}
}
