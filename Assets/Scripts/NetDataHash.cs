/// <summary>
/// One reply from the game server: the raw text, the parsed hash, and whether it parsed.
/// </summary>
[System.Serializable]
public class NetDataHash
{
	public bool isValid;
	public System.Collections.Hashtable hash;
	public string rawData;
}
