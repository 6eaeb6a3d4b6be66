/*
 * Each frame, fades myWidget's color from myColor1 to myColor2 and back, each one-way fade taking
 * one second of real time regardless of time scale.
 */
using System;
using UnityEngine;

[Serializable]
public class NGUIWidgetFlash : MonoBehaviour
{
	public UIWidget myWidget;

	public Color myColor1;

	public Color myColor2;
	
	public NGUIWidgetFlash ()
	{
		this.myColor1 = Color.white;
		this.myColor2 = Color.gray;
	}
	
	public virtual void Update()
	{
		this.myWidget.color = Color.Lerp(this.myColor1, this.myColor2, Mathf.PingPong(Time.realtimeSinceStartup * 1f, 1f));
	}
	
}
