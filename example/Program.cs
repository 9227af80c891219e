// Does the Unity player's part: builds the scenes and reads typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Keyed by a command's first word: the first command with a name creates its device, and later
    /// commands reuse it, so "a start" and "a buttonSouth" act on one pad.
    /// </summary>
    private static readonly Dictionary<string, InputDevice> s_pads = new();
    // The lobby's spawn points, or the thrower's: their children are shown.
    private static GameObject[] s_spawns;

    /// <summary>
    /// This is subscribed before Start loads any scene, so each LoadScene call builds that scene's
    /// objects through Build.
    /// </summary>
    static Program() => SceneManager.sceneLoaded += Build;

    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;) { Console.WriteLine(Run(line)); }
    }

    public static void Start()
    {
        // Each face is a 1x1 blank texture named after the face. Its index sets the scale and
        // offset, so "owl" at index 2 gets scale 3 and offset (2, 0).
        var looks = new CharacterListData { players = new[] { "fox", "cat", "owl" }.Select((face, index) =>
            new CharacterAppearanceData { faceTexture = Blank(face), scale = 1 + index, offset = new Vector2(index, 0) }).ToArray() };
        var slots = new PlayerSlotsData { slots = new[] { "red", "blue", "green", "gold" }.Select(outfit => new PlayerSlotData { outfit = Blank(outfit) }).ToArray() };
        Add<GameManager>(looks, slots);
        // GameManager wakes inside Add and marks itself kept, so this load, which destroys every
        // object not kept, leaves it alive.
        SceneManager.LoadScene("Lobby");
    }

    public static string Run(string command)
    {
        string[] words = command.Split(' ');
        if (words[0] == "wait")
        {
            // Runs 0.1 s frames while more than 0.05 s is left, so "wait 2.1" gives 21 frames. The
            // margin absorbs float error from the repeated subtraction.
            for (float left = float.Parse(words[1]); left > 0.05f; left -= 0.1f) { MonoBehaviour.RunFrame(0.1f); }
        }
        else if (words[0] == "lobby") { SceneManager.LoadScene("Lobby"); }
        else if (words[0] == "land") { Shown().FindAll(shown => shown.GetComponent<Rigidbody>() != null).ForEach(UnityEngine.Object.Destroy); }
        else
        {
            s_pads.TryAdd(words[0], new InputDevice());
            // A third word sets the control's value, and it defaults to 1: "a dpad/x -1" moves
            // device a's d-pad x axis to -1.
            s_pads[words[0]].Move(words[1], words.Length > 2 ? float.Parse(words[2]) : 1);
        }
        // The first line gives the time to one decimal and the scene name, followed by one line
        // for each shown object.
        return string.Join("\n", Shown().Select(Describe).Prepend($"{Time.time:F1}s {SceneManager.GetActiveScene().name}"));
    }

    /// <summary>
    /// Only direct children of the current spawn points count. s_spawns is set when a scene is
    /// built, so Start must run before Run.
    /// </summary>
    private static List<GameObject> Shown() => s_spawns.SelectMany(spawn => spawn.transform.m_children).Select(child => child.gameObject).ToList();

    private static string Describe(GameObject shown)
    {
        // Thrown objects print their name and velocity. Others print their face and body texture
        // names, plus "ready" when their ready child is active.
        if (shown.GetComponent<Rigidbody>() is Rigidbody thrown) { return $"{shown.name} {thrown.velocity}"; }
        string Texture(string part) => shown.transform.Find(part).GetComponent<Renderer>().material.mainTexture.name;
        return Texture("face") + " " + Texture("body") + (shown.transform.Find("ready").gameObject.activeSelf ? " ready" : "");
    }

    private static Texture2D Blank(string name) => new Texture2D(1, 1) { name = name };

    private static GameObject Make(string name, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.transform.SetParent(parent?.transform);
        return made;
    }

    private static void Build(Scene scene)
    {
        if (scene.name == "Lobby")
        {
            // The prefab stays at the top level, not under a spawn, so Shown never lists it.
            GameObject prefab = Make("player");
            prefab.AddComponent<Animator>();
            prefab.AddComponent<PlayerAppearance>();
            Make("face", prefab).AddComponent<Renderer>();
            Make("body", prefab).AddComponent<Renderer>();
            Make("ready", prefab).SetActive(false);
            s_spawns = new[] { Make("spawn"), Make("spawn"), Make("spawn"), Make("spawn") };
            Add<MenuManager>(prefab, s_spawns);
        }
        if (scene.name == "GameScene")
        {
            GameObject[] thrown = { Make("rock"), Make("egg") };
            foreach (GameObject prefab in thrown) { prefab.AddComponent<Rigidbody>(); }
            GameObject aim = Make("aim");
            aim.transform.localPosition = new Vector3(0, 2, 8);
            s_spawns = new[] { Make("spawn") };
            // Turned 90 degrees about the up axis.
            s_spawns[0].transform.rotation = new Quaternion(0, MathF.Sqrt(0.5f), 0, MathF.Sqrt(0.5f));
            Add<NPCThrower>(thrown, s_spawns[0], aim);
        }
    }

    // Fills the Inspector fields, declared first, before the component wakes.
    private static void Add<T>(params object[] values) where T : MonoBehaviour, new()
    {
        GameObject holder = Make(typeof(T).Name);
        // Starting inactive keeps the component asleep until SetActive(true) below, after its
        // fields are set.
        holder.SetActive(false);
        T component = holder.AddComponent<T>();
        // Zip stops at the shorter sequence, so any fields past the given values keep their
        // initialisers.
        foreach (var (field, value) in typeof(T).GetRuntimeFields().Zip(values)) { field.SetValue(component, value); }
        holder.SetActive(true);
    }
}
