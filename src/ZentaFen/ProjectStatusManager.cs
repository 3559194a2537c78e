/*
 * Keeps one lazily built static list of projects, each paired with a bool flag, and manages
 * project sync status on top of it. getTours builds the list on its first call from TourManager.
 * It then moves any project loaded as uploading, downloading or merging back to its pending
 * counterpart; those resets read the same static field through getToursWithStatus, so the field
 * must be assigned before they run. The other methods insert, replace, reorder or remove entries
 * in that shared list, and deleting a project also disposes its element manager, its folder and
 * the project object. validateTransition throws on a small forbidden set of status changes, and
 * only logs changes that are missing from its whitelist.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcRest;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Project = CaldaDor.DataModel.Project;

namespace ZentaFen
{
	public static partial class ProjectStatusManager
	{
		/// <summary>
		/// Shared project list, null until getTours builds it. Every insertion in this class pairs
		/// the project with false. While the list is null, the add and move methods log an error
		/// and return false.
		/// </summary>
		private static FilterableList<Pair<Project,bool>> projectsList;

		/// <summary>
		/// Broadcast through EventBus only when addOrReplaceProject inserts a project that was not
		/// already in the list.
		/// </summary>
		public static string EVENT_PROJECT_ADDED = "Project added to the local list";

		[System.Obsolete("Do NOT use except in a UI")]
		public static FilterableList<Pair<Project, bool>> getTours()
		{
			// When SystemHelper reports edit-mode execution, nothing is loaded and null is
			// returned, so callers must handle a null list.
			if (SystemHelper.isExecutingScriptInEditMode(true))
			{
				return null;
			}

			if (projectsList == null)
			{
				var loadAllTours = TourManager.loadAllToursV2();
				// The field must be set before the three resets below, because getToursWithStatus
				// reads projectsList and returns null while it is null or empty.
				projectsList = new FilterableList<Pair<Project, bool>>(
					loadAllTours.ConvertAll(x => new Pair<Project, bool>(x, false)));
				// Each project loaded in an in-progress status is set back to its pending status,
				// so right after loading no project is marked as transferring.
				resetUploadingToursToUploadPending();

				resetDownloadingToursToPendingDownload();

				resetMergingToursToPendingMerge();
			}
			return projectsList;
		}

		/// <summary>
		/// Merging becomes PendingMerge with no message, a change that validateTransition lists as
		/// allowed. An exception is logged and swallowed, and any projects after the failing one
		/// keep their status.
		/// </summary>
		private static void resetMergingToursToPendingMerge()
		{
			try
			{
				List<Project> mergingTours = getToursWithStatus(HoloStatus.Merging);
				// getToursWithStatus returns null for a null or empty list, so a null result here
				// just means there is nothing to reset.
				if (mergingTours.isNullOrEmpty())
				{
					return;
				}
				foreach (var proj in mergingTours)
				{
					proj.setStatus(HoloStatus.PendingMerge, null, null);
				}
			}
			catch (Exception e)
			{
				Log.e(e);
			}
		}

		/// <summary>
		/// Downloading becomes PendingDownload with a prompt to start the download again.
		/// Downloading to PendingDownload is on the whitelist in validateTransition.
		/// </summary>
		public static void resetDownloadingToursToPendingDownload()
		{
			try
			{
				List<Project> downloadingTours = getToursWithStatus(HoloStatus.Downloading);
				if (downloadingTours.isNullOrEmpty())
				{
					return;
				}

				foreach (var proj in downloadingTours)
				{
					proj.setStatus(HoloStatus.PendingDownload, Tex.t("Pending download. Click here to start downloading"), null);
				}
			}
			catch (Exception e)
			{
				Log.e(e);
			}
		}

		/// <summary>
		/// Unlike the other two resets, this one assigns the status field directly and persists it
		/// with updateJson instead of calling setStatus.
		/// </summary>
		public static void resetUploadingToursToUploadPending()
		{
			try
			{
				List<Project> uploadingTours = getToursWithStatus(HoloStatus.TOUR_STATUS_UPLOADING);
				if (uploadingTours.isNullOrEmpty())
				{
					return;
				}

				foreach (var proj in uploadingTours)
				{
					proj.status = HoloStatus.PENDING_UPLOAD;
					proj.updateJson();
				}
			}
			catch (Exception e)
			{
				Log.e(e);
			}
		}

		/// <summary>
		/// Extension method that schedules a delayed task keyed by "setProjToPendingUpload_" plus
		/// the project's string form, with a delay argument of 1000. The task then runs an internet
		/// check with the argument 1.5f, and the callback picks a status message.
		/// </summary>
		public static void setProjToPendingUpload(this Project proj)
		{
			DelayedTaskExecutor.instance(true).addDelayedTask("setProjToPendingUpload_"+proj, 1000,
				() => {
					InternetConnectionHelper.hasInternet(
						hasInet =>
						{
							// The check runs inside the callback because an upload may have
							// started (or even ended) during the delay or the internet check.
							if (!proj.hasUnsyncedChanges())
							{
								//project is now preparing, uploading or synced -> keep its current status
								return;
							}

							// Message choice: with no internet the text is "Waiting for internet
							// connection"; with internet but no logged-in user it is "Waiting for
							// user login"; with both it is "Pending upload...".
							if (hasInet)
							{
								if (UserManager.Instance.loggedInUser == null)
								{
									updateToPendingUploadWithMessage(proj, Tex.t("Waiting for user login"));
								}
								else //has inet AND a user is logged in
								{
									updateToPendingUploadWithMessage(proj, Tex.t("Pending upload..."));
								}
							}
							else
							{
								updateToPendingUploadWithMessage(proj, Tex.t("Waiting for internet connection"));
							}
						},
						1.5f);
				});
		}

		private static void updateToPendingUploadWithMessage(Project proj,string message)
		{
			// If the project is already pending upload, only the UI text changes, so no
			// PENDING_UPLOAD to PENDING_UPLOAD status change is made. Otherwise setStatus applies
			// both the status and the message.
			if (proj.isStatusPendingUpload())
			{
				proj.setStatusMessageInUi(message);
			}
			else
			{
				proj.setStatus(HoloStatus.PENDING_UPLOAD, message, null);
			}
		}

		/// <returns>true if the project was actually added</returns>
		public static bool addOrReplaceProject(Project project)
		{
			// Without a built list there is nothing to add to; the call is logged and reported as
			// not added.
			if (projectsList == null)
			{
				Log.e("trying to addOrReplace projectlist, but projectsList == null, proj: " + project);
				return false;
			}
			if (!projectsList.ContainsProjectV2(project))
			{
				// New projects go to the front, at index 0, and are announced with
				// EVENT_PROJECT_ADDED. Existing ones fall through to the replace path below.
				projectsList.Insert(0,new Pair<Project,bool>(project,false), true);
				EventBus.Broadcast(EVENT_PROJECT_ADDED);
				return true;
			}

			// Finds the existing pair with the same matching rule as getPairFromList: by id when
			// the listed project has no file name, otherwise by file name.
			Pair<Project,bool> toReplace = getPairFromList(projectsList, project);

			// An existing entry is replaced only when it holds a different instance; if it holds
			// this same instance, nothing changes and false is returned.
			if (toReplace.first == project)
			{
				//project here and parameter are the same instance
				return false;
			}
			
			// The Replace result decides both the return value and whether the old project gets
			// destroyed.
			bool success = projectsList.Replace(toReplace, new Pair<Project,bool>(project,false));

			if (success)
			{
				// The old pair's project is destroyed only after a successful replace. Here it is
				// a different object from the one just inserted.
				toReplace.first.Destroy();
			}

			return success;

		}

		/// <returns>true if the project was actually modified</returns>
		public static bool moveProjectOnTopOfList(Project project)
		{
			// The list must exist; otherwise the call is logged and nothing changes.
			if (projectsList == null)
			{
				Log.e("trying to move projectlist, but projectsList == null, proj: " + project);
				return false;
			}
			if (projectsList.ContainsProjectV2(project))
			{
				// The project is not moved on its own. The whole list is sorted with
				// compareByDateTimeV2, so its position depends on that comparison. True is
				// returned whenever the project is present, even if the order did not change.
				projectsList.Sort(((a,b) =>
					TourManager.compareByDateTimeV2(a.first, b.first)));
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the first pair whose project matches, or null if none does. Example: a listed
		/// project with an empty projectFileName and id 7 matches a proj with id 7. A listed
		/// project with file name "a" matches only a proj whose projectFileName is "a".
		/// </summary>
		private static Pair<Project,bool> getPairFromList(FilterableList<Pair<Project,bool>> listProj, Project proj)
		{
			Pair<Project,bool> existingProject = null;
			foreach (var projectInList in listProj)
			{
				if (projectInList.first.projectFileName.isNullOrEmpty())
				{
					if (projectInList.first.id.Equals(proj.id))
					{
						existingProject = projectInList;
						break;
					}
				}
				else if (projectInList.first.projectFileName.Equals(proj.projectFileName))
				{
					existingProject = projectInList;
					break;
				}
			}
			return existingProject;
		}

		public static void deleteHoloFromDevice(Project projectToDelete)
		{
			if (IElementManager.instance(projectToDelete) != null)
			{
				// The injector key is read before Dispose, because it is needed afterwards to
				// unregister the IElementManager provider.
				var elementManagerUnregisterKey = IElementManager.instance(projectToDelete).iElementManagerInjector;

				IElementManager.instance(projectToDelete).Dispose();

				IoC.unregisterProvider<IElementManager>(elementManagerUnregisterKey);
			}

			// Everything after the element manager cleanup, including folder deletion and Destroy,
			// runs only when the list has entries. With a null or empty list the error is logged
			// and the folder stays on disk.
			if (!projectsList.isNullOrEmpty())
			{
				var existingProject = getPairFromList(projectsList, projectToDelete);

				if (existingProject!= null)
				{
					projectsList.Remove(existingProject);
				}

				//delete project and dispose it after
				if (projectToDelete.getProjectFolder(true).exists)
				{
					// The folder is deleted before the slide container and the project are
					// destroyed.
					projectToDelete.getProjectFolder(true).delete();
				}
				projectToDelete.destroyCurrentSlideContainer();
				projectToDelete.Destroy();
				
			}
			else
			{
				Log.e("project list is empty. Can't delete proj:" + projectToDelete);
			}
		}


		/// <summary>
		/// Appends at the end of the list, not the front, with no event and no replacement; a
		/// project already in the list is left as it is.
		/// </summary>
		public static void insertTour(Project newCreatedTour)
		{
			if (!projectsList.ContainsProjectV2(newCreatedTour))
			{
				projectsList.Add(new Pair<Project, bool>(newCreatedTour, false));
			}
		}


		public static void validateTransition(HoloStatus oldS, HoloStatus newS, StackTrace stackTraceOfErr)
		{
			if (isStatusTransitionForbidden(oldS, newS))
			{
				// Log.e returns the exception it logs, so a forbidden change is both logged and
				// thrown.
				throw Log.e((new InvalidStatusTransitionException("status transition isn't allowed! " + oldS + "->" + newS)));
			}
			if (oldS == HoloStatus.Synced && newS == HoloStatus.Synced)
			{
				Log.e("Project old status was synced and new status as well!");
			}

			// An unchanged status passes without checks, apart from the Synced to Synced error
			// logged above.
			if (oldS == newS)
			{
				// don't need to log if the status has not changed
			}
			else if (allowed(oldS, newS, HoloStatus.TOUR_STATUS_INIT, HoloStatus.PENDING_UPLOAD)
			         || allowed(oldS, newS, HoloStatus.PENDING_UPLOAD, HoloStatus.TOUR_STATUS_INIT)
			         || allowed(oldS, newS, HoloStatus.TOUR_STATUS_INIT, HoloStatus.PendingDownload)
			         || allowed(oldS, newS, HoloStatus.PENDING_UPLOAD, HoloStatus.TOUR_STATUS_UPLOADING)
			         || allowed(oldS, newS, HoloStatus.TOUR_STATUS_UPLOADING, HoloStatus.Synced)
			         || allowed(oldS, newS, HoloStatus.TOUR_STATUS_UPLOADING,HoloStatus.UPLOAD_FAILURE)
			         || allowed(oldS, newS, HoloStatus.TOUR_STATUS_UPLOADING, HoloStatus.Merging)
			         || allowed(oldS, newS, HoloStatus.PENDING_UPLOAD, HoloStatus.UPLOAD_FAILURE)
			         || allowed(oldS, newS, HoloStatus.PendingDownload, HoloStatus.HasOnlineChanges)
			         || allowed(oldS, newS, HoloStatus.IsNotFullyDownloaded, HoloStatus.HasOnlineChanges)
			         || allowed(oldS, newS, HoloStatus.Synced, HoloStatus.HasOnlineChanges)
			         || allowed(oldS, newS, HoloStatus.Synced, HoloStatus.TOUR_STATUS_INIT)
			         || allowed(oldS, newS, HoloStatus.Synced, HoloStatus.Downloading)
			         || allowed(oldS, newS, HoloStatus.TOUR_STATUS_INIT, HoloStatus.Downloading)
			         || allowed(oldS, newS, HoloStatus.HasOnlineChanges, HoloStatus.PendingDownload) // automatic sync
			         || allowed(oldS, newS, HoloStatus.PendingDownload, HoloStatus.Downloading)
			         || allowed(oldS, newS, HoloStatus.Downloading, HoloStatus.IsNotFullyDownloaded)
			         || allowed(oldS, newS, HoloStatus.HasOnlineChanges, HoloStatus.IsNotFullyDownloaded)
			         || allowed(oldS, newS, HoloStatus.Synced, HoloStatus.IsNotFullyDownloaded)
			         || allowed(oldS, newS, HoloStatus.IsNotFullyDownloaded, HoloStatus.PendingDownload) // automatic sync
			         || allowed(oldS, newS, HoloStatus.Downloading, HoloStatus.Synced)
			         || allowed(oldS, newS, HoloStatus.Merging, HoloStatus.TOUR_STATUS_UPLOADING)
			         || allowed(oldS, newS, HoloStatus.Merging, HoloStatus.PendingMerge)
			         || allowed(oldS, newS, HoloStatus.PendingMerge, HoloStatus.Merging)
			         || allowed(oldS, newS, HoloStatus.Downloading, HoloStatus.PendingDownload)
			         || allowed(oldS, newS, HoloStatus.UPLOAD_FAILURE, HoloStatus.PENDING_UPLOAD))
			{
			}
			else
			{
				// some invalid status transition was detected:
				Log.e("Invalid transition from project.status " + oldS + " => " + newS + " \n"
				                                                                     + "stack trace: \n" + stackTraceOfErr);
			}
		}

		private static bool isStatusTransitionForbidden(HoloStatus oldS, HoloStatus newS)
		{
			//those two states happen when the project is opened for the first time and we have a network connection
			if (oldS == HoloStatus.TOUR_STATUS_INIT || oldS == HoloStatus.PendingDownload)
			{
				// validateTransition runs this check before its whitelist, so these pairs throw
				// regardless of what the whitelist says.
				if (newS == HoloStatus.IsNotFullyDownloaded || newS == HoloStatus.HasOnlineChanges || newS == HoloStatus.Synced)
				{
					return true;
				}
			}
			return false;
		}


		private static bool allowed(HoloStatus oldStatus, HoloStatus newStatus, HoloStatus o, HoloStatus n)
		{
			// True only for an exact match of both the old and the new status.
			return oldStatus == o && newStatus == n;
		}

		public static Sprite getStatusImage(HoloStatus status)
		{
			switch (status)
			{
				// Several statuses share an icon. INIT, PENDING_UPLOAD and any unlisted status get
				// progress1, and FINISHED and Synced both get progress4. The asset is loaded on
				// every call.
				case HoloStatus.TOUR_STATUS_INIT:
					return IO.loadAsset<Sprite>("UcHoloplayer/Icons/yellow/ic_progress1");
				case HoloStatus.TOUR_STATUS_COPYING:
					return IO.loadAsset<Sprite>("UcHoloplayer/Icons/yellow/ic_progress2");
				case HoloStatus.PENDING_UPLOAD:
					return IO.loadAsset<Sprite>("UcHoloplayer/Icons/yellow/ic_progress1");
				case HoloStatus.HasOnlineChanges:
					return IO.loadAsset<Sprite>("UcHoloplayer/Icons/yellow/ic_cloud_download");
				case HoloStatus.TOUR_STATUS_UPLOADING:
					return IO.loadAsset<Sprite>("UcHoloplayer/Icons/yellow/ic_progress3");
				case HoloStatus.TOUR_STATUS_FINISHED:
					return IO.loadAsset<Sprite>("UcHoloplayer/Icons/yellow/ic_progress4");
				case HoloStatus.Synced:
					return IO.loadAsset<Sprite>("UcHoloplayer/Icons/yellow/ic_progress4");
				default:
					return IO.loadAsset<Sprite>("UcHoloplayer/Icons/yellow/ic_progress1");
			}
		}
		/// <summary>
		/// Attaches the slide container first, then adds the project to the end of the list if it
		/// is not already there.
		/// </summary>
		internal static void connect(Project p, SlideContainer sc)
		{
			p.setSlideContainer(sc);
			insertTour(p);
		}
	}
}
