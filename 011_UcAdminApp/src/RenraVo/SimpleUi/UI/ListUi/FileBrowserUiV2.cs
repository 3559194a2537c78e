// Own code of the program, written from its callers (011 admin tools, 020 settings and floor-plan
// import, 021 video upload test): a screen that browses a folder and hands the picked file on.
using System;
using System.Collections.Generic;
using System.Linq;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace RenraVo.SimpleUi.UI.ListUi
{
    public class FileBrowserUiV2<T> : UiScreen where T : FileXitem
    {
        private readonly T root;
        private readonly CrudListFactory.CrudListConfig config;
        private readonly HashSet<string> allowedExtensions;
        private readonly Func<SimpleUiScreen, IEnumerable<Pair<IFileItem, bool>>, bool> onSelected;
        private readonly Action<CrudListFactory.CrudListConfig, int> onSelectionChanged;
        private FileX currentFolder;
        private GameObject list;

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
            showFolder(ui, f, root.file);
        }

        private void showFolder(SimpleUiScreen ui, SimpleUiFactory f, FileX folder)
        {
            currentFolder = folder;
            list.aEx_destroyAllChildren();
            if (!folder.Equals(root.file))
            {
                list.aEx_addChild(f.newButton("..", _ => showFolder(ui, f, folder.parentDir)));
            }
            var children = folder.getChildren().OrderBy(x => x.getFileName()).ToList();
            foreach (var dir in children.Where(x => x.isDirectory()))
            {
                var d = dir;
                list.aEx_addChild(f.newButton(d.getFileName() + "/", _ => showFolder(ui, f, d)));
            }
            foreach (var file in children.Where(x => x.isFile() && isAllowed(x)))
            {
                var picked = file;
                list.aEx_addChild(f.newButton(picked.getFileName(), _ =>
                {
                    onSelectionChanged?.Invoke(config, 1);
                    onSelected(ui, new List<Pair<IFileItem, bool>> { new Pair<IFileItem, bool>(picked, true) });
                }));
            }
        }

        private bool isAllowed(FileX file)
        {
            return allowedExtensions == null || allowedExtensions.Count == 0
                || allowedExtensions.Any(ext => file.hasFileExtension(ext));
        }
    }
}
