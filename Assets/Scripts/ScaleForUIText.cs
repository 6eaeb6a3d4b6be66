/*
 * Stretches this object's x scale to track the label's width, computed as label x scale times
 * relative size times mul plus std, in Awake and every frame.
 */
using UnityEngine;
using System;

#pragma warning disable 162

[Serializable]
public class ScaleForUIText : MonoBehaviour
{
	public UILabel myLabel;
	public Transform myTF;
	public Transform textTF;

	public float std;
	public float mul;
   public ScaleForUIText()
   {
      // With mul at 1 the label width passes through unscaled.
      mul = 1;
   }

	public virtual void  Awake()
	{
		myTF = transform;
		textTF = myLabel.transform;

		myTF.localScale = new Vector3((textTF.localScale.x * myLabel.relativeSize.x * mul) + std, myTF.localScale.y, myTF.localScale.z);
	}

	public virtual void  Update()
	{
	myTF.localScale = new Vector3((textTF.localScale.x * myLabel.relativeSize.x * mul) + std, myTF.localScale.y, myTF.localScale.z);
	}
    public virtual void Main() { }
}
