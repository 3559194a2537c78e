using System;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace RenraVo.SimpleUi.UI.Transitions
{
    /// Animates a newly shown screen in; must call onFadeOutComplete once the old one is gone.
    public interface IFadeInTransition
    {
        void setupFadeInTransition(GameObject animationWrapper, Pair<UiScreen, GameObject> newScreen, Pair<UiScreen, GameObject> oldScreen, Action onFadeOutComplete);
    }

    /// Animates a closed screen out; must call onEnd when done.
    public interface IFadeOutTransition
    {
        void setupFadeOutTransition(Pair<UiScreen, GameObject> closedScreen, Action onEnd);
    }
}
