// Stand-in for the GoKit tweening library (not served as a package): what one tween animates on its
// target (local position, local rotation, scale, a float field or property by name) and its begin
// handler. Only the calls the code makes.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoTweenConfig
{
    internal readonly List<Action<GoTween, float>> properties = new List<Action<GoTween, float>>();
    internal Action<AbstractGoTween> onBeginAction;

    public GoTweenConfig localPosition(Vector3 endValue)
    {
        Vector3 start = Vector3.zero;
        properties.Add((t, f) => {
            var tr = (Transform)t.target;
            if (f < 0) start = tr.localPosition; else tr.localPosition = Vector3.Lerp(start, endValue, f);
        });
        return this;
    }

    public GoTweenConfig localRotation(Quaternion endValue)
    {
        Quaternion start = Quaternion.identity;
        properties.Add((t, f) => {
            var tr = (Transform)t.target;
            if (f < 0) start = tr.localRotation; else tr.localRotation = Quaternion.Slerp(start, endValue, f);
        });
        return this;
    }

    public GoTweenConfig scale(Vector3 endValue)
    {
        Vector3 start = Vector3.one;
        properties.Add((t, f) => {
            var tr = (Transform)t.target;
            if (f < 0) start = tr.localScale; else tr.localScale = Vector3.Lerp(start, endValue, f);
        });
        return this;
    }

    /// <summary>Animates a float field or property of the target, to endValue or by it when isRelative.</summary>
    public GoTweenConfig floatProp(string propertyName, float endValue, bool isRelative)
    {
        float start = 0;
        properties.Add((t, f) => {
            var type = t.target.GetType();
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            var field = type.GetField(propertyName, all);
            var prop = field == null ? type.GetProperty(propertyName, all) : null;
            if (f < 0) { start = Convert.ToSingle(field != null ? field.GetValue(t.target) : prop.GetValue(t.target)); return; }
            float value = start + ((isRelative ? start + endValue : endValue) - start) * f;
            if (field != null) field.SetValue(t.target, value); else prop.SetValue(t.target, value);
        });
        return this;
    }

    public GoTweenConfig onBegin(Action<AbstractGoTween> onBegin)
    {
        onBeginAction = onBegin;
        return this;
    }

    /// <summary>Animates the target's world rotation to endValue, or by it when isRelative.</summary>
    public GoTweenConfig rotation(Quaternion endValue, bool isRelative = false)
    {
        Quaternion start = Quaternion.identity;
        properties.Add((t, f) => {
            var tr = (Transform)t.target;
            if (f < 0) start = tr.rotation; else tr.rotation = Quaternion.Slerp(start, isRelative ? start * endValue : endValue, f);
        });
        return this;
    }
}
