// Stand-in for the Unity engine, which is not rebuilt here: the engine's static services that src/
// calls. Saved data lives in memory; the game's art and sound are not here, so Resources hands
// back blank placeholders that are not in the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;

        public static float deltaTime { get; internal set; }
    }

    // The host sets the mouse, its button and the tilt; the loop turns the button into its edges.
    public static class Input
    {
        static bool held;
        static bool wasHeld;
        static bool down;
        static bool up;

        public static Vector3 mousePosition { get; set; }

        public static Vector3 acceleration { get; set; }

        public static void SetMouseButton(bool pressed)
        {
            held = pressed;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        internal static void NextFrame()
        {
            down = held && !wasHeld;
            up = !held && wasHeld;
            wasHeld = held;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return saved.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<(Type, string), Object> loaded = new Dictionary<(Type, string), Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (!loaded.TryGetValue((typeof(T), path), out var asset))
            {
                asset = typeof(T) == typeof(GameObject) ? new GameObject(path, false) : Activator.CreateInstance<T>();
                asset.name = path;
                loaded[(typeof(T), path)] = asset;
            }
            return (T)asset;
        }

        // A sheet of eight sprites, Bomb_0 to Bomb_7 for "Bomb/Bomb".
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string sheet = path.Split('/').Last();
            return Enumerable.Range(0, 8).Select(i => new T { name = sheet + "_" + i }).ToArray();
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            PlayerLoop.LoadScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = PlayerLoop.activeScene };
        }
    }
}
