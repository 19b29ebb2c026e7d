using UnityEngine;

public class SkillHero {
	public string name;
	public int levelUpgrade;

	// The upgrade level is saved under the skill's name.
	public void init(){
		levelUpgrade = PlayerPrefs.GetInt (name);
	}
}
