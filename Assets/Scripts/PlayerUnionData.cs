using UnityEngine;

[System.Serializable]
public class PlayerUnionData : MonoBehaviour
{
	public static PlayerUnionData singleTon;
	public string playerUnionId = string.Empty;
	public string playerUnionOffice = string.Empty;

	public virtual void Awake()
	{
		singleTon = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// The player is out of the union: no union and no office.
	/// </summary>
	public virtual void FuckedOffFromUnion()
	{
		playerUnionId = string.Empty;
		playerUnionOffice = string.Empty;
	}
}
