/*
 * Builds the new-project form from a prefab, collects name, client, area and address, and creates
 * and saves a project once the fields validate. createUi wires each input to a validate method
 * that both stores the typed value in a field and recolors that input's border. Upload re-runs all
 * of them through validateFields before creating the project. Meanwhile getOnlineAvailableSQFT
 * fetches the remaining area allowance asynchronously into sqftLeftOnline, which upload compares
 * with the entered area to decide whether to warn first. The finished project and its slide
 * container go to the constructor's callback once its JSON save completes.
 */
namespace ZalleVel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ZentaFen;
    using UcHoloplayer;
    using UcHoloplayer.DataModel;
    using UcHoloplayer.UI;
    using UcRest;
    using RenraVo.SimpleUi;
    using RenraVo.SimpleUi.UI;
    using RenraVo.SimpleUi.UI.Helper;
    using RenraVo.SimpleUi.Util;
    using UnityEngine;
    using UnityEngine.UI;

    public class CreateNewProjectUI : UiScreen
    {
        private const string CreateNewProjectUIPrefabName = "CreateProjectUI";
        private UiInjectionLinkMap uiLinks;

        /// <summary>
        /// Receives the new project and its slide container after the JSON save finishes; it may be
        /// null, as it is only invoked with ?.
        /// </summary>
        private readonly Action<Project, SlideContainer> OnProjectUpdated;
        private string projName;
        private const float SQ_METER_TO_SQ_FOOT_FACTOR = 10.76391f;
        private string clientName;
        /// <summary>
        /// Entered area, kept in square feet once validateArea has run, since square metre input is
        /// converted there; 0 means nothing has been entered yet.
        /// </summary>
        private long sqrftUse = 0;
        /// <summary>
        /// Remaining allowance reported online; -1 means unknown (offline, lookup failed, or just
        /// signed out), and in that case upload skips the allowance warning.
        /// </summary>
        private long sqftLeftOnline = -1;
        private bool isSqft = true;
        /// <summary>
        /// Raw text of the area field; it is turned into sqrftUse only inside validateArea.
        /// </summary>
        private string sqrftUseString;

        private string address;

        private ThemeColorEnforcer nameBorderColorEnforcer;
        private ThemeColorEnforcer areaBorderColorEnforcer;
        private ThemeColorEnforcer addressBorderColorEnforcer;

        public CreateNewProjectUI(Action<Project, SlideContainer> OnProjectUpdated)
        {
            this.OnProjectUpdated = OnProjectUpdated;
        }

        /// <summary>
        /// Must run before any validate method is called, since those use uiLinks and the border
        /// enforcers that are set up here.
        /// </summary>
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            GameObject ob = target.aEx_addChild(IO.loadPrefab(CreateNewProjectUIPrefabName));
            this.uiLinks = ob.createUiInjectionLinkMap();

            // Asynchronous, so the form is usable before the answer arrives; until then
            // sqftLeftOnline stays -1 and no warning can appear.
            getOnlineAvailableSQFT((success, sqftLeft) =>
            {
                //no internet whatsoever
                if (!success)
                {
                    return;
                }

                this.sqftLeftOnline = sqftLeft;
            });

            #region Buttons
            {
                this.uiLinks.setupButton("Button-SignOut", (a) =>
                {
                    UserManager.InstanceV2(this).logoutV2((succ) =>
                    {

                        if (succ)
                        {
                            // Reset before refetching so the previous account's allowance is not
                            // used in the next upload check.
                            sqftLeftOnline = -1;

                            UserManager.InstanceV2(this).getLoggedInUser(ui, (user) =>
                            {
                                getOnlineAvailableSQFT((success, sqftLeft) =>
                                {
                                    //no internet whatsoever
                                    if (!success)
                                    {
                                        return;
                                    }
                                    this.sqftLeftOnline = sqftLeft;
                                });
                            });
                        }
                    });
                });

                this.uiLinks.setupButton("button-diff-proj", (a) =>
                {
                    ui.cancelAndCloseScreen();
                });
            }
            #endregion
            #region inputs

            // Has to come before the inputs are set up, because their callbacks call validate
            // methods that recolor these borders.
            setupUIWarningBorders(this.uiLinks);

            string hintText = "New Project Name";
            // The first callback keeps the previous name when given empty text, while the second
            // stores any text, so clearing the field while typing does leave the name empty and
            // the border red.
            this.uiLinks.setupInputField("input-projName", hintText, (projName) =>
            {
                if (!projName.isNullOrEmpty())
                {
                    this.projName = projName;
                }
                return validateName();

            }, (text) =>
            {
                this.projName = text;
                this.validateName();
            });

            String clientText = clientName.isNullOrEmpty() ? null : clientName;
            // Client is optional: the callback always returns true and never recolors, and empty
            // text is ignored, so a client name once entered is not cleared by emptying the field.
            this.uiLinks.setupInputField("input-client", clientText, (client) =>
            {
                if (!client.isNullOrEmpty())
                {
                    this.clientName = client;
                }
                return true;

            }, null);


            // Dropdown selection
            DropdownExt.RemoteContr areaDropdownContr = createAreaDropdown(f, "ddWrapper");
            // Index 0 is the "sq ft" entry added first in createAreaDropdown; later selections
            // change isSqft through the dropdown's actions.
            this.isSqft = areaDropdownContr.getSelectedEntry() == 0;


            String areaText = sqrftUse == 0 ? null : sqrftUse.ToString();
            // sqrftUse is recomputed only when validateArea runs, so a unit change after typing
            // takes effect on the next edit or at upload, where validateFields runs it again.
            this.uiLinks.setupInputField("input-projArea", areaText, (newVal) =>
            {
                sqrftUseString = newVal;
                return validateArea();

            }, (text) =>
            {
                sqrftUseString = text;
                validateArea();
            });

            this.uiLinks.getTargetComp<InputField>("input-projArea").keyboardType =
                    TouchScreenKeyboardType.NumberPad;

            String addressText = address.isNullOrEmpty() ? null : address;
            this.uiLinks.setupInputField("input-projAddress", addressText, (addr) =>
            {
                address = addr;
                return validateAddress();

            }, (text) =>
            {
                address = text;
                validateAddress();
            });

            #endregion


            // Acts only if the screen saves and closes. It then creates a project without a
            // floorplan, copies the form values in, saves it to JSON and reports it to
            // OnProjectUpdated. An area of zero or less is only logged, not blocked.
            Action createProjectAction = () =>
            {
                if (ui.saveAndCloseScreen())
                {
                    Project holo;
                    SlideContainer slideContainer;
                    TourManager.createNewProjectWithoutFloorplan(out holo, out slideContainer);
                    this.updateValues(holo);

                    holo.saveToJson((a) =>
                    {
                        if (holo.sqftUsed <= 0)
                        {
                            Log.e("sqft use is still " + holo.sqftUsed + ", will upload it anyway");
                        }

                        this.OnProjectUpdated?.Invoke(holo, slideContainer);
                    });
                }
            };


            this.uiLinks.setupButton("button-upload", (a) =>
            {
                if (!this.validateFields())
                {
                    return;
                }

                //if i can't find it online (sqft left) let the user upload it
                if (sqftLeftOnline != -1 && sqftLeftOnline < sqrftUse)
                {
                    //warning

                    string textArea = isSqft ? "sq. ft" : "sq. m";
                    string text = "You don't have enough available " + textArea + " in your subscription to upload this project. " +
                        "Please contact your enterprise admin or ZenteRio support to upgrade.";
                    // Continue goes ahead with creation, so the warning never blocks upload. For
                    // example, 500 left against 1076 entered shows this dialog, while an unknown
                    // allowance of -1 skips it.
                    DialogBoxOverlayV2.show("Warning!", text, "Continue", () =>
                    {
                        createProjectAction();
                    });
                }
                else
                {
                    createProjectAction();
                }
            });
        }

        /// <summary>
        /// Adds a two-entry dropdown, with sq ft preselected at index 0, under the given link's
        /// object. The controller passed to the factory is returned so the caller can read the
        /// selection.
        /// </summary>
        private DropdownExt.RemoteContr createAreaDropdown(SimpleUiFactory f, string uiLink)
        {
            DropdownExt.RemoteContr output = new DropdownExt.RemoteContr();

            Action sqftAction = () =>
            {
                isSqft = true;
            };

            Action sqmAction = () =>
            {
                isSqft = false;
            };

            var list = new List<Pair<Dropdown.OptionData, Action>>();
            list.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("sq ft"), sqftAction));
            list.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("sq m"), sqmAction));

            GameObject dropDown = f.newDropdown(list, 0, output);
            uiLinks.getGameObject(uiLink).aEx_addChild(dropDown);
            return output;
        }

        /**
         * Read the UiInjectionLinkMap and save references to the input border color enforcers
         */
        private void setupUIWarningBorders(UiInjectionLinkMap uiLinks)
        {
            this.nameBorderColorEnforcer = this.uiLinks.getTargetComp<ThemeColorEnforcer>("nameBorderImage");
            this.areaBorderColorEnforcer = this.uiLinks.getTargetComp<ThemeColorEnforcer>("areaBorderImage");
            this.addressBorderColorEnforcer = this.uiLinks.getTargetComp<ThemeColorEnforcer>("addressBorderImage");
        }

        /**
         * Get the current number of square feet left from online
         */
        private void getOnlineAvailableSQFT(Action<bool, long> onResult)
        {
            // Chain: internet check, then the user's companies, then the usage of the single
            // matching company. Each failure reports (false, -1) through onResult.
            InternetConnectionHelper.hasInternet((hasInternet) =>
            {
                //abort the operation if we have no internet connection
                if (!hasInternet)
                {
                    Log.e("GetOnlineAvailableSQFT - No internet");
                    onResult?.Invoke(false, -1);
                    return;
                }

                //see if there are unused SQFT
                HoloRestHelper.getUserCompanies((suc, companies) =>
                {
                    if (!suc)
                    {
                        onResult?.Invoke(false, -1);
                        return;
                    }

                    // Only these four roles count as company memberships whose allowance applies.
                    var companyList = companies.Filter(c =>
                            c.role == "COMPANY_EXECUTIVE" ||
                            c.role == "COMPANY_MANAGER" ||
                            c.role == "COMPANY_VIEWER" ||
                            c.role == "PROJECT_MANAGER");

                    //if empty use the logged in user's area
                    if (companyList.isNullOrEmpty())
                    {
                        // With no matching company, the logged-in user's own remaining area is
                        // reported instead.
                        HoloUser user = UserManager.InstanceV2(this).loggedInUser;
                        if (user != null)
                        {
                            onResult?.Invoke(true, user.sqrftLeft);
                            return;
                        }
                    }

                    else if (companyList.Count() > 1)
                    {
                        //let it be
                        onResult?.Invoke(false, -1);
                        // More than one matching company is reported as unknown (false, -1) rather
                        // than choosing one.
                        Log.e("User has more then one company");
                        return;
                    }

                    //else get the first one
                    HoloRestHelper.getGetCompanyAreaUsage(
                        companyList.First().id,
                        (success, data) =>
                        {
                            if (!success)
                            {
                                onResult?.Invoke(false, -1);
                                return;
                            }

                            // Success passes the company's remaining area on to the caller.
                            onResult?.Invoke(true, data.sqftLeft());
                        });
                });
            }, 1.5f);
        }

        /**
         * update the values in the HoloPlayer when the button is pressed
         */
        private void updateValues(Project holo)
        {
            // Copies the form state into the project. sqrftUse is already in square feet at this
            // point.
            holo.name = projName;
            holo.clientName = clientName;
            holo.address = address;
            holo.sqftUsed = sqrftUse;
            // Access level and description are fixed for every project created here.
            holo.accessLevel = "unlisted";
            holo.description = "Project created with Zenterio Uploader";
        }

        /**
         * Validate and show border error on project name input
         */
        private bool validateName()
        {
            // The border is red exactly when the stored name is null or empty.
            setProjectNameErrorBorderHidden(!this.projName.isNullOrEmpty());
            return !this.projName.isNullOrEmpty();
        }

        /**
         * Validate and show border error on project area input
         */
        private bool validateArea()
        {
            // Clears any earlier error first, so only the checks below can turn the border red
            // again.
            setAreaErrorBorderHidden(true);

            if (sqrftUseString.isNullOrEmpty())
            {
                setAreaErrorBorderHidden(false, AREA_ERROR_LESS_THE_ZERO);
                return false;
            }

            // Text that fails to parse gives -1. For example, "abc" in square metres becomes -1 ×
            // 10.76391 = -10.76, truncated to -10, and still lands in the negative branch.
            sqrftUse = sqrftUseString.ToLongOrDefault(-1);

            if (!isSqft)
            {
                // For example, 100 sq m becomes 1076.391, truncated by the cast to 1076 sq ft.
                sqrftUse = (long)(sqrftUse * SQ_METER_TO_SQ_FOOT_FACTOR);
            }

            // Both "0" and an empty conversion land here; any positive value passes.
            if (sqrftUse == 0)
            {
                setAreaErrorBorderHidden(false, AREA_ERROR_LESS_THE_ZERO);
                return false;
            }
            //incorrect parsing may result with a number smaller then zero 
            else if (sqrftUse < 0)
            {
                setAreaErrorBorderHidden(false, AREA_ERROR_INVALID);
                return false;
            }

            return true;
        }

        /**
         * Validate and show border error on address input
         */
        private bool validateAddress()
        {
            setAddressErrorBorderHidden(!this.address.isNullOrEmpty());
            return !this.address.isNullOrEmpty();
        }

        /**
         * Validate and show border errors on all inputs
         */
        private bool validateFields()
        {
            // && stops at the first failure, so with an invalid name the area and address borders
            // are not refreshed on this call.
            return this.validateName() && this.validateArea() && this.validateAddress();
        }

        #region Setup input error borders methods

        private const string AREA_ERROR_LESS_THE_ZERO = "Project area must be larger than 0";
        private const string AREA_ERROR_INVALID = "Please enter a valid project area";

        //preset border colors
        private readonly ThemeColorEnforcer.MaterialColorElem defaultBorderColor = ThemeColorEnforcer.MaterialColorElem.Ui_InputBorder_Unfocused;
        private readonly ThemeColorEnforcer.MaterialColorElem redBorderColor = ThemeColorEnforcer.MaterialColorElem.ErrorCol;

        private void setProjectNameErrorBorderHidden(bool isHidden)
        {
            this.nameBorderColorEnforcer.selectedColor = isHidden ? this.defaultBorderColor : this.redBorderColor;
        }

        /// <summary>
        /// Only the color changes; msg is accepted but not shown anywhere in this method.
        /// </summary>
        private void setAreaErrorBorderHidden(bool isHidden, String msg = AREA_ERROR_LESS_THE_ZERO)
        {
            this.areaBorderColorEnforcer.selectedColor = isHidden ? this.defaultBorderColor : this.redBorderColor;
        }

        private void setAddressErrorBorderHidden(bool isHidden)
        {
            this.addressBorderColorEnforcer.selectedColor = isHidden ? this.defaultBorderColor : this.redBorderColor;
        }

        #endregion

    }
}
