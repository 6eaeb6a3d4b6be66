/*
 * Forwards this object's click to the deriveOil instance registered in its Start.
 */
using UnityEngine;

[System.Serializable]
public class deriveOilBotton : MonoBehaviour
{
    public virtual void Start()
    {
    }

	public virtual  void  OnClick(){
		deriveOil.myderiveOil.buttonClick();
		
	}
	
    public virtual void Main()
    {
    }
}
