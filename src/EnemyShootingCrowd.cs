/*
 * Drives an enemy gun that fires while its character plays "run". Every 0.7 s of physics time it
 * raycasts forward. Hitting an enemy or civilian body kills it and fails the level, and hitting
 * the Main Camera kills the player. The first shot starts the PlayerTendency flee coroutines. Each
 * kill starts them again, sets the time scale to 0.5 and hands the body's parent to
 * PlayerTendency. Start resolves the Animator thirteen parents up, plus the player's GameResult
 * and PlayerTendency, so those must exist when it runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class EnemyShootingCrowd : MonoBehaviour
{
    public AudioClip crowdHurtSound;
    public GameObject bloodHitPrtcl;
    public GameObject bloodSpry;
    RaycastHit hit;
    LineRenderer laserline;
    Animator CharacterMainGameObjAnim;
    float timeSinceShot = 0;
    GameResult gameResult;
    PlayerTendency playerTendency;
    bool isStartedRout = false;

    void Start()
    {
        laserline = GetComponent<LineRenderer>();
        // Sets the global time scale for the whole game, not just this object, to 0.1;
        // deadThePerson later raises it to 0.5.
        Time.timeScale = 0.1f;
        print(">> >" + gameObject.transform.parent.parent.parent.parent.parent
            .parent.parent.parent.parent.parent.parent.parent.parent.gameObject);
        CharacterMainGameObjAnim = gameObject.transform
            .parent.parent.parent.parent.parent.parent.parent.parent.parent.parent
            .parent.parent.parent.gameObject.GetComponent<Animator>();

        gameResult = GameObject.Find("Player(Clone)").transform.GetChild(0).Find("GunAndHands")
        .GetComponent<GameResult>();
        playerTendency = GameObject.Find("Player(Clone)").transform.GetChild(0).Find("GunAndHands")
        .GetComponent<PlayerTendency>();

    }
    void Update()
    {
    }

    void startRout()
    {
        isStartedRout = true;
        StartCoroutine(playerTendency.RunToSaveLife_Civilance());
        StartCoroutine(playerTendency.RunToSaveLife_Enemy());
    }

    void FixedUpdate()
    {
        {
            // The timer grows in every physics step, even outside "run", so a shot can come the
            // moment that state begins.
            timeSinceShot += Time.deltaTime;
            if (CharacterMainGameObjAnim.GetCurrentAnimatorStateInfo(CharacterMainGameObjAnim.layerCount - 1).IsName("run") && timeSinceShot >= 0.7f)
            {
                // Runs once per gun; later flee coroutines start only from kills in deadThePerson.
                if (!isStartedRout)
                    startRout();
                timeSinceShot = 0;
                Vector3 forward = transform.TransformDirection(Vector3.forward);
                if (Physics.Raycast(transform.position, forward, out hit, Mathf.Infinity))
                {
                    if (hit.collider.tag == "Enemybody" || hit.collider.tag == "civilance")
                    {
                        gameObject.GetComponent<AudioSource>().PlayOneShot(crowdHurtSound); /// Audi play
                        // Retagging first means a later ray on the same body matches neither tag,
                        // so that body is not killed or counted as a failure twice.
                        hit.collider.gameObject.tag = "Enemydeadbody";
                        deadThePerson(hit);
                        StartCoroutine(gameResult.LevelFailed_EnemyKilledInnocent());
                    }
                    // A shot that reaches the player kills him at once.
                    else if (hit.collider.gameObject.name == "Main Camera")
                    {
                        gameResult.PlayerKilledByEnemey();
                    }

                }
                gameObject.GetComponent<AudioSource>().Play();
                laserline.SetPosition(0, gameObject.transform.position);
                // The laser ends at the first child, not at the hit point, so it always has the
                // same length.
                laserline.SetPosition(1, gameObject.transform.GetChild(0).position);
                Debug.DrawRay(transform.position, forward * 500, Color.red, 1f);
                gameObject.GetComponent<LineRenderer>().enabled = true;
            }
            else
            {
                gameObject.GetComponent<LineRenderer>().enabled = false;
            }
        }
    }
    void deadThePerson(RaycastHit hit)
    {
        print("DDD : " + hit.collider.gameObject.name);
        // The hit collider's object must carry HumanCharacterBehaviour, and it needs a parent,
        // which is later handed to PlayerTendency.
        hit.collider.gameObject.GetComponent<HumanCharacterBehaviour>().HitByPlayer();
        // The agent and enemyNavMesh are switched off so the body no longer moves; either one may
        // be absent.
        if (hit.collider.gameObject.GetComponent<NavMeshAgent>() != null)
        {
            hit.collider.gameObject.GetComponent<NavMeshAgent>().enabled = false;
        }
        if (hit.collider.gameObject.GetComponent<enemyNavMesh>() != null)
        {
            hit.collider.gameObject.GetComponent<enemyNavMesh>().enabled = false;
        }

        Instantiate(bloodHitPrtcl, hit.point, Quaternion.identity);
        Instantiate(bloodSpry, hit.point, Quaternion.identity);
        Time.timeScale = 0.5f;
        StartCoroutine(playerTendency.WaitforDesableDeadboady(hit.collider.transform.parent.gameObject));

        StartCoroutine(playerTendency.RunToSaveLife_Civilance());
        StartCoroutine(playerTendency.RunToSaveLife_Enemy());
    }
    IEnumerator shotEffect()
    {
        laserline.enabled = true;
        yield return new WaitForSeconds(0.07f);
        laserline.enabled = false;
    }

}
