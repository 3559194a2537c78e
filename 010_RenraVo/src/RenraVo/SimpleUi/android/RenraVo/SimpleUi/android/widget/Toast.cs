namespace RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget
{
  /// <summary>
  /// No members.
  /// </summary>
  class Toast
  {
  }
}
