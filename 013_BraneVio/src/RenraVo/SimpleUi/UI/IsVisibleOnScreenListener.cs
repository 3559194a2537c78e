// Own code of the program, written from its callers (013 UIHelperClass, 020 project lists and floor-plan
// screens): tells its callback whether its object is on the screen, each time that changes.
using System;
using UnityEngine;

namespace RenraVo.SimpleUi.UI
{
    public class IsVisibleOnScreenListener : MonoBehaviour
    {
        /// (isVisibleOnScreen, changedStateFromShownToNotShown)
        public Action<bool, bool> onVisibilityChecked;
        bool? wasVisible;

        void Update()
        {
            var visible = isVisibleOnScreen();
            if (wasVisible == visible) return;
            var changedFromShownToNotShown = wasVisible == true && !visible;
            wasVisible = visible;
            onVisibilityChecked?.Invoke(visible, changedFromShownToNotShown);
        }

        bool isVisibleOnScreen()
        {
            var rt = GetComponent<RectTransform>();
            if (rt == null) return true;
            var corners = new Vector3[4];
            rt.GetWorldCorners(corners);
            return corners[0].x <= Screen.width && corners[2].x >= 0 && corners[0].y <= Screen.height && corners[2].y >= 0;
        }
    }
}
