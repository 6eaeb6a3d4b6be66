using System;
using UnityEngine;

[Serializable]
public class BattleEnergyCounter : MonoBehaviour
{
	public UILabel myLabel;
	
	[NonSerialized]
	public static float foo;
	
	[NonSerialized]
	public static float foo2;

	public BattleEnergyCounter ()
	{
		
	}
	
	/// <summary>
	/// Floors current and max battle energy so the label shows whole numbers, e.g. "5/10".
	/// </summary>
	public virtual void Update()
	{
		BattleEnergyCounter.foo = Mathf.Floor((float)PlayerData.singleTon.playerBattleEnergy);
		BattleEnergyCounter.foo2 = Mathf.Floor(PlayerData.singleTon.playerBattleEnergyMax);
		this.myLabel.text = string.Empty + BattleEnergyCounter.foo + "/" + BattleEnergyCounter.foo2;
	}
	
}
