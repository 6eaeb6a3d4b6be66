/*
 * Drives the chat window, the union room and the lobby's notices against the NetWorld lobby
 * server, with a second SmartFox client acting as another player. Chat lines travel as
 * name{n}vip{n}text, and each step is followed by Frames before the asserts.
 */
using Sfs2X;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

/// <summary>The chat window, the union room and the lobby's notices, against the lobby server.</summary>
public class ChatTests : NetWorld
{
	private readonly ChatManager chat;

	public ChatTests()
	{
		chat = LobbyScene.Chat();
	}

	/// <summary>Another player in the lobby, saying each text.</summary>
	private static void OtherSays(params string[] texts)
	{
		// A separate client logs in as u02, sends the texts to the lobby and disconnects; Frames
		// then lets the chat receive them.
		SmartFox other = new SmartFox(true);
		other.Connect(GlobalOption.lobbyServerAd, GlobalOption.lobbyServerPort);
		other.Send(new LoginRequest("u02", string.Empty, "BasicExamples"));
		other.Send(new JoinRoomRequest("TheLobby", string.Empty, -1));
		foreach (string text in texts) other.Send(new PublicMessageRequest(text, null, other.JoinedRooms[0]));
		other.KillConnection();
		Frames();
	}

	private void JoinUnionRoom()
	{
		lobby.AddRoom("u7");
		union.playerUnionId = "u7";
		chat.StartCoroutine(chat.JoinUnion("u7"));
		Frames();
	}

	[Fact]
	public void ChatShowsTheLobbyAndSendsToTheOpenRoom()
	{
		Frames();
		OtherSays("Kestrel{n}3{n}hello", "Rook{n}0{n}hi", "not a chat line");
		ChatManager.OpenChat(0);
		// The line without {n} fields is dropped; VIP 0 gets no tag, VIP 3 a yellow [VIP3].
		Assert.Equal("\n[ffff00][VIP3][-][8888ff]Kestrel:[-]hello\n[8888ff]Rook:[-]hi", chat.myLabel.text);

		chat.myInput.text = "ready";
		Click(chat, "Send");
		Assert.Equal(string.Empty, chat.myInput.text);
		// This player is Tiger with id u15, and the sent text keeps the same name{n}vip{n}text
		// form.
		Assert.Equal(new[] { "TheLobby", "u15", "Tiger{n}3{n}ready" }, SFSLobbyBinding.GetPublicMessages("TheLobby", 1)[0]);
		OtherSays("Kestrel{n}3{n}welcome");
		Assert.EndsWith("[ffff00][VIP3][-][8888ff]Tiger:[-]ready\n[ffff00][VIP3][-][8888ff]Kestrel:[-]welcome", chat.myLabel.text);
	}

	[Fact]
	public void ChatSendsNothingItShouldNotAndClosesForTheTutorial()
	{
		Frames();
		ChatManager.OpenChat(0);
		chat.myInput.text = "you bastard";
		Click(chat, "Send");
		Assert.True(popup.oneButtonWindow.activeSelf);
		Assert.Equal(LocLang.GetLocString("Chat_MessageIllegal"), popup.oneButtonContent.text);
		chat.myInput.text = string.Empty;
		Click(chat, "Send");
		Assert.Empty(SFSLobbyBinding.GetPublicMessages("TheLobby", 0));

		// With no union joined in this test, group 1 is refused, so the chat stays on group 0 and
		// the lobby room.
		chat.gameObject.SendMessage("SelectGroup", 1);
		Assert.Equal(0, chat.curGroup);
		Assert.Equal("TheLobby", ChatManager.currentRoomName);

		TurtManager.displaying = true;
		Frames();
		Assert.False(ChatManager.chatIsOpen);
		Assert.False(chat.myRoot.activeSelf);
	}

	[Fact]
	public void JoinUnionWaitsForTheRoom()
	{
		Frames();
		chat.StartCoroutine(chat.JoinUnion("u7"));
		// 1.5 s with no room leaves the join pending; once the room exists, it is joined within
		// the next 3 s.
		Host.Run(1.5f, 0.1f);
		Assert.Equal(string.Empty, ChatManager.lastUnionId);
		lobby.AddRoom("u7");
		Host.Run(3f, 0.1f);
		Assert.Equal("u7", ChatManager.lastUnionId);
		Assert.Contains("u7", SFSLobbyBinding.GetJoinedRoomNames());
	}

	[Fact]
	public void UnionRoomQueuedBeforeLoginIsJoinedAfterIt()
	{
		JoinUnionRoom();
		Assert.Empty(SFSLobbyEventListener.needJoinUnions);
		Assert.Equal("u7", ChatManager.lastUnionId);
		Assert.Equal(new[] { "TheLobby", "u7" }, SFSLobbyBinding.GetJoinedRoomNames());
	}

	[Fact]
	public void KickNoticeForThisPlayerClosesTheChatAndClearsTheUnion()
	{
		JoinUnionRoom();
		ChatManager.OpenChat(1);
		// A kick for another user, u02, changes nothing; only the one for this player's u15 closes
		// the chat and clears the union.
		lobby.Say("u7", "{\"type\":\"kick\",\"uid\":\"u02\"}");
		Frames();
		Assert.True(ChatManager.chatIsOpen);
		Assert.Equal("u7", union.playerUnionId);
		lobby.Say("u7", "{\"type\":\"kick\",\"uid\":\"u15\"}");
		Frames();
		Assert.False(ChatManager.chatIsOpen);
		Assert.Equal(string.Empty, union.playerUnionId);
	}

	[Fact]
	public void AlreadyLoggedInRejoinsTheLobbyAndTheUnionRoom()
	{
		JoinUnionRoom();
		// Leaving every room and logging in again must bring back both the lobby and the union
		// room.
		SFSLobbyBinding.LeaveRoom();
		Assert.Empty(SFSLobbyBinding.GetJoinedRoomNames());
		SFSLobbyBinding.Login("u15", string.Empty, "BasicExamples");
		Frames();
		Assert.Equal(new[] { "TheLobby", "u7" }, SFSLobbyBinding.GetJoinedRoomNames());
	}

	[Fact]
	public void LobbyNoticeShowsOnTheHeadText()
	{
		HeadTextManager head = LobbyScene.HeadText();
		Frames();
		lobby.Say("TheLobby", "{\"text\":\"Boss event at eight\"}");
		Frames();
		Assert.Equal("Boss event at eight", head.myLabel.text);
	}
}
