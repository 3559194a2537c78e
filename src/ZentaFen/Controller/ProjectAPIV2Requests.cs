/*
 * Reads and writes project elements through the version-2 project API over UnityWebRequest, and
 * turns callback-style responses into awaitable tasks. Each private request method first refreshes
 * the shared upload token when that token belongs to another project. It then sets the
 * authorization header and maps an error body to IElementProjectApiV2Exception, which carries the
 * server's error code and the HTTP status. The public retry wrappers catch that exception and act
 * on its error code: not-found codes become IElementProjectApiV2ProjectNotUsable, and other codes
 * are retried recursively with a decremented counter. Any other exception is rewrapped with the
 * project and element ids in its message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.zenterio.model.projectapiv2;
using Newtonsoft.Json;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Networking;
using UcHoloplayer.Util;
 
namespace ZentaFen.Controller
{
    /// <summary>
    /// Static helpers only; instances hold no state, and the only state the requests share is the
    /// upload token held by HoloUploadHelper.
    /// </summary>
    public class ProjectAPIV2Requests
    {
 
        /// <summary>
        /// Returns all iElements which were created from this device and have the oldElementId as legacyClientIds.
        /// oldElementId is not unique, therefore a list is returned !!! 
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="oldElementId"></param>
        /// <param name="maxRetry"></param>
        /// <returns>a list of ibject which all have the given oldElementId as legacyClientId</returns>
        /// <exception cref="Exception"></exception>
        public static async Task<List<IElementProjectApiV2>> GetIElementLegacySheetWithRetry(string projectId, string oldElementId, int maxRetry = 5)
        {
            // With the default maxRetry of 5, attempts run with 5, 4, 3, 2, 1 and 0, so at most
            // six requests go out before the "after retries" exception.
            try
            {
                return await GetIElementLegacySheet(projectId, oldElementId);
            }
            catch (IElementProjectApiV2Exception e)
            {
                // Not-found errors end the retry at once; the caller gets ProjectNotUsable
                // wrapping the original exception and its status code.
                if (e.error == ProjectAPIV2ErrorResponse.ERROR_ELEMENT_NOT_FOUND
                    || e.error == ProjectAPIV2ErrorResponse.ERROR_PROJECT_NOT_FOUND)
                {
                    // An exception thrown inside a catch block is not caught by the sibling catch
                    // (Exception) below. So this exception, anything thrown by the recursive calls
                    // and the "after retries" exception all reach the caller unwrapped.
                    throw new IElementProjectApiV2ProjectNotUsable(e, e.responseCode);
                }
                else if (maxRetry > 0)
                {
                    maxRetry--;
                    if (e.error == ProjectAPIV2ErrorResponse.ERROR_INSUFFICIENT_PERMISSION
                        || e.error == ProjectAPIV2ErrorResponse.ERROR_INVALID_TOKEN)

                    {
                        // The request method refreshes only when the token's project differs, so a
                        // token rejected for the same project needs this explicit refresh. The
                        // remaining retry count is passed to the refresh.
                        await IElementApiRoute.addUploadJwtTokenWithRetryV2(projectId, maxRetry);
                        return await GetIElementLegacySheetWithRetry(projectId, oldElementId, maxRetry);
                    }
                    else
                    {
                        return await GetIElementLegacySheetWithRetry(projectId, oldElementId, maxRetry);
                    }
                }
                else
                {
                    throw new Exception("GetIElementLegacySheet not possible after retries for project " + projectId + " with oldID " + oldElementId + ". Exception: " + e.Message);
                }
            }
            catch (Exception e)
            {
                // Reached only for failures that are not IElementProjectApiV2Exception, for
                // example anything thrown by the token refresh before the request is sent. The
                // original type is lost and only its Message survives.
                throw new Exception("GetIElementLegacySheet not possible for project " + projectId + " with oldID " + oldElementId + ". Exception: " + e.Message);
            }
        }

        private static async Task<List<IElementProjectApiV2>> GetIElementLegacySheet(string projectId, string oldElementId)
        {
            //make sure we send the request with fresh set token
            if (HoloUploadHelper.instance(true).getProjectIdOfUploadingJwtToken() != projectId)
            {
                // Refreshing only on a project mismatch lets consecutive calls for one project
                // reuse the same token.
                await IElementApiRoute.addUploadJwtTokenWithRetryV2(projectId);
            }

            // The old id goes into the path exactly as given, e.g. project P and id 42 give
            // {route}/P/ielements/legacyclients/42.
            var request = UnityWebRequest.Get(UcHoloplayer.Constants.projectApiV2Route + $"/{projectId}/ielements/legacyclients/{oldElementId}");
            IElementApiRoute.setUploadAuthorizationHeaderV2(request);
            // The success callback completes this source with the list and the error callback
            // faults it, so awaiting its Task turns the callback API into async/await.
            var tcs = new TaskCompletionSource<List<IElementProjectApiV2>>();
            request.SendV2()
                .onSuccess((List<IElementProjectApiV2> resp) => { tcs.SetResult(resp); })
                .onErrorV2 = (UnityWebRequest req) =>
            {
                // The error body is read as ProjectAPIV2ErrorResponse so its error code can steer
                // the retry wrappers. A readable summary of the request and the HTTP status travel
                // with it.
                var projectApiV2ErrorResponse = req.GetResponseAsJson<ProjectAPIV2ErrorResponse>();
                tcs.SetException(new IElementProjectApiV2Exception(projectApiV2ErrorResponse.error, GetExceptionFromRequest(req), req.responseCode));
            };
            return await tcs.Task;
        }

        /// <summary>
        /// Carries the server's error code, an inner exception describing the failed request, and
        /// the HTTP status; the retry wrappers branch only on error.
        /// </summary>
        [Serializable]
        public class IElementProjectApiV2Exception : Exception
        {
            public string error;
            public Exception exception;
            public long responseCode;

            /// <summary>
            /// Chains to the message constructor, so Message reads "...failed with HttpStatusCode
            /// '403' because: 'Error ...'". The exception argument must be non-null because its
            /// Message is read there.
            /// </summary>
            public IElementProjectApiV2Exception(string error, Exception exception, long responseCode)
                : this(
                    $"ProjectAPI V2 request failed with HttpStatusCode '{responseCode}' because: \n'{exception.Message}'")
            {
                this.exception = exception;
                this.responseCode = responseCode;
                this.error = error;
            }

            /// <summary>
            /// These constructors leave error, exception and responseCode at null/0. A wrapper
            /// comparing error then finds no not-found match and takes the retry branch.
            /// </summary>
            public IElementProjectApiV2Exception()
            {
            }

            public IElementProjectApiV2Exception(string message) : base(message)
            {
            }

            public IElementProjectApiV2Exception(string message, Exception inner) : base(message, inner)
            {
            }
        }

        /// <summary>
        /// Returns the iElement with verions number 1 which was created from this device and has the given Id
        /// If no iElement with version number 1 exist, null is returned
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="newElementId"></param>
        /// <param name="maxRetry"></param>
        /// <returns>the iElement with versionNumber=1 which has the given new Id</returns>
        /// <exception cref="Exception"></exception>
        public static async Task<IElementProjectApiV2> GetIElementProjectApiV2WithRetry(string projectId, Guid newElementId, int maxRetry = 5)
        {
            // Same scheme as the legacy lookup, except that every other error, including
            // permission and token errors, is retried without an explicit token refresh.
            try
            {
                return await GetIElementProjectApiV2(projectId, newElementId);
            }
            catch (IElementProjectApiV2Exception e)
            {
                if (e.error == ProjectAPIV2ErrorResponse.ERROR_ELEMENT_NOT_FOUND
                    || e.error == ProjectAPIV2ErrorResponse.ERROR_PROJECT_NOT_FOUND)
                {
                    throw new IElementProjectApiV2ProjectNotUsable(e, e.responseCode);
                }
                else if (maxRetry > 0)
                {
                    maxRetry--;
                    // Each retry repeats the request unchanged; with the default of 5, up to six
                    // requests are made.
                    return await GetIElementProjectApiV2WithRetry(projectId, newElementId, maxRetry);
                }
                else
                {
                    throw new Exception(string.Format("GetIElementProjectApiV2 not possible after retries for project {0} with newID {1}. Exception: {2}", projectId, newElementId, e.Message));
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("GetIElementProjectApiV2 not possible for project {0} with newID {1}. Exception: {2}", projectId, newElementId, e.Message));
            }
        }

        private static async Task<IElementProjectApiV2> GetIElementProjectApiV2(string projectId, Guid newElementId)
        {
            //make sure we send the request with fresh set token
            if (HoloUploadHelper.instance(false).getProjectIdOfUploadingJwtToken() != projectId)
            {
                await IElementApiRoute.addUploadJwtTokenWithRetryV2(projectId);
            }
            // Interpolating the Guid uses its default ToString, the hyphenated "D" form.
            var request = UnityWebRequest.Get(UcHoloplayer.Constants.projectApiV2Route + $"/{projectId}/ielements/{newElementId}");
            IElementApiRoute.setUploadAuthorizationHeaderV2(request);
            var tcs = new TaskCompletionSource<IElementProjectApiV2>();
            request.SendV2()
                .onSuccess((IElementProjectApiV2 resp) => { tcs.SetResult(resp); })
                .onErrorV2 = (UnityWebRequest req) =>
            {
                var projectApiV2ErrorResponse = req.GetResponseAsJson<ProjectAPIV2ErrorResponse>();
                tcs.SetException(new IElementProjectApiV2Exception(projectApiV2ErrorResponse.error, GetExceptionFromRequest(req), req.responseCode));
            };
            return await tcs.Task;
        }

        /// <summary>
        /// Builds a description from the request's error text, the response body and the URL. When
        /// downloadHandler is null, the ?. yields null and the concatenation leaves that part
        /// empty.
        /// </summary>
        private static Exception GetExceptionFromRequest(UnityWebRequest req)
        {
            return new Exception("Error " + req.error
                                          + ",msg=" + req.downloadHandler?.text
                                          + ",req.url=" + req.url);
        }

        /// <summary>
        /// Shape of each entry in the mutation endpoint's reply. SendMutation receives the reply as
        /// a list of these but uses only the fact that it succeeded.
        /// </summary>
        public class MutationResponse
        {
            /// <summary>
            /// The JSON field referenceId is mapped onto Id; status and message bind by their own
            /// names.
            /// </summary>
            [JsonProperty("referenceId")]
            public string Id { get; set; }
            public string status { get; set; }
            public string message { get; set; }
        }

        /// <summary>
        /// Sends the given mutation list to the server
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="mutationList">mutation list to send</param>
        /// <param name="maxRetry">max retries in case of failure (default 10)</param>
        /// <returns>true if response was 200 OK (also with at least one  MutationResponse which have a not accepted result)</returns>
        /// <exception cref="Exception"></exception>
        public static async Task<bool> SendMutationsWithRetry(string projectId, List<IServerMutation> mutationList, int maxRetry = 10)
        {
            // Every IElementProjectApiV2Exception is retried whatever its error code, merge
            // conflicts included. With the default of 10, up to eleven requests go out.
            try
            {
                return await SendMutation(projectId, mutationList);
            }
            catch (IElementProjectApiV2Exception e)
            {
                if (maxRetry > 0)
                {
                    maxRetry--;
                    if (e.error == ProjectAPIV2ErrorResponse.ERROR_MERGE_CONFLICT)
                    {
                        return await SendMutationsWithRetry(projectId, mutationList, maxRetry);
                    }
                    else
                    {
                        return await SendMutationsWithRetry(projectId, mutationList, maxRetry);
                    }
                }
                else
                {
                    // The message embeds the whole mutation list as JSON, so its length grows with
                    // the number of mutations.
                    throw new Exception("SendMutation not possible after retries for project " + projectId + " with mutations "
                                        + JsonHelper.newDefaultWriter().Write(mutationList) + ". Exception: " + e.Message);
                }

            }
            catch (Exception e)
            {
                throw new Exception("SendMutation not possible for project " + projectId + " with mutations "
                                    + JsonHelper.newDefaultWriter().Write(mutationList) + ". Exception: " + e.Message);
            }
        }

        private static async Task<bool> SendMutation(string projectId, List<IServerMutation> videoMutationList)
        {
            //make sure we send the request with fresh set token
            if (HoloUploadHelper.instance(false).getProjectIdOfUploadingJwtToken() != projectId)
            {
                await IElementApiRoute.addUploadJwtTokenWithRetryV2(projectId);
            }

            // The list is serialized once, and the same string serves as the POST body and for
            // setJsonBody.
            var jsonBodyStr = JsonHelper.newDefaultWriter().Write(videoMutationList);
            var request = UnityWebRequest.Post(UcHoloplayer.Constants.projectApiV2Route + $"/mutations/{projectId}", jsonBodyStr);
            request.setJsonBody(jsonBodyStr);
            IElementApiRoute.setUploadAuthorizationHeaderV2(request);
            var tcs = new TaskCompletionSource<bool>();
            // Success only needs the reply to arrive as List<MutationResponse>. The per-mutation
            // status values are not inspected, so true is the only value this task can produce.
            request.SendV2()
                .onSuccess((List<MutationResponse> resp) => { tcs.SetResult(true); })
                .onErrorV2 = (UnityWebRequest req) =>
                {
                    var projectApiV2ErrorResponse = req.GetResponseAsJson<ProjectAPIV2ErrorResponse>();
                    tcs.SetException(new IElementProjectApiV2Exception(projectApiV2ErrorResponse.error, GetExceptionFromRequest(req), req.responseCode));
                };
            return await tcs.Task;
        }

        /// <summary>
        /// Unlike the other requests, this one has no retry wrapper: any error surfaces directly as
        /// IElementProjectApiV2Exception. The raw response text is returned unparsed.
        /// </summary>
        public static async Task<string> GetVideoListMetadataRequest(string projectId)
        {
            //make sure we send the request with fresh set token
            if (HoloUploadHelper.instance(false).getProjectIdOfUploadingJwtToken() != projectId)
            {
                await IElementApiRoute.addUploadJwtTokenWithRetryV2(projectId);
            }

            // Asks for a single page of up to 100 elements filtered to type Video360; further
            // pages are not requested here.
            var request = UnityWebRequest.Get(UcHoloplayer.Constants.projectApiV2Route + $"/{projectId}/ielements?itemsPerPage=100&Type=Video360");
            IElementApiRoute.setUploadAuthorizationHeaderV2(request);
            var tcs = new TaskCompletionSource<string>();
            request.SendV2()
                .onSuccess((string resp) => { tcs.SetResult(resp); })
                .onErrorV2 = (UnityWebRequest req) =>
            {
                var projectApiV2ErrorResponse = req.GetResponseAsJson<ProjectAPIV2ErrorResponse>();
                tcs.SetException(new IElementProjectApiV2Exception(projectApiV2ErrorResponse.error, GetExceptionFromRequest(req), req.responseCode));
            };
            return await tcs.Task;
        }

        /// <summary>
        /// Signals that the project or element was not found on the server; the retry wrappers
        /// throw it at once instead of retrying.
        /// </summary>
        [Serializable]
        public class IElementProjectApiV2ProjectNotUsable : Exception
        {
            public Exception exception;
            public long responseCode;

            public IElementProjectApiV2ProjectNotUsable(Exception exception, long responseCode)
                : this(
                    $"ProjectAPI V2 request failed with HttpStatusCode '{responseCode}' because: \n'{exception.Message}'")
            {
                this.exception = exception;
                this.responseCode = responseCode;
            }

            public IElementProjectApiV2ProjectNotUsable()
            {
            }

            public IElementProjectApiV2ProjectNotUsable(string message) : base(message)
            {
            }

            public IElementProjectApiV2ProjectNotUsable(string message, Exception inner) : base(message, inner)
            {
            }
        }
    }

    /// <summary>
    /// Body of an error reply. error holds one of the codes below and is compared by exact string
    /// equality in the retry wrappers.
    /// </summary>
    internal class ProjectAPIV2ErrorResponse
    {
        public string error;
        public object data;

        public const string ERROR_PROJECT_NOT_FOUND = "project_not_found";
        public const string ERROR_INSUFFICIENT_PERMISSION = "insufficient_permissions";
        public const string ERROR_MERGE_CONFLICT = "merge_conflict";
        public const string ERROR_ELEMENT_NOT_FOUND = "element_not_found";
        public const string ERROR_INVALID_TOKEN = "invalid_token";
    }
}
