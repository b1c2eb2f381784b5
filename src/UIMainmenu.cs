/*
 * Runs the main menu panel. It syncs audio from a saved toggle and switches to other panels by
 * turning on the first child of a named canvas and hiding itself. It also opens store and policy
 * links and records the chosen weapon before play.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class UIMainmenu : MonoBehaviour {
	Transform canv_trans;
	public Sprite sprtOnAudio;
	public Sprite sprtOffAudio;
	public string strprivPoliURL;

	public void OnclcikPPbtn(){
		Application.OpenURL (strprivPoliURL);
	}

	// Use this for initialization
	void Start () {
		// The result screen freezes time, and its main-menu button loads this scene without
		// restoring it, so time is reset here.
		Time.timeScale = 1.0f;
		canv_trans = gameObject.transform;
		SetAudioToggle ();
	}

	public void SetAudioToggle(){
			// GetInt returns 0 for a missing key, so audio starts muted until the toggle is first
			// saved as 1.
			if (PlayerPrefs.GetInt (PPs.PPAUDIO_TOGGLE) == 1) {
				AudioListener.volume = 1;
				canv_trans.Find ("btnSound").GetComponent<Image> ().sprite = sprtOnAudio;
			} else {
				AudioListener.volume = 0;
				canv_trans.Find ("btnSound").GetComponent<Image> ().sprite = sprtOffAudio;
			}
	}
	public void OnClickAudioToggle(){
		// Only 0 and 1 flip the setting. Any other stored value leaves audio unchanged, and the
		// prefs are still saved.
		if (PlayerPrefs.GetInt (PPs.PPAUDIO_TOGGLE) == 1) {
			AudioListener.volume = 0;
			PlayerPrefs.SetInt (PPs.PPAUDIO_TOGGLE,0);
			canv_trans.Find ("btnSound").GetComponent<Image> ().sprite = sprtOffAudio;
		}
		else if (PlayerPrefs.GetInt (PPs.PPAUDIO_TOGGLE) == 0) {
			AudioListener.volume = 1;
			PlayerPrefs.SetInt (PPs.PPAUDIO_TOGGLE,1);
			canv_trans.Find ("btnSound").GetComponent<Image> ().sprite = sprtOnAudio;
		}
		PlayerPrefs.Save ();
	}


	public void OnClickPlay(){
		// A locked weapon falls back to index 0, so gameplay always receives an unlocked weapon.
		if (UIWeaponSelection.isCurrentWeaponAvailable) {
			PPs.sttcSelectedWaeponNumber = UIWeaponSelection.selectWeapon;
		} else {
			PPs.sttcSelectedWaeponNumber = 0;
		}
		GameObject.Find ("CanvLevels").transform.GetChild(0).gameObject.SetActive(true);
		this.gameObject.SetActive (false);
	}
	public void OnClickLevels(){
		GameObject.Find ("CanvLevels").transform.GetChild(0).gameObject.SetActive(true);
		this.gameObject.SetActive (false);
	}
	public void OnClickInfo(){
		GameObject.Find ("CanvInfo").transform.GetChild(0).gameObject.SetActive(true);
		this.gameObject.SetActive (false);
	}
	public void OnClickAchivements(){
		GameObject.Find ("CanvMoreApps").transform.GetChild(0).gameObject.SetActive(true);
		this.gameObject.SetActive (false);
	}
	public void OnClickExit(){
		Application.Quit();
	}
	public void OnClickRateUs(){
		// The market: scheme opens the store app's page for this bundle id.
		string appurl = "market://details?id=" + PPs.BNDLID;
		Application.OpenURL (appurl);
	}
	public void OnClickSettingButton(){
		GameObject.Find ("CanvSetting").transform.GetChild(0).gameObject.SetActive(true);
		this.gameObject.SetActive (false);
	}
	public void OnClickSettingButton_off(){
		GameObject.Find ("MainMenu").transform.GetChild(0).gameObject.SetActive(true);
		this.gameObject.SetActive (false);
	}
	public void OnClickMoreApps_Simple(){
		// This opens the developer's store listing, using the account id held by GameManager.
		string appurl="market://developer?id="+GameManager.gameManagerInstance.ACC4GAME;
		Application.OpenURL (appurl);
	}
	public void OnClickChooseLanguage(){
		SceneManager.LoadScene ("LanguageSelection");
	}
}
