/*
 * Fetches project lists from the backend over HTTP: a paged list of recent projects, the shared
 * projects, and a paged text search. Paging uses the "next" key from each reply, sent back as the
 * "start" query parameter along with a "step" page size; a null or empty key ends paging. The
 * recent list and the search service each keep their latest page and a loading flag as instance
 * state. A page load started while another is still running returns at once, while a new search
 * aborts the request before it. Callback-based responses are turned into Tasks through
 * TaskCompletionSource, and search results are converted into the older Project shape before they
 * are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UnityEngine;
using UnityEngine.Networking;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer {
	public static class RestV2ProjectsRoute {
		
		/// <summary>
		/// Reply envelope for the recent-projects request; of its error fields, only error_v2 is
		/// read, as the error code.
		/// </summary>
		[Serializable]
		private class RecentProjectListResponse {
			public string status;
			public RecentProjectList data;
			public string error;
			public string error_v2;
			[Obsolete]
			public string code;
		}
		[Serializable]
		private class RecentProjectList {
			public List<Project> projects;
			public string next;
		}
		/// <summary>
		/// Holds only the most recent page, not an accumulated list, so callers must collect the
		/// projects delivered by each callback themselves.
		/// </summary>
		public class RecentProjectsList {
			private RecentProjectList currentRecentProjectsPage;
			public bool isNewPageAvailable = true;
			private bool currentlyLoadingNextPage;
			
			[Obsolete("Use v2 instead")]
			public void loadNextPage(Action<List<Project>> onNewOnlineProjectsArrived) {
				if (currentlyLoadingNextPage) {
					return;
				}
				// The first call, with no page yet, always goes through; later calls stop once the
				// previous page had no next key.
				if (!isNewPageAvailable || (currentRecentProjectsPage != null && currentRecentProjectsPage.next == null)) {
					return;
				}
				
				currentlyLoadingNextPage = true;
				string nextKey = currentRecentProjectsPage == null ? null : currentRecentProjectsPage.next;
				loadRecentProjects(newPage => {
					currentRecentProjectsPage = newPage;
					currentlyLoadingNextPage = false;
					// An empty next string also ends paging; for example, next = "" passes the
					// null check above but sets isNewPageAvailable to false here.
					isNewPageAvailable = !newPage.next.isNullOrEmpty();
					
					onNewOnlineProjectsArrived?.Invoke(currentRecentProjectsPage.projects);
				}, (ex, errorCode) => {
					currentlyLoadingNextPage = false;
					// This exception is raised inside the error callback, not by loadNextPage,
					// which has already returned; the flag is cleared first so a later call can
					// retry.
					throw new Exception("Could not load recent projects! Error = " + ex + ". Errorcode = " + errorCode);
				}, nextKey);
			}
			
			[Obsolete("Use v2 instead")]
			private static UnityWebResponse loadRecentProjects(Action<RecentProjectList> onListLoaded, Action<Exception, string> onError, string startOffsetKey = null, int stepSize = 10) {
				var queryParams = new Dictionary<string, string>() {
					{"step", stepSize.ToString() ?? ""}
				};
				if (!startOffsetKey.isNullOrEmpty()) {
					queryParams.Add("start", startOffsetKey);
				}
				UnityWebRequest request = UnityWebRequest.Get(Constants.projectsRecentUrl + RestHelper.queryParamsToString(queryParams));
				
				var response = request.SendV2(61000);
				response.onSuccess<RecentProjectListResponse>(recentProjectsResp => {
					RecentProjectList recentProjects = recentProjectsResp.data;
					// A reply without data or without a projects list is reported through onError,
					// with error_v2 passed as the error code.
					if (recentProjects == null || recentProjects.projects == null) {
						onError.Invoke(new Exception("Returned list was null or empty! Error=" + recentProjectsResp.error_v2), recentProjectsResp.error_v2);
						return;
					}
					onListLoaded.Invoke(recentProjects);
				});
				// Transport-level failures reach onError with a null error code.
				response.setOnError<Exception>(e => onError.InvokeIfNotNull(e, null));
				return response;
			}
			
			/// <summary>
			/// Uses the same guards and state updates as loadNextPage, but failures are wrapped and
			/// rethrown to the awaiting caller after the loading flag is cleared.
			/// </summary>
			public async Task loadNextPageV2(Action<List<Project>> onNewOnlineProjectsArrived) {
				if (currentlyLoadingNextPage) {
					return;
				}
				if (!isNewPageAvailable || (currentRecentProjectsPage != null && currentRecentProjectsPage.next == null)) {
					return;
				}
				
				currentlyLoadingNextPage = true;
				string nextKey = currentRecentProjectsPage == null ? null : currentRecentProjectsPage.next;
				try {
					var response = await loadRecentProjectsV2(nextKey);
					currentRecentProjectsPage = response;
					currentlyLoadingNextPage = false;
					isNewPageAvailable = !response.next.isNullOrEmpty();
					
					onNewOnlineProjectsArrived?.Invoke(currentRecentProjectsPage.projects);
				} catch (Exception e) {
					currentlyLoadingNextPage = false;
					throw new Exception("Could not load recent projects! Error = " + e);
				}
			}
			
			/// <summary>
			/// Completes the returned task exactly once from the response callbacks, either with
			/// the page or with an exception.
			/// </summary>
			private static Task<RecentProjectList> loadRecentProjectsV2(string startOffsetKey = null, int stepSize = 10) {
				TaskCompletionSource<RecentProjectList> tcs = new TaskCompletionSource<RecentProjectList>();
				var queryParams = new Dictionary<string, string>() {
					{"step", stepSize.ToString() ?? ""}
				};
				if (!startOffsetKey.isNullOrEmpty()) {
					queryParams.Add("start", startOffsetKey);
				}
				UnityWebRequest request = UnityWebRequest.Get(Constants.projectsRecentUrl + RestHelper.queryParamsToString(queryParams));
				var response = request.SendV2(61000);
				response.onSuccess<RecentProjectListResponse>(recentProjectsResp => {
					RecentProjectList recentProjects = recentProjectsResp.data;
					if (recentProjects == null || recentProjects.projects == null) {
						var ex = new Exception("Returned list was null or empty! Error=" + recentProjectsResp.error_v2);
						tcs.SetException(ex);
					} else {
						tcs.SetResult(recentProjects);
					}
				});
				response.setOnError<Exception>(e => tcs.SetException(e));
				return tcs.Task;
			}
		}
		
		[Serializable]
		private class SharedProjectsResponse {
			public List<Project> data;
			public string next;
			public string status;
			public string error;
			public string error_v2;
			[Obsolete]
			public string code;
		}
		
		public static Task<List<Project>> loadSharedProjects(string startOffsetKey = null, int stepSize = 5) {
			var tsc = new TaskCompletionSource<List<Project>>();
			// Requests the shared list with a single call to the /v2/projects/shared route and
			// completes the task with the data list.
			var loading = UnityWebRequest.Get(Constants.secureURL + "/v2/projects/shared").SendV2(61000).onSuccess<SharedProjectsResponse>(sharedProjects => {
				if (sharedProjects == null || sharedProjects.data == null) {
					tsc.SetException(new Exception("Returned shared project list was null or empty! Error = " + sharedProjects.error + ". Errorcode = " + sharedProjects.error_v2));
					return;
				}

				tsc.SetResult(sharedProjects.data);
			});
			// Transport errors fault the task directly with the original exception.
			loading.onError = e => { tsc.SetException(e); };
			return tsc.Task;
		}

		[Serializable]
		public class SearchProjectsResponse {
			public List<Project> data;
			public string next;
			public string error;
			public string status { get; set; } 
			public string message { get; set; } 
			public string code { get; set; }
		}
		
		[Serializable]
		public class ProjectListResponseV2 {
			public List<ProjectListData> data { get; set; }
			public string error;
			public string next;
			public string status { get; set; }
			public string message { get; set; }
			public string code { get; set; }
			
			
			/// <summary>
			/// Maps each entry field by field. creatorId falls back from owner to project manager,
			/// lastModifiedInDB becomes 0 when lastCapturedAt is null, and totalSize is fixed at 1.
			/// Each feature flag is true only if its name appears in the features list; for
			/// example, ["p6"] enables p6 alone. userId is "" when no user is logged in.
			/// </summary>
			public List<Project> getLegacyProjectList() {
				return data.Map(p => new Project {
					id = p.project.id,
					name = p.project.name,
					clientName = p.project.client,
					address = p.project.address,
					description = p.project.description,
					createdAt = p.project.createdAt,
					modifiedAt = p.project.modifiedAt,
					accessLevel = p.project.accessLevel,
					archivingState = p.project.state,
					creatorId = p.context?.owner?.id ?? p.context?.projectManager?.id,
					sqftUsed = p.project.area.amount,
					totalSize = 1,
					fileUrl = p.project.fileUrl,
					thumbnailUrl = p.project.thumbnailUrl,
					tags = p.project.tags,
					lastModifiedInDB = p.project.lastCapturedAt ?? 0,
					currentUserRights = new CurrentUserRights {
						permissions = p.permissions,
						userId = UserManager.Instance?.loggedInUser?.userId ?? ""
					},
					features = new ProjectFeatures {
						ft_material_ai = new ProjectFeature {enabled = p.features.Contains("ft_material_ai")},
						ft_image_2d = new ProjectFeature {enabled = p.features.Contains("ft_image_2d")},
						p6 = new ProjectFeature {enabled = p.features.Contains("p6")},
						ft_spotwalk = new ProjectFeature {enabled = p.features.Contains("ft_spotwalk")},
						continuous_capture = new ProjectFeature {enabled = p.features.Contains("continuous_capture")},
					}
				}).ToList();
			}

			/// <summary>
			/// Copies the envelope fields unchanged and swaps data for the converted project list.
			/// </summary>
			public SearchProjectsResponse getLegacyResponce() {
				return new SearchProjectsResponse {
					code = code,
					status = status,
					error = error,
					next = next,
					message = message,
					data = getLegacyProjectList()
				};
			}
			
		}

		/// <summary>
		/// currentRequest is assigned by searchProjects, which lets a newer search abort the
		/// request of an older one that is still running.
		/// </summary>
		public class SearchProjectsListService {
			private SearchProjectsResponse currentSearchProjectsResponse;
			private bool currentlyLoadingNextPage;
			private UnityWebRequest currentRequest;
			private bool isNewPageAvailable = true;

			public async Task<SearchProjectsResponse> search(string searchText) {
				if (currentRequest != null) {
					currentRequest.Abort();
				}

				currentlyLoadingNextPage = true;
				UnityWebRequest request = null;
				try {
					// searchProjects assigns currentRequest before returning, so reading it right
					// away captures this call's own request for the checks below.
					var searchTask = searchProjects(searchText);
					request = currentRequest;
					var response = await searchTask;
					currentSearchProjectsResponse = response?.getLegacyResponce();
					currentlyLoadingNextPage = false;
					// Paging continues only when the raw reply carried a non-empty next key.
					isNewPageAvailable = response != null && !response.next.isNullOrEmpty();
					return currentSearchProjectsResponse;
				} catch (Exception e) {
					Log.e(e);
					// When a newer search has replaced currentRequest, the flag now belongs to
					// that newer call and is left untouched.
					if (request == currentRequest) {
						currentlyLoadingNextPage = false;
					}
					return null;
				} finally {
					// Only clears the request field if it still refers to this call's request, so
					// a newer in-flight request is never forgotten.
					if (request == currentRequest) {
						currentRequest = null;
					}
				}
			}

			/// <summary>
			/// Continues from the stored reply's next key; searchText should match the text of the
			/// earlier search. Returns null when a load is running, when there are no more pages,
			/// or on failure.
			/// </summary>
			public async Task<SearchProjectsResponse> loadNextSearchPage(string searchText) {
				if (currentlyLoadingNextPage) {
					return null;
				}

				if (!isNewPageAvailable ||
				    (currentSearchProjectsResponse != null && currentSearchProjectsResponse.next == null)) {
					return null;
				}

				currentlyLoadingNextPage = true;
				var nextPageKey = currentSearchProjectsResponse?.next;
				try {
					var response = await searchProjects(searchText, nextPageKey);
					currentSearchProjectsResponse = response?.getLegacyResponce();
					currentlyLoadingNextPage = false;
					isNewPageAvailable = response != null && !response.next.isNullOrEmpty();
					return currentSearchProjectsResponse;
				} catch (Exception e) {
					Log.e(e);
					currentlyLoadingNextPage = false;
					return null;
				}
			}

			/// <summary>
			/// Besides building the query (step, search as "" when null, optional start), this
			/// method sets currentRequest as a side effect, which search relies on.
			/// </summary>
			private Task<ProjectListResponseV2> searchProjects(string searchText, string startOffsetKey = null, int stepSize = 10) {
				var queryParams = new Dictionary<string, string>() {
					{"step", stepSize.ToString() ?? ""}, {"search", searchText ?? ""}
				};
				if (!startOffsetKey.isNullOrEmpty()) {
					queryParams.Add("start", startOffsetKey);
				}

				var url = Constants.projectsV3Url + RestHelper.queryParamsToString(queryParams);
				currentRequest = UnityWebRequest.Get(url);
				return currentRequest.SendV3<ProjectListResponseV2>(61000);
			}
		}
	}
}
