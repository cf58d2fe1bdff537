// Stand-in for the Unity engine (not rebuilt; see design.md): reads the plain prefab and scene files
// (read only by this stand-in) and builds their objects. One line an object, two spaces of indent a
// level: `Name [tag=T] [layer=L] [active=false] Component Component(field=value ...)`. Values are
// numbers, true/false, enum names, words, `x;y` vectors, and for objects or components the name (or
// path) of an object of the same file; arrays separate their items with `|`. `#` starts a comment.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Prefab
    {
        internal class Node
        {
            public string name, tag = "Untagged", layer, where;
            public bool active = true;
            public List<(string type, string[] fields)> components = new List<(string, string[])>();
            public List<Node> children = new List<Node>();
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public static List<Node> Parse(string file)
        {
            List<Node> roots = new List<Node>();
            List<Node> stack = new List<Node>();
            string[] lines = File.ReadAllLines(file);
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].TrimEnd();
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                int depth = (line.Length - line.TrimStart().Length) / 2;
                List<string> tokens = Tokens(line.Trim());
                Node node = new Node { name = tokens[0], where = file + ":" + (n + 1) };
                foreach (string tok in tokens.Skip(1))
                {
                    if (tok.StartsWith("tag=")) node.tag = tok.Substring(4);
                    else if (tok.StartsWith("layer=")) node.layer = tok.Substring(6);
                    else if (tok.StartsWith("active=")) node.active = bool.Parse(tok.Substring(7));
                    else
                    {
                        int open = tok.IndexOf('(');
                        string[] fields = open < 0 ? new string[0] : tok.Substring(open + 1, tok.Length - open - 2).Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        node.components.Add((open < 0 ? tok : tok.Substring(0, open), fields));
                    }
                }
                stack.RemoveRange(depth, stack.Count - depth);
                if (depth == 0) roots.Add(node); else stack[depth - 1].children.Add(node);
                stack.Add(node);
            }
            return roots;
        }

        static List<string> Tokens(string line)
        {
            List<string> tokens = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i <= line.Length; i++)
            {
                if (i < line.Length && line[i] == '(') depth++;
                if (i < line.Length && line[i] == ')') depth--;
                if (i == line.Length || (line[i] == ' ' && depth == 0))
                {
                    if (i > start) tokens.Add(line.Substring(start, i - start));
                    start = i + 1;
                }
            }
            return tokens;
        }

        /// <summary>Builds the trees, sets their fields, then wakes them (Awake) once all is in place.</summary>
        public static List<GameObject> Build(List<Node> roots, Transform parent)
        {
            List<(Node node, GameObject go)> made = new List<(Node, GameObject)>();
            List<GameObject> built = new List<GameObject>();
            Engine.building++;
            try
            {
                foreach (Node root in roots) built.Add(Create(root, parent, made));
                foreach (var (node, go) in made)
                    foreach (var (type, fields) in node.components)
                    {
                        Component c = go.GetComponent(TypeOf(type, node));
                        foreach (string field in fields) Set(c, field, made, node);
                    }
            }
            finally { Engine.building--; }
            if (Engine.building == 0) foreach (GameObject go in built) Engine.Wake(go);
            return built;
        }

        static GameObject Create(Node node, Transform parent, List<(Node, GameObject)> made)
        {
            GameObject go = new GameObject(node.name) { tag = node.tag, layer = node.layer == null ? 0 : LayerMask.NameToLayer(node.layer) };
            go.transform.SetParent(parent);
            go.transform.localPosition = Vector3.zero;
            go.SetActive(node.active);
            made.Add((node, go));
            foreach (var (type, _) in node.components)
            {
                Type t = TypeOf(type, node);
                if (!typeof(Transform).IsAssignableFrom(t)) go.AddComponent(t);
            }
            foreach (Node child in node.children) Create(child, go.transform, made);
            return go;
        }

        static Type TypeOf(string name, Node node)
        {
            if (types.TryGetValue(name, out Type found)) return found;
            HashSet<string> seen = new HashSet<string>();
            Queue<Assembly> queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            while (queue.Count > 0)
            {
                Assembly a = queue.Dequeue();
                if (!seen.Add(a.FullName) || a.FullName.StartsWith("System") || a.FullName.StartsWith("Microsoft")) continue;
                found = a.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
                if (found != null) return types[name] = found;
                foreach (AssemblyName r in a.GetReferencedAssemblies()) if (!seen.Contains(r.FullName)) queue.Enqueue(Assembly.Load(r));
            }
            throw new FormatException(node.where + ": no component " + name);
        }

        static void Set(Component c, string field, List<(Node node, GameObject go)> made, Node node)
        {
            int eq = field.IndexOf('=');
            string name = field.Substring(0, eq), value = field.Substring(eq + 1);
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(name, all);
                if (f != null) { f.SetValue(c, Convert(value, f.FieldType, made, node)); return; }
                PropertyInfo p = t.GetProperty(name, all);
                if (p != null && p.CanWrite) { p.SetValue(c, Convert(value, p.PropertyType, made, node)); return; }
            }
            throw new FormatException(node.where + ": " + c.GetType().Name + " has no field " + name);
        }

        static object Convert(string v, Type t, List<(Node node, GameObject go)> made, Node node)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            if (t == typeof(string)) return v;
            if (t == typeof(float)) return float.Parse(v, inv);
            if (t == typeof(int)) return int.Parse(v, inv);
            if (t == typeof(bool)) return bool.Parse(v);
            if (t.IsEnum) return Enum.Parse(t, v);
            if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color))
            {
                float[] p = v.Split(';').Select(s => float.Parse(s, inv)).ToArray();
                if (t == typeof(Color)) return new Color(p[0], p[1], p[2], p.Length > 3 ? p[3] : 1);
                Vector3 r = new Vector3(p[0], p[1], p.Length > 2 ? p[2] : 0);
                return t == typeof(Vector2) ? (object)(Vector2)r : r;
            }
            if (t.IsArray)
            {
                string[] parts = v.Split('|');
                Array a = Array.CreateInstance(t.GetElementType(), parts.Length);
                for (int i = 0; i < parts.Length; i++) a.SetValue(Convert(parts[i], t.GetElementType(), made, node), i);
                return a;
            }
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                string[] path = v.Split(new[] { '/' }, 2);
                // The first object in the file with that name wins, so objects with duplicate
                // names cannot be told apart, unlike Unity's files, which refer to objects by
                // their own IDs.
                GameObject go = made.FirstOrDefault(m => m.node.name == path[0]).go;
                if (go != null && path.Length > 1) go = go.transform.Find(path[1])?.gameObject;
                if (go == null) throw new FormatException(node.where + ": no object " + v);
                return t == typeof(GameObject) ? go : (object)go.GetComponent(t);
            }
            if (t == typeof(Sprite)) return Resources.Load<Sprite>(v);
            // Any other Object-typed field, such as a ScriptableObject asset, gets a fresh empty
            // instance that carries only the name, whereas Unity links the saved asset with its
            // data.
            if (typeof(Object).IsAssignableFrom(t)) { Object o = (Object)Activator.CreateInstance(t); o.name = v; return o; }
            throw new FormatException(node.where + ": can't read " + v + " as " + t.Name);
        }
    }
}
