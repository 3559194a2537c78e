/*
 * Simulates downloading a project for one list item. OnProjectClicked runs a timed progress loop
 * that moves a slider and reports each step and the outcome to the delegate. After a success it
 * ignores further clicks. The delegate must be set before the first click, because every step
 * calls it.
 */
using System;
using System.Threading.Tasks;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using UnityEngine;
using RenraVo.SimpleUi.Util;
using UnityEngine.UI;

namespace EltaZo
{
    public class HoloViewerProjectListModel
    {
        /// <summary>
        /// Percent copied from the slider after each step, which the delegate reads in its progress
        /// callback.
        /// </summary>
        public float downloadProgress = 0.0f;
        private bool isProjectDownloaded = false;
        public IHoloViewerProjectListModelDelegate modelDelegate;

        internal async Task OnProjectClicked(Project proj, Slider progressBar)
        {
            if (isProjectDownloaded)
            {
                return;
            }

            try
            {
                await SimulateProjectDownload(progressBar);
            }
            catch (Exception e)
            {
                modelDelegate.ErrorOccured();
                Log.e(e);
                return;
            }
            // The flag is set only after a successful download, so a failed one can be retried.
            isProjectDownloaded = true;
            modelDelegate.ModelDownloadProjectProgressFinished();
        }

        /// <summary>
        /// Eleven steps of 150 ms set the slider to 0, 10, ... 100. After one more wait the slider
        /// goes back to 0, so the whole run takes about 1.8 s.
        /// </summary>
        private async Task SimulateProjectDownload(Slider progressBar)
        {
            for (int i = 0; i <= 10; i++)
            {
                // Simulate a delay
                await Task.Delay(150);
                progressBar.value = i * 10;
                this.downloadProgress = progressBar.value;
                modelDelegate.ModelDownloadProjectProgressUpdate();
            }

            // Reset Progress
            await Task.Delay(150);
            progressBar.value = 0;
        }
    }
}
