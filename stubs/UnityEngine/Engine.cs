// Stand-in for Unity's engine (UnityEngine), not the engine: its clock, scene loading, saved
// prefs, log, random numbers, resources, input and IMGUI buttons. The console start in example/
// sets the clock, the input and the loaded scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float timeSinceLevelLoad;
    }

    public static class Application
    {
        // The game's scene order: 0 "mmm", then "Level1" to "Level15".
        static readonly string[] levels = Enumerable.Range(0, 16).Select(i => i == 0 ? "mmm" : "Level" + i).ToArray();

        public static string loadedLevelName;
        public static int loadedLevel => Array.IndexOf(levels, loadedLevelName);
        // The scene LoadLevel asked for; the start builds it once the current command is done.
        public static string levelToLoad;

        public static void LoadLevel(string name) => levelToLoad = name;

        public static void LoadLevel(int index) => levelToLoad = levels[index];
    }

    // The keys outlive a run in a plain file of "key value" lines, read on first use, written by Save.
    public static class PlayerPrefs
    {
        public static string path = "playerprefs.txt";
        static Dictionary<string, int> keys;

        public static Dictionary<string, int> Keys => keys ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split(' ')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Keys.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value) => Keys[key] = value;

        public static void DeleteAll() => keys = new Dictionary<string, int>();

        public static void Save() => File.WriteAllLines(path, Keys.Select(pair => pair.Key + " " + pair.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The max is left out, as in Unity's integer Range.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    // No prefabs or art here: each load is a blank placeholder named after its path.
    public static class Resources
    {
        public static Object Load(string path) => new GameObject(path, false);

        public static Object Load(string path, Type systemTypeInstance) =>
            systemTypeInstance == typeof(AudioClip) ? new AudioClip { name = path } : Load(path);
    }

    public static class Input
    {
        // The left button's state for one frame, set by the start: "down", "drag", "up" or null.
        public static string mouse;
        public static Vector3 mousePosition;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouse == "down";

        public static bool GetMouseButton(int button) => button == 0 && (mouse == "down" || mouse == "drag");

        public static bool GetMouseButtonUp(int button) => button == 0 && mouse == "up";

        // The start has no keyboard commands, so no key goes down.
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public enum KeyCode { Escape }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
    }

    public static class GUI
    {
        // The start's click for this frame's OnGUI, origin top left, else null.
        public static Vector2? click;
        // The buttons this frame's OnGUI drew, for the start's printout.
        public static readonly List<string> drawn = new List<string>();

        public static bool Button(Rect position, string text)
        {
            drawn.Add(text + " at " + position.x + "," + position.y);
            return click.HasValue && position.Contains(click.Value);
        }
    }
}
