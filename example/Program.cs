// The host: Unity's part and no more. It loads a scene, runs frames and takes typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        int width = Array.IndexOf(args, "-screen-width"), height = Array.IndexOf(args, "-screen-height");
        if (width >= 0) Screen.width = int.Parse(args[width + 1]);
        if (height >= 0) Screen.height = int.Parse(args[height + 1]);
        Start(args.Length > 0 ? args[0] : "Menu", args.Length > 1 && !args[1].StartsWith("-") ? Enum.Parse<RuntimePlatform>(args[1]) : RuntimePlatform.LinuxPlayer);
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null && Run(line)) { }
        if (!Application.quitting) Application.Quit();
    }

    /// <summary>Loads the scene on the platform and runs its first frame.</summary>
    public static void Start(string scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        Scenes.Register();
        Engine.Reset();
        Application.platform = platform;
        Engine.Load(scene);
        Engine.Frame();
    }

    /// <summary>Runs one command; false once the program should end.</summary>
    public static bool Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        string rest = string.Join(" ", w.Skip(1));
        try
        {
            switch (w[0])
            {
                case "click": Click(w, rest); Engine.Frame(); break;
                case "set": SetValue(w[1], string.Join(" ", w.Skip(2))); Engine.Frame(); break;
                case "axis": Input.SetAxis(w[1], Number(w[2])); break;
                case "button": Input.SetButton(w[1], w[2] == "1"); break;
                case "key": Input.PressKey(Enum.Parse<KeyCode>(w[1])); Engine.Frame(); break;
                case "mouse": Input.PressMouse(new Vector3(Number(w[1]), Number(w[2]), 0)); Engine.Frame(); break;
                case "wait":
                    for (int i = int.Parse(w[1]); i > 0 && !Application.quitting; i--) Engine.Frame();
                    break;
                case "show": Console.Write(Show(w.Length > 1 ? rest : null)); break;
                case "quit": return false;
                default: Console.WriteLine("unknown command: " + w[0]); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("bad command: " + line);
        }
        return !Application.quitting;
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Click(string[] w, string label)
    {
        Vector3? point = null;
        if (w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            point = new Vector3(x, y, 0);
        foreach (var g in Engine.Active())
        {
            var button = g.GetComponent<Button>();
            var toggle = g.GetComponent<Toggle>();
            if (button == null && toggle == null) continue;
            bool match = point != null
                ? g.transform.parent != null && g.transform.parent.GetComponent<GridLayoutGroup>() != null
                  && Vector3.Magnitude(g.transform.position - point.Value) < 0.5f
                : g.name == label || g.GetComponentInChildren<Text>()?.text == label;
            if (!match) continue;
            try
            {
                if (button != null) button.onClick.Invoke();
                else toggle.isOn = !toggle.isOn;
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message);
            }
            return;
        }
        Console.WriteLine("nothing to click: " + label);
    }

    static void SetValue(string name, string value)
    {
        var g = GameObject.Find(name);
        if (g == null) Console.WriteLine("not found: " + name);
        else if (g.GetComponent<InputField>() != null) g.GetComponent<InputField>().text = value;
        else if (g.GetComponent<Scrollbar>() != null) g.GetComponent<Scrollbar>().value = Number(value);
        else if (g.GetComponent<Dropdown>() is Dropdown d)
        {
            if (int.TryParse(value, out int i) || (i = d.options.IndexOf(value)) >= 0) d.value = i;
            else Console.WriteLine("no option: " + value);
        }
        else Console.WriteLine("nothing to set: " + name);
    }

    /// <summary>The root objects, or the named object's active subtree, as a player would see them.</summary>
    public static string Show(string name = null)
    {
        var sb = new StringBuilder();
        if (name == null)
            foreach (var g in Engine.Roots()) Describe(sb, g, 0);
        else if (GameObject.Find(name) is GameObject found)
            Tree(sb, found, 0);
        else
            sb.AppendLine("not found: " + name);
        return sb.ToString();
    }

    static void Tree(StringBuilder sb, GameObject g, int depth)
    {
        Describe(sb, g, depth);
        foreach (Transform child in g.transform)
            if (child.gameObject.activeSelf) Tree(sb, child.gameObject, depth + 1);
    }

    static void Describe(StringBuilder sb, GameObject g, int depth)
    {
        sb.Append(' ', depth * 2).Append(g.name);
        if (g.tag != "Untagged") sb.Append(" [").Append(g.tag).Append(']');
        if (!g.activeSelf) sb.Append(" (inactive)");
        sb.Append(' ').Append(g.transform.position);
        Vector3 euler = g.transform.rotation.eulerAngles;
        if (euler != Vector3.zero) sb.Append(" rot ").Append(euler);
        foreach (var c in g.GetComponents<Component>())
        {
            switch (c)
            {
                case Text t: sb.Append(" text \"").Append(t.text.Replace("\r\n", " / ")).Append('"'); break;
                case InputField f: sb.Append(" input \"").Append(f.text).Append('"'); break;
                case Image i: sb.Append(" image ").Append(i.sprite?.name ?? "-").Append(' ').Append(i.color); break;
                case SpriteRenderer s: sb.Append(" sprite ").Append(s.sprite?.name ?? "-").Append(' ').Append(s.color).Append(s.flipX ? " flipX" : ""); break;
                case Scrollbar s: sb.Append(" scrollbar ").Append(s.value.ToString("0.##", CultureInfo.InvariantCulture)); break;
                case Dropdown d: sb.Append(" dropdown ").Append(d.options.Count > d.value ? d.options[d.value] : d.value.ToString()); break;
                case Toggle t: sb.Append(t.isOn ? " on" : " off"); break;
                case Camera cam: sb.Append(" rect ").Append(cam.rect); break;
                case AudioSource a: sb.Append(" volume ").Append(a.volume.ToString("0.##", CultureInfo.InvariantCulture)).Append(a.lastPlayed != null ? " played " + a.lastPlayed.name : ""); break;
                case Animator a: sb.Append(" " + Config.nAnimacion + " ").Append(a.GetInteger(Config.nAnimacion)); break;
            }
            if (c is Behaviour b && !b.enabled) sb.Append(" disabled ").Append(c.GetType().Name);
        }
        sb.AppendLine();
    }
}
