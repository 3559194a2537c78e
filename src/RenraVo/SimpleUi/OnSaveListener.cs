using System;
using UnityEngine;
using UnityEngine.UI;

namespace RenraVo.SimpleUi
{
    /// Asked by SimpleUiScreen when its screen is saved; returning false keeps the screen open.
    /// On an input field it is also asked when the field's edit ends.
    public class OnSaveListener : MonoBehaviour
    {
        public Func<bool> onSave;

        void Awake()
        {
            var input = GetComponent<InputField>();
            if (input != null) input.onEndEdit.AddListener(text => onSave?.Invoke());
        }
    }
}
