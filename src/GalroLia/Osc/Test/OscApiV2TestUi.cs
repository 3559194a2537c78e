/*
 * Builds a debug screen whose buttons send OSC-style HTTP requests to a camera and show each
 * response body in a toast. The camera's base URL comes from an input field. createUi wires the
 * widgets, and the static helpers serialize command bodies into JSON strings. sendPostRequest is
 * the shared coroutine: it attaches a download buffer, sets a timeout and the Expect-continue
 * setting, then sends. Every button reads cameraIp when it is clicked, so editing the field
 * affects only later requests. Buttons that use StartCoroutine need this component active to
 * finish.
 */
using System.Collections;
using System.Collections.Generic;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using RenraVo;
using RenraVo.SimpleUi;
using UnityEngine;
using UnityEngine.Networking;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

namespace GalroLia.Osc.Test
{
    class OscApiV2TestUi : MonoBehaviour, UiScreen
    {
        /// <summary>
        /// Holds the full base URL, scheme included. Using the const domain in this initializer is
        /// allowed because constants are compile-time values. Request paths are appended directly,
        /// so a value typed into the field needs its own scheme and no trailing slash.
        /// </summary>
        string cameraIp = "http://" + domain;

        const string http = "http://";
        const string domain = "192.168.1.1";

        //Create Debug Ui
        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            var v = f.newDefaultVerticalScreen(ui, target, "OscApiV2TestUi");
            // The callback stores the edited text as typed, with no format check.
            v.aEx_addChild(f.newInputFieldV2("Camera IP", 1, cameraIp, (newIp) =>
            {
                cameraIp = newIp;
                return true;
            }, null, contentType: UnityEngine.UI.InputField.ContentType.Autocorrected));

            v.aEx_addChild(f.newButton($"GET /osc/info", (a) =>
            {
                UnityWebRequest.Get($"{cameraIp}/osc/info").SendV2().onResult = (res) =>
                {
                    Toast.show(res.downloadHandler.text, duration: 1.5f);
                };
            }));

            // Unlike the next two buttons, this one uses setJsonBody and SendV2 instead of a
            // manual upload handler, header and sendPostRequest. All three send the same command,
            // so their request paths can be compared.
            v.aEx_addChild(f.newButton($"POST camera.takePicture via sendV2() with useHttpContinue=false", (a) =>
            {
                var url = $"{cameraIp}/osc/commands/execute";

                var r = new UnityWebRequest(url, "POST");
                r.setJsonBody(newTakePictureJsonObj());
                r.useHttpContinue = false;
                r.SendV2().onResult = (res) =>
                {
                    Toast.show(res.downloadHandler.text, duration: 1.5f);
                };
            }));

            v.aEx_addChild(f.newButton($"POST camera.takePicture with useHttpContinue=false", (a) =>
            {
                var url = $"{cameraIp}/osc/commands/execute";

                var r = new UnityWebRequest(url, "POST");
                // The two-argument UnityWebRequest constructor attaches no handlers. The body is
                // therefore uploaded here as raw UTF-8 bytes, and sendPostRequest adds the
                // download buffer.
                r.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(newTakePictureJsonObj()));
                r.SetRequestHeader("content-type", "application/json; charset=utf-8");
                // false sends the body without waiting for a 100-Continue reply; the next button
                // repeats this request with true.
                StartCoroutine(sendPostRequest(r, false));
            }));

            v.aEx_addChild(f.newButton($"POST camera.takePicture with useHttpContinue=true", (a) =>
            {
                var url = $"{cameraIp}/osc/commands/execute";

                var r = new UnityWebRequest(url, "POST");
                r.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(newTakePictureJsonObj()));
                r.SetRequestHeader("content-type", "application/json; charset=utf-8");
                StartCoroutine(sendPostRequest(r, true));
            }));


            v.aEx_addChild(f.newButton($"POST camera.getOptions to get the sleepDelay, sleepDelaySupport with useHttpContinue=false", (a) =>
            {
                var url = $"{cameraIp}/osc/commands/execute";

                var r = new UnityWebRequest(url, "POST");
                r.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(NewGetOptionsSleepDelayJsonObj()));
                r.SetRequestHeader("content-type", "application/json; charset=utf-8");
                StartCoroutine(sendPostRequest(r, false));
            }));

            v.aEx_addChild(f.newButton($"POST camera.setOptions to set the sleepDelay with useHttpContinue=false", (a) =>
            {
                var url = $"{cameraIp}/osc/commands/execute";

                var r = new UnityWebRequest(url, "POST");
                // Writes a sleepDelay of 60 through camera.setOptions. The button after next sends
                // 65535 through the same helper, so the JSON shape is identical and only the
                // number differs.
                r.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(NewSetSleepDelayJsonObj(60)));
                r.SetRequestHeader("content-type", "application/json; charset=utf-8");
                StartCoroutine(sendPostRequest(r, false));
            }));

            v.aEx_addChild(f.newButton($"POST camera.setOptions to disable sleepmode with useHttpContinue=false", (a) =>
            {
                var url = $"{cameraIp}/osc/commands/execute";

                var r = new UnityWebRequest(url, "POST");
                r.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(NewSetSleepDelayJsonObj(65535)));
                r.SetRequestHeader("content-type", "application/json; charset=utf-8");
                StartCoroutine(sendPostRequest(r, false));
            }));

            v.aEx_addChild(f.newButton($"POST camera.getOptions with useHttpContinue=false", (a) =>
            {
                var url = $"{cameraIp}/osc/commands/execute";

                var r = new UnityWebRequest(url, "POST");
                r.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(NewGetOptionsJsonObj()));
                r.SetRequestHeader("content-type", "application/json; charset=utf-8");
                StartCoroutine(sendPostRequest(r, false));
            }));

            // Targets an external HTTPS endpoint instead of the camera, with a fixed name/job
            // body, so sendPostRequest with Expect-continue on is exercised independently of the
            // camera.
            v.aEx_addChild(f.newButton($"test post to https://reqres.in/api/users", (a) =>
            {
                var postParam = new Dictionary<string, object>();

                postParam.Add("name", "Bob");
                postParam.Add("job", "leader");

                var data = RenraVo.SimpleUi.Util.IO.newDefaultJsonWriter().Write(postParam);

                var r = new UnityWebRequest("https://reqres.in/api/users", "POST");
                r.setJsonBody(data);
                r.SetRequestHeader("content-type", "application/json; charset=utf-8");
                StartCoroutine(sendPostRequest(r, true));
            }));
        }

        /// <summary>
        /// Produces the single-key object {"name":"camera.takePicture"}.
        /// </summary>
        static string newTakePictureJsonObj()
        {
            var postParam = new Dictionary<string, object>();
            postParam.Add("name", "camera.takePicture");

            return RenraVo.SimpleUi.Util.IO.newDefaultJsonWriter().Write(postParam);
        }

        static string NewGetOptionsSleepDelayJsonObj()
        {
            var postParam = new Dictionary<string, object>();
            postParam.Add("name", "camera.getOptions");
            // Nests the names as a string array under parameters.optionNames; key order in the
            // output depends on the JSON writer.
            postParam.Add("parameters", new Dictionary<string, object>()
            {
                { "optionNames", new string [] {"sleepDelay", "sleepDelaySupport" } }
            });
            return RenraVo.SimpleUi.Util.IO.newDefaultJsonWriter().Write(postParam);
        }

        /// <summary>
        /// Places the number under parameters.options.sleepDelay; for 60 the options object is
        /// {"sleepDelay":60}. No range check is made, so any int is sent as given.
        /// </summary>
        static string NewSetSleepDelayJsonObj(int sleepDelay)
        {
            var postParam = new Dictionary<string, object>();
            postParam.Add("name", "camera.setOptions");
            postParam.Add("parameters", new Dictionary<string, object>()
            {
                { "options", new Dictionary<string, object> { { "sleepDelay", sleepDelay } } }
            });
            return RenraVo.SimpleUi.Util.IO.newDefaultJsonWriter().Write(postParam);
        }

        static string NewGetOptionsJsonObj()
        {
            var postParam = new Dictionary<string, object>();
            postParam.Add("name", "camera.getOptions");
            postParam.Add("parameters", new Dictionary<string, object>()
            {
                { "optionNames", new string [] {"totalSpace" } }
            });
            return RenraVo.SimpleUi.Util.IO.newDefaultJsonWriter().Write(postParam);
        }

        /// <summary>
        /// Shared coroutine for the manual POST buttons. It must supply a download handler because
        /// the two-argument constructor leaves none, and reading downloadHandler.text would fail
        /// without one. The three-second timeout ends requests to an unreachable address. The toast
        /// runs after success and failure alike.
        /// </summary>
        IEnumerator sendPostRequest(UnityWebRequest r, bool useHttpContinue)
        {
            r.downloadHandler = new DownloadHandlerBuffer();
            r.timeout = 3;
            r.useHttpContinue = useHttpContinue;

            var req = r.SendWebRequest();
            // Yielding the async operation suspends the coroutine until the request finishes or
            // times out.
            yield return req;
            Toast.show($"text={r.downloadHandler.text}", duration: 1.5f);
            yield return null;
        }

        /// <summary>
        /// Adds three buttons that send the same camera.takePicture body through SendV2, the
        /// obsolete Send, and SendWebRequest. Each body is built inline and matches the output of
        /// newTakePictureJsonObj.
        /// </summary>
        void addOtherTestButtons(SimpleUiFactory f, GameObject v)
        {
            v.aEx_addChild(f.newButton($"SendV2 camera.takePicture", (a) =>
            {
                var postParam = new Dictionary<string, object>();
                postParam.Add("name", "camera.takePicture");
                var body = RenraVo.SimpleUi.Util.IO.newDefaultJsonWriter().Write(postParam);

                testSendV2(body,
                    (res) =>
                    {
                        Toast.show(res.downloadHandler.text, duration: 1.5f);
                    });
            }));

            v.aEx_addChild(f.newButton($"testSendMethod camera.takePicture", (a) =>
            {
                var postParam = new Dictionary<string, object>();
                postParam.Add("name", "camera.takePicture");

                var body = RenraVo.SimpleUi.Util.IO.newDefaultJsonWriter().Write(postParam);

                StartCoroutine(testSendMethod(body, (res) =>
                {
                    Toast.show(res.downloadHandler.text, duration: 1.5f);
                }));
            }));


            v.aEx_addChild(f.newButton($"testSendWebRequestMethod camera.takePicture", (a) =>
            {
                var postParam = new Dictionary<string, object>();
                postParam.Add("name", "camera.takePicture");

                var body = RenraVo.SimpleUi.Util.IO.newDefaultJsonWriter().Write(postParam);

                StartCoroutine(testSendWebRequestMethod(body, (res) =>
                {
                    Toast.show(res.downloadHandler.text, duration: 1.5f);
                }));
            }));
        }

        void testSendV2(string body, System.Action<UnityWebRequest> onDone)
        {
            var target = $"{cameraIp}/osc/commands/execute";

            // Post builds a request with upload and download handlers; setJsonBody is then applied
            // to that same request.
            var r = UnityWebRequest.Post(target, body);
            r.setJsonBody(body);

            r.SendV2().onResult = onDone;
        }

        IEnumerator testSendMethod(string body, System.Action<UnityWebRequest> onDone)
        {
            var target = $"{cameraIp}/osc/commands/execute";

            var r = UnityWebRequest.Post(target, body);
            r.setJsonBody(body);

            yield return r.Send();
            yield return null;
        }

        IEnumerator testSendWebRequestMethod(string body, System.Action<UnityWebRequest> onDone)
        {
            var target = $"{cameraIp}/osc/commands/execute";

            var r = UnityWebRequest.Post(target, body);
            r.setJsonBody(body);

            yield return r.SendWebRequest();
            yield return null;
        }
    }
}
