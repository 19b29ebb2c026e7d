/*
 * Shows objLose through the static ins, which Awake sets to the latest instance.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {
	public static TutorialController ins;
	public GameObject objLose;

	void Awake(){
		ins = this;
	}

	public void showObjLose(){
		objLose.SetActive (true);
	}
}
