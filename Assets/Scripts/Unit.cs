using UnityEngine;
using System.Collections;

/// <summary>
/// Anything in a battle that can be hit or repaired. playerSide tells whose it is; lastAreaDamage
/// is the last area blast that reached it, so that one blast counts once.
/// </summary>
[System.Serializable]
public abstract class Unit : MonoBehaviour
{
	public Transform myTF;
	public bool playerSide;
	public int lastAreaDamage;

	public abstract IEnumerator Start();

	public abstract void Inti(int faction);

	public abstract void Update();

	public abstract void FixedUpdate();

	public abstract float UnderAreaAttack(int areaIndex, float damage, Unit owner, Vector3 pos, float damageRadius, bool dim, float AP, PropAddDic buff);

	public abstract float UnderAttack(float damage, Unit owner, Vector3 pos, float damageRadius, bool needForce);

	public abstract float UnderAttack(float damage, Unit owner, Vector3 pos, float damageRadius, bool needForce, float AP);

	public abstract void BeAreaRepair(int areaIndex, float amount);
}
