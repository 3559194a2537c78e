/*
 * Uploads a local file to storage through signed URLs, either as one streamed PUT or as a list of
 * byte-range chunks followed by a finalize request. UploadV3 fetches a signed URL from the
 * context, streams the whole file through UploadBigFileToSignedUrl, and on failures other than
 * authorization or cancellation re-enters itself via RetryUploadV3 with a smaller retry count. The
 * single-PUT path checks the MD5 hash returned in the response headers against the local file's
 * hash before building the result. The chunked path reads chunks in order from one stream, retries
 * each chunk, and finalizes only when every chunk has been sent.
 */
using System.Net.Http.Headers;
using Newtonsoft.Json;
using RestExceptions;
using System.Linq;
using System.Threading;
using System.Net.Http;
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;
using static HoloUpload;
using System.Threading.Tasks;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using NETWORK_REQUEST = UnityEngine.Networking.UnityWebRequest;
using UnityEngine.Networking;

namespace UcHoloplayer{
    public static class UploadBigFileViaSignedUrl
    {

        /// <summary>
        /// The retry count is decremented before each retry and a retry happens only while it stays
        /// above zero, so uploadRetry = 3 gives three attempts (3→2 retry, 2→1 retry, 1→0 throw),
        /// while the default -1 gives a single attempt.
        /// </summary>
        public static async Task<UploadFileResponseV2> UploadV3(FileX fileToUpload,
            Action<float> onProgress, CancellationTokenSource cancel,
            System.Collections.Generic.Dictionary<string, string> context, int uploadRetry = -1)
        {


            // A file that is present but marked as not existing is also rejected with
            // ArgumentNullException.
            if (fileToUpload == null || !fileToUpload.exists)
            {
                throw new ArgumentNullException(nameof(fileToUpload));
            }

            try
            {
                var signedUrlV2 = await UploadViaSignedUrl.getSignedUrlV2(context);
                // Failures during the PUT are wrapped in UploadFileErrorException so the outer
                // handler retries them; this wrapping also means an AuthorizationException raised
                // here is retried rather than rethrown.
                try
                {
                    return await UploadBigFileToSignedUrl(fileToUpload, signedUrlV2, onProgress, cancel);
                }
                catch (Exception ex)
                {
                    // TaskCanceledException, which HttpClient also raises on its own timeout,
                    // derives from OperationCanceledException, so timeouts are rethrown here and
                    // never retried.
                    if (ex is OperationCanceledException)
                    {
                        Log.e("upload was canceled!");
                        throw;
                    }
                    else
                    {
                        throw new UploadFileErrorException(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only an AuthorizationException thrown by getSignedUrlV2 reaches this check
                // unwrapped.
                if (ex is AuthorizationException)
                {
                    Log.e("couldn't get signedUrl. User not logged in!");
                    throw;
                }
                else if (ex is OperationCanceledException)
                {
                    Log.e("upload was canceled!");
                    throw;
                }
                else
                {
                    return await RetryUploadV3(fileToUpload, onProgress, cancel, context, --uploadRetry, ex.Message);
                }
            }
        }

        /// <summary>
        /// Each retry goes back through UploadV3, so a fresh signed URL is requested for every
        /// attempt.
        /// </summary>
        private static async Task<UploadFileResponseV2> RetryUploadV3(FileX fileToUpload,
            Action<float> onProgress, CancellationTokenSource cancel,
            System.Collections.Generic.Dictionary<string, string> context, int remainingUploadRetry, string errorMessage)
        {
            Log.e("UploadError: retries left = " + remainingUploadRetry + ", error = " + errorMessage + " -- file " + fileToUpload.getFileName());

            if (remainingUploadRetry > 0)
            {
                return await UploadV3(fileToUpload, onProgress, cancel, context, remainingUploadRetry);

            }
            throw new UploadFileErrorException("Upload error: No more retries left");
        }

        private static async Task<UploadFileResponseV2> UploadBigFileToSignedUrl(FileX fileToUpload, SignedURLResponse resp, Action<float> onProgress, CancellationTokenSource cancel)
        {
            // The file stream and its StreamContent live only for this request and are disposed
            // once the response has been read.
            using (Stream stream = fileToUpload.getFileStream())
            using (StreamContent streamContent = new StreamContent(stream))
            {
                using(var client = new HttpClient())
                {
                    // One hour replaces HttpClient's much shorter default timeout so that large
                    // files can finish streaming.
                    client.Timeout = TimeSpan.FromHours(1);
                    using(var request = new HttpRequestMessage(HttpMethod.Put, new Uri(resp.data.largeUploadUrl)))
                    {
                        request.Content = streamContent;
                        // Added without validation so the content type string from the signed URL
                        // response is sent exactly as given.
                        if (!request.Content.Headers.TryAddWithoutValidation("content-type", resp.data.type))
                        {
                            Log.e("Could not add content header to request");
                        }
                        // The signed headers go on the client defaults; because a new client is
                        // created per call, they do not carry over to other uploads.
                        foreach (var headerItem in resp.data.headers)
                        {
                            client.DefaultRequestHeaders.Add(headerItem.Key, headerItem.Value);
                        }
                        // Not awaited: the monitor polls the stream position while StreamContent
                        // reads the file during SendAsync, turning read progress into upload
                        // progress.
                        stream.MonitorPositionForProgress(onProgress, cancel).LogTaskErrors();
                        var startTimeUpload = Time.realtimeSinceStartup;
                        using (var responseMessage = cancel ==  null?
                                await client.SendAsync(request) :
                                    await client.SendAsync(request,cancel.Token))
                        {
                            // A non-success status throws here, which UploadV3 turns into a retry.
                            responseMessage.EnsureSuccessStatusCode();
                            // The x-goog-hash header arrives on the response headers, but
                            // GetMD5Hash only sees the content headers, so it is copied over for
                            // the fallback lookup.
                            if (responseMessage.Headers.TryGetValues("x-goog-hash", out IEnumerable<string> googHash))
                            {
                                responseMessage.Content.Headers.TryAddWithoutValidation("x-goog-hash", googHash);
                            }
                            return GetUploadedUrlFromResponse(fileToUpload, resp, startTimeUpload, responseMessage.Content.Headers);
                        }
                    }
                }

               
            }

        }

        /// <summary>
        /// If neither hash header can be read, GetMD5Hash returns null, which fails this comparison
        /// whenever the local hash is non-null.
        /// </summary>
        private static UploadFileResponseV2 GetUploadedUrlFromResponse(FileX fileToUpload, SignedURLResponse resp, float startTimeUpload,HttpContentHeaders headers)
        {
            string md5Hash = GetMD5Hash(headers);
            if (fileToUpload.getMd5HashString() != md5Hash)
            {
                throw new UploadFileErrorException(
                    $"response md5 hash and file md5 hash are not equal! {fileToUpload}");
            }

            var uriScheme = UploadViaSignedUrl.createUriSchemeFromUploadUrl(fileToUpload, resp, startTimeUpload);
            if (uriScheme.isNullOrEmpty())
            {
                throw new UploadFileErrorException(
                    $"uriScheme from upload url is null or empty! {fileToUpload}");
            }
            var uploadFileResponse = new UploadFileResponseV2(){uploadUrl = uriScheme, md5hash = md5Hash};
            return uploadFileResponse;
        }

        public static async Task<UploadFileResponseV2> UploadBigFileToSignedUrlWithChunks(FileX fileToUpload, SignedURLResponseV2 resp, Action<float> onProgress, CancellationTokenSource cancellationtoken){
            using(Stream stream = fileToUpload.getFileStream())
            {
                // The chunk count is taken before any removal, so progress is measured against the
                // original total.
                var totalTask = resp.data.chunks.Count;
                var counter = 0;
                var chunkToRemove = new List<ChunkRequest>();

                // Chunks are consumed in list order from one forward-only stream, so they must be
                // sorted by ascending start offset.
                foreach (var chunk in resp.data.chunks){                    
                    await FastForwardChunkfNeeded(stream, chunk);
                    var buffer = new byte[chunk.bytes.length];
                    await stream.ReadAsync(buffer, 0, buffer.Length);
                    try
                    {
                        await UploadChunkWithRetry(buffer, chunk, cancellationtoken);
                    }
                    catch (Exception)
                    {
                        Log.e("Failed uploading chunk: " + chunk.bytes.start);
                        // Stopping at the first failed chunk leaves it and all later chunks in the
                        // list, which triggers the error below.
                        break;
                    }
                    // Successful chunks are removed after the loop, since removing them from the
                    // list while iterating over it would throw.
                    chunkToRemove.Add(chunk);

                    // With 4 chunks, progress after each success is 25, 50, 75 and 100.
                    var percentDone = (++counter) * 100f/ (totalTask);
                    onProgress(percentDone);
                }

                // This mutates the caller's response object, leaving only the chunks that were not
                // uploaded.
                foreach (var chunkremove in chunkToRemove){
                    resp.data.chunks.Remove(chunkremove);
                }

                if (!resp.data.chunks.isNullOrEmpty()){
                    throw Log.e("Chunks not fully uploaded");
                }

                // Finalization runs only when every chunk has been uploaded.
                return await FinalizeUploadChunks(resp);
            }
        }
    
        /// <summary>
        /// Moves forward by reading and discarding bytes; for example, at position 0 with a chunk
        /// starting at 1024 it reads 1024 bytes. A position already past the start is left
        /// unchanged.
        /// </summary>
        private static async Task FastForwardChunkfNeeded(Stream stream, ChunkRequest chunk){
            if (stream.Position != chunk.bytes.start && stream.Position < chunk.bytes.start){
                var chunkToSkipLength = (int) (chunk.bytes.start - stream.Position);
                var chunkToSkip = new byte[chunkToSkipLength];
                await stream.ReadAsync(chunkToSkip, 0, chunkToSkipLength);
            }
        }

        private static async Task UploadChunkWithRetry(byte[] buffer, ChunkRequest chunk, CancellationTokenSource cancellationtoken,  int maxRetry = 5){
            try
            {
                await UploadChunk(buffer, chunk, cancellationtoken);
            }
            catch (Exception e)
            {
                // A cancelled or timed-out chunk is rethrown without retrying, so the caller does
                // not count it as uploaded.
                if (e is TaskCanceledException){
                    throw;
                }
                Log.e($"UploadChunkWithRetry throws an exception, retries left =>{maxRetry}, exception => {e}");
                // With the default maxRetry of 5, the chunk is retried at counts 5, 4, 3, 2 and 1,
                // giving six attempts in total before the last exception is rethrown.
                if (maxRetry > 0){
                    await UploadChunkWithRetry(buffer, chunk, cancellationtoken, --maxRetry);
                }
                else {
                    throw e;
                }
            }
        }
        
        /// <summary>
        /// Each call creates its own client and request, so a retry resends the same buffer from
        /// scratch.
        /// </summary>
        private static async Task UploadChunk(byte[] buffer, ChunkRequest chunk, CancellationTokenSource cancel){
            using(var client = new HttpClient())
            {
                client.Timeout = TimeSpan.FromHours(1);
                using(var req = new HttpRequestMessage(HttpMethod.Put, new Uri(chunk.url)))
                {
                    req.Content = new ByteArrayContent(buffer);
                    // Every header value is applied as the content type, so when there are several
                    // headers the last one wins.
                    foreach (var headerItem in chunk.headers){
                        req.Content.Headers.ContentType = new MediaTypeHeaderValue(headerItem.Value);
                    }
                    var chunkUploadStartTime = Time.realtimeSinceStartup;
                    using(var resp = cancel == null? await client.SendAsync(req): await client.SendAsync(req, cancel.Token))
                    {
                        resp.EnsureSuccessStatusCode();
                    }
                }
            }
        }

        /// <summary>
        /// Bridges the callback-based UnityWebRequest into an awaitable task through a
        /// TaskCompletionSource that is completed by either the success callback or the error
        /// callback.
        /// </summary>
        private static async Task<UploadFileResponseV2> FinalizeUploadChunks(SignedURLResponseV2 resp){
            var req = NETWORK_REQUEST.Put(resp.data.finalize.url, resp.data.finalize.body);
            req.SetRequestHeader("accept", "application/json");
            foreach (var headerItem in resp.data.finalize.headers)
            {
                req.SetRequestHeader(headerItem.Key, headerItem.Value);
            }

            var taskFinal = new TaskCompletionSource<UploadFileResponseV2>();
            req.SendV2().onSuccess<string>((resp2) =>
            {
                // The result carries the download URL from the signed response; unlike the
                // single-PUT path, no MD5 hash is set.
                taskFinal.SetResult(new UploadFileResponseV2(){uploadUrl = resp.data.downloadUrl});
            }).onErrorV2 = errorReq => {
                Log.e("Failed FinalizeUploadChunks => " + errorReq.error);
                // A 403 is mapped to AuthorizationException, matching how UploadV3 treats login
                // failures.
                if (errorReq.responseCode == 403)
                {
                    taskFinal.SetException(new AuthorizationException(nameof(UploadViaSignedUrl.getSignedUrlV2)));
                }
                else
                {
                    taskFinal.SetException(new Exception("Failed getting " + nameof(UploadViaSignedUrl.getSignedUrlV2) + 
                                                         ", respCode=" + errorReq.responseCode));
                }
            };
            return await taskFinal.Task;
        }

        /// <summary>
        /// Polls every delayInMsBetweenProgress milliseconds and reports Position/Length as a
        /// percentage rounded to two decimals; for example, Position 500 of Length 2000 reports 25.
        /// It does nothing when onProgress is null.
        /// </summary>
        private static async Task MonitorPositionForProgress(this Stream self, Action<float> onProgress, CancellationTokenSource cancel, int delayInMsBetweenProgress = 10)
        {
            if (onProgress != null)
            {
                var prevUploadProgress = 0.0f;
                
                while (true)
                {
                    await Task.Delay(delayInMsBetweenProgress); 
                    // Cancellation ends the polling loop by throwing from this task, separately
                    // from the upload request.
                    cancel?.Token.ThrowIfCancellationRequested();
                    var uploadedProgress = (100.0d * self.Position / self.Length);
                    var uploadProgress = (float) Math.Round(uploadedProgress, 2);
                    if (prevUploadProgress != uploadedProgress)
                    {   
                        onProgress(uploadProgress);
                    }

                    prevUploadProgress = uploadProgress;

                    // The loop ends only once the stream has been read to its end, or when
                    // cancellation throws.
                    if (prevUploadProgress >= 100) break;
                }
            }
        }


        /// <summary>
        /// Prefers the Content-MD5 header and falls back to x-goog-hash; each lookup failure is
        /// logged, and null is returned when both fail.
        /// </summary>
        private static string GetMD5Hash(HttpHeaders headers){
            try{
                if (!headers.TryGetValues("Content-MD5", out IEnumerable<string> values))
                    throw new Exception("Content-MD5 header not found");
                return UnityWebRequestExtensions.convertStringToByteToString(values.First());
            }
            catch (Exception e){
                Log.e(e);
                try{
                    if (!headers.TryGetValues("x-goog-hash", out IEnumerable<string> values))
                        throw new Exception("x-goog-hash header not found");
                    return UnityWebRequestExtensions.getMD5hashFromHeader(values.First());
                }
                catch (Exception e1){
                    Log.e(e1);
                }
            }
            return null;
        }
    }
}
