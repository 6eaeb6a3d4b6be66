using UnityEngine;
using System.Collections;

/// <summary>
/// The boss events: the score bonuses, and the event being fought, kept while MainGame runs and
/// until its score window closes.
/// </summary>
[System.Serializable]
public class PveEventManager : MonoBehaviour
{
	public static PveEventManager singleTon;
	public static float eventFinderBonus;
	public static float eventMvpBonus;
	public static float eventKillerBonus;
	public static CurPveEvent curEvent;

	public virtual void Awake()
	{
		singleTon = this;
	}

	public virtual IEnumerator SelectLevel(CurPveEvent pveEvent)
	{
		curEvent = pveEvent;
		yield return ApplicationLoader.singleTon.StartCoroutine(ApplicationLoader.singleTon.LoadLevel("MainGame"));
	}

	public virtual void CloseBossBonusWindow()
	{
		curEvent = null;
	}
}
