using System;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace ZalleVel
{

    /// <summary>
    /// A list row for a slide. The prefab object can be reused, and the link map is built once per
    /// object.
    /// </summary>
    public class SheetMainListItem : ListUiItem<SheetListItem>
    {
        private const string prefabName = "MainListItem";
        private UiInjectionLinkMap uiLinks;
        private GameObject uiLinksObj;

        public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, SheetListItem model)
        {

            if (reusableObj == null)
            {
                reusableObj = IO.loadPrefab(prefabName);

            }

            // The link map is rebuilt whenever a different reusableObj is passed in.
            if (uiLinks == null || uiLinksObj != reusableObj)
            {
                uiLinks = reusableObj.createUiInjectionLinkMap();
                uiLinksObj = reusableObj;
            }

            uiLinks.setupText("Title", model.getSlide().slideName);

            uiLinks.setupText("Date", model.getSlide().getReadableTimeStampString());

            // The click handler captures this call's model, so re-binding the row replaces it with
            // the new slide.
            uiLinks.setupButton("button-main", (a) =>
            {
                model.onClick?.Invoke(model.getSlide());
            });


            return reusableObj;
        }
    }

    /// <summary>
    /// Pairs a slide with its click callback; onClick may be null.
    /// </summary>
    public class SheetListItem
    {
        public Action<Slide> onClick;
        private Slide slide;

        public SheetListItem(Slide slide, Action<Slide> onClick)
        {
            this.slide = slide;
            this.onClick = onClick;
        }

        public Slide getSlide()
        {
            return slide;
        }
    }
}
