/*
 * Keeps one task queue per project in each of three concurrent pools (download, parent processing,
 * upload), plus the JWTs used by those transfers, on a singleton MonoBehaviour. Registering a
 * queue for a project that already has one swaps in the new queue and aborts the old one, so each
 * project keeps at most one live queue per pool. Processing and upload queues are built here on
 * lazily created shared schedulers, while download queues are handed in by callers. Destroying the
 * component aborts the queues held in the download and upload pools.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using UcHoloplayer.DataModel;
using System;
using System.Linq;
using RenraVo.SimpleUi.Util;
using System.Threading.Tasks;
using UcRest;
using UnityEngine;
using CaldaDor.DataModel;

public class HoloUploadHelper : MonoBehaviour
{
    public static HoloUploadHelper instance(bool createIfNull = true)
    {
        return Singleton.instance<HoloUploadHelper>(createIfNull);
    }

    /// <summary>
    /// Keyed by Project instance, so lookups in these pools depend on Project's own equality;
    /// getUploadQueue is the one place that matches by name instead.
    /// </summary>
    IDictionary<Project, TaskQueueV3<bool>> downloadQueuePool = new ConcurrentDictionary<Project, TaskQueueV3<bool>>();
    IDictionary<Project, TaskQueueV3<bool>> parentProcessingQueuePool = new ConcurrentDictionary<Project, TaskQueueV3<bool>>();
    IDictionary<Project, TaskQueueV3<bool>> uploadQueuePool = new ConcurrentDictionary<Project, TaskQueueV3<bool>>();

    /// <summary>
    /// Each scheduler is built on its first request and then reused, so every queue made from one
    /// getter shares a single scheduler instance.
    /// </summary>
    TaskScheduler downloadTaskScheduler;
    TaskScheduler slicingTaskScheduler;
    TaskScheduler uploadTaskScheduler;

    public TaskScheduler getDownloadTaskScheduler()
    {
        if (downloadTaskScheduler == null)
        {
            // The argument differs per scheduler: 5 for downloads, 1 for slicing and 3 for
            // uploads.
            downloadTaskScheduler = TaskQueueV3<bool>.newDefaultScheduler(5);
        }

        return downloadTaskScheduler;
    }

    public TaskScheduler getSlicingTaskScheduler()
    {
        if(slicingTaskScheduler == null)
        {
            // This one slicing scheduler instance backs every queue returned by
            // newParentProcessingQueue.
            slicingTaskScheduler = TaskQueueV3<bool>.newDefaultScheduler(1);
        }

        return slicingTaskScheduler;
    }

    public TaskScheduler getUploadTaskScheduler()
    {
        if (uploadTaskScheduler == null)
        {
            uploadTaskScheduler = TaskQueueV3<bool>.newDefaultScheduler(3);
        }

        return uploadTaskScheduler;
    }

    /// <summary>
    /// Replaces any queue already registered for the project. The new queue is stored before the
    /// old one is aborted, and a failed abort is only logged, so the new queue stays registered
    /// either way.
    /// </summary>
    public void addToDownloadQueuePool(Project proj, TaskQueueV3<bool> downloadQueue)
    {
        if (downloadQueuePool.ContainsKey(proj))
        {
            TaskQueueV3<bool> oldTaskQueue = downloadQueuePool[proj];
            downloadQueuePool[proj] = downloadQueue;

            try
            {
                oldTaskQueue.AbortAndCancelAllTasks();
            }
            catch (Exception e)
            {
                Log.e("cancel download queue failed! " + e);
            }
        }
        else
        {
            downloadQueuePool.Add(proj, downloadQueue);
        }
    }


    /// <summary>
    /// Created on the first add. While it is null, the getter returns null and removal does
    /// nothing.
    /// </summary>
    private Dictionary<string, string> projectToJwtForDownloading;

    public void addDownloadingJwtForProject(string projId, string jwt)
    {
        if (projectToJwtForDownloading == null)
        {
            projectToJwtForDownloading = new Dictionary<string, string>();
        }

        // AddOrReplace lets a later token for the same project id overwrite the earlier one.
        projectToJwtForDownloading.AddOrReplace(projId, jwt);
    }

    /// <summary>
    /// Returns null both when no token was ever stored and when this project id has none; only the
    /// second case is logged.
    /// </summary>
    public string getDownloadingJwt(string projectId)
    {
        if (projectToJwtForDownloading == null)
        {
            return null;
        }

        if (projectToJwtForDownloading.ContainsKey(projectId))
        {
            return projectToJwtForDownloading[projectId];
        }
        else
        {
            Log.e("Project <> JWT dictionary doesn't contain jwt for given project");
            return null;
        }
    }

    internal void removeDownloadingJwtTokenFromDict(string projId)
    {
        if (projectToJwtForDownloading == null)
        {
            return;
        }

        projectToJwtForDownloading.Remove(projId);
    }

    /// <summary>
    /// Shows progress 100 under the project's task name, aborts the queue and drops it from the
    /// pool. A failing abort is logged and the entry is still removed. A project with no registered
    /// queue is ignored.
    /// </summary>
    public void cancelDownloadQueue(Project proj, bool resetOnFinishedLastTask = false)
    {
        if (downloadQueuePool.ContainsKey(proj))
        {
            TaskQueueV3<bool> oldTaskQueue = downloadQueuePool[proj];

            try
            {
                ProgressScreen.showProgress(proj.getProjectTaskName(), 100, false);

                // With resetOnFinishedLastTask, the last-task callback is detached before the
                // abort, so it is no longer attached to the cancelled queue.
                if (resetOnFinishedLastTask)
                {
                    oldTaskQueue.OnFinishedLastTask = null;
                }

                oldTaskQueue.AbortAndCancelAllTasks();
            }
            catch (Exception e)
            {
                Log.e("cancel download queue failed! " + e);
            }

            downloadQueuePool.Remove(proj);
        }
    }

    /// <summary>
    /// Builds a fresh queue on the shared slicing scheduler on each call and registers it for the
    /// project. Any existing queue is aborted first, with failures only logged, and is then
    /// overwritten.
    /// </summary>
    public TaskQueueV3<bool> newParentProcessingQueue(Project proj)
    {
        TaskQueueV3<bool> newTaskQueue = new TaskQueueV3<bool>(getSlicingTaskScheduler());

        if (parentProcessingQueuePool.ContainsKey(proj))
        {
            Log.e("addToProcessingQueuePool is triggered more than one!");

            TaskQueueV3<bool> oldTaskQueue = parentProcessingQueuePool[proj];

            try
            {
                oldTaskQueue.AbortAndCancelAllTasks();
            }
            catch (Exception e)
            {
                Log.e("cancel parent processing queue failed! " + e);
            }

            parentProcessingQueuePool[proj] = newTaskQueue;
        }
        else
        {
            parentProcessingQueuePool[proj] = newTaskQueue;
        }

        return newTaskQueue;
    }

    /// <summary>
    /// Only unregisters the queue; it is not aborted.
    /// </summary>
    public void removeParentProcessingQueueFromPool(Project proj)
    {
        if (parentProcessingQueuePool.ContainsKey(proj))
        {
            parentProcessingQueuePool.Remove(proj);
        }
    }

    /// <summary>
    /// Follows the same store-then-abort order as addToDownloadQueuePool, but the queue is created
    /// here on the shared upload scheduler and returned to the caller.
    /// </summary>
    public TaskQueueV3<bool> newUploadQueue(Project proj)
    {
        TaskQueueV3<bool> newTaskQueue = new TaskQueueV3<bool>(getUploadTaskScheduler());

        if (uploadQueuePool.ContainsKey(proj))
        {
            Log.e("addToUploadQueuePool is triggered by the same project more than 1");

            TaskQueueV3<bool> oldTaskQueue = uploadQueuePool[proj];
            uploadQueuePool[proj] = newTaskQueue;

            try
            {
                oldTaskQueue.AbortAndCancelAllTasks();
            }
            catch(Exception e)
            {
                Log.e("cancel upload queue failed! " + e);
            }
        }
        else
        {
            uploadQueuePool.Add(proj, newTaskQueue);
        }

        return newTaskQueue;
    }

    /// <summary>
    /// Unity destroy callback that aborts every queue held in the download and upload pools.
    /// </summary>
    public void OnDestroy()
    {
        foreach(KeyValuePair<Project, TaskQueueV3<bool>> dq in downloadQueuePool)
        {
            dq.Value.AbortAndCancelAllTasks();
        }

        foreach (KeyValuePair<Project, TaskQueueV3<bool>> pq in uploadQueuePool)
        {
            pq.Value.AbortAndCancelAllTasks();
        }
    }

    /// <summary>
    /// Registers on the project a handler for internetConnectivityChanged that invokes the callback
    /// only when the new mode is DATA; the old mode is ignored. Any listener under that event name
    /// is removed before the new one is added.
    /// </summary>
    public static void addEventListenerOnInetChangedOnDataMode(Project projToUpload, Action onInetDataModeChanged)
    {
        projToUpload.RemoveEventListener("internetConnectivityChanged");
        projToUpload.AddEventListener<InternetConnectionHelper.InetMode, InternetConnectionHelper.InetMode>("internetConnectivityChanged", (currentInetMode, oldInetMode) =>
        {
            if (currentInetMode.Equals(InternetConnectionHelper.InetMode.DATA))
            {
                onInetDataModeChanged.InvokeIfNotNull();
            }
        });
    }

    /// <summary>
    /// Logs when the project has no entry. The removed queue is not aborted.
    /// </summary>
    public void removeQueueFromUploadQueuePool(Project holoProj)
    {
        if (uploadQueuePool == null)
        {
            return;
        }

        if (uploadQueuePool.ContainsKey(holoProj))
        {
            uploadQueuePool.Remove(holoProj);
        }
        else
        {
            Log.e("can't find proj=" + holoProj + " in the upload queue");
        }
    }

    /// <summary>
    /// Prunes queues whose tasks have all completed before counting, so the result counts projects
    /// that still have unfinished upload work. After a removal the pool is one shorter, and the i--
    /// makes the loop read index i again instead of advancing.
    /// </summary>
    public int getUploadQueuePoolSize()
    {
        for (int i = 0; i < uploadQueuePool.Count; i++)
        {
            KeyValuePair<Project, TaskQueueV3<bool>> proj = uploadQueuePool.ElementAt(i);
            if (proj.Value.allTasksCompleted())
            {
                uploadQueuePool.Remove(proj.Key);
                i--;
            }
        }

        return uploadQueuePool?.Count ?? 0;
    }

    /// <summary>
    /// Matches by project name rather than by the key object, so a different Project instance with
    /// the same name still finds the queue; if several keys share a name, the first one enumerated
    /// wins. Returns null for an empty pool or when nothing matches.
    /// </summary>
    public TaskQueueV3<bool> getUploadQueue(Project uploadingProj)
    {
        if (uploadQueuePool.isNullOrEmpty())
        {
            return null;
        }

        Project foundProj = uploadQueuePool.Keys.Where(x => x.name == uploadingProj.name).FirstOrDefault();

        if (foundProj == null)
        {
            return null;
        }
        else
        {
            return uploadQueuePool[foundProj];
        }
    }

    /// <summary>
    /// Holds a single pair of project id and token, so only one uploading token is kept at a time;
    /// adding a new one replaces the previous pair.
    /// </summary>
    Pair<string, string> projIdToUploadingJwtToken;

    internal void addUploadingJwtToken(string id, string authToken)
    {
        projIdToUploadingJwtToken = new RenraVo.SimpleUi.Util.Pair<string, string>(id, authToken);
    }

    /// <summary>
    /// This getter and getUploadingJwtToken return null before any token is added and after
    /// resetUploadingToken.
    /// </summary>
    public string getProjectIdOfUploadingJwtToken()
    {
        return projIdToUploadingJwtToken?.first;
    }

    internal string getUploadingJwtToken()
    {
        return projIdToUploadingJwtToken?.second;
    }

    internal void resetUploadingToken()
    {
        projIdToUploadingJwtToken = null;
    }
}
