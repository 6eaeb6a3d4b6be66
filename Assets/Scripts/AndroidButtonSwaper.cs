/*
 * Once on Awake, exchanges this object's local position with targetTF's; with targetTF unassigned
 * nothing moves.
 */
using System;
using UnityEngine;

[Serializable]
public class AndroidButtonSwaper : MonoBehaviour
{
	public Transform targetTF;

	public AndroidButtonSwaper ()
	{
	}
	
	public virtual void Awake()
	{
		if (targetTF)
		{
			Vector3 localPosition = base.transform.localPosition;
			base.transform.localPosition = targetTF.transform.localPosition;
			targetTF.transform.localPosition = localPosition;
		}
	}
	
}
