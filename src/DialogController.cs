using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the home scene's dialogs, each one GameObject.
/// </summary>
public class DialogController : MonoBehaviour {
	public static DialogController ins;

	public GameObject objFirstGame, objNewGame, objRate, objWatchVideo, objWatchVideoTransform, objWatchVideoSpin,
		objVideoNotReady, objVideoNotReady_Transform, objGift, objX2, objUnlockVegeta, objBuyDownLevel, objAlertAdvanceMode;
	public Text txtGoldVictory, txtGoldLose;

	void Awake(){
		ins = this;
	}

	public void showDialogFirstGame(){
		objFirstGame.SetActive (true);
	}

	// GameSave.checkWaitDialog reads this flag and the rate flag to defer one of the two dialogs.
	public void showDialogNewGame(){
		GameSave.isShowNewGameDialog = true;
		objNewGame.SetActive (true);
	}

	public void showDialogRate(){
		GameSave.isShowRateDialog = true;
		objRate.SetActive (true);
	}

	public void showDialogWatchVideo(){
		objWatchVideo.SetActive (true);
	}

	public void showDialogWatchVideoTransform(){
		objWatchVideoTransform.SetActive (true);
	}

	public void showDialogWatchVideoSpin(){
		objWatchVideoSpin.SetActive (true);
	}

	public void showDialogVideoNotReady(){
		objVideoNotReady.SetActive (true);
	}

	public void showDialogVideoNotReady_Transform(){
		objVideoNotReady_Transform.SetActive (true);
	}

	public void showDialogGift(){
		objGift.SetActive (true);
	}

	// The doubled gold of the match, handed on by Win.save or Lose.save, is paid when the dialog opens.
	public void showDialogX2(){
		GameSave.addGold (GameSave.goldX2);
		objX2.SetActive (true);
	}

	public void showDialogUnlockVegeta(){
		objUnlockVegeta.SetActive (true);
	}

	public void showDialogBuyDownLevel(){
		objBuyDownLevel.SetActive (true);
	}

	public void showDialogAlertAdvanceMode(){
		objAlertAdvanceMode.SetActive (true);
	}
}
