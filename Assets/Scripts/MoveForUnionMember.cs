/*
 * At Start, shifts this object's local position by moveAmount once if the player's union office is
 * in avalOffice; later office changes don't move it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MoveForUnionMember : MonoBehaviour
{
	public List<string> avalOffice;

	public Vector3 moveAmount;

	public MoveForUnionMember ()
	{
		this.avalOffice = new List<string>();
	}
	
	public virtual void Start()
	{
		if (this.avalOffice.Contains(PlayerUnionData.singleTon.playerUnionOffice))
		{
			base.transform.localPosition = base.transform.localPosition + this.moveAmount;
		
		}
	}
	
}
