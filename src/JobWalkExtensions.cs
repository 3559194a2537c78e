using System;
using System.Collections.Generic;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small helpers the JobWalk screens call: file-type checks, world scale, localized texts, string
/// and list helpers.
/// </summary>
public static class JobWalkExtensions
{
    /// True when the set holds the value in lower case (the sets hold lower-case extensions).
    public static bool ContainsUsingToLower(this HashSet<string> self, string value)
    {
        return value != null && self.Contains(value.ToLower());
    }

    /// Sets the scale the transform has in the world, whatever its parents' scales.
    public static void setGlobalScale(this Transform self, Vector3 globalScale)
    {
        var parentScale = self.parent != null ? self.parent.lossyScale : Vector3.one;
        self.localScale = new Vector3(
            parentScale.x == 0 ? 0 : globalScale.x / parentScale.x,
            parentScale.y == 0 ? 0 : globalScale.y / parentScale.y,
            parentScale.z == 0 ? 0 : globalScale.z / parentScale.z);
    }

    public static void textLocalized(this Text self, string textToSet, params object[] args)
    {
        self.text = Tex.t(textToSet, args);
    }

    /// The last count characters (the whole string when it is shorter).
    public static string GetLast(this string self, int count)
    {
        return self.Length <= count ? self : self.Substring(self.Length - count);
    }

    public static void ForEachI<T>(this List<T> self, Action<T, int> action)
    {
        for (int i = 0; i < self.Count; i++) action(self[i], i);
    }

    public static long parseToLong(this string self)
    {
        return long.Parse(self.Trim());
    }

    /// The median of the x values and the median of the y values.
    public static Vector2 getMedian(this List<Vector2> self)
    {
        return new Vector2(self.ConvertAll(v => v.x).getMedian(), self.ConvertAll(v => v.y).getMedian());
    }

    /// The value under key, or defaultValue when the dictionary has no such key.
    public static V GetValue<K, V>(this Dictionary<K, V> self, K key, V defaultValue)
    {
        return self.TryGetValue(key, out var value) ? value : defaultValue;
    }

    /// Whether any item matches, the ones the current filter hides included.
    public static bool AnyIncludingFilterObject<T>(this RenraVo.SimpleUi.UI.ListUi.FilterableList<T> self, Func<T, bool> predicate)
    {
        foreach (var item in self) if (predicate(item)) return true;
        return false;
    }
}
