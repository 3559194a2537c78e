/*
 * Dialog screen that shows one image file. The constructor only stores the title and the file.
 * createUi adds the Show2DImageUI prefab under target, sets the title, loads the file as a Sprite
 * into ImageContent, and wires CancelButton to save and close the screen.
 */
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static RenraVo.SimpleUi.Util.IO;

public class Show2DImageUI : UiScreen
{
    string dialogTitle;
    FileX image;

    public Show2DImageUI(string title, FileX image)
    {
        dialogTitle = title;
        this.image = image;
    }

    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
    {
        var dialog = target.aEx_addChild(
                loadPrefab("Show2DImageUI"))
            .createUiInjectionLinkMap();

        dialog.setupText("DialogTitle", dialogTitle);

        var imageC = dialog.getTargetComp<Image>("ImageContent");

        // The sprite is loaded each time createUi runs, not in the constructor.
        var imageLoaded = loadAsset<Sprite>(image);
        imageC.GetComponent<Image>().sprite = imageLoaded;

        dialog.setupButton("CancelButton", go => {
            ui.saveAndCloseScreen();
        });
    }
}
