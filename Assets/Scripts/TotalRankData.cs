using System.Collections;

/// <summary>
/// One leaderboard row: the player's name and score on that list.
/// </summary>
[System.Serializable]
public class TotalRankData
{
	public string playerName;
	public string score;

	public virtual void Inti(Hashtable row)
	{
		playerName = row["name"] as string;
		score = row["score"] as string;
	}
}
