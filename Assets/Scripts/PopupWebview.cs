/// <summary>
/// Shows a web view sized to the screen and reports its closing as a popup button tap: Reflesh sets
/// the label, stretches the window and opens the view, and OnClosed closes it and notifies the
/// manager.
/// </summary>
[System.Serializable]
public class PopupWebview : UnityEngine.MonoBehaviour
{
    public PopupManager manager;
    public bool messageSent;
    public UILabel but1Label;
    public UnityEngine.Transform myLeftDownAnchor;
    public UnityEngine.Transform myUpRightAnchor;
    public UnityEngine.Camera myCamera;
    public UnityEngine.Transform myWindow;
    public UnityEngine.GameObject closeButton;
    public UILabel loadingLabel;
    [System.NonSerialized]
    public static string CSDefault = "Close{l}关闭";
    public virtual void Awake()
    {
        WebViewBinding.SetCallback(gameObject.name);
    }

    public virtual void OnClosed()
    {
        // messageSent makes the close and the ButtonTap report happen at most once per instance.
        if (messageSent) return;
        WebViewBinding.Close();
        messageSent = true;
        manager.ButtonTap(string.Empty);
    }

    public virtual System.Collections.IEnumerator Reflesh(string text)
    {
        // Text before the first "<meow>" (any case) goes to Show; a second piece becomes the
        // button label, with empty or "OK" using the localized CSDefault.
        string[] tempStrs = System.Text.RegularExpressions.Regex.Split(text, "<meow>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        if (tempStrs.Length > 1)
            if (tempStrs[1] == string.Empty || tempStrs[1] == "OK")
                but1Label.text = GlobalFormulaForEquipSystem.GetACutFormString(CSDefault, "{l}", GlobalOption.langIndex);
            else
                but1Label.text = tempStrs[1];
        else
            but1Label.text = string.Empty;
        float screenX = UnityEngine.Screen.width;
        float screenY = UnityEngine.Screen.height;
        // For 1080x1920, yRate is 1920/1080/1.3333334 ≈ 1.333 and topSide is (1920−1440)/2 = 240,
        // the height beyond a width×4/3 area.
        float yRate = screenY / screenX / 1.3333334f;
        float topSide = (UnityEngine.Screen.height - UnityEngine.Screen.width * 1.3333334f) / 2;
        if (myWindow)
        {
            float scaledY = myWindow.localScale.y * yRate;
            UnityEngine.Vector3 windowScale = myWindow.localScale;
            windowScale.y = scaledY;
            myWindow.localScale = windowScale;
        }
        // At 1080 wide girdSize is 42, so Show gets 42, 345, 42 and 408 in that example.
        float girdSize = 42f * screenX / 1080;
        yield return null;
        if (closeButton)
            WebViewBinding.Show(tempStrs[0], (int)girdSize, (int)(girdSize * 2.5f + topSide), (int)girdSize, (int)(girdSize * 4 + topSide), 5, 0);
        else
            WebViewBinding.Show(tempStrs[0], (int)girdSize, (int)(girdSize * 2.5f + topSide), (int)girdSize, (int)(girdSize * 4 + topSide), 5, 1);
    }

    public virtual void CloseWebView()
    {
        WebViewBinding.Close();
    }

    public virtual void ChangeInfo(string text)
    {
        ;
    }

}
