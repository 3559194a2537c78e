/*
 * Android test scene that compares zip code paths on one fixed .holo archive. One frame after
 * enabling, it shows TestZipAndroidUI on a SimpleUiScreen singleton. The constructor shows a toast
 * when the archive or the TestHolos folder under external storage is missing. The screen has three
 * buttons. The first unzips with ZipHelper asynchronously into testUnzipIonic and then checks for
 * slides.json. The second unzips with ZipHelperV2 into testSharpZip. The third zips testSharpZip
 * into bluub.holo beside it. Every missing-file check only shows a toast, and the operation still
 * runs.
 */
using SFB;
using System.Diagnostics;

using System.Linq.Expressions;
using System.Windows.Forms;



using UnityEngine;
using static RenraVo.SimpleUi.Util.IO;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;

using UnityEngine.Networking;



using Debug = UnityEngine.Debug;
using RenraVo.SimpleUi.android;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

public class ZipAndroidTestScene : MonoBehaviour
{
    public string targetUiName = "AAA";
    /// <summary>
    /// Fixed location of the archive every button works on.
    /// </summary>
    private string holoPath = "/storage/emulated/0/6654662603177984.holo";

    private void OnEnable() {
        MainThread.getInstance();

        this.execOnNextFrame(() => {
            showToastUi();
        });

    }
    public void showToastUi() {
        Singleton.aEx_GetOrAddGOSingleton(targetUiName)
            .aEx_GetOrAddComponent<SimpleUiScreen>()
            .show(new TestZipAndroidUI(holoPath));
    }
}

class TestZipAndroidUI : UiScreen {

    FileX holoZipFile;
    FileX tempFolderSharp;
    FileX tempFolder;

    public TestZipAndroidUI(string holoPath) {
        holoZipFile = new FileX(holoPath, useExactFilePath: true);
        // Only a toast; construction continues even if the file is missing.
        if (!(holoZipFile.isNotNullAndExists())) Toast.show("File doesn't exists=" + holoZipFile, 16, 5f);

        // This folder is only checked for existence and not stored.
        var testHolosFolder = new FileX(AndroidUtils.getExternalStoragePathOnAndroid() + "TestHolos");
        if (!(testHolosFolder.isNotNullAndExists())) Toast.show("testHolosFolder doesn't exists=" + testHolosFolder, 16, 5f);
    }

    public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
        var container = f.newDefaultVerticalContainer(target);

        container.aEx_addChild(
            f.newButton("unzip using Ionic lib", go => {
                tempFolder = getFolderForUserFriendlyInteraction("testUnzipIonic");
               

                if (!(tempFolder.isNotNullAndExists())) Toast.show("tempFolder doesn't exists=" + tempFolder, 16, 5f);
                ZipHelper.unzipAsync(holoZipFile, tempFolder, result => {
                    // Runs in the unzip callback. It looks for slides.json in the output as a sign
                    // that the archive unpacked.
                    var slidesFile = tempFolder.getChild("slides.json", true);
                    if (!(slidesFile.isNotNullAndExists())) Toast.show("File doesn't exists=" + slidesFile, 16, 5f);
                });
            })
        );

        container.aEx_addChild(
            f.newButton("unzip using sharpzip lib", go => {
                tempFolderSharp = getFolderForUserFriendlyInteraction("testSharpZip");
            
                if(!(tempFolderSharp.isNotNullAndExists())) Toast.show("tempFolder doesn't exists=" + tempFolderSharp, 16, 5f);
                // 4096 × 64 = 262144.
                var bufferSize = 4096 * 64;
                ZipHelperV2.unzip(holoZipFile.path, tempFolderSharp.path, bufferSize);
            })
        );

        container.aEx_addChild(
            f.newButton("zip using sharpzip lib", go => {
                // Both sharpzip buttons use the same folder, so zipping packs whatever the unzip
                // button placed there.
                tempFolderSharp = getFolderForUserFriendlyInteraction("testSharpZip");
                

                if(!(tempFolderSharp.isNotNullAndExists())) Toast.show("tempFolder doesn't exists=" + tempFolderSharp, 16, 5f);

                // The archive is written beside the folder, not inside it, so it is not part of
                // what is being packed.
                ZipHelperV2.zipFolder(tempFolderSharp, tempFolderSharp.parentDir.getChild("bluub.holo"));
            })
        );
    }
}
