/*
 * Holds two prefab-based screens that show the project name and offer ways forward for a project's
 * upload. The unlisted screen lets the user publish the project publicly, which sets its access
 * level and restarts the upload, or open the pricing page. The basic screen offers a quote request
 * by mail. Each screen's cancel listener records an upload error on the project.
 */
using UcGoogleAnalytics;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using CaldaDor.DataModel;

namespace GalroLia
{
    public class UnlistedUpgradeUIV2 : UiScreen
    {
        private HoloUser holoUser;
        private Project project;
        public UnlistedUpgradeUIV2(Project proj, HoloUser holoUser)
        {
            this.project = proj;
            this.holoUser = holoUser;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            GameObject go = target.aEx_addChild(IO.loadPrefab("UpgradeUnlistedUI"));
            UiInjectionLinkMap uiMap = go.createUiInjectionLinkMap();
            uiMap.setupText("text-project-name", Tex.t("Project name: {0}", project.name));

            uiMap.setupButton("button-upload-public", delegate (GameObject btn)
            {
                AnalyticsHelper.TrackScreenEvent("UnlistedUpgradeUI", "public", "UnlistedUpgradeUI");
                // The screen closes first, then the access level is fixed to public and the upload
                // starts without being awaited, so failures are only logged.
                ui.saveAndCloseScreen();
                project.accessLevel = "public";
                TourSyncHelper.uploadProject(project, holoUser).LogTaskErrors();
            });

            uiMap.setupButton("button-upgrade", delegate (GameObject btn)
            {
                AnalyticsHelper.TrackScreenEvent("UnlistedUpgradeUI", "upgrade", "UnlistedUpgradeUI");
                // Opens the pricing page and cancels the screen, leaving the project's access
                // level unchanged.
                ShareHelper.openUrl(Constants.pricingPageUrl, true);
                ui.cancelAndCloseScreen();
            });

            uiMap.setupButton("button-arrow-back", (GameObject arg) => ui.cancelAndCloseScreen());

            // The cancel handler records an access-level upload error on the project and returns
            // true.
            target.AddComponent<OnCancelListener>().onCancel = () =>
            {
                project.setStatusToUploadError(Tex.t("Access level is not valid. Click refresh to try again"));
                return true;
            };

        }
    }

    public class BasicUpgradeUIV2 : UiScreen
    {
        private Project project;
        public BasicUpgradeUIV2(Project proj)
        {
            this.project = proj;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            GameObject go = target.aEx_addChild(IO.loadPrefab("UpgradeBasicUI"));
            UiInjectionLinkMap uiMap = go.createUiInjectionLinkMap();
            uiMap.setupText("text-project-name", Tex.t("Project name: {0}", project.name));

            uiMap.setupButton("button-contact-us", delegate
            {
                AnalyticsHelper.TrackScreenEvent("BasicUpgradeUI", "upgrade", "BasicUpgradeUI");
                // Opens a mail draft to the support address with a quote-request subject and body,
                // then cancels and closes the screen.
                ShareHelper.sendMail(Constants.supportEmail, "Request for a quote", "Please contact me so that I get a quote. Here are my details:");
                ui.cancelAndCloseScreen();
            });

            uiMap.setupButton("button-arrow-back", (GameObject arg) => ui.cancelAndCloseScreen());

            // Cancelling this screen records a no-active-plan upload error on the project.
            target.AddComponent<OnCancelListener>().onCancel = () =>
            {
                project.setStatusToUploadError(Tex.t("Account has no active plan. Please contact us to get a quote."));
                return true;
            };

        }

    }



}
