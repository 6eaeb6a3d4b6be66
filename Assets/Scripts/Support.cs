/*
 * Plays a scripted support strike. On start it turns by a random yaw within ±45 degrees and takes
 * its power from SupportManager by its index. It then runs each SupportAction in order, waiting
 * that action's timeToNextAction before the next, and destroys itself after the last one.
 * DealAction sends each action type to GameManager, AudioManager, the camera shake or a coroutine.
 * Those coroutines run on this object, so destroying it stops them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Support : MonoBehaviour{
	
	public Transform myTF;
	public int myIndex;
	public int myPower;
	public SupportAction[] myActions;
	
	public int level;
	
	/// <summary>
	/// Loop counter for Start, kept as a field.
	/// </summary>
	private int i;
	
	public IEnumerator Start(){
		Vector3 angles = myTF.localEulerAngles;
		angles.y = myTF.localEulerAngles.y + Random.Range(-45f, 45f);
		myTF.localEulerAngles = angles;
		// The power is cast to int, so any fraction is dropped.
		myPower = (int)SupportManager.singleTon.GetPower(myIndex);
		
		for(i=0; i<myActions.Length; ++i){
			DealAction(myActions[i]);
			yield return new WaitForSeconds(myActions[i].timeToNextAction);
		}
		
		Destroy(gameObject);
	}

	public void DealAction(SupportAction action){
		if(action.type == SupportActionType.callAnimation)  //call anim
			GameManager.singleTon.CreatSupportPlane((int)action.value1, action.pos);
		else if(action.type == SupportActionType.creatAreaDamage){  //create area damage
			// A value1 of 0 makes a single hit with explosion and sound, passing mode 0. Any other
			// value creates area damage with mode 2 and no effect.
			if(action.value1 == 0){		//just once
				GameManager.singleTon.CallExplo(6, action.pos.position, 2f);
				AudioManager.PlaySound(0);
				GameManager.singleTon.CreatAreaDamage(action.pos.position, myPower, action.value3, 0, -1f, null);
			}
			else										//repate
				GameManager.singleTon.CreatAreaDamage(action.pos.position, myPower, action.value3, 2, -1f, null);
		}
		else if(action.type == SupportActionType.repeatCreatAreaDamage)  //repeat create area damage
			StartCoroutine(RepeatCreatAreaDamage(action));
		else if(action.type == SupportActionType.creatAreaRepair)  //create area repair
			GameManager.singleTon.CreatAreaRepair(action.pos.position, myPower, action.value3, true);
		else if(action.type == SupportActionType.creatNuke)  	//create nuke
			GameManager.singleTon.CallNuke(action.pos.position);
		else if(action.type == SupportActionType.shakeScreen)  	//shake screen
			StartCoroutine(ContinuShake(action));
		else if(action.type == SupportActionType.toPlayerPos){			//fly to player pos
			if(!GameManager.singleTon.playerUnit)
				Destroy(gameObject);
			else{
				myTF.position = GameManager.singleTon.playerUnit.myTF.position;
				myTF.forward = GameManager.singleTon.playerUnit.myTF.forward;
			}
		}
		else if(action.type == SupportActionType.creatMine)  	//create area mine
			GameManager.singleTon.CreatMine(action.pos.position, myPower, 1);
		else if(action.type == SupportActionType.toYZero){					//force player pos to y 0
			
			// Only the height is snapped to the player birth position's y; x and z are kept.
			var yLevel = GameManager.singleTon.playerBirthPos.position.y;
			Vector3 position = myTF.position;
			position.y = yLevel;
			myTF.position = position;
		}
		else if(action.type == SupportActionType.playSound)  //play sound
			AudioManager.PlaySound((int)action.value1);
	}
	
	public IEnumerator RepeatCreatAreaDamage(SupportAction action){
		// Only a value4 of 0 repeats, and the loop has no exit of its own, so it ends when the
		// object is destroyed.
		if(action.value4 == 0){
			while(true){
				AudioManager.PlaySound(0);
				// The explosion kind depends on whether CreatAreaDamage returns true.
				if(GameManager.singleTon.CreatAreaDamage(action.pos.position, myPower, action.value3, 0, -1f, null))
					GameManager.singleTon.CallExplo(2, action.pos.position, 1.5f);
				else
					GameManager.singleTon.CallExplo(6, action.pos.position, 1.5f);
				// Each pass shifts the strike point by valueVector3 in local space, so the hits
				// march along a line every value5 seconds.
				action.pos.localPosition = action.pos.localPosition + action.valueVector3;
				yield return new WaitForSeconds(action.value5);
			}
		}
	}

	public IEnumerator ContinuShake(SupportAction action){
		while(true){
			MainCamera.singleTon.ShakeStop();
			MainCamera.singleTon.ShakeIt(action.value2, action.pos.position);
			// Every 0.1 s the intensity moves a value3 fraction toward 0: with value2 1 and value3
			// 0.5 it goes 1, 0.5, 0.25 and so on, and shaking stops once it falls below 0.001.
			action.value2 = Mathf.Lerp(action.value2, 0, action.value3);
			if(!(action.value2 >= 0.001f))
				break;
			yield return new WaitForSeconds(0.1f);
		}
	}
}
