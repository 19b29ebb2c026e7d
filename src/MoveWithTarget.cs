/*
 * Each frame, places this object at objTarget's position plus the target offset, with z set to 0.
 */
using UnityEngine;

public class MoveWithTarget : MonoBehaviour {

	public GameObject objTarget;
	public Vector2 target;
	void Update () {
		transform.position = new Vector2( objTarget.transform.position.x + target.x ,objTarget.transform.position.y + target.y);
	}
}
