using UnityEngine;

namespace RenraVo.SimpleUi.UI
{
    /// Marks an InputField built by SimpleUiFactory.
    public class InputFieldConfig : MonoBehaviour
    {
    }
}
