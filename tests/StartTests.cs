/*
 * Plays the game's jobs through the same entry points a user would reach. Each test starts a scene
 * with Program.start or home(), drives it with typed command lines through run(), and then checks
 * active objects, label texts and PlayerPrefs keys. Loop.frame and "wait" advance time. The Save
 * base class clears PlayerPrefs and the static GameSave flags first, so every expected number
 * below counts from an empty save.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each job played as a user plays it: the scenes as the start builds them, commands as typed.
public class StartTests : Save
{
	[Fact]
	public void loadingScreenShowsItsProgressThenHandsOverToHome()
	{
		Program.start("Loading");
		Text txtLoading = Loop.find("txtLoading").GetComponent<Text>();
		List<string> shown = new List<string>();
		// The 100-frame cap makes a loading scene that never hands over fail the scene assert
		// instead of looping forever. Text is sampled after every frame, so both the halfway and
		// the final percentage are caught.
		for (int i = 0; i < 100 && Loop.sceneName == "Loading"; i++)
		{
			Loop.frame();
			shown.Add(txtLoading.text);
		}
		Assert.Equal("Home", Loop.sceneName);
		Assert.Contains("Loading 50%", shown);
		Assert.Equal("Loading 100%", shown[shown.Count - 1]);
		Assert.True(active("objHome"));
	}

	[Fact]
	public void firstLaunchWritesTheSaveOnceAndOpensTheFirstGameDialogLater()
	{
		home();
		// These keys are written on the first Home start of an empty save: the hero defaults to
		// SONGOKU and the hero tutorial is marked not done.
		Assert.Equal(new[] { "TRUE", "SONGOKU", "NO" }, new[] { "ISFIRST", "TYPEHERO", "DONE_TUT_HERO" }.Select(PlayerPrefs.GetString));
		Assert.Equal(1, GameSave.getPeaceGreen());
		Assert.Equal(1, GameSave.getArmor());
		Assert.Equal(2, UIController.ins.canvasTop.sortingOrder);
		Assert.Equal("btnAdvanceLocked", UIController.ins.imgBtnAdvance.sprite.name);
		// The first-game dialog is still hidden after 0.2 s and appears once 0.3 s have passed in
		// total.
		run("wait 0.2");
		Assert.False(active("objFirstGame"));
		run("wait 0.1");
		Assert.True(active("objFirstGame"));

		// Marking the hero tutorial done with stage 2 and then restarting Home shows a second
		// launch. The first-game dialog stays closed, the starting values are not written again,
		// and the advance button loses its locked sprite.
		GameSave.WritePlayerPrefebsString("DONE_TUT_HERO", "YES");
		GameSave.WritePlayerPrefebsInt("NUMBER_SSJ_SONGOKU", 2);
		home();
		run("wait 0.3");
		Assert.False(active("objFirstGame"));
		Assert.Equal(1, GameSave.getPeaceGreen());
		Assert.Equal(2, GameSave.returnPlay());
		Assert.True(GameSave.doneStepHero);
		Assert.Equal("btnAdvance", UIController.ins.imgBtnAdvance.sprite.name);
	}

	[Theory]
	[InlineData("openShop", "objTransform")]
	[InlineData("openLuckyWheel", "objLuckyWheel")]
	[InlineData("openMission", "objMission")]
	[InlineData("openFreeCoin", "objFreeCoin")]
	[InlineData("openCharacter", "ocjCharacter1")]
	[InlineData("openDailGift", "objDailyGift")]
	[InlineData("openProfile", "objProfile")]
	public void coinPanelOverAPanelGoesBackToIt(string open, string panel)
	{
		// CONTROL_MUSIC is written before the panel opens, so the isMusicON check shows the panel
		// re-reads the setting on opening.
		home();
		GameSave.WritePlayerPrefebsString("CONTROL_MUSIC", "OFF");
		run("UIController " + open);
		Assert.True(active(panel));
		Assert.False(GameSave.isMusicON);
		Assert.Equal("(1.1, 0, 0)", Loop.find("animSetting").transform.localScale.ToString());
		// Opening the coin panel over another panel hides that panel, and backCoint must restore
		// that same panel rather than Home.
		run("UIController openCoin_Hanlder");
		Assert.True(active("objCoin"));
		Assert.False(active(panel));
		run("UIController backCoint");
		Assert.True(active(panel));
		Assert.False(active("objCoin"));
	}

	[Fact]
	public void coinPanelOpenedFromHomeGoesBackHome()
	{
		home();
		// Here the coin panel is opened from a Home-level state, so going back returns to objHome
		// and objChild with no panel left open.
		run("UIController openMission", "UIController btnBackHome objMission");
		Assert.False(active("objMission"));
		Assert.True(active("objChild"));
		run("UIController openSkill", "UIController openCoin", "UIController backCoint");
		Assert.True(active("objHome") && active("objChild"));
		Assert.False(active("objCoin") || active("objTop") || active("objSkill"));
	}

	[Fact]
	public void playGoesToTheShopUntilTheHeroTutorialIsDone()
	{
		home();
		// Before doneTutHero, playNormal sends the player to the transform shop (objTransform)
		// instead of the play screen.
		run("UIController playNormal");
		Assert.True(active("objTransform"));
		Assert.False(active("objPlay"));
		run("UIController doneTutHero", "UIController playNormal");
		Assert.True(active("objPlay"));
		Assert.Equal("bgNormal", UIController.ins.getSpritesBackground().name);
		Assert.Equal("projectNormal", UIController.ins.getSpritesProject().name);
		// The map number passed to saveMapSelected ends up in GameSave.numMapSelect.
		run("UIController saveMapSelected 3", "UIController NavigateLoadingFake true", "UIController openMainPlay");
		Assert.Equal(3, GameSave.numMapSelect);
		Assert.True(active("objLoadingFake") && active("objMainPlay"));
		Assert.False(active("objHome"));
	}

	[Fact]
	public void advanceModeIsRefusedBelowStageTwo()
	{
		home();
		// With the default stage of 1, playAdvance shows the alert and leaves gameMode off. Stage
		// 2 is the first stage that is accepted.
		run("UIController doneTutHero", "UIController playAdvance");
		Assert.True(active("objAlertAdvanceMode"));
		Assert.False(active("objPlay") || GameSave.gameMode);
		GameSave.WritePlayerPrefebsInt("NUMBER_SSJ_SONGOKU", 2);
		run("UIController playAdvance");
		Assert.True(active("objPlay") && GameSave.gameMode);
		Assert.Equal("bgAdvance", UIController.ins.getSpritesBackground().name);
	}

	[Fact]
	public void vegetaWithNoStageGetsTheUnlockDialogAndAWipedSaveCannotPlay()
	{
		home();
		// Vegeta at stage 0 gets the unlock dialog. Raising the stage to 1 lets openPlay through,
		// and it also closes the mission panel's Home layers.
		GameSave.WritePlayerPrefebsString("TYPEHERO", DEFINE.VEGETA);
		GameSave.WritePlayerPrefebsInt("NUMBER_SSJ_VEGETA", 0);
		run("UIController openPlay");
		Assert.True(active("objUnlockVegeta"));
		Assert.False(active("objPlay"));
		GameSave.WritePlayerPrefebsInt("NUMBER_SSJ_VEGETA", 1);
		run("UIController openMission", "UIController openPlay");
		Assert.True(active("objPlay"));
		Assert.False(active("objChild") || active("objTop"));
		// After "key K" wipes the save, openPlay writes no NAVIGATE_UI key.
		run("key K", "UIController openPlay");
		Assert.False(PlayerPrefs.HasKey("NAVIGATE_UI"));
	}

	[Fact]
	public void victoryPaysItsBonusAndTheVideoPaysTheDoubledMatchGold()
	{
		home();
		// The win screen shows 350 earned, a 200 bonus and 250 total gold. The gold asserted at
		// 950 after saving and watching the VICTORY video is 50 + 200 + 700, where 700 is the 350
		// earned, doubled.
		run("GameSave addGold 50", "GameSave totalGoldEarn 350", "UIController openWin");
		Assert.Equal(new[] { "350", "200", "250", "KOKU" }, new[] { "win_txtEarnCoin", "win_txtBonusCoin", "win_txtTotalGold", "win_txtNameHero" }.Select(text));
		run("Win checkReady");
		Assert.True(active("win_btnX2") && active("win_effect"));
		Assert.Equal("SSJ1", Loop.find("win_imgHero").GetComponent<Image>().sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("WIN"));
		run("Win save", "GameSave watchVideo VICTORY");
		Assert.Equal(950, GameSave.getGold());
		Assert.Equal("700", text("txtGoldVictory"));
		Assert.True(active("objX2"));
		run("Win play", "UIController openNormal");
		Assert.False(active("win_effect") || active("objVictory"));
		Assert.Equal("(0, 0, 0)", Loop.find("win_awds").transform.localScale.ToString());
		Assert.True(active("objHome"));
	}

	[Fact]
	public void defeatPaysItsBonusAndOffersToBuyDownTheLevelOnTheSeventhLoss()
	{
		home();
		// NUM_BUY_DOWN_LEVEL starts at 5, so the first defeat shows no buy-down offer and the next
		// one does. goldX2 is set to 600, twice the 300 earned.
		GameSave.WritePlayerPrefebsInt("NUM_BUY_DOWN_LEVEL", 5);
		run("GameSave totalGoldEarn 300", "UIController openLose");
		Assert.Equal(new[] { "300", "100", "100" }, new[] { "lose_txtEarnCoin", "lose_txtBonusGold", "lose_txtTotalGold" }.Select(text));
		Assert.True(active("tut_objLose"));
		Assert.False(active("objBuyDownLevel"));
		run("Lose save", "UIController openNormal", "UIController openLose");
		Assert.True(active("objBuyDownLevel"));
		Assert.Equal(600, GameSave.goldX2);
		run("Lose checkReady");
		Assert.True(active("lose_btnX2"));
		// LOSE counts the two openLose calls, so it reads 2.
		Assert.Equal(2, PlayerPrefs.GetInt("LOSE"));
		run("UIController buyDownLevel");
		Assert.Equal(1, PlayerPrefs.GetInt("NOTDOWNLEVEL"));
	}

	[Fact]
	public void secondUpgradeTutorialWaitsUntilTheNextStageIsAffordable()
	{
		home();
		GameSave.WritePlayerPrefebsString("APPEAR_TUT_UPGRADE_HERO_1", "YES");
		// Gold is added twice, first 4999 and then 5000. The upgrade tutorial stays hidden after
		// the first amount and shows after the second, and showing it writes
		// APPEAR_TUT_UPGRADE_HERO_2.
		GameSave.addGoldRestore(4999);
		run("UIController openLose");
		Assert.False(active("tut_objLose"));
		GameSave.addGoldRestore(5000);
		run("UIController openNormal", "UIController openLose");
		Assert.True(active("tut_objLose"));
		Assert.Equal("YES", PlayerPrefs.GetString("APPEAR_TUT_UPGRADE_HERO_2"));
	}

	[Fact]
	public void inMatchVideoPausesTheMatchUntilGUIINGAMEPaysAndResumes()
	{
		home();
		run("UIController openMainPlay");
		// An in-match video sets timeScale to 0 at once. The reward (armor 1 to 2) and the resumed
		// timeScale of 1 only appear after one more frame.
		GameSave.watchVideoPlay("PLAY_ARMOR");
		Assert.Equal(0, Time.timeScale);
		Loop.frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, GameSave.getArmor());
		run("GameSave watchVideoPlay PLAY_PEACE");
		Assert.Equal(2, GameSave.getPeaceGreen());
		// DAY_WATCH_VIDEO_15 counts both in-match videos, PLAY_ARMOR and PLAY_PEACE.
		Assert.Equal(2, PlayerPrefs.GetInt("DAY_WATCH_VIDEO_15"));
	}

	[Fact]
	public void eachVideoKeyGivesItsReward()
	{
		home();
		// daySelected 3 with DAY_3 at 1 lets the GIFT reward reset DAY_3 to 0. goldX2 of 40 is
		// what GAMEOVER shows and pays.
		GameSave.daySelected = 3;
		GameSave.WritePlayerPrefebsInt("DAY_3", 1);
		GameSave.goldX2 = 40;
		// Time passes before the videos are asked for. The next test shows that straight after
		// home no ad is ready, and the same requests open the not-ready dialogs instead.
		run("wait 0.1", "GameSave watchVideo GIFT", "GameSave watchVideo LUCKY_WHEEL", "GameSave watchVideo WATCH_TRANSFORM",
			"GameSave watchVideo GAMEOVER", "GameSave watchVideoPlay WATCH_READYPLAY");
		Assert.Equal(0, PlayerPrefs.GetInt("DAY_3"));
		Assert.Equal(1, PlayerPrefs.GetInt("SPIN"));
		Assert.Equal("40", text("txtGoldLose"));
		Assert.Equal(40, GameSave.getGold());
		Assert.True(active("objGift") && active("objWatchVideoSpin") && active("objWatchVideoTransform") && active("objX2") && active("objWatchVideo"));
		run("GameSave watchVideoPlayNotKey");
		// WATCHVIDEO reaches 6: the five keyed videos plus watchVideoPlayNotKey.
		Assert.Equal(6, PlayerPrefs.GetInt("WATCHVIDEO"));
	}

	[Fact]
	public void videoAskedForBeforeAnAdIsReadyOpensTheNotReadyDialogs()
	{
		home();
		Assert.False(GameSave.isReadyVideo());
		GameSave.watchVideo("WATCH_TRANSFORM");
		GameSave.watchVideo("GIFT");
		// One frame is needed before the not-ready dialogs are active. No video is counted in
		// WATCHVIDEO.
		Loop.frame();
		Assert.True(active("objVideoNotReady_Transform") && active("objVideoNotReady"));
		Assert.Equal(0, PlayerPrefs.GetInt("WATCHVIDEO"));

		StringWriter printed = new StringWriter();
		// Console output is captured so the "interstitial shown" message printed by watchAds can
		// be checked. It is then pointed back at standard output so later tests do not write into
		// this writer.
		System.Console.SetOut(printed);
		run("UIController reCallVideo", "GameSave watchAds");
		System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.True(GameSave.isReadyVideo());
		Assert.Contains("interstitial shown", printed.ToString());
	}

	[Fact]
	public void newGameDialogMeetingTheRateDialogWaitsForTheNextResult()
	{
		home();
		// NUM_NEWGAME 4 and NUM_RATE 2 make the new-game and rate dialogs fall due on the same
		// win. That clash is recorded as WAIT_DIALOG TRUE. The next result reopens the new-game
		// dialog and sets the flag to FALSE.
		GameSave.WritePlayerPrefebsInt("NUM_NEWGAME", 4);
		GameSave.WritePlayerPrefebsInt("NUM_RATE", 2);
		run("UIController openWin");
		Assert.True(active("objNewGame") && active("objRate"));
		Assert.Equal("TRUE", PlayerPrefs.GetString("WAIT_DIALOG"));
		Loop.find("objNewGame").SetActive(false);
		run("UIController openNormal", "UIController openLose");
		Assert.True(active("objNewGame"));
		Assert.Equal("FALSE", PlayerPrefs.GetString("WAIT_DIALOG"));
	}

	[Fact]
	public void ratePromptFollowsItsIntervalsUntilRated()
	{
		home();
		// From an empty save, the third checkRate is the first to show the prompt. With
		// NUM_DONE_RATE at 4 the same three-call pattern holds. Once CLICK_RATE is YES, the prompt
		// stays hidden even at NUM_RATE 11.
		run("GameSave checkRate", "GameSave checkRate");
		Assert.False(active("objRate"));
		run("GameSave checkRate");
		Assert.True(active("objRate"));

		Loop.find("objRate").SetActive(false);
		GameSave.WritePlayerPrefebsInt("NUM_DONE_RATE", 4);
		run("GameSave checkRate", "GameSave checkRate");
		Assert.False(active("objRate"));
		run("GameSave checkRate");
		Assert.True(active("objRate"));

		Loop.find("objRate").SetActive(false);
		GameSave.WritePlayerPrefebsString("CLICK_RATE", "YES");
		GameSave.WritePlayerPrefebsInt("NUM_RATE", 11);
		run("GameSave checkRate");
		Assert.False(active("objRate"));
	}

	[Fact]
	public void levelEditorSavesTheClickedTilesUnderTheTypedName()
	{
		Program.start("LevelEditor");
		// Clicked tile names are joined with a trailing "|" and stored under "Lv_" plus the typed
		// name. The second save holds only tileStone, so the list starts empty again after each
		// save.
		run("LevelEditor click tileGrass", "LevelEditor click tileWater", "type field 7", "LevelEditor saveData");
		Assert.Equal("tileGrass|tileWater|", PlayerPrefs.GetString("Lv_7"));
		run("LevelEditor click tileStone", "type field 8", "LevelEditor saveData");
		Assert.Equal("tileStone|", PlayerPrefs.GetString("Lv_8"));
	}

	[Fact]
	public void tutorialsAndCanvasLayers()
	{
		home();
		run("UIController showTutTransform");
		Assert.True(active("tutTransform") && active("objTutPlay"));
		run("UIController showTutSetName");
		Assert.True(active("objTutSetName"));
		Assert.False(active("objTutPlay"));
		run("UIController doneTutSetName", "UIController doneTutUpgrade");
		Assert.True(GameSave.doneStepSetName && GameSave.doneStepUPgrade);
		Assert.Equal("YES", PlayerPrefs.GetString("DONE_TUT_UPGRADESKILL"));

		// With no argument, setSorting gives canvas 8 and sortLayer 6, and returnLayerCanvasTop
		// puts canvasTop at 8. An explicit 4 sets sortLayer to 4, and setLayerCanasvTop puts
		// canvasTop back to 2.
		run("UIController setSorting", "UIController returnLayerCanvasTop");
		Assert.Equal(new[] { 8, 6, 8 }, new[] { UIController.ins.canvas.sortingOrder, UIController.ins.sortLayer.sortingOrder, UIController.ins.canvasTop.sortingOrder });
		run("UIController setSorting 4", "UIController setLayerCanasvTop");
		Assert.Equal(new[] { 4, 2 }, new[] { UIController.ins.sortLayer.sortingOrder, UIController.ins.canvasTop.sortingOrder });
		run("UIController setCanvasTop 5");
		Assert.Equal(5, UIController.ins.canvasTop.sortingOrder);
	}

	[Fact]
	public void saveToolsGiveGoldUnlockAndWipeTheSaveWithK()
	{
		home();
		// getFree shows 10000000 gold and unlockAll reaches max level. "key K" then removes both
		// ISFIRST and GOLD.
		run("UIController openShop", "UIController getFree", "UIController unlockAll");
		Assert.Equal("10000000", text("txtGold"));
		Assert.True(GameSave.isMaxLevel());
		run("key K");
		Assert.False(PlayerPrefs.HasKey("ISFIRST") || PlayerPrefs.HasKey("GOLD"));
	}

	[Fact]
	public void transformButtonHoldsTheFlagWhilePressed()
	{
		home();
		// The flag is checked after a short wait while the button is held, and it clears on
		// release.
		run("press btnTransform", "wait 0.1");
		Assert.True(GameSave.isClickTransform);
		run("release btnTransform");
		Assert.False(GameSave.isClickTransform);
	}

	[Fact]
	public void effectKeepsItsOffsetFromTheHero()
	{
		home();
		// Moving the hero to (2, 3) puts the effect at (2, 4, 0), so it keeps a vertical offset of
		// 1.
		run("move win_imgHero 2 3");
		Assert.Equal("(2, 4, 0)", Loop.find("effectHero").transform.position.ToString());
	}

	[Fact]
	public void dialogHidesItsInnerPanelOnEveryShowing()
	{
		home();
		// Each showing scales rate_obj to zero and deactivates both disable objects.
		run("DialogController showDialogRate");
		Assert.Equal("(0, 0, 0)", Loop.find("rate_obj").transform.localScale.ToString());
		Assert.False(active("rate_objDisable") || active("rate_objDisable2"));

		Loop.find("objRate").SetActive(false);
		Loop.find("rate_objDisable").SetActive(true);
		// With isScale false, the same showing deactivates rate_obj instead of scaling it, and
		// leaves rate_objDisable active.
		run("ObjectDisable isScale false", "DialogController showDialogRate");
		Assert.False(active("rate_obj"));
		Assert.True(active("rate_objDisable"));
	}
}
