/*
 * Writes camera request failures from a UnityWebRequest to the error log via Log.e, each message
 * carrying the request's error string and whatever response body was downloaded. One helper is for
 * a response whose body was not the expected OscState JSON. The other labels its message with the
 * request's result state. Both are static, return nothing and keep no state.
 */
using UnityEngine.Networking;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk.Osc
{
    public class CameraUtils
    {
        public static void LogErrorFromSuccessResponseBrokenJSON(UnityWebRequest request)
        {
            // With no download handler the text is null, and string concatenation prints null as
            // empty, so the message is still logged.
            var responseText = request.downloadHandler?.text;
            Log.e("Camera Connection Error: was expected OscState json, but received " + responseText + ", response error: " + request.error);
        }

        /// <summary>
        /// Log error got from <paramref name="request"/> no matter why it happened
        /// </summary>
        public static void LogErrorFrom(UnityWebRequest request)
        {
            var responseText = request.downloadHandler?.text;
            // Each result value gets its own wording, so the log shows which stage of the request
            // failed; a value with no case logs nothing.
            switch (request.result)
            {
                case UnityWebRequest.Result.InProgress:
                    Log.e("Camera Connection Error: Result: InProgess, but request ended with error " + request.error + ". Response text: " + responseText);
                    break;
                // Success is still logged as an error here, since this method logs whatever it is
                // given regardless of result.
                case UnityWebRequest.Result.Success:
                    Log.e("Camera Connection Error: Result: Success, but request ended with error " +
                          request.error + ". Response text: " + responseText);
                    break;
                case UnityWebRequest.Result.ConnectionError:
                    Log.e("Camera Connection Error: Result: ConnectionError, request ended with error " +
                        request.error + ". Response text: " + responseText);
                    break;
                case UnityWebRequest.Result.ProtocolError:
                    Log.e("Camera Connection Error: Result: ProtocolError, request ended with error " + request.error +
                          ". Response text: " + responseText);
                    break;
                case UnityWebRequest.Result.DataProcessingError:
                    Log.e("Camera Connection Error: Result: DataProcessingError, request ended with error " +
                          request.error + ". Response text: " + responseText);
                    break;
            }
        }
    }
}
