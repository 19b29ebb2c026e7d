using UnityEngine;

/// <summary>
/// A level made in LevelEditor: its tiles as one string, saved under its key.
/// </summary>
public class Level {
	string key;
	string data;

	public void setVal(string _key, string _data){
		key = _key;
		data = _data;
	}

	public void saveData(){
		PlayerPrefs.SetString (key, data);
	}
}
