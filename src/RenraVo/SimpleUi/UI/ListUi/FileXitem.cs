// Own code of the program, written from its callers (the FileBrowserUiV2 screens): the folder a
// file browser starts in.
using RenraVo.SimpleUi.Util;

namespace RenraVo.SimpleUi.UI.ListUi
{
    public class FileXitem : IFileItem
    {
        public FileX file;
        public bool showHiddenFiles;

        public FileXitem(FileX file, bool showHiddenFiles = false)
        {
            this.file = file;
            this.showHiddenFiles = showHiddenFiles;
        }
    }
}
