using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Top bar of the menus, on objTop: shows the saved gold.
/// </summary>
public class Top : MonoBehaviour {
	public static Top ins;
	public Text txtGold;

	void Awake(){
		ins = this;
	}

	public void getCurrentGold(){
		txtGold.text = GameSave.getGold ().ToString ();
	}
}
