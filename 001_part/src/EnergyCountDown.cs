using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class EnergyCountDown : MonoBehaviour
{
	public UILabel myLabel;

	[NonSerialized]
	public static int i;

	[NonSerialized]
	public static int j;

	public EnergyCountDown ()
	{
		
	}
	
	/// <summary>
	/// Shows m:ss up to 3000 seconds; anything longer shows 00:00. Example: 61 gives "1:01".
	/// </summary>
	public virtual void Update()
	{
		if (Timer.singleTon.timeToNextEnergyPoint <= 3000)
		{
			EnergyCountDown.i = (int)(Timer.singleTon.timeToNextEnergyPoint / 60);
			EnergyCountDown.j = (int)(Timer.singleTon.timeToNextEnergyPoint % 60);
			this.myLabel.text = "" + EnergyCountDown.i + ":" + EnergyCountDown.j.ToString("00");
		
		}
		else
		{
			this.myLabel.text = "00:00";
		
		}
	}
	
}
