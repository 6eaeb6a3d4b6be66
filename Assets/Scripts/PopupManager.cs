using UnityEngine;

/// <summary>
/// The popups: the one-button window, the waiting spinner and the web view popup. A tap closes the
/// open popup and is passed on to the callback set with SetCallBack.
/// </summary>
[System.Serializable]
public class PopupManager : MonoBehaviour
{
	public static PopupManager singleTon;
	public GameObject oneButtonWindow;
	public UILabel oneButtonTitle;
	public UILabel oneButtonContent;
	public UILabel oneButtonLabel;
	public GameObject spinner;
	public UILabel spinnerLabel;
	public GameObject webviewPopup;
	private GameObject openPopup;
	private static GameObject callBackObj;
	private static string callBackMethod;

	public virtual void Awake()
	{
		singleTon = this;
	}

	public static void SetCallBack(GameObject obj, string method)
	{
		callBackObj = obj;
		callBackMethod = method;
	}

	public static void CallPopupOneButton(string title, string content, string buttonText)
	{
		singleTon.oneButtonTitle.text = title;
		singleTon.oneButtonContent.text = content;
		singleTon.oneButtonLabel.text = buttonText;
		singleTon.Open(singleTon.oneButtonWindow);
	}

	/// <summary>
	/// Shows the web view popup; text is url&lt;meow&gt;caption.
	/// </summary>
	public static void CallPopupWebview(string text)
	{
		singleTon.Open(singleTon.webviewPopup);
		singleTon.webviewPopup.SendMessage("Reflesh", text);
	}

	public static void CallSpinner(string text)
	{
		singleTon.spinnerLabel.text = text;
		singleTon.spinner.SetActive(true);
	}

	public static void CancelSpinner()
	{
		singleTon.spinner.SetActive(false);
	}

	public virtual void ButtonTap(string str)
	{
		if (openPopup)
			openPopup.SetActive(false);
		openPopup = null;
		if (callBackObj)
			callBackObj.SendMessage(callBackMethod, str, SendMessageOptions.DontRequireReceiver);
	}

	private void Open(GameObject popup)
	{
		if (openPopup)
			openPopup.SetActive(false);
		openPopup = popup;
		popup.SetActive(true);
	}
}
