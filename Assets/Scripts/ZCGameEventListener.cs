/*
 * Component that only keeps its object alive across scene loads.
 */
#pragma warning disable 109
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public class ZCGameEventListener : MonoBehaviour
{
	public virtual void  Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	public virtual void  Main()
	{
	}

}
