/*
 * Builds a sheet row from a SheetListItem. It loads the MainListItem prefab when no object is
 * supplied and caches the link map per object. It fills in the slide name and readable timestamp,
 * and wires the button to the item's onClick with its slide. In UploaderMainList, that callback is
 * onSheetClicked.
 */
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine;

namespace BraneVio
{
    public class SheetMainListItem : ListUiItem<SheetListItem>
    {
        private const string prefabName = "MainListItem";
        private UiInjectionLinkMap uiLinks;
        private GameObject uiLinksObj;

        public void prepareForReuse(GameObject reusableObj)
        {
        }

        public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, SheetListItem model)
        {
            if (reusableObj == null)
            {
                reusableObj = IO.loadPrefab(prefabName);
            }

            // The link map is rebuilt whenever this instance is given a different object.
            if (uiLinks == null || uiLinksObj != reusableObj)
            {
                uiLinks = reusableObj.createUiInjectionLinkMap();
                uiLinksObj = reusableObj;
            }

            uiLinks.setupText("Title", model.getSlide().slideName);
            uiLinks.setupText("Date", model.getSlide().getReadableTimeStampString());
            // The null-conditional call makes a row without a callback ignore clicks.
            uiLinks.setupButton("button-main", a => model.onClick?.Invoke(model.getSlide()));
            return reusableObj;
        }
    }
}
