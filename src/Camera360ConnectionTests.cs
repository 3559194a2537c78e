/*
 * Manual test harness for 360 cameras. When enabled, it gets the main-thread helper, creates a
 * test folder and attaches the Cam360Connection component chosen by camToTest. It then checks the
 * connection every three seconds. The public methods all use camera360, so OnEnable must run
 * first. takePhoto shows progress and errors in info, then on the main thread saves the JPEG and
 * shows it in img.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RenraVo.SimpleUi.UI;
using Fly360Cam;
using ZentaFen;
using UcModelLoader;
using RenraVo.SimpleUi;
using UnityEngine;
using UnityEngine.UI;
using GalroLia.Osc;
using RenraVo.SimpleUi.Util;
using UcJobWalk.Osc;
 

public class Camera360ConnectionTests : MonoBehaviour
{
     
    public UnityEngine.UI.Text info;
    public UnityEngine.UI.Image img;
    public enum TestableCameras
    {
        fly360,
        virb,
        instaoneX      
    }

    public TestableCameras camToTest = TestableCameras.virb;


    private Cam360Connection camera360;
    private FileX fileFolder;

    void OnEnable()
    {
        MainThread.getInstance();
        fileFolder = RenraVo.SimpleUi.Util.IO.getFolderForUserFriendlyInteraction("TEST-Cameras",
          false, true);
        fileFolder.createDir();
        initCameraToTest();
        StartCoroutine(waitForCamToBeConnected());
        
    }
   
    private void initCameraToTest()
    {
        // Any enum value without a case throws, which leaves camera360 unset.
        switch (this.camToTest)
        {
            case TestableCameras.fly360:
                this.camera360 = this.gameObject.aEx_GetOrAddComponent<Fly360Cam.Fly360CamConnection>();
                break;
            case TestableCameras.virb:
               this.camera360 = this.gameObject.aEx_GetOrAddComponent<VIRBCam.VIRBCamConnection>();
                break;
            case TestableCameras.instaoneX:
                this.camera360 = this.gameObject.aEx_GetOrAddComponent<UcJobWalk.Osc.InstaOneXOSC>();
                break;
            default:
                throw new Exception("TODO add camera type to switch");
        }

    }
    IEnumerator waitForCamToBeConnected()
    {
        while (true)
        {
             // The delay comes before the check, so the first connection check runs three seconds
             // after enabling, and the loop never exits by itself.
             yield return new WaitForSeconds(3);

            this.camera360.checkCameraConnection((connected) =>
               {
               });
        }
    }
    
    public void connect()
    {
        this.camera360.connect(() =>
        {
            //status success
        }, 1, () =>
        {
            //status fail
        });
    }
    
    public void takePhoto()
    {
        Action onDone = (() =>
        {
        });

        info.textLocalized("... taking picture");

        this.camera360.takePicture
        ((data) =>
        {
            // Texture2D, Sprite and UI Text are Unity objects that must be used on the main
            // thread, so this work is queued through MainThread.
            MainThread.InvokeAsync(() =>
            {
                
                info.text = "... saving picture";
                // The bytes are written to disk before this returns, and the label then shows the
                // returned FileX as a string.
                var imgSaved = saveToJpgAsync(data, fileFolder);
                info.text = "...imgSaved=" + imgSaved;
                
                // LoadImage replaces the 1x1 size with the decoded image's size, so rect covers
                // the whole picture. The sprite is centred on its pivot at 100 pixels per unit.
                Texture2D tex = new Texture2D(1, 1); 
                tex.LoadImage(data);             
                Rect rect = new Rect(0, 0, tex.width, tex.height);
                Sprite spr= Sprite.Create(tex, rect, new Vector2(0.5f, 0.5f), 100);
                this.img.sprite= spr;
               
               
             
            }, false);
        }
        , (progress) =>
        {
            this.info.text = "taking picture.." + progress;
        }
        , (error) =>
        {
            this.info.text = "Error : " + error.message + " code: " + error.code;

        }
        , ref onDone);
    }

    public void updateInfo()
    {
        info.text = "";
       // The as-cast gives null for the other camera types, so only an InstaOneXOSC connection
       // runs exportDummy; the label is cleared in every case.
       var cam = (this.camera360 as InstaOneXOSC);
        if (cam != null)
            cam.exportDummy();
    }

    public static FileX saveToJpgAsync(byte[] jpgBytes, FileX folder)
    {
        // The name is the UTC Unix timestamp plus .jpg; for example, a timestamp of 12345 gives
        // 12345.jpg.
        var fileName = DateTime.UtcNow.toUnixTimestamp().ToString() + ".jpg";
        var file = new FileX(folder, fileName);
        IO.saveToFile(file, jpgBytes);
        return file;
    }
}
