/*
 * An empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;

namespace RenraVo.SimpleUi.android
{
  public class AndroidAutoRotateFixer : MonoBehaviour
  {
  }
}
