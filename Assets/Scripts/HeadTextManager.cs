using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the lobby's notices on the head-text label.
/// </summary>
[System.Serializable]
public class HeadTextManager : MonoBehaviour
{
	public static HeadTextManager singleTon;
	public UILabel myLabel;

	public virtual void Awake()
	{
		singleTon = this;
	}

	/// <summary>
	/// json is the notice, {"text":...}; its text goes on the label.
	/// </summary>
	public static void PushJson(string json)
	{
		Hashtable notice = JSON.ParseJSON(json);
		if (singleTon && notice != null && notice["text"] is string)
			singleTon.myLabel.text = notice["text"] as string;
	}
}
