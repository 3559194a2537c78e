/*
 * Static helpers that show or hide buttons looked up by link name, plus a simulated upload that
 * broadcasts progress messages for a project.
 */
using System;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine.UI;

namespace ZalleVel
{
    public static class UIHelperClass
    {
        /// <summary>
        /// Hides first and then shows, so a name that appears in both arrays ends up active.
        /// </summary>
        public static void toggleUiLinkButtonActivity(UiInjectionLinkMap links, String[] arraySetInactive, String[] arraySetActive)
        {
            foreach (String goName in arraySetInactive)
            {
                links.getTargetComp<Button>(goName).gameObject.aEx_SetActive(false);
            }

            foreach (String goName in arraySetActive)
            {
                links.getTargetComp<Button>(goName).gameObject.aEx_SetActive(true);
            }
        }

        /// <summary>
        /// Hides every named button and shows none.
        /// </summary>
        public static void disableAllIcons(UiInjectionLinkMap links, String[] uiLinkNames)
        {
            toggleUiLinkButtonActivity(links, uiLinkNames, new String[0]);
        }

        // Use this if you want to just play with the infrastructure and make this ui look 
        // and behave like the holoplayer ui when uploading
        public static void simulateProjectUploading(Project projectToUpload)
        {
            // Queues 100 one-second tasks on a scheduler created with 1. Each task broadcasts the
            // queue's done percentage with the project, so listeners see the progress step up as
            // tasks finish.
            TaskQueueV3<bool> queue = new TaskQueueV3<bool>(TaskQueueV3<bool>.newDefaultScheduler(1));
            for (int i = 0; i < 100; i++)
            {
                queue.addTask(() =>
                {

                    System.Threading.Thread.Sleep(1000);

                    //send update request
                    EventBus.Broadcast("Update project status", projectToUpload, "Uploading.. " + queue.getPercentageOfTaskDone() + "%");
                    return true;
                });
            }

            queue.OnFinishedLastTask = () =>
            {
                Log.e("Broadcast queue is done");
            };
        }
    }
}
