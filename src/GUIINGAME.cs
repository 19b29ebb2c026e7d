using UnityEngine;

/// <summary>
/// Match panel. Takes over the in-match rewarded videos from GameSave.rewardWatchVideo.
/// </summary>
public class GUIINGAME : MonoBehaviour {
	public static GUIINGAME ins;

	void Awake(){
		ins = this;
	}

	// watchVideoPlay paused the match for the ad; it resumes here.
	public void rewardVideo(string _key){
		Time.timeScale = 1;
		if(_key.Equals("PLAY_ARMOR")){
			GameSave.addArmor(1);
		} else
			if(_key.Equals("PLAY_PEACE")){
				GameSave.addPeaceGreen(1);
			}
	}
}
