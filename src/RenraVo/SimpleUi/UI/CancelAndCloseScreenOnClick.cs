/*
 * When the Button on this object is clicked, finds the nearest SimpleUiScreen among the parents
 * and cancels and closes it, rewiring the listener on every enable.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RenraVo.SimpleUi.UI
{
    [RequireComponent(typeof(Button))]
    public class CancelAndCloseScreenOnClick : MonoBehaviour
    {
        void OnEnable()
        {
            var button = GetComponent<Button>();
            if (button.onClick == null)
            {
                button.onClick = new Button.ButtonClickedEvent();
            }

            // Removing first keeps repeated enables from stacking the listener.
            button.onClick.RemoveListener(OnCancelClose);
            button.onClick.AddListener(OnCancelClose);
        }

        void OnCancelClose()
        {
            var simpleUiScreen = gameObject.aEx_getComponentInParents<SimpleUiScreen>();
            simpleUiScreen.cancelAndCloseScreen();
        }
    }
}
