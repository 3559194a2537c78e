using System;
using UnityEngine.Networking;

namespace RenraVo.SimpleDocUi
{
    /// Sends requests whose JSON answer is read as T (with SendV2 and the factory's timeout).
    public class UnityWebRequestFactory<T>
    {
        protected readonly int timeoutInMs;
        private Action<T> onResult;

        public UnityWebRequestFactory(int timeoutInMs)
        {
            this.timeoutInMs = timeoutInMs;
        }

        public virtual void get(string url, Action<T> onResult)
        {
            this.onResult = onResult;
            sendRequest(UnityWebRequest.Get(url));
        }

        protected virtual void sendRequest(UnityWebRequest request)
        {
            request.SendV2(timeoutInMs).onSuccess(onResult);
        }
    }
}
