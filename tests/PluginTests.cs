/*
 * Checks the native-plugin bindings. SFSLobbyBinding runs against a local LobbyServer plus a
 * second raw SmartFox client, while the web view, UC SDK and trust helpers are checked through the
 * Java calls Host records on Android. SFSLobbyBinding acts only inside ProcessEvents, and each
 * call handles one step of connecting, logging in, joining or delivering a message. The test
 * therefore calls it once per expected step and reads the callback log that LobbyCallbacks keeps.
 */
using System.Collections.Generic;
using System.Linq;
using Sfs2X;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

public class PluginTests : World
{
    /// <summary>Receives what SFSLobbyBinding sends to its callback object.</summary>
    public class LobbyCallbacks : MonoBehaviour
    {
        public List<string> got = new List<string>();
        void OnConnection(bool ok) { got.Add("OnConnection " + ok); }
        void OnConnectionLost(string reason) { got.Add("OnConnectionLost"); }
        /// <summary>
        /// The method names match the messages the binding sends, spelling included. Joining from
        /// the login callback means every login, including the one after a reconnect, rejoins
        /// TheLobby.
        /// </summary>
        void LoginSecceeded(string zone) { got.Add("LoginSecceeded " + zone); SFSLobbyBinding.JoinRoom("TheLobby"); }
        void OnPublicMessage(string[] m) { got.Add("OnPublicMessage " + string.Join("|", m)); }
    }

    [Fact]
    public void LobbyChatTransport()
    {
        LobbyServer server = LobbyServer.Start("127.0.0.1", 9701, "TheLobby");
        try
        {
            LobbyCallbacks cb = Make<LobbyCallbacks>();
            SFSLobbyBinding.SetCallback(cb.gameObject);
            // Login before Init only stores the credentials. Init starts the connection, the first
            // ProcessEvents delivers OnConnection and the second delivers the login result.
            SFSLobbyBinding.Login("alice", string.Empty, "Zone");
            SFSLobbyBinding.Init("127.0.0.1", 9701);
            SFSLobbyBinding.ProcessEvents();
            SFSLobbyBinding.ProcessEvents();
            Assert.True(SFSLobbyBinding.IsLoggedIn);
            Assert.Contains("LoginSecceeded Zone", cb.got);
            // The join requested from the login callback completes on this third call.
            SFSLobbyBinding.ProcessEvents();
            Assert.Equal(new[] { "TheLobby" }, SFSLobbyBinding.GetJoinedRoomNames());

            // A second client on the same server joins the room and speaks, so the binding
            // receives a message it did not send.
            SmartFox bob = new SmartFox(true);
            bob.Connect("127.0.0.1", 9701);
            bob.Send(new LoginRequest("bob", string.Empty, "Zone"));
            bob.Send(new JoinRoomRequest("TheLobby", string.Empty, -1));
            bob.Send(new PublicMessageRequest("hello", null, bob.JoinedRooms[0]));
            SFSLobbyBinding.ProcessEvents();
            // Each stored message is room, sender and text, in that order.
            Assert.Equal("TheLobby|bob|hello", string.Join("|", SFSLobbyBinding.GetPublicMessages("TheLobby", 0).Last()));
            Assert.Contains("OnPublicMessage TheLobby|bob|hello", cb.got);

            // Restarting the server drops every client, and the four calls below cover connection
            // lost, reconnect, login and the rejoin the callback asks for. The first three log
            // entries come from before the drop, so Skip(3) starts at the reconnect sequence.
            server.Stop();
            server = LobbyServer.Start("127.0.0.1", 9701, "TheLobby");
            for (int frame = 0; frame < 4; frame++) SFSLobbyBinding.ProcessEvents();
            Assert.Equal(new[] { "OnConnectionLost", "OnConnection True", "LoginSecceeded Zone" }, cb.got.Skip(3).Take(3));
            // The second client is not reconnected, so the rejoined room lists only the binding's
            // own user.
            Assert.Equal(new[] { "alice" }, SFSLobbyBinding.GetUserNames("TheLobby"));
            SFSLobbyBinding.SendPublicMessage("back", "TheLobby");
            SFSLobbyBinding.ProcessEvents();
            Assert.Equal("OnPublicMessage TheLobby|alice|back", cb.got.Last());

            // A deliberate disconnect is reported through the same OnConnectionLost callback.
            SFSLobbyBinding.Disconnect();
            for (int frame = 0; frame < 2; frame++) SFSLobbyBinding.ProcessEvents();
            Assert.Equal("OnConnectionLost", cb.got.Last());
            Assert.False(SFSLobbyBinding.IsConnected);

            // Nothing listens on 9702, so the attempt reports OnConnection False and the binding
            // stays disconnected.
            SFSLobbyBinding.Init("127.0.0.1", 9702);
            SFSLobbyBinding.ProcessEvents();
            Assert.Contains("OnConnection False", cb.got);
            Assert.False(SFSLobbyBinding.IsConnected);
        }
        finally
        {
            // Runs even when an assertion fails, so the port is freed for the next test.
            SFSLobbyBinding.Disconnect();
            server.Stop();
        }
    }

    [Fact]
    public void WebViewShowReachesJavaAndKeepsItsSettings()
    {
        // Off Android the binding makes no Java call.
        WebViewBinding.Show("http://127.0.0.1/page", 5, 6, 7, 8, 1);
        Assert.Empty(Host.javaCalls);

        Application.platform = RuntimePlatform.Android;
        // On Android the call reaches the web view activity with the close picture name appended
        // after the given arguments.
        WebViewBinding.Show("http://127.0.0.1/news", 10, 20, 30, 40, 2, 0.5f);
        Host.JavaCall call = LastCall("WebViewShow");
        Assert.Equal("com.xl.webview.MainActivity", call.className);
        Assert.Equal(new object[] { "http://127.0.0.1/news", 10, 20, 30, 40, 2, 0.5f, WebViewBinding.closePictureName }, call.args);
        // The one-argument overload reuses the last URL, margins and float, and changes only the
        // sixth argument, from 2 to 3.
        WebViewBinding.Show(3);
        Assert.Equal(new object[] { "http://127.0.0.1/news", 10, 20, 30, 40, 3, 0.5f, WebViewBinding.closePictureName }, LastCall("WebViewShow").args);
        Make<WebViewListener>().SendMessage("OnClosed", "");
        Assert.Contains("==> WebView - OnClosed", Host.logs);
    }

    [Fact]
    public void UcSdkCallsReachTheJavaSide()
    {
        Application.platform = RuntimePlatform.Android;
        // Landscape shows up as true in the fourth UCInit argument, inserted after the first three
        // given values; under Portrait below it is false.
        Screen.orientation = ScreenOrientation.LandscapeRight;
        UCSDKBinding.Init(1, 2, 3, 4, true, false, true);
        UCSDKListener listener = Make<UCSDKListener>();
        // The callback name sent stays UCSDKListener after the object is renamed, so it does not
        // follow the object's name.
        listener.gameObject.name = "renamed";
        UCSDKBinding.Login();
        UCSDKBinding.Pay("trade1", "0.01");
        // Hiding the float button is sent as UCShowFloatButton(false).
        UCSDKBinding.HideFloatButton();
        Assert.All(Host.javaCalls, c => Assert.Equal("com.xl.ucsdk.MainActivity", c.className));
        Assert.Equal(new object[] { 1, 2, 3, true, 4, true, false, true }, LastCall("UCInit").args);
        Assert.Equal(new object[] { "UCSDKListener" }, LastCall("UCSetCallback").args);
        Assert.NotNull(LastCall("UCLogin"));
        Assert.Equal(new object[] { "trade1", "0.01" }, LastCall("UCPay").args);
        Assert.Equal(new object[] { false }, LastCall("UCShowFloatButton").args);
        foreach (string callback in new[] { "LoginFailed", "LogOutSucceeded", "LeavePlatform" })
        {
            listener.SendMessage(callback, "");
            Assert.Contains("==> UC - " + callback, Host.logs);
        }

        Screen.orientation = ScreenOrientation.Portrait;
        UCSDKBinding.Init(1, 2, 3);
        Assert.Equal(false, LastCall("UCInit").args[3]);
    }

    [Fact]
    public void TrustEveryoneAtStart()
    {
        Application.platform = RuntimePlatform.Android;
        Make<TrustEveryoneTest>();
        // The TrustEveryone call happens on the first frame, not when the component is made.
        Host.Frame(0.02f);
        Host.JavaCall call = LastCall("TrustEveryone");
        Assert.Equal("com.xl.trusteveryone.MainActivity", call.className);
    }

    [Fact]
    public void DemoButtonsMakeTheirCalls()
    {
        Application.platform = RuntimePlatform.Android;
        Make<UCSDKDemo>();
        Make<WebViewDemo>();
        // UCSDKDemo initialises the SDK as it is made, before any frame.
        Assert.NotNull(LastCall("UCInit"));
        // Host.guiClick names the GUI button that reports a click on the next frame, and only that
        // button's call is made.
        Host.guiClick = "EnterUserCenter";
        Host.Frame(0.02f);
        Assert.NotNull(LastCall("UCEnterUserCenter"));
        Assert.Null(LastCall("UCExit"));
        Host.guiClick = "Show";
        Host.Frame(0.02f);
        // The demo's Show button passes fixed margins, a sixth argument of 1, a float of 1 and its
        // own close picture name.
        Assert.Equal(new object[] { "http://203.0.113.10:37002/sys/notice/", 108, 384, 108, 384, 1, 1f, "webview_close0" }, LastCall("WebViewShow").args);
        Host.guiClick = "Close";
        Host.Frame(0.02f);
        Assert.NotNull(LastCall("WebViewClose"));
    }

    [Fact]
    public void SymbolTestLogsItsMarkerAtStart()
    {
        Make<SymbolTest>();
        // The marker is logged on the first frame, not when the component is made.
        Assert.DoesNotContain("shabidou2", Host.logs);
        Host.Frame(0.02f);
        Assert.Contains("shabidou2", Host.logs);
    }
}
