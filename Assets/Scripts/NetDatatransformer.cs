using UnityEngine;
using System.Collections;

/// <summary>
/// Posts forms to the game server, kept across scenes. A relative url is joined to
/// GlobalOption.masterServerAd, and the loaded player's id goes with the form.
/// </summary>
[System.Serializable]
public class NetDatatransformer : MonoBehaviour
{
	public static NetDatatransformer singleTon;

	public virtual void Awake()
	{
		singleTon = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Fills result from the reply: isValid is true when it parsed. A network error leaves it false
	/// and, with showError, says so in a popup.
	/// </summary>
	public virtual IEnumerator SendData(string url, WWWForm form, NetDataHash result, bool showError)
	{
		if (!url.Contains("://"))
			url = GlobalOption.masterServerAd + url;
		if (PlayerData.singleTon)
			form.AddField("uid", PlayerData.singleTon.playerId);
		WWW myWWW = new WWW(url, form);
		yield return myWWW;
		if (myWWW.error != null)
		{
			if (showError)
			{
				PopupManager.SetCallBack(null, string.Empty);
				PopupManager.CallPopupOneButton(string.Empty, LocLang.GetLocString("Net_Error"), "OK");
			}
			yield break;
		}
		result.rawData = myWWW.text;
		result.hash = JSON.ParseJSON(myWWW.text);
		result.isValid = result.hash != null;
	}
}
