/*
 * Makes a character yaw toward the player's camera or toward another chosen target, and plays a
 * brief death animation when the player hits it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HumanCharacterBehaviour : MonoBehaviour {

	public bool isFrontFaceLook;
	public bool isElseFaceLook;
	public Transform else_target;

	Transform player_target;
	// Use this for initialization
	void Start () {
		// The player camera must already sit under SharedObj as "Player(Clone)" by the time this
		// Start runs, or the lookup throws.
		player_target = GameObject.Find ("SharedObj").transform.Find ("Player(Clone)").Find ("Main Camera");
	}

	public void HitByPlayer(){
		gameObject.GetComponent<Animator> ().SetBool ("isDead", true);
		StartCoroutine (civilance_dead_off ());
	}
	IEnumerator civilance_dead_off(){
		// The flag is cleared 0.2 seconds later, so it acts as a short pulse rather than a lasting
		// state.
		yield return new WaitForSeconds (0.2f);
		this.gameObject.GetComponent<Animator> ().SetBool ("isDead", false);
	}


	
	// Update is called once per frame
	void Update () {
		if (isFrontFaceLook) {
			// The character's own height is used, so only yaw changes and the character never
			// tilts up or down.
			Vector3 targetPostition = new Vector3 (player_target.position.x,
				                          this.transform.position.y,
				                          player_target.position.z);
			Quaternion targetRotation = Quaternion.LookRotation (targetPostition - transform.position);
			// At 60 fps the factor is 10 × 0.0167 ≈ 0.17, so each frame closes about a sixth of
			// the remaining angle.
			transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, 10f * Time.deltaTime);
		}

		if (isElseFaceLook) {
			// When both flags are set, this turn runs after the player turn in the same frame, so
			// the result leans toward the else target.
			Vector3 targetPostition_else = new Vector3 (else_target.position.x,
				                               this.transform.position.y,
				                               else_target.position.z);
			Quaternion targetRotation_else = Quaternion.LookRotation (targetPostition_else - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation_else, 10f * Time.deltaTime);
		}
	
	}
}
