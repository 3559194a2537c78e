using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace RenraVo.SimpleUi.Util
{
    /// <summary>
    /// ICMP ping of a host, answered on the main thread: onFound with the address, or onNotFound
    /// when there is no reply within the timeout.
    /// </summary>
    public static class Pinger
    {
        public static void pingIpOnIos(string nameOrAddress, Action<string> onFound, Action onNotFound, float timeoutInSeconds)
        {
            Task.Run(() =>
            {
                bool reached = false;
                try
                {
                    using (var ping = new Ping())
                    {
                        reached = ping.Send(nameOrAddress, (int)(timeoutInSeconds * 1000)).Status == IPStatus.Success;
                    }
                }
                catch (Exception e)
                {
                    Log.e(e);
                }
                MainThread.InvokeAsync(() =>
                {
                    if (reached) onFound?.Invoke(nameOrAddress);
                    else onNotFound?.Invoke();
                });
            });
        }
    }
}
