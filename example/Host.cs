// The host's part (see design.md): registers the scenes (0 and 1 "Loading", 2 "Game"), launches
// scene 0, runs one frame a step and reads the player's input as typed commands, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string output = Run(line);
            if (output != null) Console.WriteLine(output);
        }
    }

    public static void Start()
    {
        string scenes = Path.Combine(AppContext.BaseDirectory, "Scenes");
        Engine.AddScene("Loading", Path.Combine(scenes, "Loading.txt"));
        Engine.AddScene("Loading", Path.Combine(scenes, "Loading.txt"));
        Engine.AddScene("Game", Path.Combine(scenes, "Game.txt"));
        Engine.LoadScene(0);
    }

    /// <summary>Runs one command and returns what it has to say, or null.</summary>
    public static string Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return null;
        try
        {
            switch (w[0])
            {
                case "frames": return Frames(int.Parse(w[1]));
                case "axis": Engine.SetAxis("Horizontal", float.Parse(w[1], CultureInfo.InvariantCulture)); return null;
                case "key": Engine.PressKey(Enum.Parse<KeyCode>(w[1])); return null;
                case "state": return State();
                case "text":
                    Text text = Target(w[1]).GetComponent<Text>();
                    if ((object)text == null) throw new ArgumentException("no Text on " + w[1]);
                    return text.text ?? "";
                case "click":
                case "down":
                case "up":
                case "drop":
                    GameObject target = Target(w[1]);
                    Engine.Pointer(w[0], target, w[0] == "drop" ? (Vector2)Input.mousePosition : (Vector2)target.transform.position);
                    return null;
                case "drag":
                    Engine.Pointer("drag", Target(w[1]), new Vector2(float.Parse(w[2], CultureInfo.InvariantCulture), float.Parse(w[3], CultureInfo.InvariantCulture)));
                    return null;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            return "bad command: " + line + " (" + e.Message + ")";
        }
        return "unknown command: " + line;
    }

    static GameObject Target(string name)
    {
        GameObject go = Engine.Find(name);
        if (go == null) throw new ArgumentException("no active object " + name);
        return go;
    }

    /// <summary>Steps the frames; a scene change is reported with the loading bar it left.</summary>
    static string Frames(int count)
    {
        string said = null;
        for (int i = 0; i < count; i++)
        {
            int scene = SceneManager.GetActiveScene().buildIndex;
            GameObject loading = Engine.Find("LoadingText");
            Text bar = loading == null ? null : loading.GetComponent<Text>();
            Engine.Step();
            if (SceneManager.GetActiveScene().buildIndex != scene)
                said = (said == null ? "" : said + "\n") + "scene " + SceneManager.GetActiveScene().name + ((object)bar == null ? "" : " (loading bar " + bar.text + ")");
        }
        return said;
    }

    /// <summary>One line: level, lives, fish, rings, bells, enemies defeated, the player, whether play is stopped, the open screens.</summary>
    public static string State()
    {
        Manager m = Manager.Instance;
        Vector3 p = m.player == null ? Vector3.zero : m.player.transform.position;
        string open = m.uiDic == null ? "" : string.Join(",", m.uiDic.Where(kv => kv.Value != null && kv.Value.gameObject.activeSelf).Select(kv => kv.Key));
        return string.Format(CultureInfo.InvariantCulture, "level={0} life={1} fish={2} ring={3} bells={4} enemies={5} player=({6:F2},{7:F2}) stop={8} open={9}",
            m.LvNumber, m.Life, m.Fish, m.Ring, m.RingSum, m.EnemyCount, p.x, p.y, m.isStop, open);
    }
}
