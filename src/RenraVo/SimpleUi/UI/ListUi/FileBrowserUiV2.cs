// Own code of the program, written from its callers (admin tools, settings and floor-plan
// import, video upload test): a screen that browses a folder and hands the picked file on.
using System;
using System.Collections.Generic;
using System.Linq;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace RenraVo.SimpleUi.UI.ListUi
{
    /// <summary>
    /// A folder browser rooted at root.file. createUi builds an action bar, a list panel and, for
    /// multi-select, the footers; showFolder then rebuilds the list each time a folder is entered.
    /// Single-select hands a clicked file straight to onSelected, while multi-select collects marks
    /// and hands them on through config.triggerItemsSelected.
    /// </summary>
    public class FileBrowserUiV2<T> : UiScreen where T : FileXitem
    {
        private readonly T root;
        private readonly CrudListFactory.CrudListConfig config;
        private readonly HashSet<string> allowedExtensions;
        /// <summary>
        /// Gets the screen and the picked files, each paired with true.
        /// </summary>
        private readonly Func<SimpleUiScreen, IEnumerable<Pair<IFileItem, bool>>, bool> onSelected;
        private readonly Action<CrudListFactory.CrudListConfig, int> onSelectionChanged;
        private FileX currentFolder;
        private GameObject list;
        /// <summary>
        /// Marked files in click order; a second click on a file removes it again.
        /// </summary>
        private readonly List<Pair<IFileItem, bool>> marked = new List<Pair<IFileItem, bool>>();

        public FileBrowserUiV2(T root, CrudListFactory.CrudListConfig config, HashSet<string> allowedExtensions,
            Func<SimpleUiScreen, IEnumerable<Pair<IFileItem, bool>>, bool> selectFilesFromBrowserAction,
            Action<CrudListFactory.CrudListConfig, int> onItemSelectUiFooterUpdated = null)
        {
            this.root = root;
            this.config = config;
            this.allowedExtensions = allowedExtensions;
            this.onSelected = selectFilesFromBrowserAction;
            this.onSelectionChanged = onItemSelectUiFooterUpdated;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            var container = f.newDefaultVerticalContainer(target);
            container.aEx_addChild(f.newActionbar(ui, root.file.getFileName()));
            list = container.aEx_addChild(f.newVerticalPanel());
            if (config.allowMultiSelect)
            {
                // Several picks: a click marks a file, the footer (one for a single pick, one for more) hands the marked files on.
                if (config.singleSelectFooter != null) container.aEx_addChild(config.setupFooterUi(config.singleSelectFooter, f));
                if (config.multiSelectFooter != null) container.aEx_addChild(config.setupFooterUi(config.multiSelectFooter, f));
                // The callback copies marked with ToList, so the receiver gets a snapshot that
                // later marking does not change.
                config.triggerItemsSelected = () => onSelected(ui, marked.ToList());
            }
            showFolder(ui, f, root.file);
        }

        private void showFolder(SimpleUiScreen ui, SimpleUiFactory f, FileX folder)
        {
            currentFolder = folder;
            list.aEx_destroyAllChildren();
            // No ".." entry at the root, so browsing can't climb above root.file.
            if (!folder.Equals(root.file))
            {
                list.aEx_addChild(f.newButton("..", _ => showFolder(ui, f, folder.parentDir)));
            }
            // Names starting with a dot are dropped unless root.showHiddenFiles is set; the rest
            // are sorted by name, and folders come before files because they are added in an
            // earlier, separate loop.
            var children = folder.getChildren().Where(x => root.showHiddenFiles || !x.getFileName().StartsWith(".")).OrderBy(x => x.getFileName()).ToList();
            foreach (var dir in children.Where(x => x.isDirectory()))
            {
                // A per-item local for the button's lambda to capture.
                var d = dir;
                list.aEx_addChild(f.newButton(d.getFileName() + "/", _ => showFolder(ui, f, d)));
            }
            foreach (var file in children.Where(x => x.isFile() && isAllowed(x)))
            {
                var picked = file;
                list.aEx_addChild(f.newButton(picked.getFileName(), b =>
                {
                    if (config.allowMultiSelect)
                    {
                        mark(picked, b);
                        return;
                    }
                    // In single-select mode the selection count is reported as 1 before the file
                    // is handed on.
                    onSelectionChanged?.Invoke(config, 1);
                    onSelected(ui, new List<Pair<IFileItem, bool>> { new Pair<IFileItem, bool>(picked, true) });
                }));
            }
        }

        private void mark(FileX file, GameObject button)
        {
            // Equality decides the toggle: a hit at index i means the file was marked and is now
            // removed, so its label loses the [x] prefix. E.g. marking a, then b, shows the
            // multi-select footer; unmarking b leaves one mark and shows the single-select footer.
            var i = marked.FindIndex(p => p.first.Equals(file));
            if (i >= 0) marked.RemoveAt(i); else marked.Add(new Pair<IFileItem, bool>(file, true));
            button.GetComponentInChildren<UnityEngine.UI.Text>().text = (i >= 0 ? "" : "[x] ") + file.getFileName();
            config.singleSelectFooter.aEx_SetActive(marked.Count == 1);
            config.multiSelectFooter.aEx_SetActive(marked.Count > 1);
            onSelectionChanged?.Invoke(config, marked.Count);
        }

        private bool isAllowed(FileX file)
        {
            // A null or empty extension set lets every file through.
            return allowedExtensions == null || allowedExtensions.Count == 0
                || allowedExtensions.Any(ext => file.hasFileExtension(ext));
        }
    }
}
