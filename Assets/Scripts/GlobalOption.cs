/// <summary>
/// Settings and choices shared by every scene. The servers default to this machine.
/// </summary>
[System.Serializable]
public class GlobalOption
{
	public static string masterServerAd = "http://127.0.0.1:37002/";
	public static string lobbyServerAd = "127.0.0.1";
	public static int lobbyServerPort = 9933;
	public static string playerUdid;
	public static bool udidFail;
	public static int playerFaction;
	public static int langIndex;
	public static string setup1;
	public static int selectedLevelDiffcult;
	public static int gameMode;
}
