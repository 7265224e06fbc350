/*
 * Checks racing in the main scene: StartRace loads it, then tests either play a whole race through
 * taps, or place the car or rival at a chosen x and call its shift methods directly to read zone,
 * gear and speed changes. Rival tests set geardecide and speed by hand so each shift point is
 * fixed, except the test that measures the rival's roll. The last test covers the paint scene's
 * sprite toggles.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// One frame runs before the car's Movement is handed out, so tests act after the scene's first
    /// frame.
    /// </summary>
    static Movement StartRace()
    {
        Game.Start("main");
        Engine.Frame();
        return Game.Get<Movement>("car");
    }

    [Fact]
    public void ARaceWithPerfectShiftsEndsOnTheResultScreenWithItsFiguresSaved()
    {
        var car = StartRace();
        // After 1.5 seconds playBtn is up; the loop shifts only in the Perfect zone and stops at
        // the result scene or after 3000 frames, and should leave four perfect shifts, no good
        // ones, and both times between 5 and 30.
        Engine.Run(1.5f);
        Assert.True(Game.Find("playBtn").active);
        Game.Tap("playBtn");
        for (int frame = 0; Engine.scene == "main" && frame < 3000; frame++)
        {
            if (car.state == shiftState.Perfect) Game.Tap("car", "changeGear");
            Engine.Frame();
        }
        Assert.Equal("result", Engine.scene);
        Assert.Equal(4, PlayerPrefs.GetFloat("perfectShift"));
        Assert.Equal(0, PlayerPrefs.GetFloat("goodShift"));
        Assert.InRange(PlayerPrefs.GetFloat("playerTime"), 5, 30);
        Assert.InRange(PlayerPrefs.GetFloat("cmpTime"), 5, 30);
    }

    [Fact]
    public void ShiftZonesFollowThePercentOfTheThresholdAndEachShiftGivesItsBoost()
    {
        // Speed is fixed at 10 so each boost below is exact.
        var car = StartRace();
        car.speed = 10;
        // At places the car at x, asks shiftGear for the zone, checks its light and then shifts,
        // so each zone is reached without racing there.
        void At(float x, shiftState zone, string light)
        {
            car.transform.position = new Vector3(x, 0, 0);
            car.shiftGear();
            Assert.Equal(zone, car.state);
            if (light != null) Assert.True(Game.Find(light).active);
            car.changeGear();
        }
        At(34, shiftState.Perfect, "green");
        // A perfect shift at 34 gives increaseSp 12.5, which is 2.5 over the speed, one perfect
        // shift and gear 2; a second changeGear straight after leaves gear at 2.
        Assert.Equal((12.5f, 0, 1f, 2f, 80), (car.increaseSp, GearIndi.index, car.noPshift, car.CurrentGear, car.gearchnagespeed));
        car.changeGear();
        Assert.Equal(2, car.CurrentGear);
        // An early shift at 44 cuts speed from 10 to 9.7; the later good and bad shifts add 1.5
        // and 0.5 to that 9.7, with gear reaching 5 after the bad one.
        At(44, shiftState.Early, null);
        Assert.Equal((9.7f, 3), (car.speed, GearIndi.index));
        At(90, shiftState.Good, "blue");
        Assert.Equal((9.7f + 1.5f, 1, 1f), (car.increaseSp, GearIndi.index, car.noGshift));
        At(150, shiftState.Bad, "red");
        Assert.Equal((9.7f + 0.5f, 2, 5f), (car.increaseSp, GearIndi.index, car.CurrentGear));

        // With the car at 100, one frame puts Location at x 0, checked to three decimals.
        car.transform.position = new Vector3(100, 0, 0);
        Engine.Frame();
        Assert.Equal(0, Game.Find("Location").transform.position.x, 3);
    }

    [Fact]
    public void TheRivalRollsEachShiftStyleAboutAThirdOfTheTime()
    {
        StartRace();
        var rival = Game.Get<Computer>("rival");
        // Start runs 3000 times on the rival; skipping element 0 of geardecide leaves the rolled
        // styles, and each of 1, 2 and 3 must make up 30 to 37 percent of them.
        var styles = Enumerable.Range(0, 3000).SelectMany(_ => { rival.Start(); return rival.geardecide.Skip(1); }).ToList();
        foreach (var style in new[] { 1f, 2f, 3f })
            Assert.InRange(styles.Count(s => s == style) / (double)styles.Count, 0.30, 0.37);
    }

    [Fact]
    public void TheRivalShiftsAtItsStylesPercentGetsUpgradesAndRecordsItsFinishOnce()
    {
        StartRace();
        var rival = Game.Get<Computer>("rival");
        // With styles fixed and speed at 10, each pair of ShiftAt calls shows the rival holding
        // its gear just before its shift point and shifting just past it: 34 then 34.4, 60 then
        // 60.8, 114 then 114.5.
        rival.geardecide = new float[] { 0, 1, 2, 3, 1 };
        rival.speed = 10;
        float ShiftAt(float x)
        {
            float gear = rival.CurrentGear;
            rival.transform.position = new Vector3(x, 0, 0);
            rival.shiftGear();
            return rival.CurrentGear - gear;
        }
        Assert.Equal((0f, 1f), (ShiftAt(34), ShiftAt(34.4f)));
        // The boosts left after the first, second and third shifts are 12.5, 11.5 and 10.5.
        Assert.Equal((12.5f, 80), (rival.increaseSp, rival.gearchnagespeed));
        Assert.Equal((0f, 1f), (ShiftAt(60), ShiftAt(60.8f)));
        Assert.Equal(11.5f, rival.increaseSp);
        Assert.Equal((0f, 1f), (ShiftAt(114), ShiftAt(114.5f)));
        Assert.Equal(10.5f, rival.increaseSp);

        // GameStop runs twice with different timers; compFTime keeps 12.5 from the first call, so
        // the finish is recorded once, and speed ends at 8.
        rival.compTimer = 12.5f;
        rival.transform.position = new Vector3(201, 0, 0);
        rival.GameStop();
        rival.compTimer = 20;
        rival.GameStop();
        Assert.True(Computer.isComplete);
        Assert.Equal((12.5f, 8f), (Computer.compFTime, rival.speed));

        // With these prefs and decisionPercentage 0, Start raises acc from 5 to 8.
        PlayerPrefs.SetInt("totalUpgrades", 1);
        PlayerPrefs.SetInt("PlayerLevel", 2);
        (rival.acc, rival.decisionPercentage) = (5, 0);
        rival.Start();
        Assert.Equal(5 + 3 * 2 * 0.5f, rival.acc);
    }

    [Fact]
    public void NitroFiresOnceForItsPeriodAndGarageLevelsAddAcceleration()
    {
        Game.Start("main");
        // The garage levels are set after Start but before the first frame, and give a nitro
        // period of 3 and acc 6.5.
        PlayerPrefs.SetInt("NosLevel", 3);
        PlayerPrefs.SetInt("EngineLevel", 3);
        PlayerPrefs.SetInt("TurboLevel", 2);
        Engine.Frame();
        var car = Game.Get<Movement>("car");
        Assert.True(Game.Find("nosBtn").active && Game.Find("Turbo").active);
        Assert.Equal((3f, 6.5f), (car.nosPeriod, car.acc));
        // Before playBtn is tapped, changeNosDisp leaves nitro off.
        car.changeNosDisp();
        Assert.False(car.nosActive);

        Engine.Run(1.5f);
        Game.Tap("playBtn");
        Engine.Frame();
        float before = car.speed;
        Game.Tap("car", "changeNosDisp");
        Engine.Frame();
        // The first nitro frame adds the boost of 5 on top of the 0.065 a frame adds; when nitro
        // ends, the last frame takes the 5 back with the same 0.065.
        Assert.Equal(before + 5 + 0.065f, car.speed, 3);
        // A second tap during the burst finds nosActiveFirstTime already false.
        Game.Tap("car", "changeNosDisp");
        Assert.False(car.nosActiveFirstTime);
        float last = car.speed;
        int frames = 0;
        for (; car.nosActive; frames++)
        {
            last = car.speed;
            Engine.Frame();
        }
        // Frames counted until nosActive clears, times Engine.step, come to about the 3-second
        // period.
        Assert.InRange(frames * Engine.step, 2.9f, 3.1f);
        Assert.Equal(last + 0.065f - 5, car.speed, 3);
        Assert.Equal(1, car.sprite.color.a);

        // A fresh store leaves NosLevel at its default, and nosBtn stays hidden.
        Game.Start("main");
        Engine.Frame();
        Assert.False(Game.Find("nosBtn").active);

        // At NosLevel 2, nitro started in the Bad zone leaves speed within 1 of where it started,
        // checked once the burst is over.
        Game.Start("main");
        PlayerPrefs.SetInt("NosLevel", 2);
        Engine.Frame();
        car = Game.Get<Movement>("car");
        Engine.Run(1.5f);
        Game.Tap("playBtn");
        for (int frame = 0; car.state != shiftState.Bad && frame < 1000; frame++) Engine.Frame();
        before = car.speed;
        Game.Tap("car", "changeNosDisp");
        while (car.nosActive) Engine.Frame();
        Assert.Equal(shiftState.Bad, car.state);
        Assert.InRange(car.speed, before, before + 1);
    }

    [Fact]
    public void PaintChoicesShowSwapAndHideTheLayerTheirSpriteDrives()
    {
        // Tapping a paint choice shows backSprite with that choice's spriteId, tapping the same
        // choice again hides it, and paint4 and paint0 drive backBorderSprite and strip instead.
        Game.Start("paint");
        Engine.Frame();
        var back = Game.Get<tk2dSprite>("backSprite");
        Game.Tap("paint1", "change");
        Assert.Equal((true, 1), (back.active, back.spriteId));
        Game.Tap("paint3", "change");
        Assert.Equal((true, 3), (back.active, back.spriteId));
        Game.Tap("paint3", "change");
        Assert.False(back.active);
        Game.Tap("paint4", "change");
        Game.Tap("paint0", "change");
        Assert.Equal((true, 4), (Game.Find("backBorderSprite").active, Game.Get<tk2dSprite>("backBorderSprite").spriteId));
        Assert.Equal((true, 0), (Game.Find("strip").active, Game.Get<tk2dSprite>("strip").spriteId));
    }
}
