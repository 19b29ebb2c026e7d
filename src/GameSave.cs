/*
 * Static game-wide state and save helpers. Public static fields hold per-session flags and values
 * that gameplay, dialogs and ads share. The methods wrap Unity PlayerPrefs to read and write saved
 * progress by string key. Most add methods read a stored int, add the amount and write it back,
 * and often raise several mission counters in the same call. Per-hero values choose between a
 * Songoku key and a Vegeta key by comparing the stored TYPEHERO string with DEFINE.SONGOKU, so a
 * hero must be stored before those reads mean anything. Rewarded video calls store a key under
 * WATCH_VIDEO before showing an ad, and rewardWatchVideo later reads that key to grant the
 * matching reward.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameSave
{
	public static float config_damage_enemy;
	public static float config_timeControl_enemy;
	public static float config_index_hero;
	public static bool gameMode;
	/// <summary>
	/// Multiplier that getPerCentHero returns for Vegeta, where Songoku gets 1.
	/// </summary>
	public static float percentVegeta = 1.2f;
	/// <summary>
	/// Set by checkWaitDialog when it defers the new game dialog. While it is true,
	/// checkShowWaitDialog will not show that dialog, and nothing in this class sets it back to
	/// false.
	/// </summary>
	public static bool notCallCheckWaitDialog ;
	/// <summary>
	/// Read together with isShowNewGameDialog by checkWaitDialog, which clears both once it defers
	/// the dialog.
	/// </summary>
	public static bool isShowRateDialog;
	public static bool isShowNewGameDialog;
	public static bool autoSSJ;
	public static bool isPauseTouch ;
	public static bool isSelectLevelOk ;
	public static bool isFlag ;
	public static bool checkSSJRecall = true;
	public static int numClickSSJRecal;
	public static bool isPauMap ;
	public static int numAttackSSJ ;
	public static int numMapSelect = 1;
	public static bool isAttackSSJ ;
	/// <summary>
	/// True while the pointer is held on an object that carries MaskClick, and false again on
	/// release.
	/// </summary>
	public static bool isClickTransform ;
	public static bool isEnemyNotAttack ;
	public static bool isClickBackUp ;
	public static bool isClickRestore ;
	public static string strDaily = string.Empty ;
	public static string strTrophy = string.Empty ;
	public static int numRandomMissionDaily ; 
	public static string nameMap = string.Empty;
	public static bool doneStepHero;
	public static bool doneStepSetName;
	public static bool doneStepUPgrade;
	public static int HPHero;
	public static string facebookID;
	public static bool isLoginFacebook;
	public static bool isMoveRotate = true;
	public static bool isWatchVideoOKPeace;
	public static bool isWatchVideoOKArmor;
	public static string resultGame = string.Empty ;
	public static int levelSelect ;
	/// <summary>
	/// Calendar day that rewardWatchVideo uses to build the "DAY_n" key for the GIFT reward.
	/// </summary>
	public static int daySelected ;
	public static bool isMove = true;
    public static int levelSSJToCallDragon = 3;
    public static int levelEnemyToProtect = 3;

	// ITEM
	public static int numPearlStar; // 7 pearlStar = random peace will be created.
	public static int dameManySkill;
	public static int totalGoldEarn;
	public static bool pauseGame;
	public static bool isMusicON = true;
	public static bool isSoundON = true;
	public static bool isVibrateON = true;

	/// <summary>
	/// Amount written into the victory or game over gold text when a VICTORY or GAMEOVER video
	/// reward is granted.
	/// </summary>
	public static int goldX2;
	public static int expX2;

	public static bool endGame;

	public static int dame1Enemy;
	public static int dame2Enemy;
	public static int damae3Enemy;

	public static int numRound = 1;
	/// <summary>
	/// Read by returnChildEnd to choose a group index.
	/// </summary>
	public static int numSSJ;

	/// <summary>
	/// Starts a new mission period. It stores NO under ISNEWMISSION and sets each mission progress
	/// counter back to 0. The add methods below, such as addGold, addWin, addPlayMatch,
	/// addSpinLucky and addWatchVideo, raise these counters again.
	/// </summary>
	public static void resetNewMission(){
		WritePlayerPrefebsString("ISNEWMISSION","NO");

		WritePlayerPrefebsInt("DAY_COLLECT_1000_GOLD", 0);
		WritePlayerPrefebsInt("PLAY_10_MATCH", 0);
		WritePlayerPrefebsInt("WIN_10_MATCH", 0);
		WritePlayerPrefebsInt("USE_5_PEACE_GREEN", 0);

		// NEW MISSION for daily
		WritePlayerPrefebsInt("DAY_COLLECT_5000_GOLD",0);
		WritePlayerPrefebsInt("DAY_PLAY_15_MATCH",0);
		WritePlayerPrefebsInt("DAY_SPIN_10",0);
		WritePlayerPrefebsInt("DAY_WATCH_VIDEO_10",0);
		WritePlayerPrefebsInt("DAY_COLLECT_10000_GOLD",0);
		WritePlayerPrefebsInt("DAY_WIN_15",0);
		WritePlayerPrefebsInt("DAY_USE_ARMOR_5",0);
		WritePlayerPrefebsInt("DAY_WATCH_VIDEO_15",0);
		WritePlayerPrefebsInt("DAY_PLAY_15",0);
		WritePlayerPrefebsInt("DAY_WIN_15",0);
		WritePlayerPrefebsInt("DAY_SPIN_15",0);
		WritePlayerPrefebsInt("DAY_WATCH_VIDEO_20",0);

		WritePlayerPrefebsInt("COMPLETE_TASK_DAILY", 0);   // count num mission completed.
	}

	/// <summary>
	/// Flips the flag only when it holds exactly "NO". Any other stored value, including a key that
	/// was never written, is left unchanged.
	/// </summary>
	public static void checkTutorialSSJFirstly(){
		string result = GameSave.ReadPlayerPrefebsString("DONE_TUT_SSJ");  
		if(result.Equals("NO")){
			GameSave.WritePlayerPrefebsString("DONE_TUT_SSJ","YES");
		}
	}

	/// <summary>
	/// Opens the game's store page through Application.OpenURL.
	/// </summary>
	public static void navigateURL(){
		Application.OpenURL("market://details?id=super.saiyan.go");
	}



	/// <summary>
	/// Returns 1 for Songoku and percentVegeta (1.2 unless changed) for Vegeta. Any other stored
	/// hero value gives 0, for example when no hero has been chosen yet.
	/// </summary>
	public static float getPerCentHero(){
		string hero = GameSave.getTypeHero();
		if (hero.Equals (DEFINE.SONGOKU))
		{
			return 1f;
		}

		if (hero.Equals (DEFINE.VEGETA))
		{
			return percentVegeta;
		}

		return 0;
	}


	public static string getTypeHero(){
		return GameSave.ReadPlayerPrefebsString ("TYPEHERO");
	}


	public static int returnNumMap(){
		return GameSave.ReadPlayerPrefebsInt ("NUM_MAP");
	}

	/// <summary>
	/// Reads, adds and writes back: with NUM_MAP at 4, addNumMap(1) stores 5. An unset key counts
	/// from PlayerPrefs' default of 0, and a negative amount lowers the total.
	/// </summary>
	public static void addNumMap(int _val){
		int num = ReadPlayerPrefebsInt ("NUM_MAP") + _val;
		GameSave.WritePlayerPrefebsInt("NUM_MAP",num);
	}

	public static void addNumPlay(int _val){
		int num = ReadPlayerPrefebsInt ("NUM_PLAY") + _val;
		GameSave.WritePlayerPrefebsInt("NUM_PLAY",num);
	}

	public static int returnPlay(){
		return GameSave.ReadPlayerPrefebsInt ("NUM_PLAY");
	}


	/// <summary>
	/// For Songoku this returns the saved player name, or "KOKU" when that name is empty. Any other
	/// hero gets the fixed name "VEGITA".
	/// </summary>
	public static string getNameCharacter(){
		string hero = GameSave.getTypeHero ();
		if (hero.Equals (DEFINE.SONGOKU))
		{
			string str = ReadPlayerPrefebsString("NAMEPLAYER");
			if(str == string.Empty || str == null){
				str = "KOKU";
			}

			return  str;
		} else
		{
			return "VEGITA";
		}
	}

	/// <summary>
	/// True only when MAX_LEVEL holds exactly "YES".
	/// </summary>
	public static bool isMaxLevel(){
		string result = ReadPlayerPrefebsString ("MAX_LEVEL");
		if (result.Equals ("YES"))
		{
			return true;
		}

		return false;
	}


	/// <summary>
	/// Reports only whether Unity sees any network route, so a true result does not promise that a
	/// request will succeed.
	/// </summary>
	public static bool checkConnection(){
		//check connection
		if(Application.internetReachability == NetworkReachability.NotReachable){
			return false;
		} else
		{
			return true;
		}
	}


	/// <summary>
	/// Sets the gold flags by tier, and a higher total also sets every lower flag. For example,
	/// 2500 sets the 1000 and 2000 flags, 3000 or more sets all three, and a total under 1000
	/// writes nothing. Flags are only set to 1 here and are never cleared.
	/// </summary>
	public static void checkGoldEndGame(int _num){
		if(_num>=1000 && _num < 2000){
			WritePlayerPrefebsInt("COLLECT_1000_GOLD_IN_GAMEPLAY",1);
		}
		if(_num>=2000 && _num < 3000){
			WritePlayerPrefebsInt("COLLECT_1000_GOLD_IN_GAMEPLAY",1);
			WritePlayerPrefebsInt("COLLECT_2000_GOLD_IN_GAMEPLAY",1);
		}
		if(_num >= 3000){
			WritePlayerPrefebsInt("COLLECT_1000_GOLD_IN_GAMEPLAY",1);
			WritePlayerPrefebsInt("COLLECT_2000_GOLD_IN_GAMEPLAY",1);
			WritePlayerPrefebsInt("COLLECT_3000_GOLD_IN_GAMEPLAY",1);
		}
	}

	public static void addExp(int _val){
		int exp = GameSave.ReadPlayerPrefebsInt ("EXP") + _val;
		GameSave.WritePlayerPrefebsInt ("EXP", exp);
	}

	/// <summary>
	/// Fixed integer codes for the reward kinds, 1 to 5.
	/// </summary>
	public class BonusDefine{
		public static int bonusPeaGreen(){
			return 1;
		}

		public static int bonusPeaBlue(){
			return 2;
		}

		public static int bonusPeaRed(){
			return 3;
		}

		public static int bonusArmor(){
			return 4;
		}

		public static int bonusGold(){
			return 5;
		}

		/// <summary>
		/// The int overload of Random.Range leaves out its upper bound. This call therefore yields
		/// 1 to 4 (green, blue or red pea, or armor) and never the gold code 5.
		/// </summary>
		public static int randomItem(){
			return UnityEngine.Random.Range (1, 5);
		}
	}



	/// <summary>
	/// Shows an AdMob interstitial only when one is loaded, and does nothing otherwise.
	/// </summary>
	public static void watchAds(){
		// check ads admob
		if(AdsManager.adsManager.isAdmobFullReady()){
			AdsManager.adsManager.ShowInterstitial ();
		}
	}

	/// <summary>
	/// Counts this call in NUM_RATE before testing anything. If CLICK_RATE is not "YES", the rate
	/// dialog shows on every DEFINE.FIRST_RATE-th count while NUM_DONE_RATE is 1 to 3, and on every
	/// DEFINE.SECOND_RATE-th count once it is above 3. With NUM_DONE_RATE at 0 the dialog never
	/// shows.
	/// </summary>
	public static void checkRate(){
		addRate (1);
		string result = ReadPlayerPrefebsString ("CLICK_RATE");


		if (!result.Equals ("YES"))
		{

			// count = rate.
			int numRate = ReadPlayerPrefebsInt ("NUM_RATE");
			int numDone = ReadPlayerPrefebsInt ("NUM_DONE_RATE");

			if (numDone == 1 || numDone == 2 || numDone == 3)
			{
				if (numRate % DEFINE.FIRST_RATE == 0)
				{
					DialogController.ins.showDialogRate ();
				}
			}

			if (numDone > 3)
			{
				if (numRate % DEFINE.SECOND_RATE == 0)
				{
					DialogController.ins.showDialogRate ();
				}
			}
		}
	}


	/// <summary>
	/// True if either the AdsManager provider or the Unity Ads provider has an ad ready.
	/// </summary>
	public static bool isReadyVideo(){
		if(AdsManager.adsManager.adsIsReady()){
			return true;
		}

		if(UnityAds.unityAds.adsIsReady()){
			return true;
		}

		return false;
	}

	/// <summary>
	/// The key is saved first because the reward arrives later through rewardWatchVideo, which
	/// reads the key back to choose the reward. Only Unity Ads is tried here. When it is not ready,
	/// a transform-specific or a generic not-ready dialog is shown instead.
	/// </summary>
	public static void watchVideo(string  _key){
		GameSave.WritePlayerPrefebsString ("WATCH_VIDEO", _key);
		if(UnityAds.unityAds.adsIsReady()){
			UnityAds.unityAds.ShowRewardedAd ();
			return;
		} else {
			if(_key.Equals("WATCH_TRANSFORM")){
				DialogController.ins.showDialogVideoNotReady_Transform();
			} else {
				DialogController.ins.showDialogVideoNotReady();
			}
		}

	}

	/// <summary>
	/// Works like watchVideo, but it freezes game time while the ad plays and shows no dialog when
	/// no ad is ready. For most keys, rewardWatchVideo sets timeScale back to 1.
	/// </summary>
	public static void watchVideoPlay(string _key){
		GameSave.WritePlayerPrefebsString ("WATCH_VIDEO", _key);
		if(UnityAds.unityAds.adsIsReady()){
			UnityAds.unityAds.ShowRewardedAd ();
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// Stores no key, so the later reward follows whichever WATCH_VIDEO key was saved last.
	/// </summary>
	public static void watchVideoPlayNotKey(){
		if (UnityAds.unityAds.adsIsReady ())
		{
			UnityAds.unityAds.ShowRewardedAd ();
		}
	}

	/// <summary>
	/// Grants the reward for the key saved by watchVideo or watchVideoPlay. Most branches set
	/// timeScale back to 1 before opening a dialog. PLAY_ARMOR and PLAY_PEACE leave time as it is
	/// and hand the reward to GUIINGAME. The GIFT branch zeroes the calendar entry for daySelected,
	/// so day 3 writes 0 to "DAY_3".
	/// </summary>
	public static void rewardWatchVideo(){
		string _key = ReadPlayerPrefebsString ("WATCH_VIDEO");
		if(_key.Equals("WATCH_READYPLAY")){
			Time.timeScale = 1;
			DialogController.ins.showDialogWatchVideo();
		} else
			if(_key.Equals("WATCH")){
				Time.timeScale = 1;
				DialogController.ins.showDialogWatchVideo();
			}else 
				if(_key.Equals("GIFT")){
					Time.timeScale = 1;
					string str = "DAY_" + GameSave.daySelected.ToString();
					GameSave.WritePlayerPrefebsInt(str, 0);  // check for gift calendar.
					DialogController.ins.showDialogGift();
				} else
					if(_key.Equals("WATCH_TRANSFORM")){
						Time.timeScale = 1;
						DialogController.ins.showDialogWatchVideoTransform();
					} else 
						if(_key.Equals("PLAY_ARMOR")){
							GUIINGAME.ins.rewardVideo("PLAY_ARMOR");
						} else 
							if(_key.Equals("PLAY_PEACE")){
								GUIINGAME.ins.rewardVideo("PLAY_PEACE");
							} else
								if(_key.Equals("LUCKY_WHEEL"))
								{
									Time.timeScale = 1;
									int num = GameSave.ReadPlayerPrefebsInt("SPIN") + 1;
									GameSave.WritePlayerPrefebsInt("SPIN",num);
									DialogController.ins.showDialogWatchVideoSpin();
								}  else if(_key.Equals("VICTORY")){
									Time.timeScale = 1;
									DialogController.ins.txtGoldVictory.text =  GameSave.goldX2.ToString();
									DialogController.ins.showDialogX2();
								} else if(_key.Equals("GAMEOVER")){
									Time.timeScale = 1;
									DialogController.ins.txtGoldLose.text =  GameSave.goldX2.ToString();
									DialogController.ins.showDialogX2();
								}
		// Runs for every call, even when the key matches no branch.
		addWatchVideo(1);
	}




	/// <summary>
	/// Thin wrappers over PlayerPrefs that the rest of this class uses. An int key that was never
	/// written reads back as 0.
	/// </summary>
	public static void WritePlayerPrefebsString(string key ,string _val){
		PlayerPrefs.SetString (key,_val);
	}

	public static void WritePlayerPrefebsInt(string key ,int _val){
		PlayerPrefs.SetInt (key,_val);
	}

	public static string ReadPlayerPrefebsString(string key){
		return PlayerPrefs.GetString (key);
	}

	public static int ReadPlayerPrefebsInt(string key){
		return PlayerPrefs.GetInt (key);
	}

	/// <summary>
	/// Hero suffix: "_SGK" for Songoku and "_VGT" for any other value.
	/// </summary>
	public static string getVal(){
		string name = GameSave.getTypeHero ();
		if (name.Equals (DEFINE.SONGOKU))
		{
			return "_SGK";
		}

		return "_VGT";
	}

	/// <summary>
	/// Builds the name from the stored transformation count plus one and the hero suffix, so
	/// Songoku with a count of 2 gives "SSJ3_SGK". The name is set before init runs.
	/// </summary>
	public static Player getPlayer(){
		Player player = new Player();
		player.name = "SSJ" + (getCurrentSJJ() + 1)  + getVal();
		player.init();
		return player;
	}

	public static Player getPlayerWithName(string _name){
		Player player = new Player();
		player.name = _name;
		player.init();
		return player;
	}


	/// <summary>
	/// Each call creates and initializes a new SkillHero from the name. getLevelSkill builds one
	/// only to read its levelUpgrade.
	/// </summary>
	public static SkillHero getSkill(string _name){
		SkillHero skillHero = new SkillHero();
		skillHero.name = _name;
		skillHero.init();
		return skillHero;
	}

	public static int getLevelSkill(string _name){
		return getSkill(_name).levelUpgrade;
	}

	/// <summary>
	/// The cast makes this a float division, so 3 pearls give about 0.43. Integer division would
	/// give 0 for any count below 7.
	/// </summary>
	public static float getPercentBall(){
		return (float)GameSave.numPearlStar / 7; // 7: max sao
	}

	/// <summary>
	/// This is float division, so a percentEnd of 0 gives Infinity or NaN instead of throwing.
	/// </summary>
	public static float getPercent(float percentStart , float percentEnd){
		return (percentStart/percentEnd);
	}

	// gold
	public static void addGold(int _num){
		int gold = PlayerPrefs.GetInt ("GOLD") + _num;
		GameSave.WritePlayerPrefebsInt ("GOLD", gold);


		addGoldMission(_num);
		addGoldMission_DAY(_num);
	}

	/// <summary>
	/// Overwrites GOLD with the given total and leaves the mission counters untouched.
	/// </summary>
	public static void addGoldRestore(int _num){
		GameSave.WritePlayerPrefebsInt("GOLD",_num);
	}

	// 1000 gold mission
	public static void addGoldMission(int _num){
		if(_num < 0){
			_num = 0;
		}
		int num = GameSave.ReadPlayerPrefebsInt ("COLLECT_GOLD") + _num;
		GameSave.WritePlayerPrefebsInt("COLLECT_GOLD",num);
	}

	/// <summary>
	/// Adds the same gain to all three daily gold counters, so one call with 1200 raises each of
	/// them by 1200.
	/// </summary>
	public static void addGoldMission_DAY(int _num){
		if(_num < 0){
			_num = 0;
		}
		int num1 = GameSave.ReadPlayerPrefebsInt("DAY_COLLECT_1000_GOLD") + _num;
		GameSave.WritePlayerPrefebsInt("DAY_COLLECT_1000_GOLD",num1);

		int num2 = GameSave.ReadPlayerPrefebsInt("DAY_COLLECT_10000_GOLD") + _num;
		GameSave.WritePlayerPrefebsInt("DAY_COLLECT_10000_GOLD",num2);

		int num3 = GameSave.ReadPlayerPrefebsInt("DAY_COLLECT_5000_GOLD") + _num;
		GameSave.WritePlayerPrefebsInt("DAY_COLLECT_5000_GOLD",num3);
	}



	// addNewGame.
	public static void addNewGame(int _num){
		int num = ReadPlayerPrefebsInt ("NUM_NEWGAME") + _num ;
		GameSave.WritePlayerPrefebsInt ("NUM_NEWGAME", num);
	}

	public static void addRate(int _num){
		int num = ReadPlayerPrefebsInt ("NUM_RATE") + _num ;
		GameSave.WritePlayerPrefebsInt ("NUM_RATE", num);
	}

	public static void addNumDoneRate(int _num){
		int num = ReadPlayerPrefebsInt ("NUM_DONE_RATE") + _num ;
		GameSave.WritePlayerPrefebsInt ("NUM_DONE_RATE", num);
	}

	public static void addSpinLucky(int _num){
		int num = ReadPlayerPrefebsInt ("ROTATE_LUCKY_WHEEL") + _num ;
		GameSave.WritePlayerPrefebsInt ("ROTATE_LUCKY_WHEEL", num);

		int num1 = ReadPlayerPrefebsInt ("DAY_SPIN_10") + _num ;
		GameSave.WritePlayerPrefebsInt ("DAY_SPIN_10", num1);

		int num2 = ReadPlayerPrefebsInt ("DAY_SPIN_15") + _num ;
		GameSave.WritePlayerPrefebsInt ("DAY_SPIN_15", num2);
	}

	public static void addWatchVideo(int _num){
		int num = ReadPlayerPrefebsInt ("WATCHVIDEO") + _num ;
		GameSave.WritePlayerPrefebsInt ("WATCHVIDEO", num);

		int num1 = ReadPlayerPrefebsInt ("DAY_WATCH_VIDEO_10") + _num ;
		GameSave.WritePlayerPrefebsInt ("DAY_WATCH_VIDEO_10", num1);

		int num2 = ReadPlayerPrefebsInt ("DAY_WATCH_VIDEO_15") + _num ;
		GameSave.WritePlayerPrefebsInt ("DAY_WATCH_VIDEO_15", num2);

		int num3 = ReadPlayerPrefebsInt ("DAY_WATCH_VIDEO_20") + _num ;
		GameSave.WritePlayerPrefebsInt ("DAY_WATCH_VIDEO_20", num3);
	}


	/// <summary>
	/// When both the new game dialog and the rate dialog were requested, this defers the new game
	/// one. It stores TRUE under WAIT_DIALOG, sets the in-memory block and clears both request
	/// flags.
	/// </summary>
	public static void checkWaitDialog(){
		if (GameSave.isShowNewGameDialog && GameSave.isShowRateDialog)
		{
			GameSave.notCallCheckWaitDialog = true;
			GameSave.WritePlayerPrefebsString ("WAIT_DIALOG", "TRUE");

			GameSave.isShowNewGameDialog = false;
			GameSave.isShowRateDialog = false;
		}
	}

	/// <summary>
	/// Shows the deferred new game dialog only when WAIT_DIALOG is TRUE and notCallCheckWaitDialog
	/// is false, for example on a later run where the static field starts out false. It then stores
	/// FALSE so the dialog shows once.
	/// </summary>
	public static void checkShowWaitDialog(){
		string result = GameSave.ReadPlayerPrefebsString ("WAIT_DIALOG");
		if (result.Equals ("TRUE"))
		{
			if (GameSave.notCallCheckWaitDialog == false)
			{
				DialogController.ins.showDialogNewGame ();
				GameSave.WritePlayerPrefebsString ("WAIT_DIALOG", "FALSE");
			}
		}
	}

	public static void addCompleteTask(int _num){
		int num = ReadPlayerPrefebsInt ("COMPLETE_TASK_DAILY") + _num;
		GameSave.WritePlayerPrefebsInt("COMPLETE_TASK_DAILY",num);
	}

	/// <summary>
	/// True whenever NUM_NEWGAME is a multiple of 5, including 0 before any game is counted. For
	/// example, 10 gives true and 7 gives false.
	/// </summary>
	public static bool isShowNewGame(){
		int result = ReadPlayerPrefebsInt ("NUM_NEWGAME");
		if (result % 5 == 0)
		{
			return true;
		} else
		{
			return false;
		}
	}

	public static void checkShowNewGame(){
		if (isShowNewGame ())
		{
			DialogController.ins.showDialogNewGame ();
		}
	}

	// gold
	public static int getGold(){
		return PlayerPrefs.GetInt ("GOLD");
	}

	public static int getPeaceGreen(){
		return PlayerPrefs.GetInt ("PEACE_GREEN");
	}

	public static int getArmor(){
		return PlayerPrefs.GetInt ("ARMOR");
	}

	public static void addPeaceGreen(int _num){
		int num = PlayerPrefs.GetInt ("PEACE_GREEN") + _num;
		GameSave.WritePlayerPrefebsInt ("PEACE_GREEN", num);
	}

	public static void addArmor(int _num){
		int num = PlayerPrefs.GetInt ("ARMOR") + _num;
		GameSave.WritePlayerPrefebsInt ("ARMOR", num);
	}

	/// <summary>
	/// Counts only toward the daily armor mission. The ARMOR stock itself is changed through
	/// addArmor.
	/// </summary>
	public static void addUseArmor(int _num){
		int num = PlayerPrefs.GetInt ("DAY_USE_ARMOR_5") + _num;
		GameSave.WritePlayerPrefebsInt ("DAY_USE_ARMOR_5", num);
	}

	public static void addPeaceBlue(int _num){
		int num = PlayerPrefs.GetInt ("PEACE_BLUE") + _num;
		GameSave.WritePlayerPrefebsInt ("PEACE_BLUE", num);
	}

	public static void addPeaceRed(int _num){
		int num = PlayerPrefs.GetInt ("PEACE_RED") + _num;
		GameSave.WritePlayerPrefebsInt ("PEACE_RED", num);
	}

	/// <summary>
	/// One call raises the lifetime WIN total and both win mission counters by the same amount.
	/// </summary>
	public static void addWin(int _num){
		int num = PlayerPrefs.GetInt ("WIN") + _num;
		GameSave.WritePlayerPrefebsInt ("WIN", num);

		int num1 = PlayerPrefs.GetInt ("WIN_10_MATCH") + _num;
		GameSave.WritePlayerPrefebsInt ("WIN_10_MATCH", num1);

		int num2 = PlayerPrefs.GetInt ("DAY_WIN_15") + _num;
		GameSave.WritePlayerPrefebsInt ("DAY_WIN_15", num2);
	}

	public static void addLose(int _num){
		int num = GameSave.ReadPlayerPrefebsInt ("LOSE") + _num;
		GameSave.WritePlayerPrefebsInt ("LOSE", num);
	}


	public static void addArchivement(int _num){
		int num = GameSave.ReadPlayerPrefebsInt ("ARCHIVEMENT") + _num;
		GameSave.WritePlayerPrefebsInt ("ARCHIVEMENT", num);
	}


	public static void addKill(int _num){
		int num = GameSave.ReadPlayerPrefebsInt ("KILL") + _num;
		GameSave.WritePlayerPrefebsInt ("KILL", num);
	}

	/// <summary>
	/// Raises the lifetime match total and three match mission counters by the same amount.
	/// </summary>
	public static void addPlayMatch(int _num){
		int num = GameSave.ReadPlayerPrefebsInt ("PLAY_MATCH") + _num;
		GameSave.WritePlayerPrefebsInt ("PLAY_MATCH", num);

		int num1 = PlayerPrefs.GetInt ("PLAY_10_MATCH") + _num;
		GameSave.WritePlayerPrefebsInt ("PLAY_10_MATCH", num1);

		int num2 = PlayerPrefs.GetInt ("DAY_PLAY_15_MATCH") + _num;
		GameSave.WritePlayerPrefebsInt ("DAY_PLAY_15_MATCH", num2);


		int num3 = PlayerPrefs.GetInt ("DAY_PLAY_15") + _num;
		GameSave.WritePlayerPrefebsInt ("DAY_PLAY_15", num3);
	}

	public static void addUsePeaceGreen(int _num){
		int num = GameSave.ReadPlayerPrefebsInt ("USE_PEA_GREEN") + _num;
		GameSave.WritePlayerPrefebsInt ("USE_PEA_GREEN", num);

		int num1 = PlayerPrefs.GetInt ("USE_5_PEACE_GREEN") + _num;
		GameSave.WritePlayerPrefebsInt ("USE_5_PEACE_GREEN", num1);
	}

	/// <summary>
	/// Reads the Songoku count when the stored hero matches. Any other value, including an unset
	/// hero, reads the Vegeta key.
	/// </summary>
	public static int getCurrentSJJ(){
        string hero = GameSave.getTypeHero();
		if (hero.Equals (DEFINE.SONGOKU))
		{
			return PlayerPrefs.GetInt ("NUMBER_SSJ_SONGOKU");
		} else
		{
			return PlayerPrefs.GetInt ("NUMBER_SSJ_VEGETA");
		}
	}


	/// <summary>
	/// Loads the sprite at "SSJ_" + hero + "/SSJ" + count, so a count of 2 ends in "/SSJ2".
	/// Resources.Load returns null when no sprite is at that path.
	/// </summary>
	public static Sprite getImgHero()
	{
		string content = "SSJ_" + GameSave.getTypeHero ();
		return Resources.Load<Sprite> (content + "/SSJ"+getCurrentSJJ());
	}

	/// <summary>
	/// Each level getter and setter below keeps separate GOKU_ and VEGETA_ keys for normal and
	/// advance play, chosen by the stored hero.
	/// </summary>
	public static int getLevelPlayNormal(){
		string hero = GameSave.getTypeHero ();
		if (hero.Equals (DEFINE.SONGOKU))
		{
			return GameSave.ReadPlayerPrefebsInt("GOKU_LEVEL_PLAY_NORMAL");
		} else
		{
			return GameSave.ReadPlayerPrefebsInt("VEGETA_LEVEL_PLAY_NORMAL");
		}
	}

	public static int getLevelPlayAdvance(){
		string hero = GameSave.getTypeHero ();
		if (hero.Equals (DEFINE.SONGOKU))
		{
			return GameSave.ReadPlayerPrefebsInt("GOKU_LEVEL_PLAY_ADVANCE");
		} else
		{
			return GameSave.ReadPlayerPrefebsInt("VEGETA_LEVEL_PLAY_ADVANCE");
		}
	}

	public static void setLevelPlayNormal(int lv){
		string hero = GameSave.getTypeHero ();
		if (hero.Equals (DEFINE.SONGOKU))
		{
			GameSave.WritePlayerPrefebsInt("GOKU_LEVEL_PLAY_NORMAL",lv);
		} else
		{
			GameSave.WritePlayerPrefebsInt("VEGETA_LEVEL_PLAY_NORMAL",lv);
		}
	}

	public static void setLevelPlayAdvance(int lv){
		string hero = GameSave.getTypeHero ();
		if (hero.Equals (DEFINE.SONGOKU))
		{
			GameSave.WritePlayerPrefebsInt("GOKU_LEVEL_PLAY_ADVANCE",lv);
		} else
		{
			GameSave.WritePlayerPrefebsInt("VEGETA_LEVEL_PLAY_ADVANCE",lv);
		}
	}


	/// <summary>
	/// Adds to the same ARCHIVEMENT key that addArchivement uses.
	/// </summary>
	public static void addTaskComplete(int num){
		int temp = GameSave.ReadPlayerPrefebsInt ("ARCHIVEMENT") + num;
		GameSave.WritePlayerPrefebsInt ("ARCHIVEMENT", temp);
	}


	/// <summary>
	/// Maps numSSJ to a group from 0 to 4. 0, 18 and 19 give 0; 1, 12 and 16 give 1; 3, 9 and 20
	/// give 2; 4, 5, 10, 11 and 17 give 3. Any other value, such as 2 or 6, gives 4.
	/// </summary>
	public static int returnChildEnd(){
		int num = GameSave.numSSJ;
		if(num == 0 || num == 18 || num == 19){
			return 0;
		} else
		if(num == 1 || num == 12 || num == 16){
			return 1;
		}else
		if(num == 3 || num == 9 || num == 20){
			return 2;
		}else
		if(num == 4 || num == 5 || num == 10 || num == 11 || num == 17){
			return 3;
		}else
		{
			return 4;
		}
	}


	/// <summary>
	/// Opens both dialogs, runs the deferral check and then the deferred show in that order, and
	/// logs a marker at the end.
	/// </summary>
	public static void testDialog ()
	{
		DialogController.ins.showDialogNewGame ();
		DialogController.ins.showDialogRate ();

		checkWaitDialog ();
		checkShowWaitDialog ();

		Debug.Log ("testtttttttttttttttt____________");
	}
}
