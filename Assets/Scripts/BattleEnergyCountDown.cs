/*
 * Each frame turns the Timer singleton's seconds until the next battle energy point into the
 * label's text. The static minutes and seconds hold the latest split, shared by every instance.
 */
using System;
using UnityEngine;

[Serializable]
public class BattleEnergyCountDown : MonoBehaviour
{
	public UILabel myLabel;

	[NonSerialized]
	public static int minutes;

	[NonSerialized]
	public static int seconds;
	
	public BattleEnergyCountDown ()
	{
		
	}
	
	/// <summary>
	/// Shows m:ss up to 3000 seconds; anything longer shows 00:00. Example: 125 gives "2:05".
	/// </summary>
	public virtual void Update()
	{
		if (Timer.singleTon.timeToNextBattleEnergyPoint <= 3000)
		{
			BattleEnergyCountDown.minutes = (int)(Timer.singleTon.timeToNextBattleEnergyPoint / 60);
			// Fractions are truncated, so 125.7 gives 2 and 5.
			BattleEnergyCountDown.seconds = (int)(Timer.singleTon.timeToNextBattleEnergyPoint % 60);
			this.myLabel.text = "" + BattleEnergyCountDown.minutes + ":" + BattleEnergyCountDown.seconds.ToString("00");
		
		}
		else
		{
			this.myLabel.text = "00:00";
		
		}
	}
	
}
