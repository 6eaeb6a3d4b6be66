/*
 * Static wrapper that passes WebView show, close and callback requests to a Java object on
 * Android. Each Show overload first stores its own arguments in the shared static fields and then
 * sends the full set of eight settings. Values from earlier calls therefore carry over to later
 * ones. Show, Close and SetCallback all reuse one Java object, created on first use. On any other
 * platform the methods only update fields and make no native call.
 */
using UnityEngine;

public class WebViewBinding {
	/// <summary>
	/// URL sent on every Show; only overloads taking a URL replace it, so otherwise the last one
	/// set stays in use.
	/// </summary>
	public static string webURL = "http://www.baidu.com";
	/// <summary>
	/// Never interpreted in this class; it is only passed into the Java call, and only overloads
	/// with a posType argument change it.
	/// </summary>
	public static int positionType = 1;
	/// <summary>
	/// Close icon scale per the parameter docs below; stays 1 until an overload with a scale
	/// argument sets it.
	/// </summary>
	public static float picScale = 1f;
	/// <summary>
	/// Passed as-is to the Java call; only the two overloads taking closePicName ever change it.
	/// </summary>
	public static string closePictureName = "webview_close0";
	
	/// <summary>
	/// 打开WebView
	/// </summary>
	public static void Show()
	{
		// Stored fields are still updated on other platforms, so a later Show on Android picks
		// them up.
		if(Application.platform == RuntimePlatform.Android)
		{
			// Created here by whichever method runs first on Android, then kept in the static
			// field and reused by every later call.
			if(ajo == null) ajo = new AndroidJavaObject ("com.xl.webview.MainActivity");
			// Argument order and types (string, four ints, int, float, string) must match the Java
			// method, because the call is resolved from them; picScale must stay a float.
			ajo.Call("WebViewShow", webURL, marginLeft, marginTop, marginRight, marginBottom, positionType, picScale, closePictureName);
		}
	}
	/// <summary>
	/// 打开WebView
	/// </summary>
	/// <param name="URL">WebView指向网页地址</param>
	public static void Show(string URL)
	{
		// Only the URL changes here; margins, position type, scale and icon name keep their stored
		// values, with margins 0 if never set.
		webURL = URL;
		if(Application.platform == RuntimePlatform.Android)
		{
			if(ajo == null) ajo = new AndroidJavaObject ("com.xl.webview.MainActivity");
			ajo.Call("WebViewShow", webURL, marginLeft, marginTop, marginRight, marginBottom, positionType, picScale, closePictureName);
		}
	}
	/// <summary>
	/// 打开WebView
	/// </summary>
	/// <param name="left">WebView 左边界</param>
	/// <param name="top">WebView 上边界</param>
	/// <param name="right">WebView 右边界</param>
	/// <param name="bottom">WebView 下边界</param>
	public static void Show(int left, int top, int right, int bottom)
	{
		// Example: Show(10, 20, 30, 40) followed by Show(url) sends the new URL with margins 10,
		// 20, 30, 40 still applied.
		marginLeft = left;
		marginTop = top;
		marginRight = right;
		marginBottom = bottom;
		if(Application.platform == RuntimePlatform.Android)
		{
			if(ajo == null) ajo = new AndroidJavaObject ("com.xl.webview.MainActivity");
			ajo.Call("WebViewShow", webURL, marginLeft, marginTop, marginRight, marginBottom, positionType, picScale, closePictureName);
		}
	}
	/// <summary>
	/// 打开WebView
	/// </summary>
	/// <param name="URL">WebView指向网页地址</param>
	/// <param name="left">WebView 左边界</param>
	/// <param name="top">WebView 上边界</param>
	/// <param name="right">WebView 右边界</param>
	/// <param name="bottom">WebView 下边界</param>
	public static void Show(string URL, int left, int top, int right, int bottom)
	{
		webURL = URL;
		marginLeft = left;
		marginTop = top;
		marginRight = right;
		marginBottom = bottom;
		if(Application.platform == RuntimePlatform.Android)
		{
			if(ajo == null) ajo = new AndroidJavaObject ("com.xl.webview.MainActivity");
			ajo.Call("WebViewShow", webURL, marginLeft, marginTop, marginRight, marginBottom, positionType, picScale, closePictureName);
		}
	}
	/// <summary>
	/// 打开WebView
	/// </summary>
	public static void Show(int posType)
	{
		// A single int is always taken as the position type, never a margin; margins need the
		// four-int overload.
		positionType = posType;
		if(Application.platform == RuntimePlatform.Android)
		{
			if(ajo == null) ajo = new AndroidJavaObject ("com.xl.webview.MainActivity");
			ajo.Call("WebViewShow", webURL, marginLeft, marginTop, marginRight, marginBottom, positionType, picScale, closePictureName);
		}
	}
	/// <summary>
	/// 打开WebView
	/// </summary>
	public static void Show(int posType, float scale)
	{
		positionType = posType;
		// Overwrites the scale for this and all later Show calls until another scale-taking
		// overload runs.
		picScale = scale;
		if(Application.platform == RuntimePlatform.Android)
		{
			if(ajo == null) ajo = new AndroidJavaObject ("com.xl.webview.MainActivity");
			ajo.Call("WebViewShow", webURL, marginLeft, marginTop, marginRight, marginBottom, positionType, picScale, closePictureName);
		}
	}
	/// <summary>
	/// 打开WebView
	/// </summary>
	public static void Show(int posType, float scale, string closePicName)
	{
		positionType = posType;
		picScale = scale;
		// The icon name stays set for later calls, including the overloads that do not take one.
		closePictureName = closePicName;
		if(Application.platform == RuntimePlatform.Android)
		{
			if(ajo == null) ajo = new AndroidJavaObject ("com.xl.webview.MainActivity");
			ajo.Call("WebViewShow", webURL, marginLeft, marginTop, marginRight, marginBottom, positionType, picScale, closePictureName);
		}
	}
	/// <summary>
	/// 打开WebView
	/// </summary>
	/// <param name="URL">WebView指向网页地址</param>
	/// <param name="posType">WebView位置类型</param>
	public static void Show(string URL, int posType)
	{
		webURL = URL;
		positionType = posType;
		if(Application.platform == RuntimePlatform.Android)
		{
			if(ajo == null) ajo = new AndroidJavaObject ("com.xl.webview.MainActivity");
			ajo.Call("WebViewShow", webURL, marginLeft, marginTop, marginRight, marginBottom, positionType, picScale, closePictureName);
		}
	}
	/// <summary>
	/// 打开WebView
	/// </summary>
	/// <param name="URL">WebView指向网页地址</param>
	/// <param name="posType">WebView位置类型</param>
	/// <param name="scale">关闭图标的缩放比例</param>
	public static void Show(string URL, int posType, float scale)
	{
		webURL = URL;
		positionType = posType;
		picScale = scale;
		if(Application.platform == RuntimePlatform.Android)
		{
			if(ajo == null) ajo = new AndroidJavaObject ("com.xl.webview.MainActivity");
			ajo.Call("WebViewShow", webURL, marginLeft, marginTop, marginRight, marginBottom, positionType, picScale, closePictureName);
		}
	}
	/// <summary>
	/// 打开WebView
	/// </summary>
	/// <param name="URL">WebView指向网页地址</param>
	/// <param name="left">WebView 左边界</param>
	/// <param name="top">WebView 上边界</param>
	/// <param name="right">WebView 右边界</param>
	/// <param name="bottom">WebView 下边界</param>
	/// <param name="posType">WebView位置类型</param>
	public static void Show(string URL, int left, int top, int right, int bottom, int posType)
	{
		webURL = URL;
		marginLeft = left;
		marginTop = top;
		marginRight = right;
		marginBottom = bottom;
		// Position type joins the URL and margins here, while picScale and closePictureName keep
		// their stored values.
		positionType = posType;
		if(Application.platform == RuntimePlatform.Android)
		{
			if(ajo == null) ajo = new AndroidJavaObject ("com.xl.webview.MainActivity");
			ajo.Call("WebViewShow", webURL, marginLeft, marginTop, marginRight, marginBottom, positionType, picScale, closePictureName);
		}
	}
	/// <summary>
	/// 打开WebView
	/// </summary>
	/// <param name="URL">WebView指向网页地址</param>
	/// <param name="left">WebView 左边界</param>
	/// <param name="top">WebView 上边界</param>
	/// <param name="right">WebView 右边界</param>
	/// <param name="bottom">WebView 下边界</param>
	/// <param name="posType">WebView位置类型</param>
	/// <param name="scale">关闭图标的缩放比例</param>
	public static void Show(string URL, int left, int top, int right, int bottom, int posType, float scale)
	{
		webURL = URL;
		marginLeft = left;
		marginTop = top;
		marginRight = right;
		marginBottom = bottom;
		positionType = posType;
		// Only closePictureName is left at its stored value in this overload.
		picScale = scale;
		if(Application.platform == RuntimePlatform.Android)
		{
			if(ajo == null) ajo = new AndroidJavaObject ("com.xl.webview.MainActivity");
			ajo.Call("WebViewShow", webURL, marginLeft, marginTop, marginRight, marginBottom, positionType, picScale, closePictureName);
		}
	}
	/// <summary>
	/// 打开WebView
	/// </summary>
	/// <param name="URL">WebView指向网页地址</param>
	/// <param name="left">WebView 左边界</param>
	/// <param name="top">WebView 上边界</param>
	/// <param name="right">WebView 右边界</param>
	/// <param name="bottom">WebView 下边界</param>
	/// <param name="posType">WebView位置类型</param>
	/// <param name="scale">关闭图标的缩放比例</param>
	/// <param name="closePicName">关闭图标名称</param>
	public static void Show(string URL, int left, int top, int right, int bottom, int posType, float scale, string closePicName)
	{
		webURL = URL;
		marginLeft = left;
		marginTop = top;
		marginRight = right;
		marginBottom = bottom;
		positionType = posType;
		picScale = scale;
		// The one overload that replaces every stored setting, so its result does not depend on
		// earlier calls.
		closePictureName = closePicName;
		if(Application.platform == RuntimePlatform.Android)
		{
			if(ajo == null) ajo = new AndroidJavaObject ("com.xl.webview.MainActivity");
			ajo.Call("WebViewShow", webURL, marginLeft, marginTop, marginRight, marginBottom, positionType, picScale, closePictureName);
		}
	}

	/// <summary>
	/// 关闭WebView
	/// </summary>
	public static void Close()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// Creating the object here means Close works even if Show was never called.
			if(ajo == null) ajo = new AndroidJavaObject ("com.xl.webview.MainActivity");
			// No settings are sent, so the stored fields survive and the next Show reopens with
			// them.
			ajo.Call("WebViewClose");
		}
	}
	
	public static void SetCallback(string objName)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// Lazily creating the object here lets registration happen before any Show, as
			// WebViewListener does from Awake.
			if(ajo == null) ajo = new AndroidJavaObject ("com.xl.webview.MainActivity");
			ajo.Call("WebViewSetCallback", objName);
		}
	}

	/// <summary>
	/// Like the other statics these start at 0 and persist across calls; only overloads with
	/// left/top/right/bottom change them.
	/// </summary>
	public static int marginLeft;//WebView 左边界
	public static int marginTop;//WebView 上边界
	public static int marginRight;//WebView 右边界
	public static int marginBottom;//WebView 下边界

	/// <summary>
	/// Shared by all methods; null until the first call on Android.
	/// </summary>
	private static AndroidJavaObject ajo;//Android对象
}
