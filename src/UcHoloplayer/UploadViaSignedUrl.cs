/*
 * Uploads a local file to storage through a pre-signed URL. A GET to the secure backend's
 * signedUrl route returns the target URL, content type and extra headers; a coroutine then PUTs
 * the file bytes there, checks the MD5 hash and reports the query-free upload URL with the hash.
 * Two flows share that PUT coroutine. The callback-based upload fetches a fresh URL and re-uploads
 * on the next frame after an error. The Task-based uploadV2 bridges the coroutine through a
 * TaskCompletionSource and retries by recursing through retryUploadV2, stopping at once when a 403
 * on the URL request becomes an AuthorizationException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static HoloUpload;
using ZentaFen;
using UcRest;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;

namespace UcHoloplayer
{
    public static class UploadViaSignedUrl
    {
        private const float delayBeforeRetry = 5f;

        /// <summary>
        /// this version retries getting a new signedURL when the file upload on the signedURL failed,
        /// which you could try but means having double the upload file calls.
        /// uploadV2 works differently. it will only retry get a new signedURl 
        /// and then the file gets uploaded only once
        /// </summary>
        [Obsolete("Use v2 instead")]
        public static void upload(FileX fileToUpload,
            Dictionary<string, string> context,
            UnityAction<string, string> callback,
            UnityAction<string> callbackErr,
            int uploadRetry)
        {
            // Shared by the URL request and the PUT. While retries remain, it logs and restarts
            // the whole upload one frame later with one fewer retry; otherwise it hands the error
            // to callbackErr. With uploadRetry = 2 that gives up to three attempts, each fetching
            // a new signed URL.
            Action<string> retryOrReturnError = error =>
            {
                if (uploadRetry > 0)
                {
                    Log.e($"UploadError: retries left={uploadRetry}, error={error} -- file {fileToUpload.getFileName()}");
                    MainThread.getInstance().execOnNextFrame(() => { upload(fileToUpload, context, callback, callbackErr, uploadRetry - 1); });
                }
                else
                {
                    callbackErr(error);
                }
            };
            getSignedUrl(
                context,
                resp =>
                {
                    if (resp == null || !resp.error.isNullOrEmpty())
                    {
                        if (resp != null && !resp.error.isNullOrEmpty())
                        {
                            retryOrReturnError(resp.error);
                        }
                    }
                    else
                    {
                        // Only a non-null response without an error string starts the PUT, whose
                        // failures also go through retryOrReturnError.
                        MainThread.startCoroutine(uploadToSignedUrl(fileToUpload, resp, callback, retryOrReturnError));
                    }
                },
                retryOrReturnError
            );
        }


        /// <summary>
        /// Resolves with the upload URL and hash, or throws. Any failure other than
        /// AuthorizationException, from either the URL request or the PUT, uses up one attempt.
        /// uploadRetry = 3 allows at most three attempts before retryUploadV2 throws
        /// UploadFileErrorException, and a value of 1 or less allows only one.
        /// </summary>
        public static async Task<UploadFileResponseV2> uploadV2(FileX fileToUpload, Dictionary<string, string> context, int uploadRetry)
        {
            try
            {
                var signedUrlResponse = await getSignedUrlV2(context);
                // The coroutine reports through callbacks, so this source turns its success or
                // error into the awaited task. Errors become UploadFileErrorException and land in
                // the catch below.
                var tcs = new TaskCompletionSource<UploadFileResponseV2>();

                MainThread.startCoroutine(uploadToSignedUrl(
                    fileToUpload,
                    signedUrlResponse,
                    (uploadUrl, md5hash) =>
                    {
                        var result = new UploadFileResponseV2 { uploadUrl = uploadUrl, md5hash = md5hash };
                        tcs.SetResult(result);
                    },
                    errorString => { tcs.SetException(new RestExceptions.UploadFileErrorException(errorString)); }
                ));

                return await tcs.Task;
            }
            catch (Exception e)
            {
                // Authorization failures are rethrown without using up any retries.
                if (e is RestExceptions.AuthorizationException)
                {
                    Log.e("couldn't get signedUrl. User not logged in!");
                    throw;
                }
                else
                {
                    // The counter is decremented before the call, so the next attempt sees one
                    // fewer; e.Message carries the cause into the log.
                    return await retryUploadV2(fileToUpload, context, --uploadRetry, e.Message);
                }
            }
        }


        /// <summary>
        /// Starts a fresh uploadV2 while the count is above zero. Exceptions from that nested call
        /// propagate through here to the original caller.
        /// </summary>
        private static async Task<UploadFileResponseV2> retryUploadV2(FileX fileToUpload, Dictionary<string, string> context, int remainingUploadRetry, string errorMessage)
        {
            if (remainingUploadRetry > 0)
            {
                Log.e($"UploadError: retries left = {remainingUploadRetry}, error = {errorMessage} -- file {fileToUpload.getFileName()}");
                return await uploadV2(fileToUpload, context, remainingUploadRetry);
            }
            throw new RestExceptions.UploadFileErrorException("Upload error: No more retries left");
        }


        [Obsolete("use V2 instead")]
        private static void getSignedUrl(Dictionary<string, string> context,
            Action<SignedURLResponse> onSignedUrlRespSucc
            , Action<string> callbackErr)
        {
            new Rest(61000, false)
                .get<SignedURLResponse>(
                    Constants.secureURL + "/v1/file/signedUrl"
                    , context, onSignedUrlRespSucc
                )
                .setOnError(e =>
                {
                    // When InvokeIfNotNull reports that no error callback ran, the failure is
                    // logged here instead.
                    if (!callbackErr.InvokeIfNotNull(e.Message))
                    {
                        Log.e("failed get signedUrl for url=" + Constants.secureURL + "/v1/file/signedUrl");
                    }
                });
        }


        public static Task<SignedURLResponse> getSignedUrlV2(Dictionary<string, string> context)
        {
            var tcs = new TaskCompletionSource<SignedURLResponse>();

            // The context entries become the query string appended to the route.
            var query = RestHelper.queryParamsToString(context);
            var url = Constants.secureURL + $"/v1/file/signedUrl{query}";

            MainThread.InvokeAsync(() =>
            {
                UnityWebRequest.Get(url)
                    .SendV2(61000)
                    .onSuccess<SignedURLResponse>(resp =>
                    {
                        // The returned task completes only when one of these success or error
                        // callbacks fires.
                        tcs.SetResult(resp);
                    })
                    .onErrorV2 = req =>
                {
                    // A 403 maps to AuthorizationException, which uploadV2 rethrows without
                    // retrying; any other code becomes a plain Exception and is retried.
                    if (req.responseCode == 403)
                    {
                        tcs.SetException(new RestExceptions.AuthorizationException("getSignedUrlV2"));
                    }
                    else
                    {
                        tcs.SetException(new Exception("Failed getting getSignedUrlV2, respCode=" + req.responseCode));
                    }
                };
            });

            return tcs.Task;
        }
        
        /// <summary>
        /// Follows the same pattern as getSignedUrlV2 against the chunked v3 route, but also sends
        /// a JSON accept header and the upload authorization header, and yields
        /// SignedURLResponseV2.
        /// </summary>
        public static Task<SignedURLResponseV2> GetSignedUrlV3(Dictionary<string, string> context)
        {
            var tcs = new TaskCompletionSource<SignedURLResponseV2>();

            var query = RestHelper.queryParamsToString(context);
            var url = Constants.secureURL + $"/v3/files/signedUrl/chunked{query}";

            MainThread.InvokeAsync(() =>
            {
                var req = UnityWebRequest.Get(url);
                req.SetRequestHeader("accept", "application/json");
                IElementApiRoute.setUploadAuthorizationHeaderV2(req);
                
                req.SendV2(61000)
                    .onSuccess<SignedURLResponseV2>(resp =>
                    {
                        tcs.SetResult(resp);
                    })
                    .onErrorV2 = r =>
                {
                    if (r.responseCode == 403)
                    {
                        tcs.SetException(new RestExceptions.AuthorizationException("GetSignedUrlV3"));
                    }
                    else
                    {
                        tcs.SetException(new Exception("Failed getting GetSignedUrlV3, respCode=" + r.responseCode));
                    }
                };
            });

            return tcs.Task;
        }

        // -------------------------------------------------
        //       PUT TO SIGNED URL
        // --------------------------------------------------


        private static IEnumerator uploadToSignedUrl(
            FileX fileToUpload
            , SignedURLResponse resp
            , UnityAction<string, string> callback
            , Action<string> callbackErr
        )
        {
            _ = Time.realtimeSinceStartup;
            // The whole file is read into memory and sent as a single PUT body.
            var bytes = fileToUpload.readAllBytes();
            // A null or empty read deletes the local file and is reported as an error, which
            // counts as a failed attempt in both upload flows.
            if (bytes.isNullOrEmpty())
            {
                Log.e("will delete an empty file=" + fileToUpload);
                fileToUpload.aEx_delete();
                callbackErr?.InvokeIfNotNull("abort uploading: " + fileToUpload + ", bytes are empty or null");
                yield break;
            }

#pragma warning disable 618
            // Disposed when the coroutine ends, including on the early yield break paths below.
            using var uploadReq = UnityWebRequest.Put(resp.data.uploadUrl, bytes);
#pragma warning restore 618

            // The content type and extra headers are taken from the signed-URL response, not from
            // the file.
            uploadReq.SetRequestHeader("content-type", resp.data.type);
            foreach (var hdr in resp.data.headers) uploadReq.SetRequestHeader(hdr.Key, hdr.Value);

            var fileUploadStartTime = Time.realtimeSinceStartup;
            yield return uploadReq.Send();

            // via http://docs.unity3d.com/ScriptReference/WWW-error.html
            // need to check error here since the file could not have uploaded (s3 might not be accessible at the moment)

            if (uploadReq.isNetworkError || !uploadReq.error.isNullOrEmpty())
            {
                // Network failures and HTTP error responses both end here with the request's error
                // text, and no hash check is attempted.
                callbackErr?.InvokeIfNotNull(uploadReq.error);
                yield break;
            }


            try
            {
                // after upload always check md5 hash to verify the integrity of the upload!
                // via https://stackoverflow.com/a/24395953/574927
                
                if (fileToUpload.getMd5HashString() == uploadReq.getMD5HashV3())
                {
                    // The hashes matched, so the query-free upload URL becomes the result and the
                    // request's hash is passed along with it.
                    var uriScheme = createUriSchemeFromUploadUrl(fileToUpload, resp, fileUploadStartTime);
                    if (uriScheme.isNullOrEmpty())
                    {
                        callbackErr?.InvokeIfNotNull($"uriScheme from upload url is null or empty! {fileToUpload}");
                    }
                    else
                    {
                        callback?.Invoke(uriScheme, uploadReq.getMD5HashV3());
                    }
                }
                else
                {
                    callbackErr?.InvokeIfNotNull("hash of upload did not mach local file " + fileToUpload);
                }
            }
            catch (Exception e)
            {
                // Anything thrown while hashing or building the URL is logged and reported as an
                // error instead of escaping the coroutine.
                Log.e(new Exception("Exception after upload done", e));
                callbackErr?.InvokeIfNotNull(e.ToString());
            }
        }

        public static string createUriSchemeFromUploadUrl(FileX fileToUpload, SignedURLResponse resp, float startTimeUpload)
        {
            // this is a bit hacky since it depends on the route schema.
            // Strongly depends on us adding the file with its md5 for secureness

         
            Uri.TryCreate(resp.data.uploadUrl, UriKind.Absolute, out var uploadUrl);

            // If TryCreate fails, uploadUrl is null and this line throws; uploadToSignedUrl
            // catches and reports that.
            var uriSchema = uploadUrl.Scheme + "://" + uploadUrl.Host + uploadUrl.AbsolutePath;
            var stub = resp.data.uploadUrl.Split(new[] { "?" }, StringSplitOptions.None).First();

            // The parsed form is compared with a plain split on '?' only as a check. A mismatch is
            // logged, but the parsed form is still returned.
            if (uriSchema != stub)
            {
                Log.e($"wrong upload url: {stub}, uri schema:{uriSchema}");
            }

            logTiming($"file {fileToUpload.getFileName()} uploaded to url = {uriSchema}     duration=", startTimeUpload);

            return uriSchema;
        }
        
        
        private static void logTiming(string text, float generateUploadURLTimestamp)
        {
        }
    }
}
