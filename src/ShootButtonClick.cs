/*
 * Shows the level's bullet count on the button label and forwards each click to the PlayerTendency
 * found under the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShootButtonClick : MonoBehaviour {

	PlayerTendency playerTendency;
	// Use this for initialization
	void Start () {
		gameObject.transform.GetChild (0).GetComponent<Text> ().text = LevelSetup.levelSetUp.TotalGivenBullet + "";
		playerTendency=GameObject.FindGameObjectWithTag ("MainCamera").transform.Find ("GunAndHands").GetComponent<PlayerTendency>();
		Button btn = GetComponent<Button> ();
		btn.onClick.AddListener (() => {
			playerTendency.OnClickgun_fire();
		});
	}
	

}
