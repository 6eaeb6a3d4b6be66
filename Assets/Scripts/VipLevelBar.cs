/*
 * Fills a sprite each frame with the player's progress through the current VIP level, read from
 * the shared PlayerData singleton.
 */
using UnityEngine;
using System;

#pragma warning disable 219

[Serializable]
public class VipLevelBar : MonoBehaviour
{
	public UISprite mySprite;
	private float expInLevel;
	private float expOfLevel;

	public virtual void  Update()
	{
		// The top level has no next threshold, so the bar shows full.
		if (PlayerData.singleTon.playerVipLevel < PlayerData.singleTon.playerVipExpArray.Length - 1)
		{
			expInLevel = PlayerData.singleTon.playerVipExp;
			expOfLevel = PlayerData.singleTon.playerVipExpArray[PlayerData.singleTon.playerVipLevel + 1];
			expInLevel -= PlayerData.singleTon.playerVipExpArray[PlayerData.singleTon.playerVipLevel];
			expOfLevel -= PlayerData.singleTon.playerVipExpArray[PlayerData.singleTon.playerVipLevel];
			// For example, thresholds 100 and 300 with exp 200 give 100/200 = 0.5.
			mySprite.fillAmount = expInLevel / expOfLevel;
		}
		else
		{
			mySprite.fillAmount = 1f;
		}
	
	}
    public virtual void Main() { }
}
