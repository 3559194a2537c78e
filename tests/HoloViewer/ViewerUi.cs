/*
 * Gives the tests a user's view of the running Unity scene. Only objects active in the hierarchy
 * count, and they are found by name, by their texts or by a button's caption. Clicks and typing
 * are sent as UI events to those objects, and a helper copies test data from the repository. Every
 * call reads the scene as it stands, so callers run frames first to let changes show.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tests.HoloViewer
{
    /// <summary>
    /// Looks at the running scene the way a user does: active objects, their texts, clicks and typing.
    /// </summary>
    static class ViewerUi
    {
        public static IEnumerable<GameObject> active()
        {
            // The roots are gathered up front, and the walk is lazy and depth-first, so find
            // returns the first match in that order.
            foreach (var root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).ToList())
                foreach (var go in walk(root))
                    yield return go;
        }

        static IEnumerable<GameObject> walk(Transform t)
        {
            // An inactive object ends the walk of its whole subtree, its children included.
            if (!t.gameObject.activeInHierarchy) yield break;
            yield return t.gameObject;
            foreach (Transform c in t)
                foreach (var go in walk(c))
                    yield return go;
        }

        public static List<string> texts()
        {
            return active().Select(g => g.GetComponent<Text>()).Where(t => t != null && t.enabled && !string.IsNullOrEmpty(t.text)).Select(t => t.text).ToList();
        }

        public static GameObject find(string name)
        {
            return active().FirstOrDefault(g => g.name == name);
        }

        public static void click(GameObject go)
        {
            var data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left, pointerPress = go, clickCount = 1 };
            // The event goes to this object only, so the click handler must sit on it rather than
            // on a parent.
            ExecuteEvents.Execute<IPointerClickHandler>(go, data, ExecuteEvents.pointerClickHandler);
        }

        public static void click(string name)
        {
            click(find(name) ?? throw new InvalidOperationException("nothing named " + name + " on screen"));
        }

        /// <summary>
        /// Clicks the active button labelled text.
        /// </summary>
        public static void clickLabel(string text)
        {
            // Matches the first active object with a Button whose own or child Text equals the
            // label exactly.
            click(active().FirstOrDefault(g => g.GetComponent<Button>() != null && g.GetComponentsInChildren<Text>().Any(t => t.text == text))
                ?? throw new InvalidOperationException("no button labelled " + text));
        }

        public static void type(string inputName, string text)
        {
            var input = (find(inputName) ?? throw new InvalidOperationException("no input " + inputName)).GetComponent<InputField>();
            input.ActivateInputField();
            input.text = text;
            input.endEdit(false);
        }

        /// <summary>
        /// Copies a folder of test data below tests/HoloViewer into target.
        /// </summary>
        public static void copyTestData(string name, string target)
        {
            var source = Path.Combine(testDataRoot(), name);
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                // Cuts off the source prefix and its separator: source .../HoloViewer/x and file
                // .../HoloViewer/x/a/b.json give a/b.json below target.
                var dest = Path.Combine(target, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                File.Copy(file, dest, true);
            }
        }

        static string testDataRoot()
        {
            // Walks up from the test's base directory to the folder holding App.sln.
            // GetDirectoryName of a root returns null, which ends the loop and raises the
            // exception.
            for (var d = AppDomain.CurrentDomain.BaseDirectory; d != null; d = Path.GetDirectoryName(d))
                if (File.Exists(Path.Combine(d, "App.sln")))
                    return Path.Combine(d, "tests", "HoloViewer");
            throw new DirectoryNotFoundException("repository root not found");
        }
    }
}
