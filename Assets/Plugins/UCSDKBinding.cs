/*
 * Forwards SDK calls from C# to a single Java object on Android. The object is created on first
 * use by whichever method runs first and is reused afterwards. On any other platform every call
 * does nothing, and GetSessionId returns an empty string. The Init overloads all call UCInit with
 * the same eight arguments and fill the omitted ones with fixed defaults. SetCallback passes a
 * GameObject name to the Java side; UCSDKListener passes its own.
 */
using UnityEngine;

public class UCSDKBinding
{
	/// <summary>
	/// Every method repeats the null check, so the order of calls does not matter for creating the
	/// object.
	/// </summary>
	private static AndroidJavaObject ajo;

	/// <summary>
	/// Uses button position 4, with pay history on and both account switching and debug off.
	/// </summary>
	public static void Init(int cpId, int gameId, int serverId)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (ajo == null)
			{
				ajo = new AndroidJavaObject("com.xl.ucsdk.MainActivity");
			}
			// Landscape is true only for LandscapeLeft or LandscapeRight, read at call time; any
			// other orientation value sends false.
			ajo.Call("UCInit", cpId, gameId, serverId, (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight), 4, true, false, false);
		}
	}

	/// <summary>
	/// Same defaults as above, but with a chosen button position.
	/// </summary>
	public static void Init(int cpId, int gameId, int serverId, int floatBtnPos)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (ajo == null)
			{
				ajo = new AndroidJavaObject("com.xl.ucsdk.MainActivity");
			}
			ajo.Call("UCInit", cpId, gameId, serverId, (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight), floatBtnPos, true, false, false);
		}
	}

	/// <summary>
	/// Adds the debug flag; pay history stays on and account switching stays off.
	/// </summary>
	public static void Init(int cpId, int gameId, int serverId, int floatBtnPos, bool isDebug)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (ajo == null)
			{
				ajo = new AndroidJavaObject("com.xl.ucsdk.MainActivity");
			}
			ajo.Call("UCInit", cpId, gameId, serverId, (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight), floatBtnPos, true, false, isDebug);
		}
	}

	/// <summary>
	/// Full form; the shorter overloads send the same argument order with fixed values in place of
	/// the omitted parameters.
	/// </summary>
	public static void Init(int cpId, int gameId, int serverId, int floatBtnPos, bool enablePayHistory, bool enableSwitchingAccount, bool isDebug)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (ajo == null)
			{
				ajo = new AndroidJavaObject("com.xl.ucsdk.MainActivity");
			}
			ajo.Call("UCInit", cpId, gameId, serverId, (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight), floatBtnPos, enablePayHistory, enableSwitchingAccount, isDebug);
		}
	}

	public static void Login()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (ajo == null)
			{
				ajo = new AndroidJavaObject("com.xl.ucsdk.MainActivity");
			}
			ajo.Call("UCLogin");
		}
	}

	/// <summary>
	/// The only call that returns a result; off Android it returns an empty string without touching
	/// Java.
	/// </summary>
	public static string GetSessionId()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (ajo == null)
			{
				ajo = new AndroidJavaObject("com.xl.ucsdk.MainActivity");
			}
			return ajo.Call<string>("UCGetSessionId");
		}
		return string.Empty;
	}

	public static void LogOut()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (ajo == null)
			{
				ajo = new AndroidJavaObject("com.xl.ucsdk.MainActivity");
			}
			ajo.Call("UCLogOut");
		}
	}

	/// <summary>
	/// Show and hide share UCShowFloatButton and differ only in the flag.
	/// </summary>
	public static void ShowFloatButton()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (ajo == null)
			{
				ajo = new AndroidJavaObject("com.xl.ucsdk.MainActivity");
			}
			ajo.Call("UCShowFloatButton", true);
		}
	}

	public static void HideFloatButton()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (ajo == null)
			{
				ajo = new AndroidJavaObject("com.xl.ucsdk.MainActivity");
			}
			ajo.Call("UCShowFloatButton", false);
		}
	}

	public static void EnterUserCenter()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (ajo == null)
			{
				ajo = new AndroidJavaObject("com.xl.ucsdk.MainActivity");
			}
			ajo.Call("UCEnterUserCenter");
		}
	}

	public static void Pay(string tradeId, string price)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (ajo == null)
			{
				ajo = new AndroidJavaObject("com.xl.ucsdk.MainActivity");
			}
			ajo.Call("UCPay", tradeId, price);
		}
	}

	public static void Exit()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (ajo == null)
			{
				ajo = new AndroidJavaObject("com.xl.ucsdk.MainActivity");
			}
			ajo.Call("UCExit");
		}
	}

	/// <summary>
	/// The name is passed as a string, so renaming that GameObject later leaves the Java side
	/// holding the old name.
	/// </summary>
	public static void SetCallback(string objName)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (ajo == null)
			{
				ajo = new AndroidJavaObject("com.xl.ucsdk.MainActivity");
			}
			ajo.Call("UCSetCallback", objName);
		}
	}
}
