// The start: Unity's part and no more. It starts the two server stand-ins on loopback (at
// GlobalOption's addresses), builds the objects the lobby scene holds with their fields filled (the
// managers, the HUD labels, the chat window, the leaderboard), runs frames, types and sends one chat
// message as a player would, and prints what the labels show.
using System;
using Sfs2X;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		LobbyServer lobby = LobbyServer.Start(GlobalOption.lobbyServerAd, GlobalOption.lobbyServerPort, "TheLobby");
		GameServer game = GameServer.Start(GlobalOption.masterServerAd);
		LobbyScene.Managers();
		HeadTextManager head = LobbyScene.HeadText();
		ChatManager chat = LobbyScene.Chat();
		RankList board = LobbyScene.Leaderboard();
		Host.Run(0.2f, 0.02f);

		lobby.Say("TheLobby", "{\"text\":\"Boss event tonight at eight\"}");
		ChatManager.OpenChat(0);
		chat.myInput.text = "Hello, commanders!";
		chat.gameObject.SendMessage("Send");
		Host.Run(0.2f, 0.02f);

		Console.WriteLine("Head text: " + head.myLabel.text);
		Console.WriteLine("Chat:" + chat.myLabel.text);
		Console.WriteLine("Leaderboard (" + board.curListName + "):");
		foreach (string row in LobbyScene.Rows(board))
			Console.WriteLine("  " + row);
		game.Stop();
		lobby.Stop();
	}
}
