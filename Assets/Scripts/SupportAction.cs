using UnityEngine;

/// <summary>
/// One step of a support strike, at pos; the values mean what its type needs (see Support).
/// </summary>
[System.Serializable]
public class SupportAction
{
	public SupportActionType type;
	public Transform pos;
	public float value1;
	public float value2;
	public float value3;
	public float value4;
	public float value5;
	public Vector3 valueVector3;
	public float timeToNextAction;
}
