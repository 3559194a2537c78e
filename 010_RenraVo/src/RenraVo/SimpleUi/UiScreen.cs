using UnityEngine;

namespace RenraVo.SimpleUi
{
    /// A screen SimpleUiScreen can show: it builds its UI into the given target GameObject.
    public interface UiScreen
    {
        void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target);
    }

    public static class UiScreenExtensions
    {
        /// The screen's name: its type name unless the screen names itself.
        public static string getScreenName(this UiScreen self)
        {
            return self == null ? "null" : self.GetType().Name;
        }
    }
}
