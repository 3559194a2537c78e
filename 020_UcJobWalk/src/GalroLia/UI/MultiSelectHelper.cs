using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI.Helper;

namespace GalroLia.UI
{
    public class MultiSelectHelper: UnityEngine.MonoBehaviour
    {
        public bool _isMultiSelectActive = false;
        public bool _onlineMultiSelectActivated = false;

        /// <summary>
        /// Returns the shared scene-wide instance, made on first use (the list screens read it
        /// without a check).
        /// </summary>
        public static MultiSelectHelper instance(bool createIfNull = true) => Singleton.instance<MultiSelectHelper>(createIfNull);
    }
}
