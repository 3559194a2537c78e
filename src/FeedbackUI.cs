/*
 * Builds the feedback screen from a prefab and sends the typed text through
 * RateAppManager.submitFeedback. show creates the screen object, then queues the real display onto
 * the main thread for the next frame, so createUi runs only after show has already returned the
 * instance. The isFromSideMenu flag, set in the constructor, decides which buttons appear. It also
 * decides where a successful submit leads: to a fresh project list when opened from the side menu,
 * or simply closing this screen otherwise.
 */
using UcHoloplayer.DataModel;
using UcJobWalk.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
    
public class FeedbackUI : UiScreen {
    string text = "";

    public FeedbackUI( bool isFromSideMenu) {
        this.isFromSideMenu = isFromSideMenu;
    }

    /// <summary>
    /// Returns before the screen is on display, so the caller gets an object whose UI fields stay
    /// null until createUi has run on a later frame.
    /// </summary>
    internal static FeedbackUI show(bool isFromSideMenu ) {
        FeedbackUI uiScreen = new FeedbackUI(isFromSideMenu);
        MainThread.InvokeAsync(() => {
            MainThread.getInstance().execOnNextFrame(() => {
                SimpleUiScreen.getOrAddScreen("FeedbackUI")
                              .show(uiScreen);
            });
        });
        return uiScreen;
    }


    Text errorRateText;
    bool isFromSideMenu;
    RateSlider rateSlider;
    Button sidebarButton;
    Button cancelButton;
    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
        var uiInjectionLinkMap = target.aEx_addChild(
             IO.loadPrefab("FeedbackUI")
        ).createUiInjectionLinkMap();

        // Every edit overwrites text, so Submit always sees the latest field content; the a =>
        // true validator accepts any input.
        uiInjectionLinkMap.setupInputField("InputField", null, a => true, str => {
            text = str;
        });
        
        cancelButton  = uiInjectionLinkMap.setupButton("CancelButton", a => {
            ui.cancelAndCloseScreen();
        });

        uiInjectionLinkMap.setupButton("SubmitButton", gameObject => {
            // Empty text keeps the screen open and reveals the error label that setup hid.
            if(!text.isNullOrEmpty()) {
                RateAppManager.submitFeedback(text);
                if(isFromSideMenu) {
                    // From the side menu there is no earlier screen to return to, so history is
                    // cleared and the project list replaces this screen.
                    ui.clearHistory(false);
                    ui.show(new JwaProjectListV3(), false);
                } else {
                    ui.cancelAndCloseScreen();
                }
                
                Toast.show(Tex.t("Thank you for your feedback"));
            } else {
                errorRateText.aEx_setEnabled(true);
            }
        });
        
        sidebarButton =  uiInjectionLinkMap.setupButton("SidebarButton", gameObject => {
            MenuOverlayV2.show<JwaSideBar>(new JwaSideBar(ui), "MenuOverlayV2");
        });

        errorRateText = uiInjectionLinkMap.setupTextLocalized("EmptyRateError", "Please enter feedback text");
    
        rateSlider = uiInjectionLinkMap.getTargetComp<RateSlider>("RateSlider");

        errorRateText.aEx_setEnabled(false);
        // Opened from the side menu, the sidebar button and its label show and Cancel is hidden;
        // any other entry gets the reverse.
        sidebarButton.GetComponent<Text>().aEx_setEnabled(isFromSideMenu);
        sidebarButton.aEx_setEnabled(isFromSideMenu);
        cancelButton.gameObject.aEx_SetActive(!isFromSideMenu);
    }
}
