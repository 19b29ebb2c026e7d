/*
 * Records clicked image names as a "|"-separated string and saves it as a Level named "Lv_" plus
 * the typed text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelEditor : MonoBehaviour {
	public InputField field;
	string data;

	public void click(Image img){
		data += img.name + "|";
		Debug.Log ("data: " + data);
	}

	public void saveData(){
		Level _level = new Level ();
		_level.setVal ("Lv_" + field.text, data);
		_level.saveData ();
		data = "";
	}
}
