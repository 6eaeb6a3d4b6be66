/*
 * Puts ApplicationLoader's object on this object's layer while enabled, and back on layer 0 when
 * disabled.
 */
using UnityEngine;


[System.Serializable]
public class FuckApplicationLoader : MonoBehaviour

{
    public virtual void OnEnable() {
        ApplicationLoader.singleTon.gameObject.layer = gameObject.layer;
    }

    public virtual void OnDisable() {
        ApplicationLoader.singleTon.gameObject.layer = 0;
    }
}
