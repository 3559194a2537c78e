/*
 * Shows one image file in a fullscreen prefab with zoom, close, save-to-folder and next/previous
 * buttons. The caller supplies the first image, a context that reports the current image and
 * whether neighbours exist, and two callbacks that move the caller's own selection. After a
 * callback runs, the screen reloads whatever the context now reports as current. createUi must run
 * before any image is loaded, since it fills the link map the other methods read.
 */
using System.Linq;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.EventSystems;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;

public class Fullscreen2DImage : UiScreen
{
    #region Delegate-ContextModel
    /// <summary>
    /// Queried again right after each next/previous callback, so those callbacks must change what
    /// getCurrentActiveImage returns.
    /// </summary>
    public interface ContextFullscreen2DImage
    {
        FileX getCurrentActiveImage();
        bool existsNextImage();
        bool existsPreviousImage();
    }
    #endregion

    #region Fields
    public System.Action onClickNext;
    public System.Action onClickPrevious;
    private UiInjectionLinkMap map;
    private FileX imageToInsert;
    private ContextFullscreen2DImage context;

    #endregion

    // Constructor
    public Fullscreen2DImage(FileX imageToInsert, ContextFullscreen2DImage context, System.Action onClickNext, System.Action onClickPrevious)
    {
        this.imageToInsert = imageToInsert;
        this.onClickNext = onClickNext;
        this.onClickPrevious = onClickPrevious;
        this.context = context;
    }

    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        var uiFullscreen = target.aEx_addChild(IO.loadPrefab("2DImageFullscreen"));
        map = uiFullscreen.createUiInjectionLinkMap();
        map.setupButton("ScaleDown", (a) =>
        {
            ui.saveAndCloseScreen();
        });

        map.setupButton("ZoomIn", (a) =>
        {
            map.getGameObject("Image").GetComponent<ZoomableViaScale>().zoomIn();
        });
        map.setupButton("ZoomOut", (a) =>
        {
            map.getGameObject("Image").GetComponent<ZoomableViaScale>().zoomOut();
        });

        // Runs only after the map is built, because loading reads the "Image" object and the
        // buttons through it.
        initializeFullScreenWithImage(imageToInsert);
    }

    void initializeFullScreenWithImage(FileX imageToFillIn)
    {
        Image image = map.getTargetComp<GameObject>("Image").GetComponent<Image>();
        image.sprite = IO.loadTextureFromFile(imageToFillIn, false).toSprite();

        // The scale is reset to 1 before it becomes the zoom floor, so a zoom kept from the
        // previous image does not raise minZoom.
        resetLocalScale();
        map.getGameObject("Image").GetComponent<ZoomableViaScale>().minZoom = image.rectTransform.localScale.x;

        // Set up again on every load so the handler refers to the file now shown.
        map.setupButton("Download", (a) =>
        {
            downloadWithFilePicker(imageToFillIn);
        });

        // The button stays visible only while the context reports a following image; the check is
        // repeated on each load.
        map.setupButton("NextImage", (a) =>
        {
            onClickNext();
            initializeFullScreenWithImage(context.getCurrentActiveImage());
        }).gameObject.aEx_SetActive(context.existsNextImage());

        map.setupButton("PreviousImage", (a) =>
        {
            onClickPrevious();
            initializeFullScreenWithImage(context.getCurrentActiveImage());
        }).gameObject.aEx_SetActive(context.existsPreviousImage());
    }

    private void resetLocalScale()
    {
        map.getTargetComp<GameObject>("Image").GetComponent<Image>().rectTransform.aEx_setScale(1);
    }

    static void downloadWithFilePicker(FileX fileToFullFile)
    {
        // Only the first chosen folder is used; a null or empty result copies nothing.
        var paths = SFB.StandaloneFileBrowser.OpenFolderPanel("Your destination folder", "", false);
        if (paths != null && paths.Count() > 0)
        {
            string prefix = System.Uri.UnescapeDataString(paths.First());
            if (prefix.StartsWith("file:"))
                prefix = prefix.Substring("file://".Length);

            var folder = new FileX(prefix);
            // The copy keeps the source file's name inside the chosen folder.
            fileToFullFile.copyTo(folder.getChild(fileToFullFile.getFileName()));
        }
    }
}
