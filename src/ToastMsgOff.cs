/*
 * Each time the object is enabled, it hides itself again after giveMeLife_inSeconds of scaled
 * time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ToastMsgOff : MonoBehaviour {
	public float giveMeLife_inSeconds;
	 void OnEnable () {
		StartCoroutine (LetMeleaveFor(giveMeLife_inSeconds));
	}

	IEnumerator LetMeleaveFor(float thistime) {
		yield return new WaitForSeconds(thistime);
		this.gameObject.SetActive (false);
	}
}
