/*
 * Places this object's local x past myLabel's text as label x-scale × relativeSize.x × mul + std,
 * e.g. 20 × 3 × 1 + 5 = 65. Awake caches the transforms that Update reuses, and both recompute x
 * so it follows text changes.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveForUIText : MonoBehaviour
{
	public UILabel myLabel;

	public Transform myTF;

	public Transform textTF;

	public float std;

	public float mul;
	
	public MoveForUIText ()
	{
		this.mul = 1f;
	}
	
	public virtual void Awake()
	{
		this.myTF = base.transform;
		this.textTF = this.myLabel.transform;
		float x = this.textTF.localScale.x * this.myLabel.relativeSize.x * this.mul + this.std;
		Vector3 localPosition = this.myTF.localPosition;
		localPosition.x = x;
		this.myTF.localPosition = localPosition;
	}
	
	public virtual void Update()
	{
		float x = this.textTF.localScale.x * this.myLabel.relativeSize.x * this.mul + this.std;
		Vector3 localPosition = this.myTF.localPosition;
		localPosition.x = x;
		this.myTF.localPosition = localPosition;
	}
	
}
