using System;
using UnityEngine;

namespace RenraVo.SimpleUi
{
    /// Asked by SimpleUiScreen when its screen is saved; returning false keeps the screen open.
    public class OnSaveListener : MonoBehaviour
    {
        public Func<bool> onSave;
    }
}
