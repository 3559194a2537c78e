using System;
using System.IO;
using System.Linq;
using UcHoloplayer.DataModel;
using ZentaFen;
using UcInput;
using UcJobWalk.UI;
using UcModelLoader;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using RenraVo.SimpleUi.UI;
using IO = RenraVo.SimpleUi.Util.IO;
using Object = UnityEngine.Object;
using CaldaDor.DataModel;

namespace UcJobWalk
{
    /// <summary>
    /// Preview screen for a picked floor plan sheet; confirming either starts a new project or adds
    /// the sheet to the given one.
    /// </summary>
    [Obsolete("Shows the sheet in 3D space instead of in a 2D UI, use v3 instead once it exists")]
	public class SheetPreviewUIV2 : UiScreen
	{
		private const string sheetPreviewPrefabName = "SheetPreviewUIV2";
		private UiInjectionLinkMap uiLinks;

		/// <summary>
		/// Copies the picked file into the temp file cache as a preview file and keeps the project
		/// the sheet will be added to. Falls back to the picked file if the copy doesn't exist.
		/// </summary>
		/// <param name="project">The project the sheet will be added to, or null to create a new one</param>
		/// <param name="pickedFile">The File to be previewed to the user</param>
		public SheetPreviewUIV2(Project project, FileX pickedFile)
		{
			// The preview is a copy, so rotating rewrites only the copy and leaves the picked file
			// unchanged.
			this.fileToShow = new FileX(LoadProjectExtension.getTempFileCacheFolder(), pickedFile.GetFileNameWithoutExtension() + "_preview", true);
			pickedFile.copyTo(this.fileToShow, true);
			// If the copy failed, later rotations write straight into the picked file.
			if (!fileToShow.isNotNullAndExists())
			{
				Log.e("preview file doesn't exist!");
				this.fileToShow = pickedFile;
			}
			this.pickedFloorplanName = pickedFile.GetFileNameWithoutExtension();
			this.project = project;
		}

		private string pickedFloorplanName; // name user has chosen
		private Project project;

		private Texture2D floorplanToShowTexture;
		private FileX fileToShow;
		private GameObject camGo;

		/// <summary>
		/// Creates the UI for the user to use when using the screen, allowing the user to confirm to move on with their
		/// currently selected floorplan from the ChooseFloorplanUI, or to cancel and go back.
		/// </summary>
		/// <param name="ui">A reference to the UI screen object that's currently being used</param>
		/// <param name="f">A reference to the UI Factory that creates UI components for the current screen</param>
		/// <param name="target">The target in which all of this function's UI components are to be added to</param>
		public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
		{
			var uiPrefab = IO.loadPrefab(sheetPreviewPrefabName);
			uiLinks = target.aEx_addChild(uiPrefab).createUiInjectionLinkMap();

			uiLinks.setupButton("button-back", delegate
			{
				ui.cancelAndCloseScreen();
			});

			// The preview object hangs under a shared singleton so it can be found and destroyed
			// when the screen closes.
			GameObject floorplanImgPreview = getFloorPlanPreviewSingleton().aEx_addChild(new GameObject("FloorplanImagePreview"));

			InputField inputField = uiLinks.setupInputField("input-caption", fileToShow.getFileName(), null, delegate(string text)
			{
				// An empty caption is ignored and the last non-empty name is kept.
				if (!text.isNullOrEmpty())
				{
					this.pickedFloorplanName = text;
				}
				
			});
			uiLinks.setupButton("button-edit", delegate
			{
				inputField.Select();
				inputField.ActivateInputField();
			});

			// Hidden until the texture has loaded; loadFloorplanPreviewV2 shows it on the next
			// update.
			uiLinks.setupButton("button-rotate", delegate
			{
				ProgressScreen.showProgress("rotateFloorplanPreview", 20);
				RotateAndSaveTextureToImg();
				ProgressScreen.showProgress("rotateFloorplanPreview", 100);
				// The sprite is reloaded from disk because the rotation was written to fileToShow
				// rather than applied to the renderer.
				changeSpriteImageOf(floorplanImgPreview, this.fileToShow);
			}).gameObject.SetActive(false);

			ProgressScreen.showProgress("previewFloorplan", 0);
			loadFloorplanPreviewV2(ui, fileToShow, f, target, floorplanImgPreview, project, TourManager.getSlideContainer(project));

			// On close, the preview objects, the camera and the texture are destroyed so they
			// don't outlive the screen.
			target.aEx_GetOrAddComponent<LifecycleListener>().setup(null, delegate
			{
				getFloorPlanPreviewSingleton().aEx_destroy();
				camGo.aEx_destroy();
				if (floorplanToShowTexture != null)
				{
					floorplanToShowTexture.destroy();
				}
			});
		}

		private void loadFloorplanPreviewV2(SimpleUiScreen uiP, FileX pickedFile, SimpleUiFactory f, GameObject target, GameObject floorplanImgPreview, Project project, SlideContainer slideContainer)
		{
			ProgressScreen.showProgress("previewFloorplan", 50);

			addCancelConfirmButtons(uiP, project, slideContainer);

			// in order to get the size of the floorplan png we create the normal sprite helper
			var sprite = IO.loadAsset<Sprite>(pickedFile);

			// then add this sprite to the floorplanImg which is the new Floorplan in the 3D scene
			var spriteRenderer = floorplanImgPreview.AddComponent<SpriteRenderer>();

			// create the floorplan preview and get its size
			spriteRenderer.sprite = sprite;
		    // Read right after the sprite is assigned; prepareCamPosition uses it to scale the
		    // plan.
		    Vector3 previewSize = spriteRenderer.bounds.size;

			floorplanImgPreview.AddComponent<OnDestroyListener>().onDestroy = delegate
			{
				floorplanImgPreview.aEx_DestroySpriteTexture();
			};

			// A separate texture load used only for rotating; the sprite keeps its own texture.
			floorplanToShowTexture = IO.loadAsset<Texture2D>(pickedFile);

			//initialise Camera
			camGo = new GameObject("PreviewCamera");

			//prepare floorplan and camera size & position
			prepareCamPosition(floorplanImgPreview, camGo, previewSize);
			
			ProgressScreen.showProgress("previewFloorplan", 100);

			var textWait = uiLinks.getTargetComp<Text>("text-wait");
			textWait.enabled = false;

			target.execOnNextUpdate(delegate
			{
				var buttonRotate = uiLinks.getTargetComp<Button>("button-rotate");
				buttonRotate.gameObject.SetActive(true);
			});
		}

		/// <summary>
		/// Each call rotates the current texture again and overwrites fileToShow, so turns add up
		/// across taps.
		/// </summary>
		private void RotateAndSaveTextureToImg()
		{
			//Rotate texture
			floorplanToShowTexture = JpgHelper.RotateTexture(floorplanToShowTexture);
			//update saving progress
			ProgressScreen.showProgress("rotateFloorplanPreview", 40);

			//Save our texture as jpg 
			var bytes = floorplanToShowTexture.EncodeToJPG();

			//update saving progress
			ProgressScreen.showProgress("rotateFloorplanPreview", 60);


			//write to disk
			File.WriteAllBytes(fileToShow.path, bytes);

			//update saving progress
			ProgressScreen.showProgress("rotateFloorplanPreview", 80);
		}

		private static void prepareCamPosition(GameObject floorplanImgPreview, GameObject camGo, Vector3 previewSize)
		{
			//rescale the floorplan
			var floorplanScale = 1 / Math.Max(previewSize.x, previewSize.y);

		    floorplanImgPreview.transform.localScale = new Vector3(
			    floorplanScale,
			    floorplanScale,
			    floorplanScale);

			//initialise Camera
			camGo.AddComponent<Camera>();
			setupCamera(camGo);

			//rotate floorplan to the same angle the camera is
			floorplanImgPreview.transform.rotation = camGo.transform.rotation;
		}

		private static void setupCamera(GameObject camGo)
		{
			camGo.aEx_GetOrAddComponent<ZoomableV3>().aEx_setEnabled(true);

			// The camera sits one unit above the origin looking straight down.
			camGo.transform.rotation = Quaternion.Euler(90, 0, 0);
			camGo.transform.position = new Vector3(0, 1, 0);            
		}

	    private static SpriteRenderer addSpriteImageTo(GameObject targetGo, FileX imageFile)
		{
			var sprite = IO.loadAsset<Sprite>(imageFile);
			var spriteRenderer = targetGo.AddComponent<SpriteRenderer>();
			spriteRenderer.sprite = sprite;

			targetGo.AddComponent<OnDestroyListener>().onDestroy = delegate
			{
				targetGo.aEx_DestroySpriteTexture();
			};
			return spriteRenderer;
		}

		private static void changeSpriteImageOf(GameObject targetGo, FileX file)
		{
			// The old sprite texture is destroyed before the new one loads so it isn't leaked.
			targetGo.aEx_DestroySpriteTexture();
			var sprite = IO.loadAsset<Sprite>(file);
			var spriteRenderer = targetGo.GetComponent<SpriteRenderer>();
			spriteRenderer.sprite = sprite;
		}

		/// <summary>
		/// Readies the screen for the user to confirm/cancel out of preview, setting up
		/// the relevant changes to be made on those occasions. Sets up confirm to add the
		/// currently selected floorplan with all its slides to the project, followed by
		/// the saving of the project as a whole.
		/// </summary>
		/// <param name="uiP">The current UI screen, in this case its ChooseFloorplanUI</param>
		private void addCancelConfirmButtons(SimpleUiScreen uiP, Project project, SlideContainer slideContainer)
		{
			uiLinks.setupButton("button-cancel", delegate
			{
				uiP.cancelAndCloseScreen();
			});
			
			uiLinks.setupButton("button-confirm", delegate
			{
				// A project without a slide container counts as new here too; newProject sets the
				// captured project through out, so showNextScreenAction gets it.
				if (project == null || TourManager.getSlideContainer(project) == null)
				{
					TourManager.newProject(fileToShow, out project, pickedFloorplanName);
				}
				else
				{
					TourManager.addAdditionalSheet(fileToShow, project, pickedFloorplanName);
				}

				showNextScreenAction(uiP, project);
			});
		}

		/// <summary>
		/// Returns to the floor plan HUD. If the current screen isn't ChooseFloorplanUIV2, history
		/// is cleared back to it first, so the close below shows what lay under the chooser.
		/// </summary>
		public static void showNextScreenAction(SimpleUiScreen ui, Project project)
		{
			var chooseFloorplanScreen = ui.getCurrentScreenAs<ChooseFloorplanUIV2>();
			if (chooseFloorplanScreen == null)
			{
				ui.clearHistoryUntilScreenFound(false, x => x is ChooseFloorplanUIV2);
			}

			ui.cancelAndCloseScreen();
			var walkHud = ui.getCurrentScreenAs<JwaFloorplanHudV3>();

			// A HUD is only opened when none is already showing, on the last floor plan slide,
			// which is expected to be the sheet just added.
			if (walkHud == null)
			{
				// A new project's sheet opens here without the project screen, which sets up its
				// 2D-image store.
				if (IElementManager.instance(project) == null)
					IElementManager.initIElementManager(project);
				FloorplanManagerV2.instance().setMode(FloorplanManagerV2.Mode.timetravel);
				ui.show(new JwaFloorplanHudV3(project, TourManager.getSlideContainer(project), TourManager.getSlideContainer(project).getFloorplanSlides().Last()));
			}
		}

		private static GameObject getFloorPlanPreviewSingleton()
		{
			return Singleton.aEx_GetOrAddGOSingleton("FloorplanImgPreview");
		}
    }
}
