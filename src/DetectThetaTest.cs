/*
 * Debug overlay that lists the logical drives every frame and shows the last path reported by a
 * DetectTheta on the same GameObject, together with that folder's file count.
 */
using Newtonsoft.Json;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using System.IO;
using GalroLia.Osc;
using UnityEngine.Events;

public class DetectThetaTest : MonoBehaviour
{

    private string[] drives;
    private string detected;    

    // Start is called before the first frame update
    void Start()
    {
        this.drives= Directory.GetLogicalDrives();
        // GetComponent returns null when no DetectTheta is attached, and the next line then
        // throws.
        var dt = GetComponent<DetectTheta>();
        dt.thetaDetected += this.thetaDetected;
    }

    // Update is called once per frame
    void Update()
    {
        this.drives= Directory.GetLogicalDrives();
    }

    void thetaDetected(string pathToPhoto)
    {
        // Directory.GetFiles counts only files directly in that folder, not in subfolders.
        this.detected = "path: "+pathToPhoto+ ", photo cnt: "+Directory.GetFiles(pathToPhoto).Length;
    }

    void OnGUI()
    {
        var txt = "";
        foreach (var item in this.drives)
        {
            txt += item + ", ";
        }

        GUI.Label(new Rect(10, 10, 500,20), txt);
        GUI.Label(new Rect(10, 40, 500, 20), this.detected);
    }
}
