/*
 * Runs a weapon carousel in which one child model of weaponParantObj is shown at a time. Each
 * change writes the static selection into PPs.sttcSelectedWaeponNumber and updates
 * isCurrentWeaponAvailable, which the main menu reads when Play is pressed. Weapons 1 and 2 unlock
 * after a set number of rewarded-video views counted in PlayerPrefs, and weapon 3 stays locked
 * here. A rewarded view credits the weapon selected at that moment and refreshes the lock state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class UIWeaponSelection : MonoBehaviour {
	/// <summary>
	/// This is static so the menu can read it, and Start resets it to 0 each time the panel loads.
	/// </summary>
	public static int selectWeapon=0;
	public GameObject weaponParantObj;
	int tot_waepon;
	public Button btnPrev,btnNxt,btnreward;
	public Text txtSelectionMsg;
	string strSelectionMsg;
	public int vidViewForRifle1;
	public int vidViewForRifle2;
	private RewardBasedVideoAd rewardBasedVideo;
	string strRewardedVidPlace;
	public static bool CanBeRewarded=false;
	public string keyForRevW1,keyForRevW2,keyForRevFinishLevel10;

	// Use this for initialization
	void Start () {
		// UpdateString runs before tot_waepon is known, which is fine because it only looks at the
		// index.
		selectWeapon = 0;
		UpdateString ();
		weaponParantObj.transform.GetChild (selectWeapon).gameObject.SetActive (true);
		tot_waepon=	weaponParantObj.transform.childCount;
		// With a single weapon, both arrows start disabled.
		if (selectWeapon == tot_waepon - 1) {
			btnNxt.interactable = false;
		}
		if (selectWeapon == 0) {
			btnPrev.interactable = false;
		} 
		// The second argument is test mode, set to off. The handlers are attached before the first
		// load request so its events reach this object.
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		RewardedVideoEvents ();
		RequestRewardBasedVideo ();
	}
	// Update is called once per frame
	void Update () {
		// The message is copied every frame, so text changed by a reward callback appears without
		// other calls.
		txtSelectionMsg.text = strSelectionMsg;
	}

	void setAllOff_weaponParant(){
		for (int i = 0; i < tot_waepon; i++) {
			weaponParantObj.transform.GetChild (i).gameObject.SetActive (false);
		}
	}
	public void onClickNext(){
		// Moving forward always leaves a weapon behind, so Prev is enabled at once. At the last
		// index nothing else changes.
		btnPrev.interactable = true;
		if (selectWeapon < tot_waepon - 1) {
			setAllOff_weaponParant ();
			selectWeapon++;
			weaponParantObj.transform.GetChild (selectWeapon).gameObject.SetActive (true);
			if (selectWeapon >= tot_waepon - 1) {
				btnNxt.interactable = false;
			}
		}
		UpdateString ();
	}

	public void onClickPrev(){
		btnNxt.interactable = true;
		print ("Prev :: " + selectWeapon);
		// The message is refreshed only when the index actually moved.
		if (selectWeapon > 0) {
			setAllOff_weaponParant ();
			selectWeapon--;
			weaponParantObj.transform.GetChild (selectWeapon).gameObject.SetActive (true);
			if (selectWeapon <= 0) {
				btnPrev.interactable = false;
			}
			UpdateString ();
		}
	}

	/// <summary>
	/// For example, with vidViewForRifle1 = 3 and one stored view, remain is 2, the weapon stays
	/// locked, and the message is the W1 text, then 2, then the W2 text. An index of 4 or more
	/// changes neither the flag nor the message.
	/// </summary>
	public void UpdateString(){
		PPs.sttcSelectedWaeponNumber = selectWeapon;
		switch (selectWeapon) {
		case 0:
			setWeaponAvailabile ();
			break;
		case 1:
			// A missing count reads as 0, so a new player needs the full number of views.
			int remain = vidViewForRifle1 - PlayerPrefs.GetInt (PPs.PPUNLOCK_WP_RIFLE1);
			if (remain > 0) {
				setWeaponUNAvailabile ();
				strSelectionMsg = DND_LanguageManager.instance.GetLocalizationValue (keyForRevW1)  + " " + remain+" "+DND_LanguageManager.instance.GetLocalizationValue (keyForRevW2);
			}else{
				setWeaponAvailabile ();
			}
			break;
		case 2:
			int remain2 = vidViewForRifle2 - PlayerPrefs.GetInt (PPs.PPUNLOCK_WP_RIFLE2);
			if (remain2 > 0) {
				setWeaponUNAvailabile ();
				strSelectionMsg = DND_LanguageManager.instance.GetLocalizationValue (keyForRevW1)  + " " + remain2+" "+DND_LanguageManager.instance.GetLocalizationValue (keyForRevW2);
			}else{
				setWeaponAvailabile ();
			}
			break;
		case 3:
				// Index 3 has no unlock by video here and always shows the finish-level message.
				setWeaponUNAvailabile ();
				strSelectionMsg = DND_LanguageManager.instance.GetLocalizationValue (keyForRevFinishLevel10);
			break;
		default:
			break;
		}
	}

	void setWeaponAvailabile(){
		isCurrentWeaponAvailable=true;
		strSelectionMsg = string.Empty;
		gameObject.transform.Find ("btnUnloackWeapon").gameObject.SetActive (false);
	}

	void setWeaponUNAvailabile(){
		isCurrentWeaponAvailable=false;
		gameObject.transform.Find ("btnUnloackWeapon").gameObject.SetActive (true);
	}
	/// <summary>
	/// This is read by UIMainmenu.OnClickPlay to decide whether to keep the chosen weapon or fall
	/// back to index 0.
	/// </summary>
	public static bool isCurrentWeaponAvailable;
	//-------------------------------New  AD logic------------------------------
	public void ShowRewardedAd_Admob(){
		ShowRewardBasedVideo ();
	}
	public void ShowRewardBasedVideo ()
	{
		Debug.Log ("UIREWARDED___CLICK");
		// If no ad is loaded, the player sees a toast in place of the video.
		if (rewardBasedVideo.IsLoaded ()) {
			rewardBasedVideo.Show ();
		} else {
			print ("Reward based video ad is not ready yet");
			transform.Find ("ImgtoastMsg_VidNoAvailble").gameObject.SetActive (true);
		}
		// A new load is requested after both a show and a miss, so the next tap has a chance to
		// find an ad ready.
		RequestRewardBasedVideo ();
	}

	private void RequestRewardBasedVideo()
	{
		string adUnitId=GameManager.gameManagerInstance.ANDR_ADMB_REWARDEDVID;
		rewardBasedVideo.LoadAd(CreateAdRequest(),adUnitId);
	}
	private AdRequest CreateAdRequest()
	{
		// The request lists test devices, a keyword string, targeting fields and one extra value.
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("shooter action best game killer fantacy")
			.SetGender(Gender.Male)
			.SetBirthday(new System.DateTime(1990, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}
	public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
	}
	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		// A failed load shows the same toast as a tap made while no ad is ready.
		transform.Find ("ImgtoastMsg_VidNoAvailble").gameObject.SetActive (true);
		MonoBehaviour.print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
	}
	public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
	}
	public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
	}
	public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
	}
	public void HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward args)
	{
		// Only this event grants progress; opening or closing an ad alone gives nothing.
		rewardThingsToPlayer ();
	}
	public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
	}
	private void RewardedVideoEvents(){
		// RewardBasedVideoAd.Instance is a shared singleton, so OnDestroy removes these handlers.
		this.rewardBasedVideo = RewardBasedVideoAd.Instance;
		this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
		this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
		this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
		this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
		this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
		this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
		this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
	}
	void OnDestroy(){
		this.rewardBasedVideo.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
		this.rewardBasedVideo.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;
		this.rewardBasedVideo.OnAdOpening -= this.HandleRewardBasedVideoOpened;
		this.rewardBasedVideo.OnAdStarted -= this.HandleRewardBasedVideoStarted;
		this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
		this.rewardBasedVideo.OnAdClosed -= this.HandleRewardBasedVideoClosed;
		this.rewardBasedVideo.OnAdLeavingApplication -= this.HandleRewardBasedVideoLeftApplication;
	}
	//-----------------------New Ad logic End---------------------------------
		void rewardThingsToPlayer(){
		// The credit goes to whichever weapon is selected when the reward arrives. Indexes 0 and 3
		// earn nothing.
		switch(selectWeapon){
		case 1:
			int total_views = PlayerPrefs.GetInt(PPs.PPUNLOCK_WP_RIFLE1);
			total_views++;
			PlayerPrefs.SetInt(PPs.PPUNLOCK_WP_RIFLE1,total_views);
			break;
		case 2:
			int total_views2 = PlayerPrefs.GetInt(PPs.PPUNLOCK_WP_RIFLE2);
			total_views2++;
			PlayerPrefs.SetInt(PPs.PPUNLOCK_WP_RIFLE2,total_views2);
			break;
		default:
			break;
		}
		PlayerPrefs.Save ();
		// Recomputing the lock state removes the lock once the stored count reaches the required
		// number of views.
		UpdateString ();
		print ("Selected Weapon ==> " + PPs.sttcSelectedWaeponNumber);
	}
	void LoadSpecifiedLevel(){
		Application.LoadLevel ("GamePlay");
	}
}//class end
