/*
 * Request body listing the requested scopes, plus data whose projects are a list of
 * string-to-string dictionaries.
 */
using System;
using System.Collections.Generic;

namespace ZentaFen
{
    [Serializable]
    internal class JwtRequestBody
    {
        public string[] scopes;
        public JwtRequestData data;
    }

    [Serializable]
    public class JwtRequestData
    {
        public List<Dictionary<string,string>> projects;
    }

}
