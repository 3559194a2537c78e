/*
 * Serializable holder with a single jwt string field.
 */
using System;

namespace ZentaFen
{
    [Serializable]
    internal class JwtToken
    {
        public string jwt;
    }
}
