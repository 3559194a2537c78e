/*
 * Builds and keeps current the bottom bar for one waypoint slide: its caption, action buttons and
 * a grid of 2D image thumbnails. initializeBottomBarUI must run first, because it sets the
 * project, the link map, the waypoint and the list of node-linked images that every other method
 * reads. Two pieces of state describe the grid: thumbnailImage2dListGO pairs each thumbnail button
 * with its Image2d, and allNodeImage2dElements holds the images tied to nodes. A capture flows
 * from the photo button through captureOrSelect2DImageAndSave and saveImageAndUpdateGrid into
 * addDeleteImage2DToGrid. When the bar comes back into view, a lifecycle listener reconciles the
 * grid with the nodes in the slide container. The scroll position is stored before another screen
 * opens and restored when it closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.zenterio.model;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UcCamera.TakePhoto;
using UcGoogleAnalytics;
using ZentaFen;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UcJobWalk.UI.FloorplanHud;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace UcJobWalk.UI {
	public class BottomBarV2Presenter {

		/// <summary>
		/// Character limit applied to the notes input field of the edit dialog.
		/// </summary>
		private const int MAX_NOTES_LIMIT = 150;

		/// <summary>
		/// Everything the presenter needs from its host comes through this interface: permission
		/// and feature flags, the sphere name, slide creation, and actions on the selected
		/// waypoint.
		/// </summary>
		public interface ContextBottomBar {
			bool is360PreviewDisabled();
			void openSlideInPhotoSphereUI(SimpleUiScreen ui);
			void showWaypointOptions();
			string getSphereName();
			Slide createNewSlideObj();
			void updateSelectedWaypointSpriteIfNeeded();
			bool projectHasWritePermission();
			bool isImage2dFeatureEnabled();
			bool isImage2dEditingAllowed();
			bool removeSelectedSlideFromHoloAndDeselectIfAllowed();
		}

		/// <summary>
		/// When true, the photo button stays hidden even if image editing is allowed.
		/// </summary>
		private bool dogwalkMode;

		internal ContextBottomBar context;

		private Project project;

		private UiInjectionLinkMap map;

		/// <summary>
		/// Stays true while initializeBottomBarUI runs, so the lifecycle listener does not start a
		/// grid reconciliation while the first load is still awaiting.
		/// </summary>
		private bool inInitialization;

		/// <summary>
		/// May start out null. A capture then creates the slide through context.createNewSlideObj.
		/// </summary>
		private Slide waypointParent;

		/// <summary>
		/// Anchored position of "Layout", written by rememberCurrentScrollPos and read back by
		/// setBottomBarToPreviousPosition.
		/// </summary>
		private Vector2 currentBottomBarPosition;


		/// <summary>
		/// Images linked to nodes. The loader supplies the list; newly found and newly captured
		/// images are appended, and deleted ones are removed.
		/// </summary>
		private List<Image2d> allNodeImage2dElements;
		/// <summary>
		/// Invoked with the waypoint slide after a captured image has been saved.
		/// </summary>
		internal Action<Slide> onImageCaptured;
		public const string ANALYTIC_EVENT_NAME = "2d-images";

		// represents the interactable uielements that created only one time on initialization; they dont have to be updated after closing and opening bottombar again
		private BidirectionalDictionary<GameObject, Image2d> thumbnailImage2dListGO = new BidirectionalDictionary<GameObject, Image2d>();

		/// <summary>
		/// Only stores its arguments. No UI is touched until initializeBottomBarUI is called.
		/// </summary>
		public BottomBarV2Presenter(ContextBottomBar context,bool dogWalkMode=false) {
			this.dogwalkMode = dogWalkMode;
			this.context = context;
		}

		public async Task initializeBottomBarUI(Project proj, Slide waypointParent, GameObject requester, SimpleUiScreen ui) {
			this.project = proj;
			// Every name-based lookup such as "Grid" or "Layout" goes through this map, so it must
			// be built before any other call.
			this.map = requester.createUiInjectionLinkMap();

			this.inInitialization = true;

			this.waypointParent = waypointParent;
			GameObject bottomBar = map.getTargetComp<GameObject>("BottomBar");

			bottomBar.aEx_GetOrAddComponent<LifecycleListener>().setup(() => {
				if (waypointParent != null && !inInitialization) {
					// have to use await method to update asynhrun when going back, e.g. with screenshot from a transparent S360 overlay
					updateAll2DImageNodesInGridAndActivateButtons(waypointParent, ui).LogTaskErrors();
				}
			});

			if (bottomBar != null) {
				setupButtons(ui);
				setSphereCaption(waypointParent);
				clearGrid();
				// first get all image2d which are not linked to nodes
				var image2dLists = await Thumbnail2DImageLoaderHelper.getAllImage2DElementsForSlide(project, this.waypointParent);
				var entitylessImage2DList = image2dLists.Key;
				this.allNodeImage2dElements = image2dLists.Value;

				// Sorts newest modifiedAt first and appends in that order, so the newest image is
				// the first thumbnail. The null-conditional keeps a null list null, and
				// isNullOrEmpty then skips the loop.
				var entitylessImage2DListSorted = entitylessImage2DList?.OrderByDescending(x => x.modifiedAt).ToList();
				if (entitylessImage2DListSorted.isNullOrEmpty() == false) {
					foreach (Image2d entitylessImage2D in entitylessImage2DListSorted) {
						addAndSetupGridElement(entitylessImage2D, ui);
					}
				}

				// Runs on a later frame. Removing the old listeners first keeps a repeated
				// initialization from stacking handlers. eventAlreadyTriggered is local, so the
				// scroll event is tracked at most once per initialization.
				bottomBar.execOnNextFrame(() => {
					// track event when scrollbar is moved and there are enough images to require scroll
					var eventAlreadyTriggered = false;
					map.getTargetComp<Scrollbar>("BottomBarScrollbar").onValueChanged.RemoveAllListeners();
					map.getTargetComp<Scrollbar>("BottomBarScrollbar").onValueChanged.AddListener((float a) => {
						if (eventAlreadyTriggered == false) {
							AnalyticsHelper.TrackEventV2(ANALYTIC_EVENT_NAME, "open existing images");
							eventAlreadyTriggered = true;
						}
					});
				}, 1, 1, 0);
				this.inInitialization = false;
			} else {
				Log.e("No BottomBar prefab available!");
			}
		}
		/// <summary>
		/// Reconciles the grid first, then sets the visibility of the 360, options and help buttons
		/// from the waypoint and the write permission.
		/// </summary>
		private async Task updateAll2DImageNodesInGridAndActivateButtons(Slide waypointParent,SimpleUiScreen ui) {
			// need to update grid everytime bottombar is updated
			await updateAll2DImageNodesInGrid(ui);
			map.getTargetComp<Button>("Open360Button").gameObject.aEx_SetActive(waypointParent.hasOneOrMorePhotos() || waypointParent.isArWithoutMarkerSlideWithTT());
			map.getTargetComp<Button>("OptionsButton").gameObject.aEx_SetActive(context.projectHasWritePermission());
			map.getTargetComp<Button>("HelpButton").gameObject.aEx_SetActive(waypointParent.isLocationMarkerSlide());
		}

		/// <summary>
		/// Walks the slide container and collects each node that shows an image. A node whose
		/// modelGUID matches no known Image2d uuid counts as new. Example: known images A and B,
		/// nodes A and C; C gets an Image2d and a thumbnail, and B loses its thumbnail because no
		/// node refers to it.
		/// </summary>
		private async Task updateAll2DImageNodesInGrid(SimpleUiScreen ui) {
			// also update grid
			// get all nodes linked to image2d
			List<Node> saved2DImageNodesInSC = new List<Node>();
			List<Node> newNodes = new List<Node>();
			VisitorSlideContainerWalker.visit(this.waypointParent, (elem) => {
				if (elem is Node node && node.isShowImageElement()) {
					saved2DImageNodesInSC.Add(node);
					var image2D = this.allNodeImage2dElements.Find((Image2d x) => x.uuid == node.modelGUID);
					if (image2D == null) { // found new not yet saved image
						newNodes.Add(node);
						// Both branches return true, so the walk continues into the elements
						// linked to this node.
						return true; // also parse all elements linked to this node
					}
				}
				return true;
			});

			// New images are created one at a time. Each is inserted at the start of the grid,
			// then recorded in the list.
			foreach (Node newNode in newNodes) {
				Image2d newImage2D = await Thumbnail2DImageLoaderHelper.createImage2dFromNode(newNode);
				addDeleteImage2DToGrid(newImage2D, ui, addToGrid: true);
				this.allNodeImage2dElements.Add(newImage2D);
			}
			// Iterates over a copy because both branches below remove items from the list.
			foreach (Image2d image2D in this.allNodeImage2dElements.ToList()) {
				Node linkedNode = saved2DImageNodesInSC.Find((node)=> {
					return node.modelGUID == image2D.uuid;
				});
				if (linkedNode == null) {
					// delete image with no corresponding node since its not saved in slide container(recursive)
					if (this.thumbnailImage2dListGO.Reverse[image2D] != null) {
						addDeleteImage2DToGrid(image2D, ui, addToGrid: false);
					} else {
						this.allNodeImage2dElements.Remove(image2D);
					}
				}
			}
		}
		public void setBottomBarToPreviousPosition() {
			this.map.getTargetComp<GameObject>("Layout").GetComponent<RectTransform>().anchoredPosition = this.currentBottomBarPosition;
		}

		/// <summary>
		/// Wires the four buttons and sets their initial visibility. The 360 and options handlers
		/// store the scroll position before leaving, so setBottomBarToPreviousPosition can restore
		/// it.
		/// </summary>
		private void setupButtons(SimpleUiScreen ui) {
			this.map.setupButton("Open360Button", (a)=> {
				rememberCurrentScrollPos();
				context.openSlideInPhotoSphereUI(ui);
			}).gameObject.aEx_SetActive(waypointParent.is360Slide() || waypointParent.isArWithoutMarkerSlideWithTT());

			// camera capture function
			this.map.setupButton("PhotoButton", (GameObject a) => {
				AnalyticsHelper.TrackEventV2(ANALYTIC_EVENT_NAME, "add image");
				// Sends whether the waypoint is still null, which is the case where this capture
				// will create a new location.
				AnalyticsHelper.TrackEventV2("sheet", "capture location", AnalyticsEventsHelper.getEventProperties_CaptureLocation(waypointParent == null, "2DPhoto"), false);
				// Fire-and-forget: task errors are logged and never reach the button handler.
				captureOrSelect2DImageAndSave(ui).LogTaskErrors();
			}).gameObject.aEx_SetActive(dogwalkMode == false && this.context.isImage2dEditingAllowed()); // also want the captured image to be hidden during dogwalk
			this.map.setupButton("OptionsButton", (a) => {
				rememberCurrentScrollPos();
				context.showWaypointOptions();
			}).gameObject.aEx_SetActive(waypointParent != null && context.projectHasWritePermission());

			this.map.setupButton("HelpButton", (a)=> {
				ui.show(new HowToLocationMarker());
			}).gameObject.aEx_SetActive(waypointParent.isLocationMarkerSlide());
		}

		/// <summary>
		/// Captures a photo into a new file. On success it optionally copies the file to the
		/// gallery, makes sure a waypoint and the image list exist, and saves the image. On failure
		/// it shows an error dialog.
		/// </summary>
		private async Task captureOrSelect2DImageAndSave(SimpleUiScreen ui){
			rememberCurrentScrollPos();

			// new camera implementation
			FileX destFile = IElementManager.instance(project).getImage2DFolder().getChild(DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg", false);
			FileX takenImage = await TakePhoto.startCapturePhotoProcessV2(ui, destFile, false, 8192, 8192); // cannot save image from gallery
			if (takenImage.isNotNullAndExists()) {
				// The gallery copy is optional, and its result callback does nothing.
				if (JobWalkSettings.getSave2dEnabled()) {
					SaveImageToGallery.saveImageToGallery(takenImage, success => {
					});
				}
				// A capture made without a selected waypoint creates the slide here, before the
				// save that needs it.
				if (this.waypointParent == null) {
					this.waypointParent = this.context.createNewSlideObj();
				}
				if (this.allNodeImage2dElements == null) {
					this.allNodeImage2dElements = new List<Image2d>();
				}
				// The new image gets a timestamp name and an empty note.
				var imageName = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				var imageNote = "";

				await saveImageAndUpdateGrid(ui, takenImage, imageName, imageNote);
			}
			// if image was not correctly captured
			else {
				// no need to save request since file was deleted
				DialogBoxOverlayV2.showError(Tex.t("Error"), Tex.t("Image not correctly captured. Please capture again."), Tex.t("Close"), () => { });
			}
		}

		/// <summary>
		/// Saves through the element manager and inserts the thumbnail at the start of the grid.
		/// Only SaveImage2DToLocalDatabaseException is caught; it triggers deletion of the
		/// half-saved image and removal of the slide if that is allowed. Other exceptions propagate
		/// to the caller's task.
		/// </summary>
		private async Task saveImageAndUpdateGrid(SimpleUiScreen ui, FileX takenImage, string newImageName, string newImageNote) {
			try {
				var newImage2d = await IElementManager.instance(project).saveImage(takenImage, newImageName, newImageNote, waypointParent);
				// add new image2d to grid
				addDeleteImage2DToGrid(newImage2d, ui, true);
				onImageCaptured.InvokeIfNotNull(waypointParent);
			} catch (IElementManager.SaveImage2DToLocalDatabaseException e) {
				//in the very low chance that a database model cannot be saved ask the user to try again, delete the image from disk
				DialogBoxOverlayV2.showError(Tex.t("Error"), Tex.t("New captured image not correctly saved! Please capture again."), Tex.t("Close"), () => { });

				IElementManager.instance(project)
					.deleteIElement(e.image2DToSave, waypointParent, this.allNodeImage2dElements.ConvertAll<IElement>(x=> x), (a) => { });

				Log.e(e);

				// if you have just added the slide, remove it (you will only reach this exception once the slide was created)
				waypointParent.removeSlideFromHoloIfAllowed();
			}
		}

		/// <summary>
		/// Stores the anchored position of "Layout" so it can be restored after another screen
		/// closes.
		/// </summary>
		private void rememberCurrentScrollPos() {
			this.currentBottomBarPosition = this.map.getTargetComp<GameObject>("Layout").GetComponent<RectTransform>().anchoredPosition;
		}

		/// <summary>
		/// Shows an edit dialog pre-filled with a timestamp title. Confirm rejects an empty title
		/// with a toast; otherwise it records whether the title was renamed and whether a note
		/// exists, then passes title and note to onClickConfirm. Cancel only tracks an event.
		/// </summary>
		private void showEditModalForNewCapturedImage(Action<string,string> onClickConfirm) {
			
			SimpleUiScreen.getOrAddScreen("Edit2DImageDialog").show("Edit2DImageDialog", (ui, f, target) => {

				var map = CoreUnityExtensions.aEx_addChild(target, IO.loadPrefab("Edit2DImageDialog")).createUiInjectionLinkMap();
				InputField info = map.getTargetComp<InputField>("2DImageNotes");
				InputField title = map.getTargetComp<InputField>("2DImageName");
				var defaultTitle = DateTime.Now.ToString("yyyy -MM-dd-HH-mm-ss");
				title.text = defaultTitle;
				info.characterLimit = MAX_NOTES_LIMIT;
				
				var analyticsEventProperties = new Dictionary<string, object>();
				
				map.setupButton("ConfirmButton", (a) => {
					if (title.text.isNullOrEmpty()) {
						Toast.show(Tex.t("Please enter a name of the image"));
						return;
					}
					
					analyticsEventProperties.Add("hasRename", title.text != defaultTitle);
					analyticsEventProperties.Add("hasNote", !info.text.isNullOrEmpty());
					AnalyticsHelper.TrackEventV2(ANALYTIC_EVENT_NAME, "save image",analyticsEventProperties);
					onClickConfirm(title.text, info.text);
					ui.saveAndCloseScreen();
				});
				map.setupButton("CancelButton", (a) => {
					AnalyticsHelper.TrackEventV2(ANALYTIC_EVENT_NAME, "cancel image creation");
				});
			}, false);
		}

		/// <summary>
		/// After adding or deleting, shows the grid and its caption only while at least one
		/// thumbnail button remains, so deleting the last image hides both.
		/// </summary>
		private void addDeleteImage2DToGrid(Image2d image2d, SimpleUiScreen ui, bool addToGrid) {
			if (addToGrid) {
				addAndSetupGridElement(image2d, ui, true);
			}
			if (!addToGrid) {
				deleteGridElement(image2d);
			}
			toggleGrid(!this.thumbnailImage2dListGO.isNullOrEmpty());
		}

		private void deleteGridElement(Image2d image2d) {
			// An image with no button fails here (Reverse gives null), so callers may pass only
			// images that are already in the grid.
			var gameObject = this.thumbnailImage2dListGO.Reverse[image2d];
			gameObject.aEx_destroy();
			// Drops the pair from both directions of the map and the image from the node list,
			// keeping the three structures in step.
			this.thumbnailImage2dListGO.RemoveForwardElement(new KeyValuePair<GameObject, Image2d>(gameObject, image2d));
			this.allNodeImage2dElements.Remove(image2d);
		}

		/// <summary>
		/// Creates one thumbnail button, pairs it with its image, and wires its click to open the
		/// viewer.
		/// </summary>
		private void addAndSetupGridElement(Image2d image, SimpleUiScreen ui, bool insertAtStartOfGrid = false) {
			// Each call re-applies the feature flag to the grid's visibility, even for the first
			// element.
			this.toggleGrid(this.context.isImage2dFeatureEnabled());
			var perImageButton = this.map.getTargetComp<GameObject>("Grid").aEx_addChild(IO.loadPrefab("BottomBarV2_ImageButton"), insertAtStartOfGrid: insertAtStartOfGrid);
			UiInjectionLinkMap perImageButtonInjection = perImageButton.createUiInjectionLinkMap();
			// The top-right icon marks an image that has a description.
			if (image.description.isNullOrEmpty() == false) {
				perImageButtonInjection.getTargetComp<GameObject>("topRightIcon").aEx_SetActive(true);
			}
			
			var imgFile = Thumbnail2DImageLoaderHelper.getImagePathForImage2D(project, image);

			// Loads the thumbnail when the image is not node-linked or its file exists. Otherwise
			// the button keeps the prefab's look until refreshThumbnailsOfGrid loads it.
			if (allNodeImage2dElements.Contains(image) == false || imgFile.isNotNullAndExists()) { 
				var imgTarget = perImageButton.GetComponentInChildren<Image>();
				//update images
				Thumbnail2DImageLoaderHelper.loadAndinsertThumbnailIntoUIImage(imgFile, imgTarget);
				perImageButton.aEx_setColor(Color.white);
			}

			this.thumbnailImage2dListGO.Add(perImageButton, image);

			// Passed to the viewer as its delete action. On success it removes the thumbnail, then
			// lets the context delete the waypoint slide if allowed; if the slide stays, the
			// context may update the waypoint sprite.
			Action deleteCurrentImage2d = () => {
				IElementManager.instance(project)
					.deleteIElement(image,waypointParent,this.allNodeImage2dElements.ConvertAll<IElement>(x=> x), (success) => {
						if (success) {
							this.addDeleteImage2DToGrid(image, ui, false);

							// find linked slide and focus and delete if its only remaining image
							bool deletedWaypointSlide = context.removeSelectedSlideFromHoloAndDeselectIfAllowed();
							if (!deletedWaypointSlide) {
								context.updateSelectedWaypointSpriteIfNeeded();
							}
						} else {
							DialogBoxOverlayV2.showError(Tex.t("Error"), Tex.t("The image could not be deleted"), Tex.t("Close"), () => {
							});
						}
					});
			};
			// Opens the viewer at once when the full image is on disk. Otherwise it downloads the
			// image first and shows an error if the download fails.
			perImageButton.GetComponent<Button>().onClick.AddListener(() => {
				AnalyticsHelper.TrackEventV2(ANALYTIC_EVENT_NAME, "view image");
				this.rememberCurrentScrollPos();

				if(Thumbnail2DImageLoaderHelper.getImagePathForImage2D(project, image).isNotNullAndExists()) {
					refreshThumbnailsOfGrid(image); // also update all thumbnails, e.g. once photo has been retaken
					ui.show(new Show2DImageV2(this.project, image, deleteCurrentImage2d, () => {
						this.setBottomBarToPreviousPosition();
					},(imageWithChangedDescription)=>updateRightTopIconOfImageInGrid(imageWithChangedDescription,perImageButtonInjection),context.isImage2dEditingAllowed()), false);
					return;
				}

				IElementManager.instance(project)
					.downloadFullImage( image,
						(success) => {
							if (success) {
								refreshThumbnailsOfGrid(image); // also update all thumbnails, e.g. once photo has been retaken
								ui.show(new Show2DImageV2(this.project, image, deleteCurrentImage2d, () => {
									this.setBottomBarToPreviousPosition();
								},(imageWithChangedDescription)=>updateRightTopIconOfImageInGrid(imageWithChangedDescription,perImageButtonInjection), context.isImage2dEditingAllowed()), false);
							}
							if (!success) {
								DialogBoxOverlayV2.showError(Tex.t("Error"),
									Tex.t("Full image could not be downloaded. Please check your internet connection and try again."),
									Tex.t("Close"), () => {
									});
							}
						});
			});
		}

		private void setSphereCaption(Slide selectedWaypointSlide) {
			// The caption text comes from context.getSphereName().
			this.map.getTargetComp<Text>("SphereCaption").text = context.getSphereName();
		}

		/// <summary>
		/// The grid and its caption always change visibility together.
		/// </summary>
		private void toggleGrid(bool activate) {
			var ImageGrid = map.getTargetComp<GameObject>("Grid");
			var ImageGridCaption = map.getTargetComp<GameObject>("CaptionForGrid");
			ImageGrid.aEx_SetActive(activate);
			ImageGridCaption.aEx_SetActive(activate);
		}

		private void updateRightTopIconOfImageInGrid(Image2d imageWithChangedDescription, UiInjectionLinkMap perImageButtonInjection) {
			var gameObject = this.thumbnailImage2dListGO.Reverse[imageWithChangedDescription];
			var isTopRightIconActive = !imageWithChangedDescription.description.isNullOrEmpty();
			// The icon is active exactly when the description is non-empty. It is set through the
			// injection map captured for this button.
			perImageButtonInjection.getTargetComp<GameObject>("topRightIcon").aEx_SetActive(isTopRightIconActive);
		}

		/// <summary>
		/// Reloads the thumbnail from the full image path when the thumbnail file is missing or the
		/// button has no sprite, then sets the colour to white.
		/// </summary>
		private void refreshThumbnailsOfGrid(Image2d image) {
			var imgFileThumbnail = Thumbnail2DImageLoaderHelper.getImagePathForImage2D(project, image, true);
			var imgTarget = this.thumbnailImage2dListGO.Reverse[image].GetComponentInChildren<Image>();
			// in case thumbnail was not downloaded for first time or deleted in the meantime
			if (!imgFileThumbnail.isNotNullAndExists() || imgTarget.sprite == null) {
				Thumbnail2DImageLoaderHelper.loadAndinsertThumbnailIntoUIImage(Thumbnail2DImageLoaderHelper.getImagePathForImage2D(project, image), imgTarget);
				imgTarget.color = Color.white; // it was grey, so that gut replaced image was not shown
			}
		}

		/// <summary>
		/// Scales the image by the larger of the two parent-to-image ratios, so it covers its
		/// parent. Example: sprite 200x100 in a 100x100 parent gives scaleY 1 and scaleX 0.5, so
		/// the scale is 1 and the width overflows to 200.
		/// </summary>
		private void resizeThumbnailToGrid(Image imageToResize) {  // may need adjustments for performance; imageToCalculate not null
			// Forces a layout pass so the sizes read below reflect the current layout.
			Canvas.ForceUpdateCanvases();

			Vector2 imageOriginalSize = imageToResize.sprite.rect.size;
			RectTransform thumbnailRectTransform = imageToResize.gameObject.aEx_GetOrAddComponent<RectTransform>();

			thumbnailRectTransform.SetSize(imageOriginalSize);// must pass it with changeSize.
			Vector2 thumbnailResizedSize = thumbnailRectTransform.GetSize();

			RectTransform gridRectTransform = thumbnailRectTransform.gameObject.aEx_GetParent().GetComponent<RectTransform>();
		
			float scaleY = gridRectTransform.GetSize().y / thumbnailResizedSize.y;
			float scaleX = gridRectTransform.GetSize().x / thumbnailResizedSize.x;

			float largerScaleFactor = Math.Max(scaleY, scaleX);
			thumbnailRectTransform.transform.localScale = new Vector3().setTo(largerScaleFactor);
		}

		/// <summary>
		/// Destroys every thumbnail button and hides the grid and caption, so a repeated
		/// initialization starts from an empty strip.
		/// </summary>
		private void clearGrid() {
			var ImageGrid = map.getTargetComp<GameObject>("Grid");
			ImageGrid.aEx_destroyAllChildren();
			ImageGrid.aEx_SetActive(false);
			map.getTargetComp<GameObject>("CaptionForGrid").aEx_SetActive(false);
		}
	}
}
