/*
 * Each frame, floors the player's energy and maximum energy from PlayerData, stores them in static
 * fields, and writes them to myLabel as current/max, e.g. 12.7 and 60 show as 12/60.
 */
using System;
using UnityEngine;

[Serializable]
public class EnergyCounter : MonoBehaviour
{
	public UILabel myLabel;
	
	[NonSerialized]
	public static float energy;
	
	[NonSerialized]
	public static float energyMax;
	
	public EnergyCounter ()
	{
		
	}
	
	public virtual void Update()
	{
		EnergyCounter.energy = Mathf.Floor((float)PlayerData.singleTon.playerEnergy);
		EnergyCounter.energyMax = Mathf.Floor(PlayerData.singleTon.playerEnergyMax);
		this.myLabel.text = string.Empty + EnergyCounter.energy + "/" + EnergyCounter.energyMax;
	}
	
}
