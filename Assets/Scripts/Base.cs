/*
 * Base is a Unit with hit points and no per-frame behaviour, so it only takes damage. Each area
 * attack hurts it at most once. The hit that first takes its HP to zero or below starts the battle
 * result, reported for the side opposite its own.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Base : Unit{

	public float myHP = 100;
	public float myMaxHP = 100;
	public Transform[] myModel;
	
	public override IEnumerator Start () {
		yield break;
	}
	
	//initial all value
	public override void Inti (int faction){
	
	}
	
	public override void Update () {
	
	}
	
	public override void FixedUpdate () {
	
	}
	
	//Under Area Attack
	public override float UnderAreaAttack(int areaIndex, float damage, Unit owner, Vector3 pos, float damageRadius, bool dim, float AP, PropAddDic buff){
		// A repeated area index is ignored, so one area effect deals damage once: the same index
		// seen twice returns the damage, then 0.
		if(lastAreaDamage != areaIndex){
			lastAreaDamage = areaIndex;
			
			return UnderAttack(damage, owner, pos, damageRadius, false, 0);
		}
		return 0;
	}
	
	//under attack
	public override float UnderAttack(float damage, Unit owner, Vector3 pos, float damageRadius, bool needForce) {
		return UnderAttack(damage, owner, pos, damageRadius, false, 0);
	}
	
	public override float UnderAttack(float damage, Unit owner, Vector3 pos, float damageRadius, bool needForce, float AP) {
		// Hits after HP reaches zero return 0, so the battle result is started only by the hit
		// that crosses zero.
		if(myHP <= 0){
			return 0;
		}
		
		// HP is not clamped: at 30 HP a 50 damage hit leaves -20 and returns 50.
		myHP -= damage;
		
		if(myHP <= 0){
			if(GameManager.singleTon)
				StartCoroutine(GameManager.singleTon.BattleResult(!playerSide));
			Debug.Log("基地爆炸咯");
		}
		
		return damage;
	}
	
	public override void BeAreaRepair(int areaIndex, float amount) {
		
	}
}
