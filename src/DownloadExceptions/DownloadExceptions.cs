/*
 * Holds two exceptions for project download failures. The version exception builds its message
 * from the version string. DownloadException keeps an error code that only its ToString shows,
 * because the code is never given to the base constructor.
 */
using System;
using RenraVo.SimpleUi.Util;

namespace DownloadExceptions
{
    public class UnsupportedProjectVersionException : Exception
    {
        public UnsupportedProjectVersionException()
        {
        }

        public UnsupportedProjectVersionException(string projectVersion)
            : base($"Project has an unsupported project version: {projectVersion}")
        {
        }

        public UnsupportedProjectVersionException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class DownloadException : Exception
    {
        public string errorCode { get; }


        public DownloadException()
        {
        }

        public DownloadException(string errorCode)
        {
            this.errorCode = errorCode;


            // Only the errorCode constructor passes its ToString text to Log.e, and the ?? keeps
            // that argument non-null.
            Log.e(ToString() ?? "");
        }

        public override string ToString()
        {
            return ($"Download error, errorCode: {errorCode}");
        }
    }
}
