namespace RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget
{
  /// <summary>
  /// Short messages shown to the user.
  /// </summary>
  public class Toast
  {
    /// <summary>
    /// Shows a short message. There is no overlay here: the text goes to the log (stdout under the
    /// Player).
    /// </summary>
    public static void show(string message, int style = 16, float duration = 1.5f, bool longDuration = false)
    {
      UnityEngine.Debug.Log("Toast: " + message);
    }
  }
}
