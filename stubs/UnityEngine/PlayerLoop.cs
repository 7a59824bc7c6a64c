// Stand-in for the Unity engine, which is not rebuilt here: the engine's frame loop. Frame() is
// the one entry beyond Unity's own names; the host calls it to run a frame of 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static int madeOnDemand;
        internal static string activeScene = "";
        static readonly List<(MonoBehaviour owner, string method, IEnumerator routine, double due, int frame)> scheduled =
            new List<(MonoBehaviour, string, IEnumerator, double, int)>();
        static readonly HashSet<(GameObject, GameObject)> touching2D = new HashSet<(GameObject, GameObject)>();
        static readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static double time;
        static int frameCount;
        static bool inFrame;
        static string sceneToLoad;

        public static void Frame()
        {
            inFrame = true;
            frameCount++;
            // Each frame is a fixed 1/60 s scaled by Time.timeScale, not measured real time as in
            // Unity.
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            Input.NextFrame();
            foreach (var script in behaviours.ToList())
            {
                if (Runs(script) && !script.started)
                {
                    script.started = true;
                    script.Call("Start");
                }
            }
            // Contacts here come from 1 by 1 squares within a unit of each other on both axes,
            // with no Rigidbody needed; Unity sends trigger messages only where one of the pair
            // has a Rigidbody.
            Triggers<Collider2D>(touching2D, "OnTriggerEnter2D", "OnTriggerStay2D", "OnTriggerExit2D");
            Triggers<Collider>(touching, "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit");
            if (Input.GetMouseButtonDown(0))
            {
                // Every active object with a collider whose square holds the mouse gets
                // OnMouseDown, so overlapping ones all get it at once; Unity sends it only to the
                // collider the camera ray hits first.
                foreach (var clicked in scene.Where(o => o.activeInHierarchy && HasCollider(o)).ToList())
                {
                    if (new Bounds(clicked.transform.position).Contains(Input.mousePosition))
                    {
                        clicked.Message("OnMouseDown");
                    }
                }
            }
            foreach (var script in behaviours.ToList())
            {
                if (Runs(script) && script.started)
                {
                    script.Call("Update");
                }
            }
            RunScheduled();
            inFrame = false;
            if (sceneToLoad != null)
            {
                LoadScene(sceneToLoad);
            }
        }

        // Asked for during a frame, the load takes effect at its end.
        internal static void LoadScene(string name)
        {
            if (inFrame)
            {
                sceneToLoad = name;
                return;
            }
            foreach (var gameObject in scene)
            {
                gameObject.inScene = false;
            }
            scene.Clear();
            behaviours.Clear();
            scheduled.Clear();
            touching2D.Clear();
            touching.Clear();
            madeOnDemand = 0;
            sceneToLoad = null;
            activeScene = name;
        }

        internal static void Remove(GameObject gameObject)
        {
            gameObject.inScene = false;
            scene.Remove(gameObject);
            behaviours.RemoveAll(b => b.gameObject == gameObject);
        }

        // Waits are in scaled time, so nothing scheduled moves on while Time.timeScale is 0.
        internal static void Schedule(MonoBehaviour owner, string method, IEnumerator routine, float delay)
        {
            scheduled.Add((owner, method, routine, time + delay, frameCount + 1));
        }

        internal static bool IsScheduled(MonoBehaviour owner, string method)
        {
            return scheduled.Any(item => item.owner == owner && item.method == method);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Schedule(owner, null, routine, routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            }
        }

        static void RunScheduled()
        {
            foreach (var item in scheduled.ToList())
            {
                var gameObject = item.owner.gameObject;
                if (!gameObject.inScene || item.routine != null && !gameObject.activeInHierarchy)
                {
                    scheduled.Remove(item);
                }
                else if (item.frame <= frameCount && item.due <= time + 1e-6)
                {
                    scheduled.Remove(item);
                    if (item.routine == null)
                    {
                        item.owner.Call(item.method);
                    }
                    else
                    {
                        Resume(item.owner, item.routine);
                    }
                }
            }
        }

        static bool Runs(MonoBehaviour script)
        {
            return script.gameObject.inScene && script.gameObject.activeInHierarchy;
        }

        static bool HasCollider(GameObject gameObject)
        {
            return gameObject.Get<Collider2D>() != null || gameObject.Get<Collider>() != null;
        }

        // Squares that overlap or touch; each side's scripts hear of the other side's collider.
        static void Triggers<T>(HashSet<(GameObject, GameObject)> before, string enter, string stay, string exit) where T : Component
        {
            var bodies = scene.Where(o => o.activeInHierarchy && o.Get<T>() != null).ToList();
            var now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < bodies.Count; i++)
            {
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    Vector3 a = bodies[i].transform.position, b = bodies[j].transform.position;
                    if (Math.Abs(a.x - b.x) <= 1 && Math.Abs(a.y - b.y) <= 1)
                    {
                        now.Add((bodies[i], bodies[j]));
                    }
                }
            }
            foreach (var pair in now)
            {
                if (!before.Contains(pair))
                {
                    Tell<T>(pair, enter);
                }
                Tell<T>(pair, stay);
            }
            foreach (var pair in before.Except(now).ToList())
            {
                Tell<T>(pair, exit);
            }
            before.Clear();
            before.UnionWith(now);
        }

        static void Tell<T>((GameObject, GameObject) pair, string message) where T : Component
        {
            pair.Item1.Message(message, pair.Item2.Get<T>());
            pair.Item2.Message(message, pair.Item1.Get<T>());
        }
    }
}
