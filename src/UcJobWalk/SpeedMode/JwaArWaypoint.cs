/*
 * Shows a waypoint marker for a slide, places it on the floor plane and reports when the user
 * comes near it or moves away. OnEnable builds a UI link map once and schedules updateLoop, which
 * refreshes the name label, repositions the marker, then checks distance. Entering and leaving are
 * broadcast on the EventBus with the slide as payload. The enteredInnerCircle flag is the state
 * shared between checks.
 */
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi.UI;
using System;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk.SpeedMode
{

    public class JwaArWaypoint : MonoBehaviour
    {
        public const string USER_ENTER_AR_WAYPOINT = "USER_ENTER_AR_WAYPOINT";
        public const string USER_LEFT_AR_WAYPOINT = "USER_LEFT_AR_WAYPOINT";
        public const string REMOVE_AR_WAYPOINT_LISTENER = "REMOVE_AR_WAYPOINT";

        /// <summary>
        /// Must be set before updateLoop runs, since every update reads it.
        /// </summary>
        [NonSerialized()]
        public Slide slide;

        public float delta = 0.2f;

        bool enteredInnerCircle = false;


        void OnEnable()
        {
            // Slides are compared by reference, so only the waypoint bound to the broadcast slide
            // removes itself.
            EventBus.AddEventListener<Slide>(this, REMOVE_AR_WAYPOINT_LISTENER, (Slide s) =>
            {
                if (s == slide)
                {
                    this.aEx_RemoveFromParent(false);
                }
            });

            // The map is built once here and reused by every update.
            var links = gameObject.createUiInjectionLinkMap();

            this.execOnNextFrame(() =>
            {
                updateLoop(links);
            }, -1, 2f, 0f);
        }

        void updateLoop(UiInjectionLinkMap links)
        {
            updateGoUiBasedOnSlideValues(links);
            updateGoPositionBasedOnWaypointOnSheetPos();
            checkIfUserIsCloseToWaypoint();
        }

        void onWaypointEntered()
        {
            EventBus.Broadcast(USER_ENTER_AR_WAYPOINT, slide);
        }

        void onWaypointLeft()
        {
            EventBus.Broadcast(USER_LEFT_AR_WAYPOINT, slide);
        }


        void checkIfUserIsCloseToWaypoint() 
        {
            // If no manager resolves, the proximity state stays as it was.
            var manager = IoC.inject<JwaSpeedModeManager>(this, false);

            if (manager != null) 
            {
                var distToUser = getDistanceToUser(manager);

                // The delta gives a dead band: with a capture distance of 1.0 and delta 0.2,
                // entering needs under 0.8 and leaving needs over 1.2. Between those, nothing
                // fires, so jitter near the edge cannot toggle the state.
                if (!enteredInnerCircle && distToUser < manager.speedModeAutoCaptureDistance - delta)
                {
                    //user entered waypoint. 
                    enteredInnerCircle = true;
                    onWaypointEntered();
                }
                else if (enteredInnerCircle && distToUser > manager.speedModeAutoCaptureDistance + delta)
                {
                    //User left the waypoint
                    enteredInnerCircle = false;
                    onWaypointLeft();
                }
            }
        }

        float getDistanceToUser(JwaSpeedModeManager manager)
        {
            var userPos = manager.getCurrentUserWorldPos();

            // Height is ignored; distance is measured in the XZ plane only.
            var UserPosInPlane = new Vector2(userPos.x, userPos.z);
            var waypointPosInPlane = new Vector2(transform.position.x, transform.position.z);

            return (UserPosInPlane - waypointPosInPlane).magnitude;
        }

        void updateGoPositionBasedOnWaypointOnSheetPos()
        {
            var floorplanItem = slide.getFloorplanItem();
            var posOnMap = floorplanItem.GetPosition();

            // The floor plan's 2D y becomes local z, and the marker sits at local height zero.
            transform.localPosition = new Vector3(posOnMap.x, 0, posOnMap.y);
            transform.setGlobalScale(Vector3.one);
        }

        void updateGoUiBasedOnSlideValues(UiInjectionLinkMap links)
        {
            links.getTargetComp<Text>("WaypointName").text = slide.slideName;
        }
    }
}
