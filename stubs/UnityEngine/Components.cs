// Stand-in for the Unity engine, which is not rebuilt here: the components that src/ calls. There
// is no renderer, no audio device and no animation clip: sprites are squares (Bounds), Play plays
// nothing, and an Animator changes state only through Play, which the host calls for a clip.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }

        public Bounds bounds => new Bounds(transform.position);
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }

        public bool mute { get; set; }

        public void Play()
        {
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state = "";

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(state);
        }

        public void Play(string stateName)
        {
            state = stateName;
        }

        // Back to the first state, with the bools cleared.
        public void Rebind()
        {
            state = "";
            bools.Clear();
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        public bool IsName(string name)
        {
            return state == name;
        }
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.Find("Main Camera").GetComponent<Camera>();

        // The screen shows world units one to one.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class Collider2D : Component
    {
    }

    public class Collider : Component
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
    }

    public class Text : Component
    {
    }
}
