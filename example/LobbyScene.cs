using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The objects the lobby scene holds, built as Unity loads a scene: each one's fields are filled
/// before it wakes. The start builds them all; the tests build the parts they need.
/// </summary>
public static class LobbyScene
{
	public static T Make<T>(Action<T> fill = null) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		T component = go.AddComponent<T>();
		fill?.Invoke(component);
		go.SetActive(true);
		return component;
	}

	private static UILabel Text()
	{
		return Make<UILabel>();
	}

	private static GameObject Hidden()
	{
		GameObject go = new GameObject("window");
		go.SetActive(false);
		return go;
	}

	/// <summary>The signed-in player u15 ("Tiger", VIP 3), the union data, the popups and the network.</summary>
	public static void Managers()
	{
		Make<PlayerData>(p => { p.playerId = "u15"; p.playerName = "Tiger"; p.playerVipLevel = 3; });
		Make<PlayerUnionData>();
		Make<PopupManager>(p => { p.oneButtonWindow = Hidden(); p.oneButtonTitle = Text(); p.oneButtonContent = Text(); p.oneButtonLabel = Text(); });
		Make<NetDatatransformer>();
	}

	/// <summary>The lobby connection and the chat window.</summary>
	public static ChatManager Chat()
	{
		Make<SFSLobbyEventListener>();
		return Make<ChatManager>(c =>
		{
			c.myRoot = Hidden();
			c.myLabel = Text();
			c.myLabelPanel = Make<UIPanel>();
			c.myInput = Make<UIInput>();
			c.myCamera = Make<Camera>();
			c.dirtyWordTextAsset = Resources.Load("DirtyWords") as TextAsset;
		});
	}

	public static HeadTextManager HeadText()
	{
		return Make<HeadTextManager>(h => h.myLabel = Text());
	}

	/// <summary>The leaderboard with its five list tabs and ten rows.</summary>
	public static RankList Leaderboard()
	{
		string[] lists = { "pve", "pvp", "power", "elo", "activity" };
		return Make<RankList>(r =>
		{
			r.displayer = Enumerable.Range(0, 10).Select(i => Make<RankDisplayer>(d => { d.rankLabel = Text(); d.nameLabel = Text(); d.scoreLabel = Text(); })).ToArray();
			r.listLabel = lists.Select(n => Text()).ToArray();
			r.listBg = lists.Select(n => Make<UISprite>()).ToArray();
			r.buttonSlecetSpriteName = r.buttonNoSpriteName = r.scoreName = r.ladelName = lists;
			r.scoreLabel = Text();
			r.ladelNameLabel = Make<TextMesh>();
			r.noListTip = Hidden();
		});
	}

	/// <summary>The rows the leaderboard shows, one "rank name score" line each.</summary>
	public static string[] Rows(RankList board)
	{
		return board.displayer.Where(d => d.gameObject.activeSelf).Select(d => d.rankLabel.text + " " + d.nameLabel.text + " " + d.scoreLabel.text).ToArray();
	}
}
