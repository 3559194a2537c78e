using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using RenraVo.SimpleUi.android;
using System;
using ZentaFen;
using UcJobWalk;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

public class OpenFloorplanIntentHandler : MonoBehaviour
{
    public const string EVENT_ON_CHOOSE_FLOORPLAN = "OnChooseFloorplan";
    public void Awake()
    {
        name = nameof(OpenFloorplanIntentHandler);

        gameObject.aEx_GetOrAddComponent<LifecycleListener>().setup(() =>
        {
            EventBus.AddEventListener<string>(gameObject, "OnIntentFilter", OnIntentFilter);
        }, () =>
        {
            EventBus.RemoveEventListener(gameObject, "OnIntentFilter");
        });
    }


    private void OnIntentFilter (string intentData)
    {
        if (intentData.StartsWith("file://") || intentData.StartsWith("content://"))
            UseFloorplan(intentData);
    }

    private void UseFloorplan(string pathUri)
    {
        try
        {
            // The copy is named by the current second and first given a pdf extension, so two
            // files opened within the same second share a name.
            var floorplanFile = new FileX(LoadProjectExtension.getHoloProjectsFolder(), DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss.") + "pdf", editable : true);
            AndroidUtils.copyFileFromUri(pathUri, floorplanFile.path);
            // The four bytes are compared with the "%PDF" signature. An empty file leaves them
            // zero, so it is treated as a JPEG.
            var header = new byte[4];
            using (var stream = System.IO.File.OpenRead(floorplanFile.path))
                stream.Read(header, 0, header.Length);
            if (System.Text.Encoding.ASCII.GetString(header) != "%PDF")
            {
                // The first byte of the PNG signature is 0x89, and any other non-PDF start is
                // named .jpg. The new copy keeps the base name, and the pdf-named copy is deleted.
                var imageFile = new FileX(LoadProjectExtension.getHoloProjectsFolder(), System.IO.Path.GetFileNameWithoutExtension(floorplanFile.path) + (header[0] == 0x89 ? ".png" : ".jpg"), editable : true);
                AndroidUtils.copyFileFromUri(pathUri, imageFile.path);
                System.IO.File.Delete(floorplanFile.path);
                floorplanFile = imageFile;
            }

           
            if (!EventBus.Broadcast(EVENT_ON_CHOOSE_FLOORPLAN, floorplanFile.path))
            {
                // Only a pdf copy goes through the conversion branch; images are used directly.
                if (floorplanFile.extension.Equals("pdf", StringComparison.OrdinalIgnoreCase))
                    PdfConverter.convertToPng(floorplanFile, jpgImage =>
                    {
                        TourManager.newProject(jpgImage);
                        Toast.show(Tex.t("new Tour created with given floorplan"));
                    });
                else
                {
                    TourManager.newProject(floorplanFile);
                    Toast.show(Tex.t("new Tour created with given floorplan"));
                }
            }

        }
        catch (Exception e) {
            // Errors from copying, reading or starting the conversion are logged and swallowed, so
            // no tour is created.
            Log.e(e);
        }
    }
}
