/*
 * Empty component whose Main method does nothing.
 */
#pragma warning disable 109
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public class UnionPayEventListener : MonoBehaviour
{
	public virtual void  Main()
	{
	}

}
