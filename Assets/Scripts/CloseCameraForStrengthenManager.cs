/*
 * Caches this object's camera on Awake, then each frame keeps it enabled exactly when
 * StrengthenManager.needCloseCamera is false, writing only when the state differs.
 */
using System;
using UnityEngine;

[Serializable]
public class CloseCameraForStrengthenManager : MonoBehaviour
{
	public Camera myCam;
	
	public CloseCameraForStrengthenManager ()
	{
		
	}
	
	public virtual void Awake()
	{
		this.myCam = base.camera;
	}
	
	public virtual void Start()
	{

	}
	
	public virtual void Update()
	{
		if (this.myCam.enabled == StrengthenManager.needCloseCamera)
		{
			this.myCam.enabled = !StrengthenManager.needCloseCamera;
		}
	}
	
}
