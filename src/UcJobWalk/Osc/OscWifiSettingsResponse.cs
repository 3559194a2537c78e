/*
 * Serializable data classes that hold camera responses in public fields: project connection
 * settings, per-setting configuration flags, plugin listings, single-plugin call results and
 * device info. They nest rather than flatten: OscListPluginResponse wraps OscListPluginsResults,
 * which holds a list of OscPlugin, and OscPluginResponse carries an OscPluginError with a code and
 * a message.
 */
namespace UcJobWalk.Osc
{
    [System.Serializable]
    public class OscWifiSettingsResponse
    {
        public string projectUrl;
        public string projectRoomId;
        public string JSESSIONID;
        public string projectPassword;
    }

    [System.Serializable]
    public class OscIsConfiguredResponse
    {
        public bool isConfigured;
        /// <summary>
        /// These are bools, not strings as in OscWifiSettingsResponse, so each one is only a flag
        /// for the setting of the same name.
        /// </summary>
        public bool projectUrl;
        public bool roomId;
        public bool projectPassword;
        public bool jsession;
    }

    [System.Serializable]
    public class OscListPluginResponse
    {
        public string name;
        /// <summary>
        /// The state is kept as free text rather than an enum.
        /// </summary>
        public string state;
        public OscListPluginsResults results;
    }

    [System.Serializable]
    public class OscPluginResponse
    {
        public string name;
        public string state;
        public OscPluginError error;
    }

    [System.Serializable] public class OscPluginError
    {
        public string code;
        public string message;
    }

    [System.Serializable] public class OscListPluginsResults
    {
        public System.Collections.Generic.List<OscPlugin> plugins;
    }
    
    [System.Serializable] public class OscPlugin
    {
        public bool boot;
        public string exitStatus;
        public bool force;
        public bool foreground;
        public string packageName;
        public string pluginName;
        public bool running;
        public string type;
        public string version;
        public bool webServer;
        public string bootOptions;
        public string message;
    }
    
    [System.Serializable]
    public class OscGetInfoResp
    {
        public System.Collections.Generic.List<string> api;
        public System.Collections.Generic.List<int> apiLevel;
        public string _bluetoothMacAddress;
        /// <summary>
        /// This field reuses the Endpoints type nested in OscV2, so the device info holds a nested
        /// object here instead of a flat value.
        /// </summary>
        public OscV2.Endpoints endpoints;
        public string firmwareVersion;
        public bool gps;
        public bool gyro;
        public string manufacturer;
        public string model;
        public string serialNumber;
        public string supportUrl;
        public int uptime;
        public string _wlanMacAddress;
    }
}
