/*
 * Keeps a floorplan object floating in front of the main camera in stereo mode, and leaves showing
 * and closing the floorplan to Zenterio.instance. Enabling this component or calling showFloorplan
 * asks Zenterio to show the floorplan. In stereo mode a CameraZone reports when the view turns to
 * the floorplan, which freezes the follow target, and leaving that zone closes the floorplan.
 * Update eases the object toward the target each frame.
 */
using UnityEngine;
using RenraVo.SimpleUi.Controls;

namespace UcHoloplayer
{
    public class ALFloorplanViewer : MonoBehaviour
    {

        public float horizontalDistance = 0.55f;
        public Vector3 verticalVec = new Vector3(0, -1.1f, 0);
        public float lerpSpeed = 1;
        public float maxDistance = 50;
        private bool zoneEntered = false; // for camerazone
        private Vector3 targetPos;

        private void onZoneLeft()
        {
            zoneEntered = false;
            Zenterio.instance.closeFloorplan(gameObject);
        }

        private void onZoneEntered()
        {
            zoneEntered = true;
        }

        public void OnEnable()
        {
            zoneEntered = false;
            Zenterio.instance.showActiveFloorplan(gameObject);

            if (Zenterio.instance.stereoMode)
            {
                // Repeated enables reuse one CameraZone; the handlers added here are removed again
                // in OnDisable.
                CameraZone cZone = gameObject.aEx_GetOrAddComponent<CameraZone>();
                cZone.maxAngle = 40f;
                cZone.zoneEntered += onZoneEntered;
                cZone.zoneLeft += onZoneLeft;
                targetPos = calcTargetPos();
            }

        }
        public void OnDisable()
        {
            if (Zenterio.instance.stereoMode)
            {
                CameraZone zone = GetComponent<CameraZone>();
                zone.zoneEntered -= onZoneEntered;
                zone.zoneLeft -= onZoneLeft;
            }

        }


        private const float f = .55f;


        public void Update()
        {
            if (Zenterio.instance.stereoMode)
            {
                // Once the zone is entered the target stays fixed, so the floorplan holds still
                // while it is being viewed.
                if (!zoneEntered)
                {
                    targetPos = calcTargetPos();
                }
                Vector3 diff = targetPos - transform.position;
                // At lerpSpeed 1 and 60 fps each frame closes about 1/60 of the remaining gap;
                // gaps of maxDistance or more snap at once.
                if (diff.magnitude < maxDistance)
                {
                    transform.position = Vector3.Lerp(transform.position, targetPos, Time.deltaTime * lerpSpeed);
                }
                else
                {
                    transform.position = targetPos;
                }
            }

        }

        private void OnDestroy()
        {
            gameObject.aEx_destroyAllChildren();
        }

        private Vector3 calcTargetPos()
        {
            // Camera forward is flattened to the horizontal plane and scaled to
            // horizontalDistance: a camera at (0,1.6,0) facing (0,-0.3,0.95) gives an offset of
            // (0,0,0.55), and adding verticalVec yields (0,0.5,0.55).
            var trans = Camera.main.transform;
            Vector3 wantedPos = trans.forward;
            wantedPos.y = 0;
            wantedPos = wantedPos.normalized * horizontalDistance;
            return trans.position + wantedPos + verticalVec;
        }

        internal void showFloorplan(Slide floorplanSlide)
        {
            zoneEntered = false;
            Zenterio.instance.showActiveFloorplan(gameObject,floorplanSlide);
        }
    }
}
