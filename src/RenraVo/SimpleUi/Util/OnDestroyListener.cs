using System;
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// Runs onDestroy when its GameObject is destroyed.
    public class OnDestroyListener : MonoBehaviour
    {
        public Action onDestroy;

        private void OnDestroy()
        {
            if (onDestroy != null) onDestroy();
        }
    }
}
