using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Follows the touches on the screen: tells when a finger is added, and for a chosen combination
/// of fingers reports each frame how their spread, angle and centre changed.
/// </summary>
public class MultitouchHandler : MonoBehaviour {

    public event Action<int, MultitouchHandler> OnFingerAdded;

    private readonly Dictionary<string, FingerCombination> combinations = new Dictionary<string, FingerCombination>();
    private int lastTouchCount;

    public class Finger {
        public Touch Data;
    }

    /// <summary>
    /// The change since the last frame: SizeDelta is the change of the fingers' spread in screen
    /// heights (positive when spreading), Angle the angle of the line between the first two
    /// fingers in degrees, CenterDelta the move of their centre in pixels.
    /// </summary>
    public class Gesture {
        public float SizeDelta;
        public float Angle;
        public Vector2 CenterDelta;
    }

    public class FingerCombination {
        public event Action<Gesture, FingerCombination> OnChange;
        public readonly int[] FingerIndices;
        public List<Finger> Fingers = new List<Finger>();
        private bool hasLast;
        private float lastSpread;
        private Vector2 lastCenter;

        public FingerCombination(int[] fingerIndices) {
            FingerIndices = fingerIndices;
        }

        internal void update(Touch[] touches) {
            if (FingerIndices.Any(i => i >= touches.Length)) {
                hasLast = false;
                Fingers.Clear();
                return;
            }
            Fingers = FingerIndices.Select(i => new Finger { Data = touches[i] }).ToList();
            var positions = Fingers.Select(f => f.Data.position).ToList();
            var center = positions.Aggregate(Vector2.zero, (a, b) => a + b) / positions.Count;
            var spread = positions.Average(p => Vector2.Distance(p, center)) / Mathf.Max(1, Screen.height);
            if (hasLast && OnChange != null) {
                var line = positions.Count > 1 ? positions[1] - positions[0] : Vector2.zero;
                OnChange(new Gesture {
                    SizeDelta = spread - lastSpread,
                    Angle = Mathf.Atan2(line.y, line.x) * Mathf.Rad2Deg,
                    CenterDelta = center - lastCenter
                }, this);
            }
            hasLast = true;
            lastSpread = spread;
            lastCenter = center;
        }
    }

    public FingerCombination GetFingerCombination(int[] fingerIndices) {
        var key = string.Join(",", fingerIndices);
        FingerCombination combination;
        if (!combinations.TryGetValue(key, out combination)) {
            combination = new FingerCombination(fingerIndices);
            combinations.Add(key, combination);
        }
        return combination;
    }

    void Update() {
        var touches = Enumerable.Range(0, Input.touchCount).Select(Input.GetTouch).ToArray();
        if (touches.Length > lastTouchCount && OnFingerAdded != null) {
            OnFingerAdded(touches.Length, this);
        }
        lastTouchCount = touches.Length;
        foreach (var combination in combinations.Values) {
            combination.update(touches);
        }
    }
}
