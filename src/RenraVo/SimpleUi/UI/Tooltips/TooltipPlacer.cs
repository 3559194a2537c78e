using UnityEngine;

namespace RenraVo.SimpleUi.UI.Tooltips
{
    /// <summary>
    /// Keeps a tooltip just below its target, targetPadding away from the target's lower edge.
    /// </summary>
    public class TooltipPlacer : MonoBehaviour
    {
        public RectTransform targetRt;
        public int targetPadding;

        private void LateUpdate()
        {
            if (targetRt == null)
            {
                return;
            }
            Vector3 targetPos = targetRt.position;
            transform.position = new Vector3(targetPos.x, targetPos.y - targetRt.rect.height * targetRt.pivot.y - targetPadding, targetPos.z);
        }
    }
}
