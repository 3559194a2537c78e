using UnityEngine;

/// <summary>
/// Saves battery: after idleSecondsBeforeReduction without any input the frame rate drops to
/// reducedFps; the next input, or disabling this component, brings the normal rate back.
/// </summary>
public class FpsReductionMngr : MonoBehaviour
{
    public int normalFps = 60;
    public int reducedFps = 15;
    public float idleSecondsBeforeReduction = 10f;

    private float lastInputTime;

    void OnEnable()
    {
        lastInputTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        if (Input.anyKey || Input.touchCount > 0 || Input.GetMouseButton(0))
        {
            lastInputTime = Time.realtimeSinceStartup;
        }
        bool idle = Time.realtimeSinceStartup - lastInputTime > idleSecondsBeforeReduction;
        Application.targetFrameRate = idle ? reducedFps : normalFps;
    }

    void OnDisable()
    {
        Application.targetFrameRate = normalFps;
    }
}
