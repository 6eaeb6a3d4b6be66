/*
 * Shows container only when the player's union office appears in avalOffice and hides it
 * otherwise, checking at Start and again after each scene load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class HideForUnionMember : MonoBehaviour
{
	/// <summary>
	/// Empty by default, which hides container for every office.
	/// </summary>
	public List<string> avalOffice;

	public GameObject container;
	
	public HideForUnionMember ()
	{
		this.avalOffice = new List<string>();
	}
	
	public virtual void Start()
	{
		if (this.avalOffice.Contains(PlayerUnionData.singleTon.playerUnionOffice))
		{
			this.container.SetActive(true);
		
		}
		else
		{
			this.container.SetActive(false);
		}
	}
	
	public virtual void OnLevelWasLoaded()
	{
		if (this.avalOffice.Contains(PlayerUnionData.singleTon.playerUnionOffice))
		{
			this.container.SetActive(true);
		
		}
		else
		{
			this.container.SetActive(false);
		}
	}
	
}
