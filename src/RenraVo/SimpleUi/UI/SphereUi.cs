/*
 * Builds a sphere-shaped arrangement of up to 30 objects. The item count picks a layout of one to
 * five horizontal rings and a per-ring limit. Each ring, created from top to bottom, pulls its
 * objects from the shared queue through the insertObject callback.
 */
using System.Collections.Generic;
using UnityEngine;
using RenraVo.SimpleUi.Util;

namespace RenraVo.SimpleUi.UI
{
    public class SphereUi : MonoBehaviour
    {
        /// <summary>
        /// Passed to the ring builder as the angle in degrees between placement slots, not as a
        /// count; with 60 ring segments that gives one slot every 60 degrees.
        /// </summary>
        float maxElemsPerRing = 60f;
        public float itemScale = 1f;

        public float cySphereHeight = 10f;
        public float cxSphereWidth = 10f;
        public int ringSegments = 60;
        Queue<GameObject> items;
        int elemsPerRing;

        public void testStart()
        {
            //Generate test data
            items = new Queue<GameObject>();
            for (var i = 0; i < 13; i++)
            {
                items.Enqueue(GameObject.CreatePrimitive(PrimitiveType.Quad));
			}

            createSphereUi(items);
        }

        public void createSphereUi(Queue<GameObject> items)
        {
            // Extra items are dropped from the front of the queue, so the last 30 enqueued are the
            // ones shown.
            if (items.Count > 30)
            {
                Log.e("SphereUi will not display all items, items.Count=" + items.Count);
                while (items.Count > 30)
                {
                    items.Dequeue();
                }
            }

            this.items = items;
            var nrOfimages = items.Count;
            // Example: 13 items take the up-to-18 branch, with six per ring on rings at 4.5, 0 and
            // -4.5, filled 6, 6 and 1.
            if (nrOfimages <= 3)
            {
                elemsPerRing = 3;
                newRing(0f);
            }
            else if (nrOfimages <= 6)
            {
                elemsPerRing = 3;
                newRing(0f);
                newRing(-1 * 4.5f);
            }
            else if (nrOfimages <= 9)
            {
                elemsPerRing = 3;
                newRing(1 * 4.5f);
                newRing(0f);
                newRing(-1 * 4.5f);
            }
            else if (nrOfimages <= 18)
            {
                elemsPerRing = 6;
                newRing(1 * 4.5f);
                newRing(0f);
                newRing(-1 * 4.5f);
            }
            else if (nrOfimages <= 24)
            {
                elemsPerRing = 6;
                newRing(1 * 4.5f);
                newRing(0f);
                newRing(-1 * 4.5f);
                newRing(-1 * 8.5f);
            }
            else if (nrOfimages <= 30)
            {
                elemsPerRing = 6;
                newRing(1 * 8.5f);
                newRing(1 * 4.5f);
                newRing(0f);
                newRing(-1 * 4.5f);
                newRing(-1 * 8.5f);
            }
        }

        /// <summary>
        /// Slots numbered at or past elemsPerRing stay empty, and so does every slot once the queue
        /// runs out.
        /// </summary>
        void insertObject(GameObject target, Vector3 pos3d, int nr)
        {
            if (nr >= elemsPerRing || items.Count <= 0)
            {
                return;
            }
            var t = target.aEx_addChild(items.Dequeue());
            t.transform.localPosition = pos3d;
            t.transform.localScale = new Vector3(itemScale, itemScale, itemScale);
        }

        void newRing(float h)
        {
            SpherePlacingLogic.newRingLine(gameObject, SpherePlacingLogic.calcWidthFromHeight(cySphereHeight, cxSphereWidth, h),
                maxElemsPerRing, ringSegments, h, insertObject);
        }
    }
}
