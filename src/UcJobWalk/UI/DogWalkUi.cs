/*
 * Adds dog-walk controls to the floorplan HUD when the project has a dog-walk plan, and shows or
 * hides them based on the robot availability that DogWalkUtil reports.
 */
using System;
using UcJobWalk.Dogwalk;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.UI;
using Util = RenraVo.SimpleUi.Util;

namespace UcJobWalk.UI
{
    [Obsolete]
    class DogWalkUi
    {
        readonly JwaFloorplanHudV3 fpHud;
        readonly CaldaDor.DataModel.Project project;
        private GameObject dogWalkContainer;
        internal Button autonomousWalkButton;
        internal Button triggerPlanModeButton;
        /// <summary>
        /// The floorplan mode read at construction, later passed to enablePlanMode and setModeUI.
        /// </summary>
        private FloorplanManagerV2.Mode oldModeBeforeDogWalkSwitch;

        /// <summary>
        /// The waypoint sprite loads on the first read of hotspotDogWalkSprite, not when the object
        /// is built.
        /// </summary>
        Lazy<Sprite> lazyHotspotDogWalkSprite = new Lazy<Sprite>(() =>
        {
            return Util.IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_waypoint_dogwalk");
        });
        internal Sprite hotspotDogWalkSprite { get { return lazyHotspotDogWalkSprite.Value; } }

        public DogWalkUi(JwaFloorplanHudV3 jwaFloorplanHudV3, CaldaDor.DataModel.Project project)
        {
            this.fpHud = jwaFloorplanHudV3;
            this.project = project;
            this.oldModeBeforeDogWalkSwitch = FloorplanManagerV2.instance(true).getMode();
        }

        internal void setupDogWalk()
        {
            // Without a dog-walk plan nothing is wired, and the container and both button fields
            // stay null.
            if (!fpHud.projectHasDogwalkPlan())
                return;

            dogWalkContainer = fpHud.map.getGameObject("DogWalk");

            triggerPlanModeButton = fpHud.map.setupButton("TriggerPlanMode", a =>
            {
                DogWalkUtil.enablePlanMode(fpHud, project, oldModeBeforeDogWalkSwitch);
            });

            autonomousWalkButton = fpHud.map.setupButton("StartAutonomousWalk", a =>
            {
            });

            //Hide dog walk features that is not available before connecting the bot.
            checkIfBotIsConnected();

            //Setup floorplan hud to show dog walk mode ui.
            fpHud.setModeUI(oldModeBeforeDogWalkSwitch);
        }

        /// <summary>
        /// Requires setupDogWalk to have passed the plan check, because it reads the container and
        /// both buttons assigned there. It can be called again to refresh their visibility.
        /// </summary>
        internal void checkIfBotIsConnected()
        {
            this.dogWalkContainer.aEx_SetActive(DogWalkUtil.isDogWalkAvailable());
            this.triggerPlanModeButton.gameObject.aEx_SetActive(DogWalkUtil.isDogWalkAvailable());
            this.autonomousWalkButton.gameObject.aEx_SetActive(DogWalkUtil.isAutonomousWalkAvailable(fpHud));
        }
    }
}
