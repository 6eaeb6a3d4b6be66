/*
 * On Android only, calls the Java class's static TrustEveryone method, loading the class once on
 * first use.
 */
using UnityEngine;

public class TrustEveryoneBinding
{
	private static AndroidJavaClass ajc;

	public static void TrustEveryone()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (ajc == null)
			{
				ajc = new AndroidJavaClass("com.xl.trusteveryone.MainActivity");
			}
			ajc.CallStatic("TrustEveryone");
		}
	}
}
