/*
 * Builds the create-project screen from a prefab, binds its input fields to controller setters,
 * and builds the unit, company, group and project-manager dropdowns. As the controller's delegate,
 * it rebuilds dropdowns on request and records selection indexes so that a rebuilt dropdown keeps
 * its choice. Pressing upload validates required fields, checks the connection, then awaits the
 * controller's upload and closes the screen. The constructor must run first to register the
 * delegate, and createUi must then assign f, map, dropDownSettings and the warning objects before
 * any Update method runs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcRest;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using static RenraVo.SimpleUi.UI.DropdownExt;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;

namespace ZentaFen.UI {
    public class CreateProjectWithCompanyPresenter:UiScreen, ICreateProjectWithCompanyControllerDelegate {
        
        /// <summary>
        /// Called from OnProjectCreationDone with the uploaded project; it may be null.
        /// </summary>
        Action<CaldaDor.DataModel.Project>                           onNewProjectCreated;
        CreateProjectWithCompanyController              createProjectWithCompanyController;
        
        UiInjectionLinkMap map;
        SimpleUiFactory    f;
        SimpleUiDropDownSettings dropDownSettings;
        
        RemoteContr projectManagerDropdownController;
        
        RemoteContr unitMeasurementDropdownController;
        RemoteContr companyDropdownController;
        RemoteContr groupDropdownController;
        
        GameObject groupDropdown;
        GameObject companyDropdown;
        GameObject projectManagerDropdown;
        
        /// <summary>
        /// These indexes give the initial selection whenever a dropdown is rebuilt. For group and
        /// project manager, index 0 is treated as the placeholder, so a warning shows while 0 is
        /// selected.
        /// </summary>
        int selectedCompanyDropdownEntry = 0;
        int selectedGroupDropdownEntry = 0;
        int selectedProjectManagerDropdownEntry = 0;
        
        /// <summary>
        /// Stays false until the first upload press finds an empty required field. From then on,
        /// the input and dropdown callbacks keep each warning in step with its value.
        /// </summary>
        bool wasRequiredFieldEmpty;
        
        GameObject projectNameRequiredWarning;
        GameObject projectAddressRequiredWarning;
        GameObject projectAreaRequiredWarning;
        GameObject groupDropdownRequiredWarning;
        GameObject projectManagerDropdownRequiredWarning;
        
        
        #region Init

        public CreateProjectWithCompanyPresenter(Action<CaldaDor.DataModel.Project> onProjectCreated, CreateProjectWithCompanyController createProjectWithCompanyController) {
            onNewProjectCreated = onProjectCreated;
            this.createProjectWithCompanyController = createProjectWithCompanyController;
            // Registering here lets controller callbacks reach this presenter, but the Update
            // methods depend on state that only createUi sets.
            this.createProjectWithCompanyController.controllerDelegate = this;
        }

        /// <summary>
        /// Reads f.usedColors, so it must run after createUi assigns f and before any dropdown is
        /// built.
        /// </summary>
        void InitializeSimpleUiDropdownSettings() {
            dropDownSettings = new SimpleUiDropDownSettings() {
                useBlackBottomLine = false,
                useDropDownLabelPadding = true,
                dropDownListOffsetPosY = 15,
                customArrowMinWidthValue = 12,
                dropDownListElementBackgroundColor = f.usedColors.colorElementBackground,
                dropDownListScrollBarColor = f.usedColors.colorShadows,
            };
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
            this.f = f;
            
            GameObject prefab = RenraVo.SimpleUi.Util.IO.loadPrefab("UploadProjectUIV3", false);
            GameObject panel = target.aEx_addChild(prefab);
            // Later lookups find children of the instantiated prefab by string key through this
            // map.
            map = panel.createUiInjectionLinkMap();

            InitializeSimpleUiDropdownSettings();
            
            map.setupButton("back-button", delegate(GameObject button) { ui.cancelAndCloseScreen(); });
            
            
            // input fields
            map.setupInputField("project-name-input-field", createProjectWithCompanyController.projectName, null,
                newValue => {
                    // Warnings switch while typing only after a failed upload attempt; the warning
                    // hides as soon as the field is non-empty.
                    if (wasRequiredFieldEmpty) {
                        projectNameRequiredWarning.SetActive(newValue.isNullOrEmpty());
                    }
                    createProjectWithCompanyController.SetProjectName(newValue);
                } );
            projectNameRequiredWarning = map.getGameObject("project-name-warning");
            
            map.setupInputField("project-address-input-field", createProjectWithCompanyController.projectAddress, null,
                newValue => {
                    if (wasRequiredFieldEmpty) {
                        projectAddressRequiredWarning.SetActive(newValue.isNullOrEmpty());
                    }
                    createProjectWithCompanyController.SetProjectAddress(newValue);
                } );
            projectAddressRequiredWarning = map.getGameObject("project-address-warning");

            // The area field starts empty instead of showing a controller value; validation treats
            // a controller projectArea of 0 as missing.
            map.setupInputField("project-area-input-field", "", null,
                newValue => {
                    if (wasRequiredFieldEmpty) {
                        projectAreaRequiredWarning.SetActive(newValue.isNullOrEmpty());
                    }
                    createProjectWithCompanyController.SetProjectArea(newValue);
                } );
            projectAreaRequiredWarning = map.getGameObject("project-area-warning");

            map.setupInputField("project-client-input-field", createProjectWithCompanyController.projectClient, null,
                newValue => { createProjectWithCompanyController.SetProjectClient(newValue); } );

            // Create dropdown unit measurement button
            var unitMesuarementDropdownItems = new List<Pair<Dropdown.OptionData, Action>> {
                new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("sq ft"), () => {
                    createProjectWithCompanyController.SetIsSqftSelected(true);
                }),
                new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("sq m"), () => {
                    createProjectWithCompanyController.SetIsSqftSelected(false);
                })
            };

            unitMeasurementDropdownController = new RemoteContr();
            // Index 0 selects "sq ft" at start; the Dropdown item actions pass that choice to the
            // controller.
            GameObject unitMeasurementDropdown = f.newDropdown(unitMesuarementDropdownItems, 0, unitMeasurementDropdownController, 0.1f, 34, dropDownSettings);
            GameObject unitMeasurementDropdownTarget = map.getTargetComp<GameObject>("unit-of-measurement-dropdown");
            unitMeasurementDropdownTarget.aEx_addChild(unitMeasurementDropdown);

            // Fetched before InitializeDropdowns runs, because the group and manager Update
            // methods call SetActive on these warnings.
            groupDropdownRequiredWarning = map.getGameObject("group-warning");
            projectManagerDropdownRequiredWarning = map.getGameObject("project-manager-warning");
            
            // Upload button
            map.setupButton("upload-button", async delegate {
                // Validation runs first and stops the upload while any required field is empty, so
                // no network check or upload is made in that case.
                HandleRequiredFieldWarnings();
                if (wasRequiredFieldEmpty) {
                    return;
                }
                
                bool hasInternet = await InternetConnectionHelper.hasInternetV2(1.5f);
                if (!hasInternet) {
                    OnInternetConnectionLost();
                    return;
                }
                
                // The screen closes once the awaited upload call returns.
                await createProjectWithCompanyController.CreateAndUploadProject();
                ui.cancelAndCloseScreen();
            });

            // Not awaited: createUi returns while the controller fills the dropdowns behind the
            // progress screen.
            InitializeDropdowns();
        }

        #endregion

        #region ICreateProjectWithCompanyControllerDelegate

        /// <summary>
        /// Each rebuild destroys the previous dropdown and creates a new one with a fresh
        /// RemoteContr, reselecting the stored company index from the controller's current items.
        /// </summary>
        public void UpdateCompanyDropdown() {
            if (companyDropdown != null) {
                companyDropdown.aEx_destroy();
            }
            companyDropdownController = new RemoteContr();
            companyDropdown = f.newDropdown(createProjectWithCompanyController.companyDropdownItems, selectedCompanyDropdownEntry, companyDropdownController, 0.6f, 34, dropDownSettings);
            map.getTargetComp<GameObject>("company-dropdown").aEx_addChild(companyDropdown);
        }

        public void UpdateGroupDropdown() {
            if (groupDropdown != null) {
                groupDropdown.aEx_destroy();
            }
            // The warning shows only when the placeholder index 0 is selected and an upload
            // attempt has already found empty fields.
            groupDropdownRequiredWarning.SetActive(selectedGroupDropdownEntry == 0 && wasRequiredFieldEmpty);
            groupDropdownController = new RemoteContr();
            groupDropdown = f.newDropdown(createProjectWithCompanyController.groupDropdownItems, selectedGroupDropdownEntry, groupDropdownController, 0.6f, 34, dropDownSettings);
            map.getTargetComp<GameObject>("group-dropdown").aEx_addChild(groupDropdown);
        }

        public void UpdateProjectManagerDropdown() {
            if (projectManagerDropdown != null) {
                projectManagerDropdown.aEx_destroy();
            }
            projectManagerDropdownRequiredWarning.SetActive(selectedProjectManagerDropdownEntry == 0 && wasRequiredFieldEmpty);
            projectManagerDropdownController = new RemoteContr();
            projectManagerDropdown = f.newDropdown(createProjectWithCompanyController.projectManagerDropdownItems, selectedProjectManagerDropdownEntry, projectManagerDropdownController, 0.6f, 34, dropDownSettings);
            map.getTargetComp<GameObject>("project-manager-dropdown").aEx_addChild(projectManagerDropdown);
        }

        /// <summary>
        /// After the error dialog, all three dropdowns are rebuilt from the controller's current
        /// items, using the stored selection indexes.
        /// </summary>
        public void OnInternetConnectionLost() {
            OnProjectCreationError(Tex.t("Check your internet connection and try again."));
            UpdateCompanyDropdown();
            UpdateGroupDropdown();
            UpdateProjectManagerDropdown();
        }

        /// <summary>
        /// Changing company resets the stored group and manager indexes to the placeholder 0, so
        /// later rebuilds do not reselect entries from the previous company.
        /// </summary>
        public void OnCompanyDropdownItemSelected() {
            selectedGroupDropdownEntry = 0;
            selectedProjectManagerDropdownEntry = 0;
            selectedCompanyDropdownEntry = companyDropdownController.getSelectedEntry();
        }
        
        /// <summary>
        /// Choosing the placeholder again after a failed upload shows the warning once more; the
        /// manager index resets because the group changed.
        /// </summary>
        public void OnGroupDropdownItemSelected(bool wasPlaceholderSelected) {
            groupDropdownRequiredWarning.SetActive(wasPlaceholderSelected && wasRequiredFieldEmpty);
            selectedGroupDropdownEntry = groupDropdownController.getSelectedEntry();
            selectedProjectManagerDropdownEntry = 0;
        }
        
        public void OnProjectManagerDropdownItemSelected(bool wasPlaceholderSelected) {
            projectManagerDropdownRequiredWarning.SetActive(wasPlaceholderSelected && wasRequiredFieldEmpty);
            selectedProjectManagerDropdownEntry = projectManagerDropdownController.getSelectedEntry();
        }

        public void OnProjectCreationError(string error) {
            // The close action is empty, so dismissing the dialog only closes it.
            DialogBoxOverlayV2.showError(Tex.t("Project Creation Error"), Tex.t(error), Tex.t("Close"), () => {});
        }
        
        public void OnProjectCreationDone(CaldaDor.DataModel.Project uploadedProject) {
            // The null-conditional call means nothing happens when no callback was given.
            onNewProjectCreated?.Invoke(uploadedProject);
        }
        
        #endregion
        
        /// <summary>
        /// Clears the flag and then checks all five required values, turning on the warning for
        /// each empty one. Warnings are only switched on here, and hiding them is left to the field
        /// and dropdown callbacks. Group and manager are checked through the controller's selected
        /// ids, not through the dropdown indexes.
        /// </summary>
        void HandleRequiredFieldWarnings() {
            wasRequiredFieldEmpty = false;
            if (createProjectWithCompanyController.projectName.isNullOrEmpty()) {
                projectNameRequiredWarning.SetActive(true);
                wasRequiredFieldEmpty = true;
            }
            
            if (createProjectWithCompanyController.projectAddress.isNullOrEmpty()) {
                projectAddressRequiredWarning.SetActive(true);
                wasRequiredFieldEmpty = true;
            }
            
            if (createProjectWithCompanyController.projectArea == 0) {
                projectAreaRequiredWarning.SetActive(true);
                wasRequiredFieldEmpty = true;
            }
            
            if (createProjectWithCompanyController.selectedGroupId.isNullOrEmpty()) {
                groupDropdownRequiredWarning.SetActive(true);
                wasRequiredFieldEmpty = true;
            }
            if (createProjectWithCompanyController.selectedProjectManagerId.isNullOrEmpty()) {
                projectManagerDropdownRequiredWarning.SetActive(true);
                wasRequiredFieldEmpty = true;
            }
        }
        
        /// <summary>
        /// The progress screen is shown at 0 under the "Initialize Dropdowns" key and then updated
        /// to 100 under the same key once the controller finishes.
        /// </summary>
        async Task InitializeDropdowns() {
            ProgressScreen.showProgress("Initialize Dropdowns", 0, true, Tex.t("Please wait..."), 30000);
            await createProjectWithCompanyController.InitializeDropdowns();
            ProgressScreen.showProgress("Initialize Dropdowns", 100, true, Tex.t("Please wait..."), 30000);
        }
    }
}
