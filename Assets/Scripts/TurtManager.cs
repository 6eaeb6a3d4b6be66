using UnityEngine;

[System.Serializable]
public class TurtManager : MonoBehaviour
{
	/// <summary>
	/// Set while the tutorial is on screen.
	/// </summary>
	public static bool displaying;
}
