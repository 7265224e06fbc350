/*
 * Builds every scene of the game in code. Setup registers one builder method per scene name in
 * Engine.scenes, and Engine.Load runs the chosen builder while its building flag is set, then
 * calls Awake on what it made. The builders share a few helpers: Obj makes a named object at a
 * local position, optionally under a parent and inactive, and Add, Hidden, Text and Clip build on
 * it for a component, an inactive holder, a committed text mesh and a clip that has only a length.
 * Each builder then fills the public fields the game's scripts read, often handing one object to
 * several scripts, and each of the five adds a loading screen.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the Unity editor's part: each scene the game loads, built in code with the inspector values
/// its scripts need and blank placeholder art (sprites and clips that hold only an id or a length).
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Sets the phone's screen and platform, ties PlayerPrefs to the store file (none keeps it in
    /// memory), points the leaderboard URLs at the given server root and registers the scenes.
    /// </summary>
    public static void Setup(string store, string scoreoid)
    {
        // The size matches the Swidth and Sheight given to Username in MainMenu.
        Screen.width = 800;
        Screen.height = 480;
        Application.platform = RuntimePlatform.Android;
        // The file, if it exists, is read now, so saved values are in place before any menu script
        // wakes.
        PlayerPrefs.Open(store);
        // scoreoid ends in a slash, so these give root + "v1/createPlayer"; the local server
        // answers any path that ends in /createPlayer or /getPlayer.
        server.urlCreatePlayer = scoreoid + "v1/createPlayer";
        server.urlGetPlayer = scoreoid + "v1/getPlayer";
        // Engine.Load looks builders up by these exact names, so loading a name with no entry
        // throws.
        Engine.scenes["mainMenufinal"] = MainMenu;
        Engine.scenes["main"] = Race;
        Engine.scenes["paint"] = Paint;
        Engine.scenes["leaderBoard"] = LeaderBoard;
        Engine.scenes["result"] = Result;
    }

    /// <summary>
    /// The constructor adds the object to Engine.objects. Setting the parent first makes the
    /// position local to it, or world when there is none. An inactive object keeps itself and its
    /// children out of Start and Update.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name) { active = active };
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>
    /// Each call makes a fresh object, so a second component goes through AddComponent on that
    /// object, as AddLoadingScreen and the music do.
    /// </summary>
    static T Add<T>(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true) where T : Component =>
        Obj(name, x, y, parent, active).AddComponent<T>();

    /// <summary>
    /// An inactive holder at the origin, under parent if one is given.
    /// </summary>
    static Transform Hidden(string name, GameObject parent = null) => Obj(name, parent: parent, active: false).transform;

    static tk2dTextMesh Text(string name, GameObject parent, string text = "")
    {
        var mesh = Add<tk2dTextMesh>(name, parent: parent);
        mesh.text = text;
        mesh.Commit();
        return mesh;
    }

    /// <summary>
    /// The length is what lets AudioSource.isPlaying end a non-looping play.
    /// </summary>
    static AudioClip Clip(float length) => new AudioClip { length = length };

    static void AddLoadingScreen()
    {
        var screen = Add<LoadingScreen>("LoadingScreen");
        screen.bg = Obj("bg", parent: screen.gameObject);
        // The Loading indicator shares the LoadingScreen's object and moves left at 2 units a
        // second once StartLoading is called.
        screen.gameObject.AddComponent<Loading>().speed = 2;
    }

    static void MainMenu()
    {
        // LoadingData first, so its defaults exist before the other scripts start.
        var data = Add<LoadingData>("LoadingData");
        data.intailTotalMoney = 5000;
        data.PlayerLevel = 1;
        AddLoadingScreen();
        // The buttons start where their resetbtn puts them, off screen to the right.
        var racing = Add<RacingButton>("RacingButton", 3.025774f, 1.417452f);
        var garage = Add<Garagebutton>("Garagebutton", 3.952295f, 0.9980676f);
        var settings = Add<Settingbutton>("Settingbutton", 4.938576f, 0.5581787f);
        var about = Add<AboutButton>("AboutButton", 6.1f, -0.25f);
        var facebook = Add<FacebookButton>("FacebookButton", 5.697577f, 0.1625926f);
        var register = Add<registerbtnMovement>("registerbtnMovement", 4.667203f, 0.3756581f);
        racing.speed = garage.speed = settings.speed = about.speed = facebook.speed = register.speed = 2;
        var rick = Add<RickshawSprite>("RickshawSprite", -5, -1);
        rick.speed = 2;

        var panel = Add<profile>("profile", 0, 3.438278f);
        panel.speed = 5;
        // Index 1 is the register button: backbuttonpressed shows it only to a player who skipped.
        panel.buttons = new[] { racing.transform, register.transform, garage.transform, settings.transform, about.transform };
        panel.Rick = rick.transform;
        panel.RankCash = Obj("RankCash").transform;
        panel.raceWon = Text("raceWon", panel.gameObject);
        panel.upgrades = Text("upgrades", panel.gameObject);
        panel.Pshift = Text("Pshift", panel.gameObject);
        panel.Tcash = Text("Tcash", panel.gameObject);
        panel.Ptiltle = Text("Ptiltle", panel.gameObject);
        panel.experience = Text("experience", panel.gameObject);
        panel.experienceReq = Text("experienceReq", panel.gameObject);
        panel.Rank = Text("Rank", panel.gameObject);

        var user = Add<Username>("Username");
        user.Swidth = 800;
        user.Sheight = 480;
        // The window starts inactive, and its children with it, so its texts and buttons neither
        // Start nor Update until it is shown.
        var window = Obj("userNameWin", active: false);
        user.userNameWin = window.transform;
        user.userNameText = Text("userNameText", window, "Enter Username for Profile");
        // statusobj is inactive itself and also sits under the inactive window, so it stays hidden
        // even after the window is shown.
        user.statusobj = Hidden("statusobj", window);
        user.statusText = Text("statusText", user.statusobj.gameObject);
        user.enterBtn = Obj("enterBtn", parent: window).transform;
        user.skipBtn = Obj("skipBtn", parent: window).transform;
        // This is the same object as panel.buttons[1], so profile and Username act on one register
        // button.
        user.registerBtn = register.transform;
        user.audioClip = Clip(0.2f);

        var exit = Add<Exit>("Exit");
        var popup = Obj("ExitPopup", active: false);
        exit.ExitPopup = popup.transform;
        exit.Promotionwindow = Obj("Promotionwindow");
        exit.audioClip = Clip(0.2f);
        // ExitBtns sits under the popup, so it only updates while the popup is active. It holds
        // the same popup and Promotionwindow as Exit.
        var exitBtns = Add<ExitBtns>("ExitBtns", parent: popup);
        exitBtns.ExitPopup = popup.transform;
        exitBtns.Promotionwindow = exit.Promotionwindow.transform;

        var sample = Add<MoveSample>("MoveSample", 5);
        sample.btn1 = Obj("btn1", -1, 3);
        sample.btn2 = Obj("btn2", 0, 3);
        sample.btn3 = Obj("btn3", 1, 3);
        sample.btn4 = Obj("btn4", 2, 3);
        sample.btn5 = Obj("btn5", 3, 3);
        var lighting = Add<Lighting>("Lighting");
        lighting.light1 = Obj("light1").transform;
        lighting.light2 = Obj("light2").transform;
        // The camera and the cam fitter share one object, with a 16 by 9 aspect.
        var fit = Add<Camera>("cam").gameObject.AddComponent<cam>();
        fit.w = 16;
        fit.h = 9;
        // Because the clip loops, isPlaying stays true from the first Play until RickshawSound
        // stops it while StopMusic is set. The first Update after StopMusic clears plays it again.
        var music = Add<AudioSource>("RickshawSound");
        music.clip = Clip(30);
        music.loop = true;
        music.gameObject.AddComponent<RickshawSound>();
        Add<numbertest>("numbertest");
        Add<DataGprs>("DataGprs");
    }

    static void Race()
    {
        // The AudioSource goes first on the car's object, where Movement's audio property finds
        // it.
        var car = Add<AudioSource>("car").gameObject;
        var m = car.AddComponent<Movement>();
        m.GearSpeed = new float[] { 0, 40, 40, 40, 40, 40 };
        m.acc = 5;
        m.blue = Hidden("blue");
        m.green = Hidden("green");
        m.red = Hidden("red");
        m.blueInd = Hidden("blueInd");
        m.greenInd = Hidden("greenInd");
        m.redInd = Hidden("redInd");
        // There are as many gear objects as GearSpeed has entries, and only gear0 starts active.
        m.gearArray = Enumerable.Range(0, 6).Select(i => Obj("gear" + i, active: i == 0).transform).ToArray();
        m.waitingForComp = Hidden("waitingForComp");
        m.nosBtn = Obj("nosBtn").transform;
        m.Turbo = Obj("Turbo").transform;
        m.sprite = Add<tk2dSprite>("nosSprite");
        m.displaySpeed = Text("speedText", null);
        m.timeText = Text("timeText", null);
        m.manAni = Obj("manAni").transform;
        m.playBtn = Hidden("playBtn");
        // playBtn is hidden, but Engine.Load wakes every behaviour, so Signals.Awake still resets
        // isready. A tap on it is refused until it is shown.
        m.playBtn.gameObject.AddComponent<Signals>();
        m.smokeEffect = Add<ParticleEmitter>("smoke").gameObject;
        // 1 the start call, 2 and 3 the idle and engine loops, 4 the brake, 5 the gear shift, 6 the stopped idle.
        m.clip = new[] { 0, 1, 1, 1, 1, 0.3f, 1 }.Select(Clip).ToArray();
        m.waitingtime = 1;
        m.volRate = 1;
        m.nosPeriod = 2;
        m.nosFac = 1;
        m.nosSpeedAcc = 5;
        m.engFac = m.turboFac = m.wheelfac = m.intakefac = 0.5f;

        // The rival sits one unit below the player's car.
        var rival = Add<Computer>("rival", 0, -1);
        rival.GearSpeed = new float[] { 0, 40, 40, 40, 40 };
        rival.acc = 5;
        rival.decisionPercentage = 50;
        rival.engFac = rival.turboFac = rival.wheelfac = 0.5f;

        var indicator = Add<GearIndi>("GearIndi");
        indicator.speed = 2;
        // The order is shiftState's members after Nill, all four at the same height.
        indicator.gearStatus = new[] { "perfectIndi", "goodIndi", "badIndi", "earlyIndi" }.Select(n => Obj(n, 0, 2.52f).transform).ToArray();
        var marker = Add<Location>("Location");
        marker.target = car.transform;
        marker.target2 = Obj("trackStart", -1.73f, 2).transform;
        var puff = Add<TimedObjectDestructor>("smokePuff");
        puff.timeOut = 2;
        puff.detachChildren = true;
        // The ember child gives the puff a child for detachChildren to act on.
        Obj("ember", parent: puff.gameObject);
        AddLoadingScreen();
    }

    static void Paint()
    {
        // The three layers are made once, inactive, and every paint choice below gets the same
        // three.
        var layers = new[] { "backBorderSprite", "backSprite", "strip" }.Select(n => Add<tk2dSprite>(n, active: false)).ToArray();
        for (int id = 0; id < 6; id++)
        {
            // The choices sit one unit apart along x, and each one's pic sprite id equals its
            // index, 0 to 5.
            var choice = Add<Back>("paint" + id, id);
            choice.backBorderSprite = layers[0];
            choice.backSprite = layers[1];
            choice.strip = layers[2];
            choice.audioClip = Clip(0.2f);
            Add<tk2dSprite>("pic", parent: choice.gameObject).spriteId = id;
        }
        Add<GarageBackButton>("GarageBackButton");
        AddLoadingScreen();
    }

    static void LeaderBoard()
    {
        Add<LeaderBoardBackBtn>("LeaderBoardBackBtn");
        AddLoadingScreen();
    }

    static void Result()
    {
        Add<ResultBtns>("ResultBtns");
        // RestButtons starts at x 600 and moves at 300.
        Add<RestButtons>("RestButtons", 600).speed = 300;
        Add<SettingBtnfunc>("SettingBtnfunc");
        Add<ExitPopResult>("ExitPopResult").audioclip = Clip(0.2f);
        AddLoadingScreen();
    }
}
