/*
 * Adds authentication to camera HTTP requests for the OSC v2 client-mode connection. Until a
 * response has carried a WWW-Authenticate header, applyAuthorizationHeaderBeforeRequest puts the
 * username and password into the request URL. Once updateWWWAuthenticateHeaderAfterRequest has
 * stored such a header, each later request gets a Digest Authorization header built from its
 * nonce. The stored header is the shared state, so apply must run before a request is sent and
 * update after it finishes.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.Networking;


namespace UcJobWalk.Osc
{
    internal static class ThetaClientModeAuthHandlerExtensions
    {
        /// <summary>
        /// For Osc API v2 Connection 'https'
        /// </summary>
        /// <param name="self"></param>
        /// <param name="request"></param>
        public static void applyAuthorizationHeaderBeforeRequest(this ThetaClientModeAuthHandler self,
            UnityWebRequest request)
        {
            if (self == null) return;
            if (self.wwwAuthenticateHeader == null)
            {
                // With no stored header and a missing username or password, the request is left
                // unchanged.
                if (self.username.isNullOrEmpty() || self.password.isNullOrEmpty()) return;
                string authParams = $"{self.username}:{self.password}@";
                string uriString  = request.url;
                string httpRef    = "http://";
                string newUriString =
                    uriString.Insert(uriString.IndexOf(httpRef, StringComparison.Ordinal) + httpRef.Length, authParams);
                request.url = newUriString;
                return;
            }

            // The digest covers this request's URI and method, so it is recomputed for every
            // request.
            var auth = self.calcAuthorizationHeader($"{request.uri}", request.method);
            request.SetRequestHeader("Authorization", auth);
            request.SetRequestHeader("AUTHORIZATION", auth);
        }

        /// <summary>
        /// We check the response headers of the avaiable value for "WWW-Authenticate"
        /// </summary>
        /// <param name="self"></param>
        /// <param name="finishedRequest"></param>
        public static void updateWWWAuthenticateHeaderAfterRequest(this ThetaClientModeAuthHandler self,
            UnityWebRequest finishedRequest)
        {
            if (self == null) return;
            try
            {
                var tmp = finishedRequest.GetResponseHeader("WWW-Authenticate");
                // A response without the header keeps the stored value. Errors are logged and not
                // rethrown.
                if (tmp != null)
                {
                    self.wwwAuthenticateHeader = tmp;
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e);
            }
        }
    }
    
        public class ThetaClientModeAuthHandler
        {
            public string username;
            public string password;
            /// <summary>
            /// Null until a response supplies it, and while null, requests carry the credentials in
            /// the URL.
            /// </summary>
            public string wwwAuthenticateHeader;

            public ThetaClientModeAuthHandler(string username, string password)
            {
                this.username = username;
                this.password = password;
            }

            public string calcAuthorizationHeader(string uri, string httpMethod)
            {
                return getDigestAuthentication(
                    username,
                    password,
                    getNonceFromServerResponse(wwwAuthenticateHeader),
                    uri,
                    httpMethod);
            }

            /// <summary>
            /// Digest with qop auth works in three steps. ha1 hashes user, realm and password, and
            /// ha2 hashes method and URI. The response then hashes ha1, nonce, nc, cnonce, qop and
            /// ha2. The cnonce is 8 random bytes written as 16 lowercase hex characters, and nc is
            /// fixed at 00000001.
            /// </summary>
            private static string getDigestAuthentication(string username, string password, string nonce, string uri,
                string httpMethod)
            {
                var chars = new byte[8];
                RNGCryptoServiceProvider.Create().GetBytes(chars);
                string realm = "RICOH THETA V";
                //Hotfix only for hopefully next OTA update of Z1/ homecam
                if (username.ToLower().Contains("thetayn"))
                {
                    // A username containing "thetayn" in any letter case selects this realm
                    // instead.
                    realm = "RICOH THETA Z1";
                }

                string cnonce = BitConverter.ToString(chars).Replace("-", string.Empty).ToLower();
                string ha1 = GetMD5($"{username}:{realm}:{password}");
                string ha2 = GetMD5(httpMethod + ":" + uri);

                string response =
                    GetMD5($"{ha1}:{nonce}:{"00000001"}:{cnonce}:{"auth"}:{ha2}");

                string digest =
                    $"Digest username=\"{username}\", realm=\"{realm}\", nonce=\"{nonce}\", uri=\"{uri}\", algorithm=MD5, response=\"{response}\", qop=\"auth\", nc=00000001, cnonce=\"{cnonce}\"";

                return digest;
            }

            /// <summary>
            /// Hashes the UTF-8 bytes and returns 32 lowercase hex characters without dashes.
            /// </summary>
            private static string GetMD5(string s)
            {
                var md5    = MD5.Create();
                var buffer = md5.ComputeHash(ASCIIEncoding.UTF8.GetBytes(s));
                return BitConverter.ToString(buffer).Replace("-", string.Empty).ToLower();
            }

            /// <summary>
            /// Example: from Digest realm="r", nonce="abc123", qop="auth" this returns abc123, the
            /// text between nonce=" and the next quote.
            /// </summary>
            private static string getNonceFromServerResponse(string header)
            {
                return header.SubstringAfter("nonce=\"").Split('"').First();
            }
        }
    }
