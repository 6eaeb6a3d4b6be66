/*
 * Holds the last portrait index passed to PortaitSelect, for other code to read through singleTon.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCreatManager : MonoBehaviour
{
	public static PlayerCreatManager singleTon;
	public int selectedPortrait;

	public virtual void Awake()
	{
		singleTon = this;
	}

	public virtual void PortaitSelect(int index)
	{
		selectedPortrait = index;
	}
}
