/*
 * Shows the score breakdown after a boss fight. Inti activates the window, derives the pre-bonus
 * standard score from the final score and the earned bonuses, and starts the PlayAnim coroutine,
 * which reveals each earned bonus in turn. Meanwhile Update counts the displayed final score up
 * from zero toward finalScore. Close stops that coroutine, tells PveEventManager to close the
 * bonus window and hides the root.
 */
#pragma warning disable 109
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
[System.Serializable]
public class BossScoreWindow : MonoBehaviour
{
	public GameObject myRoot;
	public int standardScore;
	public int finalScore;
	public float displayFinalScore;
	public bool isFinder;
	public bool isMvp;
	public bool isKiller;
	public UILabel standardScoreLabel;
	public UILabel finalScoreLabel;
	public UILabel[] bonusTitleLabel;
	public UILabel[] bonusRateLabel;
	[System.NonSerialized]
	public static string CSFinder = "Finder{l}发现者";
	[System.NonSerialized]
	public static string CSMVP = "MVP{l}MVP";
	[System.NonSerialized]
	public static string CSKiller = "Finisher{l}最后一击";
	[System.NonSerialized]
	public static string CSNoBonus = "No Bonus{l}无额外奖励";
	public float displayYieldTime = 0.25f;

	public virtual void  Start()
	{
	}

	public virtual void  Update()
	{
		if (!(displayFinalScore >= finalScore))
		{
			// Lerp by deltaTime moves a fraction of the remaining gap each frame, and Ceil rounds
			// the result up to a whole point; from 0 toward 100 at deltaTime 0.02 the first step
			// gives 2 and the next gives ceil(3.96) = 4.
			displayFinalScore = Mathf.Lerp(displayFinalScore, finalScore, Time.deltaTime);
			displayFinalScore = Mathf.Ceil(displayFinalScore);
			finalScoreLabel.text = ("" + displayFinalScore);
		}
	}

	public virtual void  Inti( float _finalScore, bool _isFinder, bool _isMvp, bool _isKiller )
	{
		myRoot.SetActive(true);
		// The fractional part of the incoming score is dropped here, but the standard score below
		// is computed from the unrounded value.
		finalScore = ((int)(_finalScore));
		isFinder = _isFinder;
		isMvp = _isMvp;
		isKiller = _isKiller;
		float totalBonus = 1f;
		if (isFinder)
			totalBonus = (totalBonus + PveEventManager.eventFinderBonus);
		if (isMvp)
			totalBonus = (totalBonus + PveEventManager.eventMvpBonus);
		if (isKiller)
			totalBonus = (totalBonus + PveEventManager.eventKillerBonus);
		// Bonus rates add up into one multiplier, which the final score is divided by and rounded
		// up; with example finder 0.5 and MVP 0.2 rates, the multiplier is 1.7 and a final score
		// of 170 shows a standard score of 100. With no bonus the multiplier stays 1 and both
		// scores match.
		standardScore = ((int)(Mathf.Ceil((_finalScore / totalBonus))));
		standardScoreLabel.text = ("" + standardScore);
		// Resetting to zero makes Update count up again from the start on each Inti.
		displayFinalScore = 0;
		finalScoreLabel.text = "0";
		// Started by name so that StopCoroutine("PlayAnim") in Close can stop it.
		StartCoroutine("PlayAnim");
	}

	public virtual void  Close()
	{
		StopCoroutine("PlayAnim");
		PveEventManager.singleTon.CloseBossBonusWindow();
		myRoot.SetActive(false);
	}

	public virtual IEnumerator PlayAnim()
	{
		// All three slots are cleared first, then earned bonuses fill them from slot 0 upward in
		// the order finder, MVP, finisher, skipping any not earned.
		bonusTitleLabel[0].text = string.Empty;
		bonusTitleLabel[1].text = string.Empty;
		bonusTitleLabel[2].text = string.Empty;
		bonusRateLabel[0].text = string.Empty;
		bonusRateLabel[1].text = string.Empty;
		bonusRateLabel[2].text = string.Empty;
		int curDisplayerId = 0;
		if (isFinder)
		{
			yield return new WaitForSeconds(displayYieldTime);
			bonusTitleLabel[curDisplayerId].text = GlobalFormulaForEquipSystem.GetACutFormString(CSFinder);
			// The rate is shown as a percentage, so a rate of 0.5 reads "+50%".
			bonusRateLabel[curDisplayerId].text = ("+" + (PveEventManager.eventFinderBonus * 100) + "%");
			curDisplayerId ++;
		}
		if (isMvp)
		{
			yield return new WaitForSeconds(displayYieldTime);
			bonusTitleLabel[curDisplayerId].text = GlobalFormulaForEquipSystem.GetACutFormString(CSMVP);
			bonusRateLabel[curDisplayerId].text = ("+" + (PveEventManager.eventMvpBonus * 100) + "%");
			curDisplayerId ++;
		}
		if (isKiller)
		{
			yield return new WaitForSeconds(displayYieldTime);
			bonusTitleLabel[curDisplayerId].text = GlobalFormulaForEquipSystem.GetACutFormString(CSKiller);
			bonusRateLabel[curDisplayerId].text = ("+" + (PveEventManager.eventKillerBonus * 100) + "%");
			curDisplayerId ++;
		}
		// When no bonus was earned, slot 0 shows the no-bonus text instead.
		if (curDisplayerId==0)
			bonusTitleLabel[0].text = GlobalFormulaForEquipSystem.GetACutFormString(CSNoBonus);
	}

	public virtual void  Main()
	{
	}

}
