using UnityEngine;

[System.Serializable]
public class StaticUIManager : MonoBehaviour
{
	public static StaticUIManager singleTon;
	public GameObject head;

	public virtual void Awake()
	{
		singleTon = this;
	}

	/// <summary>
	/// Shows or hides the header.
	/// </summary>
	public virtual void SetHeadTemp(bool display)
	{
		head.SetActive(display);
	}
}
