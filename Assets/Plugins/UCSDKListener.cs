/*
 * Registers its own GameObject name with UCSDKBinding on Awake and keeps the object across scene
 * loads, so the registered receiver stays alive. Its private methods are named after the SDK
 * results and only log what they get.
 */
using UnityEngine;

public class UCSDKListener : MonoBehaviour
{
	private void Awake()
	{
		UCSDKBinding.SetCallback(gameObject.name);
		// Without this, loading a new scene would destroy the receiver registered above.
		DontDestroyOnLoad(gameObject);
	}

	private void InitResult(string result)
	{
		Debug.Log("==> UC - InitResult - result : " + result);
	}

	private void LoginSucceeded(string sessionId)
	{
		Debug.Log("==> UC - LoginSucceeded");
	}

	private void LoginFailed()
	{
		Debug.Log("==> UC - LoginFailed");
	}

	private void LogOutSucceeded()
	{
		Debug.Log("==> UC - LogOutSucceeded");
	}

	private void LeavePlatform()
	{
		Debug.Log("==> UC - LeavePlatform");
	}

	private void PaySucceeded(string tradeId)
	{
		Debug.Log("==> UC - PaySucceeded - tradeId : " + tradeId);
	}

	private void PayFailed(string errCode)
	{
		Debug.Log("==> UC - PayFailed - errCode : " + errCode);
	}

	private void ExitResult(string result)
	{
		Debug.Log("==> UC - ExitResult - result : " + result);
	}
}
