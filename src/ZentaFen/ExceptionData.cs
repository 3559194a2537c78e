/*
 * Wraps an inner exception together with a long response code; StackTrace reads the inner
 * exception, so that field must be set before it is read.
 */
using System;

namespace ZentaFen
{
    [Serializable]
    public class ExceptionData : Exception
    {
        public Exception exception;
        public long responseCode;
        public override string StackTrace { get { return exception.StackTrace; } }
    }
}
