using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace RenraVo.SimpleUi.UI
{
    /// <summary>
    /// One step of the first-use tips: a tooltip object that, once shown and closed again,
    /// broadcasts TOOLTIP_WAS_SHOWN with its step name (the object's name unless set).
    /// </summary>
    public class FueStep : MonoBehaviour
    {
        public const string TOOLTIP_WAS_SHOWN = "FueStep.TOOLTIP_WAS_SHOWN";

        public string stepName;

        void OnDisable()
        {
            EventBus.Broadcast(TOOLTIP_WAS_SHOWN, string.IsNullOrEmpty(stepName) ? gameObject.name : stepName);
        }
    }
}
