using UnityEngine;

/// <summary>
/// One leaderboard line: rank, name and score.
/// </summary>
[System.Serializable]
public class RankDisplayer : MonoBehaviour
{
	public UILabel rankLabel;
	public UILabel nameLabel;
	public UILabel scoreLabel;

	public virtual void Inti(int rank, TotalRankData data)
	{
		rankLabel.text = rank.ToString();
		nameLabel.text = data.playerName;
		scoreLabel.text = data.score;
		gameObject.SetActive(true);
	}
}
