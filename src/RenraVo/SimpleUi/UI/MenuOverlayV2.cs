using UnityEngine;

namespace RenraVo.SimpleUi.UI
{
    /// A screen made from a prefab view (Resources/<prefabName>): the view is loaded into the
    /// screen and its UiInjectionLinks are handed to setupUiLinks.
    public abstract class MenuOverlayV2 : UiScreen
    {
        public const string DEFAULT_SCREEN_NAME = "MenuOverlayV2";

        protected readonly string prefabName;
        private readonly string screenName;

        protected MenuOverlayV2(string prefabName, string screenName = null)
        {
            this.prefabName = prefabName;
            this.screenName = screenName;
        }

        public abstract void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map);

        public virtual void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            var map = f.loadUiFromPrefab(target, prefabName);
            // A popup's view may hold a MenuBackdrop button around its box: a tap outside the box
            // cancels the screen, as the back key does.
            if (map.ContainsKey("MenuBackdrop"))
            {
                map.setupButton("MenuBackdrop", _ => ui.cancelAndCloseScreen());
            }
            setupUiLinks(ui, f, target, map);
        }

        public string getScreenName()
        {
            return screenName ?? GetType().Name;
        }

        /// Shows the screen on the overlay screen host of the given name (not closing the app
        /// when its last screen closes) and returns it.
        public static T show<T>(T screen, string overlayScreenName = DEFAULT_SCREEN_NAME) where T : UiScreen
        {
            var host = SimpleUiScreen.getOrAddScreen(overlayScreenName);
            host.killAppOnLastScreenClosed = false;
            host.show(screen);
            return screen;
        }
    }
}
