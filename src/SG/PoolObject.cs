using UnityEngine;

namespace SG
{
    /// <summary>
    /// Allows at most one per GameObject, and the empty menu path keeps it out of the Add Component
    /// menu.
    /// </summary>
    [DisallowMultipleComponent]
    [AddComponentMenu("")]
    public class PoolObject : MonoBehaviour
    {
        // Used to give this gameObject a Unique name for its pool.
        public string poolName;

        // Whether or not the object has been pooled and disabled.
        public bool isPooled;
    }
}
