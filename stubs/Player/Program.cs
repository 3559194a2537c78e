// The host's part: starts one MonoBehaviour of the program in a fresh scene, runs frames and takes commands on stdin.
// Usage: mono Player.exe <MonoBehaviour class name>; stdin: screen | click <name or text> [<x> <y>] | drag <name> <dx> <dy> | type <name> <text> | wait <seconds> | quit
// (click at x y touches that point of the object's rect, 0..1 from its lower left, else its centre; drag presses at the
// object's centre, moves by dx dy pixels over half a second and releases; type also picks a Dropdown option by its text
// or index, sets a Slider's value and a date picker's date, yyyy-MM-dd.)
// What the OS hands the app: intent <text> (a native intent, as Android's side sends it) | clipboard <text>.
// What the user holding the device does: device <pitch degrees> [<x> <z>] (the AR camera's tilt and place in metres).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class PlayerMain
{
    static readonly BlockingCollection<string> commands = new BlockingCollection<string>();

    public static int Main(string[] args)
    {
        Console.OutputEncoding = new UTF8Encoding(false);
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: Player.exe <MonoBehaviour class name>");
            return 2;
        }
        var type = findBehaviour(args[0]);
        if (type == null) return 2;

        // an empty first frame: this thread is the main thread, with Unity's synchronization context, before any script runs
        EngineLoop.runFrame();
        EngineLoop.runOnLoadMethods(type.Assembly, RuntimeInitializeLoadType.BeforeSceneLoad);
        // a fresh scene as Unity makes one: a main camera, then the started component
        var cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        // a test scene whose UI its scene held: the view of the component's name, where one ships
        // (not a view that holds the component itself)
        var view = Resources.Load<GameObject>(type.Name);
        if (view != null && view.GetComponent(type) != null) view = null;
        var go = view != null ? UnityEngine.Object.Instantiate(view) : new GameObject(type.Name);
        go.name = type.Name;
        go.AddComponent(type);
        EngineLoop.runOnLoadMethods(type.Assembly, RuntimeInitializeLoadType.AfterSceneLoad);

        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) commands.Add(line);
        }) { IsBackground = true };
        reader.Start();

        while (!EngineLoop.quitRequested)
        {
            EngineLoop.runPacedFrame();
            while (!EngineLoop.quitRequested && commands.TryTake(out var cmd)) run(cmd.Trim());
        }
        EngineLoop.reset();
        Console.Out.Flush();
        Environment.Exit(0);
        return 0;
    }

    /// <summary>The MonoBehaviour type with this full or simple name in the program's assembly.</summary>
    static Type findBehaviour(string name)
    {
        var asm = Assembly.Load("Assembly-CSharp");
        Type[] types;
        try { types = asm.GetTypes(); }
        catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
        var found = types.Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && (t.FullName == name || t.Name == name)).ToList();
        if (found.Count > 1) found = found.Where(t => t.FullName == name).DefaultIfEmpty(found[0]).ToList();
        if (found.Count == 0)
        {
            Console.Error.WriteLine("no MonoBehaviour named '" + name + "' in Assembly-CSharp");
            return null;
        }
        return found[0];
    }

    static void run(string cmd)
    {
        if (cmd.Length == 0) return;
        var sp = cmd.IndexOf(' ');
        var verb = sp < 0 ? cmd : cmd.Substring(0, sp);
        var rest = sp < 0 ? "" : cmd.Substring(sp + 1).Trim();
        try
        {
            switch (verb)
            {
                case "screen": screen(); break;
                case "click": click(rest); break;
                case "drag": drag(rest); break;
                case "type": type(rest); break;
                case "wait":
                    float s;
                    if (!float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out s)) s = 1f;
                    EngineLoop.runFramesFor(s);
                    break;
                case "quit": Application.Quit(); break;
                case "intent": intent(rest); break;
                case "clipboard": GUIUtility.systemCopyBuffer = rest; break;
                case "device": device(rest); break;
                default: Console.WriteLine("commands: screen | click <name or text> [<x> <y>] | drag <name> <dx> <dy> | type <name> <text or option> | wait <seconds> | intent <text> | clipboard <text> | device <pitch> [<x> <z>] | quit"); break;
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        Console.Out.Flush();
    }

    /// <summary>A native intent as Android's side delivers it: the message OnIntentFilter to the GameObject named IntentFilter.</summary>
    static void intent(string text)
    {
        var receiver = GameObject.Find("IntentFilter");
        if (receiver == null) { Console.WriteLine("intent: no GameObject named IntentFilter"); return; }
        receiver.SendMessage("OnIntentFilter", text);
    }

    /// <summary>The user holding the device: tilts the AR camera by pitch degrees and, given x and z, walks it there (metres, height kept).</summary>
    static void device(string rest)
    {
        var manager = UnityEngine.Object.FindObjectOfType<UcJobWalk.SpeedMode.JwaSpeedModeManager>();
        if (manager == null || manager.arCamera == null) { Console.WriteLine("device: no AR camera running"); return; }
        var v = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        var cam = manager.arCamera.transform;
        if (v.Length > 0) cam.rotation = Quaternion.Euler(v[0], 0, 0);
        if (v.Length > 2) cam.position = new Vector3(v[1], cam.position.y, v[2]);
        Console.WriteLine("device: pitch " + cam.rotation.eulerAngles.x + ", at " + cam.position);
    }

    static string unquote(string s) { return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s; }

    static string path(Transform t) { return t.parent == null ? t.name : path(t.parent) + "/" + t.name; }

    /// <summary>Active objects in tree order, roots first.</summary>
    static IEnumerable<GameObject> activeObjects()
    {
        var roots = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).ToList();
        foreach (var r in roots)
            foreach (var go in walk(r))
                yield return go;
    }

    static IEnumerable<GameObject> walk(Transform t)
    {
        if (!t.gameObject.activeInHierarchy) yield break;
        yield return t.gameObject;
        foreach (Transform c in t)
            foreach (var go in walk(c))
                yield return go;
    }

    static string label(GameObject go)
    {
        var texts = go.GetComponentsInChildren<Text>().Where(x => x.enabled).Select(x => x.text).Where(x => !string.IsNullOrEmpty(x));
        return string.Join(" | ", texts);
    }

    static bool isLabelOfControl(Text text)
    {
        for (var t = text.transform; t != null; t = t.parent)
        {
            var g = t.gameObject;
            if (g.GetComponent<Button>() != null || g.GetComponent<InputField>() != null || g.GetComponent<Toggle>() != null || g.GetComponent<Dropdown>() != null) return true;
        }
        return false;
    }

    static void screen()
    {
        var sb = new StringBuilder();
        sb.AppendLine("--- screen (frame " + Time.frameCount + ") ---");
        foreach (var go in activeObjects())
        {
            var p = path(go.transform);
            var input = go.GetComponent<InputField>();
            var button = go.GetComponent<Button>();
            var toggle = go.GetComponent<Toggle>();
            var slider = go.GetComponent<Slider>();
            var dropdown = go.GetComponent<Dropdown>();
            var text = go.GetComponent<Text>();
            var picker = go.GetComponent<UI.Dates.DatePicker>();
            if (input != null && input.enabled)
            {
                var ph = input.placeholder as Text;
                sb.AppendLine("[input]    " + p + " = \"" + input.text + "\"" + (ph != null && !string.IsNullOrEmpty(ph.text) ? "  (placeholder \"" + ph.text + "\")" : "") + (input.interactable ? "" : "  (not interactable)"));
            }
            else if (button != null && button.enabled)
                sb.AppendLine("[button]   " + p + "  \"" + label(go) + "\"" + (button.IsInteractable() ? "" : "  (not interactable)"));
            else if (toggle != null && toggle.enabled)
                sb.AppendLine("[toggle]   " + p + " = " + (toggle.isOn ? "on" : "off") + "  \"" + label(go) + "\"");
            else if (dropdown != null && dropdown.enabled)
                sb.AppendLine("[dropdown] " + p + " = " + dropdown.value + " \"" + (dropdown.options.Count > dropdown.value ? dropdown.options[dropdown.value].text : "") + "\"  options: " + string.Join(", ", dropdown.options.Select(o => o.text)));
            else if (slider != null && slider.enabled)
                sb.AppendLine("[slider]   " + p + " = " + slider.value + "  (" + slider.minValue + ".." + slider.maxValue + ")");
            else if (picker != null && picker.enabled)
                sb.AppendLine("[date]     " + p + " = " + picker.SelectedDate.Date.ToString("yyyy-MM-dd"));
            else if (text != null && text.enabled && !string.IsNullOrEmpty(text.text) && !isLabelOfControl(text))
                sb.AppendLine("[text]     " + p + "  \"" + text.text + "\"");
        }
        sb.Append("---");
        Console.WriteLine(sb.ToString());
    }

    /// <summary>An active button or toggle (also any other click or pointer-up handler, e.g. a draggable icon) by GameObject name, else by label text.</summary>
    static GameObject findClickable(string what)
    {
        var all = activeObjects().Where(g => g.GetComponents<IPointerClickHandler>().Concat<object>(g.GetComponents<IPointerUpHandler>()).Any(h => !(h is Behaviour b) || b.enabled)).ToList();
        // "<name>#n": the n-th of several with that name, in the order `screen` lists them.
        var nth = System.Text.RegularExpressions.Regex.Match(what, "^(.+)#([0-9]+)$");
        if (nth.Success) return all.Where(g => g.name == nth.Groups[1].Value).Skip(int.Parse(nth.Groups[2].Value) - 1).FirstOrDefault();
        return all.FirstOrDefault(g => g.name == what)
            ?? all.FirstOrDefault(g => label(g) == what)
            ?? all.FirstOrDefault(g => string.Equals(g.name, what, StringComparison.OrdinalIgnoreCase))
            ?? all.FirstOrDefault(g => g.GetComponentsInChildren<Text>().Any(t => string.Equals(t.text?.Trim(), what, StringComparison.OrdinalIgnoreCase)));
    }

    /// <summary>"name x y": the name, and the two numbers at its end as a point (else null).</summary>
    static string withPoint(string rest, out Vector2? point)
    {
        var m = System.Text.RegularExpressions.Regex.Match(rest, @"^(.+?)\s+(-?[0-9.]+)\s+(-?[0-9.]+)$");
        var inv = System.Globalization.CultureInfo.InvariantCulture;
        point = m.Success ? new Vector2(float.Parse(m.Groups[2].Value, inv), float.Parse(m.Groups[3].Value, inv)) : (Vector2?)null;
        return unquote(m.Success ? m.Groups[1].Value : rest);
    }

    /// <summary>The screen point at x, y (0..1 from the lower left) of the object's rect.</summary>
    static Vector2 pointIn(GameObject go, float x, float y)
    {
        var rt = go.transform as RectTransform;
        if (rt == null) return go.transform.position;
        var r = rt.rect;
        return rt.TransformPoint(new Vector3(r.xMin + x * r.width, r.yMin + y * r.height, 0));
    }

    static void click(string rest)
    {
        var what = withPoint(rest, out var point);
        var go = findClickable(what);
        if (go == null && point != null) { point = null; go = findClickable(what = unquote(rest)); }
        if (go == null) { Console.WriteLine("click: nothing clickable named or labelled '" + what + "'"); return; }
        var sel = go.GetComponent<Selectable>();
        if (sel != null && !sel.IsInteractable()) { Console.WriteLine("click: '" + path(go.transform) + "' is not interactable"); return; }
        var at = pointIn(go, point?.x ?? .5f, point?.y ?? .5f);
        Console.WriteLine("click: " + path(go.transform) + (point != null ? " at " + at : ""));
        var data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left, pointerPress = go, clickCount = 1, position = at, pressPosition = at };
        ExecuteEvents.Execute<IPointerDownHandler>(go, data, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute<IPointerUpHandler>(go, data, ExecuteEvents.pointerUpHandler);
        ExecuteEvents.Execute<IPointerClickHandler>(go, data, ExecuteEvents.pointerClickHandler);
    }

    /// <summary>A press at the object's centre, moves by dx dy pixels in ten steps over half a second, and the release.</summary>
    static void drag(string rest)
    {
        var what = withPoint(rest, out var by);
        var all = activeObjects().Where(g => ExecuteEvents.GetEventHandler<IDragHandler>(g) != null).ToList();
        var go = all.FirstOrDefault(g => g.name == what) ?? all.FirstOrDefault(g => string.Equals(g.name, what, StringComparison.OrdinalIgnoreCase));
        if (go == null || by == null) { Console.WriteLine("drag: nothing draggable named '" + what + "' (drag <name> <dx> <dy>)"); return; }
        var start = pointIn(go, .5f, .5f);
        var data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left, position = start, pressPosition = start, dragging = true };
        data.pointerPress = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler) ?? go;
        data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
        Console.WriteLine("drag: " + path(data.pointerDrag.transform) + " from " + start + " by " + by.Value);
        ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.beginDragHandler);
        for (var i = 1; i <= 10; i++)
        {
            var p = start + by.Value * (i / 10f);
            data.delta = p - data.position;
            data.position = p;
            ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
            EngineLoop.runFramesFor(0.05f);
        }
        ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.endDragHandler);
        ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
    }

    static void type(string rest)
    {
        string name, text;
        if (rest.StartsWith("\""))
        {
            var end = rest.IndexOf('"', 1);
            name = end > 0 ? rest.Substring(1, end - 1) : rest.Substring(1);
            text = end > 0 ? rest.Substring(end + 1).TrimStart() : "";
        }
        else
        {
            var sp = rest.IndexOf(' ');
            name = sp < 0 ? rest : rest.Substring(0, sp);
            text = sp < 0 ? "" : rest.Substring(sp + 1);
        }
        text = unquote(text);
        var inputs = activeObjects().Select(g => g.GetComponent<InputField>()).Where(i => i != null && i.enabled).ToList();
        var input = inputs.FirstOrDefault(i => i.name == name)
            ?? inputs.FirstOrDefault(i => string.Equals(i.name, name, StringComparison.OrdinalIgnoreCase))
            ?? inputs.FirstOrDefault(i => i.placeholder is Text ph && string.Equals(ph.text, name, StringComparison.OrdinalIgnoreCase));
        if (input == null) { if (!choose(name, text)) Console.WriteLine("type: no input field, dropdown, date picker or slider named '" + name + "'"); return; }
        if (!input.IsInteractable()) { Console.WriteLine("type: '" + path(input.transform) + "' is not interactable"); return; }
        Console.WriteLine("type: " + path(input.transform) + " = \"" + text + "\"");
        input.ActivateInputField();
        input.text = text;
        input.endEdit(false);
    }

    /// <summary>A Dropdown's option (by text, else index), a date picker's date (yyyy-MM-dd) or a Slider's value, by GameObject name (or the end of its path, "parent/name").</summary>
    static bool choose(string name, string value)
    {
        var objs = activeObjects().Where(g => string.Equals(g.name, name, StringComparison.OrdinalIgnoreCase)
            || path(g.transform).EndsWith("/" + name, StringComparison.OrdinalIgnoreCase)).ToList();
        var dropdown = objs.Select(g => g.GetComponent<Dropdown>()).FirstOrDefault(d => d != null && d.enabled);
        if (dropdown != null)
        {
            var i = dropdown.options.FindIndex(o => string.Equals(o.text, value, StringComparison.OrdinalIgnoreCase));
            if (i < 0 && !int.TryParse(value, out i)) { Console.WriteLine("type: '" + name + "' has no option '" + value + "'"); return true; }
            Console.WriteLine("type: " + path(dropdown.transform) + " = " + i);
            dropdown.value = i;
            return true;
        }
        var picker = objs.Select(g => g.GetComponent<UI.Dates.DatePicker>()).FirstOrDefault(x => x != null && x.enabled);
        if (picker != null && DateTime.TryParseExact(value, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var date))
        {
            Console.WriteLine("type: " + path(picker.transform) + " = " + value);
            picker.SelectedDate = date;
            return true;
        }
        var slider = objs.Select(g => g.GetComponent<Slider>()).FirstOrDefault(x => x != null && x.enabled);
        if (slider != null && float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f))
        {
            Console.WriteLine("type: " + path(slider.transform) + " = " + f);
            slider.value = f;
            return true;
        }
        return false;
    }
}
