/*
 * Keeps a stack of shown screens, each pairing a UiScreen with the GameObject built for it, under
 * one GameObject that getOrAddScreen finds or creates by name. show pushes a new pair, sets the
 * object up as a canvas through the lazily created factory, optionally hands it to a fade-in
 * transition, lets the UiScreen fill it through createUi and raises its sort order above every
 * earlier screen. Closing first asks the OnCancelListener or OnSaveListener components of the
 * active UI; only if all agree is the top pair popped, and the previous screen is then reactivated
 * or, with none left, the app quits or the component disables itself. OnEnable rebuilds or
 * reactivates the current screen, retrying on the next update when no screen is found yet, and
 * Escape cancels the screen whose canvas is on top.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using RenraVo.SimpleUi.UI.Transitions;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RenraVo.SimpleUi
{
#pragma warning disable 0649
    /// <summary>
    /// With ExecuteInEditMode, OnEnable and Update also run in the editor; the edit-mode checks
    /// below then skip the next-update retry and the transitions, and show attaches the UI
    /// directly.
    /// </summary>
    [ExecuteInEditMode]
    [RequireComponent(typeof(SubmitAndCancelHandler))]
    [DisallowMultipleComponent]
    /** Can be attached to a GameObject to enable it as a "quick to use UI screen generator". It is strongly recommended to attach this to an empty GameObject, all contents and UI screen GameObjects will be destroyed! 
     */
    public class SimpleUiScreen : MonoBehaviour
    {
        /// <summary>
        /// A createUi taking longer than this only logs an error; the screen is still shown.
        /// </summary>
        private const float MAX_DURATION_IN_S_ALLOWED_FOR_CREATEUI = 0.1f;
        /// <summary>
        /// Broadcast at the end of every successful show, with this screen, the UiScreen and its UI
        /// object.
        /// </summary>
        public const string EVENT_SHOW_SCREEN = "EventShowScreen";
        public const string EVENT_SHOW_MAC_OS_OPTIONS_SCREEN = "EventShowMacOsOptionsScreenRequestedByUser";
        /// <summary>
        /// Broadcast after createUi returns without throwing, with the measured duration in
        /// seconds.
        /// </summary>
        public const string EVENT_CREATE_SCREEN = "EventCreateScreen";

        /// <summary>
        /// Shared by all SimpleUiScreen instances and never decreased, so each shown canvas gets a
        /// higher sorting order than the ones before it.
        /// </summary>
        private static int screenCount = 0;

        private SimpleUiFactory _uiFactory;
        /// Returns the factory used to create the UI, created from the singleton template factory (if available) on first access
        public SimpleUiFactory uiFactory
        {
            get
            {
                if (_uiFactory == null)
                {
                    // With a template factory registered, this screen gets a clone of it; without
                    // one it uses or adds a plain factory on its own object.
                    var template = Singleton.instance<SimpleUiFactory>();
                    if(template != null) {
                        // Existing factory components are removed first, so after cloning the
                        // clone is the only factory on this object.
                        gameObject.aEx_RemoveComponents<SimpleUiFactory>();
                        _uiFactory = cloneUiFactoryInto(template, gameObject);
                    } else {
                        _uiFactory = gameObject.aEx_GetOrAddComponent<SimpleUiFactory>();
                    }
                    // initFactory runs only here, when the getter creates the factory; a factory
                    // given through the setter is used as it is.
                    _uiFactory.initFactory();
                }
                return _uiFactory; 
            }
            set
            {
                _uiFactory = value;
            }
        }

        private static SimpleUiFactory cloneUiFactoryInto(SimpleUiFactory templateFactory, GameObject gameObject) {
            var newFactory = CopyCloneHelper.cloneComponent(gameObject, templateFactory);
            newFactory.usedColors = CopyCloneHelper.cloneScriptableObject(templateFactory.usedColors);
            return newFactory;
        }

        /// <summary>
        /// The same name always gives the same GameObject and thus the same history stack.
        /// </summary>
        public static SimpleUiScreen getOrAddScreen(string screenName) {
            var go = Singleton.aEx_GetOrAddGOSingleton(screenName);
            return go.aEx_GetOrAddComponent<SimpleUiScreen>();
        }

        /// Start showing a screen, or return the currently active screen if it is of same type
        public static T showUiScreen<T>(string uiScreenName = "MainScreen", bool killAppOnLastScreenClosed = true) where T : MonoBehaviour, UiScreen
        {
            // This does not call show; on a new screen object OnEnable finds no UiScreen yet and
            // schedules a retry for the next update, which then finds T through
            // checkOtherComponentsForModifier.
            var topScreen = getOrAddScreen(uiScreenName);
            topScreen.killAppOnLastScreenClosed = killAppOnLastScreenClosed;
            var uiComponent = topScreen.gameObject.aEx_GetOrAddComponent<T>();
            uiComponent.aEx_setEnabled(true);
            return uiComponent;
        }

        /// <summary>
        /// Gets the wrapper object, the new pair, the previous pair and an action; until that
        /// action runs, the previous screen's UI stays active.
        /// </summary>
        public UnityAction<GameObject, Pair<UiScreen, GameObject>, Pair<UiScreen, GameObject>, Action> screenFadeInTransition;
        /// <summary>
        /// Gets the popped pair and the action that destroys its UI and disables its UiScreen
        /// component; nothing is destroyed until the transition calls it.
        /// </summary>
        public UnityAction<Pair<UiScreen, GameObject>, Action> screenFadeOutTransition;

        /// <summary>
        /// When set, closing the only remaining screen quits the application instead of closing it.
        /// </summary>
        public bool killAppOnLastScreenClosed;

        /// <summary>
        /// These flags add the default fade components once, on the next update after OnEnable, and
        /// only if none of that kind is present.
        /// </summary>
        public bool autoAddTransisitonsOnDesktop;
        public bool autoAddTransisitonsOnMobile;

        /// <summary>
        /// Written only when a show through uiModifier succeeds; initModifierIfAvailable falls back
        /// to it when no UiScreen component is on this object.
        /// </summary>
        [SerializeField][HideInInspector]
        private ScriptableObject persistedScriptableObject;

        public ScriptableObject uiModifier
        {
            set
            {
                // A value that is not a UiScreen becomes null, show logs and returns false, and
                // nothing is persisted.
                if (show(value as UiScreen))
                {
                    persistedScriptableObject = value;
                }
            }
        }

        /// <summary>
        /// A screen of another type gives default instead of an exception.
        /// </summary>
        public T getCurrentUiModifier<T>() where T : UiScreen
        {
            if (getCurrentScreenAndUi() == null)
            {
                return default(T);
            }
            try
            {
                return (T)(getCurrentScreenAndUi().first);
            }
            catch (Exception)
            {
                return default(T);
            }
        }
        public UiScreen getCurrentUiModifier()
        {
            return getCurrentUiModifier<UiScreen>();
        }

        public bool setCurrentUiModifier(UiScreen newUiModifier)
        {
            // Unlike show, a null screen is rejected here without logging.
            if (newUiModifier == null)
            {
                return false;
            }
            return show(newUiModifier);
        }

        /// Prepare this SimpleUI for user interaction, if possible (happens also on OnEnable or if assigned the first UiScreen component)
        public void OnEnable()
        {
            // When no screen can be shown yet, one attempt is scheduled for the next update, but
            // only while playing.
            if (!initModifierIfAvailable())
            {
                if (!SystemHelper.isExecutingScriptInEditMode())
                {
                    new System.Diagnostics.StackTrace();
                    MonoCommandFactory.execOnNextUpdate(gameObject, ()=>initModifierIfAvailable());
                }
            }
            if ((autoAddTransisitonsOnDesktop && SystemHelper.isDesktop()) || (autoAddTransisitonsOnMobile && SystemHelper.isMobile()))
            {
                if (!SystemHelper.isExecutingScriptInEditMode())
                {
                    MonoCommandFactory.execOnNextUpdate(gameObject, () =>
                    {
                        // A targetFrameRate of -1 means the platform default, so transitions are
                        // added then and above 15 fps.
                        if (Application.targetFrameRate == -1 || Application.targetFrameRate > 15)//low frame rate leads to problems
                        {
                            if (GetComponent<IFadeInTransition>() == null)
                            {
                                gameObject.aEx_GetOrAddComponent<DefaultFadeInTransition>();
                            }
                            if (GetComponent<IFadeOutTransition>() == null)
                            {
                                gameObject.aEx_GetOrAddComponent<DefaultFadeOutTransition>();
                            }
                        }
                    });
                }
            }
            // Recreating pops the current pair, destroys its UI and shows the same UiScreen again,
            // so createUi runs anew while the history depth stays the same.
            EventBus.AddEventListener(this, "EventRecreateUi", () =>
            {
                if (uiHistory.Count > 0)
                {
                    var CurrentUiAndModifier = uiHistory.Pop();
                    CurrentUiAndModifier.second.aEx_destroy();
                    show(CurrentUiAndModifier.first);
                }
            });
        }

        /// returns true if a previous attached modifier was found so the ui creation / showing process can be executed
        private bool initModifierIfAvailable()
        {
            // While playing, nothing is built until MainThread is ready; OnEnable's retry covers
            // this case.
            if (!MainThread.isReady && Application.isPlaying)
            {
                Log.e("Delaying UI generation until MainThread is ready");
                return false;
            }
            // An existing history wins: the current UI object is reactivated rather than rebuilt,
            // undoing the deactivation done by OnDisable.
            var currentScreenAndUi = getCurrentScreenAndUi();
            if (currentScreenAndUi != null)
            {
                return show(currentScreenAndUi);
            }
            // A UiScreen component on this object takes precedence over the persisted
            // ScriptableObject.
            var modifier = checkOtherComponentsForModifier();
            if (modifier == null)
            {
                modifier = persistedScriptableObject as UiScreen;
            }
            if (modifier != null)
            {
                // All children are destroyed first, so the new screen's UI is the only child of
                // this object.
                gameObject.aEx_destroyAllChildren();
                return show(modifier);
            }
            return false;
        }

        public void OnDisable()
        {
            // Unity's GetComponentsInChildren skips inactive objects by default, so only
            // transitions on active children cause this log.
            var childrenWihAnimation = GetComponentsInChildren<IFadeOutTransition>();
            if (!childrenWihAnimation.isNullOrEmpty())
            {
                Log.e("Disabling all children even though fadeout animation might still need to run..");
            }
            // Children are only deactivated and the history is kept, so a later OnEnable can
            // reactivate the current UI.
            hideAllChildren();
            // Undoes the subscription made in OnEnable, so a disabled screen ignores recreate
            // events.
            EventBus.RemoveEventListener(this, "EventRecreateUi");
        }

        private void hideAllChildren() {
            foreach (Transform child in gameObject.transform)
            {
                child.gameObject.SetActive(false);
            }
        }

        private UiScreen checkOtherComponentsForModifier()
        {
            var components = GetComponents<UiScreen>();
            if (components.Length == 0)
            {
                return null;
            }
            // With several UiScreen components, only the first one returned is used.
            return components[0];
        }

        /// Intercept events to implement handling for os-back-button
        public void Update()
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                onBackButtonPressed();
            }
        }

        /** User has pressed the back-button (currently on non-mobile only ESC).
        If the canvas is on top of all other canvases, this will trigger the screens cancel logic and close it */
        private void onBackButtonPressed()
        {
            // Only the topmost canvas reacts, so one key press closes one screen even when several
            // screens are open.
            if (CanvasHelper.isOnTopOfAllOtherCanvas(getCanvas()))
            {
                cancelAndCloseScreen();
            }
        }

        /// shows a new screen using generateUiCallback to do the initial modification 
        public bool show(string screenName, Action<SimpleUiScreen, SimpleUiFactory, GameObject> generateUiCallback, bool removeOldScreenFromHistory = false)
        {
            // The callback is wrapped as a UiScreen under the given name and then shown like any
            // other screen.
            return show(new UiModifier(generateUiCallback, screenName), removeOldScreenFromHistory);
        }

        public int clearHistory(bool askCancelLogicBeforeDestroying = false) {
            // With no predicate, removal goes on until the history is empty or, when asking, a
            // cancel is refused.
            return clearHistoryUntilScreenFound(askCancelLogicBeforeDestroying, null);
        }

        public int clearHistoryUntilScreenFound(bool askCancelLogicBeforeDestroying, Func<UiScreen, bool> checkedScreen) {
            int count = 0;
            while (hasAtLeastOneScreenLeft())
            {
                // Asking mode closes through the cancel logic and stops on a refusal or when the
                // history did not shrink; for example with killAppOnLastScreenClosed and one
                // screen, cancelAndCloseScreen returns true but nothing is popped, so the loop
                // ends instead of repeating.
                if (askCancelLogicBeforeDestroying) {
                    var screensLeft = uiHistory.Count;
                    if(!cancelAndCloseScreen() || uiHistory.Count == screensLeft) {
                        return count;
                    }
                } else {
                    // Without asking, the UI object is destroyed directly: no listeners, no
                    // fade-out, and the UiScreen component stays enabled.
                    var ui = uiHistory.Pop();
                    ui.second.aEx_destroy();
                }
                count++;
                // The screen on top at the call is always removed; the predicate is tested only on
                // the screens below it, and the first match is reactivated.
                if (checkedScreen != null && hasAtLeastOneScreenLeft() && checkedScreen(uiHistory.Peek().first)) {
                    var screenAndUi = getCurrentScreenAndUi();
                    show(screenAndUi);
                    return count;
                }

            }
            return count;
        }

        private bool show(Pair<UiScreen, GameObject> newCurrentUi)
        {
            // Unity's == null also holds for a destroyed object, in which case the screen is built
            // again from its UiScreen.
            if(newCurrentUi.second != null) {
                newCurrentUi.second.aEx_SetActive(true);
                return true;
            }
            return show(newCurrentUi.first);
        }

        /// Sets the canvas sortOrder to the highest of other created screens
        private void setCanvasSortOrderToTop(GameObject ui)
        {
            if (ui == null)
            {
                Log.e("Passed GameObject was null!");
                return;
            }
            var canvas = ui.GetComponent<Canvas>();
            if (canvas == null)
            {
                Log.e("No Canvas found in ui " + this, ui);
                return;
            }
            screenCount++;
            // The base order of the canvas is raised by the shared counter; for example a canvas
            // with order 0 that is the third screen shown gets order 3.
            canvas.sortingOrder = canvas.sortingOrder + screenCount;
        }

        /// Shows the passed screen to user, search for previous ones to close them if available
        public bool show(UiScreen screenToShow, bool removeOldScreenFromHistory = false)
        {
            if(screenToShow == null) {
                Log.e("Passed screen was null!");
                return false;
            }
            // Enabling this component and the UiScreen's object here lets show work on a disabled
            // screen.
            if(!enabled) {
                enabled = true;
            }
            if(screenToShow is MonoBehaviour) { 
                ((screenToShow as MonoBehaviour)).enabled = true;
                ((screenToShow as MonoBehaviour).gameObject).aEx_SetActive(true);
            }
            // The thread check applies only once MainThread is ready.
            if (MainThread.isReady && !MainThread.isMainThread)
            {
                Log.e(".show() can only be called from the main thread! screen=" + this);
                return false;
            }

            var title = screenToShow.getScreenName();
            var ui = new GameObject("UI for "+title);
            // Captured before the push, so the fade-out action hides the screen that was current
            // before this one.
            var oldScreen = getCurrentScreenAndUi();
            Action onFadeOutComplete = () =>
            {
                if (oldScreen != null && oldScreen.second != null)
                {
                    oldScreen.second.SetActive(false);
                    if (removeOldScreenFromHistory)
                    {
                        oldScreen.second.aEx_destroy();
                    }
                }
                assertActiveChildCountIsOne();
            };
            // The old pair leaves the history at once, while its UI object is destroyed only when
            // the fade-out completes.
            if (removeOldScreenFromHistory && hasAtLeastOneScreenLeft())
            {                
                uiHistory.Pop(); //remove old one
            }
            var nextUi = new Pair<UiScreen, GameObject>(screenToShow, ui);
            uiHistory.Push(nextUi);

            // A delegate set on the field takes precedence over an IFadeInTransition component.
            var fadeInTransitionToUse = screenFadeInTransition;
            if (fadeInTransitionToUse == null)
            {
                var fadeInComponent = GetComponent<IFadeInTransition>();
                if (fadeInComponent != null)
                {
                    fadeInTransitionToUse = fadeInComponent.setupFadeInTransition;
                }
            }
            initUiCanvas(ui);//must be before setting up transitions, might await canvas-awake event to find cam etc
            // Without a transition, or in edit mode, the UI is attached directly; otherwise it
            // goes inside a wrapper object that the transition animates.
            if (fadeInTransitionToUse == null || SystemHelper.isExecutingScriptInEditMode())
            {
                gameObject.aEx_addChild(ui);
            }
            else
            {
                var animationWrapper = gameObject.aEx_addChild(new GameObject("AnimWrapper for " + title));
                animationWrapper.aEx_addChild(ui);
                fadeInTransitionToUse(animationWrapper, nextUi, oldScreen, onFadeOutComplete);
            }
            // The content is generated after the UI is attached, so createUi builds into the
            // object already placed under this screen.
            generateUi(ui, screenToShow);
            setCanvasSortOrderToTop(ui);

            if (gameObject.transform.position != Vector3.zero)
            {//workaround for pc/unity editor bug - ui isnt positioned correctly if sc has an offset position
                this.execOnNextFrame(()=>{
                    if(getCanvas().renderMode != RenderMode.WorldSpace) {
                        Log.e("The position of " + this + " is " + gameObject.transform.position + "(!=0)" + ", UI not shown correctly on screen because of this", gameObject);
                    }
                });
            }
            //if fadeInToUse is set, then some active fade out handling will be done to the component which must call onFadeOutComplete

            if (fadeInTransitionToUse == null)
            {
                // With no transition, the previous screen is hidden right after the new one is
                // built.
                onFadeOutComplete();
            }
            EventBus.Broadcast(EVENT_SHOW_SCREEN, this, screenToShow, ui);
            return true;
        }

        private Canvas getCanvas() {
            return gameObject.GetComponentInChildren<Canvas>();
        }

        public override string ToString()
        {
            // The result reads like "[path(with screen name)]", or just "[path]" with no current
            // screen.
            string name = gameObject.aEx_getPathInScene();
            var currentModifier = getCurrentUiModifier();
            if (currentModifier != null)
            {
                name += "(with " + currentModifier.getScreenName() + ")";
            }
            return "[" + name + "]";
        }

      private void assertActiveChildCountIsOne() {
            var cnt = 0;
            for(var i = 0; i < gameObject.aEx_GetChildCount(); i++) {
            var child = gameObject.aEx_GetChild(i);
                if (child.activeSelf)
                {
                    cnt++;
                }
            }

        }

        private void initUiCanvas(GameObject targetUiContainer)
        {
            // The factory makes the UI object a canvas; the first use of uiFactory here also
            // creates the factory.
            uiFactory.setupAsCanvas(targetUiContainer);
        }

        /// Generates the UI components and assigns them to targetUiModifierGameObject
        private void generateUi(GameObject targetUiContainer, UiScreen screenToShow)
        {
            // An exception in createUi is logged, and the screen stays pushed with whatever was
            // built before the error.
            try
            {
                var t1 = Time.time;                    
                var wrapperForPadding = targetUiContainer.aEx_addChild(new GameObject("WrapperForPadding"));
                uiFactory.initTransformStretchStretchV2(wrapperForPadding);
                wrapperForPadding.aEx_allowUiInteraction(true);
                // RectMask2D clips the screen content to the padding wrapper.
                wrapperForPadding.aEx_GetOrAddComponent<RectMask2D>();

                // On iOS, four named bar objects are added beside the wrapper, coloured with the
                // factory's primary colour, and handed to the iPhoneScreenWatcher.
                if (SystemHelper.is_iOS()) {
                    var topBox = createBarObject(targetUiContainer, "StatusBarBackgroundImage");
                    var bottomBox = createBarObject(targetUiContainer, "BottomBarBackgroundImage");
                    var leftBox = createBarObject(targetUiContainer, "LeftBarBackgroundImage");
                    var rightBox = createBarObject(targetUiContainer, "RightBarBackgroundImage");
                    //iPhoneScreenWatcher expects gameobjects with specified names - should be children of "this.ui"
                    var screenWatcher = wrapperForPadding.aEx_GetOrAddComponent<iPhoneScreenWatcher>();
                    screenWatcher.setTopAndBottomBar(topBox.GetComponent<RectTransform>(), bottomBox.GetComponent<RectTransform>(), leftBox.GetComponent<RectTransform>(), rightBox.GetComponent<RectTransform>());
                }

                screenToShow.createUi(this, uiFactory, wrapperForPadding);
                var durationInS = Time.time - t1;
                if (durationInS > MAX_DURATION_IN_S_ALLOWED_FOR_CREATEUI)
                {
                    Log.e("createUi() of modifier " + screenToShow + " takes too long: durationInS=" + durationInS);
                }
                EventBus.Broadcast(EVENT_CREATE_SCREEN, this, screenToShow, durationInS);
            }
            catch (Exception ex)
            {
                Log.e("Error while creating screen " + screenToShow.getScreenName(), ex);
            }
            // Layer 5 is Unity's built-in UI layer; it is set even when createUi failed.
            targetUiContainer.aEx_setLayerInChildren(5);
        }

        private GameObject createBarObject(GameObject targetUiContainer, string name) {
            // An existing child with this name is reused rather than duplicated.
            var barView = targetUiContainer.aEx_GetOrAddChild(name);
            barView.aEx_GetOrAddComponent<Image>().aEx_setColor(uiFactory.usedColors.colorPrimary);
            return barView;
        }

        /// Closes and cleans up the currently shown screen, back to the last one of history, if not available close the scene if enabled too, else do nothing (for OnCancel use cancelAndCloseScreen() instead)
        /// return true of the app will be killed by unity, thus result handling is not relevant at all
        private bool closeScreenAndBackToLast()
        {
            // With no previous screen: quit when killAppOnLastScreenClosed is set, otherwise close
            // the last screen if lastScreenCanBeClosed allows; every branch returns true.
            if (!backToLastScreen())
            {
                if (killAppOnLastScreenClosed)
                {
                    // Application.Quit is called only when the broadcast returns false.
                    if(!EventBus.Broadcast(EVENT_HANDLE_QUIT_APPLICATION)) {
                        quitApplication();
                    }
                }
                else if (lastScreenCanBeClosed)
                {
                    closeTheLastOpenScreen();
                } 
            }
            return true;
        }

        internal static string EVENT_HANDLE_QUIT_APPLICATION = "EventQuitApplication";


        private static void quitApplication() {
            Application.Quit();
            // Application.Quit does nothing in the editor, so the editor logs instead.
            if (SystemHelper.isRunningInUnityEditor()) {
                Log.e("App would now execute Application.Quit");
            }
        }

        /// calls cancelAndCloseScreen if the passed screen is the currently shown one
        public bool cancelAndCloseScreenV2(UiScreen screenToClose)
        {
            // A reference comparison; with an empty history the current screen is null, and the
            // result is false.
            if (getCurrentScreenAndUi()?.first != screenToClose)
            {
                return false;
            }
            return cancelAndCloseScreen();
        }

        /// cancelAndCloseScreenV2 for the currently shown UiModifier, used e.g. on "back button pressed"
        /// return true of the app will be closed by unity, thus result handling is not relevant at all
        public bool cancelAndCloseScreen()
        {
            if (!hasAtLeastOneScreenLeft())
            {
                Log.e("No screen avaiable, cant execute cancel and close logic on "+this);
                return false;
            }
            // The && short-circuits, so a refusing cancel listener keeps the screen open and
            // nothing is popped.
            return cancelScreen()
                && closeScreenAndBackToLast();
        }

        public bool saveAndCloseScreen()
        {
            // Save listeners must all return true before the screen closes; the close then follows
            // the same path as a cancel.
            return saveScreen()
                && closeScreenAndBackToLast();
        }

        internal bool onCancelEventByUser() {
            return cancelAndCloseScreen();
        }

        private bool cancelScreen() {
            var allSuccess = true;
            //iterate over childrens with EventHandler component, call all onCancel-Handlers, react if any of them return false
            var listeners = GetComponentsInChildren<OnCancelListener>();
            foreach (var listener in listeners)
            {
                // Every listener is asked even after a refusal, and a listener without a delegate
                // counts as agreeing.
                if (listener.onCancel != null && !listener.onCancel())
                {
                    allSuccess = false;
                }
            }
            return allSuccess;
        }

        internal void onSubmitEventByUser() {
            Log.e("OnSubmit triggered by user, TODO not implemented!");
        }

        public bool saveScreen()
        {
            var allSuccess = true;
            var listeners = GetComponentsInChildren<OnSaveListener>();
            if (listeners.isNullOrEmpty())
            {
                return allSuccess;
            }
            foreach (OnSaveListener listener in listeners)
            {
                // The &= does not short-circuit, so every listener's onSave runs.
                allSuccess &= listener.onSave();
            }
            return allSuccess;
        }

        /// Back to previous ui - only available if there are previously shown ui screens, returns true if showing previous screen was possible
        private bool backToLastScreen()
        {
            // With one screen or none this returns false, leaving the quit or close decision to
            // closeScreenAndBackToLast.
            if (!hasPreviousScreen())
            {
                return false;
            }
            closeCurrentUiScreen();

            if (hasAtLeastOneScreenLeft())
            {
                var uiAndModifier = getCurrentScreenAndUi();
                // The previous screen's UI still exists, so it is reactivated rather than rebuilt.
                return show(uiAndModifier);
            }
            return false;
        }

        private bool hasAtLeastOneScreenLeft()
        {
            return uiHistory.Count > 0;
        }

        public bool hasPreviousScreen()
        {
            return uiHistory.Count > 1; 
        }

        public Pair<UiScreen, GameObject> getCurrentScreenAndUi()
        {
            if (!hasAtLeastOneScreenLeft())
            {
                return null; //peek on empty stack would fail
            }
            return uiHistory.Peek();
        }

        public T getCurrentScreenAs<T>() where T : UiScreen
        {
            var screen = getCurrentScreenAndUi()?.first;
            // Another type gives default instead of an exception.
            if (screen is T)
            {
                return (T)screen;
            }
            return default(T);
        }

        public T findLatestScreenOfType<T>() where T : UiScreen
        {
            // A Stack enumerates from its top, so this finds the most recently pushed match.
            return (T)uiHistory.FirstOrDefault((s) => s.first is T)?.first;
        }

        /// Return currently shown ui
        public GameObject getCurrentUi()
        {
            var screenAndUi = getCurrentScreenAndUi();
            if(screenAndUi == null) {
                return null;
            }
            return screenAndUi.second;
        }

        private void closeTheLastOpenScreen()
        {
            // History is now empty; disabling the component runs OnDisable, which deactivates any
            // remaining children.
            closeCurrentUiScreen();
            //disable component, still could be opened later, but all previous screens are gone..
            enabled = false;
        }

        /// removes the current screen from history, closes it using transisiton or destroy, does not show any previous screen
        private void closeCurrentUiScreen()
        {
            if (uiHistory.Count == 0)
            {
                Log.e("Trying to closeCurrentUiScreen and do uiHistory.Pop with "+uiHistory.Count+", if == 0 wont able to pop, and crash here");
                return;
            }
            // The pair is popped at once; its UI is destroyed only when the fade-out ends.
            var currentUi = uiHistory.Pop();
            Action onEndTransition = () =>
            {
                currentUi.second.aEx_destroy();
                // The UiScreen component is disabled, not removed, so a later show can enable it
                // again.
                if(currentUi.first is MonoBehaviour) {
                    (currentUi.first as MonoBehaviour).enabled = false;
                }
            };
            // The delegate field takes precedence over an IFadeOutTransition component, as in
            // show.
            var fadeOutTransition = screenFadeOutTransition;
            if (fadeOutTransition == null)
            {
                var fadeOutComponent = GetComponent<IFadeOutTransition>();
                if (fadeOutComponent != null)
                {
                    fadeOutTransition = fadeOutComponent.setupFadeOutTransition;
                }
            }
            if (fadeOutTransition == null)
            {
                onEndTransition();
            }
            else
            {
                fadeOutTransition(currentUi, onEndTransition);
            }
        }

        /** If killAppOnLastScreenClosed is disabled, this decides whether the last screen is closed when the user cancels it */
        public bool lastScreenCanBeClosed = true;


        /** Contains previously opened ui's and their modifier GameObjects */
        private Stack<Pair<UiScreen, GameObject>> uiHistory = new Stack<Pair<UiScreen, GameObject>>();
    }
#pragma warning restore 0649
}
