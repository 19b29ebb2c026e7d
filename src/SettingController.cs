using UnityEngine;

/// <summary>
/// Settings menu. change() applies the saved settings that UIController writes at first launch.
/// </summary>
public class SettingController : MonoBehaviour {

	public void change(){
		GameSave.isMusicON = GameSave.ReadPlayerPrefebsString ("CONTROL_MUSIC").Equals ("ON");
		GameSave.isSoundON = GameSave.ReadPlayerPrefebsString ("CONTROL_SOUND").Equals ("ON");
		GameSave.isVibrateON = GameSave.ReadPlayerPrefebsString ("CONTROL_VIBRATE").Equals ("ON");
	}
}
