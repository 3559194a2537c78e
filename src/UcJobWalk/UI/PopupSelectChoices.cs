/*
 * Shows a popup with six choices, the values 0 to 5, labelled either as seconds or as a distance
 * in feet, and passes the tapped value to a callback. The constructor builds a filterable list of
 * items. setupUiLinks stores the link map and fills the "ChoicesContainer" object with one row per
 * item, each row built by the nested item class. Each row reaches this popup through the screen's
 * current screen, so the popup must be that screen when rows are set up.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using UnityEngine;
using UnityEngine.UI;
using RenraVo.SimpleUi.Util;
using Util = RenraVo.SimpleUi.Util;


namespace UcJobWalk.UI
{
public class PopupSelectChoices : MenuOverlayV2
{
    public enum Mode
    {
        Timer,
        Distance
    }

    private class ChoiceItem
    {
        public int value;
        public Mode mode;

        public ChoiceItem( int value, Mode mode )
        {
            this.value = value;
            this.mode = mode;
        }
    }

    /// <summary>
    /// Until setupUiLinks has stored the link map, setting the title is silently ignored.
    /// </summary>
    public string uiTitle {
        set {
            var links = uiLinks;
            if (links == null)
                return;

            links.setupText( "UiTitle", value );
        }
    }

    FilterableList<ChoiceItem> choicesToShow;
    public Func<int, bool> onChoiceSelected;
    public string listItemPrefabName;
    public int activeCounter;

    UiInjectionLinkMap uiLinks;

    InputField getSearchInputField() {
        if ( uiLinks.isNullOrEmpty() )
            return null;

        return uiLinks.getTargetComp<InputField>( "input-text" );
    }

    /// <summary>
    /// Yields an empty string when the link map is null or empty or has no "input-text" field.
    /// </summary>
    string currentSearchString {
        get {
            if ( getSearchInputField() == null )
                return "";

            return getSearchInputField().text;
        }
    }


    /// <summary>
    /// The values are always 0 to 5, whatever the mode. The callback serves both modes, not only
    /// the timer.
    /// </summary>
    public PopupSelectChoices( int activeCounter, Func<int, bool> onTimerSelected, Mode mode, string popupUiPrefabName ) : base( popupUiPrefabName )
    {
        var counters = new List<int> { 0, 1, 2, 3, 4, 5 };
        var targetDataSource = createFromValuesList( counters, mode );

        choicesToShow = new FilterableList<ChoiceItem> ( targetDataSource );
        onChoiceSelected = onTimerSelected;
        listItemPrefabName = "SpeedModeChoiceItemJwa";
        this.activeCounter = activeCounter;
    }

    public override void setupUiLinks( SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map )
    {
        uiLinks = map;

        NonPooledFilterableListUi.createNonPooledListUi<ChoiceItem, SelectChoiceListItem> ( choicesToShow, ui, f, map.getGameObject("ChoicesContainer") );
    }


    static List<ChoiceItem> createFromValuesList( List<int> values, Mode mode )
    {
        var result = new List<ChoiceItem>();

        foreach ( var v in values )
            result.Add( new ChoiceItem(v, mode) );

        return result;
    }


    private class SelectChoiceListItem : ListUiItem<ChoiceItem>
    {
        Text title;
        Button button;

        /// <summary>
        /// A null reusableObj loads the prefab and caches its title and button. Otherwise the
        /// cached fields are only re-texted and re-bound. The check icon is set only on first
        /// creation.
        /// </summary>
        public GameObject setupUi( GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, ChoiceItem choice )
        {
            var popupSelectChoice = ui.getCurrentScreenAs<PopupSelectChoices>();
            int value = choice.value;

            var itemAction = new UnityEngine.Events.UnityAction<GameObject>( (clickedObj) =>
            {
                // The screen closes only when the callback returns true, so the callback can
                // reject a value and keep the popup open.
                if (popupSelectChoice.onChoiceSelected(value))
                    ui.cancelAndCloseScreen();
            });

            if ( reusableObj == null )
            {
                reusableObj = Util.IO.loadPrefab( popupSelectChoice.listItemPrefabName );
                var map = reusableObj.createUiInjectionLinkMap();

                if(choice.mode == Mode.Timer)
                {
                // The singular applies only when the value is exactly 1, so 0 shows "0 Seconds".
                string suffix = value == 1 ? Tex.t( "Second" ) : Tex.t( "Seconds" );
                    title = map.setupTextLocalized( "CounterName", "{0} " + suffix, value );
                } else
                {
                    // A value shows as three times its value in feet, e.g. 4 shows "12 Feet".
                    title = map.setupTextLocalized( "CounterName", "{0} Feet", value*3 );
                }


                button = map.setupButton( "button-sheet-item", itemAction );

                var checkIcon = map.getGameObject( "check-icon" );
                checkIcon.aEx_SetActive( popupSelectChoice.activeCounter == value );
            }
            else
            {
                if(choice.mode == Mode.Timer)
                {
                string suffix = value == 1 ? Tex.t( "Second" ) : Tex.t( "Seconds" );
                    title.textLocalized( "{0} " + suffix, value );
                } else
                {
                    title.textLocalized( "{0} Feet", value*3 );
                }

                button.setOnClickAction( itemAction );
            }

            return reusableObj;
        }

        public void prepareForReuse( GameObject reusableObj )
        {
        }
    }
}

}
