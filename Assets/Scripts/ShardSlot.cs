/*
 * Tracks how many shards of one advanced equipment type the player holds. SetCount records the
 * change since the last count and, when the count reaches the number needed for an exchange, posts
 * a warning chosen by base equipment type. Icon backgrounds come from RandomEquipManager tables
 * indexed by rarity, and a display equip is built once and reused while valid.
 */
using UnityEngine;

[System.Serializable]
public class ShardSlot
{
    public string myShardIndex;
    public AdvanceEquipData myShardType;
    public int myShardCount;
    public int myShadeExchangeCount;
    public int myShardLastChange;
    EquipInstance myEqp;

    public virtual  void  Inti ( AdvanceEquipData data  ){
		myShardIndex = data.key;
		myShardType = data;
		myShadeExchangeCount = myShardType.shardNeed;
	}

	public virtual  void  SetCount ( int count  ){
		// Going from 3 to 5 shards records a change of 2.
		myShardLastChange = count - myShardCount;
		myShardCount = count;
		if (myShardCount >= myShadeExchangeCount) {

		    if(myShardType.myBaseEquipType == "Driver"){
		            WarningManager.AddWarning ("shard2", string.Empty, 0, 0, string.Empty); 
	        }
		    else if(myShardType.myBaseEquipType == "Chassic"){
		            WarningManager.AddWarning ("shard0", string.Empty, 0, 0, string.Empty); 
	        }
		    else{
		            WarningManager.AddWarning ("shard1", string.Empty, 0, 0, string.Empty); 
		    }
		}
	}

	public virtual  Texture  GetIconBg (){
		return RandomEquipManager.singleTon.rarityIconShardBg [myShardType.rarity];
	}

    public virtual Material GetIconBgMat()
    {
        return RandomEquipManager.singleTon.rarityIconShardBgMat[myShardType.rarity];
    }
    public virtual Material GetIconBgMatClip()
    {
        return RandomEquipManager.singleTon.rarityIconShardBgMatForClip[myShardType.rarity];
    }

	public virtual  EquipInstance  CreatAnEquipForDisplay (){
		// A new display equip is built only when none exists or the cached one is no longer valid.
		if (myEqp == null || !myEqp.isValid) {
			myEqp = new EquipInstance ();
			myEqp.IntiAsShard (myShardType);
		}
		return myEqp;
	}
}
