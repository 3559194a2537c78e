// Stand-in for the analytics service's SDK (no analytics service is reached from this machine): each
// call prints what it was handed on stdout.
using System;
using System.Collections.Generic;
using System.Linq;

public static class AnalyticsSdk
{
    public static void logEvent(string name, IDictionary<string, object> properties, IDictionary<string, object> userProperties, bool sendNow)
    {
        Console.Out.WriteLine("AnalyticsSdk.logEvent: " + name + " " + format(properties) + (userProperties == null ? "" : " user " + format(userProperties)) + (sendNow ? " (sent now)" : ""));
    }

    static string format(IDictionary<string, object> values)
    {
        return "{" + string.Join(", ", values.Select(p => p.Key + "=" + p.Value)) + "}";
    }
}
