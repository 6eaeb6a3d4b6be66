/*
 * Each frame, floors the player's battle energy and its maximum from PlayerData, stores both in
 * shared static fields, and shows them on myLabel as current/max.
 */
using System;
using UnityEngine;

[Serializable]
public class BattleEnergyCounter : MonoBehaviour
{
	public UILabel myLabel;
	
	[NonSerialized]
	public static float battleEnergy;
	
	[NonSerialized]
	public static float battleEnergyMax;

	public BattleEnergyCounter ()
	{
		
	}
	
	public virtual void Update()
	{
		BattleEnergyCounter.battleEnergy = Mathf.Floor((float)PlayerData.singleTon.playerBattleEnergy);
		BattleEnergyCounter.battleEnergyMax = Mathf.Floor(PlayerData.singleTon.playerBattleEnergyMax);
		this.myLabel.text = string.Empty + BattleEnergyCounter.battleEnergy + "/" + BattleEnergyCounter.battleEnergyMax;
	}
	
}
