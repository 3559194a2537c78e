/*
 * Holds two REST exceptions that keep their text only in a private field and never pass it to the
 * base Exception. Message therefore keeps its default text, and only ToString shows the stored
 * text after a type prefix.
 */
using System;
using com.zenterio.model.projectapiv2;
using Newtonsoft.Json;
using UnityEngine;

namespace RestExceptions
{
    public class AuthorizationException : Exception
    {
        private string _message;

        public AuthorizationException(string message)
        {
            _message = message;
        }

        public override string ToString()
        {
            return "Authorization Exception: " + _message;
        }
    }

    public class UploadFileErrorException : Exception
    {
        private string _message;

        public UploadFileErrorException(string message)
        {
            _message = message;
        }

        public override string ToString()
        {
            return "UploadFileError Exception: " + _message;
        }
    }
}
