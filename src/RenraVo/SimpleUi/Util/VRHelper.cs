/*
 * Answers device and XR capability questions by combining inspector simulate flags on a singleton
 * instance with the device model string and Unity's XRSettings. It also announces the HMD result
 * on the event bus under HMD_DETECTED.
 */
using UnityEngine;
using UnityEngine.Scripting;
using UnityEngine.XR;

namespace RenraVo.SimpleUi.Util {
public class VRHelper : MonoBehaviour {
    
    public const string HMD_DETECTED = "hmdDetected";

    public bool simulateHmd;
    public bool simulateTango;
    public bool simulateR7;
    public bool simulateGearVr;
    public bool simulateSensors;
    public bool simulateExternalControllers;
    public bool simulateExternalVrInput;
    public bool alwaysAddCameraAdjustmentLogic;

    /// <summary>
    /// Every static query that reads a simulate flag goes through this, so Singleton must be able
    /// to resolve a VRHelper before those queries run.
    /// </summary>
    public static VRHelper instance {
        get { return Singleton.instance<VRHelper>(); }
    }

    /// <summary>
    /// The first true check wins: the simulate flag, then the device check, then the external main
    /// camera, then XRSettings.enabled.
    /// </summary>
    public static bool IsHmd() {
        if (instance.simulateHmd) {
            return true;
        }

        if (isTangoDevice()) {
            return true;
        }
        if (IsExternalMainCam) {
            return true;
        }
        //(Settings unity cardboard checkbox!)

        return vrModeEnabled();
    }

    static bool vrModeEnabled() {
      return XRSettings.enabled;
    }
    
    public static bool IsExternalArBg() {
        if (isOdgR6()) {
            return true;
        }
        if (isOdgR7()) {
            return true;
        }
        if (isTangoDevice()) {
            return  true;;
        }
        return  false;
    }
    
    /// <summary>
    /// False whenever an external camera drives the view, even with a hardware gyroscope; otherwise
    /// simulateSensors can force it on.
    /// </summary>
    public static bool supportsGyroscope {
        get { 
            if (IsExternalMainCam) {
                return false;
            }
            return instance.simulateSensors || SystemInfo.supportsGyroscope;
        }
    }

    public static bool IsExternalMainCam {
        get { 
            if (instance.simulateExternalVrInput) {
                return true;
            }
            if (isGearVr()) {
                return true;
            }
            if (isTangoDevice()) {
                return  true;;
            }

            return vrModeEnabled();
        }
    }



    public static bool hasExternalControllersEnabled() {
        return instance.simulateExternalControllers;
    }

    public static bool isTangoDevice() {
        return false;
    }

    /// <summary>
    /// Unlike isOdgR7, there is no simulate flag here; only the device model string decides.
    /// </summary>
    public static bool isOdgR6() {
        return SystemInfo.deviceModel.Contains("Osterhout_Design_Group X6");
    }

    public static bool isOdgR7() {
        return instance.simulateR7 || SystemInfo.deviceModel.Contains("Osterhout_Design_Group R7");
    }


    public static bool isGearVr() {
        return instance.simulateGearVr || (SystemHelper.isAndroid() && getVrDeviceName() == "Oculus");
    }

    static string getVrDeviceName() {
        return XRSettings.loadedDeviceName;
    }

    /// <summary>
    /// Registers the listener and then calls it once with the current value, so a listener added
    /// after setup has broadcast still gets the state.
    /// </summary>
    public static void listenForHmdDetected(GameObject go, System.Action<bool> onVrDeviceDetected) {
        EventBus.AddEventListener(go, HMD_DETECTED, onVrDeviceDetected);
        onVrDeviceDetected(IsHmd());
    }

    public void setup() {
        EventBus.Broadcast(HMD_DETECTED, IsHmd());
    }
}
}
