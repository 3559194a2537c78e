// Stand-in for the LeanTween tweening library (not served as a package): starts tweens of
// scale, local position, local rotation, alpha and plain values, runs them every frame on a hidden
// runner object, and cancels them by id. Only the calls the code makes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LeanTween : MonoBehaviour
{
    private static LeanTween runner;
    private static int nextId = 1;
    private static readonly List<LTDescr> tweens = new List<LTDescr>();

    private static LTDescr add(float to, float time, Func<float> getStart, Action<float> setter)
    {
        if (runner == null) {
            var go = new GameObject("~LeanTween");
            DontDestroyOnLoad(go);
            runner = go.AddComponent<LeanTween>();
        }
        var d = new LTDescr { id = nextId++, to = to, time = time, getStart = getStart, setter = setter };
        tweens.Add(d);
        return d;
    }

    private static LTDescr vector(Func<Vector3> get, Action<Vector3> set, Vector3 to, float time)
    {
        Vector3 start = Vector3.zero;
        return add(1f, time, () => { start = get(); return 0f; }, r => set(Vector3.LerpUnclamped(start, to, r)));
    }

    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        return vector(() => go.transform.localScale, v => go.transform.localScale = v, to, time);
    }

    public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
    {
        return vector(() => go.transform.localPosition, v => go.transform.localPosition = v, to, time);
    }

    public static LTDescr rotateLocal(GameObject go, Vector3 to, float time)
    {
        return vector(() => go.transform.localEulerAngles, v => go.transform.localEulerAngles = v, to, time);
    }

    public static LTDescr moveY(GameObject go, float to, float time)
    {
        // Unlike LeanTween, whose moveY for a GameObject moves transform.position.y and leaves
        // anchoredPosition to its RectTransform overload, this stub moves anchoredPosition.y
        // whenever the object has a RectTransform.
        var rt = go.GetComponent<RectTransform>();
        if (rt != null) {
            return add(to, time, () => rt.anchoredPosition.y, y => rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, y));
        }
        return add(to, time, () => go.transform.position.y, y => {
            var p = go.transform.position;
            go.transform.position = new Vector3(p.x, y, p.z);
        });
    }

    public static LTDescr value(GameObject go, Action<float> callOnUpdate, float from, float to, float time)
    {
        // The go argument is ignored in this stub, while LeanTween attaches the value tween to
        // that GameObject.
        return add(to, time, () => from, callOnUpdate);
    }

    /// Alpha of the object's renderer materials and UI graphics.
    public static LTDescr alpha(GameObject go, float to, float time)
    {
        return add(to, time, () => currentAlpha(go), a => setAlpha(go, a));
    }

    public static LTDescr alpha(RectTransform rt, float to, float time)
    {
        return alpha(rt.gameObject, to, time);
    }

    public static void cancel(int id)
    {
        tweens.RemoveAll(t => t.id == id);
    }

    private static float currentAlpha(GameObject go)
    {
        var g = go.GetComponent<Graphic>();
        if (g != null) return g.color.a;
        var r = go.GetComponent<Renderer>();
        return r != null ? r.material.color.a : 1f;
    }

    private static void setAlpha(GameObject go, float a)
    {
        foreach (var g in go.GetComponentsInChildren<Graphic>()) {
            var c = g.color;
            c.a = a;
            g.color = c;
        }
        foreach (var r in go.GetComponentsInChildren<Renderer>()) {
            var c = r.material.color;
            c.a = a;
            r.material.color = c;
        }
    }

    private void Update()
    {
        foreach (var t in tweens.ToArray()) {
            bool done;
            try {
                done = t.update(Time.deltaTime);
            } catch (Exception) {
                done = true;
            }
            if (done) {
                tweens.Remove(t);
                if (t.onComplete != null) t.onComplete();
            }
        }
    }
}
