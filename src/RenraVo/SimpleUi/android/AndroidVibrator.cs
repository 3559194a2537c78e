/*
 * A class with no declared members.
 */
using UnityEngine;

namespace RenraVo.SimpleUi.android
{
  public class AndroidVibrator
  {
  }
}
