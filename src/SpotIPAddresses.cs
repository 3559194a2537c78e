/// <summary>
/// Fleet robot addresses as dotted IPv4 strings, kept in list order.
/// </summary>
public class SpotIPAddresses 
{
    /// <summary>
    /// The array is public, static and writable, so any caller can reassign it or change entries at
    /// run time. The first block is contiguous, and the later blocks mostly step by two.
    /// </summary>
    public static string[] spotsAddresses = new string[] {
        "10.10.68.105",
        "10.10.68.106",
        "10.10.68.107",
        "10.10.68.108",
        "10.10.68.109",
        "10.10.68.110",
        "10.10.68.111",
        "10.10.68.112",
        "10.10.68.113",
        "10.10.68.114",
        "10.10.68.115",
        "10.10.68.116",
        "10.10.68.117",
        "10.10.68.118",
        "10.10.68.119",
        "10.10.68.120",
        "10.10.68.121",
        "10.10.68.122",
        "10.10.68.123",
        "10.10.68.124",
        "10.10.68.125",
        "10.10.68.126",
        "10.10.68.127",
        "10.10.68.128",
        "10.10.68.129",
        "10.10.68.130",
        "10.10.68.131",
        "10.10.68.132",
        "10.10.68.133",
        "10.10.68.134",
        "10.10.68.135",
        "10.10.68.136",
        "10.10.68.137",
        "10.10.68.138",
        "10.10.68.139",
        "10.10.68.140",
        "10.10.68.141",
        "10.10.68.142",
        "10.10.68.143",
        "10.10.68.144",
        "10.10.68.145",
        "10.10.68.146",
        "10.10.68.147",
        "10.10.68.148",
        "10.10.61.37",
        "10.10.61.39",
        "10.10.61.41",
        "10.10.61.43",
        "10.10.61.45",
        "10.10.61.47",
        "10.10.61.49",
        "10.10.61.51",
        "10.10.61.53",
        "10.10.61.55",
        "10.10.61.57",
        "10.10.61.59",
        "10.10.61.61",
        "10.10.61.63",
        "10.10.61.65",
        "10.10.61.193",
        "10.10.61.195",
        "10.10.61.197",
        "10.10.61.199",
        "10.10.61.201",
        "10.10.61.203",
        "10.10.61.205",
        "10.10.61.207",
        "10.10.61.209",
        "10.10.61.181",
        "10.10.61.183",
        "10.10.61.185",
        "10.10.61.187",
        "10.10.61.189",
        "10.10.61.213",
        "10.10.61.215",
        "10.10.61.217",
        "10.10.61.219",
        "10.10.61.221",
        "10.10.61.223",
        "10.10.61.225",
        "10.10.61.227",
        "10.10.61.229",
        "10.10.61.231",
        "10.10.61.233",
        "10.10.61.235",
        "10.10.61.237",
        "10.10.61.239",
        "10.10.61.241",
        "10.10.61.243",
    };
    /// <summary>
    /// The robot addresses discovery dials: the ROBOT_ADDRESS setting (environment, comma-separated
    /// addresses) when set, so a run can point it at this machine, else the fleet list above.
    /// </summary>
    public static string[] addresses()
    {
        string setting = System.Environment.GetEnvironmentVariable("ROBOT_ADDRESS");
        return string.IsNullOrEmpty(setting) ? spotsAddresses : setting.Split(',');
    }
    /// <summary>
    /// The robot the app logs in to: the first ROBOT_ADDRESS address when set, else the given one.
    /// </summary>
    public static string robotAddress(string unsetAddress)
    {
        string setting = System.Environment.GetEnvironmentVariable("ROBOT_ADDRESS");
        return string.IsNullOrEmpty(setting) ? unsetAddress : setting.Split(',')[0];
    }
    /// <summary>
    /// The robot's root certificate (PEM): the file the ROBOT_ROOT_CERTIFICATE setting (environment) names
    /// when set, else the given one (the app's certificate resource).
    /// </summary>
    public static string rootCertificate(string unsetCertificate)
    {
        string setting = System.Environment.GetEnvironmentVariable("ROBOT_ROOT_CERTIFICATE");
        return string.IsNullOrEmpty(setting) ? unsetCertificate : System.IO.File.ReadAllText(setting);
    }
}
