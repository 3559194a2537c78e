/*
 * Each screen shows one folder from the contents it was given, with folders and accepted files in
 * a single list sorted by name. Opening a folder fetches its listing through
 * DropBoxClientV2.GetFolderList and, once the listing arrives, replaces this screen with a new
 * instance that has the same settings. Ticks belong to one instance, so moving to another folder
 * starts with none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Boxit2.Responses;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace UcDropbox
{
    /// <summary>
    /// Browses a Dropbox folder: ".." and the subfolders open their listing, a file of a valid type
    /// is picked (with multi-select, files are ticked and the import button hands them all on).
    /// onItemsSelected answers whether the pick was accepted.
    /// </summary>
    public class DropboxCRUDListV2 : UiScreen
    {
        private readonly string path;
        private readonly List<Metadata> contents;
        private readonly bool allowMultiSelect;
        private readonly string iconFolderUpPath, iconFolderPath, iconFilePath;
        private readonly Func<SimpleUiScreen, IEnumerable<Pair<DropboxListItemV2, bool>>, bool> onItemsSelected;
        private readonly HashSet<string> validTypes;
        private readonly string warningText;
        private readonly List<Pair<DropboxListItemV2, bool>> ticked = new List<Pair<DropboxListItemV2, bool>>();

        public DropboxCRUDListV2(string path, List<Metadata> contents, bool allowMultiSelect, string iconFolderUpPath,
            string iconFolderPath, string iconFilePath, Func<SimpleUiScreen, IEnumerable<Pair<DropboxListItemV2, bool>>, bool> onItemsSelected,
            HashSet<string> validTypes, string warningText)
        {
            this.path = path;
            this.contents = contents;
            this.allowMultiSelect = allowMultiSelect;
            this.iconFolderUpPath = iconFolderUpPath;
            this.iconFolderPath = iconFolderPath;
            this.iconFilePath = iconFilePath;
            this.onItemsSelected = onItemsSelected;
            this.validTypes = validTypes;
            this.warningText = warningText;
        }

        public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target)
        {
            var container = f.newDefaultVerticalContainer(target);
            container.aEx_addChild(f.newActionbar(ui, string.IsNullOrEmpty(path) ? "Dropbox" : path));
            container.aEx_addChild(f.newText(warningText));
            var list = container.aEx_addChild(f.newVerticalPanel());
            if (!string.IsNullOrEmpty(path))
            {
                // Parent path: "/a/b" gives "/a", and "/a" gives "", the root, whose screen is
                // titled Dropbox. A path without '/' also gives "" through Math.Max.
                var parent = path.Substring(0, Math.Max(0, path.LastIndexOf('/')));
                list.aEx_addChild(f.newButtonWithImage(iconFolderUpPath, "..", _ => open(ui, parent)));
            }
            foreach (var entry in contents.OrderBy(x => x.name))
            {
                // Every click on this file's button passes this same item object, so pick finds
                // its earlier tick and removes it on a second click.
                var item = new DropboxListItemV2(entry);
                if (item.isFolder)
                {
                    // The next screen's title and parent come from path_lower, so they show the
                    // lowercased path.
                    list.aEx_addChild(f.newButtonWithImage(iconFolderPath, entry.name + "/", _ => open(ui, entry.path_lower)));
                }
                else if (isValid(entry.name))
                {
                    // Files whose type isValid rejects get no button at all, so only files of an
                    // accepted type can reach pick.
                    list.aEx_addChild(f.newButtonWithImage(iconFilePath, entry.name, _ => pick(ui, item)));
                }
            }
            if (allowMultiSelect)
            {
                // An accepted import starts afresh: the ticks are not carried to the next pick.
                container.aEx_addChild(f.newButton("Import", _ => { if (onItemsSelected(ui, ticked)) ticked.Clear(); }));
            }
        }

        private void open(SimpleUiScreen ui, string folder)
        {
            DropBoxClientV2.GetFolderList(folder, entries =>
            {
                ui.saveAndCloseScreen();
                ui.show(new DropboxCRUDListV2(folder, entries, allowMultiSelect, iconFolderUpPath, iconFolderPath,
                    iconFilePath, onItemsSelected, validTypes, warningText));
            });
        }

        private void pick(SimpleUiScreen ui, DropboxListItemV2 item)
        {
            // Single-select hands the file on at once; the accepted flag that onItemsSelected
            // returns is not used here.
            if (!allowMultiSelect)
            {
                onItemsSelected(ui, new[] { new Pair<DropboxListItemV2, bool>(item, true) });
                return;
            }
            // A second pick of the same item unticks it. The list keeps pick order, so the import
            // receives the files in the order they were ticked.
            var existing = ticked.FirstOrDefault(x => x.first == item);
            if (existing != null) ticked.Remove(existing);
            else ticked.Add(new Pair<DropboxListItemV2, bool>(item, true));
        }

        private bool isValid(string name)
        {
            // "Plan.PDF" yields "pdf", which matches "pdf", ".pdf" or "PDF" in validTypes. A name
            // without an extension yields "" and matches only an entry that trims to "".
            var ext = System.IO.Path.GetExtension(name).TrimStart('.').ToLower();
            // A null or empty set accepts every file.
            return validTypes == null || validTypes.Count == 0 || validTypes.Any(x => x.TrimStart('.').ToLower() == ext);
        }
    }
}
