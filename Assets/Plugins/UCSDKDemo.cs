/*
 * Test screen for UCSDKBinding: it initializes with zero ids on Awake and draws a column of
 * buttons, one per binding method.
 */
using UnityEngine;

public class UCSDKDemo : MonoBehaviour
{
	private void Awake()
	{
		// Zero ids and button position 4, with pay history, account switching and debug all
		// enabled.
		UCSDKBinding.Init(0, 0, 0, 4, true, true, true);
	}

	private void OnGUI()
	{
		if (GUI.Button(new Rect(10, 10, 200, 90), "Login"))
		{
			UCSDKBinding.Login();
		}

		if (GUI.Button(new Rect(10, 110, 200, 90), "LogOut"))
		{
			UCSDKBinding.LogOut();
		}

		if (GUI.Button(new Rect(10, 210, 200, 90), "ShowFloatButton"))
		{
			UCSDKBinding.ShowFloatButton();
		}

		if (GUI.Button(new Rect(10, 310, 200, 90), "HideFloatButton"))
		{
			UCSDKBinding.HideFloatButton();
		}

		if (GUI.Button(new Rect(10, 410, 200, 90), "EnterUserCenter"))
		{
			UCSDKBinding.EnterUserCenter();
		}

		if (GUI.Button(new Rect(10, 510, 200, 90), "Pay"))
		{
			// The current local time, formatted to the second, serves as the trade id, so presses
			// within the same second reuse an id; the price is the string 0.01.
			UCSDKBinding.Pay(System.DateTime.Now.ToString("yyyyMMddHHmmss"), "0.01");
		}

		if (GUI.Button(new Rect(10, 610, 200, 90), "Exit"))
		{
			UCSDKBinding.Exit();
		}

	}
}
