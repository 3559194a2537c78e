// Part of the Unity engine stand-in: the main thread's synchronization context, as Unity installs it, so an
// await begun on the frame loop's thread continues there (at the start of a later frame).
using System.Threading;

namespace UnityEngine
{
    internal sealed class UnitySynchronizationContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) { EngineLoop.post(() => d(state)); }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (EngineLoop.isMainThread) { d(state); return; }
            using (var done = new ManualResetEventSlim(false))
            {
                EngineLoop.post(() => { try { d(state); } finally { done.Set(); } });
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy() { return this; }
    }
}
