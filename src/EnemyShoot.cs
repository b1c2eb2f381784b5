/*
 * Aims an enemy gun at a jittered marker near the player and fires it while the last layer of its
 * character's animator plays "Idle Firing". Once 0.5 s of firing time has built up, a forward
 * raycast draws a laser to the hit point and may take one player life. Start finds the ancestor
 * Animator, the GameResult, the marker and the health slider by scene paths, so those objects must
 * exist by then. Update turns the gun toward the marker; FixedUpdate shoots and then moves the
 * marker, whose spread shrinks over time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyShoot : MonoBehaviour
{
    /// <summary>
    /// Spread radius of the aim marker; each firing step lowers it by deltaTime/5 while it is above
    /// 2.5.
    /// </summary>
    public float AreaPlayerPTraApprox;
    public AudioClip PlayerHurtSound;
    RaycastHit hit;
    LineRenderer laserline;
    Animator CharacterMainGameObjAnim;
    float timeSinceShot = 0;
    GameResult gameResult;
    Slider playerHealthSlide;
    GameObject playerPTraApprox;
    /// <summary>
    /// Damage gate: a hit clears it, and it is set again two seconds later only if life remains, so
    /// at most one life is taken per two seconds and none after death.
    /// </summary>
    bool isActivePlayerLifeTakingSlot = true;

    void Start()
    {
        laserline = GetComponent<LineRenderer>();
        // Climbs exactly twelve parents; the Animator found there decides when this gun fires, so
        // the depth of the rig must match.
        CharacterMainGameObjAnim = gameObject.transform.parent.parent.parent.parent.parent.parent.parent
            .parent.parent.parent.parent.parent.gameObject.GetComponent<Animator>();

        gameResult = GameObject.Find("SharedObj").transform.Find("Player(Clone)")
        .GetChild(0).Find("GunAndHands")
        .GetComponent<GameResult>();

        playerPTraApprox = GameObject.Find("SharedObj").transform.Find("Player(Clone)")
    .GetChild(0).Find("playerPTraApprox").gameObject;


        GameObject.Find("CanvasInput(Clone)").transform.GetChild(0).Find("LifeLineSlider").gameObject.SetActive(true);
        playerHealthSlide = GameObject.Find("CanvasInput(Clone)").transform.GetChild(0).Find("LifeLineSlider").GetComponent<Slider>();
        playerHealthSlide.maxValue = LevelSetup.levelSetUp.PlayerLife;
        playerHealthSlide.value = LevelSetup.levelSetUp.PlayerLife;
        print(" : " + CharacterMainGameObjAnim.gameObject.name);
    }

    void Update()
    {
        transform.LookAt(playerPTraApprox.transform.position);
    }

    void FixedUpdate()
    {

        if (CharacterMainGameObjAnim.GetCurrentAnimatorStateInfo(CharacterMainGameObjAnim.layerCount - 1).IsName("Idle Firing"))
        {
            Vector3 forward = transform.TransformDirection(Vector3.forward);
            // In FixedUpdate, Time.deltaTime is the fixed step, so with 0.02 s steps a shot is due
            // every 25 steps; the timer keeps growing while the ray misses.
            timeSinceShot += Time.deltaTime;
            if (Physics.Raycast(transform.position, forward, out hit, Mathf.Infinity))
            {
                if (timeSinceShot >= 0.5f)
                {
                    timeSinceShot = 0;
                    if (hit.collider.gameObject.name == "Main Camera" && isActivePlayerLifeTakingSlot)
                    {
                        isActivePlayerLifeTakingSlot = false;
                        LevelSetup.levelSetUp.PlayerLife -= 1;
                        playerHealthSlide.value = LevelSetup.levelSetUp.PlayerLife;
                        gameObject.GetComponent<AudioSource>().PlayOneShot(PlayerHurtSound); /// Audi play
                        if (LevelSetup.levelSetUp.PlayerLife <= 0)
                        {
                            StartCoroutine(gameResult.LevelFailed_PlayerHealthOver());
                        }
                        StartCoroutine(waitToKillPlayerLife());
                    }
                    gameObject.GetComponent<AudioSource>().Play();
                    laserline.SetPosition(0, gameObject.transform.position);
                    laserline.SetPosition(1, hit.point);
                    Debug.DrawRay(transform.position, forward * 500, Color.red, 1f);
                    gameObject.GetComponent<LineRenderer>().enabled = true;
                }
            }
            GetARandomTreePos();
        }
        else
        {
            gameObject.GetComponent<LineRenderer>().enabled = false;
        }
    }

    IEnumerator shotEffect()
    {
        laserline.enabled = true;
        yield return new WaitForSeconds(0.07f);
        laserline.enabled = false;
    }
    IEnumerator waitToKillPlayerLife()
    {
        yield return new WaitForSeconds(2f);
        if (LevelSetup.levelSetUp.PlayerLife > 0)
        {
            isActivePlayerLifeTakingSlot = true;
        }
    }
    public Vector3 GetARandomTreePos()
    {
        if (AreaPlayerPTraApprox > 2.5f)
        {
            // Starting from 5 with 0.02 s steps, each call subtracts 0.004, so the spread reaches
            // 2.5 after about 625 firing steps.
            AreaPlayerPTraApprox -= Time.deltaTime / 5;
        }
        // The Vector2 becomes a Vector3 with a z of zero, so the marker jitters in the local XY
        // plane of its parent.
        Vector3 val = Random.insideUnitCircle * AreaPlayerPTraApprox;
        playerPTraApprox.transform.localPosition = val;

        return val;
    }
}
