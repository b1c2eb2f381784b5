/*
 * Decides how a level ends. While neither static flag is set, each frame counts the level timer
 * down into the HUD text and compares the kill score with the target; other scripts start the
 * failure coroutines. Every outcome sets isLevelFinish or isLevelFailed, and a failure also stores
 * a localized reason in strLevelFailedReason. It then starts a coroutine that hides the input
 * canvas and later opens the finish or fail panel on the result canvas. The flags are static and
 * reset in Start, and Start needs the input canvas and LevelSetup to be ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameResult : MonoBehaviour
{
    /// <summary>
    /// Static so every script reads one outcome; once either flag is set, Update stops the timer
    /// and score checks.
    /// </summary>
    public static bool isLevelFinish;
    public static bool isLevelFailed;
    Text timeText;
    float tmr;
    public AudioClip levelfinishSound;
    public AudioClip playerDead;
    public AudioSource timeupsound;
    public static string strLevelFailedReason;
    public GameResult gameReultInstance;


    /// <summary>
    /// Keys passed to DND_LanguageManager to get the localized failure reason.
    /// </summary>
    public string key_innocent_killed;
    public string key_plr_healthOver;
    public string key_enemy_ebsco;
    public string key_bulletfinish;
    public string key_playerkilled;
    public string key_enemykilledInnocent;
    public string key_timeFinished;
    // Start is called before the first frame update
    void Start()
    {
        timeText = GameObject.Find("CanvasInput(Clone)").transform.GetChild(0).Find("txttimner").gameObject.GetComponent<Text>();
        // The countdown starts at the level's time limit in seconds, so 125 shows "02 : 04" once
        // the first frame's time is taken off.
        tmr = LevelSetup.levelSetUp.LevelFinishTimeSec;
        isLevelFinish = false;
        isLevelFailed = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isLevelFailed && !isLevelFinish)
        {
            CheckForTimeUp();
            LevelFinish_ScoreComplete();
        }
    }


    #region level finish by killing all target
    public void LevelFinish_ScoreComplete()
    {
        // Uses >= so going past the target also finishes; isLevelFinish stops this check from
        // running again on the next frame.
        if (ScoreCollectin.score >= LevelSetup.levelSetUp.TotalTargetToKill)
        {
            isLevelFinish = true;
            StartCoroutine(Wait_n_LevelFinish());
        }
    }
    #endregion
    #region Level  Fails
    #region Player hurting Innocent Person
    /// <summary>
    /// Most failures wait before setting the flag, and the timer and score checks keep running
    /// during that wait. Each is skipped if the level finished by then, so only one panel shows.
    /// </summary>
    public IEnumerator LevelFailed_InnocentKilled()
    {
        yield return new WaitForSeconds(1f);
        if (!isLevelFinish)
        {
            isLevelFailed = true;
            strLevelFailedReason = DND_LanguageManager.instance.GetLocalizationValue(key_innocent_killed);
            StartCoroutine(Wait_n_LevelFail());
        }
    }
    #endregion
    #region Player-Health yourself
    public IEnumerator LevelFailed_PlayerHealthOver()
    {
        yield return new WaitForSeconds(1f);
        if (!isLevelFinish)
        {
            isLevelFailed = true;
            strLevelFailedReason =DND_LanguageManager.instance.GetLocalizationValue(key_plr_healthOver);
            StartCoroutine(Wait_n_LevelFail());
        }
    }
    #endregion
    #region Enemy abscond with target
    public IEnumerator LevelFailed_EnemyAbsconded()
    {
        yield return new WaitForSeconds(0.1f);
        if (!isLevelFinish)
        {
            isLevelFailed = true;
            strLevelFailedReason = DND_LanguageManager.instance.GetLocalizationValue(key_enemy_ebsco);
            StartCoroutine(Wait_n_LevelFail());
        }

    }
    #endregion
    #region Target got finish
    public IEnumerator LevelFailed_BulletFinish()
    {
        yield return new WaitForSeconds(1f);
        if (!isLevelFinish)
        {
            isLevelFailed = true;
            strLevelFailedReason =DND_LanguageManager.instance.GetLocalizationValue(key_bulletfinish);
            print("BBBBBBBBBBBBBBB : " + strLevelFailedReason);
            print(":: > " + strLevelFailedReason);
            StartCoroutine(Wait_n_LevelFail());
        }


    }
    #endregion
    #region enemy playerKill
    public void PlayerKilledByEnemey()
    {
        // Unlike the coroutines, this acts at once and does not check isLevelFinish; it also shows
        // the bloodPick sibling.
        isLevelFailed = true;
        strLevelFailedReason =  DND_LanguageManager.instance.GetLocalizationValue(key_playerkilled);
        gameObject.GetComponent<AudioSource>().PlayOneShot(playerDead);
        gameObject.transform.parent.Find("bloodPick").gameObject.SetActive(true);
        StartCoroutine(Wait_n_LevelFail());

    }
    #endregion
    #region Player hurt innocent
    public IEnumerator LevelFailed_EnemyKilledInnocent()
    {
        yield return new WaitForSeconds(0.5f);
        if (!isLevelFinish)
        {
            isLevelFailed = true;
            strLevelFailedReason =DND_LanguageManager.instance.GetLocalizationValue(key_enemykilledInnocent);
            gameObject.GetComponent<AudioSource>().PlayOneShot(playerDead);
            StartCoroutine(Wait_n_LevelFail());
        }
    }
    #endregion




    #endregion
    #region CheckForTimeUp
    void CheckForTimeUp()
    {
        tmr -= Time.deltaTime;
        // For example, 125.4 s gives "02" and "05": whole seconds left, so 5.6 s shows "05".
        string minutes = Mathf.Floor(tmr / 60).ToString("00");
        string seconds = Mathf.Floor(tmr % 60).ToString("00");
        // A one-second window from 20 to 19 seconds left; the isPlaying check keeps the warning
        // from restarting every frame.
        if (tmr <= 20 && tmr >= 19)
        {
            if (!timeupsound.isPlaying)
                timeupsound.Play();
        }
        if (tmr >= 0)
        {
            timeText.text = " " + minutes + " : " + seconds;
        }
        // At exactly zero both branches run, showing "00 : 00" and then failing; the flag stops
        // Update from calling this again, so the fail coroutine starts only once.
        if (tmr <= 0)
        {
            isLevelFailed = true;
            strLevelFailedReason = DND_LanguageManager.instance.GetLocalizationValue(key_timeFinished);
            StartCoroutine(Wait_n_LevelFail());
            if (timeupsound.isPlaying)
                timeupsound.Stop();
        }
    }
    #endregion
    IEnumerator Wait_n_LevelFinish()
    {
        GameObject.Find("CanvasInput(Clone)").transform.GetChild(0).gameObject.SetActive(false);
        // A finish waits 5.5 s before its panel and a failure only 1.5 s; both hide the input
        // canvas at once.
        yield return new WaitForSeconds(5.5f);
        GameObject.Find("CanvasLevelResult(Clone)").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("CanvasLevelResult(Clone)").transform.GetChild(0).Find("LevelFinishPan").gameObject.SetActive(true);

    }
    IEnumerator Wait_n_LevelFail()
    {
        GameObject.Find("CanvasInput(Clone)").transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("CanvasLevelResult(Clone)").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("CanvasLevelResult(Clone)").transform.GetChild(0).Find("LevelFailPan").gameObject.SetActive(true);
    }

}
