/*
 * Copies the player's name into myLabel each time the component is enabled.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerNameDisplayer : MonoBehaviour
{
	public UILabel myLabel;
	
	public PlayerNameDisplayer ()
	{
		
	}
	
	public virtual void OnEnable()
	{
		this.myLabel.text = PlayerData.singleTon.playerName;
	}

}
