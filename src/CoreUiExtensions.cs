using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// Event and look helpers for UI components.
public static class CoreUiExtensions
{
    /// Makes action the only click handler of the button; it gets the button's GameObject.
    public static void setOnClickAction(this Button self, UnityAction<GameObject> action)
    {
        self.onClick.RemoveAllListeners();
        if (action != null) {
            self.onClick.AddListener(() => action(self.gameObject));
        }
    }

    /// Makes action the only change handler of the toggle; if it returns false the change is undone.
    public static void setOnValueChangedAction(this Toggle self, Func<bool, bool> action)
    {
        self.onValueChanged.RemoveAllListeners();
        if (action == null) return;
        var reverting = false;
        self.onValueChanged.AddListener(newValue => {
            if (reverting) return;
            if (!action(newValue)) {
                reverting = true;
                self.isOn = !newValue;
                reverting = false;
            }
        });
    }

    public static void setTransitionColors(this Selectable self, Color normal, Color highlighted)
    {
        var colors = self.colors;
        colors.normalColor = normal;
        colors.highlightedColor = highlighted;
        colors.pressedColor = highlighted;
        colors.selectedColor = highlighted;
        self.colors = colors;
    }

    public static void setPadding(this LayoutGroup self, int padding)
    {
        self.padding = new RectOffset(padding, padding, padding, padding);
    }

    /// Scales the canvas (its CanvasScaler, added if missing) to the screen's dpi times scaleFactor:
    /// the reference resolution is the screen's size over that scale, which rescaleUI changes.
    public static bool initCanvasScalerBasedOnScreenSizeAndDpi(this Canvas self, float scaleFactor)
    {
        var scaler = self.aEx_GetOrAddComponent<CanvasScaler>();
        var dpi = Screen.dpi > 0 ? Screen.dpi : 160f;
        scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        scaler.referenceResolution = new Vector2(Screen.width, Screen.height) / (dpi / 160f * scaleFactor);
        return true;
    }

    /// Makes action the only click handler of the button, on a new click event; it gets the
    /// button's GameObject as T.
    public static void setOnClickAction<T>(this Button self, UnityAction<T> action) where T : class
    {
        self.onClick = new Button.ButtonClickedEvent();
        self.onClick.AddListener(() => action(self.gameObject as T));
    }
}

/// Collection helpers of the SimpleUi core.
public static class CoreCollectionExtensions
{
    public static bool isInRange(this IList self, int index)
    {
        return self != null && index >= 0 && index < self.Count;
    }

    public static bool InvokeIfNotNull(this UnityAction self)
    {
        if (self == null) return false;
        self();
        return true;
    }

    public static bool InvokeIfNotNull<A, B, C, D>(this Action<A, B, C, D> self, A a, B b, C c, D d)
    {
        if (self == null) return false;
        self(a, b, c, d);
        return true;
    }

    /// Removes and returns the first item.
    public static T Dequeue<T>(this System.Collections.Generic.List<T> self)
    {
        var first = self[0];
        self.RemoveAt(0);
        return first;
    }

    public static bool NextBool(this System.Random self)
    {
        return self.Next(2) == 1;
    }

    /// A random id of length characters (letters and digits).
    public static string NextId(this System.Random self, int length)
    {
        const string chars = "abcdefghijklmnopqrstuvwxyz0123456789";
        var id = new char[length];
        for (var i = 0; i < length; i++) id[i] = chars[self.Next(chars.Length)];
        return new string(id);
    }

    public static bool InvokeIfNotNull<T>(this UnityEvent<T> self, T t)
    {
        if (self == null) return false;
        self.Invoke(t);
        return true;
    }
}
