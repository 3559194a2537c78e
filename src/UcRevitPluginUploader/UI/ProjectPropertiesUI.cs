/*
 * Builds a form screen, marked obsolete, that collects access level, name, area and address for a
 * Project before uploading it. createUi lays out the widgets and wires their callbacks so that
 * each one writes straight into the shared holo project. The area field and the unit dropdown
 * share a RemoteContr and the lastAreaText local, so the stored square-foot value follows
 * whichever unit is picked. Pressing UPLOAD saves the project JSON and hands off to
 * onUploadClicked, which shows the progress page and prepares and uploads the project. On success
 * it opens the project's share URL and quits the application.
 */
using System;
using System.Collections.Generic;
using ZentaFen;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcRevitPluginUploader;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI.DropdownExt;
using UnityEngine;
using UnityEngine.UI;

namespace UcRevitPluginUploader.UI
{
    /// <summary>
    /// Passing true to Obsolete makes any reference to this type a compile error, so callers must
    /// use the replacement screen.
    /// </summary>
    [Obsolete("Use UploadProjectUiV2 instead", true)]
    public class ProjectPropertiesUI : SimpleUi.UiScreen
    {
        //factor 10.76391d
        private const float SQ_METER_TO_SQ_FOOT_FACTOR = 10.76391f;

        /// <summary>
        /// Project edited in place by every callback on this screen; the same instance is later
        /// uploaded.
        /// </summary>
        private Project holo;

        public ProjectPropertiesUI(Project p)
        {
         
            holo = p;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {

            var projContainer = f.newDefaultVerticalContainer(target, -1, 0);

            var actionBarWrapper = projContainer.aEx_addChild(projContainer.aEx_addChild(
                f.newActionbar("Upload Project", f.usedColors.colorPrimary, ui, layoutFlex: 1), fill: false), fill: false);
      
            // One warning label is shared by the area and address validators, so whichever
            // validator ran last decides whether it is visible.
            var warningText = projContainer.aEx_addChild(f.newWarningText("A project area must be larger than 0 and the address can't be empty. \nPlease provide a valid area size and a valid address"), fill: false);

            warningText.aEx_SetActive(false);

            var paddy = f.newVerticalPanel(24, 48);
            var contentPanel = projContainer.aEx_addChild(paddy, fill:false);

            // The account row and remaining-sqft text are only added when a user is already logged
            // in; otherwise the form starts at the access-level row.
            if(UserManager.Instance.loggedInUser != null)
            {
                var loginUserPanel = contentPanel.aEx_addChild(f.newHorizontalPanel(TextAnchor.MiddleCenter),fill:false);
                var loginUserText = f.newText("Logged in as: " + UserManager.Instance.loggedInUser.mailAddress);
                loginUserPanel.aEx_addChild(loginUserText, fill:false);

                loginUserPanel.aEx_addChild(f.newBorderlessButton("Login as a different user", (_) => {
                    // Switching user logs out first, then asks for a login and refreshes the label
                    // in place with the new user's address.
                    UserManager.Instance.logoutV2(cl => {
                        UserManager.Instance.getLoggedInUser(ui, newUser=> {
                            UserManager.Instance.setLoggedInUser(newUser);
                            loginUserText.GetComponent<Text>().text = "Logged in as: " + UserManager.Instance.loggedInUser.mailAddress;

                        });
                    });
                }), fill: false);

                contentPanel.aEx_addChild(f.newText("You have " + UserManager.Instance.loggedInUser.sqrftLeft + " sqft left in your account.\nPlease contact support@uploader.example if you want to add more sqft."));
            }

            // Seeds the model with the value at index 1 of newAccessLevel ("Unlisted"), which is
            // also the dropdown's initial selection, so the two agree before the user changes
            // anything.
            holo.accessLevel = "unlisted";

            var choosePanel = contentPanel.aEx_addChild(f.newHorizontalPanel(TextAnchor.MiddleCenter), fill: false);
            choosePanel.aEx_addChild(f.newText("Access Level: "), fill: false);
            var accessDefaultOption = 1;
            choosePanel.aEx_addChild(f.newDropdown(newAccessLevel(), accessDefaultOption, null), fill: false);


            // Empty input leaves the previous name in place, yet the callback still returns true,
            // so the field is never rejected.
            var projNameView = f.newInputFieldV2("Project Name*", 1, holo.name, projName => {
                if (!projName.isNullOrEmpty())
                {
                    holo.name = projName;
                }

                return true;
            });
            contentPanel.aEx_addChild(projNameView, fill: false);

            var projectAreaWrapper = contentPanel.aEx_addChild(f.newHorizontalPanel(0, 0, TextAnchor.MiddleCenter), fill: false);

            projectAreaWrapper.GetComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.LowerCenter;

            // Lets the area validator read the unit dropdown's current index: 0 is sq ft, and any
            // other index is treated as sq m.
            var dropdownContr = new RemoteContr();

            // A stored area of 0 is shown as an empty field rather than "0".
            string initialTextInputText = holo.sqrftUse == 0 ? null : holo.sqrftUse.ToString();
            // Holds the last accepted raw text, before unit conversion, so a unit switch can
            // recompute holo.sqrftUse from it.
            string lastAreaText = initialTextInputText;

            // Validates area text and stores it in square feet. Example: "100" with sq m selected
            // gives (long)(100 * 10.76391) = 1076; with sq ft selected it stays 100. Empty input,
            // "0" or a negative result shows the warning and returns false. Text that long.Parse
            // rejects is logged and returns false without touching the warning.
            Func<string, bool> earlyValidandConvert = projAreaText => {
                if (projAreaText.isNullOrEmpty())
                {
                    warningText.aEx_SetActive(true);
                    return false;
                }
                try
                {
                    long areaToSet = long.Parse(projAreaText);
                    if (dropdownContr.getSelectedEntry() != 0)
                    {
                        // The cast truncates toward zero, so fractional square feet are dropped.
                        areaToSet = (long)(areaToSet * SQ_METER_TO_SQ_FOOT_FACTOR);  
                    }

                    if (projAreaText.Equals("0") || projAreaText.isNullOrEmpty() || areaToSet < 0)
                    {
                        warningText.aEx_SetActive(true);
                        return false;
                    }

                    warningText.aEx_SetActive(false);
                    holo.sqrftUse = areaToSet;
                    // Only recorded after a successful check, so the unit actions below never
                    // re-parse rejected text.
                    lastAreaText = projAreaText;
                    return true;
                }
                catch
                {
                    Log.e("failed parsing sqft to int: " + projAreaText);
                    return false;
                }
            };

            SimpleUiFactory.applyLayoutElem(projectAreaWrapper.aEx_addChild(f.newInputFieldV2("Project Area*", 1, initialTextInputText,
                earlyValidandConvert, null, InputField.ContentType.IntegerNumber), fill: false), layoutFlex: 3);



            // Re-apply the last accepted area text in the newly chosen unit.
            void sqft()
            {
                if (!lastAreaText.isNullOrEmpty())
                {
                    holo.sqrftUse = long.Parse(lastAreaText);
                }
            }

            // For example, lastAreaText "50" gives (long)(50 * 10.76391) = 538.
            void sqm()
            {
                if (!lastAreaText.isNullOrEmpty())
                {
                    holo.sqrftUse = (long)(long.Parse(lastAreaText) * SQ_METER_TO_SQ_FOOT_FACTOR);
                }
            }

            // List order defines the dropdown indices: sq ft is index 0, matching the default
            // selection 0 and the validator's index test.
            var dataOptions = new List<Pair<Dropdown.OptionData, Action>>();
            dataOptions.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("sq ft"), sqft));
            dataOptions.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("sq m"), sqm));


            var dropdownWrapper = projectAreaWrapper.aEx_addChild(f.newVerticalPanel(-1,4), fill: false);

            SimpleUiFactory.applyLayoutElem(dropdownWrapper, layoutFlex: 1);

            f.setBackgroundToNonFilledDefaultButtonBg(dropdownWrapper, f.usedColors.colorContrastToBackground);
            dropdownWrapper.aEx_addChild(f.newDropdown(dataOptions, 0, dropDownRemoteControl: dropdownContr, layoutFlex: 1), fill: false);


            //only use provided address
            string initialAddress = holo.address.isNullOrEmpty() ? null : holo.address;

            // A non-empty address is stored and hides the shared warning; empty input shows the
            // warning and is rejected, leaving the old address.
            contentPanel.aEx_addChild(f.newInputFieldV2("Project Address*", 1, initialAddress, addr => {
                if (!addr.isNullOrEmpty())
                {
                    holo.address = addr;
                    warningText.aEx_SetActive(false);
                    return true;
                }
                
                warningText.aEx_SetActive(true);
                return false;
            }), fill: false);


            var cancelButtonContainer = f.newHorizontalPanel(24, 16, TextAnchor.MiddleCenter);
            cancelButtonContainer.aEx_addChild(f.newPlaceholder(), fill: false);
            cancelButtonContainer.aEx_addChild(f.newCancelOkButtonsV2(ui, "UPLOAD", ()=> {
                // Persists the edited fields before the upload starts.
                holo.updateJson();

                // A non-positive area is only logged; the upload proceeds regardless.
                if (holo.sqrftUse <= 0)
                {
                    Log.e("sqft use is still " + holo.sqrftUse + ", will upload it anyway");
                }

                onUploadClicked(ui);
            }, "Cancel", null), fill: false);
            contentPanel.aEx_addChild(cancelButtonContainer, fill: false);

            // Cancel or back marks the project as an upload error with a hint, and returning true
            // closes the dialog.
            target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () => {
                //Cancel button or back button pressed in android
                holo.setStatusToUploadError("Please fill out project area and address before uploading the project!");

                return true; //close dialog
            };
        }

        /// <summary>
        /// Shows the progress page first so that its listener for "Update project status" exists
        /// before any broadcast. The upload has two stages: prepareHoloForUpload with the project's
        /// slide container, then uploadHoloProject. Both failure paths set an upload error and
        /// broadcast "Failed to upload".
        /// </summary>
        void onUploadClicked(SimpleUiScreen ui)
        {
            ui.show(new UploadPageUI(holo));
            HoloUploadLogicV2.prepareHoloForUpload(holo, TourManager.getSlideContainer(holo), () => {

                holo.updateJson();
                HoloUploadLogicV2.uploadHoloProject(holo, resp => {
                    // Any status other than "success" marks the project as failed.
                    if (resp.status.Equals("success"))
                    {
                        // On success the server's id and values are copied onto the local project
                        // and saved. The status becomes synced before the 100 % broadcast so the
                        // progress page shows completion, then the share URL is opened and the
                        // application quits.
                        var uploadedProject = resp.data;
                        //is initiliazed for new projects
                        holo.projectFileName = null;
                     
                        holo.id = uploadedProject.id;

                        //update shareurl and other values
                        holo.updateProjectValues(uploadedProject);

                        holo.updateJson();

                        holo.setStatusToSynced(null);
                        //tell UI we are synced now
                        EventBus.Broadcast("Update project status", holo, "Uploading.. 100 %");

                        ShareHelper.openUrl(holo.getShareUrlForHolo(),false);
                        Application.Quit();

                    }
                    else
                    {
                        Log.e("Failed to upload: " + resp.status);
                        holo.setStatusToUploadError("Failed to upload");
                        EventBus.Broadcast("Update project status", holo, "Failed to upload");
                    }
                });
            }, err => {
                Log.e("Failed to upload: " + err);
                holo.setStatusToUploadError("Failed to upload");
                EventBus.Broadcast("Update project status", holo, "Failed to upload");

            });
        }

        /// <summary>
        /// Builds the access-level options; order matters because index 1 (Unlisted) is the default
        /// used in createUi.
        /// </summary>
        private List<Pair<Dropdown.OptionData, Action>> newAccessLevel()
        {
            void publicAccess()
            {
                holo.accessLevel = "public";
            }

            void unlistedAccess()
            {
                holo.accessLevel = "unlisted";
            }

            var accessOptions = new List<Pair<Dropdown.OptionData, Action>>();
            accessOptions.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("Public"), publicAccess));
            accessOptions.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("Unlisted"), unlistedAccess));


            return accessOptions;

        }
    }
}
