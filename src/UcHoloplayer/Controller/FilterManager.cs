/*
 * Keeps the slide filter state: a list of label/selected pairs, a synthetic Uncategorized label,
 * and the logged-in user's default labels for new slides. init must run first, because
 * isSlideFilteredOut and createCategoryLabels read the slide container and the Uncategorized label
 * it sets. Default labels are loaded from UserSettingsManager under the key userId_projectId, and
 * updateUserSettingsForProject writes them back. isSlideFilteredOut uses getFilterLabels, the
 * selected subset of the pairs, and checks the slide's own labels before searching its children
 * through FilteringExtensions.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using System.Linq;
using UcHoloplayer.Controller.FixLogic;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UnityEngine;
using CaldaDor.DataModel;

namespace UcHoloplayer.Controller
{
    public class FilterManager : MonoBehaviour
    {
        Project proj;
        SlideContainer slideContainer;

        /// <summary>
        /// Each pair is a label and whether it is selected. It stays null until setFilterLabels or
        /// resetFilterLabelPairs is called, and updateList needs it to be non-null.
        /// </summary>
        List<Pair<Label, bool>> _filterLabels;
        /// <summary>
        /// Stands for slides with no used labels. init replaces it with a new instance on every
        /// call.
        /// </summary>
        Label _uncategorizedLabel;
        /// <summary>
        /// Deep copies of the user's stored defaults. copyDefaultLabelIfNeeded copies them into new
        /// slides, and updateUserSettingsForProject saves them. If no user is logged in or no
        /// settings are stored, this list is left as it was.
        /// </summary>
        public List<Label> listOfDefaultLabels;

        public static FilterManager instance(bool createIfNull)
        {
            return Singleton.instance<FilterManager>(createIfNull);
        }

        public void init(Project proj, SlideContainer sc)
        {
            this.proj = proj;
            slideContainer = sc;
            setUncategorizedLabel();
            
            // it is nullable when user is *anonymous* or is not initialized yet 
            if ( UserManager.Instance.loggedInUser != null )
            {
                UserSettingsManager userSettingsManager = UserSettingsManager.instance(true);
                UserSettings userSettings = userSettingsManager.getUserSettings(UserManager.Instance.loggedInUser.userId);
                if (userSettings != null)
                {
                    List<Label> defaultLabels = getListOfDefaultLabels(proj, userSettings, UserManager.Instance.loggedInUser.userId);
                    // A fresh list is made before copying, so a project with no stored defaults
                    // ends up with an empty list instead of keeping another project's defaults.
                    listOfDefaultLabels = new List<Label>();
                    if (!defaultLabels.isNullOrEmpty())
                    {
                        // Copies into new Label objects, so later edits do not change the labels
                        // held in the loaded settings.
                        FilteringExtensions.deepCopyLabels(listOfDefaultLabels, defaultLabels);
                    }
                }
            }
        }

        public List<Pair<Label, bool>> getFilterLabelList()
        {
            return _filterLabels;
        }

        /// <summary>
        /// Returns null when the user has no project settings or no entry for this project. For
        /// example, user "u1" and project id 42 look up the key "u1_42".
        /// </summary>
        private List<Label> getListOfDefaultLabels(Project proj, UserSettings userSettings, string userId)
        {
            if (userSettings.projectSettings == null)
            {
                return null;
            }

            string projKey = UserSettingsManager.getProjectSettingsKey(proj, userId);
            if ( userSettings.projectSettings.ContainsKey(projKey) )
            {
                return userSettings.projectSettings[projKey].defaultUsedForNewSlides;
            }
            return null;
        }

        /// <summary>
        /// Writes listOfDefaultLabels into the user's stored settings for this project, either into
        /// the existing entry or a new one. setProjectSettingsForUser then reloads the settings
        /// from PlayerPrefs, inserts or replaces the entry and saves it.
        /// </summary>
        public void updateUserSettingsForProject(Project proj, String userId)
        {
            UserSettingsManager userSettingsManager = UserSettingsManager.instance(true);
            UserSettings userSettings = userSettingsManager.getUserSettings(userId);
            if( userSettings.projectSettings == null )
            {
                userSettings.projectSettings = new Dictionary<string, ProjectSettingsForUser>();
            }

            ProjectSettingsForUser projSettings = userSettingsManager.getProjectSettingsForUser(userId, proj);
            if (projSettings != null)
            {
                // update existing settings
                if (projSettings.defaultUsedForNewSlides == null)
                {
                    projSettings.defaultUsedForNewSlides = new List<Label>();
                }
                // deepCopyLabels clears the target first, so the stored defaults end up exactly
                // equal to listOfDefaultLabels.
                FilteringExtensions.deepCopyLabels(projSettings.defaultUsedForNewSlides, listOfDefaultLabels);
            }
            else
            {
                // create new settings
                projSettings = new ProjectSettingsForUser();
                projSettings.projectId = proj.id;
                if (projSettings.defaultUsedForNewSlides == null)
                {
                    projSettings.defaultUsedForNewSlides = new List<Label>();
                }
                FilteringExtensions.deepCopyLabels(projSettings.defaultUsedForNewSlides, listOfDefaultLabels);
            }

            // Nothing is saved if userId is empty.
            userSettingsManager.setProjectSettingsForUser(userId, proj, projSettings);
        }
        
        /// <summary>
        /// Builds a new list on each call that holds only the selected labels, in their existing
        /// order. For example, [(A,true),(B,false),(Uncategorized,true)] gives [A, Uncategorized].
        /// </summary>
        public List<Label> getFilterLabels()
        {
            List<Label> filters = new List<Label>();
            if (_filterLabels.isNullOrEmpty())
            {
                return filters;
            }

            _filterLabels.ForEach(labelPair =>
            {
                if (labelPair.second)
                {
                    filters.Add(labelPair.first);
                }
            });

            return filters;
        }

        /// <summary>
        /// Stores the caller's list itself, so later changes made by updateList also appear in the
        /// caller's list.
        /// </summary>
        public List<Pair<Label, bool>> setFilterLabels(List<Pair<Label, bool>> filterLabels)
        {
            _filterLabels = filterLabels;
            return _filterLabels;
        }

        /// <summary>
        /// There are three outcomes. If the container has no categories, nothing is filtered. If
        /// categories exist but none are selected, every slide is hidden. Otherwise a slide is
        /// hidden unless it or a descendant carries a selected label.
        /// </summary>
        public bool isSlideFilteredOut(Slide slide)
        {
            //case no categories exist -> no filtering needed
            if (slideContainer.labels == null || (slideContainer.labels != null && slideContainer.labels.allowedToUse.isNullOrEmpty()))
            {
                return false;
            }

            if (getFilterLabels().isNullOrEmpty())
            {
                return true;
            }

            return !findUsedTagInSlide(slide);    
        }
        
        /// <summary>
        /// A slide with no labels object and no children is kept only when Uncategorized is
        /// selected. A slide whose own labels match, or that has no children, is decided here. Any
        /// other slide is kept if one of its descendants matches.
        /// </summary>
        private bool findUsedTagInSlide(Slide slide)
        {
            //setting a variable to be used in checking parents and children of the parent slide. initialized to false.
            var usedTag = false;
            var selectedTags = getFilterLabels();

            //check whether slide or its children are uncategorized
            if (slide.labels == null && slide.slideNodesV2.isNullOrEmpty() )
            {
                return selectedTags.Contains(_uncategorizedLabel); //slide is uncategorized and this is part of the filter ->slide is not filtered out
            }
            
            usedTag |= slide.labels != null && slide.labels.used.containsAtLeastOneEqualItem(selectedTags);
            
            if (usedTag || slide.slideNodesV2.isNullOrEmpty())
            {
                // A slide with a labels object but an empty used list also counts as uncategorized
                // here, so selecting Uncategorized keeps it visible.
                if (slide.isSlideUncategorized(selectedTags, _uncategorizedLabel))
                {
                    return true;
                }
                return usedTag;
            }

            // This is reached only when the slide's own labels did not match and it has children.
            // The slide is kept if any descendant matches.
            usedTag |= slide.findUsedTagInChildren(selectedTags);
            
            return usedTag;
        }

        public void resetFilterLabelPairs()
        {
            _filterLabels  = new List<Pair<Label, bool>>();
            return;
        }
        
        /// <summary>
        /// Toggles selections by label name. An unknown name is appended with its flag. For a known
        /// name, true marks it selected and false removes it. For example, with [(A,true)], the
        /// items (A,false) and (B,true) leave [(B,true)].
        /// </summary>
        public void updateList(IEnumerable<Pair<TagItem, bool>> selectedItems)
        {
            selectedItems.ForEach(selectedItem =>
                {
                    // Checks for presence by name rather than by object reference, so a label
                    // copied with the same name counts as present.
                    if ( _filterLabels.Where(label => label.first.name == selectedItem.first.tag.name).ToList().isNullOrEmpty() ) //add to selectedFilter
                    {
                        _filterLabels.Add(new Pair<Label, bool>(selectedItem.first.tag, selectedItem.second));
                    }
                    else //already exists in filter i.e. label should be removed from filter
                    {
                        int index = _filterLabels.FindIndex(x => x.first.name == selectedItem.first.tag.name);

                        if (index >= 0)
                        {
                            if (selectedItem.second)
                            {
                                _filterLabels[index].setSecond(selectedItem.second);
                            }
                            else
                            {
                                _filterLabels.Remove(_filterLabels[index]);
                            }
                        }   
                    }
                }
            );
        }

        internal Label getUncategorizedLabel()
        {
            return _uncategorizedLabel;
        }

        private void setUncategorizedLabel()
        {
            _uncategorizedLabel = new Label("Uncategorized");
        }
        
        /// <summary>
        /// Returns null when the container has no categories. Otherwise Uncategorized comes first,
        /// followed by a deep copy of each allowed label. Each flag is either selectAll or whether
        /// the original label is in the current filter. For example, allowed [A,B] with filter [B]
        /// gives [(Uncategorized,false),(A,false),(B,true)].
        /// </summary>
        public List<Pair<Label, bool>> createCategoryLabels(bool selectAll = false)
        {
            if (slideContainer.labels == null || slideContainer.labels.allowedToUse.isNullOrEmpty())
            {
                return null;
            }
          
            List<Pair<Label, bool>> categoriesLabels = new List<Pair<Label, bool>>();
            List<Label> filterLabels = getFilterLabels();
            
            categoriesLabels.Add(new Pair<Label, bool>(_uncategorizedLabel, selectAll?selectAll:filterLabels.Contains(_uncategorizedLabel)));
            slideContainer.labels.allowedToUse.ForEach(label =>
            {
                Label newLabel = new Label("");
                newLabel.deepCopyFrom(label);
                categoriesLabels.Add(new Pair<Label, bool>(newLabel, selectAll?selectAll:filterLabels.Contains(label)));
            });
            return categoriesLabels;
        }
    }
}
