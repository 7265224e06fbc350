/*
 * Checks the main menu and result screens end to end: scenes are started through Game, the engine
 * is stepped a frame at a time with Engine.Frame or for a span of seconds with Engine.Run, and
 * buttons are pressed by sending their messages with Game.Tap. Each test reads the outcome back
 * from scene objects, static flags such as LoadingData.done, and PlayerPrefs. Game.Start gives a
 * fresh store unless a file is named, so tests that need a store to outlive a launch or to be read
 * from disk pass a temp file. Registration tests use the shared Game.Scoreoid server, or their own
 * when counts must start from zero.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstLaunchWritesTheDefaultsAndASecondLaunchKeepsThem()
    {
        // A named temp file lets both launches share one store, and the stale line written into it
        // checks that a first launch drops keys it did not write.
        var store = Path.GetTempFileName();
        File.WriteAllText(store, "stale\t1\n");
        Game.Start("mainMenufinal", store);
        Engine.Frame();
        // One frame is enough for LoadingData to finish and for the store to hold only the
        // first-launch values checked below.
        Assert.True(LoadingData.done);
        Assert.False(PlayerPrefs.HasKey("stale"));
        Assert.Equal(1, PlayerPrefs.GetInt("EngineLevel"));
        Assert.Equal(3000, PlayerPrefs.GetInt("TurboRs"));
        Assert.Equal(5000, PlayerPrefs.GetInt("NosRs"));
        Assert.Equal(5000, PlayerPrefs.GetInt("totalMoney"));
        // The relaunch on the same file shows EngineLevel kept at 3 while skipUser reads 0 again.
        PlayerPrefs.SetInt("EngineLevel", 3);
        PlayerPrefs.SetInt("skipUser", 1);
        Application.Quit();

        Game.Start("mainMenufinal", store);
        Engine.Frame();
        Assert.Equal(3, PlayerPrefs.GetInt("EngineLevel"));
        Assert.Equal(0, PlayerPrefs.GetInt("skipUser"));
    }

    [Fact]
    public void MenuButtonsSlideInOnlyAfterDoneAndTakeClicksOnlyAtTheirStop()
    {
        Game.Start("mainMenufinal");
        // With LoadingData switched off and done cleared the buttons are held back, so after a
        // full second RacingButton still sits at its start x, the same x that resetbtn returns it
        // to below.
        Game.Find("LoadingData").active = false;
        LoadingData.done = false;
        Engine.Run(1);
        var racing = Game.Find("RacingButton").transform;
        Assert.Equal(3.025774f, racing.position.x);

        Game.Find("LoadingData").active = true;
        Engine.Run(0.5f);
        // Half a second after LoadingData is back the button is mid-slide, between its start and
        // its stop, and a tap there leaves the menu scene in place.
        Assert.InRange(racing.position.x, 1.2f, 3f);
        Game.Tap("RacingButton");
        Engine.Run(0.1f);
        Assert.Equal("mainMenufinal", Engine.scene);

        // A further second brings it to its stop at 1.134838, where resetbtn hides it and puts it
        // back at the start x.
        Engine.Run(1);
        Assert.Equal(1.134838f, racing.position.x);
        Game.Tap("RacingButton", "resetbtn");
        Assert.False(racing.active);
        Assert.Equal(3.025774f, racing.position.x);
    }

    [Fact]
    public void TheSceneryMovesOnTheMenuAndResultScreens()
    {
        Game.Start("mainMenufinal");
        var light1 = Game.Find("light1");
        // light1 changes state between the twelfth and thirteenth second and at that point shows
        // the opposite of light2.
        Engine.Run(12);
        var lit = light1.active;
        Engine.Run(1);
        Assert.NotEqual(lit, light1.active);
        Assert.NotEqual(light1.active, Game.Find("light2").active);
        // The rickshaw sprite is checked against the static RickshawSprite.pos with 0.05 of slack,
        // while MoveSample and btn1 to btn4 are expected at fixed positions.
        Assert.InRange(Game.Find("RickshawSprite").transform.localPosition.x, RickshawSprite.pos, RickshawSprite.pos + 0.05f);
        Assert.Equal(0, Game.Find("MoveSample").transform.position.x);
        Assert.All(new[] { "btn1", "btn2", "btn3" }, b => Assert.Equal(0, Game.Find(b).transform.position.y));
        Assert.Equal(3, Game.Find("btn4").transform.position.y);

        // Two seconds into the result screen RestButtons is expected between 371.4 and 377.4186 on
        // local x.
        Game.Start("result");
        Engine.Run(2);
        Assert.InRange(Game.Find("RestButtons").transform.localPosition.x, 371.4f, 377.4186f);
    }

    [Fact]
    public void ButtonsOpenTheirScenesBehindTheLoadingScreen()
    {
        var store = Path.GetTempFileName();
        // Go taps a button and checks a two-frame hand-off: on the first frame the loading
        // background bg is up, LoadingScreen.play is false and the old scene still runs; the
        // second frame lands in the target scene, and three seconds let it settle before the next
        // tap.
        void Go(string button, string message, string scene)
        {
            Game.Tap(button, message);
            Engine.Frame();
            Assert.True(Game.Find("bg").active);
            Assert.False(LoadingScreen.play);
            Assert.NotEqual(scene, Engine.scene);
            Engine.Frame();
            Assert.Equal(scene, Engine.scene);
            Engine.Run(3);
        }
        Game.Start("mainMenufinal", store);
        Engine.Run(3);
        Go("Garagebutton", "OnClick", "paint");
        Go("GarageBackButton", "backToMenu", "mainMenufinal");
        // Leaving the garage writes firstTimePlay into the named store file, read back from disk.
        Assert.Contains("firstTimePlay", File.ReadAllText(store));
        Go("Settingbutton", "OnClick", "leaderBoard");
        Go("LeaderBoardBackBtn", "OnClick", "mainMenufinal");
        Go("RacingButton", "OnClick", "main");
        // Each result-screen button gets its own freshly started result scene, since every Go
        // leaves the result screen.
        foreach (var (button, message, scene) in new[] { ("ResultBtns", "restartGame", "main"), ("ResultBtns", "mainMenu", "mainMenufinal"), ("SettingBtnfunc", "OnClick", "leaderBoard") })
        {
            Game.Start("result");
            Engine.Frame();
            Go(button, message, scene);
        }

        Game.Start("mainMenufinal");
        Engine.Run(3);
        // AboutButton quits the application at once rather than opening a scene.
        Game.Tap("AboutButton");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheBackKeyOpensTheExitPopupCancelRestoresAndOkQuits()
    {
        Game.Start("mainMenufinal");
        Engine.Run(1);
        var music = Game.Get<AudioSource>("RickshawSound");
        Assert.True(music.isPlaying);
        // Back holds Escape for one frame and releases it for the next, so exactly one key press
        // is seen.
        void Back()
        {
            Engine.keys.Add(KeyCode.Escape);
            Engine.Frame();
            Engine.keys.Clear();
            Engine.Frame();
        }
        Back();
        // The exit popup takes the place of the promotion and username windows and stops the
        // rickshaw sound, which was playing after one second.
        Assert.True(Game.Find("ExitPopup").active);
        Assert.False(Game.Find("Promotionwindow").active);
        Assert.False(Game.Find("userNameWin").active);
        Assert.False(music.isPlaying);

        // Cancel needs a frame to bring back both windows and the sound; Ok quits with no frame
        // run.
        Game.Tap("ExitBtns", "CancelBtn");
        Engine.Frame();
        Assert.False(Game.Find("ExitPopup").active);
        Assert.True(Game.Find("Promotionwindow").active);
        Assert.True(Game.Find("userNameWin").active);
        Assert.True(music.isPlaying);

        Back();
        Game.Tap("ExitBtns", "OkBtn");
        Assert.True(Engine.quit);

        // On the result screen the popup's backButton hides ExitPopResult within 0.2 seconds.
        Game.Start("result");
        Game.Tap("ExitPopResult", "backButton");
        Engine.Run(0.2f);
        Assert.False(Game.Find("ExitPopResult").active);
    }

    [Fact]
    public void ANewPlayerRegistersAndTheSameNameIsRefusedFromAFreshStore()
    {
        Game.Start("mainMenufinal");
        Engine.Frame();
        Assert.True(Game.Find("userNameWin").active);
        var status = Game.Get<tk2dTextMesh>("statusText");
        // An empty name and the prompt text itself are both refused with the same status.
        Game.EnterName("");
        Assert.Equal("Enter Valid Username", status.shownText);
        Game.EnterName("Enter Username for Profile");
        Assert.Equal("Enter Valid Username", status.shownText);

        // A random suffix keeps the name unused on the shared Game.Scoreoid server, which lives
        // for the whole test run.
        var name = "racer" + Guid.NewGuid().ToString("N").Substring(0, 6);
        Game.EnterName(name);
        Assert.Equal(name, PlayerPrefs.GetString("username"));
        Assert.True(CheckingUser.isDone);
        Assert.False(Game.Find("registerbtnMovement").active);
        // The window closes one frame after the accepted reply, not in the frame the reply lands
        // in.
        Engine.Frame();
        Assert.False(Game.Find("userNameWin").active);

        // Relaunching without a store starts from empty prefs but the same server, which refuses
        // the name; the enter and skip buttons come back and no username is stored.
        Game.Start("mainMenufinal");
        Engine.Frame();
        Game.EnterName(name);
        Assert.Equal("Already Exists, Try again", Game.Get<tk2dTextMesh>("statusText").shownText);
        Assert.True(Game.Find("enterBtn").active && Game.Find("skipBtn").active);
        Assert.False(PlayerPrefs.HasKey("username"));
    }

    [Fact]
    public void WithTheServerDownTheWindowSaysSoAndSkipHidesIt()
    {
        Game.Start("mainMenufinal");
        Engine.Frame();
        // The URL comes from a ScoreoidServer disposed straight away, so the request goes to a
        // server that is gone and the status shows the internet message.
        using (var down = new ScoreoidServer()) server.urlCreatePlayer = down.url + "v1/createPlayer";
        Game.EnterName("racer");
        Assert.Equal("Internet issue.........", Game.Get<tk2dTextMesh>("statusText").shownText);
        Assert.True(Game.Find("enterBtn").active && Game.Find("skipBtn").active);

        using var page = new HttpListener();
        page.Prefixes.Add(Game.Scoreoid.url + "signin/");
        page.Start();
        // The listener answers once with an HTML sign-in page instead of a server reply, and the
        // game shows the same message as for no connection.
        page.GetContextAsync().ContinueWith(t => { t.Result.Response.OutputStream.Write("<html><body>Sign in to this network<br></body></html>"u8); t.Result.Response.Close(); });
        server.urlCreatePlayer = Game.Scoreoid.url + "signin/";
        Game.EnterName("racer");
        Assert.Equal("Internet issue.........", Game.Get<tk2dTextMesh>("statusText").shownText);
        Assert.True(Game.Find("enterBtn").active && Game.Find("skipBtn").active);

        // Skip closes the window, records skipUser as 1 and shows registerbtnMovement again.
        Game.Tap("Username", "skipBtnPressed");
        Engine.Frame();
        Assert.False(Game.Find("userNameWin").active);
        Assert.Equal(1, PlayerPrefs.GetInt("skipUser"));
        Assert.True(Game.Find("registerbtnMovement").active);
    }

    [Fact]
    public void ThePlayerLookupLogsHowManyPlayersCameBack()
    {
        // A private server starts with no players, so the first launch logs hello 0; after api
        // registers on it, a relaunch logs hello 1. Game.Log captures console output only while
        // each launch and its tenth of a second run.
        using var scoreoid = new ScoreoidServer();
        Assert.Contains("hello 0", Game.Log(() => { Game.Start("mainMenufinal", null, scoreoid); Engine.Run(0.1f); }));
        Game.EnterName("api");
        Assert.Contains("hello 1", Game.Log(() => { Game.Start("mainMenufinal", null, scoreoid); Engine.Run(0.1f); }));
    }

    [Fact]
    public void TheProfilePanelHidesTheMenuSlidesDownWithTheStatsAndComesBack()
    {
        Game.Start("mainMenufinal");
        Engine.Run(3);
        // The race counts are set after the menu has loaded and appear as 2/5 on the panel.
        PlayerPrefs.SetInt("totalRacesWon", 2);
        PlayerPrefs.SetInt("totalRaces", 5);
        var panel = Game.Get<profile>("profile");
        Game.Tap("profile", "profilelauncher");
        // RankCash hides as soon as the panel is launched, before any time passes.
        Assert.False(Game.Find("RankCash").active);
        Engine.Run(3);
        Assert.All(panel.buttons, b => Assert.False(b.active));
        // RickshawSprite.pos moves to 3.03966 while the panel is open and to -0.7519161 after it
        // closes.
        Assert.Equal(3.03966f, RickshawSprite.pos);
        Assert.InRange(panel.transform.localPosition.y, 0.88f, 0.9787492f);
        Assert.Equal("2/5", panel.raceWon.shownText);
        Assert.Equal("Beginner", panel.Rank.shownText);
        Assert.Equal("600 XP", panel.experience.shownText);

        Game.Tap("profile", "backbuttonpressed");
        Engine.Run(3);
        // Closing brings back every menu button except index 1, which stays hidden, and the panel
        // returns to at least its upper y.
        Assert.All(panel.buttons.Where((b, i) => i != 1), b => Assert.True(b.active));
        Assert.False(panel.buttons[1].active);
        Assert.True(Game.Find("RankCash").active);
        Assert.Equal(-0.7519161f, RickshawSprite.pos);
        Assert.True(panel.transform.localPosition.y >= 3.438278f);
    }

    [Fact]
    public void TheCameraIsLetterboxedOrPillarboxedAndRectsScaleToTheScreen()
    {
        Game.Start("mainMenufinal");
        Engine.Frame();
        var rect = Game.Get<Camera>("cam").rect;
        // At the default screen size the view is letterboxed: height 0.9375 leaves 0.0625, split
        // into 0.03125 above and below.
        Assert.Equal((1f, 0.9375f, 0f, 0.03125f), (rect.width, rect.height, rect.x, rect.y));

        Game.Start("mainMenufinal");
        // A 1000-wide screen pillarboxes instead: width 0.8533 leaves about 0.1467, halved to the
        // x of 0.0733, and height goes back to 1.
        Screen.width = 1000;
        Engine.Frame();
        rect = Game.Get<Camera>("cam").rect;
        Assert.Equal(0.8533f, rect.width, 3);
        Assert.Equal(0.0733f, rect.x, 3);
        Assert.Equal(1f, rect.height);
        // At this screen size scaledRect multiplies x and width by 1.25 and leaves y and height
        // alone: 400 becomes 500 and 80 becomes 100.
        var scaled = ScaledRect.scaledRect(400, 240, 80, 48);
        Assert.Equal((500f, 240f, 100f, 48f), (scaled.x, scaled.y, scaled.width, scaled.height));
    }

    [Fact]
    public void ATimedObjectIsDestroyedAfterItsTimeOutAndLeavesItsDetachedChildren()
    {
        Game.Start("main");
        var ember = Game.Find("ember");
        // smokePuff still exists at 1.9 seconds and is gone by 2.1, while ember stays the same
        // object as before, now with no parent.
        Engine.Run(1.9f);
        Assert.NotNull(Game.Find("smokePuff"));
        Engine.Run(0.2f);
        Assert.Null(Game.Find("smokePuff"));
        Assert.Same(ember, Game.Find("ember"));
        Assert.Null(ember.transform.parent);
    }

    [Fact]
    public void DataGprsKeepsItsFirstInstanceLogsASecondAndMakesOneWhereNoneIs()
    {
        Game.Start("mainMenufinal");
        var first = DataGprs.Instance;
        // Adding a second DataGprs logs the two-instances message, and Instance stays the first
        // one.
        Assert.Contains("Cannot have two instances", Game.Log(() => Game.Find("DataGprs").AddComponent<DataGprs>()));
        Assert.Same(first, DataGprs.Instance);

        // The main scene, started fresh, gets a DataGprs whose Instance is the component found on
        // the DataGprs object.
        Game.Start("main");
        Assert.True(DataGprs.Instance);
        Assert.Same(DataGprs.Instance, Game.Get<DataGprs>("DataGprs"));
    }
}
