/// <summary>
/// Shows a web page inside a popup whose pixel bounds come from two scene anchors projected through
/// a camera. Awake passes this object's name to WebViewBinding.SetCallback, Reflesh sets the button
/// caption, then shows the page a frame later, and OnClosed closes the view at most once and
/// reports an empty tap to the manager.
/// </summary>
[System.Serializable]
public class PopupWebviewDeluxe : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Gets ButtonTap with an empty string when the view is closed.
    /// </summary>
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
        // Guards against closing and reporting to manager twice.
        if (messageSent) return;
        WebViewBinding.Close();
        messageSent = true;
        manager.ButtonTap(string.Empty);
    }

    public virtual System.Collections.IEnumerator Reflesh(string text)
    {
        // Same url<meow>caption format as PopupWebview.
        string[] tempStrs = System.Text.RegularExpressions.Regex.Split(text, "<meow>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        // Text without the marker splits into one element, so the whole text is used as the URL.
        if (tempStrs.Length > 1)
            if (tempStrs[1] == string.Empty || tempStrs[1] == "OK")
                but1Label.text = GlobalFormulaForEquipSystem.GetACutFormString(CSDefault, "{l}", GlobalOption.langIndex);
            else
                but1Label.text = tempStrs[1];
        else
            but1Label.text = string.Empty;
        // Page bounds follow the two scene anchors, projected to screen pixels.
        UnityEngine.Vector2 leftDown = myCamera.WorldToScreenPoint(myLeftDownAnchor.position);
        // WorldToScreenPoint returns a Vector3; assigning it to a Vector2 drops the depth.
        UnityEngine.Vector2 upRight = myCamera.WorldToScreenPoint(myUpRightAnchor.position);
        // Both anchor positions are read before this frame wait.
        yield return null;
        // Screen y grows upward, so the top offset is Screen.height minus the upper-right y: 1920
        // - 1700 = 220.
        WebViewBinding.Show(tempStrs[0], (int)leftDown.x, (int)(UnityEngine.Screen.height - upRight.y), (int)leftDown.x, (int)leftDown.y, 0);
    }

    public virtual void ChangeInfo(string text)
    {
        ;
    }

}
