using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

/// <summary>
/// The player's gun: fires along the camera's view, kills the person hit and counts enemies.
/// </summary>
public class PlayerTendency : MonoBehaviour {
	int bulletsLeft;
	GameResult gameResult;
	Text txtBullets;
	RaycastHit hit;

	void Start () {
		ScoreCollectin.score = 0;
		bulletsLeft = LevelSetup.levelSetUp.TotalGivenBullet;
		gameResult = GetComponent<GameResult> ();
		txtBullets = GameObject.Find ("CanvasInput(Clone)").transform.GetChild (0).Find ("btnShoot").GetChild (0).GetComponent<Text> ();
	}

	public void OnClickgun_fire () {
		if (GameResult.isLevelFinish || GameResult.isLevelFailed || bulletsLeft <= 0)
			return;
		bulletsLeft--;
		txtBullets.text = bulletsLeft + "";
		GetComponent<AudioSource> ().Play ();
		Transform cam = transform.parent;
		if (Physics.Raycast (cam.position, cam.TransformDirection (Vector3.forward), out hit, Mathf.Infinity)) {
			if (hit.collider.tag == "Enemybody") {
				deadThePerson (hit);
				ScoreCollectin.score++;
			} else if (hit.collider.tag == "civilance") {
				deadThePerson (hit);
				StartCoroutine (gameResult.LevelFailed_InnocentKilled ());
			}
		}
		// Skips itself when this shot finished the level.
		if (bulletsLeft == 0)
			StartCoroutine (gameResult.LevelFailed_BulletFinish ());
	}

	void deadThePerson (RaycastHit hit) {
		GameObject person = hit.collider.gameObject;
		person.GetComponent<HumanCharacterBehaviour> ().HitByPlayer ();
		if (person.GetComponent<NavMeshAgent> () != null)
			person.GetComponent<NavMeshAgent> ().enabled = false;
		if (person.GetComponent<enemyNavMesh> () != null)
			person.GetComponent<enemyNavMesh> ().enabled = false;
		// A dead body keeps no living tag, so it counts once.
		person.tag = "Enemydeadbody";
		StartCoroutine (WaitforDesableDeadboady (person.transform.parent.gameObject));
	}

	public IEnumerator RunToSaveLife_Civilance () {
		return RunToSaveLife ("civilance");
	}

	public IEnumerator RunToSaveLife_Enemy () {
		return RunToSaveLife ("Enemybody");
	}

	/// <summary>
	/// Every living person with the tag runs, so enemyNavMesh takes each to its target.
	/// </summary>
	IEnumerator RunToSaveLife (string tag) {
		foreach (GameObject person in GameObject.FindGameObjectsWithTag (tag)) {
			person.GetComponent<Animator> ().Play ("run");
		}
		yield return null;
	}

	public IEnumerator WaitforDesableDeadboady (GameObject body) {
		yield return new WaitForSeconds (3f);
		body.SetActive (false);
	}
}
