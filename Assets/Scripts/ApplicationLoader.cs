/*
 * A loader kept across scene loads; its LoadLevel coroutine asks Unity for the named scene and
 * ends without waiting.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Loads scenes; kept across them.
/// </summary>
[System.Serializable]
public class ApplicationLoader : MonoBehaviour
{
	public static ApplicationLoader singleTon;

	public virtual void Awake()
	{
		singleTon = this;
		DontDestroyOnLoad(gameObject);
	}

	public virtual IEnumerator LoadLevel(string levelName)
	{
		Application.LoadLevel(levelName);
		yield break;
	}
}
