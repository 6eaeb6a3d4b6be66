/*
 * Shows a support plane picture for the player's faction, loaded from the Resources folder
 * "SupportPlane/". It fades the picture in while flying forward at mySpeed and destroys itself
 * after StayTime seconds.
 */
using UnityEngine;

[System.Serializable]
public class SupportPlane : MonoBehaviour{

	public Transform myTF;
	public Texture[] myPics;
	public string[] myPicNames;
	public Renderer myRenderer;
	public float mySpeed = 5;
	public float StayTime = 5;
	
	public void Start(){
		myRenderer.material.mainTexture = Resources.Load("SupportPlane/" + myPicNames[GlobalOption.playerFaction]) as Texture2D;
		Destroy(gameObject, StayTime);
	}

	public void Update () {
		var color = myRenderer.material.color;
		// Alpha rises by one per second, so a plane starting at alpha 0 is fully opaque after one
		// second.
		color.a = color.a + Time.deltaTime;
		myRenderer.material.color = color;
		
		myTF.position = myTF.position + myTF.forward * mySpeed * Time.deltaTime;
	}
}
