/*
 * Response body with status and code strings, and nested data holding a single token string.
 */
using System;

namespace ZentaFen
{
    [Serializable]
    internal class JwtResponseBody
    {
        public string status;
        public JwtResponseData data;
        public string code;
    }

    [Serializable]
    public class JwtResponseData
    {
        public string token;
    }
}
