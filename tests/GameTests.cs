/*
 * Drives the game through text commands and checks what each scene shows, plays, logs and saves.
 * Every test starts from cleared prefs and a freshly loaded scene through Start, then sends click,
 * frame, trigger, collide, mouse and gui commands with Do. It reads results through name lookups
 * on scene objects, PlayerPrefs values and captured console output. Static flags such as
 * OpenIAB.pays and trailer.Race are set inside try blocks and cleared in finally, so a failed
 * assertion does not carry them into later tests.
 */
using System;
using System.IO;
using System.Linq;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, through the scenes that the console start builds and the commands it takes.
public class GameTests
{
    // A new player's prefs with the keys given, and the scene built and started.
    static void Start(string scene, params (string key, int value)[] prefs)
    {
        // Resets every shared value a test can change (prefs, the chosen car, a paused time
        // scale), so an earlier test's state does not leak into this one.
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        MMscript.carID = 0;
        Time.timeScale = 1;
        Game.Load(scene);
    }

    static void Do(params string[] commands)
    {
        foreach (var command in commands) Game.Do(command);
    }

    /// <summary>
    /// Returns everything the commands wrote to the console. The finally block puts the old writer
    /// back even if a command throws, so later output is not lost into this log.
    /// </summary>
    static string Logged(params string[] commands)
    {
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { Do(commands); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    static bool Shown(string name) => Game.Find(name).activeInHierarchy;
    static bool Interactable(string name) => Game.Find(name).GetComponent<Button>().interactable;
    static string Text(string name) => Game.Find(name).GetComponent<Text>().text;
    static AudioSource Sound(string name) => Game.Find(name).GetComponent<AudioSource>();
    /// <summary>
    /// Checks whether an object with this name is in the scene at all, unlike Shown, so tests can
    /// tell a destroyed object from a hidden one.
    /// </summary>
    static bool InScene(string name) => GameObject.scene.Any(o => o.name == name);

    [Fact]
    public void MenuUnlocksLevelsUpToUnlockLevelAndAlternatesItsInterstitial()
    {
        Start("mmm");
        Assert.True(Interactable("Level1"));
        Assert.False(Interactable("Level2"));

        Start("mmm", ("unlockLevel", 3));
        Assert.True(Interactable("Level3"));
        Assert.False(Interactable("Level4"));

        // The pref is set to 1 before both loads, yet the first load expects the MainMenu ad and
        // the second expects BackToMenu. So the alternation cannot come from this pref alone,
        // while each shown ad clears it to 0.
        PlayerPrefs.SetInt("ChartBoastPart", 1);
        Assert.Contains("interstitial MainMenu", Logged("load mmm"));
        Assert.Equal(0, PlayerPrefs.GetInt("ChartBoastPart"));
        PlayerPrefs.SetInt("ChartBoastPart", 1);
        Assert.Contains("interstitial BackToMenu", Logged("load mmm"));
        // The pref is left unset here, and this load is expected to show no interstitial at all.
        Assert.DoesNotContain("interstitial", Logged("load mmm"));
    }

    [Fact]
    public void ShowroomStepsThroughTheVehiclesAndTurnsTheShownOne()
    {
        Start("mmm");
        Do("click begin_to_play");
        Assert.Equal("FREE", Text("LockedVehicleText"));
        Assert.False(Shown("prev_vehicle"));
        Do("click next_vehicle");
        Assert.True(Shown("Vehicle2"));
        Assert.Equal("LOCKED", Text("LockedVehicleText"));
        Assert.Equal("Price: $10000", Text("cashtxt"));
        Do("click next_vehicle");
        Assert.Equal("Price: $20000", Text("cashtxt"));
        Assert.False(Shown("next_vehicle"));
        Do("click prev_vehicle");
        Assert.True(Shown("Vehicle2"));

        // The assertion expects a 4 degree turn over 60 frames, checked to two decimal places.
        var turned = Game.Find("Vehicle2").transform.eulerAngles.y;
        Do("frames 60");
        Assert.Equal(4, Game.Find("Vehicle2").transform.eulerAngles.y - turned, 2);
    }

    [Fact]
    public void VehicleChoiceBuysWithCashOrOpensTheNotEnoughCashDialogue()
    {
        // With 15000 cash, the first vehicle is free. The second costs 10000, leaving 5000, which
        // is too little for the third at 20000.
        Start("mmm", ("cash", 15000));
        Do("click begin_to_play", "click CarSelectClicked");
        Assert.True(Shown("LevelSelectionPanal"));
        Assert.Equal(0, PlayerPrefs.GetInt("selectedCar"));

        Do("click back_to_CarSelection", "click next_vehicle", "click CarSelectClicked");
        Assert.Equal(5000, PlayerPrefs.GetInt("cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("selectedCar"));
        Assert.True(Shown("LevelSelectionPanal"));

        Do("click back_to_CarSelection", "click next_vehicle", "click CarSelectClicked");
        // A failed purchase opens the dialogue, hides the car list and leaves cash unchanged.
        Assert.True(Shown("notEnoughCashDialogue"));
        Assert.False(Shown("Cars"));
        Assert.Equal(5000, PlayerPrefs.GetInt("cash"));
        Do("click okNotEnoughCashDialogueClicked");
        Assert.False(Shown("notEnoughCashDialogue"));
        Assert.True(Shown("Vehicle3"));
        Assert.Equal("LOCKED", Text("LockedVehicleText"));
    }

    [Fact]
    public void PurchasesUnlockOnlyWhenTheStorePays()
    {
        Start("mmm");
        Do("click begin_to_play", "click CarSelectClicked", "click unlock_levels");
        Assert.False(Interactable("Level2"));
        Do("click back_to_CarSelection", "click next_vehicle", "click unlock_vehicle");
        Assert.Equal(0, PlayerPrefs.GetInt("vehicle2"));
        Assert.True(Interactable("unlock_vehicle"));

        // The level and vehicle purchases must stay locked until this flag says the store pays. It
        // is static, so finally clears it for later tests.
        OpenIAB.pays = true;
        try
        {
            Do("click unlock_vehicle");
            Assert.Equal(1, PlayerPrefs.GetInt("vehicle2"));
            Assert.False(Interactable("unlock_vehicle"));
            Do("click prev_vehicle", "click CarSelectClicked", "click unlock_levels");
            // One paid level unlock is expected to open all fifteen level buttons.
            Assert.True(Enumerable.Range(1, 15).All(i => Interactable("Level" + i)));
        }
        finally { OpenIAB.pays = false; }
    }

    [Fact]
    public void LevelButtonShowsLoadingAndLoadsItsLevel()
    {
        Start("mmm", ("unlockLevel", 3));
        Do("click begin_to_play", "click CarSelectClicked");
        // Clicks directly rather than through Do, so the loading panel can be checked before any
        // frame runs. The level itself loads only after the next frame.
        Game.Click("Level3");
        Assert.True(Shown("loading"));
        Do("frames 1");
        Assert.Equal("Level3", Application.loadedLevelName);
    }

    [Fact]
    public void LevelStartsWithTheSelectedCarAndEndsWhenTheCountdownRunsOut()
    {
        // selectedCar counts from 0, so 2 shows Car3. The cash text shows the stored 40.
        Start("Level1", ("selectedCar", 2), ("cash", 40));
        Assert.True(Shown("Car3"));
        Assert.False(Shown("Car1"));
        Assert.True(Sound("sound_gameplay").isPlaying);
        Assert.Equal("Cash: $40", Text("cashText"));

        // 2390 frames are still inside the countdown, but 2410 are not, so the countdown is
        // expected to end between those two frame counts.
        Do("frames 2390");
        Assert.False(Shown("levelFailed"));
        Do("frames 20");
        Assert.True(Shown("levelFailed"));
        Assert.False(Shown("Car3"));
        Assert.True(Sound("sound_fail").isPlaying);
        Sound("sound_fail").Stop();
        // Once the fail sound is stopped, ten more frames must neither log that marker nor start
        // the sound again.
        Assert.DoesNotContain("Feeeeekkkk", Logged("frames 10"));
        Assert.False(Sound("sound_fail").isPlaying);
    }

    [Fact]
    public void PauseHidesTheHudAndStopsTimeUntilResume()
    {
        Start("Level1");
        Do("click PauseClicked");
        Assert.True(Shown("pausedPanal"));
        Assert.False(Shown("gas"));
        // Pause is checked as a near-zero time scale rather than an exact zero.
        Assert.True(Time.timeScale < 0.001f);
        Assert.False(Sound("sound_gameplay").isPlaying);
        Do("click resumeClicked");
        Assert.False(Shown("pausedPanal"));
        Assert.True(new[] { "leftRightDaddy", "brake", "gas", "time", "PauseClicked", "cashDaddy" }.All(Shown));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DollarPaysByProgressAndLevelAndGoes()
    {
        Start("Level3", ("unlockLevel", 2), ("cash", 100));
        Do("trigger Dollar Truck");
        // From 100 cash, the pickup on Level3 with unlockLevel 2 is expected to add 125. The
        // dollar object is then gone from the scene.
        Assert.Equal(225, PlayerPrefs.GetInt("cash"));
        Assert.True(Sound("dollarSound").isPlaying);
        Assert.False(InScene("Dollar"));
    }

    [Fact]
    public void CargoHitCrashesOnlyBeforeDelivery()
    {
        Start("Level1");
        Do("collide Truck Cargo");
        Assert.True(Shown("levelFailed"));
        Assert.True(Sound("Truck").isPlaying);

        Start("Level1");
        // After delivery, a cargo hit is not expected to fail the level. Loading Level2 resets
        // that, so the next hit fails again.
        Do("trigger DeliveryPoint Cargo", "collide Truck Cargo");
        Assert.False(Shown("levelFailed"));

        Do("load Level2", "collide Truck Cargo");
        Assert.True(Shown("levelFailed"));
    }

    [Fact]
    public void DeliveryWinsUnlocksTheNextLevelAndNextLoadsIt()
    {
        Start("Level4");
        Do("trigger DeliveryPoint Cargo");
        Assert.True(Shown("Levelcomplete"));
        Assert.True(Sound("sound_win").isPlaying);
        // Winning Level4 raises unlockLevel to 5. Winning Level1 when 5 is already unlocked leaves
        // it at 5, and so does Next.
        Assert.Equal(5, PlayerPrefs.GetInt("unlockLevel"));
        Do("click NextBtnClicked");
        Assert.Equal("Level5", Application.loadedLevelName);

        Start("Level1", ("unlockLevel", 5));
        Do("trigger DeliveryPoint Cargo");
        Assert.Equal(5, PlayerPrefs.GetInt("unlockLevel"));
        Do("click NextBtnClicked");
        Assert.Equal(5, PlayerPrefs.GetInt("unlockLevel"));

        // After the last level, Next goes back to the menu, and unlockLevel stays at 15.
        Start("Level15", ("unlockLevel", 15));
        Do("trigger DeliveryPoint Cargo", "click NextBtnClicked");
        Assert.Equal("mmm", Application.loadedLevelName);
        Assert.Equal(15, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void RestartReloadsTheLevelAndHomeGoesToTheMenu()
    {
        Start("Level2");
        Do("collide Truck Cargo", "click RestartClicked");
        Assert.Equal("Level2", Application.loadedLevelName);
        Assert.False(Shown("levelFailed"));
        // Restart is expected to undo the stop in time that comes with a failed level.
        Assert.Equal(1, Time.timeScale);
        Do("click PauseClicked", "click HomeClicked");
        Assert.Equal("mmm", Application.loadedLevelName);
    }

    [Fact]
    public void GameplayInterstitialFollowsTheCounterOncePerScene()
    {
        // With the counter at 7, a failed level shows GamePlay2 and raises the counter to 8. A win
        // in the same scene neither shows another ad nor raises it.
        Start("Level1", ("Ads", 7));
        Assert.Contains("interstitial GamePlay2", Logged("collide Truck Cargo"));
        Assert.Equal(8, PlayerPrefs.GetInt("Ads"));
        Assert.DoesNotContain("interstitial", Logged("trigger DeliveryPoint Cargo"));
        Assert.Equal(8, PlayerPrefs.GetInt("Ads"));

        // With Adds set to 1, a failed level is expected to show no ad and to leave the counter at
        // 3.
        Start("Level1", ("Ads", 3), ("Adds", 1));
        Assert.DoesNotContain("interstitial", Logged("collide Truck Cargo"));
        Assert.Equal(3, PlayerPrefs.GetInt("Ads"));
    }

    [Fact]
    public void TrafficSpawnsOnItsCountdownAndCarsGoOnAHit()
    {
        Start("Level1");
        Assert.True(InScene("traffic2(Clone)"));
        Do("frames 210");
        // Either traffic prefab is accepted, because the test does not fix which one spawns after
        // 210 frames.
        Assert.True(InScene("traffic0(Clone)") || InScene("traffic1(Clone)"));
        Do("trigger TrafficSpawner Truck");
        Assert.False(InScene("TrafficSpawner"));

        // A hit from polySurface43 is expected to leave the traffic car in place. Only a hit from
        // the truck removes it.
        Do("collide TrafficCar polySurface43");
        Assert.True(InScene("TrafficCar"));
        Do("collide TrafficCar Truck");
        Assert.False(InScene("TrafficCar"));
    }

    [Fact]
    public void TrailerTurnsItsTyresByRpmAndBrakesInARace()
    {
        Start("Level1");
        Game.Find("Wheel1").GetComponent<WheelCollider>().rpm = 60;
        Do("frames 60");
        // At 60 rpm for 60 frames, the tyre is expected to make exactly one turn, 360 degrees
        // about x, checked to one decimal place.
        Assert.Equal(360, Game.Find("Tyre1").transform.eulerAngles.x, 1);
        Assert.Equal(0, Game.Find("Wheel2").GetComponent<WheelCollider>().brakeTorque);

        // Race is static, so finally resets it. Within one frame of it being set, Wheel2's brake
        // torque is expected to reach 200.
        trailer.Race = true;
        try
        {
            Do("frames 1");
            Assert.Equal(200, Game.Find("Wheel2").GetComponent<WheelCollider>().brakeTorque, 3);
        }
        finally { trailer.Race = false; }
    }

    [Fact]
    public void SpriteButtonSwapsOnPressAndTheViewMovesAgainstTheDrag()
    {
        Start("mmm");
        var sprite = Game.Find("SpriteButton").GetComponent<SpriteRenderer>();
        // A press at 10,10 leaves the sprite as it is, while a press at 400,240 swaps it until the
        // release.
        Do("mouse down 10 10");
        Assert.Equal("btnOrignal", sprite.sprite.name);
        Do("mouse up 10 10", "mouse down 400 240");
        Assert.Equal("btnSelect", sprite.sprite.name);
        Do("mouse up 400 240");
        Assert.Equal("btnOrignal", sprite.sprite.name);

        // Dragging 30 pixels right is expected to move the camera to x = -30, against the drag.
        Do("mouse down 100 100", "mouse drag 130 100");
        Assert.Equal(-30, Camera.main.transform.position.x);
    }

    [Fact]
    public void WaterLoopsItsSound()
    {
        Start("Level1");
        var water = Sound("Water");
        Assert.True(water.isPlaying);
        Assert.True(water.loop);
        Assert.Equal("water", water.clip.name);
    }

    [Fact]
    public void TimerCountsPausesTogglesAndShifts()
    {
        Start("AdExample");
        // Set to a duration of 1, the timer is expected to report 2 after 125 frames. Toggle then
        // alternates, giving true and then false.
        var timer = new GameObject("Timer").AddComponent<Timer>();
        timer.SetTimeDuration(1);
        Do("frames 125");
        Assert.Equal(2, timer.GetElapsedTime());
        Assert.True(timer.Toggle());
        Assert.False(timer.Toggle());

        // While paused, 60 frames change neither the elapsed time nor the toggle. After resume, 60
        // frames add one.
        timer.pause();
        Do("frames 60");
        Assert.Equal(2, timer.GetElapsedTime());
        Assert.False(timer.Toggle());
        timer.resume();
        Do("frames 60");
        Assert.Equal(3, timer.GetElapsedTime());

        // Increment lowers the reported value and Decrement raises it: from 3, the steps give 1,
        // then 2. Increment(100) gives 0, and Decrement(100) from there still gives 0.
        timer.Increment(2);
        Assert.Equal(1, timer.GetElapsedTime());
        timer.Decrement(1);
        Assert.Equal(2, timer.GetElapsedTime());
        timer.Increment(100);
        Assert.Equal(0, timer.GetElapsedTime());
        timer.Decrement(100);
        Assert.Equal(0, timer.GetElapsedTime());
    }

    [Fact]
    public void AdScreenButtonsReachTheAdsAndSignInStandIns()
    {
        Start("AdExample");
        // Each GUI press is located by screen coordinates and checked by the text it logs.
        Assert.Contains("interstitial MainMenu", Logged("gui 50 140"));
        Assert.Contains("Sign In Failed", Logged("gui 180 140"));
        Assert.Contains("User Incentivize Call Back", Logged("gui 310 500"));
        Assert.Contains("rate app", Logged("gui 450 410"));
    }

    [Fact]
    public void StartSavesProgressWhenItsInputEnds()
    {
        PlayerPrefs.DeleteAll();
        // Prefs are written to a temporary file, so the saved lines can be read back and the file
        // deleted afterwards.
        PlayerPrefs.path = Path.GetTempFileName();
        var input = Console.In;
        // Main reads commands from console input until it runs out. Only then are prefs saved, so
        // the file should hold the level unlocked by the delivery.
        Console.SetIn(new StringReader("load Level1\ntrigger DeliveryPoint Cargo\n"));
        try { Game.Main(new[] { "mmm" }); }
        finally { Console.SetIn(input); }
        // Each saved pref is expected as its own line, with the key and value separated by a
        // space.
        Assert.Contains("unlockLevel 2", File.ReadAllLines(PlayerPrefs.path));
        File.Delete(PlayerPrefs.path);
    }
}
