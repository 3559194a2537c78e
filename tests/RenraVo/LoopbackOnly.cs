using System.Net;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests.RenraVo
{
    /// <summary>
    /// No test reaches past this machine: a request to a name UNITY_HOSTS does not map (the error reporter, a
    /// version check, a camera's or router's address) goes to a proxy on a closed local port and fails at once,
    /// as on a machine with no network, instead of waiting on a name or address that may never answer.
    /// </summary>
    static class LoopbackOnly
    {
        [ModuleInitializer]
        internal static void proxyEverythingElseToAClosedPort()
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1", true);
        }
    }
}
