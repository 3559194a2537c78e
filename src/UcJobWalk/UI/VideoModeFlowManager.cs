/*
 * Runs the video capture flow on a floorplan sheet: a menu popup, camera connection and
 * compatibility checks, placing a start waypoint, recording, reading camera metadata, placing an
 * end waypoint, naming the video, copying its files into a new project folder, and then either
 * recording another video or uploading. Most steps await a panel on the guide UI, and some wait on
 * a TaskCompletionSource that only a UI callback completes. Retry buttons re-enter the same
 * methods, so a step can run again with the same model and capture result. The steps share the
 * guide UI (non-null while the flow is active), up to two waypoint markers, the video being built
 * and a static state string. The pause listener reads that state string for analytics. Reset and
 * ReturnToSheetSoftReset give the HUD controls back to the user when the flow ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZentaFen;
using ZentaFen.Controller;
using static ZentaFen.Controller.ProjectAPIV2Requests;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using UcGoogleAnalytics;
using UcHoloplayer.Util;
using UcInput;
using UcJobWalk.Algorithms;
using UcJobWalk.Osc;
using UcJobWalk.Osc.OscV2;
using UcJobWalk.UI.VideoMode;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using CaldaDor.DataModel;
using GalroLia.Osc;

namespace UcJobWalk.UI
{
	/// <summary>
	/// Holds the in-progress capture for one HUD; SetToggleButton must be called before Reset,
	/// because Reset writes to the toggle without a null check.
	/// </summary>
	public class VideoModeFlowManager
	{
		private const string VIDEO_MODE_ICON = "VideoMode-icon";
		/// <summary>
		/// Combined with the current marker count by GetNextWaypointName, so the start marker is
		/// named "VideoModeTap_0" and the end marker "VideoModeTap_1".
		/// </summary>
		private const string TAG_OF_VIDEO_MODE_WAYPOINT_TAP = "VideoModeTap_";
		private const string PREFAB_VIDEO_MODE_MENU = "VideoModeMenu-Popup";

		//VideoMode states
		internal const string STATE_NONE = "none";
		/// <summary>
		/// State strings are stored by SetVideoModeFlowState and sent as the processing step when
		/// the screen turns off during that state.
		/// </summary>
		private const string STATE_RECORDING = "recording";
		private const string STATE_TRANSFERING = "transfer";
		internal const string STATE_UPLOADING = "upload";

		/// <summary>
		/// Supplies the project, the current sheet and the UI root that every panel and menu is
		/// parented to.
		/// </summary>
		private readonly JwaFloorplanHudV3 jwaFloorplanHudV3;
		/// <summary>
		/// Non-null means the flow is active; StatusCheck, the icon colour and most steps depend on
		/// it, and Reset clears it.
		/// </summary>
		private VideoModeGuideUI videoModeGuideUI;
		/// <summary>
		/// Holds at most two markers, the start waypoint and the end waypoint, in placement order.
		/// </summary>
		private List<GameObject> blueTargetIndicators;
		/// <summary>
		/// Set true before each waypoint panel and set false once a marker is placed, so a later
		/// tap does not add a third marker.
		/// </summary>
		private bool blueTargetIndicatorInput;
		/// <summary>
		/// Each callback receives false to hide its control while the flow needs the screen and
		/// true to restore it; a null callback is skipped.
		/// </summary>
		private Action<bool>  OnActivateDeactivateVerticalMenu;
		private Action<bool>  OnActivateDeactivateMoreButton;
		private Action<bool>  OnActivateDeactivateUploadButton;
		private Toggle VideoModeToggleButton;
		/// <summary>
		/// Replaced at the start of every recording and filled in step by step until it is
		/// registered with the project after the transfer.
		/// </summary>
		private VideoToUpload localVideoToUpload;
		/// <summary>
		/// Created lazily by ShowMainMenu; destroyed on Reset, on a soft reset, or when exit is
		/// confirmed.
		/// </summary>
		private GameObject screenTurnedOffListenerGameObject;
		/// <summary>
		/// Static, so it is shared by every instance and can be set through the static
		/// SetVideoModeFlowState.
		/// </summary>
		private static string videoModeFlowState;

		private string GetNextWaypointName => TAG_OF_VIDEO_MODE_WAYPOINT_TAP + blueTargetIndicators.Count.ToString();
		private readonly string DUAL_FISHEYE_PROJECTION = "Dual-Fisheye";

		public VideoModeFlowManager(JwaFloorplanHudV3 jwaFloorplanHudV3, Action<bool> onActivateDeactivateVerticalMenu,  Action<bool> onActivateDeactivateMoreButton, Action<bool> onActivateDeactivateUploadButton)
		{
			this.jwaFloorplanHudV3 = jwaFloorplanHudV3;
			blueTargetIndicators = new List<GameObject>();
			OnActivateDeactivateVerticalMenu = onActivateDeactivateVerticalMenu;
			OnActivateDeactivateMoreButton = onActivateDeactivateMoreButton;
			OnActivateDeactivateUploadButton = onActivateDeactivateUploadButton;
		}

		public bool StatusCheck()
		{
			return videoModeGuideUI != null;
		}

		/// <summary>
		/// True only while a waypoint tap is expected and the guide UI exists.
		/// </summary>
		public bool CanPlaceBlueTargetIndicator()
		{
			return blueTargetIndicatorInput && StatusCheck() && blueTargetIndicatorInput;

		}

		private void SetIconColor()
		{
			// The icon turns yellow while the flow is active and white otherwise.
			jwaFloorplanHudV3.map.getTargetComp<Text>(VIDEO_MODE_ICON).color = StatusCheck() ? ColorUtil.HexToColor("F4E83E") : Color.white;
		}

		/// <summary>
		/// Full teardown: on top of the soft reset it drops the guide UI, switches the toggle off
		/// and recolours the icon, so the next StartFlow builds a fresh guide.
		/// </summary>
		internal void Reset()
		{
			screenTurnedOffListenerGameObject.aEx_destroy();
			SetVideoModeFlowState(STATE_NONE);
			OnActivateDeactivateMoreButton?.Invoke(true);
			OnActivateDeactivateUploadButton?.Invoke(true);
			OnActivateDeactivateVerticalMenu?.Invoke(true);
			videoModeGuideUI = null;
			ClearBlueTargetIndicators();
			VideoModeToggleButton.isOn = false;
			SetIconColor();
		}

		/// <summary>
		/// Lighter teardown that keeps the guide UI and the toggle, so that ShowMainMenu can reuse
		/// them when it is reopened through ReturnToSheet.
		/// </summary>
		private void ReturnToSheetSoftReset()
		{
			screenTurnedOffListenerGameObject.aEx_destroy();
			SetVideoModeFlowState(STATE_NONE);
			OnActivateDeactivateMoreButton?.Invoke(true);
			OnActivateDeactivateUploadButton?.Invoke(true);
			OnActivateDeactivateVerticalMenu?.Invoke(true);
			ClearBlueTargetIndicators();
		}

		/// <summary>
		/// Local time down to ten-thousandths of a second, so the name is "recording-" followed by
		/// 18 digits and a new one is made on each read.
		/// </summary>
		private string VideoFolderRecordingName => "recording-" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
		
		internal async Task StartFlow()
		{
			await ShowMainMenu();
		}

		/// <summary>
		/// Differs from StartFlow only in showing a tooltip on the video mode button when the menu
		/// is dismissed.
		/// </summary>
		internal async Task ReturnToSheet()
		{
			await ShowMainMenu(true);
		}

		/// <summary>
		/// Runs the menu, camera connection and compatibility gates in order; any failed gate calls
		/// Reset and returns before recording starts.
		/// </summary>
		private async Task ShowMainMenu(bool returnToSheet = false)
		{
			SetVideoModeFlowState(STATE_NONE);
			// Only one pause listener is created; it is reused until a teardown destroys it.
			if (screenTurnedOffListenerGameObject == null)
			{
				screenTurnedOffListenerGameObject = new GameObject("ScreenTurnedOffListener", typeof (MonoBehaviourHook));
				screenTurnedOffListenerGameObject.GetComponent<MonoBehaviourHook>().onApplicationPauseStatusChanged = TrackScreenTurnOff;
			}

			
			
			OnActivateDeactivateMoreButton?.Invoke(true);
			OnActivateDeactivateUploadButton?.Invoke(true);
			if (videoModeGuideUI == null)
			{
				videoModeGuideUI = new VideoModeGuideUI();
			}
			SetIconColor();
			// A new menu prefab instance is added under the UI root on every call.
			var videoModeMenuGameObject = jwaFloorplanHudV3.targetUiGo.aEx_addChild((GameObject) RenraVo.SimpleUi.Util.IO.loadPrefab(PREFAB_VIDEO_MODE_MENU));
			var confirmed = await videoModeGuideUI.ShowVideoModeMenuPopup(jwaFloorplanHudV3.Project, jwaFloorplanHudV3.currentFloorplanSlide, videoModeMenuGameObject);
			if (!confirmed)
			{
				if (returnToSheet)
				{
					var begineTheSheetTooltipTarget = jwaFloorplanHudV3.map["VideoModeButton"].gameObject.GetComponent<RectTransform>();
					videoModeGuideUI.ShowVideoModeTooltip(jwaFloorplanHudV3.targetUiGo, begineTheSheetTooltipTarget);
				}
				Reset();
				return;
			}

			// ShowCamera returning false means no camera connection was made.
			if (!await ShowCamera())
			{
				Reset();
				return;
			}
			AnalyticsHelper.TrackEventV2("videomode", "start new video", AnalyticsEventsHelper.getEventProperties_CapturedVideos(jwaFloorplanHudV3.Project.GetVideoListSum(), jwaFloorplanHudV3.Project.GetAmountOfVideoCapturedSheets()));
			ProgressScreen.showProgress("checking camera", 0);
			// The progress overlay is set to 0 before the compatibility check and to 100 after it.
			var useVideoMode = await Cam360Manager.getConnection().CanUseInVideoMode();
			ProgressScreen.showProgress("checking camera", 100);
			if(!useVideoMode)
			{
				TriggerIncompatibleHardwareAmplitudeEvent();
				// Insta One X connections get a firmware-specific info screen instead of the
				// generic one.
				if (Cam360Manager.getConnection() is InstaOneXOSC)
				{
					await videoModeGuideUI.ShowWrongCameraInfoScreenInstaFirmware(jwaFloorplanHudV3.targetUiGo);
				}
				else
				{
					await videoModeGuideUI.ShowWrongCameraInfoScreen(jwaFloorplanHudV3.targetUiGo);
				}
				Reset();
				return;
			} 

			// These buttons stay hidden through recording and upload until a reset shows them
			// again.
			OnActivateDeactivateMoreButton?.Invoke(false);
			OnActivateDeactivateUploadButton?.Invoke(false);
			// Exceptions thrown during capture pass up to the caller of StartFlow or
			// ReturnToSheet.
			await AddAndUploadVideoBlackbox();
		}

		/// <summary>
		/// Any exception while reading the camera details is logged and swallowed, so the
		/// incompatible-camera screen is still shown.
		/// </summary>
		private static void TriggerIncompatibleHardwareAmplitudeEvent()
		{
			try
			{
				var currentConnection = Cam360Manager.getConnection();
				var phoneModel = currentConnection.GetCameraModelWhenAlreadyConnected();
				var phoneFirmware = currentConnection.GetCameraFirmwareWhenAlreadyConnected();
				AnalyticsHelper.TrackEventV2("videomode", "detect incompatible hardware", AnalyticsEventsHelper.getEventProperties_IncompatibleHardware(phoneModel, phoneFirmware));

			}
			catch (Exception e)
			{
				Log.e(e);
			}
			
		}

		/// <summary>
		/// Performs one full capture, from the start waypoint to the upload choice; it is also the
		/// entry point for "add another video".
		/// </summary>
		private async Task AddAndUploadVideoBlackbox()
		{
			blueTargetIndicatorInput = false;
			ClearBlueTargetIndicators();
			localVideoToUpload = new VideoToUpload();

			// -- Waypoint 1
			blueTargetIndicatorInput = true;
			// The vertical menu is hidden while the start waypoint is picked; the panel resolves
			// with the chosen sheet position.
			OnActivateDeactivateVerticalMenu?.Invoke(false);
			Vector2 firstWaypoint = await videoModeGuideUI.ShowStartRecordingPanel(jwaFloorplanHudV3.targetUiGo);
			localVideoToUpload.firstSelectedPosition = firstWaypoint;
			OnActivateDeactivateVerticalMenu?.Invoke(true);

			// -- Tutorial  Walking Mode + Recording!
			await videoModeGuideUI.ShowVideoModeTutorial(jwaFloorplanHudV3.targetUiGo);
			// Completed by the walking mode UI when recording stops; the state is "recording" only
			// while awaiting it, so screen-off events are tagged correctly.
			TaskCompletionSource <CameraCaptureResult> videoStoppedCompletionSource = new TaskCompletionSource<CameraCaptureResult>();
			videoModeGuideUI.ShowWalkingMode(videoStoppedCompletionSource);
			SetVideoModeFlowState(STATE_RECORDING);
			CameraCaptureResult cameraCaptureResult = await videoStoppedCompletionSource.Task;
			SetVideoModeFlowState(STATE_NONE);
			
			// A zero start time means the camera never reported when capture began.
			if (cameraCaptureResult.startCaptureTimeUnix == 0)
			{
				//should never happen!
				//this log should help to understand if the camera doesn't implement the start capture time correctly
				throw new Exception("startCaptureTimeUnix is set to default value. Needs to be set to real start capture time. Check StopRecording method in camera interface");
			}
			
			// Created here so that TransferVideoScreen can add the length, size, file details and
			// dimensions later.
			localVideoToUpload.metaData = new VideoToUploadMetaData();
			localVideoToUpload.metaData.recordingTimeStamp = cameraCaptureResult.startCaptureTimeUnix;

			// Get Metadata
			Metadata metadata;
			try
			{
				// The progress overlay is set to 100 in both paths so it does not stay open;
				// rethrowing ends the flow because later steps need the metadata.
				ProgressScreen.showProgress("getMetadata", 0);
				metadata = await Cam360Manager.getConnection().GetMetadata(cameraCaptureResult);
				localVideoToUpload.IsPanoramic = IsPanoramic(metadata);
				ProgressScreen.showProgress("getMetadata", 100);
			}
			catch (Exception e)
			{
				ProgressScreen.showProgress("getMetadata", 100);
				Log.e(e);
				DialogBoxOverlayV2.showError(Tex.t("Error with accessing camera metadata!"), e.Message, Tex.t("Okay"), () => { });
				// The user can't continue the videomode process anyway as we don't have any metadata.
				throw;
			}

			// -- Waypoint 2
			blueTargetIndicatorInput = true;
			// Same pattern as the start waypoint; the marker placed here is the second one.
			OnActivateDeactivateVerticalMenu?.Invoke(false);
			var finalwaypoint = await videoModeGuideUI.ShowEndRecordingPanel(jwaFloorplanHudV3.targetUiGo);
			localVideoToUpload.secondSelectedPosition = finalwaypoint;
			OnActivateDeactivateVerticalMenu?.Invoke(true);

			// -- Enter Title
			var videoTitle = await ShowNewVideoNamePanel();
			localVideoToUpload.name = videoTitle;

			// -- Transfer video files from device to phone (inlcuding abort)
			var videoModeTransferUploadModel = new VideoModeTransferUploadScreensModel();
			// Resolves only after a successful transfer, which may follow retries from error
			// panels, and gives the length as "mm:ss".
			string videoLength = await TransferVideoScreen(videoModeTransferUploadModel, metadata, cameraCaptureResult);

			await CheckWalkComplete(videoLength, videoModeTransferUploadModel);
		}


		/// <summary>
		/// The order of checks matters: the test connection is always panoramic, Insta One cameras
		/// are never panoramic, and any other camera is panoramic unless its projection is
		/// "Dual-Fisheye".
		/// </summary>
		private bool IsPanoramic(Metadata metadata)
		{
			//Dual-Fisheye is the only thing we are sure that is not a 360 video.
			//But we still must check if the camera didn't sent a wrong information in the metadata
			var connectionType = Cam360Manager.getConnection().connectionType();
			if (connectionType == "test360 connection")
			{ 
				return true; //Test360 connection will always return a panoramic file (even if the metadata is wrong)
			}

			if (Cam360Manager.IsInstaOneCameraConnected()) // InstaOne X and ONE R send wrong information in the metadata
			{ 
				return false;
			}
			
			return metadata.projectionType != DUAL_FISHEYE_PROJECTION;
		}

		/// <summary>
		/// Resets the state and shows the walk-complete panel, whose return action does a soft
		/// reset and reopens the menu through ReturnToSheet.
		/// </summary>
		private async Task CheckWalkComplete(string videoLength, VideoModeTransferUploadScreensModel videoModeTransferUploadModel)
		{
			SetVideoModeFlowState(STATE_NONE);
			var walkCompleteResult = await videoModeGuideUI.ShowWalkCompletePanel(jwaFloorplanHudV3.targetUiGo, videoLength, () =>
			{
				ReturnToSheetSoftReset();
				ReturnToSheet().LogTaskErrors();
			});
			var addAnother = walkCompleteResult.Item1;
			// When the first item of the result is false, another recording is started; otherwise
			// the upload path follows.
			if (!addAnother)
			{
				await AddAnotherVideo();
				return;
			}

			if (addAnother)
			{
				// The walk-complete panel returned in the second item is destroyed before the
				// Wi-Fi check is shown.
				walkCompleteResult.Item2.aEx_destroy();
				var continueUploadGuide = await VideoModeGuideUI.ShowWiFiCheckPanel(jwaFloorplanHudV3.targetUiGo, () =>
				{
					ReturnToSheetSoftReset();
					ReturnToSheet().LogTaskErrors();
				});
				// Declining the Wi-Fi check ends this method without uploading.
				if (!continueUploadGuide)
				{
					return;
				}
			}

			await UploadAndCleanUp(jwaFloorplanHudV3.Project, videoModeTransferUploadModel, localVideoToUpload);
		}

		/// <summary>
		/// The result goes through a TaskCompletionSource so that error panels can settle it later
		/// from their buttons; each retry calls this method again with a fresh timestamped folder
		/// and forwards its result or exception.
		/// </summary>
		private async Task<string> TransferVideoScreen(VideoModeTransferUploadScreensModel videoModeTransferUploadModel, 
			Metadata metadata,
			CameraCaptureResult cameraCaptureResult)
		{
			VideoModeTransferVideoScreen progressBarPanelUi = null;
			var folderPath = jwaFloorplanHudV3.Project.getVideoFolder().getChild(VideoFolderRecordingName);
			folderPath.createDir();

			var videoTransferedCompletionSource = new TaskCompletionSource<string>();
			try
			{
				progressBarPanelUi = (VideoModeTransferVideoScreen)VideoModeGuideUI.ShowProgressBarPanel(videoModeTransferUploadModel, false);
				// The sum of file sizes from the capture result is preferred; zero means no file
				// list, so the size from the metadata is used instead.
				var metadataSize = GetMetadataSizeFromFiles(cameraCaptureResult);
				if (metadataSize == 0)
				{
					metadataSize = metadata.size;
				}
				// Integer division: 3,221,225,472 bytes gives 3072 MB, and the space check
				// compares free GB with 3072 / 1024 = 3, while 1500 MB compares with 1.
				var sizeInMB = (int) (metadataSize / 1024 / 1024);
				if (MemoryWarningUI.getFreeSpaceInGB() < sizeInMB / 1024)
				{
					throw new DeviceExceptions.NotEnoughSpaceOnMobileDeviceException(DeviceExceptions.NotEnoughSpaceOnMobileDeviceException.MOBILE_DEVICE_OUT_OF_MEMORY);
				}
				
				AnalyticsHelper.TrackEventV2("videomode", "start transfer to app", AnalyticsEventsHelper.getEventProperties_FileSizeAndVideoLength(sizeInMB, cameraCaptureResult.videoLength));
				
				videoModeTransferUploadModel.UpdateFileSize(sizeInMB);
				videoModeTransferUploadModel.UpdateTransferPercentage(0);
				videoModeTransferUploadModel.ResetTimeRemainingCalculationFields();

				// If the reported percentage drops, for example from 100 to 5, the time-remaining
				// estimate starts over.
				float lastPercentageValue = 0f;
				SetVideoModeFlowState(STATE_TRANSFERING);
				await Cam360Manager.getConnection().SaveVideo(cameraCaptureResult, folderPath,
					f =>
					{
						if (lastPercentageValue > f)
						{
							videoModeTransferUploadModel.ResetTimeRemainingCalculationFields();
						}

						lastPercentageValue = f;
						videoModeTransferUploadModel.UpdateTransferPercentage(f);
					});
				
				videoModeTransferUploadModel.TransferComplete();

				var listOfFilesCopied = folderPath.getChildren();
				localVideoToUpload.listOfLocalVideoFiles = listOfFilesCopied;
				localVideoToUpload.metaData.videoLengthInSec = (long)cameraCaptureResult.videoLength.TotalSeconds;
				// Only a single copied file supplies name, hash, extension and dimensions; several
				// files only contribute their total size.
				if (listOfFilesCopied.Count() == 1)
				{
					var file = listOfFilesCopied.First();
					localVideoToUpload.metaData.extension = file.extension;
					localVideoToUpload.metaData.fileName = file.getFileName();
					localVideoToUpload.metaData.md5Hash = file.getMd5HashString();
					localVideoToUpload.metaData.sizeInBytes = file.sizeInBytes;
					localVideoToUpload.metaData.videoWidth = metadata.width;
					localVideoToUpload.metaData.videoHeight = metadata.height;
				}
				else
				{
					localVideoToUpload.metaData.sizeInBytes = listOfFilesCopied.Sum(x=> x.sizeInBytes);
				}

				// The video is registered with the project before the length string is returned.
				jwaFloorplanHudV3.Project.AddVideoToUpload(jwaFloorplanHudV3.currentFloorplanSlide, localVideoToUpload);

				videoTransferedCompletionSource.SetResult(SecToDisplayedLength((int)cameraCaptureResult.videoLength.TotalSeconds));
			}
			catch (RecordingExceptions.VideoRecordingFailedException e)
			{
				// Retry closes the progress screen and reruns the transfer, settling this call's
				// source with the rerun's outcome; cancel fails the source with the original
				// exception.
				VideoModeGuideUI.ShowVideoTransferErrorPanel(progressBarPanelUi?.prefab, async () =>
				{
					progressBarPanelUi?.CancelAndCloseScreen();
					try
					{
						var videoLength = await TransferVideoScreen(videoModeTransferUploadModel, metadata, cameraCaptureResult);
						videoTransferedCompletionSource.SetResult(videoLength);
					}
					catch (Exception exception)
					{
						videoTransferedCompletionSource.SetException(exception);
					}
				}, () =>
				{
					progressBarPanelUi?.CancelAndCloseScreen();
					videoTransferedCompletionSource.SetException(e);
				});
			}
			catch (RecordingExceptions.VideoRecordingNotSupportedException e)
			{
				// No retry is offered when recording is not supported; the exception reaches the
				// awaiting caller.
				DialogBoxOverlayV2.showError(RecordingExceptions.VideoRecordingNotSupportedException.EXCEPTION_TITLE, e.Message, Tex.t("Okay"), () => { });

				progressBarPanelUi?.CancelAndCloseScreen();
				videoTransferedCompletionSource.SetException(e);
			}
			catch (DeviceExceptions.NotEnoughSpaceOnMobileDeviceException e)
			{
				// Same retry and cancel pattern as the failed-recording case, for a full device.
				VideoModeGuideUI.ShowVideoTransferNotEnoughSpaceError(progressBarPanelUi?.prefab, async () =>
				{
					progressBarPanelUi?.CancelAndCloseScreen();
					try
					{
						var videoLength = await TransferVideoScreen(videoModeTransferUploadModel, metadata, cameraCaptureResult);
						videoTransferedCompletionSource.SetResult(videoLength);
					}
					catch (Exception exception)
					{
						videoTransferedCompletionSource.SetException(exception);
					}
				}, () =>
				{
					progressBarPanelUi?.CancelAndCloseScreen();
					videoTransferedCompletionSource.SetException(e);
				});
			}

			
			// Exception types not caught above are thrown before this line; the caught ones reach
			// the caller only through the source.
			return await videoTransferedCompletionSource.Task;
		}

		/// <summary>
		/// Returns 0 for a null result or an empty file list, which tells the caller to fall back
		/// to the metadata size.
		/// </summary>
		private long GetMetadataSizeFromFiles(CameraCaptureResult cameraCaptureResult)
		{
			if (cameraCaptureResult == null || cameraCaptureResult.listEntryList.isNullOrEmpty())
			{
				return 0;
			}
			return cameraCaptureResult.listEntryList.Sum(x=>x.size);
		}

		/// <summary>
		/// Disconnects the camera API, then uploads with a cancel button; the cancel lambda
		/// captures the variable, so it uses the token source once the source is assigned inside
		/// the try.
		/// </summary>
		private async Task UploadAndCleanUp(Project project, VideoModeTransferUploadScreensModel transferUploadModel, VideoToUpload localVideoToUpload)
		{
			var justFileSizeAndLengthAnalytics = AnalyticsEventsHelper.getEventProperties_FileSizeAndVideoLength(transferUploadModel.GetFileSizeOfTransferredVideos(), TimeSpan.FromSeconds(localVideoToUpload.metaData.videoLengthInSec));
			SetVideoModeFlowState(STATE_UPLOADING);
			AnalyticsHelper.TrackEventV2("videomode", "start upload", justFileSizeAndLengthAnalytics);
			ConnectCamInfoUIV3.disconnectOscApi();
			CancellationTokenSource cancellationToken = null;
			transferUploadModel.ResetTimeRemainingCalculationFields();
			var progressScreen = (VideoModeUploadVideoScreen)VideoModeGuideUI.ShowProgressBarPanel(transferUploadModel, true, () => { CancelUploadProcess(transferUploadModel, cancellationToken); });
			try
			{
				cancellationToken = new CancellationTokenSource();
				await HoloUploadLogicV3.Upload360Video(project, localVideoToUpload.id, cancellationToken, percentage =>
				{
					transferUploadModel.UpdateTransferPercentage(percentage);
				});
				transferUploadModel.UploadComplete();
			}
			catch (Exception e)
			{
				// A cancelled upload goes straight back to the menu with no error panel.
				if (e is OperationCanceledException)
				{
					ReturnToSheetSoftReset();
					ReturnToSheet().LogTaskErrors();
					return;
				}
				Log.e("VideoMode File Uploading Error:  " + e.Message);
				// When the project cannot accept the video, a support dialog is shown and there is
				// no retry.
				if (e is IElementProjectApiV2ProjectNotUsable)
				{
					DialogBoxOverlayV2.showError(Tex.t("Upload error"), 
						Tex.t("Video can’t be uploaded to the project. Please contact support for help ({0})", Constants.supportEmail), 
						Tex.t("Cancel"), () => {});
					progressScreen.CancelAndCloseScreen();
					ReturnToSheetSoftReset();
					ReturnToSheet().LogTaskErrors();
					return;
				}
				// Other errors offer retry, which reruns this method, or cancel, which goes back
				// to the walk-complete panel with the same model.
				VideoModeGuideUI.ShowErrorPanel(progressScreen.prefab,
					() =>
					{
						progressScreen.CancelAndCloseScreen();
						UploadAndCleanUp(project, transferUploadModel, localVideoToUpload).LogTaskErrors();
					}, () =>
					{
						progressScreen.CancelAndCloseScreen();
						CheckWalkComplete(SecToDisplayedLength((int) localVideoToUpload.metaData.videoLengthInSec), transferUploadModel);
					});
				return;
			}

			SetVideoModeFlowState(STATE_NONE);
			AnalyticsHelper.TrackEventV2("videomode", "upload complete", justFileSizeAndLengthAnalytics);

			// The markers are cleared again after the final panel before the menu reopens.
			await VideoModeGuideUI.ShowFinalVideoProcessPanel(jwaFloorplanHudV3.targetUiGo);
			ReturnToSheetSoftReset();
			ClearBlueTargetIndicators();
			ReturnToSheet().LogTaskErrors();
		}

		/// <summary>
		/// Logs a new-video event with the project's current counts, then starts another capture.
		/// </summary>
		private async Task AddAnotherVideo()
		{
			AnalyticsHelper.TrackEventV2("videomode", "start new video", AnalyticsEventsHelper.getEventProperties_CapturedVideos(jwaFloorplanHudV3.Project.GetVideoListSum(), jwaFloorplanHudV3.Project.GetAmountOfVideoCapturedSheets()));
			await AddAndUploadVideoBlackbox();
		}

		private async Task<bool> ShowCamera()
		{
			return await AlgoFloorplanManagerHud.checkIfCameraConnectedAndShowConnectionScreen(false);
		}

		/// <summary>
		/// The returned task completes only when a name is submitted; cancelling asks for exit
		/// confirmation with Reset as the reset action and closes the name panel when confirmed.
		/// </summary>
		private async Task<string> ShowNewVideoNamePanel()
		{ 
			var nameSubmittedSource = new TaskCompletionSource<string>();
			videoModeGuideUI.ShowNewVideoNamePanel(jwaFloorplanHudV3.targetUiGo, 
				onNameSubmitted: s =>
				{
					nameSubmittedSource.SetResult(s);
				},
				onCanceledNameSubmission: async () =>
				{
					var confirmed = await ShowExitRequestScreen(Reset);
					if (confirmed)
					{
						videoModeGuideUI.CloseNewVideoNamePanel();
					}
				}, 
				onError: s =>
				{
				}
			);

			return await nameSubmittedSource.Task;
		}

		/// <summary>
		/// Confirming the exit also destroys the pause listener; the optional action is passed on
		/// to the guide UI.
		/// </summary>
		public async Task<bool> ShowExitRequestScreen(Action resetFloorPlanHud = null)
		{
			var confirmed = await videoModeGuideUI.ShowExitRequestScreen(jwaFloorplanHudV3.ui, jwaFloorplanHudV3.targetUiGo, resetFloorPlanHud);
			if (confirmed)
			{
				screenTurnedOffListenerGameObject.aEx_destroy();
			}
			return confirmed;
		}

		/// <summary>
		/// After the user confirms, the token is cancelled, which lets Upload360Video stop with an
		/// OperationCanceledException that UploadAndCleanUp handles.
		/// </summary>
		private void CancelUploadProcess(VideoModeTransferUploadScreensModel model, CancellationTokenSource cancellationToken)
		{
			VideoModeGuideUI.ShowCancellationRequestScreen(() =>
			{
				cancellationToken.Cancel();
				ReturnToSheetSoftReset();
				model.UploadComplete();
			});
		}

		public void ClearBlueTargetIndicators()
		{
			// Each marker's GameObject is destroyed before the list is emptied.
			for (int i = blueTargetIndicators.Count - 1; i >= 0; i--)
			{
				UnityEngine.Object.Destroy(blueTargetIndicators[i]);
			}
			blueTargetIndicators.Clear();
		}

		/// <summary>
		/// Caps the markers at two: with 0 the start marker is added, with 1 the first marker loses
		/// its DraggableV3 and the end marker is added, and with 2 the call does nothing.
		/// </summary>
		public void AddNewBlueTargetIndicatorOnHud(Vector2 pos)
		{
			if (blueTargetIndicators.Count == 2)
			{
				return;
			}

			if (blueTargetIndicators.Count == 1)
			{
				blueTargetIndicators[0].aEx_RemoveComponent<DraggableV3>();
			}

			var sheetImage = jwaFloorplanHudV3.getFloorplanImage();
			GameObject videoModeSelectedPoint = AlgoFloorplanHelper.newItemOnCurrentSheet(GetNextWaypointName, Resources.Load<Sprite>("UcJobWalk/Icons/VideoMode/ic-videomode-tap"), 240);

			blueTargetIndicators.Add(videoModeSelectedPoint);
			var videoModeSelectedPointImage = videoModeSelectedPoint.aEx_GetOrAddComponent<Image>();
			videoModeSelectedPointImage.raycastTarget = true;
			sheetImage.gameObject.aEx_addChild(videoModeSelectedPoint, true);
			videoModeSelectedPointImage.rectTransform.sizeDelta = new Vector2(0.6f, 0.6f);

			var draggableV3 = videoModeSelectedPoint.aEx_GetOrAddComponent<DraggableV3>();
			// A zero long-press duration lets a drag begin immediately, with a vibration at the
			// start.
			draggableV3.minLongPressDurationInS = 0;
			draggableV3.adjustRotation = false;
			draggableV3.onLongPressStart.AddListener(() =>
			{
				CommandDeviceVibrate.vibrateOnce();
			});
			// After a drag the local position is converted to relative sheet coordinates and
			// applied again, which also updates the recording button.
			draggableV3.onEndDragParent = e =>
			{
				var locPos = videoModeSelectedPoint.transform.localPosition;
				Float4 transformedPosition = AlgoFloorplanHelper.toRelativeV2(locPos, jwaFloorplanHudV3.getSheetSize().x, jwaFloorplanHudV3.getSheetSize().y);
				var relPos = new Vector2(transformedPosition.x, transformedPosition.y);
				UpdateVideoModeBlueDotPosition(relPos, videoModeSelectedPoint);
			};

			UpdateVideoModeBlueDotPosition(pos, videoModeSelectedPoint);
			// Tap input stops here until the next waypoint step enables it again.
			blueTargetIndicatorInput = false;
		}

		/// <summary>
		/// Moves only the most recent marker; the list must not be empty, because Last throws on an
		/// empty sequence.
		/// </summary>
		public void MoveExistingActiveBlueTargetIndicator(Vector2 pos)
		{
			var lastBlueTargetIndicator = blueTargetIndicators.Last();
			UpdateVideoModeBlueDotPosition(pos, lastBlueTargetIndicator);
		}

		private void UpdateVideoModeBlueDotPosition(Vector2 pos, GameObject blueDotGameObject)
		{
			jwaFloorplanHudV3.setItemPositionOnCurrentSheet(blueDotGameObject, pos);
			// The recording button is updated with every position change.
			videoModeGuideUI.OnEnableRecordingButton(pos);
		}

		/// <summary>
		/// 125 seconds gives 5 seconds and 2 minutes, so "02:05"; minutes are not folded into
		/// hours, so 3725 gives "62:05".
		/// </summary>
		private static string SecToDisplayedLength(int timeInSeconds)
		{
			var intsec = timeInSeconds % 60;
			var min = (timeInSeconds - intsec) / 60;
			return $"{min:D2}:{intsec:D2}";
		}

		public void SetToggleButton(Toggle videoModeButton)
		{
			VideoModeToggleButton = videoModeButton;
		}

		public static void SetVideoModeFlowState(string newState)
		{
			videoModeFlowState = newState;
		}

		/// <summary>
		/// Screen-off events are only tracked while recording, transferring or uploading.
		/// </summary>
		private void TrackScreenTurnOff()
		{
			if (videoModeFlowState == STATE_NONE )
			{
				return;
			}
			AnalyticsHelper.TrackEventV2("videomode", "turn off screen", AnalyticsEventsHelper.getEventProperties_processingStep(videoModeFlowState));
		}

		/// <summary>
		/// Unity calls OnApplicationPause on this component; the callback fires only when pausing,
		/// and it is assigned right after the component is created.
		/// </summary>
		private class MonoBehaviourHook : MonoBehaviour
		{
			public System.Action onApplicationPauseStatusChanged;

			void OnApplicationPause(bool pauseStatus)
			{
				if (pauseStatus)
				{
					onApplicationPauseStatusChanged.Invoke();
				}
			}
		}
	}
}
