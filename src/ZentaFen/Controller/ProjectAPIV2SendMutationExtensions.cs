/*
 * Publishes a fully uploaded 360° video to the version-2 project API by building new elements and
 * sending them as one mutation. The entry extension method looks up the sheet element registered
 * under the video's old sheet id and searches its children for an existing video-recordings time
 * series. It then prepares a new section and, when no time series exists, a new time series under
 * the sheet. Panoramic recordings get a single Video360 element and others one Video360Raw element
 * per uploaded file; both paths send their mutation through SendMutationsWithRetry. Order
 * indicators for new children come from counting the parent's other children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.zenterio.model.projectapiv2;
using Newtonsoft.Json;
using ZentaFen;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using UnityEngine;
using UnityEngine.Networking;

namespace ZentaFen.Controller
{
    public static class ProjectAPIV2SendMutationExtensions
    {
        /// <summary>
        /// Requires IsFullyUploaded. Errors from the lookups propagate to the caller and nothing is
        /// sent; ProjectNotUsable, for example, is raised when the sheet or a child is not found.
        /// </summary>
        public static async Task SendAddVideoOrAddVideoRawMutation(this VideoToUpload videoToSend, string projectId)
        {
            if (!videoToSend.IsFullyUploaded())
            {
                throw new InvalidOperationException("Just videos which are fully uploaded can be send to backend!");
            }

            //get the metadata sheet from the api
            var oldIElementSheetList = await ProjectAPIV2Requests.GetIElementLegacySheetWithRetry(projectId, videoToSend.sheetId.ToString());
            // The legacy id must resolve to exactly one sheet: more than one throws here, and an
            // empty list makes the [0] access below throw ArgumentOutOfRangeException.
            if (oldIElementSheetList.Count > 1)
            {
                throw new InvalidOperationException($"More than one IElement exist for old ID: {videoToSend.sheetId}");
            }

            var iElementSheet = oldIElementSheetList[0];

            //check if a metadata folder with the name "Video recordings" already exist, if yes add section to this folder
            IElementProjectApiV2 foundTimeSeries = null;
            // Children are fetched one request at a time in list order, stopping at the first
            // TimeSeries whose typeHint is VideoRecordings. When none matches, a new time series
            // is built below.
            foreach (var childrenId in iElementSheet.childrenIds)
            {
                var retrievedIElement = await ProjectAPIV2Requests.GetIElementProjectApiV2WithRetry(projectId, childrenId);
                if (retrievedIElement.type == "TimeSeries"
                    && retrievedIElement.typeHint == "VideoRecordings")
                {
                    foundTimeSeries = retrievedIElement;
                    break;
                }
            }

            // These ids are generated on the device and become the element ids inside the
            // mutation.
            var sectionID = GuidV2.NewGuid();

            var videoIDs = new List<Guid>();
            // One id per uploaded file keeps videoIDs the same length as listOfUploadedVideoFiles,
            // which the raw path relies on when it pairs them by index.
            foreach (var listOfUploadedVideoFile in videoToSend.listOfUploadedVideoFiles)
            {
                videoIDs.Add(GuidV2.NewGuid());
            }

            // timeSeriesID is used only when no time series was found; otherwise it is discarded.
            var timeSeriesID = GuidV2.NewGuid();
            var loggedInUserId = UserManager.InstanceV2(videoToSend).loggedInUser.userId;
            var dateTimeNow = DateTimeOffset.Now;
            // Suppose an existing time series holds children [A, B]: the section gets
            // orderIndicator 2 and that series as parent. Without a series it gets 0 and
            // timeSeriesID as parent. The name carries today's UTC date as yyyy_MM_dd. createdAt
            // is the recording timestamp read as Unix milliseconds, and modifiedAt is the local
            // current time.
            var section = new IElementProjectApiV2()
            {
                id = sectionID,
                orderIndicator = foundTimeSeries == null ? 0 : CalcOrderIndicatorForNewChild(foundTimeSeries, sectionID),
                rootId = iElementSheet.rootId,
                typeHint = "VideoRecordings",
                type = "Section",
                name = "360 Video JobWalk_" + $"{DateTime.UtcNow.Date:yyyy_MM_dd}",
                createdBy = loggedInUserId,
                createdAt = DateTimeOffset.FromUnixTimeMilliseconds(videoToSend.metaData.recordingTimeStamp),
                modifiedBy = loggedInUserId,
                modifiedAt = dateTimeNow,
                childrenIds = videoIDs,
                parentId = foundTimeSeries == null ? timeSeriesID : foundTimeSeries.id,
            };

            IElementProjectApiV2 timeSeries = null;
            // When created, the time series sits under the sheet with the new section as its only
            // child; its order indicator counts the sheet's existing children.
            if (foundTimeSeries == null)//else the time series already exist, and does not have to be created.
            {
                timeSeries = new IElementProjectApiV2()
                {
                    id = timeSeriesID,
                    orderIndicator = CalcOrderIndicatorForNewChild(iElementSheet, timeSeriesID),
                    rootId = iElementSheet.rootId,
                    typeHint = "VideoRecordings",
                    type = "TimeSeries",
                    name = "Video Recordings",
                    createdBy = loggedInUserId,
                    createdAt = DateTimeOffset.FromUnixTimeMilliseconds(videoToSend.metaData.recordingTimeStamp),
                    modifiedBy = loggedInUserId,
                    modifiedAt = dateTimeNow,
                    childrenIds = new List<Guid>(){sectionID},
                    parentId = iElementSheet.id,
                };
            }

            // Panoramic recordings become one Video360 element; all others become one Video360Raw
            // element per uploaded file.
            if (videoToSend.IsPanoramic)
            {
                await SendAddVideoMutation(videoToSend, projectId, videoIDs, iElementSheet, loggedInUserId, dateTimeNow, sectionID, foundTimeSeries, section, timeSeries);
            }
            else
            {
                await SendAddVideoRawMutation(videoToSend, projectId, videoIDs, iElementSheet, loggedInUserId, dateTimeNow, sectionID, foundTimeSeries, section, timeSeries);
            }
        }

        /// <summary>
        /// Serialized inside metaDataMap under the key video_mode; the field names user_pose,
        /// firstSelectedPosition and secondSelectedPosition become the JSON keys.
        /// </summary>
        [Serializable]
        public class VideoModeMetaData
        {
            public VideoModeUserPosition user_pose;
        }

        [Serializable]
        public class VideoModeUserPosition
        {
            public Vector2 firstSelectedPosition;
            public Vector2 secondSelectedPosition;
        }

        /// <summary>
        /// Builds each raw element from a file pair: first supplies the hash, size and file name,
        /// and second supplies the uri.
        /// </summary>
        private static async Task SendAddVideoRawMutation(VideoToUpload videoToSend, string projectId,
            List<Guid> videoIDs, IElementProjectApiV2 iElementSheet, string loggedInUserId,
            DateTimeOffset dateTimeNow, Guid sectionID, IElementProjectApiV2 foundTimeSeries, IElementProjectApiV2 section, IElementProjectApiV2 timeSeries)
        {
            var newVideosRaw = new List<IElementProjectApiV2>();
            // i indexes both lists, so the i-th file gets the i-th pregenerated id, which the
            // section already lists as a child.
            for (var i = 0; i < videoToSend.listOfUploadedVideoFiles.Count; i++)
            {
                var file = videoToSend.listOfUploadedVideoFiles[i];
                var iVideoId = videoIDs[i];
                newVideosRaw.Add(
                    new IElementProjectApiV2()
                    {
                        md5Hash = file.first.md5Hash,
                        fileSize = file.first.sizeInBytes,
                        fileName = file.first.fileName,
                        uri = file.second,
                        id = iVideoId,
                        orderIndicator = 0,
                        rootId = iElementSheet.rootId,
                        type = "Video360Raw",
                        name = videoToSend.name,
                        createdBy = loggedInUserId,
                        createdAt = DateTimeOffset.FromUnixTimeMilliseconds(videoToSend.metaData.recordingTimeStamp),
                        modifiedBy = loggedInUserId,
                        modifiedAt = dateTimeNow,
                        parentId = sectionID,
                        metaDataMap = new Dictionary<string, object>()
                        {
                            {
                                "video_mode", new VideoModeMetaData()
                                {
                                    user_pose = new VideoModeUserPosition()
                                    {
                                        firstSelectedPosition = videoToSend.firstSelectedPosition,
                                        secondSelectedPosition = videoToSend.secondSelectedPosition
                                    }
                                }
                            }
                        }
                    });
            }

            // The mutation targets the found time series. When the time series is new, it targets
            // the sheet and carries the new series in timeSeries. indexOfNewChild is -1, and the
            // mutation gets its own random id.
            var mutation = new MutationAddVideo360Raw()
            {
                createdAt = dateTimeNow,
                elementId = foundTimeSeries == null ? iElementSheet.id : foundTimeSeries.id,//the timeseries always to add video section
                id = Guid.NewGuid().ToString(),
                rawVideos = newVideosRaw,
                indexOfNewChild = -1,
                parentProjectId = projectId,
                section = section,
                timeSeries = timeSeries,//if no time series folder exist it has to be created, else it is null
                type = "MutationAddVideo360Raw",
            };
            // The boolean result is not used; a failure that outlasts the retries arrives as an
            // exception.
            await ProjectAPIV2Requests.SendMutationsWithRetry(projectId, new List<IServerMutation>() { mutation });
        }

        /// <summary>
        /// Only the first uploaded file's uri and the first pregenerated id are used. Size, hash,
        /// file name and dimensions come from the recording metadata rather than from the file
        /// pair.
        /// </summary>
        private static async Task SendAddVideoMutation(VideoToUpload videoToSend, string projectId,
            List<Guid> videoIDs, IElementProjectApiV2 iElementSheet, string loggedInUserId,
            DateTimeOffset dateTimeNow, Guid sectionID, IElementProjectApiV2 foundTimeSeries, IElementProjectApiV2 section, IElementProjectApiV2 timeSeries)
        {
            // The cast binds before the multiplication, so the seconds are truncated first: 12.7 s
            // gives 12 * 1000 = 12000 ms.
            var newVideo = new IElementProjectApiV2()
            {
                durationInMilliseconds = (int)videoToSend.metaData.videoLengthInSec * 1000,
                pixelWidth = videoToSend.metaData.videoWidth,
                pixelHeight = videoToSend.metaData.videoHeight,
                md5Hash = videoToSend.metaData.md5Hash,
                fileSize = videoToSend.metaData.sizeInBytes,
                fileName = videoToSend.metaData.fileName,
                uri = videoToSend.listOfUploadedVideoFiles.First().second,
                id = videoIDs.First(),
                orderIndicator = 0,
                rootId = iElementSheet.rootId,
                type = "Video360",
                name = videoToSend.name,
                createdBy = loggedInUserId,
                createdAt = DateTimeOffset.FromUnixTimeMilliseconds(videoToSend.metaData.recordingTimeStamp),
                modifiedBy = loggedInUserId,
                modifiedAt = dateTimeNow,
                parentId = sectionID,
                metaDataMap = new Dictionary<string, object>()
                {
                    {
                        "video_mode", new VideoModeMetaData()
                        {
                            user_pose = new VideoModeUserPosition()
                            {
                                firstSelectedPosition = videoToSend.firstSelectedPosition,
                                secondSelectedPosition = videoToSend.secondSelectedPosition
                            }
                        }
                    }
                }
            };

            var mutation = new MutationAddVideo360()
            {
                createdAt = dateTimeNow,
                elementId = foundTimeSeries == null ? iElementSheet.id : foundTimeSeries.id,//the timeseries always to add video section
                id = Guid.NewGuid().ToString(),
                newElement = newVideo,
                indexOfNewChild = -1,
                parentProjectId = projectId,
                section = section,
                timeSeries = timeSeries,//if no time series folder exist it has to be created, else it is null
                type = "MutationAddVideo360",
            };
            await ProjectAPIV2Requests.SendMutationsWithRetry(projectId, new List<IServerMutation>() { mutation });
        }

        /// <summary>
        /// Places a new child after its siblings. It returns 0 when isNullOrEmpty reports no
        /// children, otherwise the number of children kept by Filter, those whose id differs from
        /// newChildId. So a parent listing [A, B, newChildId] still yields 2.
        /// </summary>
        public static float CalcOrderIndicatorForNewChild(IElementProjectApiV2 parent, Guid newChildId)
        {
            return parent.childrenIds.isNullOrEmpty()
                ? 0
                : parent.childrenIds.Filter(x => x != newChildId).Count();
        }
    }
}
