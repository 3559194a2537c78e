/*
 * Exception that keeps its message in its own field and reports it only through ToString, after a
 * fixed prefix.
 */
using System;

namespace AndroidExceptions
{
    public class NotOnAndroidException : Exception
    {
        string _message;

        public NotOnAndroidException() { }

        public NotOnAndroidException(string message)
        {
            _message = message;
        }

        public override string ToString()
        {
            return "Not on Android Exception: " + _message;
        }

    }
}
