/*
 * Bridges the SFSLobbyBinding chat client to the game. Awake registers this object for callbacks,
 * connects to the lobby server and keeps the object across scenes, and FixedUpdate pumps queued
 * events so the callbacks fire. A successful connection logs in with the player id. On login, or
 * on a failure because the user is already logged in, the client joins the lobby room and the
 * player's union room; a successful login also joins every union queued in needJoinUnions. Public
 * messages either carry NPC notices or trigger a rebuild of the open chat, and OnDestroy
 * disconnects.
 */
#pragma warning disable 109
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class SFSLobbyEventListener : MonoBehaviour
{
	public bool isDebug = false;
	[System.NonSerialized]
	public static List<string> needJoinUnions = new List<string>();

	public virtual void  Awake()
	{
		SFSLobbyBinding.SetCallback(gameObject);
		SFSLobbyBinding.Init(GlobalOption.lobbyServerAd, GlobalOption.lobbyServerPort);
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	public virtual void  OnConnection( bool result  )
	{
		if (result)
			SFSLobbyBinding.Login(PlayerData.singleTon.playerId, string.Empty, "BasicExamples");
		if (isDebug)
			UnityEngine.Debug.Log("==> SFSLobby - OnConnection - result : " + result);
	}

	public virtual void  OnConnectionLost( string reason  )
	{
		if (isDebug)
			UnityEngine.Debug.Log("==> SFSLobby - OnConnectionLost - reason : " + reason);
	}

	public virtual void  LoginFailed( string error  )
	{
		if (isDebug)
			UnityEngine.Debug.Log("==> SFSLobby - LoginFailed - error : " + error);
		if (error.Contains("already logged in"))
		{
			SFSLobbyBinding.JoinRoom("TheLobby");
			SFSLobbyBinding.JoinRoom(PlayerUnionData.singleTon.playerUnionId);
		}
	}

	public virtual void  LoginSecceeded( string zone  )
	{
		if (isDebug)
			UnityEngine.Debug.Log("==> SFSLobby - LoginSecceeded - zone : " + zone);
		SFSLobbyBinding.JoinRoom("TheLobby");
		SFSLobbyBinding.JoinRoom(PlayerUnionData.singleTon.playerUnionId);
		string unionId;
		IEnumerator unionEnumerator = UnityRuntimeServices.GetEnumerator(needJoinUnions);
		while (unionEnumerator.MoveNext())
		{
			unionId = (string)unionEnumerator.Current;
			SFSLobbyBinding.JoinRoom(unionId);
		}
	}

	public virtual void  JoinRoomSecceeded( string roomName  )
	{
		// A queued room is dropped from the list once joined. It becomes ChatManager's last union
		// only if it matches the union being joined; otherwise the client leaves it again at once.
		if (needJoinUnions.Contains(roomName))
		{
			needJoinUnions.Remove(roomName);
			if (roomName==ChatManager.joiningUnionId)
				ChatManager.lastUnionId = ChatManager.joiningUnionId;
			else
				SFSLobbyBinding.LeaveRoom(roomName);
		}
		if (isDebug)
			UnityEngine.Debug.Log("==> SFSLobby - JoinRoomSecceeded - roomName : " + roomName);
	}

	public virtual void  OnLogout()
	{
		if (isDebug)
			UnityEngine.Debug.Log("==> SFSLobby - OnLogout");
	}

	public virtual void  OnPublicMessage( string[] speakerAndMsg  )
	{
		if (isDebug)
			UnityEngine.Debug.Log((speakerAndMsg[0] + " " + speakerAndMsg[1] + " " + speakerAndMsg[2]));
		// Index 0 is compared with a room name, index 1 with the sender "NPC", and index 2 holds
		// the text. NPC text in the lobby goes to HeadTextManager; NPC text in any other room is
		// read as a kick notice, and one naming this player closes chat and removes them from the
		// union.
		if (speakerAndMsg[1]=="NPC")
		{
			if (speakerAndMsg[0]=="TheLobby")
			{
				HeadTextManager.PushJson(speakerAndMsg[2]);
			}
			else
			{
				Hashtable kickMessage = JSON.ParseJSON(speakerAndMsg[2]);
				if ((!object.ReferenceEquals(kickMessage, null) && kickMessage.Count > 0) && (kickMessage["type"] as string == "kick" && kickMessage["uid"] as string == PlayerData.singleTon.playerId))
				{
					ChatManager.singleTon.CloseChat();
					PlayerUnionData.singleTon.FuckedOffFromUnion();
				}
			}
		}
		else
		{
			// A message is not appended on its own; instead the open chat is cleared and rebuilt
			// from the last 50 messages of the lobby, or of the union room when curGroup is not 0.
			if (ChatManager.chatIsOpen && ChatManager.singleTon != null)
			{
				ChatManager.singleTon.ClearChat();
				string chatRoomType = ((ChatManager.singleTon.curGroup != 0) ? PlayerUnionData.singleTon.playerUnionId : "TheLobby");
				string temSay = null;
				IEnumerator messageEnumerator = UnityRuntimeServices.GetEnumerator(SFSLobbyBinding.GetPublicMessages(chatRoomType, 50));
				while (messageEnumerator.MoveNext())
				{
					string[] s = (string[])messageEnumerator.Current;
					// Only messages of the form name{n}vip{n}text with an integer vip are shown,
					// and all others are skipped. "P1{n}2{n}hi" shows a yellow [VIP2] tag, then
					// the name in blue, then "hi"; vip 0 shows no tag.
					if (s[2].Contains("{n}"))
					{
						string[] msgSplitArray = System.Text.RegularExpressions.Regex.Split(s[2], "{n}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
						if (msgSplitArray.Length < 3)
							continue;
						int vipLevel;
						if (!int.TryParse(msgSplitArray[1], out vipLevel))
							continue;
						temSay = msgSplitArray[0];
						string temVip = vipLevel.ToString();
						string temContent = msgSplitArray[2];
						ChatManager.singleTon.AddChat(("" + ((vipLevel > 0) ? ("[ffff00][VIP" + temVip + "][-]") : string.Empty) + "[8888ff]" + NGUITools.StripSymbols(temSay) + ":[-]" + NGUITools.StripSymbols(temContent) + ""));
					}
				}
				// temSay ends as the speaker of the last shown message, so AmendPosition learns
				// whether that message came from this player.
				ChatManager.singleTon.AmendPosition(temSay==PlayerData.singleTon.playerName);
			}
		}
	}

	public virtual void  OnPrivateMessage( string[] speakerAndMsg  )
	{
		if (isDebug)
			UnityEngine.Debug.Log(("==> SFSLobby - OnPrivateMessage - User:" + speakerAndMsg[1] + " said:" + speakerAndMsg[2]));
	}

	public virtual void  FixedUpdate()
	{
		// Incoming lobby events are processed here, once per physics step.
		SFSLobbyBinding.ProcessEvents();
	}

	public virtual void  OnDestroy()
	{
		SFSLobbyBinding.Disconnect();
	}

	public virtual void  Main()
	{
	}

}
