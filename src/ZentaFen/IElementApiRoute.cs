/*
 * Wraps the backend REST calls for 2D image elements, sections, project roots and JWT tokens in
 * callback-based and Task-based methods with retry. Each request is a UnityWebRequest sent through
 * SendV2. Its success and error handlers either invoke callbacks or complete a
 * TaskCompletionSource. Most element and section calls carry a Bearer token read from the shared
 * HoloUploadHelper instance, which holds an upload token and per-project download tokens. The
 * WithRetry wrappers count maxRetry down on each failure, and on 401 or 403 they first fetch a new
 * token from the auth endpoint and store it in HoloUploadHelper before trying again. An upload
 * call made while no upload token is stored fails locally with code 403, which sends the wrappers
 * down the same renewal path.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using com.zenterio.model;
using JsonFx.Json;
using UcRest;
using RenraVo.SimpleUi;
using UnityEngine;
using UnityEngine.Networking;
using Object = UnityEngine.Object;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.Util;

namespace ZentaFen
{
    public static class IElementApiRoute
    {
        #region Static Properties
        
        /// <summary>
        /// Reported as the status in the element/status pairs of the create methods whenever the
        /// success handler runs, whatever code the server actually sent.
        /// </summary>
        private const long SUCCESS_CODE_200              = 200;
        /// <summary>
        /// Checked together with the upload error body to recognise an element that already exists
        /// on the server.
        /// </summary>
        private const long ERROR_CODE_400                = 400;
        /// <summary>
        /// Together with 403, marks an auth failure; the retry wrappers answer these two codes by
        /// fetching a fresh token before the next attempt.
        /// </summary>
        public const  long ERROR_CODE_401                = 401;
        public const  long ERROR_CODE_403                = 403;
        public const  long ERROR_CODE_404                = 404;
        public const  long ERROR_CODE_503                = 503;
        /// <summary>
        /// Upper bound on uuids per bulk request; uuid lists are chunked by this size before the
        /// bulk endpoint is called.
        /// </summary>
        private const int  MAX_AMOUNT_OF_ITEMS_BULK_2DIMAGE = 1000;
        
        #endregion
        #region Upload jwt

        /// <summary>
        /// Callback variant: each attempt is posted to the main thread, and on success the token is
        /// stored as the upload token for projectId before onAuthenticated runs. With the default
        /// maxRetry of 10, a failing server sees up to 11 requests, and only the last error reaches
        /// onError.
        /// </summary>
        [Obsolete("Use addUploadJwtTokenWithRetryV2")]
        public static void getUploadJwtTokenWithRetry(string projectId, Action onAuthenticated,
            Action<Exception, long> onError, int maxRetry = 10)
        {
            MainThread.InvokeAsync(() =>
            {
                getJwtToken(projectId, newToken =>
                {
                    HoloUploadHelper.instance().addUploadingJwtToken(projectId, newToken);
                    onAuthenticated?.Invoke();
                }, (exc, respCode) =>
                {
                    // maxRetry is captured by the lambda, so the decremented value is what the
                    // recursive call receives; each nested call makes its own main-thread hop.
                    if (maxRetry > 0)
                    {
                        maxRetry--;
                        getUploadJwtTokenWithRetry(projectId, onAuthenticated, onError, maxRetry);
                        return;
                    }

                    onError?.Invoke(exc, respCode);
                });
            });
        }
        
        
        /// <summary>
        /// Any failure is retried, including one thrown while storing the token. Each attempt waits
        /// 100 ms first, and a failed attempt waits another 700 ms. With maxRetry 10, a server that
        /// keeps failing costs 11 requests and 11×100 + 10×700 = 8100 ms of delay before
        /// IElementUploadException is thrown.
        /// </summary>
        public static async Task addUploadJwtTokenWithRetryV2(string projectId, int maxRetry = 10)
        {
            try
            {
                await Task.Delay(100);
                var token = await getJwtTokenV2(projectId);
                HoloUploadHelper.instance(true).addUploadingJwtToken(projectId, token);
            }
            catch (Exception exc)
            {
                if (maxRetry > 0)
                {
                    maxRetry--;
                    await Task.Delay(700);
                    await addUploadJwtTokenWithRetryV2(projectId, maxRetry);
                    return;
                }

                // The failure is logged only after the last attempt; the thrown exception carries
                // projectId and the final error's message, not the exception object.
                Log.e("getJwtTokenV2=> " + exc, null);
                throw new UploadExceptions.IElementUploadException(projectId, exc.Message);
            }
        }

        #endregion
        
        #region Download jwt

        /// <summary>
        /// Same retry scheme as getUploadJwtTokenWithRetry, but the token is stored per project
        /// through addDownloadingJwtForProject, the store that setAuthorizationHeaderForDownload
        /// reads through getDownloadingJwt.
        /// </summary>
        [Obsolete("Use V2")]
        public static void getDownloadJwtTokenWithRetry(string projectId, Action onAuthenticated, Action<Exception, long> onError, int maxRetry = 10)
        {
            MainThread.InvokeAsync(() =>
            {
                // The token request receives projectId as its project argument.
                getJwtToken(projectId, newToken =>
                {
                    HoloUploadHelper.instance().addDownloadingJwtForProject(projectId, newToken);
                    onAuthenticated?.Invoke();
                }, (exc, respCode) =>
                {
                    if (maxRetry > 0)
                    {
                        maxRetry--;
                        getDownloadJwtTokenWithRetry(projectId, onAuthenticated, onError, maxRetry);
                        return;
                    }
                    
                    onError?.Invoke(exc, respCode);
                });
            });
        }
        
        
        /// <summary>
        /// Task variant with no delay: a failure starts the next request at once. After the budget
        /// is spent, a plain Exception with only the last message is thrown, so no response code
        /// reaches the caller.
        /// </summary>
        public static async Task getDownloadJwtTokenWithRetryV2(string projectId, int maxRetry = 10)
        {
            try
            {
                // The request is built from projectId, so the new token is scoped to that project.
                var token = await getJwtTokenV2(projectId);
                HoloUploadHelper.instance().addDownloadingJwtForProject(projectId, token);
            }
            catch (Exception exc)
            {
                if (maxRetry > 0)
                {
                    maxRetry--;
                    // The recursive attempt's outcome is this call's outcome; its final exception
                    // propagates out of this catch block unchanged.
                    await getDownloadJwtTokenWithRetryV2(projectId, maxRetry);
                }
                else
                    throw new Exception(exc.Message);
            }
        }

        #endregion

        #region 2dimages impl
        /// <summary>
        /// Only failures arriving as ExceptionData are handled; other exception types propagate at
        /// once. setUploadAuthorizationHeaderV2 throws synchronously inside
        /// uploadNewImage2dToBackend, so a missing upload token lands here as ExceptionData with
        /// 403 and leads to token renewal.
        /// </summary>
        public static async Task<Image2d>  uploadNewImage2dToBackendWithRetry(Image2d elementToSend, int maxRetry = 10)
        {
            try
            {
                return await uploadNewImage2dToBackend(elementToSend);
            }
            catch (ExceptionData e)
            {
                if (e.responseCode == ERROR_CODE_401 || e.responseCode == ERROR_CODE_403)
                {
                    // The renewal targets whatever project the stored upload token belongs to and
                    // gets the current maxRetry as its own budget. If renewal gives up, its
                    // IElementUploadException leaves this method without further upload attempts.
                    await addUploadJwtTokenWithRetryV2(HoloUploadHelper.instance().getProjectIdOfUploadingJwtToken(), maxRetry);
                    return await retryUploadToBackend(e, elementToSend, maxRetry);
                }

                // A 400 whose body reports unique_violation means the uuid is already stored, so
                // the existing element is fetched and returned instead of retried; that GET has no
                // retry of its own.
                if (e is ExceptionDataForUpload2D exc && exc.responseCode == ERROR_CODE_400 &&
                    exc.uploadResponse?.errorCode == "unique_violation")
                {
                    Log.e("Tried to upload new 2DImage but 2DImage with the following UUID was already uploaded: " + elementToSend.uuid);
                    return await getImage2DFromBackend(elementToSend.uuid);
                }
                
                // Every other ExceptionData, server errors included, is retried immediately with
                // no delay.
                return await retryUploadToBackend(e, elementToSend, maxRetry);
            }
        }
        /// <summary>
        /// Shared tail of the upload retry: at maxRetry 0 the caught exception object is rethrown,
        /// otherwise the upload starts over with one attempt fewer, so a start value of 10 allows
        /// 11 uploads.
        /// </summary>
        private static async Task<Image2d> retryUploadToBackend(Exception e, Image2d elementToSend, int maxRetry = 10)
        {
            if (maxRetry > 0)
            {
                maxRetry--;
                return await uploadNewImage2dToBackendWithRetry(elementToSend, maxRetry);
            }
            
            throw e;
        }
        #endregion
        
        #region Move
        /// <summary>
        /// Single attempt to re-parent an image element from oldRootUuid to newRootUuid; without a
        /// stored upload token, onError gets code 403 and no request is sent.
        /// </summary>
        public static void moveIElement(string iElementsUuid, string oldRootUuid, string newRootUuid, Action onMoved, Action<Exception, long> onError)
        {
            var body = new Dictionary<string, object>
            {
                { "oldRootUuid", oldRootUuid },
                { "newRootUuid", newRootUuid }
            };
            
            var json = Rest.jsonWriter.Write(body);
            var post = UnityWebRequest.Post(UcHoloplayer.Constants.projectApi + UcHoloplayer.Constants.domainName + "/v1/image2ds/" + iElementsUuid+ "/moveToDifferentRootSection", json);
            post.setJsonBody(json);
            if(!setUploadAuthorizationHeader(post, onError))
                return;

            post.SendV2()
                .onSuccess<string>(resp =>
                {
                    
                    
                    // The response text is ignored; only success is signalled.
                    onMoved?.Invoke();
                }).onErrorV2 = (req =>
                {
                    onError?.InvokeIfNotNull(getExceptionFromRequest(req), req.responseCode);
                });
        }

        /// <summary>
        /// One upload attempt whose Task is completed from SendV2's handlers. On failure it faults
        /// with ExceptionDataForUpload2D, whose uploadResponse holds the parsed error body that the
        /// retry wrapper inspects for errorCode.
        /// </summary>
        private static Task<Image2d> uploadNewImage2dToBackend(Image2d elementToSend)
        {
            var json = JsonHelper.newDefaultWriter().Write(elementToSend);
            var post = UnityWebRequest.Post(UcHoloplayer.Constants.projectApi + UcHoloplayer.Constants.domainName + "/v1/image2ds", json);
            post.setJsonBody(json);
            // With no stored upload token, this throws ExceptionData with code 403 out of this
            // method directly, not through the returned task.
            setUploadAuthorizationHeaderV2(post);
            TaskCompletionSource<Image2d> defTask =
                new TaskCompletionSource<Image2d>();
            post.SendV2()
                .onSuccess<Image2d>(resp =>
                {
                    
                    
                    defTask.SetResult(resp);
                }).onErrorV2 = (req =>
                {
                    var exc = new ExceptionDataForUpload2D()
                    {
                       exception = getExceptionFromRequest(req),
                       responseCode = req.responseCode,
                       uploadResponse = req.downloadHandler!=null && !req.downloadHandler.text.isNullOrEmpty() ? Rest.castTo<Image2DUploadResponse>(req.downloadHandler.text) : null
                    };
                    
                    defTask.SetException(exc);
                });
            return defTask.Task;
        }
        
        /// <summary>
        /// Single GET of one element by uuid using the upload token. Errors fault the task with
        /// ExceptionData carrying the response code, with no retry.
        /// </summary>
        public static Task<Image2d> getImage2DFromBackend(string uuid)
        {
            var post = UnityWebRequest.Get(UcHoloplayer.Constants.projectApi + UcHoloplayer.Constants.domainName + "/v1/image2ds/" + uuid);
            
            setUploadAuthorizationHeaderV2(post);
            TaskCompletionSource<Image2d> defTask = new TaskCompletionSource<Image2d>();
            post.SendV2().onSuccess<Image2d>(resp =>
            {
                
                
                defTask.SetResult(resp);
            }).onErrorV2 = (req =>
            {
                var exc = new ExceptionData()
                {
                    exception = getExceptionFromRequest(req),
                    responseCode = req.responseCode
                };
                
                defTask.SetException(exc);
            });
            return defTask.Task;
        }
        
        
        /// <summary>
        /// Same retry scheme as the upload: 401/403 renews the upload token first, any other
        /// ExceptionData just retries, and once maxRetry reaches 0 the last exception is rethrown.
        /// </summary>
        public static async Task<Image2d> updateImage2dInBackendWithRetry(string uuid, long modifiedAt,Dictionary<string,object> modified, int maxRetry = 10)
        {
            try
            {
                return await updateImage2dInBackend(uuid, modifiedAt, modified);
            }
            catch (ExceptionData e)
            {
                if (e.responseCode == ERROR_CODE_401 || e.responseCode == ERROR_CODE_403)
                {
                    await addUploadJwtTokenWithRetryV2(HoloUploadHelper.instance().getProjectIdOfUploadingJwtToken(), maxRetry);
                    return await retryUpdate(e, uuid, modifiedAt, modified, maxRetry);
                }


                return await retryUpdate(e, uuid, modifiedAt, modified, maxRetry);
            }
        }

        /// <summary>
        /// Each repeat rebuilds the whole request, including a fresh JSON conversion of modified.
        /// </summary>
        private static async Task<Image2d> retryUpdate(Exception e, string uuid, long modifiedAt,
            Dictionary<string, object> modified, int maxRetry)
        {
            if (maxRetry > 0)
            {
                maxRetry--;
                return await updateImage2dInBackendWithRetry(uuid, modifiedAt, modified, maxRetry);
            }

            throw e;
        }

        /// <summary>
        /// Builds a PATCH body whose clientVersion is the caller's modifiedAt and whose changes
        /// come from the modified dictionary.
        /// </summary>
        private static Task<Image2d> updateImage2dInBackend(string uuid, long modifiedAt,Dictionary<string,object> modified)
        {
            var reqObj = new Image2dUpdateRequestBody()
            {
                clientVersion = modifiedAt,
                changes = new JsonReader().Read<IElement>(new JsonWriter().Write(modified))
            };

            var json = Rest.jsonWriter.Write(reqObj);
            var post = UnityWebRequest.Post(UcHoloplayer.Constants.projectApi + UcHoloplayer.Constants.domainName + "/v1/image2ds/" + uuid, json);
            // UnityWebRequest.Post only builds the request with its URL and body; setting method
            // here makes the server receive a PATCH.
            post.method = "PATCH";
            post.setJsonBody(json);
            setUploadAuthorizationHeaderV2(post);
            TaskCompletionSource<Image2d> defTask =
                new TaskCompletionSource<Image2d>();
            post.SendV2()
                .onSuccess<Image2d>(resp =>
                {
                    
                    
                    defTask.SetResult(resp);
                }).onErrorV2 = (req =>
                {
                    var exc = new ExceptionData()
                    {
                       exception = getExceptionFromRequest(req),
                       responseCode = req.responseCode
                    };
                    
                    defTask.SetException(exc);
                });
            return defTask.Task;
        }
        
        
        
        /// <summary>
        /// Deletes an element by uuid with the same retry scheme as the update; a successful reply
        /// is parsed as an Image2d and returned.
        /// </summary>
        public static async Task<Image2d> deleteImage2dInBackendWithRetry(string uuid, int maxRetry = 10)
        {
            try
            {
                return await deleteImage2dInBackend(uuid);
            }
            catch (ExceptionData e)
            {
                if (e.responseCode == ERROR_CODE_401 || e.responseCode == ERROR_CODE_403)
                {
                    await addUploadJwtTokenWithRetryV2(HoloUploadHelper.instance().getProjectIdOfUploadingJwtToken(), maxRetry);
                    return await retryDeletion(e, uuid, maxRetry);
                }


                return await retryDeletion(e, uuid, maxRetry);
            }
        }

        private static async Task<Image2d> retryDeletion(Exception e, string uuid, int maxRetry = 10)
        {
            if (maxRetry > 0)
            {
                maxRetry--;
                return await deleteImage2dInBackendWithRetry(uuid, maxRetry);
            }

            throw e;
        }

        #endregion

        #region DB root/sections impl

        /// <summary>
        /// Creates a new DBRoot element and assigns the projId as parent automatically!
        /// </summary>
        public static async Task<IElement> createNewDBRootIdFromServerWithRetry(string projId, int maxRetry = 10)
        {
            // This method has no catch, so only 401/403, including a missing upload token reported
            // as 403, is retried. Any other failure leaves as the exception built from the
            // request.
            var errorTuple = await createNewDBRootIdFromServer(projId);
            var tupleStatusCode = errorTuple.Value;
            if (tupleStatusCode == ERROR_CODE_401 || tupleStatusCode == ERROR_CODE_403)
            {
                // Example with maxRetry 2: request, 401, renewal, recurse with 1; request, 401,
                // renewal, recurse with 0; request, 401, throw. That is maxRetry + 1 requests and
                // maxRetry renewals.
                if (maxRetry <= 0)
                    throw new UploadExceptions.IElementUploadException(projId, tupleStatusCode.ToString());
                // Renewal uses projId itself rather than the project of the stored upload token,
                // as the other wrappers do.
                await addUploadJwtTokenWithRetryV2(projId, maxRetry);
                maxRetry--;
                return await createNewDBRootIdFromServerWithRetry(projId, maxRetry);
            }

            // Reached only when the status is neither 401 nor 403, which for pairs from
            // createNewDBRootIdFromServer means success with code 200.
            var result = errorTuple.Key;

            return result;
        }
        
        /// <summary>
        /// Every exception is caught, so request failures, renewal failures and the exception
        /// thrown for 401/403 each consume one retry. Each attempt's renewal may itself make up to
        /// maxRetry + 1 token requests. After the last attempt, the exception is rethrown with its
        /// stack intact.
        /// </summary>
        public static async Task<SectionResponseJson> createNewSectionWithRetry(string newUuid, string name, int maxRetry = 10)
        {
            try
            {
                var errorTuple = await createNewSection(newUuid, name);
                var tupleStatusCode = errorTuple.Value;
                if (tupleStatusCode == ERROR_CODE_401 || tupleStatusCode == ERROR_CODE_403)
                {
                    // On 401/403 the token is renewed and the status code is thrown, so the catch
                    // below counts the attempt down like any other failure.
                    await addUploadJwtTokenWithRetryV2(HoloUploadHelper.instance().getProjectIdOfUploadingJwtToken(), maxRetry);
                    // The exception names the project of the token just renewed and carries the
                    // status code as its message.
                    throw new UploadExceptions.IElementUploadException(HoloUploadHelper.instance().getProjectIdOfUploadingJwtToken(), tupleStatusCode.ToString());
                }


                return errorTuple.Key;
            }
            catch (Exception)
            {
                if (maxRetry > 0)
                {
                    maxRetry--;
                    return await createNewSectionWithRetry(newUuid, name, maxRetry);
                }
                
                throw;
            }
        }

        /// <summary>
        /// Callback variant for section updates. On 401/403 it renews the upload token through the
        /// obsolete callback path and then repeats with maxRetry lowered by one. All errors count
        /// maxRetry down to 0 before onError runs.
        /// </summary>
        public static void updateSectionElementWithRetry(string uuid, Dictionary<string, object> body, Action<SectionResponseJson> onSectionUpdated, Action<Exception, long> onError, int maxRetry = 10)
        {
            updateSectionElement(uuid, body, onSectionUpdated, (exc, respCode) =>
            {
                // The renewal receives onError directly, so if the callback token path gives up,
                // the caller hears it from there and no further section attempt follows. The
                // renewal also gets the already decremented maxRetry as its own budget.
                if ((respCode == ERROR_CODE_401 || respCode == ERROR_CODE_403) && maxRetry > 0)
                {
                    maxRetry--;
                    getUploadJwtTokenWithRetry(HoloUploadHelper.instance().getProjectIdOfUploadingJwtToken(), () =>
                    {
                        updateSectionElementWithRetry(uuid, body, onSectionUpdated, onError, maxRetry);
                    }, onError, maxRetry);
                    return;
                }
                
                // Non-auth failures retry immediately without touching the token; once maxRetry is
                // 0, any failure reaches onError here.
                if (maxRetry > 0)
                {
                    maxRetry--;
                    updateSectionElementWithRetry(uuid, body, onSectionUpdated, onError, maxRetry);
                    return;
                }
                
                onError?.Invoke(exc, respCode);
            });
        }

        /// <summary>
        /// Built from a Post with an empty body and switched to DELETE; it uses the upload token
        /// and faults with ExceptionData on error.
        /// </summary>
        private static Task<Image2d> deleteImage2dInBackend(string uuid)
        {
            var post = UnityWebRequest.Post(UcHoloplayer.Constants.projectApi + UcHoloplayer.Constants.domainName + "/v1/image2ds/" + uuid, "");
            post.method = "DELETE";
            setUploadAuthorizationHeaderV2(post);
            TaskCompletionSource<Image2d> defTask =
                new TaskCompletionSource<Image2d>();
            post.SendV2()
                .onSuccess<Image2d>(resp =>
                {
                    defTask.SetResult(resp);
                }).onErrorV2 = (req =>
                {
                    var exc = new ExceptionData()
                    {
                        exception = getExceptionFromRequest(req),
                        responseCode = req.responseCode
                    };

                    defTask.SetException(exc);
                    
                });
            return defTask.Task;
        }

        
        /// <summary>
        /// Every error path funnels through here, so each failed request is logged with its error,
        /// response body and URL; the Exception returned by Log.e is what callers pass on.
        /// </summary>
        private static Exception getExceptionFromRequest(UnityWebRequest req)
        {
            return Log.e("Error " + req.error + ",msg=" + req.downloadHandler?.text
                                          + ",req.url=" + req.url);
        }

        /// <summary>
        /// Returns the created root paired with a status: 200 on success, 401/403 as a plain result
        /// so the caller can renew and retry, and any other error as a faulted task. Without a
        /// stored upload token, it completes with (null, 403) and sends nothing.
        /// </summary>
        private static Task<KeyValuePair<IElement, long>> createNewDBRootIdFromServer(string projId)
        {
            TaskCompletionSource<KeyValuePair<IElement, long>> defTask =
                new TaskCompletionSource<KeyValuePair<IElement, long>>();
            Dictionary<string, object> body = new Dictionary<string, object>
            {
                { "createAsRoot", true },
                { "projectLegacyId", projId },
            };
            
            var json = Rest.jsonWriter.Write(body);
            // projId appears both in the URL and as projectLegacyId in the body.
            var post = UnityWebRequest.Post(UcHoloplayer.Constants.projectApi + UcHoloplayer.Constants.domainName + "/v1/projects/" + projId, json);
            post.setJsonBody(json);
            if(!setUploadAuthorizationHeader(post, (exc, responseCode403) =>
            {
                // Filling the task with a 403 pair makes the caller treat a missing token like a
                // rejected one.
                defTask.SetResult(new KeyValuePair<IElement, long>(null, responseCode403));
            }))
                return defTask.Task;

            post.SendV2()
                .onSuccess<IElement>(resp =>
                {
                    
                    defTask.SetResult(new KeyValuePair<IElement, long>(resp, SUCCESS_CODE_200));
                }).onErrorV2 = (req =>
                {
                    var responseCode = req.responseCode;
                    if(responseCode == ERROR_CODE_401 || responseCode == ERROR_CODE_403)
                        defTask.SetResult(new KeyValuePair<IElement, long>(null, responseCode));
                    else
                        defTask.SetException(getExceptionFromRequest(req));
                    
                });

            return defTask.Task;
        }
        /// <summary>
        /// Same status/exception split as createNewDBRootIdFromServer, for a root section created
        /// with the caller's uuid and name.
        /// </summary>
        private static Task<KeyValuePair<SectionResponseJson, long>> createNewSection(string newUuid, string name)
        {
            TaskCompletionSource<KeyValuePair<SectionResponseJson,long>> defTask =
                new TaskCompletionSource<KeyValuePair<SectionResponseJson, long>>();
            Dictionary<string, object> body = new Dictionary<string, object>
            {
                { "createAsRoot", true },
                { "uuid", newUuid },
                { "name", name },
            };
            var json = Rest.jsonWriter.Write(body);
            var post = UnityWebRequest.Post(UcHoloplayer.Constants.projectApi + UcHoloplayer.Constants.domainName + "/v1/sections", json);
            post.setJsonBody(json);
            if(!setUploadAuthorizationHeader(post, (exc, responseCode403) =>
                {
                    defTask.SetResult(new KeyValuePair<SectionResponseJson,long>(null, responseCode403));
                }))
                return defTask.Task;

            post.SendV2()
                .onSuccess<SectionResponseJson>(resp =>
                {
                    
                    defTask.SetResult(new KeyValuePair<SectionResponseJson, long>(resp, SUCCESS_CODE_200));
                }).onErrorV2 = (req =>
                {
                    var responseCode = req.responseCode;
                    if(responseCode == ERROR_CODE_401 || responseCode == ERROR_CODE_403)
                        defTask.SetResult(new KeyValuePair<SectionResponseJson, long>(null, responseCode));
                    else
                        defTask.SetException(getExceptionFromRequest(req));
                    
                });

            return defTask.Task;
        }
        #endregion

        
        #region Get Elements

        /// <summary>
        /// Wraps getAllImage2dElements, whose chunks already go through
        /// getAllImage2dElementsFromBackendWithRetryV2 with its own default budget of 10. With
        /// default budgets, a chunk that keeps failing with a non-auth error is requested 11 × 11 =
        /// 121 times before onError runs.
        /// </summary>
        [Obsolete("use getAllImage2dElementsFromBackendWithRetryV2 instead")]
        public static void getAllImage2dElementsWithRetry(string projId, List<string> uuids,
            Action<List<Image2d>> onSucc, Action<Exception, long> onError, int maxRetry = 10)
        {
            getAllImage2dElements(projId, uuids, onSucc, (exc, respCode) =>
            {
                if ((respCode == ERROR_CODE_401 || respCode == ERROR_CODE_403) && maxRetry > 0)
                {
                    maxRetry--;
                    // Renewal gets the decremented maxRetry as its own budget and passes onError
                    // through, so a renewal that gives up reports straight to the caller.
                    getDownloadJwtTokenWithRetry(projId, () =>
                    {
                        getAllImage2dElementsWithRetry(projId, uuids, onSucc, onError, maxRetry);
                    }, onError, maxRetry);
                    return;
                }
                
                if (maxRetry > 0)
                {
                    maxRetry--;
                    getAllImage2dElementsWithRetry(projId, uuids, onSucc, onError, maxRetry);
                    return;
                }
                onError?.Invoke(exc, respCode);
                
            });
        }
        /// <summary>
        /// Fetches chunk by chunk, in order, one bulk request at a time. The first chunk that still
        /// fails after its retries stops the loop and goes to onError; items from earlier chunks
        /// are dropped and onSucc is not called.
        /// </summary>
        [Obsolete("use getAllImage2dElementsV2 instead")]
        private static async Task getAllImage2dElements(string projId, List<string> uuids,
            Action<List<Image2d>> onSucc, Action<Exception, long> onError)
        {
            // With the 1000-item limit, 2500 uuids become requests of 1000, 1000 and 500.
            var chunks = uuids.ChunkBy(MAX_AMOUNT_OF_ITEMS_BULK_2DIMAGE);
            var onSuccessList = new List<Image2d>();
            foreach (var chunkedUUIDs in chunks)
            {
                var response = await getAllImage2dElementsFromBackendWithRetryV2(projId, chunkedUUIDs);
                var exception = response.Value;
                if (exception != null)
                {
                    onError?.InvokeIfNotNull(exception.exception, exception.responseCode);
                    return;
                }
                    
                onSuccessList.AddRange(response.Key);
            }
                
            onSucc?.InvokeIfNotNull(onSuccessList);
        }
        /// <summary>
        /// Task version of the chunked fetch: returns the items of all chunks in chunk order, or
        /// throws the ExceptionData of the first chunk that still fails after its retries.
        /// </summary>
        public static async Task<List<Image2d>> getAllImage2dElementsV2(string projId, List<string> uuids)
        {
            var chunks = uuids.ChunkBy(MAX_AMOUNT_OF_ITEMS_BULK_2DIMAGE);
            var onSuccessList = new List<Image2d>();
            foreach (var chunkedUUIDs in chunks)
            {
                var response = await getAllImage2dElementsFromBackendWithRetryV2(projId, chunkedUUIDs);
                var exception = response.Value;
                if (exception != null)
                    throw exception;
                    
                onSuccessList.AddRange(response.Key);
            }

            return onSuccessList;
        }
        /// <summary>
        /// Failures come back as the Value of the pair with a null Key, not as a faulted task; the
        /// work is posted to the main thread.
        /// </summary>
        public static Task<KeyValuePair<List<Image2d>, ExceptionData>>
            getAllImage2dElementsFromBackendWithRetryV2(string projId, List<string> uuids, int maxRetry = 10)
        {
            TaskCompletionSource<KeyValuePair<List<Image2d>, ExceptionData>>
                defTask = new TaskCompletionSource<KeyValuePair<List<Image2d>, ExceptionData>>();
            MainThread.InvokeAsync(() =>
            {
                // The worker's own task is only watched for logged errors; the result reaches the
                // caller solely through defTask.
                getAllImage2dElementsWithRetryFromBackendInMainthread(projId, uuids, defTask, maxRetry).LogTaskErrors();
            });
            return defTask.Task;
        }

        /// <summary>
        /// Recursive worker sharing one TaskCompletionSource: every branch either completes it or
        /// hands it to a deeper call, so it is completed once, by the deepest call.
        /// </summary>
        private static async Task getAllImage2dElementsWithRetryFromBackendInMainthread(string projId,
            List<string> uuids, TaskCompletionSource<KeyValuePair<List<Image2d>, ExceptionData>> defTask,
            int maxRetry = 10)
        {
            // One bulk request per attempt; the whole uuid list of this call is sent again on
            // every retry.
            var nullTask = await getAllChunkedImage2dElements(projId, uuids);

            var exception = nullTask.Value;
            if (exception != null)
            {
                // On 401/403 the download token is renewed and the call repeats with maxRetry
                // lowered by one. If renewal throws once it has used up its own retries, the last
                // failure is given back as the result.
                if ((exception.responseCode == ERROR_CODE_401 || exception.responseCode == ERROR_CODE_403) && maxRetry > 0)
                {
                    try
                    {
                        await getDownloadJwtTokenWithRetryV2(projId, maxRetry);
                    }
                    catch (Exception)
                    {
                        defTask.SetResult(nullTask);
                        return;
                    }
                    await getAllImage2dElementsWithRetryFromBackendInMainthread(projId, uuids, defTask, maxRetry - 1);
                    return;
                }

                // Other errors retry at once with no delay; at maxRetry 0 the failed pair itself
                // becomes the result.
                if (maxRetry > 0)
                {
                    maxRetry--;
                    await getAllImage2dElementsWithRetryFromBackendInMainthread(projId, uuids, defTask, maxRetry);
                }
                else
                    defTask.SetResult(nullTask);
            
                return;
            }
        
            // On success the pair holds the element list as Key and null as Value.
            defTask.SetResult(nullTask);
        }

        /// <summary>
        /// One bulk POST using the project's download token. Neither outcome faults the task:
        /// success gives (list, null) and failure gives (null, ExceptionData with the response
        /// code).
        /// </summary>
        private static Task<KeyValuePair<List<Image2d>, ExceptionData>> getAllChunkedImage2dElements(string projId, List<string> chunkedUUIDs)
        {
            TaskCompletionSource<KeyValuePair<List<Image2d>, ExceptionData>> defTask =
                new TaskCompletionSource<KeyValuePair<List<Image2d>, ExceptionData>>();

            // Wrapping the list in BulkUuids makes the JSON body an object holding the uuids, not
            // a bare array.
            var bulkUuidsReq = new BulkUuids{uuids = chunkedUUIDs};
            var json = Rest.jsonWriter.Write(bulkUuidsReq);
            var post = UnityWebRequest.Post(UcHoloplayer.Constants.projectApi + UcHoloplayer.Constants.domainName + "/v1/image2ds/bulk", json);
            post.setJsonBody(json);
            
            setAuthorizationHeaderForDownload(projId, post);

            post.SendV2()
                .onSuccess<List<Image2d>>(resp =>
                {

                    defTask.SetResult(new KeyValuePair<List<Image2d>, ExceptionData>(resp, null));
                }).onErrorV2 = (req =>
                {
                    var exc = new ExceptionData(){exception =  getExceptionFromRequest(req), responseCode = req.responseCode};
                    defTask.SetResult(new KeyValuePair<List<Image2d>, ExceptionData>(null, exc));

                });

            return defTask.Task;
        }

        /// <summary>
        /// Adds the project's download token when one is stored. For projId "-1", or with no stored
        /// token, the request goes out without an Authorization header, and a 401 or 403 reply then
        /// leads the caller into download token renewal.
        /// </summary>
        private static void setAuthorizationHeaderForDownload(string projId, UnityWebRequest post)
        {
            if (projId == "-1")
            {
                return;
            }


            var jwt = HoloUploadHelper.instance().getDownloadingJwt(projId);
                
            if (jwt.isNullOrEmpty())
            {
                return;
            }
                
            setAuthorizationHeader(post, jwt);
                    
            
        }
        #endregion

        
        #region Jwt Token (mainly auth)

        /// <summary>
        /// Requests a token with scope user:project. When projId is neither null nor "-1", the body
        /// also names that project under data.projects with key id; otherwise data stays unset.
        /// </summary>
        [Obsolete("use V2")]
        private static void getJwtToken(string projId, Action<string> jwtToken, Action<Exception, long> onError)
        {
            
            JwtRequestBody jwtReqObj = new JwtRequestBody()
            {
                scopes = new string[]
                {
                    "user:project" 
                }
            };

            if (projId != null && projId != "-1")
            {
                jwtReqObj.data = new JwtRequestData() { projects = new List<Dictionary<string, string>>() };
                Dictionary<string, string> currentDictProjIdElement = new Dictionary<string, string>();
                currentDictProjIdElement.Add("id", projId);
                jwtReqObj.data.projects.Add(currentDictProjIdElement);
            }
            string json = Rest.jsonWriter.Write(jwtReqObj);

            var post = UnityWebRequest.Post(UcHoloplayer.Constants.secureURL + "/v3/auth/token",json);
            post.setJsonBody(json);
            // No Authorization header is added to this request; on success only resp.data.token is
            // passed on.
            post.SendV2()
                .onSuccess<JwtResponseBody>(resp =>
                {

                    jwtToken?.Invoke(resp.data.token);
                }).onErrorV2 = (req =>
                {

                    onError?.InvokeIfNotNull(getExceptionFromRequest(req), req.responseCode);
                });
        }
        /// <summary>
        /// Task twin of getJwtToken with the same request body; it completes with the token string
        /// or faults with the logged request exception, without retry.
        /// </summary>
        private static Task<string> getJwtTokenV2(string projId)
        {
            TaskCompletionSource<string> defTask = new TaskCompletionSource<string>();
            JwtRequestBody jwtReqObj = new JwtRequestBody()
            {
                scopes = new string[]
                {
                    "user:project" 
                }
            };

            if (projId != null && projId != "-1")
            {
                jwtReqObj.data = new JwtRequestData() { projects = new List<Dictionary<string, string>>() };
                Dictionary<string, string> currentDictProjIdElement = new Dictionary<string, string>();
                currentDictProjIdElement.Add("id", projId);
                jwtReqObj.data.projects.Add(currentDictProjIdElement);
            }
            string json = Rest.jsonWriter.Write(jwtReqObj);

            var post = UnityWebRequest.Post(UcHoloplayer.Constants.secureURL + "/v3/auth/token",json);
            post.setJsonBody(json);
            post.SendV2()
                .onSuccess<JwtResponseBody>(resp =>
                {

                    defTask.SetResult(resp.data.token);
                }).onErrorV2 = (req =>
                {

                    defTask.SetException(getExceptionFromRequest(req));
                });
            return defTask.Task;
        }

        /// <summary>
        /// Fetches a token on the main thread and hands it to onRedeemed without storing it or
        /// retrying.
        /// </summary>
        [Obsolete("use V2")]
        public static void jwtAuthorization(string projId, Action<string> onRedeemed, Action<Exception, long> onError)
        {
            MainThread.InvokeAsync(() =>
            {
                getJwtToken(projId, jwtToken =>
                {
                    onRedeemed?.InvokeIfNotNull(jwtToken);
                }, onError);

            });
        }

        /// <summary>
        /// Sends the same request as the renewals, but the token is only returned, not stored in
        /// HoloUploadHelper.
        /// </summary>
        public static async Task<string> jwtAuthorizationV2(string projId)
        {
            return await getJwtTokenV2(projId);
        }
        /// <summary>
        /// Posts a token to the project API's /token/redeem endpoint and passes the raw response
        /// text to onRedeemed.
        /// </summary>
        private static void redeemJwtToken(string jwtToken, Action<string> onRedeemed, Action<Exception, long> onError)
        {
            JwtToken jwtTokenObj = new JwtToken()
            {
                jwt = jwtToken
            };
        
            string json = Rest.jsonWriter.Write(jwtTokenObj);
            var post = UnityWebRequest.Post(UcHoloplayer.Constants.projectApi + UcHoloplayer.Constants.domainName + "/token/redeem",json);
            post.setJsonBody(json);
            
            post.SendV2()
                .onSuccess<string>(resp =>
                {

                    onRedeemed?.Invoke(resp);
                }).onErrorV2 = (req =>
                {

                    onError?.InvokeIfNotNull(getExceptionFromRequest(req), req.responseCode);
                });
        }
        #endregion

        #region Update

        /// <summary>
        /// Single PATCH of a section with the caller's dictionary written unchanged as the JSON
        /// body; without an upload token, onError gets 403 and nothing is sent.
        /// </summary>
        private static void updateSectionElement(string uuid, Dictionary<string, object> body, Action<SectionResponseJson> onSectionUpdated, Action<Exception, long> onError)
        {
            var json = Rest.jsonWriter.Write(body);
            var post = UnityWebRequest.Post(UcHoloplayer.Constants.projectApi + UcHoloplayer.Constants.domainName + "/v1/sections/" + uuid, json);
            post.method = "PATCH";
            post.setJsonBody(json);
            if(!setUploadAuthorizationHeader(post, onError))
                return;

            post.SendV2()
                .onSuccess<SectionResponseJson>(resp =>
                {
                    
                    
                    onSectionUpdated?.Invoke(resp);
                }).onErrorV2 = (req =>
                {
                    onError?.InvokeIfNotNull(getExceptionFromRequest(req), req.responseCode);
                });
        }

        #endregion

        
        #region Set Authorization Header

        /// <summary>
        /// Callback form of the header check: with no stored upload token it logs, calls onError
        /// with 403 and returns false, and the calling method then returns without sending.
        /// </summary>
        [Obsolete("Use V2 instead")]
        private static bool setUploadAuthorizationHeader(UnityWebRequest post, Action<Exception, long> onError)
        {
            var jwt = HoloUploadHelper.instance().getUploadingJwtToken();
            if (jwt.isNullOrEmpty())
            {
                Log.e("jwt token is null or empty!");
                onError?.InvokeIfNotNull(new Exception("Failed setting upload authorization header"), ERROR_CODE_403);
                return false;
            }
            
            setAuthorizationHeader(post, jwt);
            
            return true;
        }
        /// <summary>
        /// Throwing form of the same check: a missing token becomes ExceptionData with 403, which
        /// the Task-based wrappers catch and answer with renewal. When it returns, the result is
        /// always true.
        /// </summary>
        public static bool setUploadAuthorizationHeaderV2(UnityWebRequest post)
        {
            var jwt = HoloUploadHelper.instance().getUploadingJwtToken();
            if (jwt.isNullOrEmpty())
            {
                Log.e("jwt token is null or empty!");
                throw new ExceptionData()
                {
                    exception = new Exception("Failed setting upload authorization header"),
                    responseCode = ERROR_CODE_403
                };
            }
            
            setAuthorizationHeader(post, jwt);
            
            return true;
        }
        
        /// <summary>
        /// Uses the Bearer scheme: a token abc yields the header value "Bearer abc".
        /// </summary>
        private static void setAuthorizationHeader(UnityWebRequest post, string jwt)
        {
            var authVal = "Bearer " + jwt;
            post.SetRequestHeader("Authorization", authVal);
        }
        #endregion

        /// <summary>
        /// Single GET of a section using the upload token rather than a download token; the reply
        /// is parsed as IElement, and errors go to onError with the response code.
        /// </summary>
        public static void getSectionElement(string projId, string sectionUuid, Action<IElement> onSucc, Action<Exception, long> onError)
        {
            var post = UnityWebRequest.Get(UcHoloplayer.Constants.projectApi + UcHoloplayer.Constants.domainName + "/v1/sections/" + sectionUuid);
            if (!setUploadAuthorizationHeader(post, onError))
                return;
            
            post.SendV2()
                .onSuccess<IElement>(resp =>
                {
                    
                    
                    onSucc?.Invoke(resp);
                }).onErrorV2 = (req =>
                {
                    onError?.InvokeIfNotNull(getExceptionFromRequest(req), req.responseCode);
                });
        }
    }
}
