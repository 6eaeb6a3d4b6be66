/*
 * Connects the game to the UC SDK. Awake initialises the SDK with the store ids and registers this
 * object's name for callbacks, and the callback methods handle login, logout, payment and exit. A
 * login session id is checked with the master server: on success the player's udid is set,
 * otherwise udidFail is flagged. The SDK float button is hidden in the Start and MainGame scenes
 * or while TurtManager is displaying, and shown again on a later scene load.
 */
#pragma warning disable 109
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
[System.Serializable]
public class UCSDKEventListener : MonoBehaviour
{
	[System.NonSerialized]
	public static bool floatButtonDisplaying = true;

	// Values issued by the store platform; fill in before building.
	private const int UcGameId = 0;
	private const int UcCpId = 0;

	public virtual IEnumerator LoginSucceeded( string sessionId  )
	{
		WWWForm form = new WWWForm();
		NetDataHash resultHash = new NetDataHash();
		form.AddField("tokenKey", sessionId);
		Debug.Log(("\n====== masterServerAd : " + GlobalOption.masterServerAd));
		yield return StartCoroutine(NetDatatransformer.singleTon.SendData((GlobalOption.masterServerAd + "platform/uc/login_check/"), form, resultHash, true));
		// Both an invalid response and a state code other than "1" set udidFail. Success sets the
		// udid to "UC_" plus the returned ucid.
		if (resultHash.isValid)
		{
			Debug.Log(("\n====== rawData : " + resultHash.rawData));
			Hashtable stateHash = resultHash.hash["state"] as Hashtable;
			if (stateHash["code"] as string=="1")
			{
				Hashtable dataHash = resultHash.hash["data"] as Hashtable;
				GlobalOption.playerUdid = ("UC_" + dataHash["ucid"] as string);
			}
			else
			{
				GlobalOption.udidFail = true;
			}
		}
		else
		{
			GlobalOption.udidFail = true;
		}
		Debug.Log("==> UC - LoginSucceeded");
	}

	public virtual void  LoginFailed()
	{
		GlobalOption.udidFail = true;
		Debug.Log("==> UC - LoginFailed");
	}

	public virtual void  LogOutSucceeded()
	{
		PlayerData.singleTon.Logout();
		Debug.Log("==> UC - LogOutSucceeded");
	}

	public virtual void  PaySucceeded( string tradeId  )
	{
		StartCoroutine(IapManager.singleTon.PurchaseComplete());
		Debug.Log(("==> UC - PaySucceeded - tradeId : " + tradeId));
	}

	public virtual void  ExitResult( string result  )
	{
		Debug.Log(("==> UC - ExitResult - result : " + result));
		// Only result "0" quits the application.
		if (result=="0")
			Application.Quit();
	}

	public virtual void  Awake()
	{
		UCSDKBinding.Init(UcGameId, UcCpId, 0, 4, true, true, false);
		UCSDKBinding.SetCallback(gameObject.name);
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	public virtual void  OnLevelWasLoaded()
	{
		// The button is shown again only once PlayerData exists. Update hides it again whenever
		// the loaded scene is Start or MainGame.
		if (!floatButtonDisplaying && PlayerData.singleTon != null)
		{
			UCSDKBinding.ShowFloatButton();
			floatButtonDisplaying = true;
		}
	}

	public virtual void  Update()
	{
		// The flag keeps the hide call from repeating every frame.
		if (floatButtonDisplaying && (Application.loadedLevelName=="Start" || Application.loadedLevelName=="MainGame" || TurtManager.displaying))
		{
			UCSDKBinding.HideFloatButton();
			floatButtonDisplaying = false;
		}
	}

	public virtual void  Main()
	{
	}

}
