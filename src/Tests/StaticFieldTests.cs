/*
 * Runs in edit mode and flips one static flag and one instance flag on each Awake, contrasting
 * shared state with per-instance state.
 */
using RenraVo.SimpleUi.Util;
using UnityEngine;


namespace Tests
{
    [ExecuteInEditMode]
    public class StaticFieldTests : MonoBehaviour
    {
        static bool static_a;
        bool b;

        public void Awake()
        {
            Log.e("Awake");

            static_a = !static_a;
            b = !b;
        }

        public void OnEnable()
        {
            Log.e("OnEnable");
        }
    }
}
