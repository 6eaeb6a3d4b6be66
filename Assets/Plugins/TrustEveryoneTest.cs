/*
 * Calls TrustEveryoneBinding.TrustEveryone once, when the component starts.
 */
using UnityEngine;

public class TrustEveryoneTest : MonoBehaviour
{
	private void Start()
	{
		TrustEveryoneBinding.TrustEveryone();
	}
}
