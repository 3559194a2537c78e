/*
 * Read-only queries and a sync pass over the shared projectsList of the same partial class. Both
 * list queries return null, not an empty list, when projectsList is null or empty, and a new list
 * otherwise. A permission test decides which projects each query returns or which ones get synced.
 */
using System;
using System.Collections.Generic;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using Project = CaldaDor.DataModel.Project;
using CaldaDor.DataModel;

namespace ZentaFen
{
	public static partial class ProjectStatusManager
	{
		[System.Obsolete]
		public static List<Project> getToursWithStatus(HoloStatus status)
		{
			// A null result means no list or an empty list. A list with no matching status comes
			// back as an empty list.
			if (projectsList.isNullOrEmpty())
			{
				return null;
			}

			List<Project> resultList = new List<Project>();
			projectsList.ForEach(t =>
			{
				if (t.first.status.Equals(status))
				{
					resultList.Add(t.first);
				}
			});

			return resultList;
		}

		public static List<Project> getAllProjCurrentUserAllowedToEditorRead()
		{
			if (projectsList.isNullOrEmpty())
			{
				return null;
			}
			List<Project> projCurrentUserAllowedToEdit = new List<Project>();

			projectsList.ForEach(pair =>
			{
				if (pair.first.hasWritePermission() || pair.first.hasReadPermission())
				{
					projCurrentUserAllowedToEdit.Add(pair.first);
				}
			});

			return projCurrentUserAllowedToEdit;
		}

		/// <summary>
		/// Extension method. With no logged-in user, only projects with an empty creatorId are
		/// allowed. With a user, ownership, write permission or read permission is enough.
		/// </summary>
		public static bool isAllowedInTheMainList(this Project proj)
		{
			HoloUser user = UserManager.Instance.loggedInUser;
			if (user==null)
			{
				//user not logged in. only local projects are allowed to be displayed
				return proj.creatorId.isNullOrEmpty();
			}
			else //user is logged in
			{
				return user.isOwnerOf(proj) || proj.hasWritePermission() || proj.hasReadPermission();
			}
		}

		internal static void syncHolos()
		{
			if (projectsList.isNullOrEmpty()) return; // no projects yet

			// Only projects with write permission are synced; read-only projects are skipped.
			projectsList.ForEach(proj =>
			{
				if(proj.first.hasWritePermission())
					proj.first.syncProject();
			});
		}
	}
}
