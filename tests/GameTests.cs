/*
 * xUnit tests that play the game through its typed-command harness and check the printed screens
 * and the game's static state. Session points Console output at a buffer, writes the given saved
 * PlayerPrefs lines to a temp file, seeds Random and starts the game. Play runs commands through
 * Game.Run and returns only the text they printed, and Show adds a final "show" so the current
 * screen is printed as well. Each test creates its own Session before anything else, and Dispose
 * restores the console. Test parallelization is disabled because the console, the prefs file and
 * the game's statics are shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes by typed commands, from the saved PlayerPrefs given (none by default).
public class Session : IDisposable
{
    /// <summary>
    /// One fixed path is used by every Session, and each constructor overwrites it, so two sessions
    /// must never run at once.
    /// </summary>
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "sniper-tests-prefs.txt");
    /// <summary>
    /// The real console is captured when the Session is built, so Dispose can put it back after the
    /// redirect.
    /// </summary>
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Each argument becomes one line of the prefs file, for example "PPMAX_LEVEL=3". With no
    /// arguments the file is empty and the game starts from its defaults.
    /// </summary>
    public Session(params string[] savedPrefs)
    {
        File.WriteAllLines(prefs, savedPrefs);
        // A fixed seed makes random choices in the game repeat from run to run, which the ad-order
        // and crowd tests depend on.
        UnityEngine.Random.InitState(1);
        // Output is redirected before Game.Start, so text printed during start-up is captured in
        // the buffer too.
        Console.SetOut(output);
        Game.Start(prefs);
    }

    /// <summary>
    /// The prefs file is not rewritten here, so anything saved during this session survives the
    /// restart. The sound, video-count, language and level-progress tests rely on that.
    /// </summary>
    public void Restart() => Game.Start(prefs);

    public string Play(params string[] commands)
    {
        // The buffer's length is recorded first so Substring returns only text from these
        // commands. For example, if 120 characters were already buffered, the result starts at
        // index 120.
        int start = output.GetStringBuilder().Length;
        foreach (var command in commands) Game.Run(command);
        return output.ToString().Substring(start);
    }

    /// <summary>
    /// Appending "show" makes the returned text end with the full printed screen after the commands
    /// have run.
    /// </summary>
    public string Show(params string[] commands) => Play(commands.Append("show").ToArray());

    public void Dispose()
    {
        // The console is restored before the assertion, so a failing check does not leave Console
        // redirected for later tests.
        Console.SetOut(console);
        // The whole buffer is checked, not just the last Play, so an exception printed at any
        // point in the session fails the test.
        Assert.DoesNotContain("Exception", output.ToString());
    }
}

public class GameTests
{
    /// <summary>
    /// These are prefixes for the cloned HUD and result canvases, which every scene path printed
    /// under them starts with.
    /// </summary>
    const string Hud = "SharedObj/CanvasInput(Clone)/InputPanel/";
    const string Result = "SharedObj/CanvasLevelResult(Clone)/ResultPanel/";
    /// <summary>
    /// This is the same sequence as Enter(1): open the level list, pick level 1, start.
    /// </summary>
    static readonly string[] Level1 = { "click btnLevels", "click btnLevel1", "click btnStart" };
    /// <summary>
    /// From the starting aim, this leftward drag of 233 units lines the sight up with Enemy2 in
    /// level 1.
    /// </summary>
    static readonly string[] AimAtEnemy2 = { "drag 1500 600 1267 600" };
    /// <summary>
    /// The pistol has 3 bullets, so three shots empty it; the first one kills Enemy1. The wait lets
    /// the "No bullets left" fail panel appear.
    /// </summary>
    static readonly string[] EmptyGun = { "click btnShoot", "click btnShoot", "click btnShoot", "wait 3" };

    /// <summary>
    /// Levels above 1 can only be entered when the saved PPMAX_LEVEL value has unlocked them.
    /// </summary>
    static string[] Enter(int level) => new[] { "click btnLevels", "click btnLevel" + level, "click btnStart" };
    /// <summary>
    /// Returns the object's forward axis in world space; GameObject.Find returns null for an
    /// unknown name, so a missing object throws here.
    /// </summary>
    static Vector3 Facing(string name) => GameObject.Find(name).transform.TransformDirection(Vector3.forward);

    /// <summary>
    /// The first shot from the starting aim kills Enemy1, the drag turns to Enemy2 and the second
    /// shot kills it. The 6-second wait lets the finish panel show.
    /// </summary>
    static string FinishLevel1(Session s) =>
        s.Show(Level1.Concat(new[] { "click btnShoot" }).Concat(AimAtEnemy2).Concat(new[] { "click btnShoot", "wait 6" }).ToArray());

    [Fact]
    public void Sound_StartsMutedTogglesAndIsKept()
    {
        // With empty prefs the sound starts muted at volume 0. One click sets volume 1, and the
        // restart shows the choice was kept.
        using var s = new Session();
        Assert.Contains("MenuPanel/btnSound image: sound_off", s.Show());
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("MenuPanel/btnSound image: sound_on", s.Show("click btnSound"));
        Assert.Equal(1, AudioListener.volume);
        s.Restart();
        Assert.Contains("MenuPanel/btnSound image: sound_on", s.Show());
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void Sound_AnotherStoredValueStaysMutedAndIsNotToggled()
    {
        // A stored value of 2 is neither of the two states the toggle shows, so the sound stays
        // muted even after a click.
        using var s = new Session("PPAUDIO_TOGGLE=2");
        Assert.Contains("MenuPanel/btnSound image: sound_off", s.Show("click btnSound"));
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void MenuPanels_OpenTheirPanelAndComeBack()
    {
        using var s = new Session();
        // Both btnPlay and btnLevels lead to the levels panel. For each pair, the main menu must
        // disappear and btnBack must bring it back.
        foreach (var (button, panel) in new[] { ("btnPlay", "CanvLevels/LevelsPanel"), ("btnLevels", "CanvLevels/LevelsPanel"),
            ("btnInfo", "CanvInfo/InfoPanel"), ("btnMoreApps", "CanvMoreApps/MoreAppsPanel"), ("btnSetting", "CanvSetting/SettingPanel") })
        {
            var screen = s.Show("click " + button);
            Assert.Contains(panel + "/btnBack button", screen);
            Assert.DoesNotContain("MainMenu/MenuPanel", screen);
            screen = s.Show("click btnBack");
            Assert.Contains("MainMenu/MenuPanel/btnPlay button", screen);
            Assert.DoesNotContain(panel, screen);
        }
    }

    [Fact]
    public void Links_OpenTheirAddressesAndExitQuits()
    {
        using var s = new Session();
        Assert.Contains("open URL: market://details?id=" + PPs.BNDLID, s.Play("click btnRateUs"));
        Assert.Contains("open URL: market://developer?id=Sample+Studio+Games", s.Play("click btnMoreApps", "click btnMoreGames"));
        Assert.Contains("open URL: https://samplestudio.example/privacy", s.Play("click btnBack", "click btnInfo", "click btnPrivacy"));
        s.Play("click btnBack", "click btnExit");
        // Engine.quit is set when the exit button is handled, so a real shutdown is not needed to
        // check it.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void WeaponChoice_ShowsOneWeaponAndLocksEachByItsRule()
    {
        using var s = new Session();
        // The screens come after 0, 1, 2 and 3 clicks of btnNxt. Assert.Single throws unless
        // exactly one line names a weapon image, so only one weapon is shown at a time.
        var screens = new[] { s.Show(), s.Show("click btnNxt"), s.Show("click btnNxt"), s.Show("click btnNxt") };
        var names = new[] { "pistol", "rifle1", "rifle2", "sniper" };
        for (int i = 0; i < 4; i++)
            Assert.Equal($"MainMenu/MenuPanel/WeaponSelection/Weapons/{names[i]} image: {names[i]}", Assert.Single(screens[i].Split('\n'), l => l.Contains("/Weapons/")));
        // The first and last weapons disable the arrow that would leave the list.
        Assert.Contains("btnPrev button (can't press)", screens[0]);
        Assert.Contains("btnNxt button (can't press)", screens[3]);
        Assert.DoesNotContain("btnUnloackWeapon", screens[0]);
        Assert.Contains("txtSelectionMsg text: Watch 2 more videos to unlock", screens[1]);
        Assert.Contains("txtSelectionMsg text: Watch 3 more videos to unlock", screens[2]);
        Assert.Contains("txtSelectionMsg text: Finish level 10 to unlock", screens[3]);
        Assert.Contains("btnUnloackWeapon button", screens[3]);
        // Starting while the locked sniper is displayed still gives the pistol in hand.
        var level = s.Show("click btnPlay", "click btnLevel1");
        Assert.Contains("LeftHand/pistol", level);
        Assert.DoesNotContain("LeftHand/sniper", level);
    }

    [Fact]
    public void RewardedVideo_CountsViewsForTheWeaponShownUntilItUnlocks()
    {
        using var s = new Session();
        // Rifle1 needs 2 views. One video leaves 1, and the count is kept across the restart, so
        // the second view unlocks it and removes the button.
        var screen = s.Show("click btnNxt", "click btnUnloackWeapon");
        Assert.Contains("ad: rewarded video shown", screen);
        Assert.Contains("txtSelectionMsg text: Watch 1 more videos to unlock", screen);
        s.Restart();
        screen = s.Show("click btnNxt", "click btnUnloackWeapon");
        Assert.DoesNotContain("btnUnloackWeapon", screen);
        Assert.Contains("LeftHand/rifle1", s.Show("click btnPlay", "click btnLevel1"));
    }

    [Fact]
    public void RewardedVideo_AFailedLoadShowsAToastThatHidesItself()
    {
        using var s = new Session();
        // Blanking the rewarded video id makes the load fail, which is the case where the toast
        // appears instead of a video.
        GameManager.gameManagerInstance.ANDR_ADMB_REWARDEDVID = "";
        Assert.Contains("WeaponSelection/ImgtoastMsg_VidNoAvailble image", s.Show("click btnNxt", "click btnUnloackWeapon"));
        // The toast hides itself within 3 seconds and appears again on the next failed attempt.
        Assert.DoesNotContain("ImgtoastMsg_VidNoAvailble", s.Show("wait 3"));
        var screen = s.Show("click btnUnloackWeapon");
        Assert.Contains("ImgtoastMsg_VidNoAvailble image", screen);
        Assert.Contains("Watch 1 more videos", screen);
    }

    [Fact]
    public void RewardedVideo_AfterTheMenuIsLoadedAgainOneVideoAddsOneView()
    {
        using var s = new Session();
        // Returning from a level reloads the main menu, and one video must still count once: 2
        // views needed, 1 left.
        s.Play(Level1.Concat(EmptyGun).Append("click btnmainmenu").ToArray());
        Assert.Contains("Watch 1 more videos", s.Show("click btnNxt", "click btnUnloackWeapon"));
    }

    [Fact]
    public void Language_ChosenIsKeptAndFollowedByTextsAndFlag()
    {
        using var s = new Session();
        // The short wait lets the settings panel finish opening before the flag image is read.
        Assert.Contains("imgFlag image: flag_en", s.Show("click btnSetting", "wait 0.3"));
        // Choosing French reloads the MainMenu scene, and the button texts and weapon messages
        // then come out in French.
        var screen = s.Show("click btnLanguage", "click btnFrench", "wait 0.3");
        Assert.Contains("scene MainMenu", screen);
        Assert.Contains("btnPlay/txtPlay text: Jouer", screen);
        Assert.Contains("Regardez 2 vidéos de plus pour débloquer", s.Show("click btnNxt"));
        s.Restart();
        Assert.Contains("imgFlag image: flag_fr", s.Show("click btnSetting", "wait 0.3"));
        // After the restart the saved language also reaches in-level text. The drag aims at the
        // passer-by, as in Fail_ShootingACivilian.
        Assert.Contains("Vous avez tué un innocent", s.Show(new[] { "click btnBack" }.Concat(Level1).Concat(new[] { "drag 1000 600 1233 600", "click btnShoot", "wait 3" }).ToArray()));
    }

    [Fact]
    public void Levels_OnlyUnlockedOnesStartAndProgressIsKept()
    {
        using var s = new Session();
        // The harness prints "can't read" when a command's button cannot be pressed, so the locked
        // level cannot be started.
        Assert.Contains("btnLevel2 button (can't press)", s.Show("click btnLevels"));
        Assert.Contains("can't read: click btnLevel2", s.Play("click btnLevel2"));
        s.Play("click btnBack");
        // Finishing level 1 unlocks only level 2, and that progress is kept after the restart.
        FinishLevel1(s);
        s.Restart();
        Assert.Contains("btnLevel3 button (can't press)", s.Show("click btnLevels"));
        var screen = s.Show("click btnLevel2");
        Assert.Contains("scene Level2", screen);
        Assert.Contains(Hud + "txtlevelno text: 2", screen);
    }

    [Fact]
    public void LevelStart_PlacesThePlayerAndShowsHudWeaponAndBriefing()
    {
        using var s = new Session();
        var screen = s.Show("click btnLevels", "click btnLevel1");
        Assert.Contains(Hud + "txtlevelno text: 1", screen);
        Assert.Contains(Hud + "txtscore text: Shoot : 2", screen);
        Assert.Contains(Hud + "btnShoot/txtBullets text: 3", screen);
        // The clock starts at 74 seconds, shown as minutes and seconds with a leading space.
        Assert.Contains(Hud + "txttimner text:  01 : 14", screen);
        Assert.Contains("GunAndHands/LeftHand/pistol", screen);
        Assert.Contains(Hud + "StartMsgPanel/TxtTitle text: Street cleaning", screen);
        Assert.Contains(Hud + "StartMsgPanel/TxtMsg text: Shoot the two armed men, spare the passer-by", screen);
        Assert.Contains(Hud + "StartMsgPanel/Image image: target1", screen);
        Assert.Equal(new Vector3(0, 1.6f, 0), GameObject.Find("Player(Clone)").transform.position);
        // The briefing runs at a tenth of normal speed; after it closes, the time scale is back to
        // 1.
        Assert.Equal(0.1f, Time.timeScale);
        Assert.DoesNotContain("StartMsgPanel", s.Show("wait 21"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Aim_DragTurnsWithinLimitsAndZoomShowsTheCrosshair()
    {
        using var s = new Session();
        s.Play(Level1);
        // This drag leaves the camera facing straight ahead. The two long drags after it stop with
        // the forward x at 1, which is the turning limit.
        s.Play("drag 100 100 400 500");
        Assert.Equal(0, Facing("Main Camera").x, 3);
        s.Play("drag 1000 600 1900 600", "drag 1000 600 1900 600");
        Assert.Equal(1, Facing("Main Camera").x, 2);
        Assert.DoesNotContain("CrossHearM", s.Show());
        // Zoom is gradual: after 2 seconds the field of view has reached 15 to 16, and only then
        // is the crosshair drawn.
        Assert.Contains("CrossHearM image: crosshair", s.Show("slide ZoomCameraSlider 15", "wait 2"));
        Assert.InRange(GameObject.Find("Main Camera").GetComponent<Camera>().fieldOfView, 15, 16);
    }

    [Fact]
    public void Shoot_KillsTheEnemyHitCountsItAndFinishesAtTheTarget()
    {
        using var s = new Session();
        s.Play(Level1);
        // The starting aim already covers Enemy1, so the first shot kills it, uses one bullet and
        // scores 1. The next shot hits nothing and leaves the score unchanged.
        var screen = s.Show("click btnShoot");
        Assert.Contains(Hud + "btnShoot/txtBullets text: 2", screen);
        Assert.Contains("Enemy1Holder/Enemy1 Enemydeadbody dead", screen);
        Assert.Equal(1, ScoreCollectin.score);
        s.Play("click btnShoot");
        Assert.Equal(1, ScoreCollectin.score);
        Assert.Contains("Enemy2Holder/Enemy2 Enemydeadbody dead", s.Show(AimAtEnemy2.Concat(new[] { "click btnShoot", "wait 1" }).ToArray()));
        Assert.Equal(2, ScoreCollectin.score);
        // With both enemies dead the level counts as finished and not as failed.
        Assert.True(GameResult.isLevelFinish);
        Assert.False(GameResult.isLevelFailed);
    }

    [Fact]
    public void Fail_ShootingACivilian()
    {
        using var s = new Session();
        Assert.Contains(Result + "LevelFailPan/txtGameFailReason text: You killed an innocent person",
            s.Show(Level1.Concat(new[] { "drag 1000 600 1233 600", "click btnShoot", "wait 3" }).ToArray()));
    }

    [Fact]
    public void Fail_TheLastBulletShortOfTheTarget()
    {
        using var s = new Session();
        Assert.Contains(Result + "LevelFailPan/txtGameFailReason text: No bullets left", s.Show(Level1.Concat(EmptyGun).ToArray()));
        // After the failure the shoot button no longer accepts clicks.
        Assert.Contains("can't read: click btnShoot", s.Play("click btnShoot"));
    }

    [Fact]
    public void Fail_TheTimeOutAfterTheWarningSound()
    {
        using var s = new Session();
        s.Play(Level1);
        var warning = GameObject.Find("TimeUpSound").GetComponent<AudioSource>();
        // The warning sound is still silent after 54 seconds, is playing 2 seconds later, and
        // stops once the time-out failure is shown.
        s.Play("wait 54");
        Assert.False(warning.isPlaying);
        s.Play("wait 2");
        Assert.True(warning.isPlaying);
        Assert.Contains(Result + "LevelFailPan/txtGameFailReason text: Time is over", s.Show("wait 21"));
        Assert.False(warning.isPlaying);
    }

    [Fact]
    public void Clock_ShowsWholeSecondsLeft()
    {
        using var s = new Session();
        s.Play(Level1);
        var timer = GameObject.Find("txttimner").GetComponent<Text>();
        var seen = new List<string>();
        // Each distinct clock text is recorded in 0.01-second steps until failure. The 75 texts
        // are 74 down to 0: seen[14] is 74−14=60 (01 : 00), seen[15] is 59 and seen[74] is 0.
        while (!GameResult.isLevelFailed)
        {
            s.Play("wait 0.01");
            if (!seen.Contains(timer.text)) seen.Add(timer.text);
        }
        Assert.Equal(75, seen.Count);
        Assert.Equal(new[] { " 01 : 14", " 01 : 00", " 00 : 59", " 00 : 00" }, new[] { seen[0], seen[14], seen[15], seen[74] });
    }

    [Fact]
    public void LastBullet_ThatFinishesTheLevelDoesNotFailIt()
    {
        using var s = new Session();
        // The third shot is the last bullet and kills Enemy2, so finishing must win over the "No
        // bullets left" failure.
        var screen = s.Show(Level1.Concat(new[] { "click btnShoot", "click btnShoot" }).Concat(AimAtEnemy2).Concat(new[] { "click btnShoot", "wait 7" }).ToArray());
        Assert.Contains(Result + "LevelFinishPan/txtgreeting", screen);
        Assert.DoesNotContain("LevelFailPan", screen);
        Assert.False(GameResult.isLevelFailed);
    }

    [Fact]
    public void LastTarget_KilledWhileAFailureWaitsFinishesTheLevelAlone()
    {
        using var s = new Session("PPMAX_LEVEL=3");
        // The last target shot within the wait that follows the health at zero, then the crowd shooter's victim.
        foreach (var (play, failing) in new[] {
            (Enter(2).Concat(new[] { "drag 1000 600 723 600", "click btnShoot", "drag 600 600 1021 600", "wait 3.4" }), "LifeLineSlider slider: 0/3"),
            (Enter(3).Append("wait 7"), "Civilian Enemydeadbody dead") })
        {
            // Each case starts from a fresh game with PPMAX_LEVEL=3: level 2 with health at zero,
            // and level 3 after the crowd shooter's kill.
            s.Restart();
            Assert.Contains(failing, s.Show(play.ToArray()));
            // Shooting the last target while that failure is still pending must show only the
            // finish panel.
            var screen = s.Show("click btnShoot", "wait 12");
            Assert.Contains(Result + "LevelFinishPan/txtgreeting", screen);
            Assert.DoesNotContain("LevelFailPan", screen);
        }
    }

    [Fact]
    public void EnemyFire_DropsHealthWithAGraceAndFailsAtZero()
    {
        // Health drops from 3 to 2 after 1 second and holds through the next second. It reaches 1
        // after another 1.5 seconds, and the level fails within 5 more.
        using var s = new Session("PPMAX_LEVEL=2");
        s.Play(Enter(2));
        Assert.Contains(Hud + "LifeLineSlider slider: 3/3", s.Show());
        Assert.Contains(Hud + "LifeLineSlider slider: 2/3", s.Show("wait 1"));
        Assert.Contains(Hud + "LifeLineSlider slider: 2/3", s.Show("wait 1"));
        Assert.Contains(Hud + "LifeLineSlider slider: 1/3", s.Show("wait 1.5"));
        Assert.False(GameResult.isLevelFailed);
        Assert.Contains(Result + "LevelFailPan/txtGameFailReason text: Your health is over", s.Show("wait 5"));
    }

    [Fact]
    public void Escape_AnEnemyReachingItsEscapePointFailsTheLevel()
    {
        using var s = new Session("PPMAX_LEVEL=2");
        // Shooting the Gunner leaves the Runner walking, and the level is not failed until the
        // Runner arrives at (-25, 0, 15).
        var screen = s.Show(Enter(2).Concat(new[] { "drag 1000 600 1144 600", "click btnShoot" }).ToArray());
        Assert.Contains("GunnerHolder/Gunner Enemydeadbody dead", screen);
        Assert.Contains("RunnerHolder/Runner Enemybody walk", screen);
        Assert.False(GameResult.isLevelFailed);
        screen = s.Show("wait 12");
        Assert.Contains("RunnerHolder/Runner Enemybody walk (-25.0, 0.0, 15.0)", screen);
        Assert.Contains("PasserHolder/Passer civilance walk (-35.0, 0.0, 15.0)", screen);
        Assert.Contains(Result + "LevelFailPan/txtGameFailReason text: The enemy escaped", screen);
    }

    [Fact]
    public void CrowdShooter_KillsAPersonSendsTheRestRunningAndFails()
    {
        using var s = new Session("PPMAX_LEVEL=3");
        s.Play(Enter(3));
        // After 7 seconds the gunman has killed one civilian, the other two run and so does he.
        // The fail panel follows within 8 more seconds.
        var screen = s.Show("wait 7");
        Assert.Contains("Crowd/Civilians/CivilianHolder(Clone)/Civilian Enemydeadbody dead", screen);
        Assert.Equal(2, screen.Split('\n').Count(l => l.Contains("Civilian civilance run")));
        Assert.Contains("Crowd/GunmanHolder/Gunman Enemybody run", screen);
        screen = s.Show("wait 8");
        Assert.Contains(Result + "LevelFailPan/txtGameFailReason text: The enemy killed an innocent person", screen);
        Assert.DoesNotContain("Enemydeadbody", screen);
    }

    [Fact]
    public void Scenery_CharactersArePlacedAndTurnTowardTheirTargets()
    {
        using var s = new Session("PPMAX_LEVEL=3");
        s.Play(Level1.Append("wait 1").ToArray());
        // Enemy2 faces a point offset (8, −20) on x and z, and 8²+20²=64+400=464, hence the
        // sqrt(464) divisor. The civilian's x is 12 over sqrt(244), where 244=12²+10².
        var toPlayer = Facing("Enemy2");
        Assert.Equal(8 / Math.Sqrt(464), toPlayer.x, 2);
        Assert.Equal(-20 / Math.Sqrt(464), toPlayer.z, 2);
        Assert.Equal(12 / Math.Sqrt(244), Facing("Civilian").x, 2);
        s.Restart();
        var screen = s.Show("click btnLevels", "click btnLevel3");
        // Level 3 places its three cloned civilians idle in a row at z 40.
        foreach (var x in new[] { "-4.0", "2.0", "6.0" })
            Assert.Contains($"Crowd/Civilians/CivilianHolder(Clone)/Civilian civilance idle ({x}, 0.0, 40.0)", screen);
    }

    [Fact]
    public void Result_FinishUnlocksTheNextLevelFreezesAndLeadsOn()
    {
        using var s = new Session();
        // From default prefs, finishing level 1 raises both the highest and the current level to
        // 2. Two seconds later the game is paused with a time scale of 0.
        var screen = FinishLevel1(s);
        Assert.Contains(Result + "LevelFinishPan/txtgreeting text: Play the next mission", screen);
        Assert.Contains(Result + "LevelFinishPan/btnnextLevel button", screen);
        Assert.DoesNotContain("LevelFinishPan/btnreplay", screen);
        Assert.Equal(2, PlayerPrefs.GetInt(PPs.PPMAX_LEVEL));
        Assert.Equal(2, PlayerPrefs.GetInt(PPs.PPCURR_LEVEL));
        s.Play("wait 2");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("open URL: https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=" + PPs.BNDLID, s.Play("click btnFBShare"));
        Assert.Contains("scene Level2", s.Show("click btnnextLevel"));
        // Replay and main menu are checked on a level 2 failure, reached by starting and waiting
        // 10 seconds.
        Assert.Contains("scene Level2", s.Show("click btnStart", "wait 10", "click btnreplay"));
        Assert.Contains("scene MainMenu", s.Show("click btnStart", "wait 10", "click btnmainmenu"));
    }

    [Fact]
    public void Result_BelowTheHighestLevelOnlyMovesToTheNext()
    {
        // Starting from PPMAX_LEVEL=3, finishing level 1 only moves the current level to 2; the
        // highest stays 3.
        using var s = new Session("PPMAX_LEVEL=3");
        FinishLevel1(s);
        Assert.Equal(3, GameLoader.MaxLevel);
        Assert.Equal(2, GameLoader.CurretnLevel);
    }

    [Fact]
    public void Result_TheLastLevelOffersReplayAndUnlocksNothing()
    {
        using var s = new Session("PPMAX_LEVEL=4");
        // In level 4 a single shot ends the level. Being the last level, it shows the coming-soon
        // greeting and replay but no next button.
        var screen = s.Show(Enter(4).Concat(new[] { "click btnShoot", "wait 7" }).ToArray());
        Assert.Contains(Result + "LevelFinishPan/txtgreeting text: New missions are coming soon", screen);
        Assert.DoesNotContain("btnnextLevel", screen);
        Assert.Equal((4, 4), (GameLoader.MaxLevel, GameLoader.CurretnLevel));
        Assert.Contains("scene Level4", s.Show("click btnreplay"));
    }

    [Fact]
    public void ResultScreens_ShowAnAdEveryOneToThreeAlternatingKinds()
    {
        using var s = new Session();
        s.Play("click btnLevels", "click btnLevel1");
        var ads = "";
        for (int i = 0; i < 6; i++)
        {
            var output = s.Play(new[] { "click btnStart" }.Concat(EmptyGun).Append("click btnreplay").ToArray());
            ads += output.Contains("ad: Unity video shown") ? "U" : output.Contains("ad: interstitial shown") ? "I" : "-";
        }
        // Given the fixed seed, no three rounds in a row go without an ad, at least two ads
        // appear, and the two kinds never repeat back to back.
        Assert.DoesNotContain("---", ads);
        var kinds = ads.Replace("-", "");
        Assert.True(kinds.Length >= 2);
        Assert.DoesNotContain("UU", kinds);
        Assert.DoesNotContain("II", kinds);
    }

    [Fact]
    public void PlayerKilled_FailsAtOnceWithTheBloodOverlay()
    {
        using var s = new Session("PPMAX_LEVEL=4");
        s.Play(Enter(4));
        // In level 4 the player is killed within a second: the blood overlay shows and the failed
        // flag is set at once, while the fail panel appears later.
        Assert.Contains("Main Camera/bloodPick image: blood", s.Show("wait 1"));
        Assert.True(GameResult.isLevelFailed);
        Assert.Contains(Result + "LevelFailPan/txtGameFailReason text: You were killed", s.Show("wait 2"));
    }

    [Fact]
    public void GameManager_OneLivesThroughEverySceneLoad()
    {
        using var s = new Session();
        var manager = GameManager.gameManagerInstance;
        s.Play(Level1.Concat(EmptyGun).Append("click btnmainmenu").ToArray());
        // Assert.True relies on Unity's bool conversion of an Object, which is false once it has
        // been destroyed, so the manager survived the scene loads.
        Assert.True(manager);
        Assert.Same(manager, GameManager.gameManagerInstance);
        // Only one live object named AdsMonetizeDND may exist after the main menu has been loaded
        // again.
        Assert.Single(Engine.Live(), o => o.name == "AdsMonetizeDND");
    }
}
