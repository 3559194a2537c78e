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
        /// The screen's name: what its own getScreenName() gives, else its type name.
        public static string getScreenName(this UiScreen self)
        {
            if (self == null) return "null";
            var own = self.GetType().GetMethod("getScreenName", System.Type.EmptyTypes);
            if (own != null && own.ReturnType == typeof(string)) {
                return (string)own.Invoke(self, null);
            }
            return self.GetType().Name;
        }
    }
}
