// The console start: plays Unity's part for the game's scripts. It builds each scene as its
// Inspector would wire it, runs the frames, and takes a player's commands, one a line:
// click NAME, frames N, collide A B, trigger A B, mouse down|drag|up X Y, gui X Y, load SCENE.
using System;
using System.Collections.Generic;
using System.Linq;
using TorlaRa;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Holds the run's state across scenes: the started set and the shown list are emptied by Load, and
/// the frame loop, command parser and scene builders all read or fill them.
/// </summary>
public static class Game
{
    // Objects whose Start has run: it runs once, before their first Update.
    static readonly HashSet<GameObject> started = new HashSet<GameObject>();
    // The panels, vehicles and HUD parts the printout reports as shown or not.
    static readonly List<GameObject> shown = new List<GameObject>();

    /// <summary>
    /// The first argument names the scene to load, and "mmm" is used without one. A state printout
    /// follows the load and each command. Prefs are written to their file here, once input ends.
    /// </summary>
    public static void Main(string[] args)
    {
        Load(args.Length > 0 ? args[0] : "mmm");
        Print();
        string line;
        // ReadLine gives null at the end of input, which ends the loop.
        while ((line = Console.ReadLine()) != null)
        {
            // A failing command is reported and the loop goes on, but whatever it changed before
            // throwing stays. For example, "frames x" throws in int.Parse, and "click" with no
            // name throws on word[1].
            try { Do(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            Print();
        }
        PlayerPrefs.Save();
    }

    public static void Do(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless. A blank line gives an empty
        // array, which goes to case null: no frame runs and no pending load is checked.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case null: return;
            case "click": Click(word[1]); break;
            // Runs N frames; zero or a negative N runs none.
            case "frames": for (int i = int.Parse(word[1]); i > 0; i--) Frame(); break;
            // B's Collider becomes the collision's collider, and it is null if B has none. Only
            // A's behaviours are told.
            case "collide": Find(word[1]).SendMessage("OnCollisionEnter", new Collision { collider = Find(word[2]).GetComponent<Collider>() }); Frame(); break;
            case "trigger": Find(word[1]).SendMessage("OnTriggerEnter", Find(word[2]).GetComponent<Collider>()); Frame(); break;
            // The button state lasts exactly one frame and is then cleared. The position is kept
            // until the next mouse command.
            case "mouse": Input.mouse = word[1]; Input.mousePosition = new Vector3(float.Parse(word[2]), float.Parse(word[3]), 0); Frame(); Input.mouse = null; break;
            // For one frame, GUI.Button returns true for any rectangle holding this point.
            case "gui": GUI.click = new Vector2(float.Parse(word[1]), float.Parse(word[2])); Frame(); GUI.click = null; break;
            // Only records the request; the load itself happens after the switch.
            case "load": Application.LoadLevel(word[1]); break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
        // A LoadLevel made during the command, by a click handler or an Update, takes effect only
        // here. The rest of that frame therefore still runs in the old scene.
        if (Application.levelToLoad != null) Load(Application.levelToLoad);
    }

    // As Unity's UI: only a button shown in the hierarchy and interactable takes a click.
    public static void Click(string name)
    {
        // Find throws when no object has the name. An object without a Button gives null here.
        var button = Find(name).GetComponent<Button>();
        // A button on a hidden panel fails activeInHierarchy even when the button itself is
        // active.
        if (button != null && button.gameObject.activeInHierarchy && button.interactable) button.onClick.Invoke();
        else Console.WriteLine(name + " is not a shown, interactable button");
        // The frame runs even when the click is refused.
        Frame();
    }

    // The object of that name, the one shown where there are several.
    public static GameObject Find(string name) =>
        GameObject.scene.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault() ?? throw new ArgumentException("no object " + name);

    public static void Frame()
    {
        // Frames are a fixed sixtieth of a second scaled by timeScale. At 1, sixty frames add
        // about one second; at 0, time since load stops.
        Time.deltaTime = Time.timeScale / 60;
        Time.timeSinceLevelLoad += Time.deltaTime;
        // The scene is copied so that objects made or destroyed by a message don't break the loop.
        // started.Add is true only the first time, so Start runs once per object. An object that
        // is inactive now gets Start at the first frame it is found active.
        foreach (var o in GameObject.scene.ToList())
            if (o.activeInHierarchy && started.Add(o)) o.SendMessage("Start");
        // Emptied before OnGUI, so the printout lists only this frame's IMGUI buttons.
        GUI.drawn.Clear();
        // Every Update runs before any OnGUI. Each pass takes a fresh copy, so an object hidden
        // during Update gets no OnGUI.
        foreach (var message in new[] { "Update", "OnGUI" })
            foreach (var o in GameObject.scene.ToList())
                if (o.activeInHierarchy && started.Contains(o)) o.SendMessage(message);
    }

    public static void Load(string name)
    {
        Application.levelToLoad = null;
        // Only "mmm", "AdExample" and "Level1" to "Level15" are scenes. Any other name throws
        // here, before anything is destroyed, so the current scene stays.
        Action build = name == "mmm" ? Menu : name == "AdExample" ? AdExample : Enumerable.Range(1, 15).Any(i => name == "Level" + i) ? Level : null;
        if (build == null) throw new ArgumentException("no scene " + name);
        // Children go with their parent, so a later Destroy for a child finds nothing of it left
        // in the scene.
        foreach (var o in GameObject.scene.ToList()) UnityEngine.Object.Destroy(o);
        started.Clear();
        shown.Clear();
        Application.loadedLevelName = name;
        // timeScale is not reset and keeps whatever the last scene set.
        Time.timeSinceLevelLoad = 0;
        build();
        // One frame runs Start and the first Update before the first printout.
        Frame();
    }

    static void Menu()
    {
        MainCamera().AddComponent<ViewDrag>();
        // These are the SKUs the menu's purchase script is given, as its Inspector field would
        // hold them.
        Make("InAppPurchases").AddComponent<AndroidInAppPurchases>().SKUs =
            new[] { "truck_trans_driving_unlock_levels", "truck_trans_driving_truck1", "truck_trans_driving_truck2" };
        var menu = Make("MMscript").AddComponent<MMscript>();
        var canvas = Make("Canvas");
        menu.CurCashText = Text("CurCashText", canvas);
        // Only the main panel starts shown; the other panels below start hidden.
        menu.MainMenuPanal = Shown("MainMenuPanal", canvas, true);
        Button("begin_to_play", menu.MainMenuPanal, menu.begin_to_play);

        var vehicles = menu.VehSelectionPanal = Shown("VehSelectionPanal", canvas, false);
        menu.cashtxt = Text("cashtxt", vehicles);
        menu.LockedVehicleText = Text("LockedVehicleText", vehicles);
        menu.prev_vehicle_button = Button("prev_vehicle", vehicles, menu.prev_vehicle);
        menu.next_vehicle_button = Button("next_vehicle", vehicles, menu.next_vehicle);
        menu.SelectBtn = Button("CarSelectClicked", vehicles, menu.CarSelectClicked);
        menu.UnlockCarbutton = Button("unlock_vehicle", vehicles, menu.unlock_vehicle);
        menu.backBtn_v_selection = Button("back_to_MM_from_V_selection", vehicles, menu.back_to_MM_from_V_selection);

        var levels = menu.LevelSelectionPanal = Shown("LevelSelectionPanal", canvas, false);
        // Each level button calls MMscript's method named "Level" plus its number, bound by name.
        // CreateDelegate throws if no such parameterless void method exists.
        menu.level = Enumerable.Range(1, 15).Select(i => Button("Level" + i, levels, (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), menu, "Level" + i))).ToArray();
        // Every level button starts locked, so a click on it is refused until something sets
        // interactable.
        foreach (var level in menu.level) level.GetComponent<Button>().interactable = false;
        Button("unlock_levels", levels, menu.unlock_levels);
        Button("back_to_CarSelection", levels, menu.back_to_CarSelection);

        menu.notEnoughCashDialogue = Shown("notEnoughCashDialogue", canvas, false);
        Button("okNotEnoughCashDialogueClicked", menu.notEnoughCashDialogue, menu.okNotEnoughCashDialogueClicked);
        menu.loading = Shown("loading", canvas, false);

        // Cars sits outside the canvas. Its three vehicles are active themselves but hidden
        // through it until Cars is shown.
        menu.Cars = Shown("Cars", null, false);
        menu.vehicle = Enumerable.Range(1, 3).Select(i => Shown("Vehicle" + i, menu.Cars, true)).ToArray();
        foreach (var vehicle in menu.vehicle) vehicle.AddComponent<RotateVehicle>();

        // A sprite button at the middle of the screen, 100 by 50 pixels.
        var sprite = Make("SpriteButton");
        sprite.transform.position = new Vector3(400, 250, 0);
        var change = sprite.AddComponent<buttonChange>();
        change.btnOrignal = new Sprite { name = "btnOrignal", rect = new Rect(0, 0, 100, 50) };
        change.btnSelect = new Sprite { name = "btnSelect", rect = new Rect(0, 0, 100, 50) };
        // The printout shows this sprite's name in brackets, so a change made by buttonChange is
        // visible there.
        sprite.AddComponent<SpriteRenderer>().sprite = change.btnOrignal;
    }

    static void Level()
    {
        MainCamera();
        var hud = Make("HUD");
        // The tag lets scripts such as Detection find GP with FindGameObjectWithTag. HUD must be
        // active when they Start.
        hud.tag = "HUD";
        var play = hud.AddComponent<GP>();
        var clock = hud.AddComponent<TimeCalculation>();
        play.Cars = Enumerable.Range(1, 3).Select(i => Shown("Car" + i, null, false)).ToArray();
        play.leftRightDaddy = Shown("leftRightDaddy", hud, true);
        play.brake = Shown("brake", hud, true);
        play.gas = Shown("gas", hud, true);
        play.time = Shown("time", hud, true);
        // TimeCalculation writes into the time object's own Text, so the clock shows under "time"
        // in the printout.
        clock.txt = play.time.AddComponent<Text>();
        play.cashDaddy = Shown("cashDaddy", hud, true);
        play.cashText = Text("cashText", play.cashDaddy);
        play.pausebutton = Button("PauseClicked", hud, play.PauseClicked);
        play.pausedPanal = Shown("pausedPanal", hud, false);
        Button("resumeClicked", play.pausedPanal, play.resumeClicked);
        play.Levelcomplete = Shown("Levelcomplete", hud, false);
        Button("NextBtnClicked", play.Levelcomplete, play.NextBtnClicked);
        play.levelFailed = Shown("levelFailed", hud, false);
        // All three panels get buttons with the same two names. Find then picks the one on the
        // panel that is shown, and the paused panel's if none is.
        foreach (var panel in new[] { play.pausedPanal, play.Levelcomplete, play.levelFailed })
        {
            Button("RestartClicked", panel, play.RestartClicked);
            Button("HomeClicked", panel, play.HomeClicked);
        }
        play.Loading = Shown("Loading", hud, false);
        // Each clip is named after its source. The printout lists a source only while isPlaying is
        // true.
        play.sound_gameplay = Sound("sound_gameplay", hud);
        play.sound_win = Sound("sound_win", hud);
        play.sound_fail = Sound("sound_fail", hud);
        play.sound_crash = Sound("sound_crash", hud);
        play.dollarSound = Sound("dollarSound", hud);

        // Solid adds a Collider so the object can be named in collide and trigger commands. For
        // example, "trigger DeliveryPoint Cargo" hands Detection the cargo's collider, whose tag
        // is "luggage", so the level is won.
        Solid("Truck").AddComponent<luggageColl>();
        Solid("Cargo").tag = "luggage";
        var trailerBody = Solid("Trailer");
        trailerBody.AddComponent<Rigidbody>().mass = 5000;
        var hitch = trailerBody.AddComponent<trailer>();
        // The trailer has four tyres and four wheel colliders, all children of its body.
        hitch.tyres = Enumerable.Range(1, 4).Select(i => Make("Tyre" + i, trailerBody)).ToArray();
        hitch.wheels = Enumerable.Range(1, 4).Select(i => Make("Wheel" + i, trailerBody).AddComponent<WheelCollider>()).ToArray();
        Solid("Dollar").AddComponent<rotateDollar>();
        Solid("TrafficSpawner").AddComponent<Taffic>();
        Solid("TrafficCar").AddComponent<trafficcollision>();
        Solid("polySurface43");
        Solid("DeliveryPoint").AddComponent<Detection>();
        // Water is made without a Collider, so naming it second in collide or trigger passes null.
        Make("Water").AddComponent<waterSound>().WaterSound = new AudioClip { name = "water" };
    }

    static void AdExample() => Make("AdExample").AddComponent<PelderixAdExampleScript>();

    public static void Print()
    {
        var live = GameObject.scene.Where(o => o.activeInHierarchy).ToList();
        Console.WriteLine($"[{Application.loadedLevelName}] timeScale {Time.timeScale}");
        Console.WriteLine("shown: " + string.Join(", ", shown.Where(o => o.activeInHierarchy).Select(o => o.name)));
        // Locked buttons are marked, and the IMGUI buttons drawn in the last frame follow the uGUI
        // ones.
        Console.WriteLine("buttons: " + string.Join(", ", live.Select(o => o.GetComponent<Button>()).Where(b => b != null)
            .Select(b => b.gameObject.name + (b.interactable ? "" : " (locked)")).Concat(GUI.drawn)));
        Console.WriteLine("texts: " + string.Join(", ", live.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.gameObject.name + " \"" + t.text + "\"")
            .Concat(live.Select(o => o.GetComponent<SpriteRenderer>()).Where(s => s != null).Select(s => s.gameObject.name + " [" + s.sprite.name + "]"))));
        Console.WriteLine("sounds: " + string.Join(", ", live.Select(o => o.GetComponent<AudioSource>()).Where(s => s != null && s.isPlaying).Select(s => s.gameObject.name)));
        Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.Keys.Select(pair => pair.Key + "=" + pair.Value)));
        if (Camera.main != null) Console.WriteLine("camera at " + Camera.main.transform.position);
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        var made = new GameObject(name);
        if (parent != null) made.transform.SetParent(parent.transform);
        return made;
    }

    /// <summary>
    /// The object has only its Transform when hidden, so no behaviour gets OnDisable. Behaviours
    /// added to it afterwards get no OnEnable until it is shown.
    /// </summary>
    static GameObject Shown(string name, GameObject parent, bool active)
    {
        var made = Make(name, parent);
        made.SetActive(active);
        shown.Add(made);
        return made;
    }

    /// <summary>
    /// The button object is named after its handler, and the click command uses that name.
    /// </summary>
    static GameObject Button(string handler, GameObject panel, UnityAction onClick)
    {
        var made = Make(handler, panel);
        made.AddComponent<Button>().onClick.AddListener(onClick);
        return made;
    }

    static Text Text(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    static AudioSource Sound(string name, GameObject parent)
    {
        var sound = Make(name, parent).AddComponent<AudioSource>();
        sound.clip = new AudioClip { name = name };
        return sound;
    }

    static GameObject Solid(string name)
    {
        var made = Make(name);
        made.AddComponent<Collider>();
        return made;
    }

    static GameObject MainCamera()
    {
        var camera = Make("Main Camera");
        // Camera.main looks the camera up by this tag.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 10, 0);
        camera.AddComponent<Camera>();
        return camera;
    }
}
