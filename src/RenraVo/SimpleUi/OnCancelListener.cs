using System;
using UnityEngine;

namespace RenraVo.SimpleUi
{
    /// Asked by SimpleUiScreen when its screen is cancelled; returning false keeps the screen open.
    public class OnCancelListener : MonoBehaviour
    {
        public Func<bool> onCancel;
    }
}
