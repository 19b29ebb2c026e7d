/*
 * On enable, shrinks obj to zero scale and hides both optional objects when isScale is set.
 * Otherwise it deactivates obj and hides only objDisable2, leaving objDisable as it is.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectDisable : MonoBehaviour
{
	public GameObject obj;
	public GameObject objDisable;
	public GameObject objDisable2;
	public bool isScale;

	void OnEnable()
	{
		if(isScale)
		{
			obj.transform.localScale = Vector3.zero;
			if(objDisable != null)
			{
				objDisable.SetActive(false);
			}

			if(objDisable2 != null)
			{
				objDisable2.SetActive(false);
			}
		}
		else
		{
			obj.SetActive(false);

			if(objDisable2 != null)
			{
				objDisable2.SetActive(false);
			}
		}
	}
}
