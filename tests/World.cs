using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scene for each test: every object is cleared before it, and objects are built as a scene
/// holds them, their fields filled before Awake.
/// </summary>
public abstract class World
{
    protected World()
    {
        Host.Clear();
        Application.loadedLevelName = "Hangar";
        Screen.width = 1080;
        Screen.height = 1920;
        Screen.orientation = ScreenOrientation.Portrait;
        WarningManager.warningDic.Clear();
        GlobalOption.langIndex = 0;
        GlobalOption.playerFaction = 0;
        StrengthenManager.needCloseCamera = false;
        TurtManager.displaying = false;
    }

    protected static T Make<T>(Action<T> fill = null) where T : Component
    {
        return LobbyScene.Make(fill);
    }

    protected static UILabel Label()
    {
        return new GameObject("label").AddComponent<UILabel>();
    }

    protected static GameObject Group(bool active = true)
    {
        GameObject go = new GameObject("group");
        go.SetActive(active);
        return go;
    }

    protected static Host.JavaCall LastCall(string method)
    {
        return Host.javaCalls.LastOrDefault(c => c.method == method);
    }
}
