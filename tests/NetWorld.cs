using System;
using System.Net;
using System.Net.Sockets;
using Sfs2X;
using UnityEngine;
using Xunit;

/// <summary>
/// A scene with the game's two servers on loopback and the lobby scene's managers (the signed-in
/// player u15, "Tiger", VIP 3). The static state the classes keep is reset first.
/// </summary>
public abstract class NetWorld : World, IDisposable
{
	protected readonly LobbyServer lobby;
	protected readonly GameServer server;
	protected readonly PlayerUnionData union;
	protected readonly PopupManager popup;

	protected NetWorld()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		GlobalOption.masterServerAd = "http://127.0.0.1:" + port + "/";
		GlobalOption.lobbyServerAd = "127.0.0.1";
		GlobalOption.lobbyServerPort = port;
		GlobalOption.playerUdid = null;
		GlobalOption.udidFail = false;
		ChatManager.singleTon = null;
		ChatManager.chatIsOpen = false;
		ChatManager.lastUnionId = string.Empty;
		ChatManager.joiningUnionId = null;
		ChatManager.currentRoomName = null;
		SFSLobbyEventListener.needJoinUnions.Clear();
		UCSDKEventListener.floatButtonDisplaying = true;
		lobby = LobbyServer.Start("127.0.0.1", port, "TheLobby");
		server = GameServer.Start(GlobalOption.masterServerAd);
		LobbyScene.Managers();
		union = PlayerUnionData.singleTon;
		popup = PopupManager.singleTon;
	}

	public void Dispose()
	{
		lobby.Stop();
		server.Stop();
		Assert.Empty(Host.errors);
	}

	protected static void Frames()
	{
		Host.Run(0.2f, 0.02f);
	}

	/// <summary>NGUI's click: the message sent by name, then frames.</summary>
	protected static void Click(Component target, string message)
	{
		target.gameObject.SendMessage(message);
		Frames();
	}
}
