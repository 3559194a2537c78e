/*
 * Builds a checklist screen of online projects, each paired with a bool selection flag, with a
 * search filter, a select-all checkbox in the action bar and a footer holding open-in-browser,
 * share and download icons. createUi shows either that list or an empty-state caption;
 * newListUiForOnlineProjects assembles the list and footer, and CheckedListItem draws each row and
 * reports checkbox changes back to the screen through ui.getCurrentUiModifier. The screen keeps
 * countOfSelectedProjects as a running tally that row toggles and the select-all checkbox adjust,
 * and showDownloadButton uses it to enable or disable the footer buttons. Confirming the download
 * dialog saves and closes the screen, then calls onSelectionDone.
 */
using System;
using System.Collections.Generic;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.UI.Animations;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;

[Obsolete("Not used anymore, see ProjectCheckListCRUD instead")]
public class ProjectChecklist : UiScreen
{
    // ui consts
    public static Color theme = ColorUtil.HexToColor("2e90c3");

    /// <summary>
    /// Each Pair holds a project and its selection flag; getSelectedProj and isAllProjectsSelected
    /// read the flags from here.
    /// </summary>
    FilterableList<Pair<Project, bool>> projectList;
    Func<bool> onSelectionDone;
    Func<bool, bool> onSelectAllSaved;
    Func<bool, SimpleUiFactory, bool> onSelectAllValueChanged;

    string iconDownloadButton;
    string iconShareButton;
    string iconOpenBrowserButton;
    GameObject downloadButton;
    /// <summary>
    /// A running tally, not recomputed from the flags: updateFooter adds or subtracts one per
    /// toggle and the select-all handler sets it to the full count or zero.
    /// </summary>
    int countOfSelectedProjects = 0;
    GameObject footer;
    GameObject shareButton;
    GameObject openInBrowserButton;

    public ProjectChecklist(List<Pair<Project, bool>> projectList, Color themeP, Func<bool> onSelectionDone, string iconDownloadButton, string ic_shareButt, string ic_openBrowserButt)
    {
        // In a freshly constructed instance the field is still null, so the caller's list is
        // wrapped in a FilterableList here.
        if (this.projectList == null)
        {
            this.projectList = new FilterableList<Pair<Project, bool>>(projectList);
        }
        this.onSelectionDone = onSelectionDone;
        this.iconDownloadButton = iconDownloadButton;
        this.iconOpenBrowserButton = ic_openBrowserButt;
        this.iconShareButton = ic_shareButt;
        theme = themeP;
        // Passed to the select-all checkbox as its save callback; it accepts any value.
        onSelectAllSaved = (onSelectAll) =>
        {
            
            return true;
        };

        // Sets every flag to the checkbox value except for projects currently downloading or
        // uploading, then refreshes the list so visible rows redraw with their new flags.
        onSelectAllValueChanged = (allProjectsSelected, f) =>
        {
            for (int i = 0; i < projectList.Count; i++)
            {
                Pair<Project, bool> pair = this.projectList.get(i);
                if(!pair.first.isStatusDownloading() && !pair.first.isStatusUploading())
                {
                    pair.setSecond(allProjectsSelected);
                }
            }
            // With 5 projects and the box checked the tally becomes 5; showDownloadButton gets no
            // project here, so share and open-in-browser stay disabled.
            countOfSelectedProjects = allProjectsSelected ? projectList.Count : 0;
            showDownloadButton(f, countOfSelectedProjects);
            this.projectList.refreshList();
            return true;
        };
    }

    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        var actionBar = f.newActionbar(ui, "Zenterio Projects", TextAnchor.MiddleLeft);

        // With no projects the action bar and a centered caption go into a plain vertical
        // container instead of a list.
        if (projectList.Count > 0)
        {
            target.aEx_addChild(newListUiForOnlineProjects(ui, f, actionBar));
        }
        else
        {
            var vertPanel = f.newDefaultVerticalContainer(target);
            vertPanel.aEx_addChild(actionBar);

            var textHorPanel = f.newHorizontalPanel(15, 15, TextAnchor.MiddleCenter);

            var panelChild = vertPanel.aEx_addChild(textHorPanel);
            panelChild.aEx_addChild(f.newTextCaption("Currently there are no online projects that haven't been downloaded to your device",20, TextAnchor.MiddleCenter));
        }
    }

    GameObject newListUiForOnlineProjects(SimpleUiScreen ui, SimpleUiFactory f, GameObject actionBar)
    {
        var vertPanel = f.newVerticalPanel();
        vertPanel.aEx_addChild(actionBar);

        //selectAll
        var c = actionBar.aEx_addChild(f.newCheckbox(null, isAllProjectsSelected(), onSelectAllSaved,
                                                     (isChecked => this.onSelectAllValueChanged(isChecked, f))));
        //make more compact
        var p = actionBar.aEx_GetOrAddComponent<HorizontalLayoutGroup>().padding;
        // padding is a RectOffset object, so changing p changes the layout group's padding
        // directly.
        p.top = 0; p.bottom = 0;

        // The search bar is added to vertPanel below the action bar, so it sits in the list
        // header.
        addSearchPanel(projectList,f,vertPanel);

        // The footer is a field because showDownloadButton later looks up its
        // UiTranslateAnimation.
        footer = f.newHorizontalPanel(TextAnchor.MiddleCenter);
        footer.aEx_GetOrAddComponent<Image>().color = ColorUtil.HexToColor("#000000CF");
        
        setupShareButton(ui, f);
        setupOpenInBrowserButton(ui, f);
        setupDownloadButton(ui, f);

        // The share and open-in-browser icons get their Button components here, starting
        // non-interactable; showShareAndOpeninBrowserButt enables them later.
        initButtonsOpenWebShare();

        // Download stays disabled until a row toggle or select-all makes the tally positive.
        activateDownloadButton(false);

        // Children are added in this order, so the footer shows open-in-browser, share and
        // download from left to right.
        footer.aEx_addChild(openInBrowserButton);
        
        footer.aEx_addChild(shareButton);

        footer.aEx_addChild(downloadButton);


        return f.createListUi<Pair<Project, bool>, CheckedListItem>(ui, projectList, vertPanel, footer);
    }

    void setupOpenInBrowserButton(SimpleUiScreen ui, SimpleUiFactory f)
    {
        openInBrowserButton = f.newIcon(iconOpenBrowserButton);
    }

    void setupShareButton(SimpleUiScreen ui, SimpleUiFactory f)
    {
        shareButton = f.newIcon(iconShareButton);
    }

    /**
     * this has to be done after the footer has been added and the buttons to the footer
     **/
    void initButtonsOpenWebShare()
    {
        openInBrowserButton.AddComponent<Button>().interactable = false;
        shareButton.AddComponent<Button>().interactable = false;
    }

    /**
	 * init download button. Should be done after the footer has been added and the buttons to the footer
	 **/
    void setupDownloadButton(SimpleUiScreen ui, SimpleUiFactory f)
    {
        // Clicking download opens a dialog whose body is filled by getSelectedProj's callback; the
        // "Download" confirm handler calls onSelectionDone only if ui.saveAndCloseScreen returns
        // true.
        downloadButton = f.newIcon(iconDownloadButton,
                                   (a) =>
                                   {
                                       DialogBoxOverlay.showOverlay((db_ui, db_f, db_target) =>
                                       {
                                           getSelectedProj(
                                               (totalSize =>
                                               {
                                                   // For 3 selected projects totaling 2500 size units
                                                   // the text reads "3 project(s), which required 2
                                                   // MB"; with none selected it is replaced by "Nothing
                                                   // to download".
                                                   var txt = "Start download of " + totalSize.first + " project(s), which required " + totalSize.second + " MB of storage on this device?";
                                                   if (totalSize.first == 0)
                                                   {
                                                       txt = "Nothing to download";
                                                   }
                                                   db_target.aEx_addChild(db_f.newText(txt));
                                               }));
                                       },
                                        "Download",
                                        () =>
                                        {
                                            if (ui.saveAndCloseScreen())
                                            {
                                                onSelectionDone?.Invoke();
                                            }
                                        });
                                   });
    }

    /// <summary>
    /// Each keystroke resets the filter to a case-insensitive substring match on the project name,
    /// so "ab" matches "My ABC"; the search icon only focuses the input field.
    /// </summary>
    void addSearchPanel(FilterableList<Pair<Project, bool>> tourListItems, SimpleUiFactory f, GameObject verticalPanelHeader)
    {
        var searchBar = verticalPanelHeader.aEx_addChild(f.newHorizontalPanel(TextAnchor.MiddleCenter));
        var input = searchBar.aEx_addChild(f.newInputField("Search", 1f, "",
                            null, (newValue =>
                                    tourListItems.setFilter(m => m.first.name.ToLower().Contains(newValue.ToLower()))
                                  )));
        searchBar.aEx_addChild(f.newIcon("RenraVo/SimpleUi/Icons/white/toolbar/ic_search_white_48dp", a =>
        {
            var field = input.GetComponentInChildren<InputField>();
            field.Select();
            field.ActivateInputField();
        }, true));
    }

    /// <summary>
    /// Counts the entries whose flag is set and sums their totalSize, then hands both to the
    /// callback, which is skipped when null.
    /// </summary>
    private void getSelectedProj(Action<Pair<int, int>> totalSize)
    {
        int count = 0;
        double size = 0;
        for (int i = 0; i < projectList.Count; i++)
        {
            if (projectList.get(i).second)
            {
                count++;
                size = size + projectList.get(i).first.totalSize;
            }
        }
        if (totalSize != null)
        {
            // The cast applies before the division, so a size of 1999.9 becomes 1999 and then 1.
            totalSize.Invoke(new Pair<int, int>(count, (int)size / 1000));
        }
    }

    /**
	 * Check if all projects are selected.
	 **/
    public bool isAllProjectsSelected()
    {
        // Returns false at the first unset flag; an empty list returns true.
        for (int i = 0; i < projectList.Count; i++)
        {
            if (!projectList.get(i).second)
                return false;
        }
        return true;
    }

    /// <summary>
    /// A row renderer that keeps references to the child objects it creates the first time, so a
    /// reused row object is updated in place instead of rebuilt.
    /// </summary>
    private class CheckedListItem : ListUiItem<Pair<Project, bool>>
    {
        //set Sprites
        private static Sprite cloudImg = IO.loadAsset<Sprite>("RenraVo/SimpleUi/Icons/white/ic_cloud_white");
        private static Sprite cloudDownload = IO.loadAsset<Sprite>("UcHoloplayer/Icons/yellow/ic_cloud_download");
        private static Sprite cloudUpdating = IO.loadAsset<Sprite>("UcHoloplayer/Icons/white/ic_cloud_upload_white");

        private Image image;
        private GameObject imageGo;
        private Text mainText;
        private GameObject mainTextGo;
        private Text subText;
        private GameObject subTextGo;

        private const int textCaptionSize = 20;
        private const int textSubtextSize = 14;
        private Color greyCaption = ColorUtil.HexToColor("757575");

        private GameObject checkListGO;

        private string statusSubText;
        
        /// <summary>
        /// Reset to true at the start of each setupUi call, then set to false for locked projects.
        /// </summary>
        private bool changeable = true;

        /**
        * Sets up UI-Objects which will be shown for each tour in the list (name, checkbox, preview image..)
        */
        public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, Pair<Project, bool> pair)
        {
            // The defaults below, a plain cloud icon and a modification timestamp, apply unless
            // one of the status checks overrides them.
            Project E_projekt = pair.first;
            bool synced = pair.second;
            changeable = true;
            Sprite syncimage = cloudImg;
            statusSubText = "Last modified at: " + getProjTimeStamp(E_projekt);

            // Projects with online changes, or with local changes being or waiting to be uploaded,
            // get a different icon and text and are locked so their flag cannot change.
            if (E_projekt.isStatusNeedToDownload())
            {
                syncimage = cloudDownload;
                statusSubText = "This project has online changes!";
                changeable = false;
            }
            else if (E_projekt.isStatusUploading() || E_projekt.isStatusPendingUpload())
            {
                syncimage = cloudUpdating;
                statusSubText = "This project has local changes";
                changeable = false;
            }

            // update reusable object
            if (reusableObj == null)
            {
                //Initial: Create UI elements which will be set up.
                reusableObj = f.newHorizontalPanel(spacing: 8, padding: 3, alignment: TextAnchor.MiddleCenter);
                // As above, padding is a RectOffset object, so these assignments change the layout
                // group's padding in place.
                var p = reusableObj.aEx_GetOrAddComponent<HorizontalLayoutGroup>().padding;
                p.left = textCaptionSize;
                p.right = textCaptionSize;

                // add image to the left
                imageGo = reusableObj.aEx_addChild(f.newImage(syncimage, 0.2f));
                image = imageGo.GetComponent<Image>();
                image.color = ProjectChecklist.theme;

                // add space between this and next gameObj
                reusableObj.aEx_addChild(f.newPlaceholder(0.1f)); 

                // add main text
                mainTextGo = reusableObj.aEx_addChild(f.newTextCaption(E_projekt.name, textCaptionSize, TextAnchor.MiddleLeft));
                // This also creates the sub-text child and sets subText, which the reuse branch
                // below writes to directly.
                updateMainTextGO(f, E_projekt);

                // add checkbox
                checkListGO = reusableObj.aEx_addChild(f.newCheckbox(null,synced,null,  newOnValueChangedListener(ui, f, pair, changeable)));
                
            }
            else
            {
                //Ui already exists, we have to update values, if needed.
                //Do NOT care about whether something has changed or not, instead set it up completly new.
                mainText.text = E_projekt.name;
                subText.text = statusSubText;
                image   = imageGo.GetComponent<Image>();
                image.sprite = syncimage;

                // update and listener
                var toggle = checkListGO.GetComponentInChildren<Toggle>();
                // Listeners are removed before isOn is assigned, so setting the reused toggle to
                // this pair's flag fires no handler left over from the previous pair.
                toggle.onValueChanged.RemoveAllListeners();
                toggle.isOn = synced;
                // The reuse listener reverts the toggle when the pair is locked. Tracing a locked
                // project with flag false that the user checks: the listener gets true,
                // updateFooter adds one, the result false triggers isOn = false, which fires the
                // listener with false, updateFooter subtracts one and true is returned, so the
                // tally and flag end unchanged.
                toggle.onValueChanged.AddListener((bool newValue) => {
                    if (!newOnValueChangedListener(ui, f, pair, changeable).Invoke(newValue))
                    {
                        toggle.isOn = !newValue;
                    }
                });
            }

            // check/ uncheck check box by clicking list item
            f.setOnClick(reusableObj, a =>
                {
                    var toggle = checkListGO.GetComponentInChildren<Toggle>();
                    toggle.isOn = !toggle.isOn;
                });


            return reusableObj;
        }

        /**
		 * Return a string of the modification time of the project
		 */
        String getProjTimeStamp(Project p)
        {
            // modifiedAt is read as a Unix timestamp, converted to local time and formatted as
            // yyyy-MM-dd-HH-mm, with dashes between every part.
            DateTime date = default(DateTime);
            date = date.NewDateTimeFromUnixTimestamp(p.modifiedAt);
            DateTime localTime = date.ToLocalTime();
            string interval = localTime.ToString("yyyy-MM-dd-HH-mm");
            return interval;
        }

        /**
         * Returns a new onValueChangedListener()-Func. Is called if the check of box is changed.
         */
        Func<bool, bool> newOnValueChangedListener(SimpleUiScreen ui, SimpleUiFactory f, Pair<Project, bool> pair, bool changeable)
        {
            // The footer tally is updated before the changeable check, so it changes even for
            // locked rows; the returned bool tells the checkbox whether to keep the new value.
            return (newValue =>
            {
                // The owning screen is found through the UI's current modifier; if it is missing
                // only an error is logged and the flag is still handled below.
                ProjectChecklist stu = ui.getCurrentUiModifier<ProjectChecklist>();
                if (stu != null)
                {
                    stu.updateFooter(f, newValue, pair.first);
                }
                else
                {
                    Debug.LogError("ui.getCurrentUiModifier<ProjectChecklist>() was null");
                }


                //"Auto changeable" implementation: If project has already been transfered to this device and want to uncheck it, there should appear a warning popup.
                if (changeable)
                {
                    // Unchecking a project whose status is synced shows a notice that its local
                    // copy will be removed, and the change still goes through.
                    if (pair.first.isStatusSynced() && !newValue)
                    {
                        TransparentOverlay.showOverlay((dui, df, verticalPanel) =>
                        {
                            verticalPanel.aEx_addChild(df.newTextCaption("The local copy of project: " + pair.first.name + " will be removed from this device."));
                        }
                        );
                    }
                    pair.setSecond(newValue);

                    return true;
                }
                else //not changeable, this should have been disables in the UI
                {
                    // For a locked row the change is accepted only when it matches the stored
                    // flag, which is the case when the toggle is being set back.
                    return pair.second == newValue;
                }
            });
        }

        /**
		 * Initialize main text Gameobject.
		 **/
        void updateMainTextGO(SimpleUiFactory f, Project p)
        {
            mainText = mainTextGo.GetComponentInChildren<Text>();
            mainText.text = p.name;
            addSubTextGO(f, p);
        }

        void addSubTextGO(SimpleUiFactory f, Project p)
        {
            // The sub-text is nested inside the main text object; the color copied from the main
            // text is then replaced by the grey caption color in setGreyText.
            subTextGo = mainTextGo.aEx_addChild(f.newText(statusSubText));
            subText = subTextGo.GetComponent<Text>();
            subText.color = mainText.color;
            setGreyText(subText);
        }

        void setGreyText(Text text)
        {
            text.color = greyCaption;
            text.fontSize = textSubtextSize;
        }
    }

    ////////////////////////////FOOTER RELATED STUFF STARTS HERE ///////////////////
    private void updateFooter(SimpleUiFactory f, bool newValue, Project proj)
    {
        // Checking adds one and unchecking subtracts one; the toggled project is passed on for the
        // single-selection case.
        if (newValue)
            countOfSelectedProjects++;
        else
            countOfSelectedProjects--;
        showDownloadButton(f, countOfSelectedProjects, proj);
    }

    /**
	 * Show download and open web share button on footer, or deactivate if no project is selected.
	 **/
    void showDownloadButton(SimpleUiFactory f, int countOfSelectedProjects, Project proj = null)
    {
        // Download is interactable exactly when at least one project is counted as selected.
        if (downloadButton != null)
        {
            if (countOfSelectedProjects > 0)
            {
                activateDownloadButton(true);
            }
            else
            {
                activateDownloadButton(false);
            }
        }
        // Share and open-in-browser are enabled only when the tally is exactly 1 and a project was
        // passed; the select-all path passes none, so it always disables them.
        if (countOfSelectedProjects == 1 && (proj != null))
        {
            showShareAndOpeninBrowserButt(f, proj);
        }
        else
        {
            enableShareAndOpenInBrowserButt(false);
        }

        // If the footer carries a UiTranslateAnimation it is faded in on every selection change.
        var footerTranslate = footer.GetComponent<UiTranslateAnimation>();
        if (footerTranslate != null)
        {
            footerTranslate.fadeIn();
        }
    }

    /**
	 * Activate download button
	 **/
    void activateDownloadButton(bool activate)
    {
        if (downloadButton != null)
        {
            downloadButton.GetComponent<Button>().interactable = activate;
        }
    }

    /**
	 * Activate footer share and open in browser buttons
	 **/
    void enableShareAndOpenInBrowserButt(bool activate)
    {
        if (shareButton != null)
        {
            shareButton.GetComponent<Button>().interactable = activate;
        }
        if (openInBrowserButton != null)
        {
            openInBrowserButton.GetComponent<Button>().interactable = activate;
        }
    }

    /**
	 * Activate and set the functionality of footer buttons share online project and open in browser
	 **/
    void showShareAndOpeninBrowserButt(SimpleUiFactory f, Project proj)
    {
        if (shareButton != null)
        {
            // Click handlers are bound again each time with the current project, so share and
            // open-in-browser act on the project most recently passed here.
            f.setOnClick(shareButton, a =>
            {
                ShareHelper.shareUrl(proj.getShareUrlForHolo(), null, "Share..");
            });
        }
        if (openInBrowserButton != null)
        {
            f.setOnClick(openInBrowserButton, a =>
            {
                ShareHelper.openUrl(proj.getShareUrlForHolo(), false);

            });
        }
        enableShareAndOpenInBrowserButt(true);
    }
    //////////////////////////////FOOTER RELATED STUFF ENDS HERE ////////////////////
}
