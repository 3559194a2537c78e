// AnalyticsHelper: the app's analytics front (screens, events, global dimensions, Sentry tags),
// written from its callers. While tracking is set up (JobWalkStart.setupAnalyticsManagers) each
// event goes to the analytics SDK (AnalyticsSdk) with the global dimensions and the system
// parameters; without it events are dropped.
using System.Collections.Generic;
using System.Linq;
using AmplitudeSDK;
using Sentry;
using UnityEngine;

namespace UcGoogleAnalytics
{
    public class AnalyticsHelper
    {
        /// <summary>
        /// Created only by instance() with its default argument. send asks with createIfNull false,
        /// so events are dropped until something has created the instance.
        /// </summary>
        private static AnalyticsHelper _instance;
        /// <summary>
        /// Both dictionaries are static, so dimensions set before tracking starts, or kept across
        /// destroyAnalyticsTracking, go out with every later event.
        /// </summary>
        private static readonly Dictionary<string, object> globalDimensions = new Dictionary<string, object>();
        private static readonly Dictionary<int, string> customDimensions = new Dictionary<int, string>();

        /// <summary>
        /// Optional; when it is set, its parameters are added to every event.
        /// </summary>
        public ICustomSystemParametersProvider customSystemParametersProvider;

        public static AnalyticsHelper instance(bool createIfNull = true)
        {
            if (_instance == null && createIfNull)
            {
                _instance = new AnalyticsHelper();
            }
            return _instance;
        }

        public void destroyAnalyticsTracking()
        {
            // Clears only its own slot, so an older instance cannot switch off a newer one.
            if (_instance == this)
            {
                _instance = null;
            }
        }

        public static void addGlobalDimensions(string key, object value)
        {
            // A null value removes the key, so it stops going out with events.
            if (value == null)
            {
                globalDimensions.Remove(key);
            }
            else
            {
                globalDimensions[key] = value;
            }
        }

        /// <summary>
        /// Sent as "cd" plus the index, so index 3 becomes the property cd3. Entries are never
        /// removed, and a null value is sent as null.
        /// </summary>
        public static void addAnalyticsCustomDimensions(int index, string value)
        {
            customDimensions[index] = value;
        }

        public static void setLoggedInUser(string userId, string mailAddress, string name)
        {
            // Sets all three fields on the scope at once; calling it again replaces the previous
            // user.
            SentrySdk.ConfigureScope(scope => scope.User = new SentryUser { Id = userId, Email = mailAddress, Username = name });
        }

        public static void setCompanyIdInSentry(string companyId)
        {
            setSentryTag("companyId", companyId);
        }

        public static void setProjectIdInSentry(string projectId)
        {
            setSentryTag("projectId", projectId);
        }

        public static void TrackScreen(string screenName)
        {
            send("screen", screenName, null);
        }

        public static void TrackScreenEvent(string screenName, string action, string label = "", long value = -1)
        {
            // Sent as "screen <screenName>/<action>" with label and value always present; value
            // defaults to -1.
            send("screen-event", screenName + "/" + action, new Dictionary<string, object> { { "label", label }, { "value", value } });
        }

        public static void TrackEvent(string category, string action, string label = "", long value = -1, Dictionary<string, object> properties = null)
        {
            // The caller's dictionary is copied, so label and value are not written into it. A
            // label or value key that the caller supplied is overwritten.
            var props = properties == null ? new Dictionary<string, object>() : new Dictionary<string, object>(properties);
            props["label"] = label;
            props["value"] = value;
            send("event", category + "/" + action, props);
        }

        public static void TrackEventV2(string category, string action, Dictionary<string, object> properties = null, bool sendInstantly = false, Dictionary<string, object> userProperties = null)
        {
            // Unlike TrackEvent, no label or value is added, and properties may stay null.
            send("event", category + "/" + action, properties, userProperties, sendInstantly);
        }

        private static void setSentryTag(string key, string value)
        {
            if (value == null)
            {
                SentrySdk.UnsetTag(key);
            }
            else
            {
                SentrySdk.SetTag(key, value);
            }
        }

        private static void send(string kind, string name, Dictionary<string, object> properties, Dictionary<string, object> userProperties = null, bool sendInstantly = false)
        {
            var tracker = instance(false);
            if (tracker == null)
            {
                return;
            }
            // The merge order decides key clashes: global dimensions first, then cd entries, then
            // system parameters, then the event's properties, each overwriting the one before. A
            // global "region"="eu" with a property "region"="us" sends "us".
            var all = new Dictionary<string, object>(globalDimensions);
            foreach (var d in customDimensions) all["cd" + d.Key] = d.Value;
            if (tracker.customSystemParametersProvider != null)
            {
                // Free storage has no reader on iOS: the event goes without it.
                try { foreach (var p in tracker.customSystemParametersProvider.parameters()) all[p.Key] = p.Value; }
                catch (System.NotImplementedException e) { Debug.LogException(e); }
            }
            if (properties != null)
            {
                foreach (var p in properties) all[p.Key] = p.Value;
            }
            // TrackEvent("Upload", "Start") becomes the event name "event Upload/Start".
            AnalyticsSdk.logEvent(kind + " " + name, all, userProperties, sendInstantly);
        }
    }
}
