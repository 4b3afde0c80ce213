// The start: a host program that does Unity's part for the game. It builds each level the scripts
// load, runs the stand-in engine's frame loop, takes typed commands and prints what the screen
// would show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Host
{
    /// <summary>The pointer enter and exit handlers that the levels bind to their UI objects.</summary>
    static readonly Dictionary<GameObject, UnityAction[]> s_Hovers = new Dictionary<GameObject, UnityAction[]>();

    static void Main() { Run(Console.In); }

    public static void Run(TextReader input)
    {
        Start();
        string line;
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null) Execute(line);
    }

    /// <summary>Registers the levels, loads level 0 and runs its first frame.</summary>
    public static void Start()
    {
        Engine.RegisterLevel(0, Menu.Build);
        Engine.RegisterLevel(1, Match.Build);
        Engine.RegisterLevel(2, Results.Build);
        Engine.QuitRequested = false;
        Time.timeScale = 1f;
        Loads(() => Engine.Load(0));
    }

    /// <summary>One frame of 0.02 s; a level loaded at its end is started with a frame of its own.</summary>
    static void Frame() { Loads(Engine.Frame); }

    /// <summary>Runs step; a level that it loads is logged and started with a frame of its own.</summary>
    static bool Loads(Action step)
    {
        int loads = Engine.LevelLoads;
        step();
        if (Engine.LevelLoads == loads) return false;
        Engine.Log("level " + Engine.Level + " loaded");
        Frame();
        return true;
    }

    /// <summary>
    /// The event system's turn at the end of a frame: the handler runs, a level it asks for loads
    /// before the old level runs again, and one frame follows.
    /// </summary>
    static void Event(UnityAction handler)
    {
        Guard(handler);
        if (!Loads(Engine.LoadPending)) Frame();
    }

    public static void Hover(GameObject go, UnityAction enter, UnityAction exit)
    {
        foreach (var gone in s_Hovers.Keys.Where(key => key == null).ToList()) s_Hovers.Remove(gone);
        s_Hovers[go] = new[] { enter, exit };
    }

    public static void Execute(string line)
    {
        var words = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        string arg = words.Length > 1 ? words[1].Trim() : null;
        switch (words[0])
        {
            case "click":
                var target = Active(arg);
                var button = target == null ? null : target.GetComponent<Button>();
                if (button == null || !button.enabled) Engine.Log(arg + " is not clickable");
                else Event(button.onClick.Invoke);
                break;
            case "enter":
            case "exit":
                var hovered = Active(arg);
                if (hovered == null || !s_Hovers.ContainsKey(hovered)) Engine.Log(arg + " has no pointer handlers");
                else Event(s_Hovers[hovered][words[0] == "enter" ? 0 : 1]);
                break;
            case "axis":
                var parts = (arg ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2 && Number(parts[1], out float value)) Input.SetAxis(parts[0], value);
                else Engine.Log("bad value: " + line);
                break;
            case "press":
            case "release":
                Input.SetButton(arg, words[0] == "press");
                break;
            case "wait":
                if (!Number(arg, out float seconds)) Engine.Log("bad value: " + line);
                int frames = (int)Math.Round(seconds / Time.fixedDeltaTime);
                for (int i = 0; i < frames && !Engine.QuitRequested; i++) Frame();
                break;
            case "show":
                Show(arg);
                break;
            default:
                Engine.Log("unknown command: " + line);
                break;
        }
    }

    static bool Number(string text, out float value) { return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value); }

    static void Guard(UnityAction action)
    {
        try { action(); }
        catch (Exception e) { Engine.LogException(e); }
    }

    /// <summary>The active object of the running level with that name.</summary>
    static GameObject Active(string name)
    {
        return Engine.Objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
    }

    static void Show(string name)
    {
        Engine.Log("level " + Engine.Level);
        foreach (var go in Engine.Objects)
            if (name == null ? go.activeInHierarchy : go.name == name)
                Engine.Log(Describe(go));
    }

    static string Describe(GameObject go)
    {
        var parts = new List<string>();
        var rect = go.transform as RectTransform;
        parts.Add(go.name + (go.activeInHierarchy ? " " : " [inactive] ")
            + (rect != null ? rect.anchoredPosition.ToString() : go.transform.position.ToString()));
        foreach (var c in go.GetComponents<Component>())
        {
            if (c is Text text) parts.Add("Text \"" + text.text + "\" " + text.color);
            else if (c is Image image)
                parts.Add("Image " + (image.sprite == null ? "none" : image.sprite.name) + " fill " + F(image.fillAmount) + " alpha " + F(image.color.a));
            else if (c is Button b) parts.Add("Button " + (b.enabled ? "enabled" : "disabled"));
            else if (c is Behaviour) parts.Add(c.GetType().Name + Fields(c));
        }
        return string.Join(" | ", parts);
    }

    /// <summary>The public number, bool and string fields, and arrays of them.</summary>
    static string Fields(object o)
    {
        var s = "";
        foreach (var f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.Name == "enabled") continue;
            var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            if (!(type.IsPrimitive || type == typeof(string))) continue;
            var value = f.GetValue(o);
            s += " " + f.Name + "=" + (value is Array a ? "[" + string.Join(", ", a.Cast<object>().Select(F)) + "]" : F(value));
        }
        return s;
    }

    static string F(object v) { return v is float f ? f.ToString("0.##", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture); }
}
