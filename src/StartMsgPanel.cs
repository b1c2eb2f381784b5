/*
 * Shows the localized title and clue for the current level with its image, and slows time to 0.1
 * while they are read. After readingHoldTime, or on a click, it restores normal time and hides the
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StartMsgPanel : MonoBehaviour {
	public float readingHoldTime=2;
	string keycluemsg,keytitle;
	// Use this for initialization
	void Start () {
		// For level 3, for example, the keys become "iL3title" and "iL3clue".
		keytitle = "iL" + GameLoader.CurretnLevel + "title";
		keycluemsg = "iL" + GameLoader.CurretnLevel + "clue";
		StartCoroutine (HoldToreadMessage ());
		transform.Find ("TxtMsg").gameObject.GetComponent<Text> ().text = DND_LanguageManager.instance.GetLocalizationValue (keycluemsg);
		transform.Find ("TxtTitle").gameObject.GetComponent<Text> ().text = DND_LanguageManager.instance.GetLocalizationValue (keytitle);
		gameObject.transform.Find ("Image").GetComponent<Image> ().sprite = LevelSetup.levelSetUp.LevelKillerImage;
		Time.timeScale = 0.1f;
	}
	IEnumerator HoldToreadMessage() {
		// WaitForSeconds uses scaled time, so at timeScale 0.1 a 2-second hold lasts about 20 real
		// seconds.
		yield return new WaitForSeconds(readingHoldTime);
		StartMission ();
	}

	public void onClickStartGame(){
		StartMission ();
	}

	void StartMission(){
		Time.timeScale = 1;
		gameObject.SetActive (false);
	}
}
