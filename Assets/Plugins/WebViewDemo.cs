/*
 * Test screen with two buttons that open a web page through WebViewBinding and close it.
 */
using UnityEngine;

public class WebViewDemo : MonoBehaviour
{
	private void OnGUI()
	{
		if (GUI.Button(new Rect(10, 10, 200, 90), "Show"))
		{
			// A tenth of the screen width and a fifth of its height are each passed twice, so
			// those values scale with screen size.
			WebViewBinding.Show("http://203.0.113.10:37002/sys/notice/", Screen.width / 10, Screen.height / 5, Screen.width / 10, Screen.height / 5, 1, 1f, "webview_close0");
		}

		if (GUI.Button(new Rect(10, 110, 200, 90), "Close"))
		{
			WebViewBinding.Close();
		}

	}
}
