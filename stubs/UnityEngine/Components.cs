// Stand-in for the Unity engine's camera, animation, sound and sprite components (not the
// engine): no rendering, no sound; blank placeholder art.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // For an orthographic view of the screen's shape.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = 2 * orthographicSize, width = height * Screen.width / Screen.height;
            var c = transform.position;
            return new Vector3(c.x + (position.x / Screen.width - 0.5f) * width, c.y + (position.y / Screen.height - 0.5f) * height, c.z + position.z);
        }
    }

    public class Animator : Behaviour
    {
        internal string state = "";
        // For a state, the method that playing it sends to this object's components, as a
        // clip's animation event does.
        public Dictionary<string, string> events = new Dictionary<string, string>();

        public void Play(string stateName)
        {
            if (!enabled) return;
            state = stateName;
            if (events.TryGetValue(stateName, out var method)) Engine.SendToObject(gameObject, method);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { name = state };
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public bool IsName(string name) => this.name == name;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }
}
