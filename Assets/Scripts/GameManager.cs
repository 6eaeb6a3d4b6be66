using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The battle: makes the effects from the scene's prefabs, deals area damage and repair to the
/// units in reach, and ends the battle with the win or lose window.
/// </summary>
[System.Serializable]
public class GameManager : MonoBehaviour
{
	public static GameManager singleTon;
	public Unit playerUnit;
	public Transform playerBirthPos;
	public Transform[] exploPrefabs;
	public Transform turretExploPrefab;
	public Transform[] supportPlanePrefabs;
	public Transform nukePrefab;
	public Transform minePrefab;
	public GameObject winWindow;
	public GameObject loseWindow;
	public float resultDelay = 1f;
	public bool battleOver;
	private int areaIndex;

	public virtual void Awake()
	{
		singleTon = this;
	}

	public virtual void CallExplo(int index, Vector3 pos, float scale)
	{
		CallExplo(index, pos, scale, 1);
	}

	public virtual void CallExplo(int index, Vector3 pos, float scale, int count)
	{
		MakeAt(exploPrefabs[index], pos, scale, count);
	}

	public virtual Transform CreatTurretExplo()
	{
		return Instantiate(turretExploPrefab) as Transform;
	}

	public virtual void CreatSupportPlane(int index, Transform pos)
	{
		MakeAt(supportPlanePrefabs[index], pos.position, 1, 1).forward = pos.forward;
	}

	public virtual void CallNuke(Vector3 pos)
	{
		MakeAt(nukePrefab, pos, 1, 1);
	}

	public virtual void CreatMine(Vector3 pos, int power, int count)
	{
		MakeAt(minePrefab, pos, 1, count);
	}

	/// <summary>
	/// Every live unit within radius takes the blast under a new area index; mode 0 hits in full,
	/// another mode lets the damage dim. True when any unit took damage.
	/// </summary>
	public virtual bool CreatAreaDamage(Vector3 pos, float damage, float radius, int mode, float AP, PropAddDic buff)
	{
		areaIndex++;
		bool hit = false;
		foreach (Unit unit in InReach(pos, radius))
			hit |= unit.UnderAreaAttack(areaIndex, damage, null, pos, radius, mode != 0, AP, buff) > 0;
		return hit;
	}

	public virtual void CreatAreaRepair(Vector3 pos, float amount, float radius, bool flag)
	{
		areaIndex++;
		foreach (Unit unit in InReach(pos, radius))
			unit.BeAreaRepair(areaIndex, amount);
	}

	/// <summary>
	/// Ends the battle, once: after resultDelay the win or the lose window shows.
	/// </summary>
	public virtual IEnumerator BattleResult(bool playerWon)
	{
		if (battleOver)
			yield break;
		battleOver = true;
		yield return new WaitForSeconds(resultDelay);
		(playerWon ? winWindow : loseWindow).SetActive(true);
	}

	private List<Unit> InReach(Vector3 pos, float radius)
	{
		return FindObjectsOfType<Unit>().Where(u => Vector3.Distance(u.myTF.position, pos) <= radius).ToList();
	}

	private Transform MakeAt(Transform prefab, Vector3 pos, float scale, int count)
	{
		Transform made = null;
		for (int i = 0; i < count; i++)
		{
			made = Instantiate(prefab) as Transform;
			made.position = pos;
			made.localScale = made.localScale * scale;
		}
		return made;
	}
}
