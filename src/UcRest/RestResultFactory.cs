using System;
using UnityEngine.Networking;

namespace UcRest
{
    /// The handle a Rest request returns so error handlers can be chained onto the call:
    /// `new Rest().get<T>(url, onResult).setOnError(e => ...)`. setOnError gets the failure as an
    /// exception, setOnErrorV2 the failed request itself (status code, headers, body). Without
    /// any handler the failure is logged.
    public class RestResultFactory<T>
    {
        internal Action<Exception> onError;
        internal Action<UnityWebRequest> onErrorV2;

        public RestResultFactory<T> setOnError(Action<Exception> onError)
        {
            this.onError = onError;
            return this;
        }

        public RestResultFactory<T> setOnErrorV2(Action<UnityWebRequest> onErrorV2)
        {
            this.onErrorV2 = onErrorV2;
            return this;
        }

        /// Hands the failure to the handlers; true when one of them took it.
        internal bool fail(Exception error, UnityWebRequest req)
        {
            var handled = false;
            if (onErrorV2 != null) {
                onErrorV2(req);
                handled = true;
            }
            if (onError != null) {
                onError(error);
                handled = true;
            }
            return handled;
        }
    }
}
