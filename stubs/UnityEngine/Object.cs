// Stand-in for the Unity engine (not rebuilt; see design.md): objects, components and transforms.
// Only the members the game's scripts and the example host call. The frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objName;
        internal bool destroyed;

        public virtual string name { get { return objName; } set { objName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>Builds a prefab from Resources anew.</summary>
        public static Object Instantiate(Object original) { return Prefab.Build(new List<Prefab.Node> { ((GameObject)original).prefab }, null)[0]; }
        /// <summary>
        /// Unlike Unity, which clones a component's whole object and returns the copy's component,
        /// passing a component throws here because the call casts it to GameObject. The copy is
        /// also rebuilt from the prefab file rather than from the original's current state.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static void Destroy(Object obj, float t = 0) { Engine.Destroy(obj, t); }
    }

    public class ScriptableObject : Object { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Prefab.Node prefab;
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        internal GameObject(Prefab.Node template) { prefab = template; name = template.name; }
        public GameObject(string name)
        {
            this.name = name;
            // Every object made this way gets a RectTransform, whereas Unity gives a new
            // GameObject a plain Transform.
            AddComponent<RectTransform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy && Engine.building == 0) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.components.Add(c);
            if (activeInHierarchy && Engine.building == 0) Engine.Awake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        /// <summary>Active objects only, self first, then children depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>
        /// A tag that is not defined just compares false here, while Unity reports an error for it.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        public static GameObject FindGameObjectWithTag(string t)
        {
            foreach (GameObject go in Engine.objects) if (go.tag == t && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public bool CompareTag(string t) { return gameObject.tag == t; }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so changing it calls no OnEnable or OnDisable as Unity's enabled
        /// property does.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // No check for an inactive object, which Unity refuses with an error.
            Coroutine co = new Coroutine { owner = this, routine = routine, frame = Engine.frame };
            if (routine.MoveNext()) Engine.coroutines.Add(co);
            return co;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    /// <summary>No rotation: forward is (0,0,1), up (0,1,0). Position and scale go through the parent chain.</summary>
    public class Transform : Component
    {
        Transform parentTf;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTf; } set { SetParent(value); } }
        public Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public Vector3 up { get { return Vector3.up; } }

        public Vector3 lossyScale { get { return parentTf == null ? localScale : Vector3.Scale(parentTf.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parentTf == null ? localPosition : parentTf.position + Vector3.Scale(parentTf.lossyScale, localPosition); }
            set
            {
                if (parentTf == null) { localPosition = value; return; }
                Vector3 s = parentTf.lossyScale, d = value - parentTf.position;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            if (parentTf != null) parentTf.children.Remove(this);
            parentTf = p;
            if (p != null) p.children.Add(this);
            position = world;
            if (gameObject.activeInHierarchy && Engine.building == 0) Engine.Wake(gameObject);
        }

        /// <summary>A child's name or a path of names; inactive children too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part && !c.destroyed);
                if (t == null) return null;
            }
            return t;
        }

        public void SetAsLastSibling()
        {
            // A root object keeps its place here, while Unity moves it to the end of the scene's
            // root order.
            if (parentTf == null) return;
            parentTf.children.Remove(this);
            parentTf.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// Maps straight onto localPosition and ignores anchors and pivot, unlike Unity, where it
        /// is measured from the anchors.
        /// </summary>
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
    }
}
