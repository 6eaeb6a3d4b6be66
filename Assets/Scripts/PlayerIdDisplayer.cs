/*
 * Each time it is enabled, writes a fixed prefix and the upper-cased player id to myLabel.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerIdDisplayer : MonoBehaviour
{
	public UILabel myLabel;
	
	public PlayerIdDisplayer ()
	{
		
	}
	
	public virtual void OnEnable()
	{
		this.myLabel.text = "铭牌 " + PlayerData.singleTon.playerId.ToUpper();
	}
	
}
