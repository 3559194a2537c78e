using System;
using UnityEngine;
using RenraVo.SimpleUi.Util;

/// <summary>
/// Adjusts the camera offset and field of view of the background at runtime via keyboard. More or less deprecated.
/// </summary>
[Obsolete("Not needed anymore with ArFoundation and VR solutions", true)]
public class BackgroundAdjustmentV2 : MonoBehaviour
{
    /// <summary>
    /// Order matters: Tab cycles through these values by index, and move switches on the same
    /// integer values.
    /// </summary>
    enum Options
    {
        xPos,
        yPos,
        zPos,
        FOV
    }

    /// <summary>
    /// Step size for the first key press; repeated presses in the same direction multiply it by 1.5
    /// up to maxSensity.
    /// </summary>
    static float startSensity = 0.25f;
    static float maxSensity = 30.0f;
    float currentSensitivity = startSensity;

    /// <summary>
    /// Lower limit for Field Of View
    /// </summary>
    public float minFov = 5f;

    /// <summary>
    /// Upper limit for Field Of View
    /// </summary>
    public float maxFov = 120f;

    /// <summary>
    /// Last move direction: 1 up, -1 down, 0 none; a direction change or option switch resets the
    /// speed boost.
    /// </summary>
    private int currDir = 0;

    // shows current field of view in game view
    private GUIStyle style = new GUIStyle();
    private bool showMessage = false; // display text message last changed setting
    private string message = "";
    private float displayTime = 1f;

    // use this keycode to switch to next option, e.g. move y instead of x
    public KeyCode nextOptionKey = KeyCode.Tab;

    // press this to move up (increase)
    public KeyCode moveUpKey = KeyCode.Alpha1;

    // press this to move down (decrease)
    public KeyCode moveDownKey = KeyCode.Alpha2;

    /// <summary>
    /// Starts on FOV, so the first Tab press moves to xPos because the index wraps modulo
    /// options.Length.
    /// </summary>
    private int currentOption = (int)Options.FOV;

    private Options[] options = (Options[])Enum.GetValues(typeof(Options));

    private Camera parentCam;

    /// <summary>
    /// Retrieves instance of option or creates it.
    /// </summary>
    /// <param name="createIfNull">create if null</param>
    /// <returns>instance of option or null</returns>
    public static BackgroundAdjustmentV2 instance(bool createIfNull)
    {
        if (!createIfNull)
        {
            // Returns null when the component is absent; callers must handle that.
            return UcCamera.UserHead.arBackground.GetComponent<BackgroundAdjustmentV2>();
        }

        return UcCamera.UserHead.arBackground.aEx_GetOrAddComponent<BackgroundAdjustmentV2>();
    }

    public static void enableCameraAdjustmentIfNeeded(bool forceCamAdjustment)
    {
        // Adjustment is added automatically only on the device types checked here, otherwise only
        // when forced.
        if (forceCamAdjustment || VRHelper.isOdgR7() || VRHelper.isGearVr())
        {
            instance(true);
        }
    }

    private void OnEnable()
    {
        // Requires the parent object to carry a Camera; parentCam is null otherwise and move will
        // throw.
        parentCam = gameObject.aEx_GetParent().GetComponent<Camera>();

        // Font size scales with screen width, e.g. 1920 px wide gives a 160 px font.
        style.fontSize = Screen.width / 12;
        style.normal.textColor = Color.yellow;
    }

    private void Update()
    {
        if (Input.GetKeyDown(nextOptionKey))
        {
            // Makes the background visible while adjusting; instance(false) returns null if none
            // exists.
            UcCamera.ARBackground.instance(false).aEx_setEnabled(true);

            currentOption = (currentOption + 1) % options.Length;

            // A zero move changes nothing but shows the newly selected option and its current
            // value.
            move(0);
            currDir = 0;
        }
        else if (Input.GetKeyDown(moveUpKey))
        {
            if (currDir == 1) // boost speed if pressed multiple times
            {
                // Sequence from 0.25: 0.375, 0.5625, ... until clamped at 30 after about 12
                // presses.
                currentSensitivity *= 1.5f;
            }
            else
            {
                currentSensitivity = startSensity; // start speed from zero again
            }

            if (currentSensitivity > maxSensity)
            {
                currentSensitivity = maxSensity;
            }

            move(currentSensitivity);
            currDir = 1;
        }
        else if (Input.GetKeyDown(moveDownKey))
        {
            if (currDir == -1) // boost speed if pressed multiple times
            {
                currentSensitivity *= 1.5f;
            }
            else
            {
                // Negative start so the same boost-and-clamp logic also works for decreasing.
                currentSensitivity = -startSensity; // start speed from zero again
            }

            if (currentSensitivity < -maxSensity)
            {
                currentSensitivity = -maxSensity;
            }

            move(currentSensitivity);
            currDir = -1;
        }
    }

    private void showText(String msg)
    {
        StartCoroutine(displayMessage(msg));
    }

    private void move(float f)
    {
        switch (currentOption)
        {
            case (int)Options.xPos:

                parentCam.transform.localPosition += new Vector3(f, 0f, 0f);

                // Moves the background opposite to the camera so it stays at distOfCamToBg in
                // front of it; without this the background would drift with the camera.
                transform.localPosition = -
                    parentCam.transform.localPosition +
                    new Vector3(0f, 0f, UcCamera.UserHead.distOfCamToBg);

                showText(options[currentOption] + "=" + parentCam.transform.localPosition);
                break;

            case (int)Options.yPos:
                parentCam.transform.localPosition += new Vector3(0, f, 0);

                transform.localPosition = -
                    parentCam.transform.localPosition +
                    new Vector3(0f, 0f, UcCamera.UserHead.distOfCamToBg);

                showText(options[currentOption] + "=" + parentCam.transform.localPosition);
                break;

            case (int)Options.zPos:
                parentCam.transform.localPosition += new Vector3(0, 0, f);

                transform.localPosition = -
                    parentCam.transform.localPosition +
                    new Vector3(0f, 0f, UcCamera.UserHead.distOfCamToBg);

                showText(options[currentOption] + "=" + parentCam.transform.localPosition);
                break;

            case (int)Options.FOV:
                // Clamped to [minFov, maxFov] so repeated boosted presses cannot push the field of
                // view past usable limits.
                parentCam.fieldOfView = Mathf.Clamp(parentCam.fieldOfView + f, minFov, maxFov);

                showText(options[currentOption] + "=" + parentCam.fieldOfView);
                break;

            default:
                break;
        }
    }

    System.Collections.IEnumerator displayMessage(String msg)
    {
        message = msg;
        showMessage = true;

        // Overlapping coroutines are not cancelled, so an earlier one can hide a newer message
        // before its full display time.
        yield return new WaitForSeconds(displayTime);//your time delay.

        showMessage = false;
    }

    private void OnGUI()
    {
        if (showMessage)
        {
            // hack: starting at y=10 instead of 0 according to Gui.Label doc
            GUI.Label(new Rect(10f, 10f, Screen.width - 10, Screen.height - 10), message, style);
        }
    }
}
