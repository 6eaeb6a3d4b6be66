/*
 * Shows a faction portrait for its slot index when enabled, and passes that index to
 * PlayerCreatManager.singleTon when clicked.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerPortraitButton : MonoBehaviour
{
	public int myIndex = 0;
	public UISprite myProtait = null;
	public virtual void OnEnable()
	{
		// The sprite name is the faction value followed by the one-based index, so a myIndex of 0
		// appends 1.
		myProtait.spriteName = string.Empty + GlobalOption.playerFaction + (myIndex + 1);
	}

	public virtual void OnClick()
	{
		PlayerCreatManager.singleTon.PortaitSelect(myIndex);
	}

	public virtual void Main()
	{ }
}
