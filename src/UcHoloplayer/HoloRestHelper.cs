/*
 * Wraps the backend's REST routes behind static methods: file uploads, project creation and
 * details, project versions and history, password reset, login and the logged-in user, companies,
 * groups, area usage and trials. Coroutine work is posted to the main thread and started on a
 * singleton instance of this MonoBehaviour. Many request methods turn a callback-style Rest or
 * SendV2 call into a Task through a TaskCompletionSource, which is resolved in the success handler
 * and faulted in the error handler. Others report through plain callbacks. Login stores the
 * session id from the response header through UserManager before the logged-in user is fetched, so
 * later calls reuse that session.
 */
using HTTP;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZentaFen;
using ZentaFen.DataModel;
using UcHoloplayer.DataModel;
using UcHoloplayer.UI;
using UcHttp;
using UcRest;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.Helper;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using CaldaDor.DataModel;

namespace UcHoloplayer
{
	/// <summary>
	/// Static helpers for the upload, project, login and company routes; the component instance
	/// exists only so coroutines have a MonoBehaviour to run on, reached through getInstance.
	/// </summary>
	public class HoloRestHelper : MonoBehaviour
	{
		/// <summary>
		/// The NewContext helpers below pass these same four content type strings as literals, so
		/// changing a constant here does not change what jpgFor, zipFor, jsonFor or Mp4For send.
		/// </summary>
		public const string CONTENT_TYPE_JSON = "application/json";

		public const string CONTENT_TYPE_JPEG = "image/jpeg";

		public const string CONTENT_TYPE_MP4 = "video/mp4";

		public const string CONTENT_TYPE_ZIP = "application/zip";

		public const string AUTHENTICATION_ERR = "authentication_error";

		public const string NOT_FOUND_ERR = "not_found_error";

		/// <summary>
		/// Same value as the 403 literal that getLoggedInUserV2 checks to raise an
		/// AuthorizationException; that check does not read this constant.
		/// </summary>
		public const long AUTHORIZATION_ERROR_CODE = 403L;

		/// <summary>
		/// Retry cap for FileUpload and the default retry count for uploadFileV2 and uploadFileV3
		/// whenever the caller passes a value of zero or less.
		/// </summary>
		private static int maxUploadRetry = 10;

		/// <summary>
		/// Delay in seconds before FileUpload starts its next attempt; it is also the number
		/// printed in the retry log lines.
		/// </summary>
		private static float maxWaitingTimeForRetry = 5f;

		private void Start()
		{
		}

		/// <summary>
		/// Marked obsolete with error set to true, so any call site fails to compile; the body
		/// starts the first FileUpload attempt with retry count 0 against Constants.secureURL.
		/// </summary>
		[Obsolete("use uploadFileV2, only use this for onPremise and EU version", true)]
		public static void uploadFile(FileX fileToUpload, UnityAction<HoloUpload.ServerAsset> callback, UnityAction<string> callbackErr)
		{
			if (fileToUpload.isNotNullAndExists())
			{
				startCoroutine(FileUpload(fileToUpload, callback, callbackErr, 0, Constants.secureURL));
				return;
			}
			// A null or missing file is reported once without any retry: through callbackErr if
			// given, otherwise only to the log.
			string text = "Cant upload non-existing file=" + fileToUpload;
			if (callbackErr != null)
			{
				callbackErr(text);
			}
			else
			{
				Log.e(text);
			}
		}

		/// <summary>
		/// Unity's StartCoroutine is an instance method of MonoBehaviour, so the coroutine is
		/// posted to the main thread and started on the singleton, which getInstance creates on
		/// demand. Callers get no handle back and cannot stop it.
		/// </summary>
		public static void startCoroutine(IEnumerator coroutineToStart)
		{
			MainThread.InvokeAsync(delegate
			{
				getInstance().StartCoroutine(coroutineToStart);
			});
		}

		[Obsolete("Use V3 instead", false)]
		public static void uploadFileV2(FileX fileToUpload, Dictionary<string, string> context, UnityAction<string, string> callback, UnityAction<string> callbackErr, int uploadRetry = -1)
		{
			// A null or missing file goes straight to callbackErr, so callbackErr must not be null
			// here.
			if (fileToUpload.isNotNullAndExists())
			{
				// Success is reported only when the server asset carries an upload url; a null
				// asset or null url goes to callbackErr, so callback always receives a non-null
				// url.
				// UploadViaSignedUrl.upload reports the asset as (upload url, md5 hash).
				UploadViaSignedUrl.upload(fileToUpload, context, delegate(string uploadUrl, string md5hash)
				{
					if (uploadUrl != null)
					{
						callback(uploadUrl, md5hash);
					}
					else
					{
						callbackErr("the uploaded asset did not have an upload url!");
					}
				}, callbackErr, (uploadRetry > 0) ? uploadRetry : maxUploadRetry);
			}
			else
			{
				callbackErr("Cant upload non-existing file=" + fileToUpload);
			}
		}

		/// <summary>
		/// Task form of the upload; it returns the response from UploadViaSignedUrl.uploadV2 and
		/// applies the same retry rule as uploadFileV2.
		/// </summary>
		public static async Task<HoloUpload.UploadFileResponseV2> uploadFileV3(FileX fileToUpload, Dictionary<string, string> context, int uploadRetry = -1)
		{
			if (fileToUpload.isNotNullAndExists())
			{
				return await UploadViaSignedUrl.uploadV2(fileToUpload, context, (uploadRetry > 0) ? uploadRetry : maxUploadRetry);
			}
			// Log.e returns the exception it logs, and that exception is thrown, so the returned
			// task faults when the file is null or missing.
			throw Log.e("Can't upload non-existing file = " + fileToUpload);
		}

		/// <summary>
		/// createIfNull defaults to true, so with no argument a HoloRestHelper component is created
		/// if none exists yet.
		/// </summary>
		public static HoloRestHelper getInstance(bool createIfNull = true)
		{
			return Singleton.instance<HoloRestHelper>(createIfNull);
		}

		[Obsolete("use uploadFileV2, only use this for OnPremises", false)]
		public static IEnumerator FileUpload(FileX fileToUpload, UnityAction<HoloUpload.ServerAsset> callback, UnityAction<string> callbackErr = null, int uploadretry = 0, string secureUrl = Constants.secureURL)
		{
			float startTimeUploadUr = Time.realtimeSinceStartup;
			UnityWebRequest request = UnityWebRequest.Get(secureUrl + "/v1/file/generateUploadURL");
			yield return request.Send();
			// Only network errors take this path; a reply with an HTTP error status goes on to
			// parsing, and a body without data then ends in callbackErr with no retry.
			if (request.isNetworkError)
			{
				Log.e("Upload-Retry nr: " + uploadretry + " (file " + fileToUpload.getFileName() + ") will retry in " + maxWaitingTimeForRetry + " s");
				if (uploadretry < maxUploadRetry)
				{
					yield return new WaitForSeconds(maxWaitingTimeForRetry);
					// The retry runs as a new coroutine through startCoroutine; this one then
					// reaches its final yield and ends, so at any moment only one attempt for the
					// file is running.
					startCoroutine(FileUpload(fileToUpload, callback, callbackErr, ++uploadretry, secureUrl));
				}
				else
				{
					Log.e("maximal retry (=" + maxUploadRetry + ") is reached, skip uploading (file " + fileToUpload.getFileName() + ")");
					if (callbackErr != null)
					{
						callbackErr(request.error);
					}
				}
			}
			else
			{
				logTiming("generateUploadURL duration: ", startTimeUploadUr);
				string text = request.downloadHandler.text;
				JSONReader jsonReader = IO.newDefaultJsonReader();
				HoloUpload.GenerateUploadURLResponse generateResponse = jsonReader.Read<HoloUpload.GenerateUploadURLResponse>(text);
				if (generateResponse?.data == null)
				{
					// A missing data object ends the upload at once without retrying; the request
					// error text is used if present, otherwise a generic message naming the file.
					callbackErr?.Invoke(request.error ?? ("Failed to generate upload url for file" + fileToUpload));
					yield break;
				}
				string uploadUrl = generateResponse.data.uploadUrl;
				// The server may return a relative path. In that case it is joined onto secureUrl,
				// so "/upload/x" becomes secureUrl + "/upload/x".
				if (!RestHelper.isAbsoluteUrl(uploadUrl))
				{
					uploadUrl = secureUrl + uploadUrl;
				}
				WWWForm form = new WWWForm();
				// The whole file is read into memory before posting, so memory use grows with the
				// file size.
				form.AddBinaryData("myFile", fileToUpload.readAllBytes(), fileToUpload.getFileName());
				UnityWebRequest www2 = UnityWebRequest.Post(uploadUrl, form);
				float startTimeUpload = Time.realtimeSinceStartup;
				yield return www2.Send();
				if (www2.isNetworkError)
				{
					Log.e("Retry nr: " + uploadretry + " :" + www2.error + " (file " + fileToUpload.getFileName() + ") will retry in " + maxWaitingTimeForRetry + " s");
					if (uploadretry < maxUploadRetry)
					{
						yield return new WaitForSeconds(maxWaitingTimeForRetry);
						startCoroutine(FileUpload(fileToUpload, callback, callbackErr, ++uploadretry, secureUrl));
					}
					else
					{
						Log.e("maximal retry (=" + maxUploadRetry + ") is reached, skip uploading file " + www2.error + " (file " + fileToUpload.getFileName() + ")");
						if (callbackErr != null)
						{
							callbackErr(www2.error);
						}
					}
				}
				else
				{
					logTiming("file " + fileToUpload.getFileName() + " uploaded: ", startTimeUpload);
					bool wasSuccessfull = false;
					try
					{
						string text2 = www2.downloadHandler.text;
						HoloUpload.UploadFileResponse uploadFileResponse = jsonReader.Read<HoloUpload.UploadFileResponse>(text2);
						// The upload counts as successful only when the server's md5 hash equals
						// the local file's hash and the returned upload url is not empty. Any
						// other case gets an error callback and then a retry.
						if (uploadFileResponse.data.md5hash.Equals(fileToUpload.getMd5HashString(-1)) && !uploadFileResponse.data.uploadUrl.isNullOrEmpty())
						{
							// The flag is set before the callback runs, so an exception thrown by
							// the caller's callback is logged but does not cause the file to be
							// uploaded again.
							wasSuccessfull = true;
							callback?.Invoke(uploadFileResponse.data);
						}
						else
						{
							callbackErr?.Invoke("Failed to upload file" + fileToUpload);
						}
					}
					catch (Exception e2)
					{
						Log.e(new Exception("Error in callback after upload done", e2));
					}
					// On this path the error callback may already have run for this attempt; if a
					// retry follows, callbackErr can fire once per failed attempt and still again
					// at the end.
					if (!wasSuccessfull)
					{
						if (uploadretry < maxUploadRetry)
						{
							Log.e("Retry nr: " + uploadretry + " :" + www2.error + " (file " + fileToUpload.getFileName() + ") will retry in " + maxWaitingTimeForRetry + " s");
							yield return new WaitForSeconds(maxWaitingTimeForRetry);
							startCoroutine(FileUpload(fileToUpload, callback, callbackErr, ++uploadretry, secureUrl));
						}
						else
						{
							Log.e("maximal retry (=" + maxUploadRetry + ") is reached, skip uploading file " + www2.error + " (file " + fileToUpload.getFileName() + ")");
							if (callbackErr != null)
							{
								callbackErr(www2.error);
							}
						}
					}
				}
			}
			yield return null;
		}

		public static Dictionary<string, string> jpgFor(Project proj)
		{
			return NewContext(proj, "image/jpeg");
		}

		public static Dictionary<string, string> zipFor(Project proj)
		{
			return NewContext(proj, "application/zip");
		}

		public static Dictionary<string, string> jsonFor(Project proj)
		{
			return NewContext(proj, "application/json");
		}

		public static Dictionary<string, string> Mp4For(Project proj)
		{
			return NewContext(proj, "video/mp4");
		}

		/// <summary>
		/// Builds the upload context map. "projectId" is added only for a non-null project with a
		/// valid id, and "contentType" is always added; a null project with "image/jpeg" gives just
		/// {contentType: image/jpeg}.
		/// </summary>
		public static Dictionary<string, string> NewContext(Project proj, string contentType)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (proj != null && proj.hasValidId())
			{
				dictionary.Add("projectId", proj.id);
			}
			dictionary.Add("contentType", contentType);
			return dictionary;
		}

		private static void logTiming(string text, float generateUploadURLTimestamp)
		{
		}

		public static async Task<HoloResponse> uploadProjectProperties(ProjectUpload p)
		{
			return await sendUploadPostRequest(p);
		}

		/// <summary>
		/// Adapts Rest.post into a Task. An error reply with a non-empty body is parsed and
		/// returned as a normal result rather than as a fault, so callers must check the
		/// HoloResponse itself.
		/// </summary>
		private static Task<HoloResponse> sendUploadPostRequest(ProjectUpload p)
		{
			TaskCompletionSource<HoloResponse> s = new TaskCompletionSource<HoloResponse>();
			new Rest().post<ProjectUpload, HoloResponse>(Constants.secureURL + "/v2/projects", p, delegate(HoloResponse response)
			{
				s.SetResult(response);
			}).setOnErrorV2(delegate(UnityWebRequest req)
			{
				// Only an error with no request, no handler or an empty body faults the task; the
				// null-conditional calls keep the message buildable when req is null.
				if (req == null || req.downloadHandler == null || req.downloadHandler.text.isNullOrEmpty())
				{
					s.SetException(new UploadExceptions.UploadProjectPropertiesException(p, "response Code=" + req?.responseCode + ",error=" + req?.error));
				}
				else
				{
					HoloResponse result = Rest.castTo<HoloResponse>(req.downloadHandler.text);
					s.SetResult(result);
				}
			});
			return s.Task;
		}

		/// <summary>
		/// Posts the JSON payload to the admin update route and reports only success (true) or
		/// failure (false). onResult may be null, because InvokeIfNotNull skips a missing callback.
		/// </summary>
		public static void updateProjectUsingAdminRoute(ProjectUpdateAdminRouteRequest reqPayload, Action<bool> onResult)
		{
			string payload = Rest.jsonWriter.Write(reqPayload);
			UnityWebRequest req = UnityWebRequest.Post(Constants.adminRouteUpdateProject, payload);
			req.setJsonBody(payload);
			req.SendV2().onSuccess(delegate(string resp)
			{
				onResult.InvokeIfNotNull(true);
			}).onError = delegate
			{
				onResult.InvokeIfNotNull(false);
			};
		}

		public static void uploadHoloProjectV2(ProjectUpload p, Action<string> callback)
		{
			string data = IO.newDefaultJsonWriter().Write(p);
			startCoroutine(uploadHoloProjectCoroutine(Constants.secureURL + "/v2/projects", data, callback));
		}

		/// <summary>
		/// The callback gets either the network error text or the response body through the same
		/// string parameter, and it must not be null. Only isNetworkError is checked, so an HTTP
		/// error status still passes its body on.
		/// </summary>
		private static IEnumerator uploadHoloProjectCoroutine(string url, string data, Action<string> callback)
		{
			UnityWebRequest www = UnityWebRequest.Post(url, data);
			www.setJsonBody(data);
			yield return www.Send();
			if (www.isNetworkError)
			{
				Log.e(www.error);
				callback(www.error);
			}
			else
			{
				callback(www.downloadHandler.text);
			}
			yield return null;
		}

		/// <summary>
		/// Completes the thumbnail url, derives the target file from the project and cache folder,
		/// and returns whatever file the downloader's if-needed method returns.
		/// </summary>
		public static async Task<FileX> downloadThumbnailForProject(Downloader d, Project p, FileX projectCacheFolder)
		{
			string thumbnailCompleteUrl = p.thumbnailUrl.getCompleteUrl();
			FileX ret = p.getThumbnailFilename(projectCacheFolder);
			return await d.downloadToFileIfNeededAsyncV2(thumbnailCompleteUrl, ret);
		}

		public static async Task<Project> loadHoloFromUrl(string holoUrl)
		{
			// getProjectIdFor returns -1 for an unknown url, so the guard sends any id that is
			// zero or less to a null result without making a request.
			long id = getProjectIdFor(holoUrl);
			if (id > 0)
			{
				return await downloadProjectDetailsForId(id);
			}
			return null;
		}

		/// <summary>
		/// Takes the id from the first "id=" anywhere in the url, up to the next "&amp;":
		/// "...?id=42&amp;v=1" gives 42. Otherwise it takes the segment after "#player/" up to the
		/// next "/": "...#player/77/view" gives 77. Neither pattern logs a warning and returns -1.
		/// long.Parse throws on a non-numeric id such as "id=abc". Because Contains is used, a key
		/// ending in "id=", such as "uid=", also matches.
		/// </summary>
		public static long getProjectIdFor(string holoUrl)
		{
			if (holoUrl.Contains("id="))
			{
				int startIndex2 = holoUrl.IndexOf("id=") + 3;
				string idAndMore = holoUrl.Substring(startIndex2);
				if (idAndMore.Contains("&"))
				{
					idAndMore = idAndMore.Substring(0, idAndMore.IndexOf("&"));
				}
				return long.Parse(idAndMore);
			}
			if (holoUrl.Contains("#player/"))
			{
				int startIndex = holoUrl.IndexOf("#player/") + 8;
				string idAndMore2 = holoUrl.Substring(startIndex);
				if (idAndMore2.Contains("/"))
				{
					idAndMore2 = idAndMore2.Substring(0, idAndMore2.IndexOf("/"));
				}
				return long.Parse(idAndMore2);
			}
			Debug.LogWarning("Unknown holo-url: " + holoUrl);
			return -1L;
		}

		public static async Task<Project> downloadProjectDetailsForId(long id)
		{
			return await downloadProjectDetailsForIdV2(id.ToString());
		}

		/// <summary>
		/// Resolves with the project only when the response and its data exist and the id is valid.
		/// Anything else faults with the server message, and transport errors pass their exception
		/// through unchanged.
		/// </summary>
		public static Task<Project> downloadProjectDetailsForIdV2(string id)
		{
			TaskCompletionSource<Project> s = new TaskCompletionSource<Project>();
			string baseUrl = Constants.secureURL + "/v2/projects/" + id;
			new Rest().get<HoloProjectResponse>(baseUrl.getCompleteUrl(), delegate(HoloProjectResponse r)
			{
				if (r == null || r.data == null || !r.data.hasValidId())
				{
					s.SetException(new Exception("Could not load details for project " + id + " response=" + r?.message));
				}
				else
				{
					s.SetResult(r.data);
				}
			}).setOnError(delegate(Exception e)
			{
				s.SetException(e);
			});
			return s.Task;
		}

		public static Task<ProjectContext> downloadProjectContext(string id)
		{
			TaskCompletionSource<ProjectContext> s = new TaskCompletionSource<ProjectContext>();
			// On success the task gets resp.data directly, which may be null. On error every
			// failure becomes one generic exception with no status code.
			UnityWebRequest.Get(Constants.secureURL + "/v3/projects/" + id + "/context").SendV2().onSuccess(delegate(ProjectContextResponse resp)
			{
				s.SetResult(resp.data);
			}).onErrorV2 = delegate
			{
				s.SetException(new Exception("Could not load context for project " + id));
			};
			return s.Task;
		}

		/// <summary>
		/// The url is used exactly as given, with no secureURL prefix and no getCompleteUrl, so
		/// callers must pass a full address.
		/// </summary>
		public static Task<Project> downloadProjectDetailsForIdV4(string absoluteUrl)
		{
			TaskCompletionSource<Project> s = new TaskCompletionSource<Project>();
			UnityWebRequest.Get(absoluteUrl).SendV2().onSuccess(delegate(HoloProjectResponse resp)
			{
				s.SetResult(resp.data);
			}).onErrorV2 = delegate
			{
				s.SetException(new Exception("Could not load details for project "));
			};
			return s.Task;
		}

		public static Task<Project> downloadProjectDetailsForIdV3AdminRoute(string projId)
		{
			TaskCompletionSource<Project> s = new TaskCompletionSource<Project>();
			UnityWebRequest req = UnityWebRequest.Get(Constants.secureURL + "/v1/admin/getProjectDetails?projectId=" + projId);
			req.SendV2().onSuccess(delegate(HoloProjectAdminResponse resp)
			{
				// The admin route returns a ProjectAdmin shape, which is copied field by field
				// into a Project.
				Project project = getProjectFromProjAdmin(resp.data);
				s.SetResult(project);
			}).onErrorV2 = delegate
			{
				s.SetException(new Exception("Could not load details for project " + projId));
			};
			return s.Task;
		}

		/// <summary>
		/// Copies only the listed fields; any other Project members keep their default values, so a
		/// new shared field must be added here to survive the admin route.
		/// </summary>
		private static Project getProjectFromProjAdmin(ProjectAdmin data)
		{
			return new Project
			{
				id = data.id,
				clientName = data.clientName,
				modifiedAt = data.modifiedAt,
				projectType = data.projectType,
				creatorId = data.creatorId,
				description = data.description,
				projectHistoryEntries = data.projectHistoryEntries,
				createdAt = data.createdAt,
				fileUrl = data.fileUrl,
				views = data.views,
				address = data.address,
				accessLevel = data.accessLevel,
				sqrftUse = data.sqrftUse,
				lastModifiedInDB = data.lastModifiedInDB,
				rootFolderId = data.rootFolderId,
				archivingState = data.archivingState,
				parentId = data.parentId,
				tags = data.tags,
				totalSize = data.totalSize,
				deleted = data.deleted,
				awards = data.awards,
				name = data.name,
				originalCreatorId = data.originalCreatorId
			};
		}

		private static string getBaseAndCurrentVersionUrl(long id)
		{
			return Constants.secureURL + "/v2/projects/" + id + "/baseAndCurrentVersion";
		}

		private static string getProjectVersionsUrl(string id)
		{
			return Constants.secureURL + "/v2/projects/" + id + "/versions";
		}

		private static string getUrlToArchiveProj(long id)
		{
			return Constants.secureURL + "/v2/projects/" + id + "/archive";
		}

		private static string getUrlToRestoreArchivedProj(long id)
		{
			return Constants.secureURL + "/v2/projects/" + id + "/restore";
		}

		private static string getUrlDownloadCompletedProj(string id)
		{
			return Constants.secureURL + "/v2/projects/" + id + "/downloadCompleted";
		}

		/// <summary>
		/// Sends a PUT with an empty string body to the project's downloadCompleted route and
		/// resolves with the project the server returns; transport errors fault with the original
		/// exception.
		/// </summary>
		public static Task<Project> setProjToDownloadCompleted(Project proj)
		{
			TaskCompletionSource<Project> s = new TaskCompletionSource<Project>();
			new Rest().put<string, HoloProjectResponse>(getUrlDownloadCompletedProj(proj.id), string.Empty, delegate(HoloProjectResponse response)
			{
				s.SetResult(response.data);
			}).setOnError(delegate(Exception e)
			{
				s.SetException(e);
			});
			return s.Task;
		}

		/// <summary>
		/// A null response goes to onError, which may be null here; a transport error calls onError
		/// directly, so onError then must not be null. A null exception is reported as an empty
		/// string.
		/// </summary>
		public static void getArchivedProjects(Action<List<Project>> onSuccess, Action<string> onError)
		{
			new Rest().get<HoloArchivedProjectResponse>(Constants.secureURL + "/v2/projects/archived", delegate(HoloArchivedProjectResponse projectResponse)
			{
				if (projectResponse == null)
				{
					Log.e("Response of " + Constants.secureURL + "/v2/projects/archived is null");
					onError.InvokeIfNotNull("List of archived projects was emtpy");
				}
				else
				{
					// onSuccess is called directly with the data list, which can itself be null.
					onSuccess(projectResponse.data);
				}
			}).setOnError(delegate(Exception e)
			{
				onError(e?.ToString() ?? "");
			});
		}

		/// <summary>
		/// The timestamp goes in the query string: id 5 and timestamp 100 give secureURL +
		/// "/v2/projects/5/baseAndCurrentVersion?timestamp=100", then completed by getCompleteUrl.
		/// On any error OnDownloaded gets null, so it must handle null.
		/// </summary>
		public static void downloadRemoteBaseAndCurrentSlideJson(long id, long timestamp, Action<HoloBaseVersionResponse> OnDownloaded)
		{
			string timestampString = "?timestamp=" + timestamp;
			string baseUrl = getBaseAndCurrentVersionUrl(id);
			baseUrl += timestampString;
			new Rest().get(baseUrl.getCompleteUrl(), OnDownloaded).setOnError(delegate(Exception e)
			{
				Log.e("Cant load holo from " + baseUrl, e);
				OnDownloaded(null);
			});
		}

		/// <summary>
		/// On failure the error is logged and OnDownloaded receives null instead of a version list,
		/// so callers must check for null.
		/// </summary>
		public static void downloadProjectHistory(string id, Action<HoloVersionListResponse> OnDownloaded)
		{
			string baseUrl = getProjectVersionsUrl(id);
			new Rest().get(baseUrl.getCompleteUrl(), OnDownloaded).setOnError(delegate(Exception e)
			{
				Log.e("Cant load holo from " + baseUrl, e);
				OnDownloaded(null);
			});
		}

		/// <summary>
		/// A null email is sent as an empty string. The result is only whether the request
		/// succeeded, not whether any account exists for that address.
		/// </summary>
		internal static void resetPassword(string email, Action<bool> onResult)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("resetpw_email", email ?? "");
			Dictionary<string, object> dictionary2 = dictionary;
			string payload = Rest.jsonWriter.Write(dictionary2);
			UnityWebRequest req = UnityWebRequest.Post(Constants.secureURL + "/v1/auth/resetPw", payload);
			req.setJsonBody(payload);
			req.SendV2().onSuccess(delegate(string resp)
			{
				onResult.InvokeIfNotNull(true);
			}).onError = delegate
			{
				onResult.InvokeIfNotNull(false);
			};
		}

		[Obsolete("Use V2 instead!")]
		public static void loginWithEmailPw(string email, string pw, Action<bool, HoloUser> onLoginResponse)
		{
			Dictionary<string, string> formParams = new Dictionary<string, string>
			{
				{ "userId", email },
				{ "password", pw }
			};
			loginWithEmailPwV3(onLoginResponse, formParams);
		}

		/// <summary>
		/// The bool in the result is true only when the server returned a user with a non-empty
		/// userId after the login request succeeded.
		/// </summary>
		public static async Task<KeyValuePair<bool, HoloUser>> loginWithEmailPwV2(string email, string pw)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add("userId", email);
			dictionary.Add("password", pw);
			Dictionary<string, string> body = dictionary;
			return await loginWithEmailPwV4(body);
		}

		[Obsolete("use V4 instead", false)]
		private static void loginWithEmailPwV3(Action<bool, HoloUser> onLoginResponse, Dictionary<string, string> formParams)
		{
			// The old session cookie is cleared before posting, so the response's session id
			// replaces it and is not mixed with a stale one.
			iOSUtils.clearCookie();
			new Rest().post(Constants.secureURL + "/v1/auth/basicLogin", formParams, delegate(UnityWebRequest www)
			{
				// The JSESSIONID header is split on "=" and the last part kept: "JSESSIONID=abc"
				// gives "abc".
				UserManager.addJsessionCookie(www.getResponseHeaders().getJsessionId().Split("=")
					.Last());
				// The logged-in user is fetched only after the cookie is stored, so that request
				// carries the new session; a faulted fetch reports false and a null user.
				getLoggedInUserV2().ContinueWithV2(delegate(Task<KeyValuePair<bool, HoloUserResponse>> taskWithLoggedInUser)
				{
					if (taskWithLoggedInUser.IsFaulted)
					{
						Log.e(taskWithLoggedInUser.Exception);
						onLoginResponse(false, null);
					}
					else
					{
						bool key = taskWithLoggedInUser.Result.Key;
						HoloUser value = taskWithLoggedInUser.Result.Value?.data;
						onLoginResponse(key, value);
					}
				});
			});
		}

		/// <summary>
		/// Order matters: clear cookies, post the credentials, store the session id from the reply,
		/// then confirm with checkIfUserIsLoggedIn. A failed post faults with a generic message,
		/// and a failed check passes its exception through.
		/// </summary>
		private static Task<KeyValuePair<bool, HoloUser>> loginWithEmailPwV4(Dictionary<string, string> formParams)
		{
			TaskCompletionSource<KeyValuePair<bool, HoloUser>> s = new TaskCompletionSource<KeyValuePair<bool, HoloUser>>();
			CookieJar.Instance.ClearCookies(true);
			UnityWebRequest post = UnityWebRequest.Post(Constants.secureURL + "/v1/auth/basicLogin", formParams);
			post.SendV2().onSuccess(delegate(string resp)
			{
				UserManager.addJsessionCookie(post.getResponseHeaders().getJsessionId().Split("=")
					.Last());
				checkIfUserIsLoggedIn().ContinueWithV2(delegate(Task<KeyValuePair<bool, HoloUser>> task)
				{
					if (task.IsFaulted)
					{
						s.SetException(task.Exception);
					}
					else
					{
						s.SetResult(task.Result);
					}
				});
			}).onErrorV2 = delegate(UnityWebRequest req)
			{
				s.SetException(new Exception("Failed logging in"));
			};
			return s.Task;
		}

		/// <summary>
		/// Reduces the full user response to its data; a null response yields a null user next to
		/// the bool.
		/// </summary>
		private static async Task<KeyValuePair<bool, HoloUser>> checkIfUserIsLoggedIn()
		{
			KeyValuePair<bool, HoloUserResponse> result = await getLoggedInUserV2();
			bool key = result.Key;
			HoloUser value = result.Value?.data;
			return new KeyValuePair<bool, HoloUser>(key, value);
		}

		[Obsolete("Should normally use UserManager.getLoggedInUser instead. Just used by UserManager")]
		public static Task<KeyValuePair<bool, HoloUserResponse>> getLoggedInUserV2()
		{
			TaskCompletionSource<KeyValuePair<bool, HoloUserResponse>> s = new TaskCompletionSource<KeyValuePair<bool, HoloUserResponse>>();
			UnityWebRequest.Get(Constants.secureURL + "/v1/users/getLoggedInUser").SendV2().onSuccess(delegate(HoloUserResponse resp)
			{
				// A successful reply without a user id still resolves, but with false; the
				// response, possibly null, is passed along so callers can inspect it.
				if (resp == null || resp.data == null || resp.data.userId.isNullOrEmpty())
				{
					s.SetResult(new KeyValuePair<bool, HoloUserResponse>(key: false, resp));
				}
				else
				{
					s.SetResult(new KeyValuePair<bool, HoloUserResponse>(key: true, resp));
				}
			}).onErrorV2 = delegate(UnityWebRequest req)
			{
				// Status 403 becomes an AuthorizationException so callers can tell a missing login
				// apart from other failures, which carry their status code in the message.
				if (req.responseCode == 403)
				{
					s.SetException(new RestExceptions.AuthorizationException("getSignedUrlV2"));
				}
				else
				{
					s.SetException(new Exception("Failed getting getSignedUrlV2, respCode=" + req.responseCode));
				}
			};
			return s.Task;
		}

		public static Task<IEnumerable<UserCompany>> GetUserCompanies()
		{
			TaskCompletionSource<IEnumerable<UserCompany>> completionSource = new TaskCompletionSource<IEnumerable<UserCompany>>();
			UnityWebRequest.Get(Constants.secureURL + "/v3/dashboard/company").SendV2().onSuccess(delegate(UserCompanyResponse response)
			{
				// A null response or an empty company list both resolve to an empty list, so a
				// successful task never yields null.
				if (response == null || response.data.isNullOrEmpty())
				{
					completionSource.SetResult(new List<UserCompany>());
				}
				else
				{
					completionSource.SetResult(response.data);
				}
			}).onErrorV2 = delegate(UnityWebRequest request)
			{
				completionSource.SetException(new Exception("Failed getting user companies, respCode=" + request.responseCode));
			};
			return completionSource.Task;
		}

		public static Task<IEnumerable<UserGroup>> GetUserGroups(string companyId)
		{
			TaskCompletionSource<IEnumerable<UserGroup>> completionSource = new TaskCompletionSource<IEnumerable<UserGroup>>();
			UnityWebRequest unityWebRequest = UnityWebRequest.Get(Constants.userGroups(companyId));
			// Asks for JSON explicitly; as with companies, a missing or empty group list resolves
			// to an empty list rather than to null.
			unityWebRequest.SetRequestHeader("Accept", "application/json");
			unityWebRequest.SendV2().onSuccess(delegate(UserGroupResponse response)
			{
				if (response == null || response.data.isNullOrEmpty())
				{
					completionSource.SetResult(new List<UserGroup>());
				}
				else
				{
					completionSource.SetResult(response.data);
				}
			}).onErrorV2 = delegate(UnityWebRequest request)
			{
				completionSource.SetException(new Exception("Failed getting user companies, respCode=" + request.responseCode));
			};
			return completionSource.Task;
		}

		public static Task<UserGroupDetail> GetUserGroupDetails(string companyId, string groupId)
		{
			TaskCompletionSource<UserGroupDetail> completionSource = new TaskCompletionSource<UserGroupDetail>();
			UnityWebRequest unityWebRequest = UnityWebRequest.Get(Constants.userGroupDetails(companyId, groupId));
			unityWebRequest.SetRequestHeader("Accept", "application/json");
			unityWebRequest.SendV2().onSuccess(delegate(UserGroupDetailsResponse response)
			{
				// A missing response or data resolves to a new empty UserGroupDetail instead of
				// null.
				completionSource.SetResult(response?.data ?? new UserGroupDetail());
			}).onErrorV2 = delegate(UnityWebRequest request)
			{
				completionSource.SetException(new Exception("Failed getting user companies, respCode=" + request.responseCode));
			};
			return completionSource.Task;
		}

		/// <summary>
		/// The callback carries false with an empty array when there are no companies, and false
		/// with null when the request failed, so callers can tell the two cases apart by the array.
		/// </summary>
		public static void getUserCompanies(Action<bool, UserCompany[]> onCompaniesResult)
		{
			new Rest().get<UserCompanyResponse>(Constants.secureURL + "/v3/dashboard/company", delegate(UserCompanyResponse resp)
			{
				if (resp == null || resp.data.isNullOrEmpty())
				{
					onCompaniesResult.InvokeIfNotNull(false, Array.Empty<UserCompany>());
				}
				else
				{
					onCompaniesResult.InvokeIfNotNull(true, resp.data);
				}
			}).setOnError(delegate(Exception err)
			{
				Log.e("HoloRestHelper.getUserCompanies caused an error", err);
				onCompaniesResult.InvokeIfNotNull(false, null);
			});
		}

		public static void GetCompanyAreaUsage(string companyID, Action<bool, CompanyUsageData> onUsageResult)
		{
			new Rest().get<CompanyUsageResponse>(Constants.userDashboardUsage(companyID), delegate(CompanyUsageResponse resp)
			{
				// A reply counts as usable only when it includes projectArea; otherwise the
				// callback gets false and null, just as on a request error.
				if (resp?.data?.projectArea == null)
				{
					onUsageResult.InvokeIfNotNull(false, null);
				}
				else
				{
					onUsageResult.InvokeIfNotNull(true, resp.data);
				}
			}).setOnError(delegate(Exception err)
			{
				Log.e("HoloRestHelper.getGetCompanyAreaUsage caused an error", err);
				onUsageResult.InvokeIfNotNull(false, null);
			});
		}

		private static void ShowFreeTrialOverlay()
		{
			// Shows a cancelable overlay with a done button and a localized trial text stretched
			// across the middle of the target.
			TransparentOverlay.showOverlay(delegate(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
			{
				GameObject gameObject = target.aEx_addChild(f.newText(Tex.t("You are now in the free trial period.\n During your trial you can try out all features, including Time Travel and Multi Sheets.")));
				f.initTransformStretchMiddle(gameObject);
			}, cancelable: true, showDoneButton: true, 200);
		}

		private static void ShowMultiSheetTrialOverlay()
		{
			TransparentOverlay.showOverlay(delegate(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
			{
				GameObject gameObject = target.aEx_addChild(f.newText(Tex.t("You are now in the free Multi Sheet Trial.\n During your trial you can create projects with multiple sheets.")));
				f.initTransformStretchMiddle(gameObject);
			}, cancelable: true, showDoneButton: true, 200);
		}

		/// <summary>
		/// Returns true as soon as the request is started; the outcome shows only as an overlay,
		/// and errors are silently dropped.
		/// </summary>
		public static bool applyTrialIfPossible(HoloUser loggedInUser)
		{
			new Rest().get<HoloUserResponse>(Constants.secureURL + "/v2/payments/applyTrial", delegate(HoloUserResponse resp)
			{
				if (resp.data != null)
				{
					// The two checks are exclusive: if both plans report as just activated, only
					// the free trial overlay is shown.
					if (resp.status.Equals("success") && resp.data.isTrialPlanJustActivated())
					{
						ShowFreeTrialOverlay();
					}
					else if (resp.status.Equals("success") && resp.data.isMultiSheetPlanJustActivated())
					{
						ShowMultiSheetTrialOverlay();
					}
				}
			}).setOnError(delegate
			{
			});
			return true;
		}

		/// <summary>
		/// Resolves with the project carried in the response's data. On error the exception that
		/// Log.e returns is used, after it is logged with the status code.
		/// </summary>
		public static Task<Project> uploadProjectPropertiesWithGroup(Project p, string userId, string groupId, string companyId)
		{
			TaskCompletionSource<Project> s = new TaskCompletionSource<Project>();
			sendProjectPropertiesWithGroup(p, userId, groupId, companyId).onSuccess(delegate(HoloResponse x)
			{
				s.SetResult(x.data);
			}).onErrorV2 = delegate(UnityWebRequest req)
			{
				s.SetException(Log.e("Exception uploading the project " + p?.ToString() + " with group. Response code: " + req.responseCode));
			};
			return s.Task;
		}

		/// <summary>
		/// Sends the request that creates the project in the given group of a company; its answer is a HoloResponse.
		/// </summary>
		public static UnityWebResponse sendProjectPropertiesWithGroup(Project p, string userId, string groupId, string companyId)
		{
			// The company id is appended to Constants.companyDashboard, followed by "/project".
			string text = Constants.companyDashboard + companyId + "/project";
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("name", p.name);
			// A null client name is sent as an empty string; the other fields, including a null
			// address, are written as they are.
			dictionary.Add("clientName", (p.clientName == null) ? "" : p.clientName);
			dictionary.Add("address", p.address);
			dictionary.Add("projectManagerIdentity", userId);
			dictionary.Add("accessLevel", p.accessLevel);
			dictionary.Add("groupId", groupId);
			dictionary.Add("sqft", p.sqrftUse);
			Dictionary<string, object> dictionary2 = dictionary;
			string payload = Rest.jsonWriter.Write(dictionary2);
			UnityWebRequest uploadRequest = UnityWebRequest.Post(text, payload);
			uploadRequest.setJsonBody(payload);
			// Returns the pending response object so callers attach their own onSuccess and error
			// handlers, as uploadProjectPropertiesWithGroup does.
			return uploadRequest.SendV2();
		}
	}
}
