// The host's part of the game: loads a level, attaches the scripts its scene would hold, plays the
// commands (clicks, drags, tilt, time) and prints what came of it. See README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Run is a single pass: load the scene, attach the hint and level scripts, reset the static input
/// and time, then play the commands from left to right. The first fault stops the run with 1.
/// </summary>
public static class Play
{
    // What each scene holds beside its hint; objects not named here come on demand.
    static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>
    {
        ["Medical"] = () => Attach<MedicalControll>("MedicalControll"),
        ["Bomb"] = () => Attach<BombControll>("BombControll"),
        ["Kitchen"] = () => Attach<KitchenControll>("KitchenControll"),
        ["Orest"] = () => Attach<OrestControll>("OrestControll"),
        ["Pool"] = () => Attach<PoolControll>("PoolControll"),
        ["Gym"] = () => Attach<GymControll>("GymControll"),
        ["Park"] = () => Attach<ParkControll>("ParkControll"),
        ["Programmers"] = () => Attach<ProgrammersControll>("ProgrammersControll"),
        ["Cosmos"] = () => Attach<CosmosControll>("CosmosControll"),
        ["Office"] = () => Attach<OfficeControll>("OfficeControll"),
        ["Shower"] = () =>
        {
            // Red and Blue get a Collider2D beside their trigger scripts, because the frame loop
            // reports trigger contacts and clicks only for objects that hold a collider.
            Attach<ShowerControll>("ShowerControll");
            Attach<RedTrigger>("Red");
            Attach<Collider2D>("Red");
            Attach<BlueTrigger>("Blue");
            Attach<Collider2D>("Blue");
        },
        ["Fly"] = () =>
        {
            // FlyGO and Monitor both need a Collider2D for their overlap to be reported, and FlyGO
            // needs one for a click to reach its script.
            Attach<FlyControll>("FlyGO");
            Attach<Collider2D>("FlyGO");
            Attach<Collider2D>("Monitor");
        },
        ["SkatePark"] = () =>
        {
            Attach<SkateParkControll>("SkateParkControll");
            Attach<Collider2D>("SkateParkControll");
            Attach<Collider2D>("Man");
        },
        ["Bicycle"] = () =>
        {
            Attach<Bicycle>("Hero");
            Attach<Collider2D>("Hero");
            Attach<Generation>("Generation");
            // The prefab outlives the scene; GetComponent adds each part the first time only.
            var holl = Resources.Load<GameObject>("Bicycle/Prefab/Holl");
            // Attach is not used here because GameObject.Find searches only the scene, where it
            // would make a new object named Holl instead of reaching the loaded prefab.
            holl.GetComponent<HollControll>();
            holl.GetComponent<Collider2D>();
        },
        ["Level11"] = () => { },
        ["PodskazkaSM"] = () =>
        {
            // The script keeps the HelpText object itself, which stays usable if HelpText is later
            // set inactive; GameObject.Find would then give null for it.
            Attach<PodskazkaSM>("PodskazkaSM").HelpText = GameObject.Find("HelpText");
            // These two take the 3D Collider, so their contact arrives through OnTriggerEnter,
            // OnTriggerStay and OnTriggerExit rather than the 2D messages.
            Attach<Collider>("PodskazkaSM");
            Attach<Collider>("TriggerforTP");
        },
    };

    public static int Main(string[] args)
    {
        return Run(args);
    }

    public static int Run(params string[] args)
    {
        // An empty argument list or an unknown level prints the known names and returns 1 before
        // any scene is loaded.
        if (args.Length == 0 || !Levels.ContainsKey(args[0]))
        {
            Console.WriteLine("levels: " + string.Join(", ", Levels.Keys));
            return 1;
        }
        // The load happens outside a frame, so it takes effect at once and drops the last run's
        // objects, scripts and schedules, while PlayerPrefs are kept between runs.
        SceneManager.LoadScene(args[0]);
        if (args[0] == "Level11")
        {
            Attach<Level11HintNavigation>("Hint");
        }
        else
        {
            Attach<HintNavigation>("Hint");
        }
        Levels[args[0]]();
        // Time.timeScale and the mouse button are static and survive the scene load, so they are
        // reset here; a run that ended with a hint open leaves timeScale at 0.
        Time.timeScale = 1;
        Input.SetMouseButton(false);

        for (int i = 1; i < args.Length;)
        {
            string command = args[i];
            // count is the number of words after the command: "move Red 0 3" gives 3 and moves i
            // on by 4.
            int count = command switch
            {
                "tilt" or "click" or "wait" => 1,
                "pref" or "anim" or "send" => 2,
                "move" or "drag" => 3,
                _ => -1,
            };
            // With 5 arguments and "drag" at index 2, 2 + 3 = 5 is past the end, so a command cut
            // short is reported as unknown.
            if (count < 0 || i + count >= args.Length)
            {
                Console.WriteLine("unknown command: " + string.Join(" ", args.Skip(i)));
                return 1;
            }
            string[] words = args.Skip(i + 1).Take(count).ToArray();
            i += count + 1;
            GameObject target = null;
            // Find gives null only where objects of that name exist and all are inactive; a name
            // not yet seen is made on demand.
            if (command != "pref" && command != "tilt" && command != "wait")
            {
                target = GameObject.Find(words[0]);
                if (target == null)
                {
                    Console.WriteLine(words[0] + " is hidden: GameObject.Find does not give it");
                    return 1;
                }
            }
            switch (command)
            {
                case "pref":
                    PlayerPrefs.SetInt(words[0], int.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "move":
                    target.transform.position = new Vector3(Number(words[1]), Number(words[2]), 0);
                    break;
                case "anim":
                    target.GetComponent<Animator>().Play(words[1]);
                    break;
                case "tilt":
                    Input.acceleration = new Vector3(Number(words[0]), 0, 0);
                    break;
                case "click":
                    // Press and release fall in two frames, so the loop sees a down edge and then
                    // an up edge at the object's centre, which lies inside its 1 by 1 square.
                    Input.mousePosition = target.transform.position;
                    Input.SetMouseButton(true);
                    PlayerLoop.Frame();
                    Input.SetMouseButton(false);
                    PlayerLoop.Frame();
                    break;
                case "drag":
                    Drag(target, Number(words[1]), Number(words[2]));
                    break;
                case "wait":
                    // Frames are counted at 60 a second whatever the time scale: "wait 1.1" runs
                    // 66 frames, and "wait 0.005" rounds to 0 and runs none.
                    for (int frame = (int)Math.Round(Number(words[0]) * 60); frame > 0; frame--)
                    {
                        PlayerLoop.Frame();
                    }
                    break;
                case "send":
                    target.SendMessage(words[1]);
                    break;
            }
        }

        // FindObjectsOfType gives only active objects, so hidden panels are left out of this list.
        var active = UnityEngine.Object.FindObjectsOfType<GameObject>().Select(o => o.name);
        Console.WriteLine("active: " + string.Join(", ", active));
        Console.WriteLine($"scene={SceneManager.GetActiveScene().name} Levels={PlayerPrefs.GetInt("Levels")} timeScale={Time.timeScale}");
        return 0;
    }

    /// <summary>
    /// A new T is added even where the object already holds one.
    /// </summary>
    static T Attach<T>(string name) where T : Component, new()
    {
        return GameObject.Find(name).AddComponent<T>();
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    // The button goes down on the object, the mouse moves at most 0.25 a frame so that a dragged
    // sprite stays under it, and the button goes up at (x, y).
    static void Drag(GameObject target, float x, float y)
    {
        Vector3 start = target.transform.position;
        Input.mousePosition = start;
        Input.SetMouseButton(true);
        PlayerLoop.Frame();
        float dx = x - start.x, dy = y - start.y;
        // A drag of 3 units straight up gives 12 steps of 0.25, and a drag of zero length gives 0
        // steps, so the button is released where it was pressed.
        int steps = (int)Math.Ceiling(Math.Sqrt(dx * dx + dy * dy) / 0.25);
        for (int step = 1; step <= steps; step++)
        {
            Input.mousePosition = new Vector3(start.x + dx * step / steps, start.y + dy * step / steps, 0);
            PlayerLoop.Frame();
        }
        Input.SetMouseButton(false);
        PlayerLoop.Frame();
    }
}
