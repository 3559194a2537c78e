using System.Collections.Generic;

namespace UcJobWalk.Osc.OscV2
{
    public class OSCDomains
    {
        /// <summary>
        /// A fresh queue on every read, so callers can dequeue candidates without emptying a shared
        /// list. They are tried in this order.
        /// </summary>
        public static Queue<string> possibleDomains => new Queue<string>(
            new[] {
                          "192.168.1.1",   // for Theta V, SC2
                          "192.168.107.1", // for Theta X, Z1
                          "192.168.0.100",
                          "10.15.1.1"}
            );
    }
}
