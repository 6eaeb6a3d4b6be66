/*
 * Each frame writes the Timer singleton's seconds until the next energy point into the label as
 * minutes and seconds. The static fields hold the latest split for every instance.
 */
using System;
using UnityEngine;

[Serializable]
public class EnergyCountDown : MonoBehaviour
{
	public UILabel myLabel;

	[NonSerialized]
	public static int minutes;

	[NonSerialized]
	public static int seconds;

	public EnergyCountDown ()
	{
		
	}
	
	/// <summary>
	/// Shows m:ss up to 3000 seconds; anything longer shows 00:00. Example: 61 gives "1:01".
	/// </summary>
	public virtual void Update()
	{
		// Exactly 3000 still counts down, giving "50:00".
		if (Timer.singleTon.timeToNextEnergyPoint <= 3000)
		{
			EnergyCountDown.minutes = (int)(Timer.singleTon.timeToNextEnergyPoint / 60);
			EnergyCountDown.seconds = (int)(Timer.singleTon.timeToNextEnergyPoint % 60);
			this.myLabel.text = "" + EnergyCountDown.minutes + ":" + EnergyCountDown.seconds.ToString("00");
		
		}
		else
		{
			this.myLabel.text = "00:00";
		
		}
	}
	
}
