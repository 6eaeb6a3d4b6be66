using UnityEngine;

/// <summary>
/// MonoBehaviour, so Unity calls Start once before the first frame update.
/// </summary>
public class SymbolTest : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Fixed marker, so only its appearance in the log matters.
        Debug.Log("shabidou2");
    }

    // Update is called once per frame
    void Update()
    {
    }
}
