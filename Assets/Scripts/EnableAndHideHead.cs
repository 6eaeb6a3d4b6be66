/*
 * When enabled, passes needEnable to StaticUIManager's SetHeadTemp; on destroy, a component that
 * passed false passes true back.
 */
using System;
using UnityEngine;

[Serializable]
public class EnableAndHideHead : MonoBehaviour
{
	public bool needEnable;
	
	public EnableAndHideHead ()
	{
		
	}
	
	public virtual void OnEnable()
	{
		StaticUIManager.singleTon.SetHeadTemp(this.needEnable);
	}
	
	public virtual void OnDestroy()
	{
		if (!this.needEnable)
		{
			StaticUIManager.singleTon.SetHeadTemp(true);
		}
	}
	
}
