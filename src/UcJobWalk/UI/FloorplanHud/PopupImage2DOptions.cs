/*
 * Shows the options popup for a 2D image: its name, a share button and a download button. Both
 * buttons act on the local full-size image file and record an analytics event first. Download
 * hands the file to SaveImageToGallery and reports the outcome in a success or error dialog. The
 * edit path runs showEditModal and then update2DImageInLocalDB. It opens an Edit2DImageDialog,
 * requires a name, writes name and notes onto the Image2d, persists it through IElementManager and
 * then passes the image to onEditFinished.
 */
using System;
using com.zenterio.model;
using UcCamera.TakePhoto;
using ZentaFen;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine;
using UcHoloplayer.Util;
using UnityEngine.UI;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UcGoogleAnalytics;

namespace UcJobWalk.UI.FloorplanHud
{
    public class PopupImage2DOptions : MenuOverlayV2
    {
        /// <summary>
        /// Caps the notes input field at 150 characters.
        /// </summary>
        private const int MAX_NOTES_LIMIT = 150;
        
        private Image2d selectedImage;
        private FileX localPathToFullImage;
        /// <summary>
        /// Called after every save attempt with the edited image, including when the database
        /// update fails.
        /// </summary>
        private Action<Image2d> onEditFinished;
        private Project project;

        public PopupImage2DOptions(Project proj, Image2d selectedImage, FileX localPathToFullImage,
            Action<Image2d> onEditFinished)
            : base("PopupImage2DOptions")
        {
            this.selectedImage = selectedImage;
            this.localPathToFullImage = localPathToFullImage;
            this.onEditFinished = onEditFinished;
            this.project = proj;
        }
        
        public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map)
        {
            map.setupText("options_PhotoName", selectedImage.name);
            map.setupButton("Share2dImage", a =>
            {
                AnalyticsHelper.TrackEventV2("2d-images", "share image");
                // The popup closes right after sharing is started.
                ShareHelper.shareFile(localPathToFullImage.path);
                ui.cancelAndCloseScreen();
            });
            map.setupButton("Download", a =>
            {
                AnalyticsHelper.TrackEventV2("2d-images", "download image");
                // The callback's success flag picks the dialog. This popup itself stays open.
                SaveImageToGallery.saveImageToGallery(localPathToFullImage, success =>
                {
                    if (success)
                    {
                        DialogBoxOverlayV2.showInfo("Success".t(),
                            "Image was successfully saved to the gallery.".t(),
                            "Close".t(), () => { });
                    }
                    else
                    {
                        DialogBoxOverlayV2.showError("Error".t(),
                            "The image could not be saved to the gallery.".t(),
                            "Close".t(), () => { });
                    }
                });
            });
        }
        
        
        private void showEditModal(Image2d imageToEdit, UiInjectionLinkMap mapFor2DOptions)
        {
            // The dialog screen is fetched or created by name. Its prefab is then instantiated
            // under the target and wired through its own link map.
            SimpleUiScreen.getOrAddScreen("Edit2DImageDialog").show("Edit2DImageDialog", (ui, f, target) =>
            {
                var obj = target.aEx_addChild(IO.loadPrefab("Edit2DImageDialog"));
                var map = obj.createUiInjectionLinkMap();
                
                InputField title = map.getTargetComp<InputField>("2DImageName");
                title.text = imageToEdit?.name;
                
                InputField info = map.getTargetComp<InputField>("2DImageNotes");
                info.text = imageToEdit?.description;
                info.characterLimit = MAX_NOTES_LIMIT;
                // The notes field is hidden for action objects, so only their name can be edited.
                info.gameObject.aEx_SetActive(!imageToEdit.isActionObject);

                map.setupButton("ConfirmButton", a =>
                {
                    // An empty name blocks confirmation with a toast and leaves the dialog open.
                    if (title.text.isNullOrEmpty())
                    {
                        Toast.show("Please enter a name of the image".t(),
                            16, 1.5f);
                        return;
                    }
                    // The image is updated before the dialog closes, so onEditFinished runs while
                    // the dialog is still up.
                    update2DImageInLocalDB(imageToEdit, title.text, info.text);
                    ui.saveAndCloseScreen();
                });
            });
        }
        
        private void update2DImageInLocalDB(Image2d editedImage2D, string newImageName, string newImageNotes)
        {
            // The object is changed in memory before it is persisted. If the update fails, the new
            // name and notes stay on the object and the failure is only logged.
            editedImage2D.name = newImageName;
            editedImage2D.description = newImageNotes;

            if (!IElementManager.instance(project).updateIElement(editedImage2D))
            {
                Log.e("Failed to update IElement with uuid " + editedImage2D.uuid + " !");
            }
            
            onEditFinished(editedImage2D);
        
        }
    }
}
