/*
 * Each frame, shows haveBuffSprite on mySprite while Timer reports time left for buffId, and
 * noBuffSprite once that time is zero or below.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffDisplayer : MonoBehaviour
{
	public UISprite mySprite;

	public string buffId;

	public string haveBuffSprite;

	public string noBuffSprite;
	
	public BuffDisplayer ()
	{
		
	}
	
	public virtual void Update()
	{
		if (Timer.singleTon.GetBuffTime(this.buffId) > 0)
		{
			this.mySprite.spriteName = this.haveBuffSprite;
		
		}
		else
		{
			this.mySprite.spriteName = this.noBuffSprite;
		}
	}
	
}
