/*
 * Copies whether the mouse is held on this object's collider into GameSave.isClickTransform and
 * check, and logs when a left click lands on a UI element.
 */
using UnityEngine;

public class MaskClick : MonoBehaviour
{
	public bool check;

	void Update ()
	{
		if (Input.GetMouseButtonDown (0))
		{
			if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject ())
			{
				Debug.Log ("UI hit!");
			}
		}
	}

	void OnMouseDown ()
	{
		GameSave.isClickTransform = true;
		check = true;
	}

	void OnMouseUp ()
	{
		GameSave.isClickTransform = false;
		check = false;
	}
}
