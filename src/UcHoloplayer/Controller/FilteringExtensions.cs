/*
 * Label helpers for slides: a recursive search for selected labels among a slide's descendants,
 * the uncategorized test, deep copying of label lists, applying the user's default labels to a
 * slide, and applying checkbox choices to a slide's used labels. FilterManager uses the search and
 * copy helpers, and copyDefaultLabelIfNeeded reads FilterManager's singleton. TagItem wraps a
 * label for list UIs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenraVo.SimpleUi.UI.ListUi;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi;

namespace UcHoloplayer.Controller
{
    public static class FilteringExtensions
    {
        /// <summary>
        /// A depth-first search that returns true at the first child whose own labels match or
        /// whose subtree matches. A slide with no children returns true only if it counts as
        /// uncategorized. A null slide returns false.
        /// </summary>
        public static bool findUsedTagInChildren(this Slide slide, List<Label> tags)
        {
            //setting a variable to be used in checking parents and children of the parent slide. initialized to false.
            var usedTag = false;

            if (slide == null)
            {
                return usedTag;
            }
            
            //if slide has no child -> there are no users tag -> child has not been found -> call again with grandparent-slide
            if (slide.slideNodesV2.isNullOrEmpty())
            {
                // Builds its own Uncategorized label here instead of using FilterManager's
                // instance.
                Label nullTag = new Label("Uncategorized");
                if (slide.isSlideUncategorized(tags, nullTag ))
                {
                    return true;
                }
                return usedTag;
            }
            
            //else iterate over children and check whether their tags match the one in the list
            //check each children-pair if it also contains the selected tag!
            for (int i = 0; i < slide.slideNodesV2.Count; ++i)
            {
                var slideChildV2 = slide.slideNodesV2[i];
                // A child with no labels object skips its own check but is still searched
                // recursively.
                if (slideChildV2.labels != null)
                {
                    usedTag |= slideChildV2.labels.used.containsAtLeastOneEqualItem(tags);
                    if (usedTag)
                    {
                        return usedTag;
                    }
                }
                usedTag |= slideChildV2.findUsedTagInChildren(tags);

                if (usedTag)
                {
                    return usedTag;
                }
            }

            return usedTag;
        }

        /// <summary>
        /// Both conditions must hold: Uncategorized is among the selected tags, and the slide has
        /// no labels object or an empty used list.
        /// </summary>
        public static bool isSlideUncategorized(this Slide slide, List<Label> tags, Label _uncategorizedLabel)
        {
            return tags.Contains(_uncategorizedLabel) && (slide.labels == null || slide.labels.used.isNullOrEmpty());
        }

        /// <summary>
        /// Walks up through getParentSlide until it finds an ancestor with a non-empty allowedToUse
        /// list, and copies that list into this slide. It returns false if it passes the top
        /// without finding one. The slide's labels and allowedToUse must already be non-null.
        /// </summary>
        private static bool copyAllowedToUseLabelsFromParent(this Slide slide, Slide parent)
        {
            bool foundParentCategoryList = false;

            if (parent == null)
            {
                return foundParentCategoryList;
            }
             
            if (parent.labels != null && !parent.labels.allowedToUse.isNullOrEmpty())
            {
                deepCopyLabels(slide.labels.allowedToUse, parent.labels.allowedToUse);
                foundParentCategoryList = true;
            }
            else
            {
                return slide.copyAllowedToUseLabelsFromParent(parent.getParentSlide());
            }

            return foundParentCategoryList;
        }

        /// <summary>
        /// Clears the target first, so afterwards it mirrors the source. Each label is deep-copied
        /// into a new Label, and an empty source leaves the target empty.
        /// </summary>
        public static void deepCopyLabels(List<Label> targetLabels, List<Label> srcLabels)
        {
            targetLabels.Clear();
            if ( srcLabels.isNullOrEmpty() )
            {
                return;
            }

            srcLabels.ForEach(label =>
            {
                Label newLabel = new Label("");
                newLabel.deepCopyFrom(label);
                targetLabels.Add(newLabel);
            });
        }

        /// <summary>
        /// Acts only when the container has an allowedToUse list and FilterManager exists with
        /// non-empty defaults. In that case it replaces the slide's used labels with copies of the
        /// defaults.
        /// </summary>
        public static void copyDefaultLabelIfNeeded(SlideContainer slideContainer, Slide currentSlide)
        {
            if (slideContainer.labels != null && slideContainer.labels.allowedToUse != null && FilterManager.instance(false) != null && !FilterManager.instance(false).listOfDefaultLabels.isNullOrEmpty())
            {
                initializeLabelFields(currentSlide);
                deepCopyLabels(currentSlide.labels.used, FilterManager.instance(false).listOfDefaultLabels);
            }
        }

        /// <summary>
        /// Makes sure labels and used are non-null. For slides of type "ar" it also sets
        /// allowedToUse to null. slideType must be non-null.
        /// </summary>
        public static void initializeLabelFields(Slide currentSlide)
        {
            if (currentSlide.labels == null)
            {
                currentSlide.labels = new UcHoloplayer.DataModel.Labels();
            }

            if (currentSlide.labels.used == null)
            {
                currentSlide.labels.used = new List<Label>();
            }

            // AR slides can have allowedToUse label which is disabled. (not null)
            if (currentSlide.slideType.Equals("ar"))
            {
                currentSlide.labels.allowedToUse = null;
            }
        }

        /// <summary>
        /// A checked item is added if the list does not already contain that object, and an
        /// unchecked item removes the first label with the same name. labels.used must be non-null,
        /// for example after initializeLabelFields.
        /// </summary>
        public static void onItemsSelectedEventListener(Slide currentSlide, IEnumerable<Pair<TagItem, bool>> selectedItems)
        {
            // For checked labels
            foreach (var tagItem in selectedItems)
            {
                if ( tagItem.second )
                {
                    if (!currentSlide.labels.used.Contains(tagItem.first.tag))
                    {
                        currentSlide.labels.used.Add(tagItem.first.tag);
                    }
                }
                else // For unchecked labels
                {
                    var tmp = currentSlide.labels.used.FindIndex(x => x.name == tagItem.first.tag.name);
                    if (tmp >= 0  )
                    {
                        currentSlide.labels.used.Remove(currentSlide.labels.used[tmp]);
                    }
                }
            }
        }

    }
        
    /// <summary>
    /// A null tag is shown with the title "Uncategorized". Icon and subtext are always null.
    /// </summary>
    public class TagItem : CrudListItem
    {
        // a tag item can have label which is null, that is considered to be uncategorized
        public Label tag;
                
        public TagItem(Label tag)
        {
            this.tag = tag;
        }

        // UI created by PropertiesManager 
        public string getIconPath()
        {
            return null;
        }

        public string getSubtext()
        {
            return null;
        }

        public string getTitle()
        {
            return tag == null ? "Uncategorized" : tag.name;
        }
    }
}
