/*
 * Holds two public multi-select flags on a component reached through the shared Singleton lookup,
 * with createIfNull passed on.
 */
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI.Helper;

namespace GalroLia.UI
{
    public class MultiSelectHelper: UnityEngine.MonoBehaviour
    {
        public bool _isMultiSelectActive = false;
        public bool _onlineMultiSelectActivated = false;

        public static MultiSelectHelper instance(bool createIfNull = false) => Singleton.instance<MultiSelectHelper>(createIfNull);
    }
}
