// Stand-in for MaterialUI's RippleConfig (MaterialUI is not served as a package): the component
// keeps the ripple settings the code sets; the engine stand-in draws no ripples.
using UnityEngine;

namespace MaterialUI
{
    public class RippleConfig : MonoBehaviour
    {
        public bool toggleMask = true;
    }
}
