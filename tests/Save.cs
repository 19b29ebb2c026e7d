using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The save and the singletons are static: one test at a time, each from an empty save.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Save
{
	protected Save()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		GameSave.totalGoldEarn = 0;
		GameSave.isShowRateDialog = GameSave.isShowNewGameDialog = GameSave.notCallCheckWaitDialog = false;
	}

	// The home scene as the start builds it, before its first frame.
	protected static void home()
	{
		Program.start("Home");
	}

	protected static string run(params string[] lines)
	{
		return string.Concat(lines.Select(Program.run));
	}

	protected static bool active(string name)
	{
		return Loop.find(name).activeSelf;
	}

	protected static string text(string name)
	{
		return Loop.find(name).GetComponent<Text>().text;
	}
}
