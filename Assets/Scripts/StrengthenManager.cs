using UnityEngine;

[System.Serializable]
public class StrengthenManager : MonoBehaviour
{
	/// <summary>
	/// Set while the strengthen screen covers the scene, so the cameras behind it can close.
	/// </summary>
	public static bool needCloseCamera;
}
