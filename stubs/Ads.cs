// Stand-ins for the project's ad wrappers (AdsManager for AdMob, UnityAds, AWAds for its own
// cross-promotion banners). No ad network is reached here: an ad is ready once it has been
// initialised, showing one logs it, and a rewarded video is watched to the end on the next frame.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdsManager : MonoBehaviour {
	public static AdsManager adsManager;
	bool isReady;

	void Awake(){
		adsManager = this;
	}

	public void initializeRewardAds(){
		isReady = true;
	}

	public bool adsIsReady(){
		return isReady;
	}

	public bool isAdmobFullReady(){
		return isReady;
	}

	public void ShowInterstitial(){
		Debug.Log ("AdsManager: interstitial shown");
	}
}

public class UnityAds : MonoBehaviour {
	public static UnityAds unityAds;
	bool isReady;

	void Awake(){
		unityAds = this;
	}

	void Start(){
		callStart ();
	}

	public void callStart(){
		isReady = true;
	}

	public bool adsIsReady(){
		return isReady;
	}

	// The real wrapper reports a finished ad from its callback, after the call has returned.
	public void ShowRewardedAd(){
		Debug.Log ("UnityAds: rewarded video shown");
		StartCoroutine (finishAd ());
	}

	IEnumerator finishAd(){
		yield return null;
		GameSave.rewardWatchVideo ();
	}
}

public class AWAds : MonoBehaviour {
	public static AWAds awads;
	public List<Sprite> listSprites = new List<Sprite>();

	void Awake(){
		awads = this;
	}

	public bool haveSprites(){
		return listSprites.Count > 0;
	}

	public void checkreCallGetSprites(){
		Debug.Log ("AWAds: sprites asked for again");
	}
}
