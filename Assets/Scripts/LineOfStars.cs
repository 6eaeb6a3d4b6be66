/*
 * Clones the template star count times under the same parent, spreads the clones evenly in x
 * around the template's position, then hides the template; a count of zero or less leaves the
 * template visible.
 */
using System;
using UnityEngine;

[Serializable]
public class LineOfStars : MonoBehaviour
{
	public Transform myStar;

	public float offset;
	
	public LineOfStars ()
	{
		
	}
	
	public virtual void CreatStar(float count)
	{
		if (count > 0)
		{
			int i = 0;
			while (i < count)
			{
				Transform star = (Transform)UnityEngine.Object.Instantiate(this.myStar);
				star.parent = this.myStar.parent;
				star.localPosition = this.myStar.localPosition;
				star.localScale = this.myStar.localScale;
				star.gameObject.SetActive(true);
				// Centres the row: for count 3 and offset 10, the clones sit at x-10, x and x+10
				// relative to the template.
				float x = star.localPosition.x - ((count - 1f) * 0.5f * this.offset - i * this.offset);
				Vector3 localPosition = star.localPosition;
				localPosition.x = x;
				star.localPosition = localPosition;
				i++;
			}
			this.myStar.gameObject.SetActive(false);
		}
	}
	
}
