/*
 * Client for a chat web service that creates a conversation session and sends text to it through
 * Rest POST requests with dictionary bodies. The constructor stores the user and key that every
 * request carries. startSession stores the session nick at once and replaces it with the nick the
 * server returns. sendText posts the text under that nick and passes the reply to its callback.
 * Callbacks run only when the response status is "success"; any other status is only logged.
 */
using System;
using System.Collections.Generic;
using UcRest;
using UnityEngine;

namespace UcRest.APIs
{
    public class ApiCleverbot
    {
        string developerId;
        string apiKey;
        string sessionId;


        /// <summary>
        /// sendText is issued right after startSession without waiting, which works because
        /// startSession assigns sessionId before its request is sent.
        /// </summary>
        public static void testCleverbot()
        {
            string basicUser = "YOUR_CLEVERBOT_USER";
            string basicKey = "YOUR_CLEVERBOT_KEY";
            ApiCleverbot api = new ApiCleverbot(basicUser, basicKey);
            api.startSession("session123456", (string session) => { Debug.LogError("session=" + session); });
            api.sendText("Just a small town girl", (string response) => { Debug.LogError(response); });
        }


        // ##################1 create AI#######################
        const string baseUrl = "https://cleverbot.io/1.0/";
        const string createSessionUrl = baseUrl + "create";

        public ApiCleverbot(string user, string key)
        {
            this.developerId = user;
            this.apiKey = key;
        }

        /// <summary>
        /// The requested id is stored at once, so later calls have a nick even before the server
        /// answers.
        /// </summary>
        void startSession(string sessionId, Action<String> callback)
        {
            this.sessionId = sessionId;
            Dictionary<string, string> body = new Dictionary<string, string>();
            body.Add("user", developerId);
            body.Add("key", apiKey);
            body.Add("nick", sessionId);
            new Rest(61000).post<SessionResp>(createSessionUrl, body, (data) =>
            {
                if (data.status == "success")
                {
                    this.sessionId = data.nick;
                    callback(this.sessionId);// string is new session created
                }
                else
                {
                    Debug.LogError("startSession data.status=" + data.status);
                }
            });
        }
        class SessionResp
        {
            internal string nick, status;
        }


        // ##################2 AI response=Cleverbot.Ask(textToSend)#######################
        const string sendRequestUrl = baseUrl + "ask";

        /// <summary>
        /// Sends developerId, apiKey and sessionId with the text; sessionId stays null unless
        /// startSession ran first.
        /// </summary>
        void sendText(String text, Action<String> callback)
        {
            Dictionary<string, string> body = new Dictionary<string, string>();
            body.Add("user", developerId);
            body.Add("key", apiKey);
            body.Add("nick", sessionId);
            body.Add("text", text);
            new Rest(61000).post<QuestionResp>(sendRequestUrl, body, (data) =>
            {
                if (data.status == "success")
                {
                    callback(data.response);// string is response
                }
                else
                {
                    Debug.LogError("sendText data.status=" + data.status);
                }
            });
        }
        class QuestionResp
        {
            internal string status, response;
        }

    }
}
