/*
 * Tests GameSave's rules by calling its methods and reading the effects back from PlayerPrefs keys
 * or GameSave's getters. They cover daily mission counters against running totals, gold and its
 * thresholds, GameArchie progress, hero stages with per-hero saved levels, transformation picks
 * and the SSJ tutorial flag.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class GameSaveTests : Save
{
	/// <summary>
	/// The sixteen daily keys that one call of each add method must raise and resetNewMission must
	/// zero.
	/// </summary>
	static readonly string[] dailyCounters = {
		"DAY_COLLECT_1000_GOLD", "DAY_COLLECT_5000_GOLD", "DAY_COLLECT_10000_GOLD", "PLAY_10_MATCH", "DAY_PLAY_15_MATCH",
		"DAY_PLAY_15", "WIN_10_MATCH", "DAY_WIN_15", "USE_5_PEACE_GREEN", "DAY_USE_ARMOR_5", "DAY_SPIN_10", "DAY_SPIN_15",
		"DAY_WATCH_VIDEO_10", "DAY_WATCH_VIDEO_15", "DAY_WATCH_VIDEO_20", "COMPLETE_TASK_DAILY" };

	[Fact]
	public void newMissionZeroesEveryDailyCounterThatTheAddMethodsRaiseAndKeepsTheTotals()
	{
		// Adding 1500 must leave even DAY_COLLECT_10000_GOLD non-zero, so each daily gold key
		// grows with any gold, not only once its amount is reached.
		GameSave.addGold(1500);
		GameSave.addPlayMatch(1);
		GameSave.addWin(1);
		GameSave.addUsePeaceGreen(1);
		GameSave.addUseArmor(1);
		GameSave.addSpinLucky(1);
		GameSave.addWatchVideo(1);
		GameSave.addCompleteTask(1);
		// Checking that every key is non-zero first makes the zeros after the reset prove that it
		// cleared them.
		Assert.All(dailyCounters, key => Assert.NotEqual(0, PlayerPrefs.GetInt(key)));

		GameSave.resetNewMission();

		Assert.All(dailyCounters, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
		Assert.Equal("NO", PlayerPrefs.GetString("ISNEWMISSION"));
		// The reset keeps the balance and all six running totals; only the daily keys and
		// ISNEWMISSION change.
		Assert.Equal(1500, GameSave.getGold());
		Assert.Equal(new[] { 1500, 1, 1, 1, 1, 1 }, new[] { "COLLECT_GOLD", "PLAY_MATCH", "WIN", "USE_PEA_GREEN", "ROTATE_LUCKY_WHEEL", "WATCHVIDEO" }.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void restoredOrLostGoldCountsForNoMission()
	{
		GameSave.addGold(300);
		// A negative amount lowers the balance from 300 to 200 but leaves the daily counter at
		// 300.
		GameSave.addGold(-100);
		Assert.Equal(200, GameSave.getGold());
		Assert.Equal(300, PlayerPrefs.GetInt("DAY_COLLECT_1000_GOLD"));

		// addGoldRestore replaces the balance (200 becomes 50) and leaves the COLLECT_GOLD total
		// at 300.
		GameSave.addGoldRestore(50);
		Assert.Equal(50, GameSave.getGold());
		Assert.Equal(300, PlayerPrefs.GetInt("COLLECT_GOLD"));
	}

	[Fact]
	public void countersAddUp()
	{
		// ARCHIVEMENT ends at 5, so addTaskComplete's 3 adds to the same key as addArchivement's
		// 2.
		GameSave.addArchivement(2);
		GameSave.addTaskComplete(3);
		GameSave.addExp(40);
		GameSave.addExp(2);
		GameSave.addKill(5);
		GameSave.addPeaceGreen(2);
		GameSave.addArmor(1);
		GameSave.addPeaceBlue(1);
		GameSave.addPeaceRed(4);
		Assert.Equal(new[] { 5, 42, 5, 2, 1, 1, 4 }, new[] { "ARCHIVEMENT", "EXP", "KILL", "PEACE_GREEN", "ARMOR", "PEACE_BLUE", "PEACE_RED" }.Select(PlayerPrefs.GetInt));
	}

	[Theory]
	[InlineData(999, 0, 0, 0)]
	[InlineData(1000, 1, 0, 0)]
	[InlineData(2500, 1, 1, 0)]
	[InlineData(3000, 1, 1, 1)]
	public void goldEarnedInAMatchSetsEveryThresholdBelowIt(int gold, int flag1000, int flag2000, int flag3000)
	{
		// Each threshold is inclusive: 2500 sets the 1000 and 2000 flags but not 3000, and 999
		// sets none.
		GameSave.checkGoldEndGame(gold);
		Assert.Equal(new[] { flag1000, flag2000, flag3000 }, new[] { 1000, 2000, 3000 }.Select(n => PlayerPrefs.GetInt("COLLECT_" + n + "_GOLD_IN_GAMEPLAY")));
	}

	[Fact]
	public void achievementShowsCappedProgressAndResetsToASavedRecord()
	{
		GameSave.addKill(12);
		GameSave.addWin(3);
		GameArchie kills = new GameArchie("KILL", "Killer", "KILL", 10, "500_gold", 20);
		GameArchie wins = new GameArchie("WIN", "Winner", "WIN", 10, "100_diamond", 5);

		// With 12 kills against 10 needed, the text is capped at 10/10 while the fill stays
		// uncapped at 1.2.
		Assert.Equal("10/10", kills.getPercent());
		Assert.True(kills.getMaxPercent());
		Assert.Equal(1.2f, kills.getFIll());
		Assert.Equal("3/10", wins.getPercent());
		Assert.False(wins.getMaxPercent());
		Assert.Equal("500", kills.getRewardGoldDiamond());

		// Resetting saves a record with done 0 under the code, and a new GameArchie with that code
		// reads it instead of the 12 kills.
		Assert.Equal("0/10", kills.resetPercent());
		JsonData saved = JsonMapper.ToObject(PlayerPrefs.GetString("KILL"));
		Assert.Equal("KILL", (string)saved["code"]);
		Assert.Equal(0, (int)saved["done"]);
		Assert.Equal(10, (int)saved["amountMustDone"]);
		Assert.Equal(0, new GameArchie("KILL", "Killer", "KILL", 10, "500_gold", 20).done);

		wins.saveData();
		Assert.Equal("3/10", new GameArchie("WIN", "Winner", "WIN", 10, "100_diamond", 5).getPercent());
	}

	[Fact]
	public void heroStageGivesTheNextStageAndItsImageSkillsAndLevels()
	{
		GameSave.WritePlayerPrefebsString("TYPEHERO", DEFINE.SONGOKU);
		GameSave.WritePlayerPrefebsInt("NUMBER_SSJ_SONGOKU", 2);
		PlayerPrefs.SetInt("KAMEHAMEHA", 3);

		// At stage 2 getPlayer gives the next stage, SSJ3_SGK, priced from Player.json, while
		// getImgHero names the current stage.
		Player player = GameSave.getPlayer();
		Assert.Equal("SSJ3_SGK", player.name);
		Assert.Equal(20000, player.price);
		Assert.Equal(5000, GameSave.getPlayerWithName("SSJ2_VGT").price);
		Assert.Equal("SSJ2", GameSave.getImgHero().name);
		Assert.Equal(3, GameSave.getLevelSkill("KAMEHAMEHA"));
		Assert.Equal(1f, GameSave.getPerCentHero());
		Assert.Equal("KOKU", GameSave.getNameCharacter());
		GameSave.setLevelPlayNormal(4);
		GameSave.setLevelPlayAdvance(2);

		// Switching TYPEHERO changes which hero's stage, name, percent and level keys are read.
		GameSave.WritePlayerPrefebsString("TYPEHERO", DEFINE.VEGETA);
		Assert.Equal("_VGT", GameSave.getVal());
		Assert.Equal("VEGITA", GameSave.getNameCharacter());
		Assert.Equal(1.2f, GameSave.getPerCentHero());
		Assert.Equal(0, GameSave.getCurrentSJJ());
		Assert.Equal(0, GameSave.getLevelPlayNormal());
		GameSave.setLevelPlayNormal(7);

		// Each hero's play levels stay under its own keys: Songoku's 4 and 2 survive Vegeta's 7.
		GameSave.WritePlayerPrefebsString("TYPEHERO", DEFINE.SONGOKU);
		Assert.Equal(4, GameSave.getLevelPlayNormal());
		Assert.Equal(2, GameSave.getLevelPlayAdvance());
		Assert.Equal(7, PlayerPrefs.GetInt("VEGETA_LEVEL_PLAY_NORMAL"));
	}

	[Fact]
	public void unknownOrMissingHeroDataFallsBack()
	{
		// A name missing from Player.json keeps price 0; with no hero type written in this test,
		// percent is 0 and the image null.
		Assert.Equal(0, GameSave.getPlayerWithName("SSJ5_SGK").price);
		Assert.Equal(0f, GameSave.getPerCentHero());
		Assert.Null(GameSave.getImgHero());

		GameSave.WritePlayerPrefebsString("TYPEHERO", DEFINE.SONGOKU);
		GameSave.WritePlayerPrefebsString("NAMEPLAYER", "Son");
		Assert.Equal("Son", GameSave.getNameCharacter());
	}

	[Fact]
	public void smallRulesOfTheSave()
	{
		Assert.Equal(System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable(), GameSave.checkConnection());
		// Four hundred draws must give exactly the values 1 to 4.
		Assert.Equal(new[] { 1, 2, 3, 4 }, Enumerable.Range(0, 400).Select(i => GameSave.BonusDefine.randomItem()).Distinct().OrderBy(i => i));
		GameSave.numPearlStar = 7;
		Assert.Equal(1f, GameSave.getPercentBall());
		Assert.Equal(0.25f, GameSave.getPercent(1, 4));
		// isMaxLevel turns true only once MAX_LEVEL reads YES.
		Assert.False(GameSave.isMaxLevel());
		GameSave.WritePlayerPrefebsString("MAX_LEVEL", "YES");
		Assert.True(GameSave.isMaxLevel());
		GameSave.addNumMap(2);
		GameSave.addNumPlay(3);
		Assert.Equal(2, GameSave.returnNumMap());
		Assert.Equal(3, GameSave.returnPlay());
	}

	[Theory]
	[InlineData(18, 0)]
	[InlineData(16, 1)]
	[InlineData(20, 2)]
	[InlineData(11, 3)]
	[InlineData(2, 4)]
	public void transformationPicksItsEndChild(int numSSJ, int child)
	{
		GameSave.numSSJ = numSSJ;
		Assert.Equal(child, GameSave.returnChildEnd());
	}

	[Fact]
	public void ssjTutorialIsMarkedDoneOnlyOnceItWasStarted()
	{
		// Without a started tutorial the call writes no key; once the key holds NO, it turns it to
		// YES.
		GameSave.checkTutorialSSJFirstly();
		Assert.False(PlayerPrefs.HasKey("DONE_TUT_SSJ"));
		GameSave.WritePlayerPrefebsString("DONE_TUT_SSJ", "NO");
		GameSave.checkTutorialSSJFirstly();
		Assert.Equal("YES", PlayerPrefs.GetString("DONE_TUT_SSJ"));
	}
}
