using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

namespace RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget
{
  /// <summary>
  /// A short message shown above all screens for some seconds (and written to the log).
  /// </summary>
  public class Toast
  {
    public const float LENGTH_SHORT = 1.5f;
    public const float LENGTH_MEDIUM = 3f;
    public const float LENGTH_LONG = 5f;

    /// Shows text in the given font size for durationInSeconds; addTop puts it at the top of the
    /// screen instead of the bottom.
    public static GameObject show(string text, int size = 16, float durationInSeconds = LENGTH_MEDIUM, bool addTop = false)
    {
      Debug.Log("Toast: " + text);
      var go = new GameObject("Toast");
      var canvas = go.AddComponent<Canvas>();
      canvas.renderMode = RenderMode.ScreenSpaceOverlay;
      canvas.sortingOrder = short.MaxValue;
      SimpleUiFactory.setCanvasScale(canvas);
      var label = go.aEx_addChild(new GameObject("ToastText")).AddComponent<Text>();
      label.text = text;
      label.fontSize = size;
      label.alignment = addTop ? TextAnchor.UpperCenter : TextAnchor.LowerCenter;
      MainThread.getInstance().execAfterXSec(durationInSeconds, () => go.aEx_destroy());
      return go;
    }

    public static GameObject show(string text, float duration, bool addTop = false)
    {
      return show(text, 16, duration, addTop);
    }

    /// fadeInSeconds: the fade of the toast, nothing the stand-in engine draws.
    public static GameObject show(string text, float duration, float fadeInSeconds, bool addTop)
    {
      return show(text, 16, duration, addTop);
    }

    public static GameObject show(string text, bool lengthLong, bool addTop = false)
    {
      return show(text, 16, lengthLong ? LENGTH_LONG : LENGTH_SHORT, addTop);
    }
  }
}
