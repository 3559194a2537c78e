using System.Diagnostics;

namespace RenraVo.SimpleUi.Util
{
    /// A named stopwatch that starts when it is created.
    public class StopwatchV2 : Stopwatch
    {
        public readonly string name;

        public StopwatchV2(string name)
        {
            this.name = name;
            Start();
        }

        public string ElapsedMillisecondsString { get { return name + ": " + ElapsedMilliseconds + " ms"; } }
    }
}
