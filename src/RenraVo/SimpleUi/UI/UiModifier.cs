/*
 * Adapts a callback to the UiScreen contract. createUi hands its screen, factory and target
 * GameObject straight to the callback given at construction, and getScreenName returns the
 * optional name, which is null when none was given.
 */
using System;
using UnityEngine;

namespace RenraVo.SimpleUi.UI
{
    /// A screen given by a name and the callback that builds its UI.
    public class UiModifier : UiScreen
    {
        private readonly Action<SimpleUiScreen, SimpleUiFactory, GameObject> generateUiCallback;
        private readonly string screenName;

        public UiModifier(Action<SimpleUiScreen, SimpleUiFactory, GameObject> generateUiCallback, string screenName = null)
        {
            this.generateUiCallback = generateUiCallback;
            this.screenName = screenName;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            generateUiCallback(ui, f, target);
        }

        public string getScreenName()
        {
            return screenName;
        }
    }
}
