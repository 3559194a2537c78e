/*
 * Loads a project's slide container and counts some of its contents for display. AnalyzeProject
 * checks that a user is logged in and that projectId or debugCodeUrl is set. If projectId is set
 * it takes that path; otherwise it takes the debugCodeUrl path. Both paths place the download
 * under rootFolderPath, store five results in public fields and call ModelDoneUpdate. Handled
 * failures go to ErrorOccured and return false, so modelDelegate must be assigned before the call.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UcHoloplayer;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UcHoloplayer.UI;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.Events;
using static UcHoloplayer.HoloRestHelper;
using static ZentaFen.IElementApiRoute;
using static RenraVo.SimpleUi.Util.IO;

using com.zenterio.model;


namespace UcAdminApp
{
    public class AnalyzeProjectModel
    {
        /// <summary>
        /// Base folder passed to AdminAppHelper.GetRootFolder together with the project ID or URL,
        /// to pick the download folder.
        /// </summary>
        public FileX rootFolderPath;
        public string projectId { get; set; }
        public string debugCodeUrl { get; set; }
        
        /// <summary>
        /// Receives ErrorOccured for each handled failure and ModelDoneUpdate after a successful
        /// analysis.
        /// </summary>
        public IAnalyzeProjectModelDelegate modelDelegate;

        /// <summary>
        /// The analysis results. They start at zero or false and are only overwritten on success,
        /// so a failed run leaves the previous values in place.
        /// </summary>
        public int image2dsCount = 0;
        public bool hasBrokenMarker = false;
        public int locationMarkerCount = 0;
        public int uploadedSlideCount = 0;
        
        public int notUploadedSlideCount = 0;

        internal async Task<bool> AnalyzeProject()
        {
            if ((await UserManager.InstanceV2Async(this)).loggedInUser == null)
            {
                modelDelegate.ErrorOccured($"Not logged in");
                return false;
            }

            if (projectId.isNullOrEmpty() && debugCodeUrl.isNullOrEmpty())
            {
                modelDelegate.ErrorOccured($"");
                return false;
            }

            // When both values are set, projectId wins. For example, projectId "p1" with any
            // debugCodeUrl runs StartAnalyzeProject("p1").
            if (!projectId.isNullOrEmpty())
            {
              return await StartAnalyzeProject(projectId);
            }
            return await StartAnalyzeDebugCode(debugCodeUrl);
        }

        /// <summary>
        /// The URL serves both as the key for the download folder and as the source passed to
        /// PrepareSlideContainer. No project details are fetched on this path.
        /// </summary>
        private async Task<bool> StartAnalyzeDebugCode(string debugCodeUrl)
        {
            
            var folder = AdminAppHelper.GetRootFolder(debugCodeUrl,rootFolderPath);
            SlideContainer slideContainer = null;
            try
            {
                slideContainer = await AdminAppHelper.PrepareSlideContainer( debugCodeUrl,folder);
            }
            catch (Exception e)
            {
                modelDelegate.ErrorOccured($"Failed downloading assets. Error=" + e);
                return false;
            }
            
            if (slideContainer == null)
            {
                modelDelegate.ErrorOccured($"Failed downloading assets.");
                return false;
            }
            
            
            // All five results are written before ModelDoneUpdate, so the delegate reads them from
            // one finished analysis.
            image2dsCount = AdminAppHelper.HasSlideContainerImage2ds(slideContainer);
            hasBrokenMarker = AdminAppHelper.HasBrokenMarkerV3(slideContainer);
            locationMarkerCount = AdminAppHelper.GetLocationMarkerCount(slideContainer);
            uploadedSlideCount = AdminAppHelper.GetUploadedSlidesCount(slideContainer);
            notUploadedSlideCount = AdminAppHelper.GetNotUploadedSlideCount(slideContainer);
            modelDelegate.ModelDoneUpdate();
            return true;
        }


        private async Task<bool> StartAnalyzeProject(string projectId)
        {
            // The progress display is set to 0 and then 50 before the request starts, and to 100
            // after it returns.
            ProgressScreen.showProgress("downloading project",0,true,"Downloading project....");

            Project project = null;
            ProgressScreen.showProgress("downloading project",50,true,"Downloading project....");
            try
            {
                project =
                    await
                        HoloRestHelper.downloadProjectDetailsForIdV3AdminRoute(projectId);
                ProgressScreen.showProgress("downloading project",100,true,"Downloading project....");

            }
            catch (Exception)
            {
                
                modelDelegate.ErrorOccured($"Failed Analyzing project. Please check if project accesible in admin panel!");
                return false;
                
            }

            if (project == null)
            {
                modelDelegate.ErrorOccured($"");
                return false;
            }
            var folder =AdminAppHelper.GetRootFolder(projectId,rootFolderPath);
            // This call is not wrapped in try/catch, so an exception here propagates to the code
            // awaiting AnalyzeProject instead of reaching ErrorOccured.
            var slideContainer = await AdminAppHelper.PrepareSlideContainer(project.fileUrl,folder);
            if (slideContainer == null)
            {
                modelDelegate.ErrorOccured($"Failed downloading assets. Error");
                return false;
            }

            image2dsCount = AdminAppHelper.HasSlideContainerImage2ds(slideContainer);
            hasBrokenMarker = AdminAppHelper.HasBrokenMarkerV3(slideContainer);
            locationMarkerCount = AdminAppHelper.GetLocationMarkerCount(slideContainer);
            uploadedSlideCount = AdminAppHelper.GetUploadedSlidesCount(slideContainer);
            notUploadedSlideCount = AdminAppHelper.GetNotUploadedSlideCount(slideContainer);
            modelDelegate.ModelDoneUpdate();
            return true;
        }

   
    }
}
