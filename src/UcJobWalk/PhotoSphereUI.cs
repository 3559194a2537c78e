/*
 * Runs the screen that captures or shows a 360° sphere photo for one slide. It is the view half of
 * a model/delegate pair: buttons and popups call into IPhotoSphereModel, and the model reports
 * back through the ModelDid… callbacks. After construction, createUi loads the prefab and binds
 * every widget by name through the injection map. It then sets up the camera and enters capture or
 * view mode, using the mode cached in the constructor. Each mode first hides everything through
 * DisableAllUIElements and builds its own layout. When the model has built the sphere,
 * ModelDidSetupSphereView turns the normal controls back on.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcGoogleAnalytics;
using ZentaFen;
using UcHoloplayer;
using UcHoloplayer.UI;
using UcHoloplayer.Util;
using UcInput;
using UcJobWalk.Algorithms;
using UcJobWalk.Osc;
using UcJobWalk.Osc.OscModel;
using UcJobWalk.UI.FloorplanHud;
using RenraVo;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Toast = RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget.Toast;
using System.Linq;
using RenraVo.SimpleUi.UI;
using UcJobWalk.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.UI.ListUi;
using ErrorWithCode = UcJobWalk.Osc.OscModel.ErrorWithCode;
using Image = UnityEngine.UI.Image;
using Label = UcHoloplayer.DataModel.Label;
using Transform = UnityEngine.Transform;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo.SimpleUi.Commands;
using Util = RenraVo.SimpleUi.Util;

namespace UcJobWalk
{
	/// <summary>
	/// The model is injected through the constructor, and this class receives its progress and
	/// error callbacks through the delegate interface. Every widget field below stays null until
	/// createUi has run.
	/// </summary>
	public class PhotoSphereUI : UiScreen, IPhotoSphereModelDelegate
	{
		#region Variables

		/// <summary>
		/// The host screen, stored in createUi. It is used to close this screen and to show the 2D
		/// image viewer, and it is handed to the model for 2D capture.
		/// </summary>
		private SimpleUiScreen uiScreen;

		#region UI Elements

		/// <summary>
		/// Root instance of the prefab, added under the target passed to createUi. It anchors
		/// next-frame callbacks and is passed to the OSC error screen and to 360 capture.
		/// </summary>
		private GameObject photoSphereUIGameObject;
		/// <summary>
		/// Looks up prefab children by string key, so renaming an object in the prefab silently
		/// breaks the matching lookup here.
		/// </summary>
		private UiInjectionLinkMap uiMap;
		/// <summary>
		/// Renders only the top-camera layer. Its forward direction decides where new links, 2D
		/// images and markups are placed.
		/// </summary>
		private Camera mainCamera;
		/// <summary>
		/// Read only by ResetCamPose, which uses its maxFov.
		/// </summary>
		private ZoomableV3 zoomable;
		/// <summary>
		/// Loading indicator shown while a capture or download runs. It is hidden by
		/// DisableAllUIElements, ModelDidSetupSphereView and ModelDidReconnectToCamera.
		/// </summary>
		private GameObject uiLoading360Image;

		/// <summary>
		/// Vertical toolbar holding the link, 2D image and markup buttons. It becomes visible only
		/// once the sphere is set up.
		/// </summary>
		private GameObject uiPanel;
		private Button uiButtonGoTo; // Button "add link"
		private Button uiButton2DImage; // Button "add 2d picture"
		private Button uiButtonMarkUp; // Button "add text"

		/// <summary>
		/// Categories button plus the time-travel controls: the previous and next arrows, the date
		/// text, and the dropdown with its icon.
		/// </summary>
		private Button uiButtonCategories;
		private Button uiLeftTtArrow;
		private Text uiTtDate;
		private Button uiTtDropdown;
		private Button uiRightTtArrow;
		private GameObject uiTtDropdownIcon;
		private Button uiDotsMenu;
		private Button uiBackButton;

		private InputField uiInputFieldSlidename;
		private Button uiEditButton;

		/// <summary>
		/// Retake layout: a background image with a tap circle and its caption, and a bottom panel
		/// with confirm and retake buttons that appears after a capture.
		/// </summary>
		private Image uiRetakeBackgroundimage;
		private Button uiRetakeCircle;
		private GameObject uiRetakeCircleUi;
		private Button uiConfirmButton;
		private GameObject uiRetakeConfirmUi;
		private Button uiRetakeButton;

		#endregion

		/// <summary>
		/// These strings are sent to analytics as the add type and the place the action came from.
		/// </summary>
		private const string ACTION_OBJECTS_GOTO_SCENE = "action_objects_goto_scene";
		private const string ACTION_OBJECTS_SHOW_IMAGE = "action_objects_show_image";
		private const string DEFAULT_MARKUP = "default";
		private const string TOOL_BAR = "tool-bar";
		private const string SCENE_OPTIONS = "scene-options";

		/// <summary>
		/// Filled by the model through a ref argument when a 360 capture starts.
		/// </summary>
		private System.Action currentOscCancelCmd;
		/// <summary>
		/// Written back into Application.targetFrameRate by CleanUp.
		/// </summary>
		private int currentTargetFrameRate;

		private readonly IPhotoSphereModel photoSphereModel;
		/// <summary>
		/// Cached once in the constructor and used by StartViewSetup. The back button instead asks
		/// the model for the mode when it is clicked.
		/// </summary>
		private readonly PhotoSphereMode.Modes currentMode;

		/// <summary>
		/// Distance from the origin at which new objects are placed along the camera's view
		/// direction.
		/// </summary>
		private const float LINK_DISTANCE = 15f;

		#endregion

		/// <summary>
		/// The order of steps matters. The map must exist before any widget lookup, and every
		/// widget must be bound before StartViewSetup, because DisableAllUIElements touches all of
		/// them.
		/// </summary>
		public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
		{
			uiScreen = ui;

			photoSphereUIGameObject = target.aEx_addChild(Util.IO.loadPrefab("PhotoSphereUI"));
			uiMap = photoSphereUIGameObject.createUiInjectionLinkMap();

			mainCamera = uiMap.getTargetComp<Camera>("mainCamera");
			// The zoom component is reached through the RotationByTouchV3 on the touch area
			// object, not through the camera.
			zoomable = uiMap.getTargetComp<RotationByTouchV3>("top-camera-touch-area").GetComponent<ZoomableV3>();

			SetupAllUIElements(ui, f);

			// Limits the camera to the top-camera layer. The sphere is moved onto that same layer
			// in ModelDidSetupSphereView so it becomes visible.
			SetupCam(LayerMask.NameToLayer(Constants.TOP_CAMERA_LAYER_NAME));
			StartViewSetup(this.currentMode);

			// When the target is disabled, the model saves the user settings for the project. When
			// it is destroyed, onDestroy tears down the sphere and notifies the model.
			target.aEx_GetOrAddComponent<LifecycleListener>().setup(taskOnEnable: null, taskOnDisable: (UnityAction)(() =>
			{
				photoSphereModel.UpdateUserSettingsForProject();
			}), taskOnDestroy: onDestroy);
		}

		/// <summary>
		/// Only stores the model and reads its mode. No UI exists until createUi is called.
		/// </summary>
		public PhotoSphereUI(IPhotoSphereModel photoSphereModel)
		{
			this.photoSphereModel = photoSphereModel;
			this.currentMode = photoSphereModel.GetMode();
		}

		/// <summary>
		/// Any mode other than capture or view is logged and closes the screen at once.
		/// </summary>
		private void StartViewSetup(PhotoSphereMode.Modes newMode)
		{
			switch (newMode)
			{
				case PhotoSphereMode.Modes.CAPTURE_MODE:
					{
						StartCaptureMode();
						break;
					}
				case PhotoSphereMode.Modes.VIEW_MODE:
					{
						StartViewMode();
						break;
					}
				default:
					{
						Log.e("PhotoSphereUI is used in an undefined mode! Mode: " + this.photoSphereModel.GetMode());
						ClosePhotoSphereUIScreen();
						break;
					}
			}
		}

		private void ClosePhotoSphereUIScreen()
		{
			uiScreen.cancelAndCloseScreen();
		}

		#region UI setup etc

        /// <summary>
        /// Binds every named widget and its click handler. Several buttons are disabled here when
        /// the project is read-only; ModelDidSetupSphereView re-checks some of them later.
        /// </summary>
        private void SetupAllUIElements(SimpleUiScreen ui, SimpleUiFactory f)
        {
            uiPanel = uiMap.getGameObject("toolbarVertical");

            // This button's interactable state is decided later in ModelDidSetupSphereView, where
            // it also requires at least one linkable slide.
            uiButtonGoTo = uiMap.setupButton("button-goTo", delegate (GameObject a)
                {
                    AnalyticsHelper.TrackEventV2("scene", "add scene-objects", AnalyticsEventsHelper.getEventProperties_addTypeFrom(ACTION_OBJECTS_GOTO_SCENE, TOOL_BAR));
                    GetListAndShowPopupForLinking();
                });

            uiButton2DImage = uiMap.setupButton("button-2dImage", delegate (GameObject a)
            {
                AnalyticsHelper.TrackEventV2("scene", "add scene-objects", AnalyticsEventsHelper.getEventProperties_addTypeFrom(ACTION_OBJECTS_SHOW_IMAGE, TOOL_BAR));
                Take2DPhoto();
            });

            // Adding 2D images and markups both require project write permission.
            uiButton2DImage.interactable = this.photoSphereModel.HasProjectWritePermissions();

            uiButtonMarkUp = uiMap.setupButton("button-markup", delegate (GameObject a)
            {
                AnalyticsHelper.TrackEventV2("scene", "add markup", AnalyticsEventsHelper.getEventProperties_addTypeFrom(DEFAULT_MARKUP, TOOL_BAR));
                ShowMarkupDialog(null).LogTaskErrors();
            });

            uiButtonMarkUp.interactable = this.photoSphereModel.HasProjectWritePermissions();

            uiButtonCategories = uiMap.setupButton("button-categories", delegate (GameObject a)
            {
                ShowCategoriesPopUp(TOOL_BAR);
            });

            // Categories need write permission and at least one category other than the location
            // marker.
            uiButtonCategories.interactable = this.photoSphereModel.HasProjectWritePermissions() && this.photoSphereModel.ProjectHasCategoriesExcludingLocationMarker();

            // Must run before anything calls DisableAllUIElements, which uses the dropdown, the
            // arrows and the icon bound there.
            SetupTimeTravelDropDownWithUIMap();
            
            uiDotsMenu = uiMap.setupButton("more-button", delegate (GameObject a)
            {
                // The menu is rebuilt on every click, so the retake entry reflects whether the
                // model allows a retake at that moment.
                var actions = PopupSceneActions.create();
                if (this.photoSphereModel.SphereIsAllowedToBeRetakenByUser())
                {
                    actions.onRetakeImage(delegate
                    {
                        AnalyticsHelper.TrackEventV2("jobwalk-planner", "click retake");
                        TrackEvent("button-retake-header");
                        ShowRetakeImageWarningWhenCameraConnected().LogTaskErrors();
                    });
                }
                actions.onSetCategories(delegate
                {
                    ShowCategoriesPopUp(SCENE_OPTIONS);
                })
                .onLinkScene(delegate
                {
                    AnalyticsHelper.TrackEventV2("scene", "add scene-objects", AnalyticsEventsHelper.getEventProperties_addTypeFrom(ACTION_OBJECTS_GOTO_SCENE, SCENE_OPTIONS));
                    TrackEvent("button-goTo");
                    GetListAndShowPopupForLinking();
                })
                .onAdd2DImage(delegate
                {
                    AnalyticsHelper.TrackEventV2("scene", "add scene-objects", AnalyticsEventsHelper.getEventProperties_addTypeFrom(ACTION_OBJECTS_SHOW_IMAGE, SCENE_OPTIONS));
                    Take2DPhoto();
                })
                .onDeleteScene(() =>
                    {
                        AnalyticsHelper.TrackEventV2("jobwalk-planner", "delete 360 image");
                        TrackEvent("button-delete");
                        // The confirm action still goes through DeleteSphereFromSlideAndCloseUi,
                        // which can refuse when time travels exist.
                        DialogBoxOverlayV2.show(
                            Tex.t("Delete this scene"),
                            Tex.t("Do you want to delete this scene?"),
                            Tex.t("DELETE"),
                            DeleteSphereFromSlideAndCloseUi,
                            negativeAction: null,
                            setListener: true);
                    }
                )
                .onAdd2DMarkup(delegate
                {
                    AnalyticsHelper.TrackEventV2("scene", "add markup", AnalyticsEventsHelper.getEventProperties_addTypeFrom(DEFAULT_MARKUP, SCENE_OPTIONS));
                    ShowMarkupDialog(null).LogTaskErrors();
                });
                MenuOverlayV2.show(actions, "MenuOverlayV2");
            });

            // Also disabled while loading by InitializeLoadingViewUI. ModelDidSetupSphereView sets
            // it again from the permission.
            uiDotsMenu.interactable = this.photoSphereModel.HasProjectWritePermissions();

            uiBackButton = uiMap.setupButton("button-back", delegate
            {
                // In capture mode, leaving means discarding the new image after a two-option
                // confirmation. In view mode the screen just closes. Any other mode does nothing.
                switch (this.photoSphereModel.GetMode())
                {
                    case PhotoSphereMode.Modes.CAPTURE_MODE:
                        {
                            DialogBoxOverlayV2.showWithTwoOptions(Tex.t("Return to sheet?"), Tex.t("The current 360 image will be deleted."), Tex.t("Delete"), DeleteSphereFromSlideAndCloseUi, Tex.t("Cancel"), delegate { });
                            break;
                        }
                    case PhotoSphereMode.Modes.VIEW_MODE:
                        {
                            TrackEvent("button-arrow-back");
                            ClosePhotoSphereUIScreen();
                            break;
                        }
                }
            });

            // Seeded with the current slide's name. The text from the callback is handed to the
            // model, which decides whether the name needs updating.
            uiInputFieldSlidename = uiMap.setupInputField("input-slideName", this.photoSphereModel.GetCurrentShownSlide().slideName, null, delegate (string text)
            {
                this.photoSphereModel.UpdateSlideNameWhenNecessary(text);
            });

            uiEditButton = uiMap.setupButton("button-edit", delegate (GameObject a)
            {
                TrackEvent("button-edit-scene-name");
                setFocusOnSlideNameInputField();
            });

            // The edit button and the name field share one permission check.
            ToogleInteractabilityOfSlideNameEdit(this.photoSphereModel.HasProjectWritePermissions());

            uiRetakeBackgroundimage = uiMap.getTargetComp<Image>("bg-image");

            // Tapping the retake circle re-enters capture mode, which starts a capture only if a
            // camera is connected.
            uiRetakeCircle = uiMap.setupButton("button-retake", delegate {
                StartCaptureMode();
            });

			uiRetakeCircleUi = uiMap.getGameObject("retakeActionText");

			uiLoading360Image = uiMap.getTargetComp<GameObject>("infoTextGO");

			uiRetakeConfirmUi = uiMap.getGameObject("bottom-panel-confirm");
            // Hides the confirm panel and switches to the retake circle layout, which deletes the
            // latest local photo and the sphere object.
            uiRetakeButton = uiMap.setupButton("bottom-ic-retake", (UnityAction<GameObject>)(delegate (GameObject a) {
                AnalyticsHelper.TrackEventV2("jobwalk-planner", "click retake");
                TrackEvent("button-retake-bottom");
                uiRetakeConfirmUi.aEx_SetActive(false); InitializeRetakeCircleUI();
            }));
            // The screen is closed before the model is told to save the new sphere.
            uiConfirmButton = uiMap.setupButton("bottom-ic-confirm", (UnityAction<GameObject>)(delegate (GameObject a){
                TrackEvent("button-confirm-button");
                ClosePhotoSphereUIScreen();
                this.photoSphereModel.SaveNewCaptured360Sphere();}));
        }

        private void ToogleInteractabilityOfSlideNameEdit(bool enabled)
        {
            uiEditButton.interactable = enabled;
            uiInputFieldSlidename.interactable = enabled;
        }

        /// <summary>
        /// Toggles only the edit button's visibility. The name field itself stays shown.
        /// </summary>
        private void ToogleVisibilityOfSlideNameEdit(bool enabled)
        {
            this.uiEditButton.gameObject.aEx_SetActive(enabled);
        }

        /// <summary>
        /// Discards the most recent local 360 photo and its sphere object. It then shows the
        /// background and tap circle so the user can start a new capture, with the name field
        /// active.
        /// </summary>
        private void InitializeRetakeCircleUI()
        {
            DisableAllUIElements();
            photoSphereModel.RemoveLatestLocal360Photo();
            DestroySphereGameObject();
            ToogleVisibilityOfSlideNameEdit(true);
            uiDotsMenu.gameObject.aEx_SetActive(true);
            ShowTimeTravelDropdown();
            uiInputFieldSlidename.ActivateInputField();

            uiRetakeBackgroundimage.enabled = true;
            uiRetakeCircle.gameObject.aEx_SetActive(true);
            uiRetakeCircleUi.aEx_SetActive(true);
            ToggleCantLoad360SphereMessage(false);
        }

        /// <summary>
        /// The name field gets focus only when the current slide is not a time-travel child.
        /// </summary>
        private void InitializeCaptureUI()
        {
            DisableAllUIElements();
            uiLoading360Image.aEx_SetActive(true);
            ShowTimeTravelDropdown();
            uiInputFieldSlidename.text = this.photoSphereModel.GetCurrentShownSlide().slideName;
            if (!this.photoSphereModel.GetCurrentShownSlide().isTimetravelChild())
            {
                setFocusOnSlideNameInputField();
            }
        }

        /// <summary>
        /// The dots menu is visible but disabled until ModelDidSetupSphereView enables it. Any
        /// earlier "cannot load" caption is hidden.
        /// </summary>
        private void InitializeLoadingViewUI()
        {
            DisableAllUIElements();
            uiLoading360Image.aEx_SetActive(true);
            ToogleVisibilityOfSlideNameEdit(true);
            ToggleVisibilityAndUseOfBackButton(true);
            uiInputFieldSlidename.text = this.photoSphereModel.GetCurrentShownSlide().slideName;
            uiDotsMenu.gameObject.aEx_SetActive(true);
            uiDotsMenu.interactable = false;

            ToggleCantLoad360SphereMessage(false);
        }

        /// <summary>
        /// The date text is refreshed from the current slide each time, because time travel can
        /// change which slide is current.
        /// </summary>
        private void ShowTimeTravelDropdown()
        {
            uiTtDropdown.gameObject.aEx_SetActive(true);
            uiTtDate.text = this.photoSphereModel.GetCurrentShownSlide().getReadableTimeStampString();
        }

        private void ToggleVisibilityAndUseOfBackButton(bool enable)
        {
            uiBackButton.gameObject.aEx_SetActive(enable);
            uiBackButton.interactable = enable;
        }

        /// <summary>
        /// Shown only for capture mode, after the captured sphere is on screen.
        /// </summary>
        private void InitializeRetakeConfirmUI()
        {
            uiConfirmButton.gameObject.aEx_SetActive(true);
            uiRetakeButton.gameObject.aEx_SetActive(true);
            uiRetakeConfirmUi.aEx_SetActive(true);
        }

        /// <summary>
        /// Also used on every time-travel slide change: it resets to the loading layout and
        /// downloads that slide's sphere.
        /// </summary>
        private void StartViewMode()
        {
            InitializeLoadingViewUI();
            ShowSphereInUI();
        }

        /// <summary>
        /// Calls the model's label copy with false before the layout is rebuilt. Without a
        /// connected camera, the capture layout stays with its loading indicator until
        /// ModelDidReconnectToCamera triggers the capture.
        /// </summary>
        private void StartCaptureMode()
        {
            this.photoSphereModel.DeepCopyLabelsToOrFromDefaultLabels(false);
            InitializeCaptureUI();

            if(photoSphereModel.IsCameraConnected())
            {
                TriggerTake360Photo().LogTaskErrors();
            }
        }

        /// <summary>
        /// Baseline hidden state. Each Initialize… method and ModelDidSetupSphereView then turn on
        /// only what their layout needs.
        /// </summary>
        private void DisableAllUIElements()
        {
            uiLoading360Image.aEx_SetActive(false);
            uiPanel.aEx_SetActive(false);
            uiTtDropdown.gameObject.aEx_SetActive(false);
            uiLeftTtArrow.interactable = false;
            uiRightTtArrow.interactable = false;
            ToogleTTDropDownInteractability(false);
            uiDotsMenu.gameObject.aEx_SetActive(false);
            uiBackButton.gameObject.aEx_SetActive(false);
            ToogleVisibilityOfSlideNameEdit(false);

            uiRetakeBackgroundimage.enabled = false;
            uiRetakeCircle.gameObject.aEx_SetActive(false);
            uiRetakeCircleUi.aEx_SetActive(false);
            uiRetakeConfirmUi.aEx_SetActive(false);
            uiInputFieldSlidename.DeactivateInputField();
        }

        /// <summary>
        /// The dropdown icon is shown only while the dropdown is interactable.
        /// </summary>
        private void ToogleTTDropDownInteractability(bool enabled)
        {
            this.uiTtDropdown.interactable = enabled;
            this.uiTtDropdownIcon.aEx_SetActive(enabled);
        }
        #endregion

        #region User Events

        /// <summary>
        /// With a camera connected, the confirmation dialog appears at once. Otherwise the connect
        /// screen is awaited first, and the same dialog appears only if it reports success; if not,
        /// a toast asks the user to connect.
        /// </summary>
        private async Task ShowRetakeImageWarningWhenCameraConnected()
        {
            if (this.photoSphereModel.IsCameraConnected())
            {
                DialogBoxOverlayV2.show(Tex.t("Retake image"), Tex.t("The old image will be deleted if you choose to take a new picture. Do you really want to take a new 360° picture?"), Tex.t("RETAKE IMAGE"), positiveAction: InitializeRetakeCircleUI, negativeAction: null, setListener: true);
            }
            else if(await AlgoFloorplanManagerHud.showConnectTo360CamScreen(false))
            {
                DialogBoxOverlayV2.show(Tex.t("Retake image"), Tex.t("The old image will be deleted if you choose to take a new picture. Do you really want to take a new 360° picture?"), Tex.t("RETAKE IMAGE"), positiveAction: InitializeRetakeCircleUI, negativeAction: null, setListener: true);
            }
            else
            {
                Toast.show(Tex.t("For retaking the image please connect your device to the camera."), 16, 5f);
            }
        }

        /// <summary>
        /// Without usable categories, only an info dialog is shown. Otherwise the popup works on a
        /// deep copy of (label, checked) pairs, and each toggle updates both that copy and the
        /// model.
        /// </summary>
        private void ShowCategoriesPopUp(string from)
        {
            if (photoSphereModel.ProjectHasCategoriesExcludingLocationMarker() == false)
            {
                DialogBoxOverlayV2.showInfo(Tex.t("No Category Found"), Tex.t("Your project doesn't have categories.\nPlease go to ZenteRio web editor and add some categories into your project"), Tex.t("OK"), delegate { });
            }
            else
            {
                photoSphereModel.InitializeLabelFieldsForCurrentSlide();
                var deepCopyCategoriesForCurrentSlide = photoSphereModel.GetDeepCopyListOfCategoriesToShowForCurrentSlide();
                MenuOverlayV2.show(new UcJobWalk.UI.FloorplanHud.PopupSelectFilter(deepCopyCategoriesForCurrentSlide, -1,
                    delegate (Label selectedFilter, bool isChecked)
                    {
                        // The selected label is matched against the copy's first values. Labels
                        // not found, which give index -1, are ignored.
                        var indexOfSelectedFilter = deepCopyCategoriesForCurrentSlide.FindIndex(x => x.first == selectedFilter);
                        if (indexOfSelectedFilter >= 0)
                        {
                            deepCopyCategoriesForCurrentSlide[indexOfSelectedFilter].setSecond(isChecked);

                            if (isChecked)
                            {
                                this.photoSphereModel.AddCategoryToCurrentSlideIfNotExistsAndCopyToTemplate(selectedFilter);
                                AnalyticsHelper.TrackEventV2("scene", "add categories", AnalyticsEventsHelper.getEventProperties("from", from));
                            }

                            if (isChecked == false)
                            {
                                this.photoSphereModel.RemoveCategoryFromCurrentSlideAndCopyToTemplate(selectedFilter);
                                AnalyticsHelper.TrackEventV2("scene", "remove categories", AnalyticsEventsHelper.getEventProperties("from", from));
                            }
                        }
                    },
                    Tex.t("Set categories for this scene")),
                "MenuOverlayV2");
            }
        }

        /// <summary>
        /// Picking a slide creates a link node at the stored position. The popup receives a
        /// completed Task&lt;bool&gt; from AddNodeToCurrentSlide.
        /// </summary>
        private void ShowPopupForChooseLinking(Vector3 posForLinkInCurrentSlide, FilterableList<Slide> slidesToShowInPopup)
        {
            var genreatedPopUp = new PopupPickARoom(slidesToShowInPopup, delegate (Slide selectedSlideToLinkTo)
            {
                return AddNodeToCurrentSlide(posForLinkInCurrentSlide, selectedSlideToLinkTo);
            }, "PopupPickARoom", "JwaRoomListItem")
            {
                uiTitle = Tex.t("Select a scene to link")
            };

            MenuOverlayV2.show(genreatedPopUp, "MenuOverlayV2");
        }

        /// <summary>
        /// A null markup asks the model for a new markup model. Touch rotation is switched off
        /// while the dialog is open, and the finally block switches it back on even if the dialog
        /// throws.
        /// </summary>
        private async Task ShowMarkupDialog(Node markup)
        {
            photoSphereModel.FixMarkupTitleIfNeeded(markup);
            mainCamera.GetComponent<RotationByTouchV2>().aEx_setEnabled(false);
            // The markup is positioned along the current view direction through
            // GetPosInCurrentSphere.
            var markupView = new MarkupDialogView(this.photoSphereModel.CreateMarkupModel(markup, GetPosInCurrentSphere(mainCamera)));
            try
            {
                var confirmPressed = await markupView.ShowMarkupDialog();
                if (confirmPressed)
                {
                    this.photoSphereModel.OnConfirmMarkupChanges(markup);
                }
            }
            catch (Exception ex)
            {
                Log.e($"Exception ShowMarkupDialog: {ex}");
            }
            finally
            {
                mainCamera.GetComponent<RotationByTouchV2>().aEx_setEnabled(true);
            }
        }

        /// <summary>
        /// ModelDidSetupSphereView enables the link button only when this list is non-empty, so the
        /// empty branch only logs.
        /// </summary>
        private void GetListAndShowPopupForLinking()
        {
            var slidesWhichCanBeLinkedFromCurrentSlide = new FilterableList<Slide>(this.photoSphereModel.GetListOfLinkableSlidesForCurrentSlide());
            if (slidesWhichCanBeLinkedFromCurrentSlide.Count >= 1)
            {
                Vector3 posForLinkInCurrentSlide = GetPosInCurrentSphere(mainCamera);
                ShowPopupForChooseLinking(posForLinkInCurrentSlide, slidesWhichCanBeLinkedFromCurrentSlide);
            }
            else
            {
                Log.e("User was able to access the Link-To Action Object button even when no linkable slides existed!");
            }
        }

        /// <summary>
        /// The work is synchronous. The result is wrapped in a completed task to fit the popup's
        /// async callback signature.
        /// </summary>
        private Task<bool> AddNodeToCurrentSlide(Vector3 posForLinkInCurrentSlide, Slide slideToLinkTo)
        {
            this.photoSphereModel.AddLinkToNodeToCurrentSlide(posForLinkInCurrentSlide, slideToLinkTo);

            return Task.FromResult(true);
        }

        /// <summary>
        /// The saved file comes back through ModelDidCapture2DPhoto, which places the image node in
        /// the current view direction.
        /// </summary>
        private void Take2DPhoto()
        {
            TrackEvent("button-2dImage");
            this.photoSphereModel.Capture2DPhotoAndSaveInGallery(uiScreen);
        }

        /// <summary>
        /// Deletion is refused while the model reports the slide may not be deleted. After
        /// DeleteSlide, the screen closes in ModelDidDeleteSlide.
        /// </summary>
        private void DeleteSphereFromSlideAndCloseUi()
        {
            if (!this.photoSphereModel.IsSlideAllowedToBeDeletedFromUser())
            {
                DialogBoxOverlayV2.showError(Tex.t("Can't delete slide"), Tex.t("Please delete all timetravels first"), Tex.t("Close"), delegate { });
                return;
            }

            this.photoSphereModel.DeleteSlide();
        }

        /// <summary>
        /// Destroys the current slide's sphere object if one exists.
        /// </summary>
        private void DestroySphereGameObject()
        {
            if (this.photoSphereModel.GetCurrentShownSlide().createdSlideObject != null)
            {
                this.photoSphereModel.GetCurrentShownSlide().createdSlideObject.aEx_destroy();
            }
        }
        #endregion

        #region User / Device events

        /// <summary>
        /// Removes the sphere object and writes currentTargetFrameRate into the application
        /// frame-rate setting.
        /// </summary>
        private void CleanUp()
        {
            DestroySphereGameObject();
            Application.targetFrameRate = currentTargetFrameRate;
        }

        /// <summary>
        /// Select and activation are deferred to the next frame through execOnNextFrame.
        /// </summary>
        private void setFocusOnSlideNameInputField()
        {
            uiInputFieldSlidename.gameObject.execOnNextFrame(delegate
            {
                uiInputFieldSlidename.Select();
                uiInputFieldSlidename.ActivateInputField();
            });
        }

        /// <summary>
        /// The loading indicator is shown first, because the SD-card check is awaited before the
        /// capture is requested.
        /// </summary>
        private async Task TriggerTake360Photo()
        {
            uiLoading360Image.aEx_SetActive(true);

            // A missing SD card ends the capture attempt and closes the whole screen after the
            // error screen has been awaited. The model lets go of the spot first (removed when it
            // has no photo), so the sheet shown again does not select it.
            if (await photoSphereModel.IsSDCardMissingAndRequired())
            {
                await OscErrorScreens.ShowNoSDCardScreen(photoSphereUIGameObject);
                Toast.show(Tex.t("Image capture failed! Please try again."), 16, 5f);
                photoSphereModel.OnPhotoSphereUIDisabled();
                uiScreen.cancelAndCloseScreen();
            }
            else
            {
                // The model receives the cancel-command field by ref, so it can store the cancel
                // action there.
                this.photoSphereModel.Capture360PhotoOnCurrentSlide(false, ref currentOscCancelCmd, photoSphereUIGameObject);
            }
        }

        /// <summary>
        /// Toggles only the enabled flag of the "Caption" text, not the object. It returns false
        /// when "noSphereText" cannot be found.
        /// </summary>
        private bool ToggleCantLoad360SphereMessage(bool enable)
        {
            var cantLoad360SphereGameObject = uiMap.getTargetComp<GameObject>("noSphereText");
            if(cantLoad360SphereGameObject != null)
            {
                var text = cantLoad360SphereGameObject.aEx_getComponentInChildX<Text>("Caption");
                text.enabled = enable;
                return true;
            }
            return false;
        }
        #endregion

        #region Node Show and Sphere Show

        /// <summary>
        /// Clears every child of the shared sphere singleton, notifies the model, then runs
        /// CleanUp.
        /// </summary>
        private void onDestroy()
        {
            GetSphereObjSingleton().aEx_destroyAllChildren();
            photoSphereModel.OnPhotoSphereUIDisabled();
            CleanUp();
        }

        /// <summary>
        /// Fire-and-forget; any task error is only logged. This is also the Retry action for a
        /// failed download.
        /// </summary>
        private void ShowSphereInUI()
        {
            showSphereWhenDownloaded().LogTaskErrors();
        }

        /// <summary>
        /// The model builds the sphere under the shared singleton object and receives the per-node
        /// setup callback used to make nodes clickable and draggable.
        /// </summary>
        private async Task showSphereWhenDownloaded()
        {
            await photoSphereModel.DownloadSphereContentAndSaveInGameObject(this.mainCamera, GetSphereObjSingleton(), InitializeOnClickAndDraggable(this.mainCamera));
            // A failed download was reported by the model and left the slide without a sphere.
            var sphere = photoSphereModel.GetCurrentShownSlide().createdSlideObject;
            if (sphere != null)
            {
                ModelDidSetupSphereView(sphere, photoSphereModel.GetMode());
            }
        }
        #endregion

        #region helper

        /// <summary>
        /// Sends the screen name with the event name, an empty label and -1 as the value.
        /// </summary>
        private void TrackEvent(string eventName)
        {
            AnalyticsHelper.TrackScreenEvent(this.getScreenName(), eventName, "", -1);
        }

        /// <summary>
        /// Returns the camera's forward direction scaled to LINK_DISTANCE, ignoring the camera
        /// position. For example, forward (0, 0, 1) gives (0, 0, 15), and forward (0.6, 0, 0.8)
        /// gives (9, 0, 12).
        /// </summary>
        private static Vector3 GetPosInCurrentSphere(Camera camera)
        {
            var direction = camera.transform.forward;
            direction = direction.normalized * LINK_DISTANCE;
            return direction;
        }

        /// <summary>
        /// A named object shared by every instance of this screen. onDestroy clears its children.
        /// </summary>
        private static GameObject GetSphereObjSingleton()
        {
            return Singleton.aEx_GetOrAddGOSingleton("PhotoSphereGO");
        }

        /// <summary>
        /// Clears all culling layers, renders only the given layer, and enables the gyro controller
        /// only if the setting allows it.
        /// </summary>
        private void SetupCam(int cullingLayerId)
        {
            mainCamera.clearAllCullingLayers();
            mainCamera.setCullingLayerIsRendered(cullingLayerId, true);
            mainCamera.GetComponent<GyroControllerV3>().aEx_setEnabled(photoSphereModel.IsGyroModeEnabledInSettings());

            var initialCamPose = mainCamera.WorldToScreenPoint(Vector3.zero);
            mainCamera.transform.position = initialCamPose;
        }

        /// <summary>
        /// The compass image is tilted 90° about X so it lies flat. It is placed 5 units below the
        /// given local position, and because it is parented to the slide object it is destroyed
        /// with it.
        /// </summary>
        private void ShowNorthDirection(GameObject slide, Vector3 localPosition, Quaternion localRotation)
        {
            var northDirectionGameObject = new GameObject("north direction");
            var iconCompassNorth = Util.IO.loadAsset<Sprite>("UcHoloplayer/Icons/ic_compass_north");
            var compass = Util.IO.newImage("compass", iconCompassNorth, new Vector3(1f, 1f, 1f), true);
            compass.transform.localRotation = Quaternion.Euler(90.0f, 0f, 0f);
            compass.transform.localScale = new Vector3(1f, 1f, 1f);
            northDirectionGameObject.aEx_addChild(compass);
            slide.aEx_addChild(northDirectionGameObject);
            northDirectionGameObject.transform.localPosition = localPosition + new Vector3(0, -5f, 0);
            northDirectionGameObject.transform.localRotation = localRotation;
        }

        /// <summary>
        /// Level rotation and the widest zoom (maxFov).
        /// </summary>
        private void ResetCamPose()
        {
            mainCamera.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
            mainCamera.fieldOfView = zoomable.maxFov;
        }
        #endregion

        #region Functional
        /// <summary>
        /// Returns the callback the model invokes for each node object. It attaches a collider
        /// whose radius is half the node's x scale, so a scale of 2 gives radius 1. It also
        /// attaches a distance-keeping drag handler that saves the new local position when a drag
        /// ends, and the click handling. The returned UnityAction is always null.
        /// </summary>
        private Func<Node, FileX, GameObject, UnityAction> InitializeOnClickAndDraggable(Camera mainCamera)
        {
            return delegate (Node clickedNode, FileX f, GameObject clickedGameObject)
            {
                var linkedGameObject = clickedGameObject.aEx_GetParent();
                linkedGameObject.aEx_GetOrAddComponent<SphereCollider>().radius = 0.5f * clickedNode.scale.x;
				var dragableObjectNewEventSystem = linkedGameObject.aEx_GetOrAddComponent<DragableObjectNewEventSystem>();
				dragableObjectNewEventSystem.keepDistToCam = true;
				dragableObjectNewEventSystem.camera = mainCamera;
                dragableObjectNewEventSystem.onDragEndAction = () =>
                {
                    if (clickedNode.isMarkup())
                    {
                        AnalyticsHelper.TrackEventV2("scene", "move markup");
                    }
                    photoSphereModel.UpdatePositionOfNodeInSlideContainer(clickedNode, linkedGameObject.transform.localPosition);
                };
                this.InitializeOnClick(linkedGameObject, clickedNode);
                return null;
            };
        }

        /// <summary>
        /// The analytics event is sent when the handler is attached, not when the node is clicked.
        /// </summary>
        private void InitializeOnClick(GameObject nodeGameObject, Node node)
		{
            TrackEvent("onClick-command-node");
			nodeGameObject.aEx_GetOrAddComponent<OnClickCommand>().onClick = (UnityAction<PointerEventData>)(delegate
			{
				// Markup and show-image nodes open the action menu. Any other node, such as a
				// link, goes straight to a delete confirmation, but only with write permission.
				if (IsNodeThatCanBeOpenendInJwa(node))
				{
					ShowUiForSelectedNode(node, nodeGameObject);
				}
				else
				{
					if (photoSphereModel.HasProjectWritePermissions())
					{
						var deleteDescription = Tex.t("Are you sure you want to delete this object?");
						DialogBoxOverlayV2.show(Tex.t("Delete object"), deleteDescription, Tex.t("Delete"),
							delegate
						{
							nodeGameObject.aEx_destroy();
							this.photoSphereModel.DeleteNodeFromCurrentSlide(node);
						}, setListener: true);
					}
					else
					{
						Toast.show("You don't have permission to edit this project");
					}
				}
			});
		}

        private bool IsNodeThatCanBeOpenendInJwa(Node nodeToOpen)
        {
            return HoloModelExtensions.isMarkupObj(nodeToOpen) || nodeToOpen.isShowImageElement();
        }

        /// <summary>
        /// The title is the image file name, or the display name when that is empty, for show-image
        /// nodes. For markups, the model's markup title is used instead.
        /// </summary>
        private void ShowUiForSelectedNode(Node node, GameObject nodeGO)
        {
            if (!IsNodeThatCanBeOpenendInJwa(node))
            {
                Log.e("Node is not allowed to be opened in JWA!");
                return;
            }

            string popupTitle = "";
            if (node.isShowImageElement())
            {
                popupTitle = node.command.value.fileName.isNullOrEmpty() ? node.displayName : node.command.value.fileName;
            }
            if (HoloModelExtensions.isMarkupObj(node))
            {
                popupTitle = photoSphereModel.GetMarkupTitle(node);
            }

            var actions = Popup2DImageActions.create(popupTitle);
            actions.onRenameImage(text =>
            {
                if (this.photoSphereModel.HasProjectWritePermissions())
                {
                    this.photoSphereModel.UpdateNode(node, text, null);
                }
                else
                {
                    Toast.show("You don't have permission to edit this project");
                }
            })
            .onOpenAction(async delegate
            {
                if (HoloModelExtensions.isMarkupObj(node))
                {
                    AnalyticsHelper.TrackEventV2("scene", "show markup");
                    ShowMarkupDialog(node).LogTaskErrors();
                }
                else if (node.isShowImageElement())
                {
                    // Prefers the local file; otherwise it asks the model to find or download it.
                    // A toast reports a failed download.
                    var localNodeCommandImgFile = node.command.value.localSrc;
                    if (localNodeCommandImgFile.isNotNullAndExists())
                    {
                        uiScreen.show(new Show2DImageUI(popupTitle, localNodeCommandImgFile));
                    }
                    else
                    {
                        if (node.command != null)
                        {
                            var fileOrNull = await photoSphereModel.GetLocalFileForNodeCommandOrDownload(node, true);
                            if (fileOrNull.isNotNullAndExists())
                            {
                                uiScreen.show(new Show2DImageUI(popupTitle, fileOrNull));
                            }
                            else
                            {
                                Toast.show(Tex.t("Unable to load/download the photo. Please check your internet connection."));
                            }
                        }
                        else
                        {
                            Log.e("2d photo file url null, unable to open 2d photo");
                        }
                    }
                }
                else
                {
                    Log.e("Open method is not defined for such a node type");
                }
            })
            .onDeleteAction(delegate
            {
                if (this.photoSphereModel.HasProjectWritePermissions())
                {
                    // Markup deletion uses its own title and warns that attached tasks are deleted
                    // too.
                    string titleDelete = node.isMarkup() ? Tex.t("Delete Markup?") : Tex.t("Delete object?");
                    string descriptionDelete = node.isMarkup() ? Tex.t("Are you sure you want to delete this markup? \n\n<i>Any tasks that are attached to this markup will also be deleted.</i>\n") : Tex.t("Are you sure you want to delete this object?");
                    DialogBoxOverlayV2.show(titleDelete, descriptionDelete, Tex.t("Delete"),
                        delegate
                        {
                            nodeGO.aEx_destroy();
                            if (node.isMarkup())
                            {
                                AnalyticsHelper.TrackEventV2("scene", "delete markup");
                            }
                            this.photoSphereModel.DeleteNodeFromCurrentSlide(node);
                        }, setListener: true);
                }
                else
                {
                    Toast.show("You don't have permission to edit this project");
                }
            });

            MenuOverlayV2.show(actions, "MenuOverlayV2");
        }
        #endregion

        #region SetupButtons

        /// <summary>
        /// Binds the date text, the dropdown and the two arrows. The arrows and dropdown all move
        /// through the model's sorted time-travel list.
        /// </summary>
        private void SetupTimeTravelDropDownWithUIMap()
        {
            uiTtDate = uiMap.setupText("DateText", photoSphereModel.GetCurrentShownSlide().getReadableTimeStampString());

            uiTtDropdown = uiMap.setupButton("TimeTravelDropdown", delegate (GameObject a) {
                var popup = new PopupPickARoom(
                    new FilterableList<Slide>(this.photoSphereModel.GetSortedTimeTravelDropDownList()),
                    delegate (Slide selectedSlideInTTDropdown)
                    {
                        this.photoSphereModel.SetNewCurrentShownSlide(selectedSlideInTTDropdown);
                        return Task.FromResult(true);
                    },
                    "PopupPickARoom",
                    "JwaRoomListItem");
                // The title is set on the object returned by MenuOverlayV2.show.
                MenuOverlayV2.show(popup, "MenuOverlayV2").uiTitle = Tex.t("Select a date & time");
            }
            );

            uiLeftTtArrow = uiMap.setupButton("button-left", delegate (GameObject a)
            {
                var slides = this.photoSphereModel.GetSortedTimeTravelDropDownList();
                var index = GetIndexOfTheCurrentSlideInList(slides);

                // switch to the slide on the left in the time travel list in the list
                var previousSlide = slides[index - 1];

                this.photoSphereModel.SetNewCurrentShownSlide(previousSlide);
            });

            uiRightTtArrow = uiMap.setupButton("button-right", delegate (GameObject a)
            {
                var slides = this.photoSphereModel.GetSortedTimeTravelDropDownList();
                var index = GetIndexOfTheCurrentSlideInList(slides);

                // switch to the slide on the right side in the time travel list in the list
                var nextSlide = slides[index + 1];

                this.photoSphereModel.SetNewCurrentShownSlide(nextSlide);
            });

            uiTtDropdownIcon = uiMap.getGameObject("DropDownIcon");

        }

        /// <summary>
        /// Matches by sId and returns -1 when the current slide is not in the list. With -1, the
        /// left arrow is disabled and the right one is enabled whenever the list is non-empty.
        /// </summary>
        private int GetIndexOfTheCurrentSlideInList(List<Slide> slides)
        {
            return slides.FindIndex(0, slides.Count, x => x.sId == this.photoSphereModel.GetCurrentShownSlide().sId);
        }

        #endregion

        #region Events from PhotoSphereModel

        /// <summary>
        /// Nodes not flagged to show on mobile stay in the model but are not placed in the sphere.
        /// </summary>
        public void ModelDidAddNodeToSlide(Node addedNode)
        {
            if (addedNode.showOnMobile())
            {
                photoSphereModel.ShowNodeInSphere(mainCamera, addedNode, InitializeOnClickAndDraggable(mainCamera));
            }
        }

        public void ModelDidCapture2DPhoto(FileX savedTo)
        {
            this.photoSphereModel.Add2DImageNodeToCurrentSlide(GetPosInCurrentSphere(mainCamera), savedTo);
        }

        /// <summary>
        /// Renames the sphere with a Unix-timestamp suffix. On the next frame it resets the camera,
        /// adds the compass, moves the sphere onto the culling layer and restores the controls.
        /// Arrow, dots-menu and link-button states are derived from the current list and
        /// permissions, and the confirm panel appears only in capture mode.
        /// </summary>
        public void ModelDidSetupSphereView(GameObject gameObjectToSphere, PhotoSphereMode.Modes mode)
        {
            uiLoading360Image.aEx_SetActive(false);
            gameObjectToSphere.SetActive(true);
            gameObjectToSphere.name += DateTime.Now.toUnixTimestamp().ToString();
            gameObjectToSphere.execOnNextFrame(delegate
            {
                ResetCamPose();
                ShowNorthDirection(gameObjectToSphere, gameObjectToSphere.transform.localPosition,
                    gameObjectToSphere.transform.localRotation);
                var cullingId = LayerMask.NameToLayer(Constants.TOP_CAMERA_LAYER_NAME);
                gameObjectToSphere.aEx_setLayerInChildren(cullingId);

                uiBackButton.gameObject.aEx_SetActive(true);
                ToogleVisibilityOfSlideNameEdit(true);
                uiDotsMenu.gameObject.aEx_SetActive(true);
                uiDotsMenu.interactable = photoSphereModel.HasProjectWritePermissions();
                var slides = this.photoSphereModel.GetSortedTimeTravelDropDownList();
                var index = GetIndexOfTheCurrentSlideInList(slides);
                ShowTimeTravelDropdown();
                uiLeftTtArrow.interactable = index >= 1;
                uiRightTtArrow.interactable = index + 1 < slides.Count;
                uiPanel.aEx_SetActive(true);
                uiButtonGoTo.interactable = this.photoSphereModel.HasProjectWritePermissions() && this.photoSphereModel.GetListOfLinkableSlidesForCurrentSlide().Count > 0;
                if (mode == PhotoSphereMode.Modes.CAPTURE_MODE)
                {
                    InitializeRetakeConfirmUI();
                }
            });
        }

        /// <summary>
        /// Rebuilds the loading layout and downloads the newly selected slide's sphere.
        /// </summary>
        public void ModelDidSetNewCurrentShownSlide(Slide currentShownSlide)
        {
            StartViewMode();
        }

        public void ModelDidDeleteSlide()
        {
            ClosePhotoSphereUIScreen();
        }

        /// <summary>
        /// Error codes map to outcomes: a failed capture closes the screen, a failed download
        /// offers Retry or Cancel, and an empty sphere shows the caption. Any other code is
        /// ignored.
        /// </summary>
        public void ModelDidFinishWithError(ErrorWithCode error)
        {
            switch (error.code.ToEnum<PhotoSphereModel.Errors>())
            {
                case PhotoSphereModel.Errors.capture360PhotoFailed:
                {
                    Toast.show(Tex.t("Image capture failed! Please try again."), 16, 5f);
                    photoSphereModel.OnPhotoSphereUIDisabled();
                    uiScreen.cancelAndCloseScreen();
                    break;
                }
                case PhotoSphereModel.Errors.downloadSphereContentFailed:
                {
                    Toast.show(Tex.t("Image is not available, please check internet connection to download the 360 photo."));
                    DialogBoxOverlayV2.showWithTwoOptions(Tex.t("Image is not available"), Tex.t("Please check internet connection to download the 360 photo."), Tex.t("Retry"), ShowSphereInUI, Tex.t("Cancel"), ClosePhotoSphereUIScreen);
                    break;
                }
                case PhotoSphereModel.Errors.noSphereInDownloadedSphereContent:
                {
                    ToggleCantLoad360SphereMessage(true);
                    break;
                }
            }
        }

        /// <summary>
        /// Drops the loading indicator and any old sphere, then runs the SD-card check and capture
        /// again.
        /// </summary>
        public void ModelDidReconnectToCamera()
        {
            uiLoading360Image.aEx_SetActive(false);
            DestroySphereGameObject();

            TriggerTake360Photo().LogTaskErrors();
        }

        /// <summary>
        /// Waits one frame before loading the new sphere into view.
        /// </summary>
        public void ModelDidSuccessfullyCapture360Photo()
        {
            photoSphereUIGameObject.execOnNextFrame(ShowSphereInUI);
        }
        #endregion
    }
}
