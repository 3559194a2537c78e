// Own code of the program, written from its caller (RevitUploaderStart): starts error tracking
// with the Sentry package for the given DSN.
using System;
using RenraVo.SimpleUi.Util;
using Sentry;

namespace BraneVio
{
    public static class ErrorTrackingViaSentrySetup
    {
        public static void setupSentry(string dsn)
        {
            try
            {
                SentrySdk.Init(options => options.Dsn = dsn);
            }
            catch (Exception e)
            {
                Log.e("Sentry not started for dsn=" + dsn + ": " + e.Message);
            }
        }
    }
}
