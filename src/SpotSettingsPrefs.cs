/*
 * Static accessors for two auto-walk settings stored through PlayerPrefsV2. A missing key makes
 * GetIntV2 return null, so the getters fall back to 15 seconds and action 1.
 */
using JallaRex;
using UcHoloplayer.DataModel;
using UnityEngine;

public class SpotSettingsPrefs
{
    public static int autoWalkCountdownSeconds
    {
        get
        {
            return PlayerPrefsV2.GetIntV2("autoWalkCountdownSeconds") ?? 15;
        }
        set
        {
            PlayerPrefsV2.SetIntV2("autoWalkCountdownSeconds", value);
        }
    }

    public static int autoWalkActionAtTheEnd
    {
        get//0=nothing, 1=sit, 2=send on docking station, 3= power down
        {
            return PlayerPrefsV2.GetIntV2("autoWalkActionAtTheEnd") ?? 1;//default=sit
        }
        set
        {
            PlayerPrefsV2.SetIntV2("autoWalkActionAtTheEnd", value);
        }
    }
}
