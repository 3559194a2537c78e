// Stand-in for the StandaloneFileBrowser Unity plug-in's dialog class (not served as a package; its
// ExtensionFilter and WindowWrapper are in src/SFB): the host's native folder and file
// dialogs, shown with Windows Forms. A cancelled dialog gives an empty array. Only the calls the code makes.
using System;
using System.Linq;
using System.Windows.Forms;

namespace SFB
{
    public class StandaloneFileBrowser
    {
        public static string[] OpenFolderPanel(string title, string directory, bool multiselect)
        {
            using (var dialog = new FolderBrowserDialog { Description = title, SelectedPath = directory }) {
                return dialog.ShowDialog() == DialogResult.OK ? new[] { dialog.SelectedPath } : new string[0];
            }
        }

        public static void OpenFilePanelAsync(string title, string directory, ExtensionFilter[] extensions, bool multiselect, Action<string[]> cb)
        {
            using (var dialog = new OpenFileDialog { Title = title, InitialDirectory = directory, Multiselect = multiselect }) {
                dialog.Filter = string.Join("|", (extensions ?? new ExtensionFilter[0]).Select(f =>
                    f.Name + "|" + string.Join(";", f.Extensions.Select(e => "*." + e))));
                cb(dialog.ShowDialog() == DialogResult.OK ? dialog.FileNames : new string[0]);
            }
        }
    }
}
