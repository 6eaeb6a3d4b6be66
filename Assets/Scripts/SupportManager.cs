using UnityEngine;

/// <summary>
/// The player's supports (air strikes, repairs...) and their powers by support index.
/// </summary>
[System.Serializable]
public class SupportManager : MonoBehaviour
{
	public static SupportManager singleTon;
	public float[] myPowers = new float[0];

	public virtual void Awake()
	{
		singleTon = this;
	}

	/// <summary>
	/// That support's power, 0 when the player has none.
	/// </summary>
	public virtual float GetPower(int index)
	{
		return index >= 0 && index < myPowers.Length ? myPowers[index] : 0f;
	}
}
