/*
 * Collects a new project's name, client, area and address, checks them, then creates a local
 * project and passes it to the caller. createUi loads the form prefab and wires each input field
 * to handlers that store the text in a field and re-run that field's check. Each check shows or
 * hides its warning and switches the field border between black and red. A dropdown picks square
 * feet or square meters, but the area is stored in square feet once checked. The upload button
 * checks the fields, then creates the project, reports progress and closes the screen.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZentaFen;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using static RenraVo.SimpleUi.UI.DropdownExt;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using static UcGoogleAnalytics.AnalyticsHelper;
using static RenraVo.SimpleUi.Util.ProgressScreen;
using CaldaDor.DataModel;

public class UploadProjectUIV2 : UiScreen {

    const string UPLOAD_UI_PREFAB_NAME = "UploadProjectUIV2";
    Action<Project> onNewProjectCreated;

    public UploadProjectUIV2(Action<Project> onProjectCreated)
    {
        this.onNewProjectCreated = onProjectCreated;
    }

    string projName = "";
    const float SQ_METER_TO_SQ_FOOT_FACTOR = 10.76391f;
    /// <summary>
    /// Starts true to match dropdown entry 0, "sq ft"; the dropdown actions change it.
    /// </summary>
    bool isSqft = true;
    string clientName = null;
    /// <summary>
    /// Area in whole square feet as last parsed by validateArea; a negative value marks input that
    /// could not be parsed.
    /// </summary>
    long sqrftUse = 0;
    string sqrftUseString = null;
    string address = null;
    ThemeColorEnforcer.MaterialColorElem defaultBorderColor = ThemeColorEnforcer.MaterialColorElem.Black;
    ThemeColorEnforcer.MaterialColorElem redBorderColor = ThemeColorEnforcer.MaterialColorElem.Red;

    ThemeColorEnforcer nameBorderColorEnforcer;
    ThemeColorEnforcer areaBorderColorEnforcer;
    ThemeColorEnforcer addressBorderColorEnforcer;

    GameObject projectNameWarning;
    GameObject areaWarning;
    Text areaWarningText;
    GameObject addressWarning;

    /// <summary>
    /// Must run before any check, because the set...ErrorHidden methods use the components looked
    /// up here. All warnings start hidden.
    /// </summary>
    void setupUIWarinigs(UiInjectionLinkMap uiMap)
    {
        nameBorderColorEnforcer = uiMap.getTargetComp<ThemeColorEnforcer>("nameBorderImage");
        areaBorderColorEnforcer = uiMap.getTargetComp<ThemeColorEnforcer>("areaBorderImage");
        addressBorderColorEnforcer = uiMap.getTargetComp<ThemeColorEnforcer>("addressBorderImage");
        areaWarningText = uiMap.getTargetComp<Text>("areaWarningText");
        projectNameWarning = uiMap.getGameObject("projectNameWarning");
        areaWarning = uiMap.getGameObject("areaWarning");
        addressWarning = uiMap.getGameObject("addressWarning");

        projectNameWarning.aEx_SetActive(false);
        areaWarning.aEx_SetActive(false);
        addressWarning.aEx_SetActive(false);
    }

    void setProjectNameErrorHidden(bool isHidden)
    {
        projectNameWarning.aEx_SetActive(!isHidden);
        nameBorderColorEnforcer.selectedColor = isHidden ? defaultBorderColor : redBorderColor;
    }

    void setAreaErrorHidden(bool isHidden, string msg)
    {
        areaWarning.aEx_SetActive(!isHidden);
        areaBorderColorEnforcer.selectedColor = isHidden ? defaultBorderColor : redBorderColor;
        areaWarningText.text = msg;
    }

    void setAddressErrorHidden(bool isHidden)
    {
        addressWarning.aEx_SetActive(!isHidden);
        addressBorderColorEnforcer.selectedColor = isHidden ? defaultBorderColor : redBorderColor;
    }

    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        var uiMap = target.aEx_addChild(IO.loadPrefab(UPLOAD_UI_PREFAB_NAME)).createUiInjectionLinkMap();
        uiMap.setupButton("button-back", a =>
        {
            ui.cancelAndCloseScreen();
        });

        setupUIWarinigs(uiMap);

        //name

        uiMap.setupInputField("input-projName", "", 
            (projName) => 
            {
                // The first handler keeps the previous name when given an empty string, so the
                // check still sees the old value. The second handler stores whatever text arrives,
                // even an empty string.
                if(!projName.isNullOrEmpty()) this.projName = projName;
                return validateName();
            },
            (text) =>
                {
                    this.projName = text;
                    validateName();
                });

        // Prefills the client field only when a client name is already held; otherwise the field
        // has no default.
        var dontAddressPrefilledDefaultValue = clientName.isNullOrEmpty() ? null : clientName;
        //client
        uiMap.setupInputField("input-client", dontAddressPrefilledDefaultValue, 
            (client) => 
            {
                if(!client.isNullOrEmpty()) clientName = client;
                return true;
            },
            (text) => 
            {
                clientName = text;
            });

        //dd wrapper
        RemoteContr dd = new RemoteContr();

        // Choosing a unit only flips isSqft. The area is converted at its next check, which the
        // upload button runs once the name passes.
        Action action_changeSqft = () =>
        {
            isSqft = true;
            TrackScreenEvent(this.getScreenName(), "sqftSelected", "");
        };

        Action action_changeMeter = () =>
        {
            isSqft = false;
            TrackScreenEvent(this.getScreenName(), "meterSelected", "");
        };

        List<Pair<Dropdown.OptionData, Action>> dd_list = new List<Pair<Dropdown.OptionData, Action>>();
        dd_list.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("sq ft"), action_changeSqft));
        dd_list.Add(new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("sq m"), action_changeMeter));

        var ddWrapper = uiMap.getGameObject("ddWrapper");
        ddWrapper.aEx_addChild(f.newDropdown(dd_list, 0, dd));
        // Reads back the dropdown's starting selection so isSqft matches what is shown.
        isSqft = dd.getSelectedEntry() == 0; // 0 is square feeds 

        //project size
        var areaDefaultValue = (sqrftUse == 0) ? null : sqrftUse.ToString();
        uiMap.setupInputField("input-projArea", areaDefaultValue, 
            (newVal) => 
            {
                sqrftUseString = newVal;
                return validateArea();
            },
            (text) =>
            {
                sqrftUseString = text;
                validateArea();
            });
        // Asks for a number pad on touch screens; parsing still happens in validateArea.
        uiMap.getTargetComp<InputField>("input-projArea").keyboardType = TouchScreenKeyboardType.NumberPad;

        //address
        var addressDefaultValue = address.isNullOrEmpty() ? null : address;
        uiMap.setupInputField("input-projAddress", addressDefaultValue, 
            (addr) => 
            {
                address = addr;
                return validateAddress();
            },
            (text) =>
            {
                address = text;
                validateAddress();
            });

        //upload button
        uiMap.setupButton("button-upload", async a => {

                // validateFields stops at the first failing check, so only fields up to and
                // including that one get their warnings refreshed.
                if (!validateFields())
                {
                    return;
                }

                // The creation task is started without being awaited here; LogTaskErrors is called
                // on it.
                createLocalProjectAsync(ui).LogTaskErrors();
            });

        target.aEx_GetOrAddComponent<OnCancelListener>().onCancel = () =>
        {
            return true;
        };
    }

    public async Task createLocalProjectAsync(SimpleUiScreen ui)
    {
        // Progress is shown at 0 and 50 before the project is built and at 100 afterwards. The
        // callback runs before the screen is saved and closed.
        showProgress("creating project", 0, true);
        showProgress("creating project", 50, true);
        var newHolo = await createLocalProjectTask();
        showProgress("creating project", 100, true);
        onNewProjectCreated?.Invoke(newHolo);
        ui.saveAndCloseScreen();
    }

    public async Task<Project> createLocalProjectTask()
    {
        TrackScreenEvent("UploadProjectUI", "setting up sq ft", "");
        // The new project comes from TourManager through an out parameter, then gets the form
        // values and updateJson. An area of zero or less is only logged, and the project is still
        // returned.
        TourManager.createNewProjectWithoutFloorplan(out Project proj);

        updateValues(proj);

        proj.updateJson();
        if (proj.sqrftUse <= 0)
        {
            Log.e("sqft use is still " + proj.sqrftUse + ", will upload it anyway");
        }
        return proj;
    }

    static string AREA_ERROR_LESS_THE_ZERO = @Tex.t("Project area must be larger than 0");
    static string AREA_ERROR_INVALID = @Tex.t("Please enter a valid project area");

    /// <summary>
    /// Returns the default when parsing fails; for example "12a" with default -1 gives -1.
    /// </summary>
    long ToLongOrDefault(string value, long defaultValue = 0)
    {
        return long.TryParse(value, out var parsed) ? parsed : defaultValue;
    }

    bool validateName()
    {
        setProjectNameErrorHidden(!projName.isNullOrEmpty());
        return !projName.isNullOrEmpty();
    }

    /// <summary>
    /// Hides the warning first, then parses. Empty text shows the larger-than-0 message. In square
    /// meters, "100" becomes 100 × 10.76391 = 1076.391, cast to 1076. "0" also shows the
    /// larger-than-0 message. Text that cannot be parsed gives -1, or -10 after meter conversion
    /// (-10.76391 truncated), and shows the invalid-area message.
    /// </summary>
    bool validateArea()
    {
        setAreaErrorHidden(true, AREA_ERROR_LESS_THE_ZERO);
        if (sqrftUseString.isNullOrEmpty())
        {
            setAreaErrorHidden(false, AREA_ERROR_LESS_THE_ZERO);
            return false;
        }
        sqrftUse = ToLongOrDefault(sqrftUseString, -1);
        if (!isSqft)
        {
            sqrftUse = (long)(sqrftUse * SQ_METER_TO_SQ_FOOT_FACTOR);
        }

        if (sqrftUse == 0)
        {
            setAreaErrorHidden(false, AREA_ERROR_LESS_THE_ZERO);
            return false;
        }

        if (sqrftUse < 0)
        {
            setAreaErrorHidden(false, AREA_ERROR_INVALID);
            return false;
        }

        return true;
    }

    bool validateAddress()
    {
        setAddressErrorHidden(!address.isNullOrEmpty());
        return !address.isNullOrEmpty();
    }

    bool validateFields()
    {
        return validateName() && validateArea() && validateAddress();
    }

    /// <summary>
    /// Copies the form fields into the project. sqrftUse holds the value from the last area check,
    /// already in square feet.
    /// </summary>
    void updateValues(Project holo)
    {
        holo.name = projName;
        holo.clientName = clientName;
        holo.address = address;
        holo.sqrftUse = sqrftUse;
    }
}
