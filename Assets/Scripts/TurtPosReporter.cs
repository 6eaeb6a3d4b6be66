using UnityEngine;

/// <summary>
/// Marks a place the tutorial points at.
/// </summary>
[System.Serializable]
public class TurtPosReporter : MonoBehaviour
{
}
