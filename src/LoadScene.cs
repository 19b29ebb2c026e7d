/*
 * Waits half a second, starts one asynchronous load of nameScene, and then shows its progress on a
 * fill bar and a percentage label each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class LoadScene : MonoBehaviour {
	public Image LoadingBar;
	AsyncOperation async;
	public string nameScene;

	public Text txtLoading;

	public bool isDelay;

	void Start () {
		StartCoroutine (delayRun ());
	}


	IEnumerator delayRun(){
		yield return new WaitForSeconds (0.5f);
		isDelay = false;
	}

	void Update () {
		if (!isDelay)
		{
			if (async == null)
			{
				async = Application.LoadLevelAsync (nameScene);
				async.allowSceneActivation = true;
				LoadingBar.gameObject.SetActive (true);
			} else
			{
				if (!async.isDone)
				{
					LoadingBar.fillAmount = async.progress;
					// A progress of 0.456 rounds to 46 and shows "Loading 46%".
					int loadingNumber = Mathf.RoundToInt (LoadingBar.fillAmount * 100);
					txtLoading.text = "Loading "+ loadingNumber +"%";
				} else
				{ 
					async.allowSceneActivation = false;
				}
			}
		}
	}
}
