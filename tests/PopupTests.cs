/*
 * Checks PopupManager's one-button window, its timed spinner and its web view popups. The
 * constructor builds a manager whose window and spinner start hidden. Popup<T> attaches a web view
 * component to an inactive object named webview and registers that object as the manager's
 * webviewPopup, which CallPopupWebview then opens. Java calls, logs and frame time are read from
 * Host.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PopupTests : World
{
    private readonly PopupManager manager;

    /// <summary>Counts the taps the manager passes on.</summary>
    public class TapCounter : MonoBehaviour
    {
        public int taps;
        void Tap(string s) { taps++; }
    }

    public PopupTests()
    {
        manager = Make<PopupManager>(m =>
        {
            m.oneButtonWindow = Group(false);
            m.oneButtonTitle = Label();
            m.oneButtonContent = Label();
            m.oneButtonLabel = Label();
            m.spinner = Group(false);
            m.spinnerLabel = Label();
        });
    }

    /// <summary>
    /// The object's name matters: it is what the popup sends as the web view's callback target.
    /// </summary>
    private T Popup<T>() where T : MonoBehaviour
    {
        GameObject go = Group(false);
        go.name = "webview";
        T popup = go.AddComponent<T>();
        manager.webviewPopup = go;
        return popup;
    }

    [Fact]
    public void OneButtonPopupAndSpinner()
    {
        TestAssHole test = Make<TestAssHole>();
        // One click opens the one-button window with its title and OK label, and also starts the
        // spinner with its text.
        test.gameObject.SendMessage("OnClick");
        Assert.True(manager.oneButtonWindow.activeSelf);
        Assert.Equal("菊花", manager.oneButtonTitle.text);
        Assert.Equal("OK", manager.oneButtonLabel.text);
        Assert.True(manager.spinner.activeSelf);
        Assert.Equal("傻逼豆", manager.spinnerLabel.text);

        // ButtonTap hides the window and logs the string it was sent.
        manager.gameObject.SendMessage("ButtonTap", "tapped");
        Assert.False(manager.oneButtonWindow.activeSelf);
        Assert.Contains("tapped", Host.logs);
        // The spinner is still up after 1.9 s and gone by 2.1 s, so its time ends between the two.
        Host.Run(1.9f, 0.1f);
        Assert.True(manager.spinner.activeSelf);
        Host.Run(0.2f, 0.1f);
        Assert.False(manager.spinner.activeSelf);
    }

    [Fact]
    public void WebviewPopupShowsThePageAndClosesOnce()
    {
        Application.platform = RuntimePlatform.Android;
        PopupWebview popup = Popup<PopupWebview>();
        popup.manager = manager;
        popup.but1Label = Label();
        popup.closeButton = Group();
        TapCounter counter = Make<TapCounter>();
        PopupManager.SetCallBack(counter.gameObject, "Tap");

        // The text before the <meow> separator is the URL and the text after it is the button
        // label.
        PopupManager.CallPopupWebview("http://127.0.0.1/notice<meow>Back");
        Assert.Equal(new object[] { "webview" }, LastCall("WebViewSetCallback").args);
        Assert.Equal("Back", popup.but1Label.text);
        // Show waits for the next frame. Its first seven arguments are the URL, four margins, a 5
        // and a float of 0.
        Assert.Null(LastCall("WebViewShow"));
        Host.Frame(0.02f);
        Assert.Equal(new object[] { "http://127.0.0.1/notice", 42, 345, 42, 408, 5, 0f }, LastCall("WebViewShow").args.Take(7));

        // Closing by message hides the popup. A second, direct OnClosed sends no further
        // WebViewClose, and the registered callback receives Tap only once.
        popup.SendMessage("OnClosed", "");
        Assert.False(popup.gameObject.activeSelf);
        popup.OnClosed();
        Assert.Single(Host.javaCalls, c => c.method == "WebViewClose");
        Assert.Equal(1, counter.taps);
    }

    [Fact]
    public void DeluxeWebviewTakesItsMarginsFromItsAnchors()
    {
        Application.platform = RuntimePlatform.Android;
        PopupWebviewDeluxe popup = Popup<PopupWebviewDeluxe>();
        popup.but1Label = Label();
        popup.myCamera = new GameObject("camera").AddComponent<Camera>();
        popup.myLeftDownAnchor = new GameObject().transform;
        popup.myLeftDownAnchor.position = new Vector3(40, 300, 0);
        popup.myUpRightAnchor = new GameObject().transform;
        popup.myUpRightAnchor.position = new Vector3(1040, 1700, 0);

        // For this popup type the label taken from the URL text is replaced by Close.
        PopupManager.CallPopupWebview("http://127.0.0.1/event<meow>OK");
        Host.Frame(0.02f);
        Assert.Equal("Close", popup.but1Label.text);
        // The lower-left anchor at (40, 300) supplies the 40 and 300 margins; the other two come
        // from the upper-right anchor at (1040, 1700) through the camera.
        Assert.Equal(new object[] { "http://127.0.0.1/event", 40, 220, 40, 300, 0 }, LastCall("WebViewShow").args.Take(6));
    }
}
