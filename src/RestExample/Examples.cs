/*
 * Shows two ways to fetch a user record as ExmplUser from a users endpoint. RestExample1 hands GET
 * and POST to a shared UcRest.Rest instance. RestExample2 builds a UnityWebRequest directly and
 * attaches success, progress and error handlers to the response object it returns.
 */
namespace RestExample {
    using System;

    using RenraVo.SimpleUi.Util;
    using UcRest;

    using UnityEngine;
    using UnityEngine.Networking;

    public class ExmplUser {
        public string name;
    }

    public class RestExample1 {
        private const string url = "https://api.sample-service.example/v2";
        public static string usersApi = "https://api.sample-service.example/v2/users/";
        
        UcRest.Rest api = new Rest();

        public void getUser(string userId, Action<ExmplUser> result) {
            // usersApi ends with a slash, so the user id becomes the last path segment of the
            // request address.
            api.get(usersApi + userId, result);
        }

        public void addUser(ExmplUser user, Action<ExmplUser> result) {
            api.post(usersApi, user, result);
        }
    }

    public class RestExample2 {

        private const string url = "https://api.sample-service.example/v2";
        public static string usersApi = "https://api.sample-service.example/v2/users/";

        public void getUser(string userId, Action<ExmplUser> onResult) {
            UnityWebResponse uwr = UnityWebRequest.Get(usersApi + userId).SendV2().onSuccess(onResult);
            uwr.onProgress = delegate(float percent) {
            };
            uwr.onError = delegate(Exception e) {
                Log.e(e);
            };
        }
    }
}
