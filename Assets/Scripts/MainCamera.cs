using UnityEngine;

/// <summary>
/// The battle camera. A shake moves it at random by up to its strength around where it stood, until
/// shakeTime passes without a new shake or ShakeStop puts it back.
/// </summary>
[System.Serializable]
public class MainCamera : MonoBehaviour
{
	public static MainCamera singleTon;
	public Transform myTF;
	public float shakeTime = 0.2f;
	public float shakeStrength;
	private float shakeEnd;
	private Vector3 restPos;

	public virtual void Awake()
	{
		singleTon = this;
	}

	public virtual void Update()
	{
		if (shakeStrength <= 0)
			return;
		if (Time.time >= shakeEnd)
			ShakeStop();
		else
			myTF.localPosition = restPos + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * shakeStrength;
	}

	public virtual void ShakeIt(float strength, Vector3 pos)
	{
		if (shakeStrength <= 0)
			restPos = myTF.localPosition;
		shakeStrength = strength;
		shakeEnd = Time.time + shakeTime;
	}

	public virtual void ShakeStop()
	{
		if (shakeStrength > 0)
			myTF.localPosition = restPos;
		shakeStrength = 0;
	}
}
