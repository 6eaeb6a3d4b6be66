using UnityEngine;

/// <summary>
/// The script of a turret on its mount.
/// </summary>
[System.Serializable]
public class Turret : MonoBehaviour
{
}
