/*
 * Stands in for the photo-sphere model so PhotoSphereUI can run without a real project. The
 * constructor captures the slide, mode and two flags. Getters return those values or fixed
 * answers, and the methods that act call back through modelDelegate synchronously within the same
 * call. PhotoSphereUITest builds one of these per button press.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UcHoloplayer.Util;
using UnityEngine;
using System.Threading.Tasks;
using UcJobWalk;
using UcHoloplayer.UI;

public partial class PhotoSphereModelMock : MonoBehaviour, IPhotoSphereModel
{
    /// <summary>
    /// Test double for IPhotoSphereModel: it keeps the slide, mode and write flag and notifies the
    /// delegate for add, delete, capture and slide change; all else is a no-op or a fixed value.
    /// </summary>
    private Slide currentShownSlide;
    private PhotoSphereMode.Modes _mode;
    /// <summary>
    /// Write-only property: the constructor and ChangeMode assign through it, while GetMode reads
    /// _mode directly.
    /// </summary>
    private PhotoSphereMode.Modes mode
    {
        set
        {
            _mode = value;
        }
    }
    private bool projectHasWritePermission;

    /// <summary>
    /// Must be set before AddNodeToCurrentSlide, Capture2DPhotoAndSaveInGallery, DeleteSlide or
    /// SetNewCurrentShownSlide, which call it unguarded.
    /// </summary>
    public IPhotoSphereModelDelegate modelDelegate;

    /// <summary>
    /// Read only in the three-argument DownloadSphereContentAndSaveInGameObject.
    /// </summary>
    private readonly bool showJustLoadingViewInViewMode;
    
    public PhotoSphereModelMock(Slide slideToShow, PhotoSphereMode.Modes mode, bool projectHasWritePermissions, bool showJustLoadingViewInViewMode)
    {
        this.currentShownSlide = slideToShow;
        this.mode = mode;
        this.projectHasWritePermission = projectHasWritePermissions;
        this.showJustLoadingViewInViewMode = showJustLoadingViewInViewMode;
    }
    
    public void AddCategoryToCurrentSlideIfNotExistsAndCopyToTemplate(Label labelToAdd)
    {
        return;
    }

    /// <summary>
    /// Every parameter is ignored; the delegate receives a fresh Node, and nothing is stored on the
    /// slide.
    /// </summary>
    public void AddNodeToCurrentSlide(Vector3 positionOfNewNode, Slide slideToLinkTo = null, string markupTitle = null, string markupInfo = null, FileX attachFilePath = null)
    {
        Node newNode = new Node();
        modelDelegate.ModelDidAddNodeToSlide(newNode);
    }

    public void Capture2DPhotoAndSaveInGallery(SimpleUiScreen ui)
    {
        // No image is captured and the ui argument is unused; the delegate is notified at once
        // with a new FileX.
        modelDelegate.ModelDidCapture2DPhoto(new FileX(""));
    }

    public void Capture360PhotoOnCurrentSlide(bool blockingProgress, ref Action cancelRequestCmd, GameObject UIGameObject)
    {
        return;
    }

    public void ChangeMode(PhotoSphereMode.Modes newMode)
    {
        this.mode = newMode;
    }

    public void DeepCopyLabelsToOrFromDefaultLabels(bool toDefaultLabels)
    {
        return;
    }

    /// <summary>
    /// Unlike AddNodeToCurrentSlide, this sends no delegate call, so the UI is not told about the
    /// removal.
    /// </summary>
    public void DeleteNodeFromCurrentSlide(Node nodeToDelete)
    {
        return;
    }

    /// <summary>
    /// The current slide stays set; only the delegate is notified.
    /// </summary>
    public void DeleteSlide()
    {
        modelDelegate.ModelDidDeleteSlide();
    }

    public void DownloadSphereContentAndSaveInGameObject()
    {
        return;
    }

    public Task DownloadSphereContentAndSaveInGameObject(Camera topCamera, GameObject goSingleton, Func<Node, FileX, GameObject, UnityEngine.Events.UnityAction> onCreateCommandForNode)
    {
        // Both branches complete at once, so the loading flag has no effect here.
        if (showJustLoadingViewInViewMode)
        {
            return Task.FromResult(true);
        }
        else
        {
            return Task.FromResult(true);
        }
    }

    public void FixMarkupTitleIfNeeded(Node nodeToFix)
    {
        return;
    }

    public Slide GetCurrentShownSlide()
    {
        return currentShownSlide;
    }

    public List<Pair<Label, bool>> GetDeepCopyListOfCategoriesToShowForCurrentSlide()
    {
        return new List<Pair<Label, bool>>();
    }

    public List<Slide> GetListOfLinkableSlidesForCurrentSlide()
    {
        return new List<Slide>();
    }

    /// <summary>
    /// The returned task is already complete, whatever downloadIfNotExists is.
    /// </summary>
    public Task<FileX> GetLocalFileForNodeCommandOrDownload(Node node, bool downloadIfNotExists)
    {
        return Task.FromResult(new FileX(""));
    }

    public PhotoSphereMode.Modes GetMode()
    {
        return _mode;
    }

    public List<Slide> GetSortedTimeTravelDropDownList()
    {
        return new List<Slide>();
    }

    /// <summary>
    /// Fixed at construction; the two PhotoSphereUITest buttons differ only in this flag.
    /// </summary>
    public bool HasProjectWritePermissions()
    {
        return projectHasWritePermission;
    }

    public void InitializeLabelFieldsForCurrentSlide()
    {
        return;
    }

    /// <summary>
    /// This and the other fixed true answers below turn on every UI path that these checks guard.
    /// </summary>
    public bool IsCameraConnected()
    {
        return true;
    }
    
    public bool IsGyroModeEnabledInSettings()
    {
        return true;
    }

    public Task<bool> IsSDCardMissingAndRequired()
    {
        // Always reports no SD-card problem, as an already completed task.
        return Task.FromResult(false);
    }

    public bool IsSlideAllowedToBeDeletedFromUser()
    {
        return true;
    }

    /// <summary>
    /// Only writes a log entry; no state changes.
    /// </summary>
    public void OnPhotoSphereUIDisabled()
    {
        Log.e("PhotoSphereUI disabled!");
    }

    public bool ProjectHasCategoriesExcludingLocationMarker()
    {
        return true;
    }

    public void RemoveCategoryFromCurrentSlideAndCopyToTemplate(Label labelToRemove)
    {
        return;
    }

    public void RemoveLatestLocal360Photo()
    {
        return;
    }

    public void SaveNewCaptured360Sphere()
    {
        return;
    }

    /// <summary>
    /// The field is updated before the delegate call, so a delegate that calls GetCurrentShownSlide
    /// sees the new slide.
    /// </summary>
    public void SetNewCurrentShownSlide(Slide newCurrentShownSlide)
    {
        this.currentShownSlide = newCurrentShownSlide;
        modelDelegate.ModelDidSetNewCurrentShownSlide(currentShownSlide);
    }

    public void ShowNodeInSphere(Camera topCamera, Node nodeToShow, Func<Node, FileX, GameObject, UnityEngine.Events.UnityAction> onCreateCommandForNode)
    {
        return;
    }

    public void UpdateNode(Node nodeToUpdate, string newDisplayName, string newMarkupInfo = null)
    {
        return;
    }
    
    public void UpdatePositionOfNodeInSlideContainer(Node nodeToUpdate, Vector3 newPosition)
    {
        return;
    }

    public void UpdateSlideNameWhenNecessary(string newSlideName)
    {
        Log.e("SlideName changed to: " + newSlideName);
    }

    /// <summary>
    /// The same title is returned for every node.
    /// </summary>
    public string GetMarkupTitle(Node markup)
    {
        return "Testtitle";
    }

    public void UpdateUserSettingsForProject()
    {
        return;
    }

    public bool SphereIsAllowedToBeRetakenByUser()
    {
        return true;
    }

    /// <summary>
    /// Both link and image nodes reuse AddNodeToCurrentSlide, so the delegate receives the same
    /// ModelDidAddNodeToSlide call for each.
    /// </summary>
    public void AddLinkToNodeToCurrentSlide(Vector3 positionOfNewNode, Slide slideToLinkTo)
    {
        AddNodeToCurrentSlide(positionOfNewNode, slideToLinkTo);
    }

    public void Add2DImageNodeToCurrentSlide(Vector3 positionOfNewNode, FileX attachFilePath)
    {
        AddNodeToCurrentSlide(positionOfNewNode, attachFilePath: attachFilePath);
    }

    public void OnConfirmMarkupChanges(Node confirmedMarkup)
    {
        return;
    }

    /// <summary>
    /// Returns null, so any caller that opens a markup dialog from this model receives no
    /// MarkupModel.
    /// </summary>
    public MarkupModel CreateMarkupModel(Node markup, Vector3 positionOfMarkupInSphere)
    {
        return null;
    }
}
