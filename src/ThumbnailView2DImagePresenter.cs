/*
 * Presents the 2D images of a slide as a thumbnail grid with a detail panel, and acts as the
 * context that feeds a fullscreen viewer. initializeThumbnailViewUI loads the slide's images,
 * sorts them newest-modified first, and adds a button for each image whose file exists. Clicking a
 * thumbnail highlights it and fills the detail panel with the image, its capture date,
 * previous/next buttons, a download button, an optional view-in-scene button and an expand button.
 * The grid-order list drives all previous/next navigation. A two-way map links each thumbnail
 * GameObject to its image. The getters that serve the fullscreen viewer rely on a thumbnail having
 * been selected first.
 */
using System;
using UcHoloplayer.Util;
using RenraVo.SimpleUi;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using com.zenterio.model;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using ThisOtherThing.UI.Shapes;
using UcHoloplayer.DataModel;
using SFB;
using System.Linq;
using CaldaDor.DataModel;

public class ThumbnailView2DImagePresenter : Fullscreen2DImage.ContextFullscreen2DImage
{
    /// <summary>
    /// EVENT_THUMBNAIL_CLICKED is broadcast with true when a thumbnail is clicked and with false
    /// when the detail panel is hidden.
    /// </summary>
    public static string EVENT_THUMBNAIL_CLICKED = "Thumbnail clicked";
    public static string EVENT_VIEW_IN_SCENE_CLICKED = "View-In-Scene clicked";
    public static string EVENT_SWITCHED_TO_NEW_TIMETRAVEL = "Switched to new TT";

    private UiInjectionLinkMap map;
    private List<Image2d> allThumbnailsToShow;
    /// <summary>
    /// Holds only the images that actually got a grid button, in grid order. getNextImage and
    /// getPreviousImage walk this list, not allThumbnailsToShow.
    /// </summary>
    private List<Image2d> allImage2DInGrid = new List<Image2d>();
    /// <summary>
    /// Forward maps a thumbnail to its image and serves the active-image getters. Reverse maps an
    /// image back to its thumbnail when an image is selected.
    /// </summary>
    private BidirectionalDictionary<GameObject, Image2d> thumbnailImage2dListGO = new BidirectionalDictionary<GameObject, Image2d>();
    private readonly Action<string> onViewInSceneClicked;
    private readonly Slide selectedRootSphere;
    private readonly Project project;
    /// <summary>
    /// Kept current by the enteredNewSlide event and used to decide whether the view-in-scene
    /// button appears.
    /// </summary>
    private Slide currentLoadedSphere;
    /// <summary>
    /// Stays null until a thumbnail is selected, and the three image getters look it up in Forward.
    /// </summary>
    private GameObject currentSelectedThumbnailPrefab;
    private Fullscreen2DImage fullScreenUI;

    public ThumbnailView2DImagePresenter(Project proj, Slide selectedRootSphere, Slide currentLoadedSphere, Action<string> onViewInSceneClicked)
    {
        this.onViewInSceneClicked = onViewInSceneClicked;
        this.selectedRootSphere = selectedRootSphere;
        this.project = proj;
        this.currentLoadedSphere = currentLoadedSphere;
    }

    public Slide getCurrentSelectedSphere()
    {
        return selectedRootSphere;
    }

    public async void initializeThumbnailViewUI(GameObject thumbnailViewPrefab, SimpleUiScreen ui)
    {
        // This runs before map is reassigned. On a repeat call it clears the grid found through
        // the previous map, and on the first call it falls back to a child path.
        clearAllGridElements(thumbnailViewPrefab);
        allImage2DInGrid.Clear();
        thumbnailImage2dListGO = new BidirectionalDictionary<GameObject, Image2d>();
        currentSelectedThumbnailPrefab = null;
        map = thumbnailViewPrefab.createUiInjectionLinkMap();
        var popupUI = map.getTargetComp<GameObject>("2DImageThumbnailView");
        // Keeps currentLoadedSphere in step with slide changes made after this view was built.
        EventBus.AddEventListener<Slide>(this, "enteredNewSlide", (newSlide) =>
        {
            currentLoadedSphere = newSlide;
        });
        if (popupUI != null)
        {
            var allImages = await Thumbnail2DImageLoaderHelper.getAllImage2DElementsForSlide(project, selectedRootSphere);

            allThumbnailsToShow = allImages.Key;
            // Newest modified first. The null-conditional keeps a null result null, and the check
            // below skips it.
            allThumbnailsToShow = allThumbnailsToShow?.OrderByDescending(x => x.modifiedAt).ToList();

            if (!allThumbnailsToShow.isNullOrEmpty())
            {
                foreach (Image2d image2DToAdd in allThumbnailsToShow)
                {
                    addAndSetupGridElement(image2DToAdd, ui);
                }
            }
        }
        else
        {
            Log.e("No 2DImageThumbnailView prefab available!");
        }
    }



    /// <summary>
    /// When no map exists yet, the scroll view is taken as the first child of the prefab's first
    /// child. Otherwise the ThumbnailGrid from the earlier map is emptied.
    /// </summary>
    private void clearAllGridElements(GameObject thumbnailViewPrefab)
    {
        if (map.isNullOrEmpty())
        {
            var scrollView = thumbnailViewPrefab.aEx_GetChild(0).aEx_GetChild(0);
            scrollView.aEx_destroyAllChildren();
            return;
        }
        var thumbnailGridLastTime = map.getTargetComp<GameObject>("ThumbnailGrid");
        thumbnailGridLastTime.aEx_destroyAllChildren();
    }

    public FileX getCurrentActiveImage()
    {
        Image2d toFind = thumbnailImage2dListGO.Forward[currentSelectedThumbnailPrefab];
        return Thumbnail2DImageLoaderHelper.getImagePathForImage2D(project, toFind, false, toFind?.isActionObject == true);
    }

    public FileX getNextImageForActiveImage()
    {
        // Next is relative to the selected thumbnail's image in grid order.
        Image2d nextImage = getNextImage(thumbnailImage2dListGO.Forward[currentSelectedThumbnailPrefab]);
        return Thumbnail2DImageLoaderHelper.getImagePathForImage2D(project, nextImage, false, nextImage?.isActionObject == true);
    }

    public FileX getPreviousImageForActiveImage()
    {
        Image2d previousImage = getPreviousImage(thumbnailImage2dListGO.Forward[currentSelectedThumbnailPrefab]);
        return Thumbnail2DImageLoaderHelper.getImagePathForImage2D(project, previousImage, false, previousImage?.isActionObject == true);
    }

    public bool existsNextImage()
    {
        // A next image counts only when its resolved file is non-null and exists on disk.
        return getNextImageForActiveImage().isNotNullAndExists();
    }

    public bool existsPreviousImage()
    {
        return getPreviousImageForActiveImage().isNotNullAndExists();
    }

    private void addAndSetupGridElement(Image2d imageToAdd, SimpleUiScreen ui)
    {
        // Images with no file on disk are logged and left out of the grid and of navigation.
        FileX fileToImage = Thumbnail2DImageLoaderHelper.getImagePathForImage2D(project, imageToAdd, false, imageToAdd?.isActionObject == true);
        if (fileToImage.isNotNullAndExists())
        {
            GameObject thumbnailGrid = map.getTargetComp<GameObject>("ThumbnailGrid");
            GameObject thumbnail = thumbnailGrid.aEx_addChild(IO.loadPrefab("2DImageThumbnail", false), false);
            // Registering the image here, before any click can happen, makes it reachable by
            // navigation and by the reverse lookup.
            allImage2DInGrid.Add(imageToAdd);
            thumbnailImage2dListGO.Add(thumbnail, imageToAdd);
            var currentThumbnailButtonMap = thumbnail.createUiInjectionLinkMap();

            if (imageToAdd.isActionObject)
            {
                currentThumbnailButtonMap.getTargetComp<GameObject>("ActionObject_topRightIcon").aEx_SetActive(true);
            }

            Image thumbnailImage = thumbnail.GetComponentInChildren<Image>();

            Thumbnail2DImageLoaderHelper.loadAndinsertThumbnailIntoUIImage(fileToImage, thumbnailImage);

            thumbnail.aEx_setColor(Color.white);

            // Broadcasts true first, then selects and shows this image.
            thumbnail.GetComponent<Button>().onClick.AddListener(() =>
            {
                EventBus.Broadcast(EVENT_THUMBNAIL_CLICKED, true);
                selectAndShowImage(imageToAdd, ui);
            });
        }
        else
        {
            Log.e("No full image exists for " + imageToAdd.name + " - file to image: " + fileToImage?.getFullPath());
        }
    }

    private void selectAndShowImage(Image2d imageToAdd, SimpleUiScreen ui)
    {
        // Navigation only yields images from allImage2DInGrid, so the reverse lookup finds a
        // thumbnail for them.
        GameObject thumbnail = thumbnailImage2dListGO.Reverse[imageToAdd];
        selectNewImageInGrid(thumbnail);
        setupShow2DImage(imageToAdd, ui);
    }

    private void selectNewImageInGrid(GameObject imageButtonPrefab)
    {
        // The old highlight is cleared before the new thumbnail becomes current.
        if (currentSelectedThumbnailPrefab != null)
        {
            toogleSelectedThumbnail(false);
        }
        currentSelectedThumbnailPrefab = imageButtonPrefab;
        toogleSelectedThumbnail(true);
    }

    private void toogleSelectedThumbnail(bool markYellow)
    {
        // An enabled Rectangle on the thumbnail is what marks it as selected.
        currentSelectedThumbnailPrefab.GetComponent<Rectangle>().aEx_setEnabled(markYellow);
    }

    private void setupShow2DImage(Image2d imageObjectToShow, SimpleUiScreen ui)
    {
        GameObject show2DImageWindow = map.getTargetComp<GameObject>("Show2DImage");
        show2DImageWindow.aEx_SetActive(true);

        GameObject image = map.getTargetComp<GameObject>("Image");
        var imageRef = image.GetComponent<Image>();
        var fileToFullFile = Thumbnail2DImageLoaderHelper.getImagePathForImage2D(project, imageObjectToShow, false, imageObjectToShow?.isActionObject == true);
        // The full image is loaded from the same file that the thumbnail was built from.
        imageRef.sprite = IO.loadTextureFromFile(fileToFullFile, false).toSprite();

        map.setupText("PhotoDate", imageObjectToShow.capturedAt.toReadableDateTimeString("MMMM d, yyyy h:mm tt"));

        bool existsSpecificInsideCurrentRootSphere = false;

        // The button needs a node in the current sphere whose modelGUID equals the image uuid, and
        // the image must also be an action object.
        if (!currentLoadedSphere.nodes.isNullOrEmpty())
        {
            existsSpecificInsideCurrentRootSphere = currentLoadedSphere.nodes.FindAll(node => node.modelGUID == imageObjectToShow.uuid).isNullOrEmpty() == false;
        }

        map.setupButton("ViewInSceneButton", (a) =>
        {
            hideShow2DImageUI();
            onViewInSceneClicked(imageObjectToShow.uuid);

        }).gameObject.aEx_SetActive(imageObjectToShow.isActionObject && existsSpecificInsideCurrentRootSphere);

        map.setupButton("CloseIcon", (a) =>
        {
            hideShow2DImageUI();
        });

        map.setupButton("DownloadIcon", (a) =>
        {
            downloadWithFilePicker(fileToFullFile);
        });

        //previous image
        var previousImageButton = map.setupButton("previousImage", (a) =>
        {
            var previousImage = getPreviousImage(imageObjectToShow);
            selectAndShowImage(previousImage, ui);
        });
        // getPreviousImage returns null for the first image, so the button and its text are
        // disabled there. Next works the same way for the last image.
        previousImageButton.aEx_setEnabled(getPreviousImage(imageObjectToShow) != null);

        map.getTargetComp<Button>("previousImage").gameObject.GetComponent<UnityEngine.UI.Text>().aEx_setEnabled(getPreviousImage(imageObjectToShow) != null);

        //next image
        var nextImageButton = map.setupButton("nextImage", (a) =>
        {
            var nextImage = getNextImage(imageObjectToShow);
            selectAndShowImage(nextImage, ui);
        });
        nextImageButton.aEx_setEnabled(getNextImage(imageObjectToShow) != null);

        map.getTargetComp<Button>("nextImage").gameObject.GetComponent<Text>().aEx_setEnabled(getNextImage(imageObjectToShow) != null);


        map.setupButton("ExpandIcon", (a) =>
        {
            // The next/previous callbacks start out bound to the image shown when expand was
            // pressed. After each step, updateFullScreenDelegates rebinds them to the new image so
            // that repeated steps keep advancing.
            fullScreenUI = new Fullscreen2DImage(fileToFullFile, this, () =>
            {
                var nextImage = getNextImage(imageObjectToShow);
                selectAndShowImage(nextImage, ui);
                updateFullScreenDelegates(nextImage, ui);
            }, () =>
            {
                var previousImage = getPreviousImage(imageObjectToShow);
                selectAndShowImage(previousImage, ui);
                updateFullScreenDelegates(previousImage, ui);
            });
            ui.show(fullScreenUI, false);
        });

    }

    private void hideShow2DImageUI()
    {
        var show2DImageWindow = map.getTargetComp<GameObject>("Show2DImage");
        show2DImageWindow.aEx_SetActive(false);
        toogleSelectedThumbnail(false);
        EventBus.Broadcast(EVENT_THUMBNAIL_CLICKED, false);

    }

    private static void downloadWithFilePicker(FileX fileToFullFile)
    {
        // A single-folder picker. A cancelled or empty result leaves nothing to copy.
        string[] path = StandaloneFileBrowser.OpenFolderPanel("Your destination folder", "", false);
        if (path != null && path.Count() > 0)
        {
            string prefix = "file://";
            string destFolder = Uri.UnescapeDataString(path.First());
            if (destFolder.StartsWith("file:"))
            {
                destFolder = destFolder.Substring(prefix.Length);
            }

            var destpath = new FileX(destFolder, true);

            // The copy keeps the source file's name inside the chosen folder.
            fileToFullFile.copyTo(destpath.getChild(fileToFullFile.getFileName(), true), true);
        }
    }

    private void updateFullScreenDelegates(Image2d newImage, SimpleUiScreen ui)
    {
        fullScreenUI.onClickNext = () =>
        {
            var nextImage = getNextImage(newImage);
            selectAndShowImage(nextImage, ui);
            updateFullScreenDelegates(nextImage, ui);
        };
        fullScreenUI.onClickPrevious = () =>
        {
            var previousImage = getPreviousImage(newImage);
            selectAndShowImage(previousImage, ui);
            updateFullScreenDelegates(previousImage, ui);
        };
    }

    /// <summary>
    /// The loop stops one short of the end, so the last image, or any image not in the list, yields
    /// null. For example, with [A,B,C], B gives C and C gives null.
    /// </summary>
    private Image2d getNextImage(Image2d activeSlide)
    {
        for (int i = 0; i < this.allImage2DInGrid.Count - 1; i++)
        {
            if (allImage2DInGrid[i].Equals(activeSlide))
            {
                return allImage2DInGrid[i + 1] ?? null;
            }
        }
        return null;
    }

    private Image2d getPreviousImage(Image2d activeSlide)
    {
        // Starting at index 1 means the first image yields null. For example, with [A,B,C], B
        // gives A and A gives null.
        for (int i = 1; i < this.allImage2DInGrid.Count; i++)
        {
            if (allImage2DInGrid[i].Equals(activeSlide))
            {
                return allImage2DInGrid[i - 1] ?? null;
            }
        }
        return null;
    }
}
