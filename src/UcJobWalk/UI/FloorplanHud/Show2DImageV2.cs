/*
 * Builds a full-screen viewer for one stored 2D image. createUi loads the prefab, fills name,
 * date, time and notes, then looks up the image file in the project's element store. If the file
 * exists, the image is fitted to the canvas, its fit scale becomes the minimum zoom, and it is
 * repositioned when a visibility listener reports it off screen. If the file is missing, file
 * actions are hidden and an error dialog closes the screen. The option, back and delete buttons
 * report to the caller's callbacks. The map field is set in createUi, so every other method must
 * run after it.
 */
using System;
using com.zenterio.model;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.EventSystems;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using ZentaFen;
using UcGoogleAnalytics;
using UcInput;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using UcHoloplayer.DataModel;
using Image = UnityEngine.UI.Image;
using UcHoloplayer.Util;
using RenraVo.SimpleUi.Util;
using Color = UnityEngine.Color;
using File = System.IO.File;
using Mathf = UnityEngine.Mathf;
using MonoBehaviour = UnityEngine.MonoBehaviour;
using Object = UnityEngine.Object;
using Sprite = UnityEngine.Sprite;
using Rect = UnityEngine.Rect;
using CaldaDor.DataModel;

namespace UcJobWalk.UI.FloorplanHud
{
    public class Show2DImageV2: UiScreen
    {
	    private Image2d image;
	    private UiInjectionLinkMap map;
	    private Action onClickImageDelete;
	    private Action onScreenClosed;
	    private Action<Image2d> onNoteChanged;
	    private bool hasWritePermission;
	    private Project project;

	    private float bottomBarPadding = 16f;

        /// <summary>
        /// Only stores the callbacks, permission and project; no UI exists until createUi runs, so
        /// map is null before then.
        /// </summary>
        public Show2DImageV2(Project proj, Image2d selectedImage, Action onClickImageDelete, Action onScreenClosed, Action<Image2d> onNoteChanged, bool isEditingImage2dAllowed)
		{
			this.image = selectedImage;
			
			this.onClickImageDelete = onClickImageDelete;
			this.onScreenClosed = onScreenClosed;
			this.onNoteChanged = onNoteChanged;
			this.hasWritePermission = isEditingImage2dAllowed;
			this.project = proj;
		}

	    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
	    {
		    // Every later lookup goes by name through map, so the prefab must contain each named
		    // element used below.
		    GameObject go = target.aEx_addChild(IO.loadPrefab("Show2DImageV2"));
		    map = go.createUiInjectionLinkMap();
		    
		    map.setupText("note_PhotoName", image.name);
		    map.setupText("date", image.capturedAt.toReadableDateTimeString("MMMM d, yyyy"));
		    map.setupText("time", image.capturedAt.toReadableDateTimeString("h:mm tt"));
		    // A null or empty description shows a dash instead of a blank; updateBottomPopUp
		    // repeats this rule.
		    map.setupText("notes", !image.description.isNullOrEmpty() ? image.description : "-");
		    
		    Image imageUi = getCurrentImage(map);

		    FileX imageFile = IElementManager.instance(project).getIElementFileX(image);
		    
			if (imageFile.isNotNullAndExists())
		    {
				// The sprite must be set first, because initImgRectTransform reads
				// sprite.rect.size to size the image.
				imageUi.aEx_setImageSprite(imageFile.path);
				
				setupIsVisibleOnScreenComponent();
				
				initImgRectTransform();
		    }
		    else
		    {
			    disableButtonsWhenImageNotExists();
				// Closing the dialog cancels the screen and then notifies the caller, the same
				// close-then-notify order the other exits use.
				DialogBoxOverlayV2.showError(Tex.t("Error"), Tex.t("Selected image can not be found. Check your internet connection."), Tex.t("Close"), () =>
				{
				    ui.cancelAndCloseScreen();
				    onScreenClosed();
			    });
		    }

			// The options popup edits the image; its callback forwards the edited copy to the
			// caller, replaces the held image and refreshes the labels. The button is active only
			// with write permission.
			map.setupButton("options-button", (obj) =>
			{
				AnalyticsHelper.TrackEventV2("2d-images", "click settings");
				MenuOverlayV2.show(new PopupImage2DOptions(project, image, imageFile, editedImage2d =>
				{
					onNoteChanged(editedImage2d);
					this.image = editedImage2d;
					updateBottomPopUp();
				}));
			}).gameObject.aEx_SetActive(hasWritePermission);

			map.setupButton("back-button", (obj) =>
			{
				// Back saves instead of cancelling before notifying the caller.
				ui.saveAndCloseScreen();
				onScreenClosed();
			});

		    map.setupButton("delete-button", delegate(GameObject o)
		    {
			    // Confirming closes the screen and reports closure before the delete callback
			    // runs; Cancel only records analytics.
			    DialogBoxOverlayV2.showWithTwoOptions(Tex.t("Delete Photo"), Tex.t("Are you sure that you want to delete this photo?"),
				    Tex.t("Delete"), () =>
				    {
					    AnalyticsHelper.TrackEventV2("2d-images", "delete image", AnalyticsEventsHelper.getEventProperties("hasDeletedImage", true));
					    
					    ui.cancelAndCloseScreen();
					    onScreenClosed();

					    onClickImageDelete();
				    },
				    Tex.t("Cancel"), () =>
				    {
					    AnalyticsHelper.TrackEventV2("2d-images", "delete image", AnalyticsEventsHelper.getEventProperties("hasDeletedImage", false));
					    
				    });
		    }).gameObject.aEx_SetActive(hasWritePermission);

		    // hide topbar on popup image click
		    getCurrentImage(map).GetComponent<DraggableV3>().onClick.AddListener(() =>
		    {
				// Each click flips the top bar between shown and hidden.
				map.getGameObject("TopbarHorizontallayout").aEx_SetActive(!map.getGameObject("TopbarHorizontallayout").aEx_isActiveInHierarchy());
		    });
	    }

	    /// <summary>
	    /// Only name and notes are rewritten; date and time stay as first set.
	    /// </summary>
	    private void updateBottomPopUp()
	    {
		    map.setupText("note_PhotoName", image.name);
		    map.setupText("notes", !image.description.isNullOrEmpty() ? image.description : "-");
	    }

	    private void setupIsVisibleOnScreenComponent()
	    {
		    IsVisibleOnScreenListener l1 = getCurrentImage(map).gameObject.aEx_GetOrAddComponent<IsVisibleOnScreenListener>();
		    l1.visiblePercentage = 0.15f;
		    l1.onVisibilityChecked = onImageNotVisible;
	    }

	    private static Image getCurrentImage(UiInjectionLinkMap map)
	    {
		    return map.getTargetComp<Image>("ImageContent");
	    }

	    /// <summary>
	    /// Hides delete, share and download; the options button keeps its permission-based state.
	    /// </summary>
	    private void disableButtonsWhenImageNotExists()
	    {
		    map.getTargetComp<GameObject>("delete-button").aEx_SetActive(false);
		    map.getTargetComp<GameObject>("Share2dImage").aEx_SetActive(false);
		    map.getTargetComp<GameObject>("Download").aEx_SetActive(false);
	    }
	    
	    private void onImageNotVisible(bool isVisibleOnScreen, bool changedStateFromShownToNotShown)
	    {
		    GameObject currImgObj = getCurrentImage(map).gameObject;
		    // OnEndDrag is called with no event data, then the position is reset to the one
		    // computed for the fit scale; the returned scale is discarded, so localScale stays as
		    // it is.
		    if (!isVisibleOnScreen)
		    {
			    currImgObj.GetComponent<DraggableV3>().OnEndDrag(null);
			    setPositionAndGetScale(currImgObj.GetComponent<RectTransform>());
		    }
	    }

		private void initImgRectTransform()
		{
			Vector2 imageSize = getCurrentImage(map).sprite.rect.size;
			RectTransform rt = getCurrentImage(map).gameObject.aEx_GetOrAddComponent<RectTransform>();
			
			rt.SetSize(imageSize);
			// A bottom-left pivot lets the negative half-size offset in setPositionAndGetScale
			// center the image on its parent's origin.
			rt.pivot = new Vector2();

			float scale = setPositionAndGetScale(rt);
			
			rt.localScale = new Vector3(scale, scale);
			// The fit scale becomes minZoom for the zoom component.
			getCurrentImage(map).gameObject.GetComponent<ZoomableViaScale>().minZoom = rt.localScale.x;
		}
		
		/// <summary>
		/// The image's shorter screen direction fills the canvas's shorter side. On a 1080x1920
		/// portrait canvas, a 4000x3000 image uses width 4000, giving scale 0.27 and position
		/// (-540, -405). On a 1920x1080 landscape canvas it uses height 3000, giving scale 0.36.
		/// </summary>
		private float setPositionAndGetScale(RectTransform rectTransform)
		{
			Vector2 desSize = rectTransform.GetSize();
			RectTransform canvasRT = rectTransform.gameObject.aEx_getComponentInParents<Canvas>().GetComponent<RectTransform>();
			Vector2 imgToScreenSize = canvasRT.GetSize();
			bool isPortraitMode = imgToScreenSize.y > imgToScreenSize.x;
			float screenSideLength = Math.Min(imgToScreenSize.x, imgToScreenSize.y);

			float relevantSideLength = isPortraitMode ? desSize.x : desSize.y;
			float scale = screenSideLength / relevantSideLength;
			rectTransform.localPosition = new Vector3(-desSize.x * scale / 2, -desSize.y * scale / 2);
			return scale;
		}
    }
}
