/*
 * Watches the logical drives and raises thetaDetected when a newly appeared drive contains one of
 * the listed photo folders. OnEnable takes a snapshot of the drives and starts a polling
 * coroutine. Each poll inspects only drives missing from the snapshot and then replaces it.
 * OnDisable stops polling, and the next enable takes a fresh snapshot, so drives attached while
 * disabled count as already known.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using RenraVo.SimpleUi.UI;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using System.IO;
using GalroLia.Osc;
using UnityEngine.Events;
using System;
using RenraVo.SimpleUi;
using System.Linq;
using RenraVo.SimpleUi.Util;

public class DetectTheta : MonoBehaviour
{
    public UnityAction<string> thetaDetected;
    public float updateRateInS = 1f;

    private string[] availableDrives;
    private Coroutine checkDrivesRoutine;

    /// <summary>
    /// Relative folder paths tested under each new drive root, in list order; the first one that
    /// exists is reported.
    /// </summary>
    private List<string> thetaPhotoFolders = new List<string>()
    {
        "DCIM/100RICOH"
    };

    public static DetectTheta instance(bool createIfNull)
    {
        return Singleton.instance<DetectTheta>(createIfNull);
    }

    void OnEnable()
    {
        this.availableDrives = Directory.GetLogicalDrives();
        this.checkDrivesRoutine = StartCoroutine(checkDrives());
    }

    void OnDisable()
    {
        if (this.checkDrivesRoutine != null)
        {
            StopCoroutine(this.checkDrivesRoutine);
            this.checkDrivesRoutine = null;
        }

    }

    IEnumerator checkDrives()
    {
        while (true)
        {
            var drives = Directory.GetLogicalDrives();
            // Only a rise in the drive count triggers inspection. For example, a snapshot of {C:\}
            // and a current list of {C:\, E:\} checks E:\ alone. A drop in count only refreshes
            // the snapshot, so a reinserted drive is later seen as new.
            if (drives.Length > this.availableDrives.Length)
            {
                //check if its a theta?
                foreach (var drive in drives)
                {
                    if (availableDrives.Contains(drive) == false)
                    {
                        bool hasFound= checkThetaPhotoFolders(drive);                         
                        // Stops at the first matching drive, so one poll raises at most one
                        // detection.
                        if (hasFound) 
                            break;
                    }
                   
                }
                this.availableDrives = drives;

            }
            else if(drives.Length < this.availableDrives.Length)
            {
                this.availableDrives = drives;
            }
            yield return new WaitForSeconds(this.updateRateInS);
        }
    }

    bool checkThetaPhotoFolders(string dir)
    {
        for (int i = 0; i < this.thetaPhotoFolders.Count; i++)
        {
            if (Directory.Exists(Path.Combine(dir, this.thetaPhotoFolders[i])))
            {
                if (this.thetaDetected != null)
                {
                    this.thetaDetected.Invoke(Path.Combine(dir, this.thetaPhotoFolders[i]));
                }
                return true;
            }
        }
        return false;
    }
}
