/*
 * Serializable trail settings plus the last sampled position and direction for one trail point.
 */
using UnityEngine;

[System.Serializable]
public class TrailData{

    public Transform pos;
	public float size = 0.5f;
	public float span = 0.5f;
	public Vector3 lastPos;
	public Vector3 lastDir;
}
