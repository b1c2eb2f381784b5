/*
 * Holds one level's settings, such as rotation limits, time, lives, targets, bullets and mission
 * text, and exposes them through the static levelSetUp. On start it moves the shared player onto
 * "PlayerTransform", writes the level number and target count into the shared HUD, and turns on
 * the selected weapon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSetup : MonoBehaviour {

	public static LevelSetup levelSetUp;
	GameObject playerTrans;
	public float minSideRotationLimit=-90;
	public float maxSideRotationLimit=90;
	public float minUpdRotationLimit=-90;
	public float maxUpdRotationLimit=90;
	public float LevelFinishTimeSec=30;
	public int PlayerLife=1;
	public int TotalTargetToKill=2;
	public int TotalGivenBullet=3;
	public string strMissionTitle;//Title
	public string strMissionInfo;//Info
	public float bulletLenghtCapacty;//Bullet Type
	public Sprite LevelKillerImage;//Sprite Image
	void Awake(){
		// The first instance to wake keeps the slot, and later ones never replace it. Because
		// Awake runs before any Start, other scripts can read levelSetUp from their own Start.
		if (!levelSetUp) {
			levelSetUp = this;	
		}
	}
	IEnumerator waitToEble()
	{
		// Even a zero-second wait resumes no earlier than a later frame, which puts the lookups
		// below after the Start calls of other objects.
		yield return new WaitForSeconds (0f);
		playerTrans = GameObject.Find ("PlayerTransform");
		GameObject.Find ("SharedObj").transform.Find ("Player(Clone)").position = playerTrans.transform.position;
		GameObject.Find ("SharedObj").transform.Find ("Player(Clone)").localRotation = playerTrans.transform.localRotation;
		GameObject.Find ("SharedObj").transform.Find ("CanvasInput(Clone)").GetChild (0).Find ("txtlevelno").gameObject.GetComponent<Text> ().text = "" + GameLoader.CurretnLevel;
		GameObject.Find ("SharedObj").transform.Find ("CanvasInput(Clone)").GetChild (0).Find ("txtscore").gameObject.GetComponent<Text> ().text = "Shoot : "+TotalTargetToKill;
		SetSelectedWeapon ();
	}
	void Start(){
		StartCoroutine (waitToEble ());
	}

	void SetSelectedWeapon(){
		GameObject myWeapon = GameObject.FindGameObjectWithTag ("LeftHandGuns");
		// The index comes from the selection the menu stored, so it must be less than the child
		// count of the object tagged "LeftHandGuns".
		myWeapon.transform.GetChild (PPs.sttcSelectedWaeponNumber).gameObject.SetActive (true);
		print (myWeapon.transform.GetChild (PPs.sttcSelectedWaeponNumber).gameObject.name+"Robin"+PPs.sttcSelectedWaeponNumber);
	}

	//---------------------------------------Ad Logic---------------------------
	static int min1=1,max1=3;private static int incrementShowAds;
	private static int isAdsTurn=1;
	/// <summary>
	/// Random.Range on ints excludes the maximum, so each draw is 1 or 2. The counter fires when it
	/// equals the draw, or when it reaches 3. For example, counter 2 with draw 1 does not fire, but
	/// the next call reaches 3 and fires. Turns alternate, and only turn 1 shows an interstitial.
	/// </summary>
	void AdMgmnt(){
		incrementShowAds++;
		int randShowAds = Random.Range (min1, max1);
		if ((incrementShowAds == randShowAds) || (incrementShowAds == max1)) {
			if (isAdsTurn == 1) {
				Debug.Log ("SHOW ADMOB ADS");
				isAdsTurn = 2;
				GameObject.Find ("AdsMonetizeDND").GetComponent<AdsMonetizeManager> ().ShowInterstitial ();
			} else if (isAdsTurn == 2) {
				Debug.Log ("SHOW Vid ADS");
				isAdsTurn = 1;
			}
			incrementShowAds = 0;
		}
	}
	//---------------------------------------------------
}
