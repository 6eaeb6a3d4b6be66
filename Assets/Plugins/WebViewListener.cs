/*
 * Registers its GameObject's name as the WebView callback target on Awake, then logs each
 * load-start, load-finish, load-failure and close notification it receives.
 */
using UnityEngine; 

public class WebViewListener : MonoBehaviour
{
	void Awake()
	{
		WebViewBinding.SetCallback(this.gameObject.name);
	}

	void OnLoadStart(string url)
	{
		Debug.Log("==> WebView - OnLoadStart - url : " + url);
	}
	
	void OnLoadFinish(string url)
	{
		Debug.Log("==> WebView - OnLoadFinish - url : " + url);
	}

	void OnLoadFaile(string url)
	{
		Debug.Log("==> WebView - OnLoadFaile - url : " + url);
	}
	
	void OnClosed()
	{
		Debug.Log("==> WebView - OnClosed");
	}
}
