/*
 * Holds one compile-time constant, isInternal, set to false.
 */
using UnityEngine;

namespace UcHoloplayer
{
    public class InternalOfflineViewer
    {
        public const bool isInternal = false;
    }
}
