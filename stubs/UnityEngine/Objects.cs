// Stand-in for the Unity engine, which is not rebuilt here: objects, components and scripts, with
// only the members that src/ and example/ call. There are no scene files: GameObject.Find makes
// an object on demand where none of that name exists.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here, and the rotation argument is ignored; Unity
            // clones any Object and applies the rotation.
            return (T)(Object)((GameObject)(Object)original).Clone(position);
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                // Removal takes effect at once and only for GameObjects, whereas Unity destroys at
                // the end of the current frame and also destroys single components.
                PlayerLoop.Remove(gameObject);
            }
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return PlayerLoop.scene.Where(o => o.activeInHierarchy).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool inScene;

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = Add(new Transform());
            if (inScene)
            {
                PlayerLoop.scene.Add(this);
            }
        }

        public Transform transform { get; }

        public bool activeInHierarchy => active;

        // The active object of that name; null where only inactive ones exist, as in Unity. Where
        // none exists at all, the scene is taken to hold one: the n-th such object stands at (2n, 0).
        public static GameObject Find(string name)
        {
            var named = PlayerLoop.scene.Where(o => o.name == name).ToList();
            if (named.Count > 0)
            {
                return named.FirstOrDefault(o => o.active);
            }
            var made = new GameObject(name, true);
            made.transform.position = new Vector3(2 * ++PlayerLoop.madeOnDemand, 0, 0);
            return made;
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>() where T : Component, new()
        {
            // A missing component is added here, where Unity's GetComponent gives null.
            return Get<T>() ?? AddComponent<T>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return Add(new T());
        }

        public void SendMessage(string methodName)
        {
            Message(methodName);
        }

        internal T Get<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script && inScene)
            {
                PlayerLoop.behaviours.Add(script);
            }
            return component;
        }

        internal void Message(string methodName, params object[] args)
        {
            if (inScene && active)
            {
                foreach (var script in components.OfType<MonoBehaviour>().ToList())
                {
                    script.Call(methodName, args);
                }
            }
        }

        internal GameObject Clone(Vector3 position)
        {
            var copy = new GameObject(name + "(Clone)", true) { active = active };
            copy.transform.position = position;
            foreach (var component in components.Where(c => !(c is Transform)))
            {
                copy.Add(component.Copy());
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component, new()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        public void Translate(Vector3 translation)
        {
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the method up to its first yield at once; PlayerLoop resumes it.
        public void StartCoroutine(string methodName)
        {
            PlayerLoop.Resume(this, (IEnumerator)Call(methodName));
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.Schedule(this, methodName, null, time);
        }

        public bool IsInvoking(string methodName)
        {
            return PlayerLoop.IsScheduled(this, methodName);
        }

        // Messages are found by name, private methods too, as Unity does.
        internal object Call(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != args.Length)
            {
                return null;
            }
            return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
