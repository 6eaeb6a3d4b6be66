using UnityEngine;

/// <summary>
/// Plays the scene's sound clips by index through its audio source.
/// </summary>
[System.Serializable]
public class AudioManager : MonoBehaviour
{
	public static AudioManager singleTon;
	public AudioSource mySource;
	public AudioClip[] myClips;

	public virtual void Awake()
	{
		singleTon = this;
	}

	public static void PlaySound(int index)
	{
		singleTon.mySource.PlayOneShot(singleTon.myClips[index]);
	}
}
