// Stand-in for the Unity engine (not rebuilt; see design.md): the orthographic camera, Resources
// (plain prefab files, tables, placeholder sprites beside the assembly), and sprites, audio,
// animator and particles, which only keep what they are told.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2 * HalfWidth) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2 * HalfWidth, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
        }
    }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() { isPlaying = clip != null; }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        public string lastTrigger;
        public void SetTrigger(string name) { lastTrigger = name; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        static string File(string path, string ext) { return Path.Combine(AppContext.BaseDirectory, "Resources", path + ext); }

        /// <summary>A prefab (path.prefab) that Instantiate builds anew.</summary>
        public static Object Load(string path)
        {
            if (!prefabs.TryGetValue(path, out GameObject go) && System.IO.File.Exists(File(path, ".prefab")))
                prefabs[path] = go = new GameObject(Prefab.Parse(File(path, ".prefab"))[0]);
            return go;
        }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
                return System.IO.File.Exists(File(path, ".txt")) ? new TextAsset { name = Path.GetFileName(path), text = System.IO.File.ReadAllText(File(path, ".txt")) } as T : null;
            if (typeof(T) == typeof(Sprite))
                return System.IO.File.Exists(File(path, ".png")) ? new Sprite { name = Path.GetFileName(path) } as T : null;
            return Load(path) as T;
        }
    }
}
