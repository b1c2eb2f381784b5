/*
 * When the result panel is enabled, it runs the ad rotation and fills the panel from the
 * GameResult flags. A win that is not the final level also advances the saved progress. Two
 * seconds later it freezes time, and its buttons reload the scene, load the next level, open the
 * main menu or open a share link.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class UIGameResult : MonoBehaviour {

	Transform canvTrans;
	string strGameResult,strReason4GameOver,strGreeting;
	/// <summary>
	/// These counters are static, so the ad rotation carries over between result screens and scene
	/// loads.
	/// </summary>
	static int min1=1,max1=3;
	private static int isAdsTurn=1;
	private static int incrementShowAds;

	public string levelcomplete;
	public string keywaiForNewupdt;
	public string keyplaynextmission;
	public string keymissionfailed;

	void OnEnable () {
		AdMgmnt ();
		canvTrans = gameObject.transform;
		if (GameResult.isLevelFailed) {
			strGameResult = DND_LanguageManager.instance.GetLocalizationValue (keymissionfailed);
			canvTrans.GetChild(0).Find ("txtGameFailReason").GetComponent<Text>().text=GameResult.strLevelFailedReason;
			print ("<><>> : " + DND_LanguageManager.instance.GetLocalizationValue (keymissionfailed));
		}else if (GameResult.isLevelFinish) {
			strGameResult = DND_LanguageManager.instance.GetLocalizationValue (levelcomplete);
			// On the last level there is no next level, so the replay button is offered in place
			// of the next-level button.
			if (GameLoader.CurretnLevel == PPs.TOTAL_LEVEL) {
				strGreeting = DND_LanguageManager.instance.GetLocalizationValue (keywaiForNewupdt);
				canvTrans.GetChild(1).Find ("btnreplay").gameObject.SetActive(true);
			} else{
				// This advances CurretnLevel before the next-level button appears, so
				// OnClickNextLvl loads the new value.
				SetNextLevel ();
				strGreeting = DND_LanguageManager.instance.GetLocalizationValue (keyplaynextmission);
				canvTrans.GetChild(1).Find ("btnnextLevel").gameObject.SetActive(true);
			}
			canvTrans.GetChild (1).Find ("txtgreeting").GetComponent<Text> ().text = "" + strGreeting;
		} else {
			strGameResult = string.Empty;
			strGreeting = string.Empty;
		}
		StartCoroutine (waitToFinishAnimation ());
	}
	void AdMgmnt(){
		incrementShowAds++;
		// The draw is 1 or 2 because the int maximum is excluded. At the latest, the third call
		// fires and resets the counter.
		int randShowAds = Random.Range (min1, max1);
		if ((incrementShowAds == randShowAds) || (incrementShowAds == max1)) {
			if (isAdsTurn == 1) {
				Debug.Log ("SHOW Vid ADS");
				isAdsTurn = 2;
				ShowUnityVidAd ();
			} else if (isAdsTurn == 2) {
				Debug.Log ("SHOW ADMOB ADS");
				isAdsTurn = 1;
				GameObject.Find ("AdsMonetizeDND").GetComponent<AdsMonetizeManager> ().ShowInterstitial ();
			}
			incrementShowAds = 0;
			print ("Shown.. " + incrementShowAds);
		}
	}
	public void ShowUnityVidAd (){
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		}else{
			print ("unity Ads not Ready");
		}
	}

	IEnumerator waitToFinishAnimation(){
		// The wait is in scaled time and runs before the freeze. Any later scene change must set
		// timeScale back to 1.
		yield return new WaitForSeconds (2f);
		Time.timeScale = 0f;
	}

	string ConvertTimeToString(float timerc){
		// For example, 125.7 seconds gives 2 minutes and 5 seconds, written as "02:05".
		int minutes = Mathf.FloorToInt(timerc / 60);
		int seconds = Mathf.FloorToInt(timerc - minutes * 60);
		return string.Format ("{0:00}:{1:00}",minutes,seconds);
	}

	float ConverStringToTime(string strtime){
		// The text must have the form "mm:ss": "02:05" gives 2 × 60 + 5 = 125.
		float minutes = float.Parse (strtime.Substring (0, 2));
		float seconds = float.Parse (strtime.Substring (3, 2));
		return (minutes * 60f) + seconds;
	}



	void SetNextLevel (){
		print ("" + GameLoader.CurretnLevel + " == " + GameLoader.MaxLevel);
		// MaxLevel rises only when the player won at the highest unlocked level, so replaying an
		// earlier level unlocks nothing.
		if (GameLoader.CurretnLevel == GameLoader.MaxLevel) {
			print ("" + GameLoader.CurretnLevel + " < " + PPs.TOTAL_LEVEL);
			if (GameLoader.CurretnLevel < PPs.TOTAL_LEVEL) {
				GameLoader.MaxLevel++;
				PlayerPrefs.SetInt (PPs.PPMAX_LEVEL, GameLoader.MaxLevel);
				PlayerPrefs.Save ();
			}
		}
		print ("" + GameLoader.CurretnLevel + " == " + PPs.TOTAL_LEVEL);
		if (GameLoader.CurretnLevel < PPs.TOTAL_LEVEL) {
			GameLoader.CurretnLevel++;
			PlayerPrefs.SetInt (PPs.PPCURR_LEVEL, GameLoader.CurretnLevel);
		}
		PlayerPrefs.Save ();
		print (":: " + GameLoader.CurretnLevel);
	}

	//Buttons
	public void OnClickReplayBtn(){
		// Time was frozen at 0 after the result showed, so it is restored before the scene
		// reloads.
		Time.timeScale = 1f;
		print ("ReplayClicked");
		Application.LoadLevel (SceneManager.GetActiveScene().name);
	}
	public void OnClickNextLvl(){
		Application.LoadLevel (GameLoader.CurretnLevel);//Next index get value starts from 0...so no need to ++
	}
	public void OnClickMainMenu(){
		Application.LoadLevel("MainMenu");
	}
	public void OnClickFBShare(){
		string appurl = "https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=" + PPs.BNDLID;
		Application.OpenURL (appurl);
	}
}
