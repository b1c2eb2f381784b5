// The start: does the engine's part on the stand-in in stubs/. It builds the scenes that the scripts expect,
// runs the frame loop on typed commands and prints the screen as text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Reads one command per line from standard input until input ends or Application.Quit sets
    /// Engine.quit; the prefs file is read from the working directory.
    /// </summary>
    public static void Main()
    {
        Start("playerprefs.txt");
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
            Run(line);
    }

    /// <summary>
    /// Registers the scenes in build order, so MainMenu is index 0, Level1 to Level4 are indexes 1
    /// to 4 (PPs.TOTAL_LEVEL is 4) and LanguageSelection is 5; GameLoader.OnClickLevel(3) thus
    /// calls Application.LoadLevel(3) and lands on Level3. Reset runs first and empties the scene
    /// list, so a second Start does not append the scenes twice.
    /// </summary>
    public static void Start(string prefsPath)
    {
        Engine.Reset(prefsPath);
        Engine.scenes.Add(("MainMenu", MainMenu));
        for (int n = 1; n <= PPs.TOTAL_LEVEL; n++)
        {
            // A copy per pass: the for variable n is one variable shared by every lambda and ends
            // at 5, so capturing it would make every level scene build Level(5).
            int level = n;
            Engine.scenes.Add(("Level" + n, () => Level(level)));
        }
        Engine.scenes.Add(("LanguageSelection", LanguageSelection));
        // Only records the scene to load; the frames in Settle build and start it.
        Application.LoadLevel("MainMenu");
        Settle();
    }

    /// <summary>
    /// Commands are click NAME, drag X1 Y1 X2 Y2, slide NAME VALUE, wait SECONDS and show. An empty
    /// line, a missing word, a bad number or a button that cannot be found each end in one of the
    /// three caught exceptions and print can't read; any other exception still escapes.
    /// </summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "click":
                    // Looks only at live objects (active in the hierarchy, not destroyed) and
                    // takes the first interactable match, so a name used twice, such as btnreplay
                    // on both result subpanels, resolves to the one whose subpanel is showing.
                    var button = Engine.Live().Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b && b.name == words[1] && b.interactable);
                    if (!button) throw new InvalidOperationException();
                    button.onClick.Invoke();
                    Settle();
                    break;
                case "drag":
                    // Sends one touch per frame: a Began frame at the start point, 60 Moved
                    // frames, then an Ended frame at the end point, 62 frames in all. For drag 0 0
                    // 100 50, t = i / 10 puts the fifth Moved frame at (50, 25), and from i = 10
                    // to 60 the finger stays on (100, 50).
                    Touch(TouchPhase.Began, Number(words[1]), Number(words[2]));
                    // The finger moves for 10 frames, rests on the end point, then lifts.
                    for (float i = 1; i <= 60; i++)
                    {
                        float t = Math.Min(1, i / 10);
                        Touch(TouchPhase.Moved, Number(words[1]) + (Number(words[3]) - Number(words[1])) * t, Number(words[2]) + (Number(words[4]) - Number(words[2])) * t);
                    }
                    Touch(TouchPhase.Ended, Number(words[3]), Number(words[4]));
                    // Cleared without running a frame, so the next frame sees no finger.
                    Input.touches = new Touch[0];
                    break;
                case "slide":
                    // First throws InvalidOperationException when no live object of that name has
                    // a Slider; the frame afterwards lets scripts react to the new value.
                    Engine.Live().Where(o => o.name == words[1]).Select(o => o.GetComponent<Slider>()).First(s => s).value = Number(words[2]);
                    Engine.Frame();
                    break;
                case "wait":
                    // Seconds become frames at 60 per second, so wait 1.5 runs 90 frames; quit is
                    // rechecked on each pass and ends the wait early.
                    for (int i = 0; i < Number(words[1]) * 60 && !Engine.quit; i++)
                        Engine.Frame();
                    break;
                case "show":
                    Show();
                    break;
                default:
                    throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidOperationException)
        {
            Console.WriteLine("can't read: " + line);
        }
    }

    // A frame to load a scene, one to start it, one for the texts that wait a frame.
    static void Settle()
    {
        for (int i = 0; i < 3; i++)
            Engine.Frame();
    }

    /// <summary>
    /// Invariant culture makes 1.5 parse the same on every locale; a bad word throws
    /// FormatException, which Run catches.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Touch(TouchPhase phase, float x, float y)
    {
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
        Engine.Frame();
    }

    /// <summary>
    /// Lists live objects in creation order with one line per component kind found, so an object
    /// with both a Button and an Image prints two lines, and anything under an inactive panel
    /// prints nothing.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + Engine.activeScene);
        foreach (var o in Engine.Live())
        {
            string path = Path(o.transform);
            if (o.GetComponent<Text>() is Text text) Console.WriteLine($"{path} text: {text.text}");
            if (o.GetComponent<Image>() is Image image) Console.WriteLine($"{path} image: {image.sprite}");
            if (o.GetComponent<Slider>() is Slider slider) Console.WriteLine($"{path} slider: {slider.value:0.#}/{slider.maxValue:0.#}");
            if (o.GetComponent<Button>() is Button button) Console.WriteLine($"{path} button{(button.interactable ? "" : " (can't press)")}");
            // Characters print their tag, animator state and world position, which lets a run
            // follow kills, state changes and movement.
            if (o.GetComponent<Animator>() is Animator animator) Console.WriteLine($"{path} {o.tag} {animator.state} {o.transform.position}");
        }
    }

    /// <summary>
    /// Joins names from the root down, for example MainMenu/MenuPanel/btnPlay.
    /// </summary>
    static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

    /// <summary>
    /// Parents before SetActive. A new object is already active, so SetActive(true) changes
    /// nothing, and an object made inactive here is not woken until something activates it.
    /// </summary>
    static GameObject O(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        if (parent != null) o.transform.parent = parent.transform;
        o.SetActive(active);
        return o;
    }

    static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);
    static Sprite S(string name) => new Sprite { name = name };

    /// <summary>
    /// With a key, an AssignLang on the same object receives it.
    /// </summary>
    static Text Txt(string name, GameObject parent, string key = null)
    {
        var text = O(name, parent).AddComponent<Text>();
        if (key != null) text.gameObject.AddComponent<AssignLang>().key = key;
        return text;
    }

    /// <summary>
    /// With a null name the sprite prints as an empty image entry in Show.
    /// </summary>
    static Image Img(string name, GameObject parent, string sprite, bool active = true)
    {
        var image = O(name, parent, active).AddComponent<Image>();
        image.sprite = S(sprite);
        return image;
    }

    static Button Btn(string name, GameObject parent, Action click, bool active = true)
    {
        var button = O(name, parent, active).AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    // A menu canvas whose [0] is a panel with its own UIMainmenu, sound button and way back.
    static GameObject Panel(string canvas, string name, bool open)
    {
        // The panel hangs under its own canvas root and is active only when open; closed panels
        // also get a btnBack wired to the panel's own UIMainmenu, and the sound button carries an
        // Image as well as its Button.
        var panel = O(name, O(canvas), open);
        var menu = panel.AddComponent<UIMainmenu>();
        menu.sprtOnAudio = S("sound_on");
        menu.sprtOffAudio = S("sound_off");
        menu.strprivPoliURL = "https://samplestudio.example/privacy";
        Btn("btnSound", panel, menu.OnClickAudioToggle).gameObject.AddComponent<Image>();
        if (!open) Btn("btnBack", panel, menu.OnClickSettingButton_off);
        return panel;
    }

    static void MainMenu()
    {
        // The persistent holder: GameManager, AdsMonetizeManager and the first
        // DND_LanguageManager, which takes the static instance and loads the texts in its Awake.
        var dnd = O("AdsMonetizeDND");
        dnd.AddComponent<GameManager>();
        dnd.AddComponent<AdsMonetizeManager>();
        dnd.AddComponent<DND_LanguageManager>();

        var panel = Panel("MainMenu", "MenuPanel", true);
        var menu = panel.GetComponent<UIMainmenu>();
        // Each text is the first child of its button and gets its words through the keys play and
        // levels.
        Txt("txtPlay", Btn("btnPlay", panel, menu.OnClickPlay).gameObject, "play");
        Txt("txtLevels", Btn("btnLevels", panel, menu.OnClickLevels).gameObject, "levels");
        Btn("btnInfo", panel, menu.OnClickInfo);
        Btn("btnMoreApps", panel, menu.OnClickAchivements);
        Btn("btnSetting", panel, menu.OnClickSettingButton);
        Btn("btnRateUs", panel, menu.OnClickRateUs);
        Btn("btnExit", panel, menu.OnClickExit);

        // The four weapon images start inactive, in the order pistol, rifle1, rifle2, sniper,
        // under the object given to UIWeaponSelection as weaponParantObj; the unlock button and
        // the toast start hidden too.
        var picker = O("WeaponSelection", panel);
        var weapons = picker.AddComponent<UIWeaponSelection>();
        weapons.weaponParantObj = O("Weapons", picker);
        foreach (var name in new[] { "pistol", "rifle1", "rifle2", "sniper" })
            Img(name, weapons.weaponParantObj, name, false);
        weapons.btnreward = Btn("btnUnloackWeapon", picker, weapons.ShowRewardedAd_Admob, false);
        Img("ImgtoastMsg_VidNoAvailble", picker, "video_not_available", false).gameObject.AddComponent<ToastMsgOff>().giveMeLife_inSeconds = 2;
        weapons.btnPrev = Btn("btnPrev", picker, weapons.onClickPrev);
        weapons.btnNxt = Btn("btnNxt", picker, weapons.onClickNext);
        weapons.txtSelectionMsg = Txt("txtSelectionMsg", picker);
        weapons.vidViewForRifle1 = 2;
        weapons.vidViewForRifle2 = 3;
        weapons.keyForRevW1 = "watch";
        weapons.keyForRevW2 = "videos_to_unlock";
        weapons.keyForRevFinishLevel10 = "finish_level10";

        var levels = Panel("CanvLevels", "LevelsPanel", false);
        // GameLoader sits on the CanvLevels root, which stays active while its panel is closed, so
        // its Awake runs on the first frame. With player unset it takes the levels branch and
        // makes btnLevel i+1 pressable only while i < MaxLevel: with PPMAX_LEVEL saved as 2,
        // btnLevel1 and btnLevel2 can be pressed and btnLevel3 and btnLevel4 cannot.
        var loader = levels.transform.parent.gameObject.AddComponent<GameLoader>();
        loader.btnLevels = new Button[PPs.TOTAL_LEVEL];
        for (int n = 1; n <= PPs.TOTAL_LEVEL; n++)
        {
            // Its own copy per pass, for the same reason as in Start.
            int level = n;
            loader.btnLevels[n - 1] = Btn("btnLevel" + n, levels, () => loader.OnClickLevel(level));
        }
        var info = Panel("CanvInfo", "InfoPanel", false);
        Btn("btnPrivacy", info, info.GetComponent<UIMainmenu>().OnclcikPPbtn);
        var more = Panel("CanvMoreApps", "MoreAppsPanel", false);
        Btn("btnMoreGames", more, more.GetComponent<UIMainmenu>().OnClickMoreApps_Simple);
        var settings = Panel("CanvSetting", "SettingPanel", false);
        Txt("txtLanguage", Btn("btnLanguage", settings, settings.GetComponent<UIMainmenu>().OnClickChooseLanguage).gameObject, "language");
        Img("imgFlag", settings, null).gameObject.AddComponent<AssignLangImage>().imgs = new[] { S("flag_en"), S("flag_fr") };
    }

    static void LanguageSelection()
    {
        // This manager becomes the instance only if the first one is null or destroyed, since
        // Awake checks the static instance; OnClickLanguage saves the index, reloads the texts of
        // whichever manager is the instance and returns to MainMenu.
        var languages = O("LanguageSelection").AddComponent<DND_LanguageManager>();
        Btn("btnEnglish", languages.gameObject, () => languages.OnClickLanguage(0));
        Btn("btnFrench", languages.gameObject, () => languages.OnClickLanguage(1));
    }

    static void Level(int n)
    {
        // LevelSetup on Scripts holds the level's time, target count, bullets and, on level 2, the
        // player's life; the tuple assignments below fill it in for each level.
        var setup = O("Scripts").AddComponent<LevelSetup>();
        setup.LevelKillerImage = S("target" + n);
        O("PlayerTransform").transform.position = V(0, 1.6f, 0);
        // player, canvasInput and canvasLevelResult are prefabs outside the scene. GameLoader's
        // Awake copies each under SharedObj, and PlayerTendency looks the input canvas up by its
        // copied name, CanvasInput(Clone).
        var loader = O("SharedObj").AddComponent<GameLoader>();
        loader.player = Player();
        loader.canvasInput = InputCanvas();
        loader.canvasLevelResult = ResultCanvas();
        var nav = O("NavMeshObject");
        // Level 1: two front-facing enemies and a civilian facing a Shop point at (20, 0, 30).
        if (n == 1)
        {
            (setup.LevelFinishTimeSec, setup.TotalTargetToKill, setup.TotalGivenBullet) = (75, 2, 3);
            Person("Enemy1", "Enemybody", V(0, 0, 20), null).GetComponent<HumanCharacterBehaviour>().isFrontFaceLook = true;
            Person("Enemy2", "Enemybody", V(-8, 0, 20), null).GetComponent<HumanCharacterBehaviour>().isFrontFaceLook = true;
            var civilian = Person("Civilian", "civilance", V(8, 0, 20), null).GetComponent<HumanCharacterBehaviour>();
            civilian.isElseFaceLook = true;
            civilian.else_target = O("Shop").transform;
            civilian.else_target.position = V(20, 0, 30);
        }
        else if (n == 2)
        {
            (setup.LevelFinishTimeSec, setup.TotalTargetToKill, setup.TotalGivenBullet, setup.PlayerLife) = (60, 2, 4, 3);
            // The gunner's EnemyShoot sits on a gun 12 parents below the body, and the gunner
            // starts in the Idle Firing state.
            var shoot = Gun(Person("Gunner", "Enemybody", V(6, 0, 25), null, "Idle Firing"), 12).AddComponent<EnemyShoot>();
            shoot.AreaPlayerPTraApprox = 0.3f;
            shoot.PlayerHurtSound = new AudioClip { name = "hurt" };
            // The runner heads for Runner_target at (-25, 0, 15), which is also the centre of the
            // escape trigger.
            Walker(Person("Runner", "Enemybody", V(-5, 0, 15), null, "walk"), nav, V(-25, 0, 15), 2);
            // A passer-by walks through the runner's escape point before him.
            Walker(Person("Passer", "civilance", V(-15, 0, 15), null, "walk"), nav, V(-35, 0, 15), 2);
            var escape = O("Runner_escape");
            escape.transform.position = V(-25, 0, 15);
            // A trigger sphere of radius 1 at body height: a person's sphere (radius 0.5, also 1.6
            // up) enters it once the two centres are under 1.5 apart, and Engine.Triggers then
            // sends OnTriggerEnter to both objects.
            var trigger = escape.AddComponent<SphereCollider>();
            (trigger.center, trigger.radius, trigger.isTrigger) = (V(0, 1.6f, 0), 1, true);
            escape.AddComponent<CharacterRunTarger>();
        }
        else if (n == 3)
        {
            (setup.LevelFinishTimeSec, setup.TotalTargetToKill, setup.TotalGivenBullet) = (60, 1, 3);
            // Level 3: the crowd root carries EnableAfterSomtime and starts active, while its
            // Civilians group and the gunman's holder start inactive.
            var crowd = O("Crowd");
            crowd.AddComponent<EnableAfterSomtime>();
            var civilians = O("Civilians", crowd, false);
            // The civilian is built at the root and given its walker and target, then its holder
            // becomes a prefab. Civilian_target stays in the scene under NavMeshObject, and
            // AddCharacters gets that one prefab three times.
            var civilian = Person("Civilian", "civilance", V(0, 0, 0), null);
            Walker(civilian, nav, V(-2, 0, 70), 2);
            civilians.AddComponent<AddCharacters>().charc = Enumerable.Repeat(Engine.Asset(civilian.transform.parent.gameObject), 3).ToArray();
            // Three markers at x = -4, 2 and 6, 40 units ahead, inside the inactive Civilians
            // group.
            foreach (var x in new[] { -4f, 2f, 6f })
                O("Marker", civilians).transform.position = V(x, 0, 40);
            // Runs from z 10 to z 80 inside the crowd, with its holder switched off until
            // something turns it on.
            Gunman(crowd, nav, V(0, 0, 10), V(0, 0, 80)).transform.parent.gameObject.SetActive(false);
        }
        else
        {
            (setup.LevelFinishTimeSec, setup.TotalTargetToKill, setup.TotalGivenBullet) = (60, 1, 3);
            // Level 4, and any other n: a single gunman, active from the start, running from z 50
            // toward z 5.
            Gunman(null, nav, V(0, 0, 50), V(0, 0, 5));
        }
    }

    // A running enemy that fires along its way (EnemyShootingCrowd).
    static GameObject Gunman(GameObject parent, GameObject nav, Vector3 from, Vector3 to)
    {
        // Speed 3, and a gun 13 parents deep whose BeamEnd lies 10 units ahead along the gun; the
        // blood effects are prefabs outside the scene.
        var gunman = Person("Gunman", "Enemybody", from, parent, "run");
        Walker(gunman, nav, to, 3);
        var gun = Gun(gunman, 13);
        O("BeamEnd", gun).transform.localPosition = V(0, 0, 10);
        var shooting = gun.AddComponent<EnemyShootingCrowd>();
        shooting.crowdHurtSound = new AudioClip { name = "scream" };
        shooting.bloodHitPrtcl = Engine.Asset(O("BloodHit"));
        shooting.bloodSpry = Engine.Asset(O("BloodSpray"));
        return gunman;
    }

    // A character in its own holder: body collider, animator with a dead state, and facing behaviour.
    static GameObject Person(string name, string tag, Vector3 position, GameObject parent, string state = "idle")
    {
        // The holder carries the position, and the person is its child at local zero with the tag,
        // collider and scripts. PlayerTendency disables the person's parent, this holder, three
        // seconds after a kill, which hides the whole character.
        var holder = O(name + "Holder", parent);
        holder.transform.position = position;
        var person = O(name, holder, true, tag);
        // A sphere of the default radius 0.5, 1.6 above the feet; the player's shots and the
        // escape trigger test against it.
        person.AddComponent<SphereCollider>().center = V(0, 1.6f, 0);
        var animator = person.AddComponent<Animator>();
        animator.state = state;
        // Setting isDead true moves the animator to dead, and the controller has no way back.
        animator.controller["isDead"] = "dead";
        person.AddComponent<HumanCharacterBehaviour>();
        return person;
    }

    static void Walker(GameObject person, GameObject nav, Vector3 target, float speed)
    {
        person.AddComponent<NavMeshAgent>();
        var walk = person.AddComponent<enemyNavMesh>();
        // All four speeds get the same value.
        walk.WalkSpeedMin = walk.WalkSpeedMax = walk.RunSpeedMin = walk.RunSpeedMax = speed;
        // The target is named after the person, for example Runner_target, and kept under
        // NavMeshObject.
        O(person.name + "_target", nav).transform.position = target;
    }

    // A gun held `depth` parents below the character's animator, as deep as a rig's hand.
    static GameObject Gun(GameObject person, int depth)
    {
        var bone = person;
        // depth 12 makes bone1 to bone11, so the person is the gun's 12th parent; the gun then
        // sits at local (0, 1.6, 0.2) from the last bone.
        for (int i = 1; i < depth; i++) bone = O("bone" + i, bone);
        var gun = O("Gun", bone);
        gun.transform.localPosition = V(0, 1.6f, 0.2f);
        gun.AddComponent<LineRenderer>();
        gun.AddComponent<AudioSource>();
        return gun;
    }

    static GameObject Player()
    {
        var player = O("Player");
        // The camera has its own SphereCollider. Physics.Raycast skips a sphere that contains the
        // ray's start, so the player's shots pass through it.
        var cam = O("Main Camera", player, true, "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<SphereCollider>();
        var zoom = cam.AddComponent<camera_zoom>();
        cam.AddComponent<Touch_ScreenMove>();
        var hands = O("GunAndHands", cam);
        // GameResult, PlayerTendency and the shot AudioSource share GunAndHands; PlayerTendency
        // finds them with GetComponent and uses its parent, the camera, as the start and direction
        // of each shot.
        var result = hands.AddComponent<GameResult>();
        hands.AddComponent<PlayerTendency>();
        hands.AddComponent<AudioSource>();
        result.timeupsound = O("TimeUpSound", hands).AddComponent<AudioSource>();
        result.key_innocent_killed = "innocent_killed";
        result.key_plr_healthOver = "health_over";
        result.key_enemy_ebsco = "enemy_escaped";
        result.key_bulletfinish = "bullets_over";
        result.key_playerkilled = "player_killed";
        result.key_enemykilledInnocent = "enemy_killed_innocent";
        result.key_timeFinished = "time_over";
        // ZoomIn moves the hands' animator to zoomed, and ZoomOut moves it back to idle.
        zoom.anim = hands.AddComponent<Animator>();
        zoom.anim.controller["ZoomIn"] = "zoomed";
        zoom.anim.controller["ZoomOut"] = "idle";
        var guns = O("LeftHand", hands, true, "LeftHandGuns");
        // Four weapons under LeftHand, all inactive, in the same order as the menu's weapon
        // images.
        foreach (var name in new[] { "pistol", "rifle1", "rifle2", "sniper" })
            O(name, guns, false).AddComponent<Animator>().state = "idle";
        O("playerPTraApprox", cam);
        Img("bloodPick", cam, "blood", false);
        return Engine.Asset(player);
    }

    static GameObject InputCanvas()
    {
        var canvas = O("CanvasInput");
        // PlayerTendency reaches the bullet text as CanvasInput(Clone), child 0, btnShoot, child
        // 0, so InputPanel must stay the canvas's first child and txtBullets btnShoot's first
        // child.
        var panel = O("InputPanel", canvas);
        O("LifeLineSlider", panel, false).AddComponent<Slider>();
        var zoom = O("ZoomCameraSlider", panel).AddComponent<Slider>();
        // The zoom slider starts full, at 60.
        zoom.value = zoom.maxValue = 60;
        Img("CrossHearM", panel, "crosshair", false);
        Txt("txttimner", panel);
        Txt("txtlevelno", panel);
        Txt("txtscore", panel);
        var shoot = O("btnShoot", panel);
        shoot.AddComponent<Button>();
        shoot.AddComponent<ShootButtonClick>();
        Txt("txtBullets", shoot);
        var briefing = O("StartMsgPanel", panel);
        var start = briefing.AddComponent<StartMsgPanel>();
        Txt("TxtMsg", briefing);
        Txt("TxtTitle", briefing);
        Img("Image", briefing, null);
        Btn("btnStart", briefing, start.onClickStartGame);
        return Engine.Asset(canvas);
    }

    static GameObject ResultCanvas()
    {
        var canvas = O("CanvasLevelResult");
        // The result panel and both subpanels start hidden; button names repeat across the
        // subpanels, and the finish panel's replay and next buttons also start hidden.
        var panel = O("ResultPanel", canvas, false);
        var result = panel.AddComponent<UIGameResult>();
        result.levelcomplete = "level_complete";
        result.keywaiForNewupdt = "wait_update";
        result.keyplaynextmission = "play_next";
        result.keymissionfailed = "mission_failed";
        var fail = O("LevelFailPan", panel, false);
        Txt("txtGameFailReason", fail);
        Btn("btnreplay", fail, result.OnClickReplayBtn);
        Btn("btnmainmenu", fail, result.OnClickMainMenu);
        var finish = O("LevelFinishPan", panel, false);
        Txt("txtgreeting", finish);
        Btn("btnreplay", finish, result.OnClickReplayBtn, false);
        Btn("btnnextLevel", finish, result.OnClickNextLvl, false);
        Btn("btnmainmenu", finish, result.OnClickMainMenu);
        Btn("btnFBShare", finish, result.OnClickFBShare);
        return Engine.Asset(canvas);
    }
}
