/*
 * Declares delegate interfaces through which models report project-list, internet, app-update,
 * loading and error changes and markup user updates, plus the photo-sphere model contract. Many
 * photo-sphere members act on a current slide, which GetCurrentShownSlide reads and
 * SetNewCurrentShownSlide replaces: its nodes, links, categories and name. Other members cover 360
 * capture and saving, content download, mode changes and permission or setting queries.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UcJobWalk.Osc;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UnityEngine;

public interface IJwaProjectListModelDelegate
{
    void modelDidUpdate();
    void internetStatusDidUpdate(bool hasInternet);
    void appUpdateStatusDidUpdate(AppUpdateInfo.Details appShouldBeUpdatedDetails);
    void loadingStateDidUpdate();
    void didLoadWithError(string error);
}



public interface IMarkupModelDelegate
{
    void DidUpdateUser();
}

public interface IPhotoSphereModel
{
	List<Slide> GetListOfLinkableSlidesForCurrentSlide();
	void AddLinkToNodeToCurrentSlide(Vector3 positionOfNewNode, Slide slideToLinkTo);
	void Add2DImageNodeToCurrentSlide(Vector3 positionOfNewNode, FileX attachFilePath);
	void DeleteNodeFromCurrentSlide(Node nodeToDelete);
	/// <summary>
	/// The callback receives a node, its file and a GameObject, and returns the UnityAction built
	/// for that node.
	/// </summary>
	void ShowNodeInSphere(Camera topCamera, Node nodeToShow, Func<Node, FileX, GameObject, UnityEngine.Events.UnityAction> onCreateCommandForNode);
	void UpdatePositionOfNodeInSlideContainer(Node nodeToUpdate, Vector3 newPosition);
	bool HasProjectWritePermissions();
	/// <summary>
	/// newMarkupInfo is optional and defaults to null.
	/// </summary>
	void UpdateNode(Node nodeToUpdate, string newDisplayName, string newMarkupInfo = null);
	void OnConfirmMarkupChanges(Node confirmedMarkup);
	void FixMarkupTitleIfNeeded(Node nodeToFix);
	/// <summary>
	/// downloadIfNotExists chooses whether a missing local file is fetched before the task
	/// completes.
	/// </summary>
	Task<FileX> GetLocalFileForNodeCommandOrDownload(Node node, bool downloadIfNotExists);
	Slide GetCurrentShownSlide();
	void Capture2DPhotoAndSaveInGallery(SimpleUiScreen ui);
	bool ProjectHasCategoriesExcludingLocationMarker();
	void InitializeLabelFieldsForCurrentSlide();
	/// <summary>
	/// Each entry pairs a Label with a bool flag.
	/// </summary>
	List<Pair<Label, bool>> GetDeepCopyListOfCategoriesToShowForCurrentSlide();
	void AddCategoryToCurrentSlideIfNotExistsAndCopyToTemplate(Label labelToAdd);
	void RemoveCategoryFromCurrentSlideAndCopyToTemplate(Label labelToRemove);
	List<Slide> GetSortedTimeTravelDropDownList();
	void SetNewCurrentShownSlide(Slide newCurrentShownSlide);
	bool IsCameraConnected();
	void RemoveLatestLocal360Photo();
	bool IsSlideAllowedToBeDeletedFromUser();
	bool SphereIsAllowedToBeRetakenByUser();
	void DeleteSlide();
	bool IsGyroModeEnabledInSettings();
	/// <summary>
	/// The bool picks the copy direction: true copies into the default labels, false copies out of
	/// them.
	/// </summary>
	void DeepCopyLabelsToOrFromDefaultLabels(bool toDefaultLabels);
	PhotoSphereMode.Modes GetMode();
	/// <summary>
	/// cancelRequestCmd is passed by ref, so the call can assign the action the caller later
	/// invokes to cancel.
	/// </summary>
	void Capture360PhotoOnCurrentSlide(bool blockingProgress, ref Action cancelRequestCmd, GameObject UIGameObject);
	Task<bool> IsSDCardMissingAndRequired();
	/// <summary>
	/// Takes the same node-command factory as ShowNodeInSphere, plus the GameObject that receives
	/// the downloaded content.
	/// </summary>
	Task DownloadSphereContentAndSaveInGameObject(Camera topCamera, GameObject goSingleton, Func<Node, FileX, GameObject, UnityEngine.Events.UnityAction> onCreateCommandForNode);
	void SaveNewCaptured360Sphere();
	void OnPhotoSphereUIDisabled();
	void UpdateSlideNameWhenNecessary(string newSlideName);
	void ChangeMode(PhotoSphereMode.Modes newMode);
	string GetMarkupTitle(Node markup);
	void UpdateUserSettingsForProject();
	MarkupModel CreateMarkupModel(Node markup, Vector3 positionOfMarkupInSphere);
}

