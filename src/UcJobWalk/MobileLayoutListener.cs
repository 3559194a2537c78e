/*
 * Every frame, this moves the target's top edge by pixelsToMove while the on-screen keyboard is
 * visible or moveToTop is set, and resets it to zero otherwise.
 */
using UnityEngine;

namespace UcJobWalk
{
	public class MobileLayoutListener : MonoBehaviour
	{

        public GameObject targetGO;

        public int pixelsToMove = -100;
        public bool moveToTop = false;

        void Update()
        {
            if(TouchScreenKeyboard.visible || moveToTop)
            {
                targetGO.gameObject.GetComponent<RectTransform>().SetTop(pixelsToMove);
            }
            else
            {
                targetGO.gameObject.GetComponent<RectTransform>().SetTop(0);
            }
        }
    }
}
