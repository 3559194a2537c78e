// Own code of the program, written from its caller (ChooseFloorplanUIV2, the iOS photo library
// choice): a screen that lists the images of a folder and hands the picked one on.
using System;
using System.Collections.Generic;
using System.Linq;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;

namespace RenraVo.SimpleUi.UI
{
    public class ImagePicker : FileBrowserUiV2<FileXitem>
    {
        public ImagePicker(FileX folder, Func<FileX, SimpleUiScreen, bool> onPicked)
            : base(new FileXitem(folder), new CrudListFactory.CrudListConfig(), new HashSet<string> { "jpg", "jpeg", "png" },
                (ui, picked) => onPicked((FileX)picked.First().first, ui))
        {
        }
    }
}
