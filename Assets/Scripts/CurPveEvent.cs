/*
 * Holds the client state of one boss event, built from a server hashtable. Inti reads the key,
 * level data, escape countdown, damage string, finder name, hurt table and share flag, then
 * CountLose turns the damage string into a loss rate and a reward flag. TicTac runs the countdown
 * down by real time and ReturnTime formats it. ApplyNewDamage swaps in a new damage string and
 * reports how much the loss rate grew.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
using System.Text.RegularExpressions;
[System.Serializable]
public class CurPveEvent
{
	public string mykey;
	public int myLevel;
	public float leftTime;
	public LevelData myLevelData;
	public string loss;
	public string lossRate;
	public bool isFinder;
	public bool isFighted;
	public bool canShare;
	public bool canGetReward;
	public string finderName;
	[NonSerialized]
	public static  string ran = "Escaped{l}已逃跑";

	public virtual void  Inti( string key, Hashtable data )
	{
		mykey = key;
		// The player counts as finder when the event key contains their player id.
		if (mykey.Contains(PlayerData.singleTon.playerId))
			isFinder = true;
		else
			isFinder = false;
		myLevelData = (LevelManager.singleTon.myEventLevelDic[data["id"] as string] as LevelData);
		myLevel = myLevelData.bossLevelLv;
		leftTime = float.Parse(data["escape"] as string);
		loss = data["unit"] as string;
		// The finder name is element 1 of the "finder" array.
		finderName = ((data["finder"] as UnityScript.Lang.Array)[1] as string);
		Hashtable hurtHash = data["hurt"] as Hashtable;
		if (hurtHash.ContainsKey(PlayerData.singleTon.playerId))
			isFighted = true;
		else
			isFighted = false;
		// canShare is only set when a share value is present; otherwise it keeps its previous
		// value.
		if (!string.IsNullOrEmpty(data["share"] as string))
		{
			if ((data["share"] as string).Contains("false") && isFinder)
				canShare = true;
			else
				canShare = false;
		}
		CountLose(loss);
	}

	public virtual void  TicTac()
	{
		leftTime = leftTime - Timer.deltaRealTime;
		// Clamping at zero makes ReturnTime switch to the escaped text.
		if (!(leftTime >= 0))
			leftTime = 0;
	}

	public virtual string ReturnTime()
	{
		if (leftTime <= 0)
			return GlobalFormulaForEquipSystem.GetACutFormString(ran);
		else
			return GlobalFormulaForEquipSystem.floatToTime(leftTime);
	}

	/// <summary>
	/// "dead" counts as full loss and enables the reward. Any other value is split on {n} into
	/// "left/full" entries; "30/100{n}50/100" sums to 80 left of 200, giving a loss of 120/200 =
	/// 0.6. A string with no {n} separator counts as zero loss.
	/// </summary>
	public virtual float CountLose( string str )
	{
		if (str=="dead")
		{
			lossRate = "100%";
			canGetReward = true;
			return 1;
		}
		else
		{
			canGetReward = false;
			int i = 0;
			float leftHp = 0;
			float fullHp = 0;
			string[] unitCT = null;
			string[] rateCT = null;
			unitCT = System.Text.RegularExpressions.Regex.Split(str, "{n}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			if (unitCT.Length <= 1)
			{
				lossRate = "0%";
				return 0;
			}
			else
			{
				for (i = 0; i < unitCT.Length; i += 1)
				{
					rateCT = System.Text.RegularExpressions.Regex.Split(unitCT[i], "/", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					// Entries without a slash are skipped.
					if (rateCT.Length > 1)
					{
						leftHp = (leftHp + int.Parse(rateCT[0]));
						fullHp = (fullHp + int.Parse(rateCT[1]));
					}
				}
				lossRate = GlobalFormulaForEquipSystem.TwoFloatToRate((fullHp - leftHp), fullHp, 0);
				return (fullHp - leftHp) / fullHp;
			}
		}
	}

	public virtual Vector2 ApplyNewDamage( string str )
	{
		// The old rate comes from the stored string before it is replaced. The returned x is the
		// increase and y is the new total, both clamped to 0..1; going from 0.6 to "dead" gives
		// (0.4, 1).
		float oldLossRate = CountLose(loss);
		loss = str;
		float newLossRate = CountLose(loss);
		return new Vector2(Mathf.Clamp01(newLossRate - oldLossRate), Mathf.Clamp01(newLossRate));
	}

}
