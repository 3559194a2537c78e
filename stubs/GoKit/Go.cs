// Stand-in for the GoKit tweening library: the played tweens, advanced every frame by a hidden
// runner object, and found by id.
using System.Collections.Generic;
using UnityEngine;

public class Go : MonoBehaviour
{
    private static readonly List<AbstractGoTween> tweens = new List<AbstractGoTween>();
    private static Go runner;

    internal static void addTween(AbstractGoTween tween)
    {
        if (runner == null) {
            runner = new GameObject("GoKit runner").AddComponent<Go>();
        }
        if (!tweens.Contains(tween)) tweens.Add(tween);
    }

    internal static void removeTween(AbstractGoTween tween)
    {
        tweens.Remove(tween);
    }

    /// <summary>The played tweens with this id, or null when there are none.</summary>
    public static List<AbstractGoTween> tweensWithId(int id)
    {
        var found = tweens.FindAll(t => t.id == id);
        return found.Count == 0 ? null : found;
    }

    private void Update()
    {
        foreach (var tween in tweens.ToArray()) {
            if (!tween.advance(Time.deltaTime)) tweens.Remove(tween);
        }
    }
}
