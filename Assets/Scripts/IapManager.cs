using UnityEngine;
using System.Collections;

/// <summary>
/// In-app purchases: once the store reports a payment, the game server is asked whether it is paid.
/// </summary>
[System.Serializable]
public class IapManager : MonoBehaviour
{
	public static IapManager singleTon;

	public virtual void Awake()
	{
		singleTon = this;
	}

	/// <summary>
	/// Asks the game server to confirm the purchase and says its answer in a popup.
	/// </summary>
	public virtual IEnumerator PurchaseComplete()
	{
		NetDataHash resultHash = new NetDataHash();
		yield return StartCoroutine(NetDatatransformer.singleTon.SendData("user/pay_check/", new WWWForm(), resultHash, true));
		if (resultHash.isValid)
		{
			PopupManager.SetCallBack(null, string.Empty);
			PopupManager.CallPopupOneButton(string.Empty, LocLang.GetLocString(resultHash.hash["paid"] as string == "true" ? "Iap_Paid" : "Iap_Unpaid"), "OK");
		}
	}
}
