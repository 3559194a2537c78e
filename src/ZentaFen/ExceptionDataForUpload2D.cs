/*
 * Extends the wrapped exception with an upload response, which is a separate serializable type
 * carrying an error code string and a message.
 */
using System;

namespace ZentaFen
{
    public class ExceptionDataForUpload2D : ExceptionData
    {
        public Image2DUploadResponse uploadResponse;
        public override string StackTrace { get { return exception.StackTrace; } }
    }

    [Serializable]
    public class Image2DUploadResponse
    {
        public const string ERRORCODE_UNIQUE_VIOLATION = "unique_violation";

        public string errorCode;
        public string message;
    }
}
