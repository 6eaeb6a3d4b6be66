/*
 * Binds one CurPveEvent to a row of labels and a fight button. Inti must run before the first
 * Update, because Update reads the event every frame to refresh the escape label. Inti fills the
 * name, finder and damage texts and picks the button state. Clicking the button starts
 * PveEventManager's SelectLevel coroutine for this event.
 */
#pragma warning disable 109
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public class PveEventDisplayer : MonoBehaviour
{
	public Transform myTF;
	private CurPveEvent myevent;
	public LevelData myLevel;
	public UILabel nameLabel;
	public UILabel finderLabel;
	public UILabel damageLabel;
	public UILabel leftLabel;
	public UILabel costLabel;
	public UISprite battleButtonSprite;
	public UILabel battleTypeLabel;
	public UILabel addScoreLabel;
	public UILabel myProgressLabel;
	public TurtPosReporter myReporter;
	public Transform[] startBg;
	public GameObject[] stars;
	public UIFilledSprite halfStar;
	[System.NonSerialized]
	public static  float foo;

	public virtual void  Update()
	{
		if (myevent.canGetReward)
			leftLabel.text = (LocLang.GetLocString("Boss_EscapeIn") + "\n" + LocLang.GetLocString("Boss_Defeated"));
		else
			leftLabel.text = (LocLang.GetLocString("Boss_EscapeIn") + "\n" + myevent.ReturnTime());
	}

	public virtual void  Inti( CurPveEvent level )
	{
		myevent = level;
		myLevel = level.myLevelData;
		nameLabel.text = (myLevel.GetLevelName() + " " + LocLang.GetLocString("Boss_Level") + myevent.myLevel);
		finderLabel.text = (LocLang.GetLocString("Boss_Finder") + "\n" + myevent.finderName);
		damageLabel.text = (LocLang.GetLocString("Boss_Damage") + "\n" + myevent.lossRate);
		// A defeated boss gets a green count-score button with no cost. Otherwise the energy cost
		// is shown, and the button is yellow for a repeat fight and red for a first one, with
		// different text for the finder and for players joining.
		if (myevent.canGetReward)
		{
			costLabel.text = string.Empty;
			battleTypeLabel.text = string.Empty;
			addScoreLabel.text = LocLang.GetLocString("Boss_CountScore");
			battleButtonSprite.spriteName = "bossfight_buttongreen";
		}
		else
		{
			addScoreLabel.text = string.Empty;
			costLabel.text = LocLang.GetLocString("Boss_Cost").Replace("{num}", ("" + myLevel.levelEnergyCost));
			if (myevent.isFighted)
			{
				battleTypeLabel.text = LocLang.GetLocString("Boss_FightAgain");
				battleButtonSprite.spriteName = "bossfight_buttonyellow";
			}
			else
			{
				if (myevent.isFinder)
					battleTypeLabel.text = LocLang.GetLocString("Boss_Fight");
				else
					battleTypeLabel.text = LocLang.GetLocString("Boss_FightJoin");
				battleButtonSprite.spriteName = "bossfight_buttonred";
			}
		}
		// The object is named 999 minus the boss level, padded to three digits, so level 12
		// becomes "987" and name order runs from higher levels to lower ones.
		gameObject.name = (999 - myevent.myLevel).ToString("000");
	}

	public virtual void  OnClick()
	{
	}

	public virtual void  OnClickBut1()
	{
		StartCoroutine(PveEventManager.singleTon.SelectLevel(myevent));
	}

	public virtual void  Main()
	{
	}

}
