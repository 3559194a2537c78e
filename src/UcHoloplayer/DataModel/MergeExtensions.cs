/*
 * Three-way merge of a project and its slide container: a stored base version, the local edit and
 * the online copy are compared, and the merged result is written into the base objects, which then
 * serve as the output. Base versions are saved to and loaded from JSON files in a folder under the
 * project, or downloaded and unzipped from the project's file URL. Before a container merge, slide
 * nodes kept behind URLs are fetched so all three versions hold their nodes inline. Parents and
 * slide orders are then set, checkAutomerge decides each value and list entry, and mergeTree pairs
 * slide tree elements by id; undecidable cases are registered with the merge manager as conflicts
 * whose callbacks apply the chosen side later. Finally finalizeSCMerge converts the mergeable tree
 * into a plain SlideContainer and marks every mergeable as destroyed, so that step can run only
 * once, while the findFirstDifferentVariable family builds short translated texts naming the first
 * difference between two versions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using RenraVo.SimpleUi.Util;
using ZentaFen.DataModel;
using UcHoloplayer.Controller;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;

namespace UcHoloplayer.DataModel
{
    public static class MergeExtensions
    {
        /// <summary>
        /// The folder is created on first access through createDirIfNeeded, so callers such as the
        /// download path can write into it without checking whether it exists. The same folder path
        /// is rebuilt by the two file getters below.
        /// </summary>
        public static FileX getBaseVersionFolder(this Project self)
        {
            return self.getProjectFolder(true).getChild("baseVersion").createDirIfNeeded();
        }

        /// <summary>
        /// Points at the base project JSON inside the base folder, creating the folder if needed.
        /// The file itself is not created here; saveAsBaseVersionToJsonFile writes it, and
        /// loadBaseVersionOfProjectFromJsonFile reads it back.
        /// </summary>
        public static FileX getBaseVersionOfProjectJsonFile(this Project self)
        {
            return self.getProjectFolder(true).getChild("baseVersion").createDirIfNeeded().getChild("project_baseVersion.json");
        }

        /// <summary>
        /// slides.baseversion.json is also the name that downloadBaseVersionOfProjectFromFileUrl
        /// gives the unzipped slides.json, so a downloaded base and a saved base end up in the same
        /// file and are read by the same loader.
        /// </summary>
        public static FileX getBaseVersionOfSlideContainerJsonFile(this Project self)
        {
            return self.getProjectFolder(true).getChild("baseVersion").createDirIfNeeded().getChild("slides.baseversion.json");
        }

        /// <summary>
        /// Reads the base container from the file named by getBaseVersionOfSlideContainerJsonFile,
        /// which is filled either by saveAsBaseVersionToJsonFile or by the download path after its
        /// rename.
        /// </summary>
        public static SlideContainer loadBaseVersionOfSlideContainerFromJsonFile(this Project self)
        {
            return self.getBaseVersionOfSlideContainerJsonFile().loadJsonFile<SlideContainer>();
        }

        /// <summary>
        /// Counterpart for the project itself. Only saveAsBaseVersionToJsonFile writes this file;
        /// the download path produces the container file alone.
        /// </summary>
        public static Project loadBaseVersionOfProjectFromJsonFile(this Project self)
        {
            return self.getBaseVersionOfProjectJsonFile().loadJsonFile<Project>();
        }

        /// <summary>
        /// The download is saved as a zip, and its slides.json is renamed to the base version name
        /// before loading. The task finishes when the unzip callback sets the result.
        /// </summary>
        public static async Task<SlideContainer> downloadBaseVersionOfProjectFromFileUrl(this Project self)
        {
            // The unzip reports completion through a callback, not a task, so this completion
            // source bridges the callback back into the async method and carries the loaded
            // container out of it.
            var completionSource = new TaskCompletionSource<SlideContainer>();
            // The archive is fetched from the project's own fileUrl and stored as
            // base_slidecontainer.holo inside the base folder, next to where it is then unpacked.
            var downloadedFile = await self.getBaseVersionFolder().getChild("base_slidecontainer.holo", true).downloadFileAsyncV2(self.fileUrl, true, 60);
            // Extraction targets the base folder itself, so slides.json from the archive lands in
            // the same folder as the base JSON files.
            ZipHelperV2.unzipAsync(downloadedFile, self.getBaseVersionFolder(), new FutureCallback<FileX>(unzipFuture => {
                // The rename has to happen before the load on the next line, because the loader
                // reads slides.baseversion.json; without it the freshly unzipped container would
                // not be the one returned.
                self.getBaseVersionFolder().getChild("slides.json", true).renameFile("slides.baseversion.json", false);
                // SetResult runs inside the unzip callback, so the await below completes only once
                // that callback has been called.
                completionSource.SetResult(self.getBaseVersionOfSlideContainerJsonFile().loadJsonFile<SlideContainer>());
            }));
            return await completionSource.Task;
        }

        /// <summary>
        /// Writes the project first and the container second, each to its base JSON file. An
        /// exception from either write is thrown on to the caller, so true comes back only when
        /// both saves ran through; a failure in the container write can leave a new project file
        /// next to an older container file.
        /// </summary>
        public static bool saveAsBaseVersionToJsonFile(this Project self, SlideContainer slideContainer)
        {
            try
            {
                IO.saveToJsonFile(self, self.getBaseVersionOfProjectJsonFile());
                IO.saveToJsonFile(slideContainer, self.getBaseVersionOfSlideContainerJsonFile());
            }
            catch (Exception e)
            {
                throw e;
            }
            return true;
        }

        /// <summary>
        /// Checks that ids appear in ascending order of the map. Ids missing from the map get -1,
        /// so they count as out of order after any mapped id.
        /// </summary>
        public static bool checkOrderOfList<T,X>(List<T> list, Dictionary<X, int> order, Func<T, X> getId)
        {
            // Starting below every real index lets the first entry pass. Example: order {10:0,
            // 20:1} and list [10, 20] walks -1, 0, 1 and returns true; list [20, 10] reaches 0
            // after 1 and returns false with a warning.
            int currentIndex = -1;
            for (int i = 0; i < list.Count; i++)
            {
                int nextIndex = order.getValue(getId(list[i]), -1);
                if (nextIndex < currentIndex)
                {
                    Debug.LogWarning("Unordered list found during merge.");
                    return false;
                }
                currentIndex = nextIndex;
            }
            return true;
        }

        /// <summary>
        /// Decides one list entry by id presence in each version. An index below zero means the id
        /// is absent from that list. baseList is changed in place and becomes the merge result.
        /// Conflicts only return conflict and leave baseList untouched so the caller can register a
        /// question.
        /// </summary>
        private static MergeRes checkAutomergeListEntry<T>(List<T> localList, int indexFoundAtLocal,
            List<T> baseList, int indexFoundAtBase,
            List<T> onlineList, int indexFoundAtOnline,
            string parentName, MergeManager m) where T : IEquatable<T>
        {
            // The three flags give eight cases. The nested branches below split first on whether
            // the entry is local, then on whether it is online, and finally on whether base has
            // it, and each leaf either writes baseList or returns conflict.
            bool notFoundAtLocal = indexFoundAtLocal < 0;
            bool notFoundAtBase = indexFoundAtBase < 0;
            bool notFoundAtOnline = indexFoundAtOnline < 0;

            if (notFoundAtLocal)
            {
                // Absent locally and in base, present online: treated as added online and
                // appended.
                if (notFoundAtBase)
                {
                    if (!notFoundAtOnline)
                    {
                        baseList.Add(onlineList[indexFoundAtOnline]);
                        return MergeRes.onlineUsed;
                    }
                    else
                    {
                        return MergeRes.noChange;
                    }
                }
                else
                {
                    // Local dropped an entry that base still has. What happens depends on whether
                    // online still has it and whether online left it unchanged.
                    if (!notFoundAtOnline)
                    {
                        // Deleted locally, unchanged online: the deletion is kept unless the
                        // manager is set to keep deletions out of the merge, either for all types
                        // or only for slides.
                        if (baseList[indexFoundAtBase].Equals(onlineList[indexFoundAtOnline]))
                        {
                            // With a no-deletion flag the entry stays. baseList still holds the
                            // base element, which equals the online one, so returning onlineUsed
                            // needs no write to baseList.
                            if (m.locallyOrOnlineDeletedNoDeletionInMerge || (m.locallyOrOnlineDeletedJustNoDeletionWithSlides && typeof(T) == typeof(SlideMergeable)))
                            {
                                return MergeRes.onlineUsed;
                            }
                            else
                            {
                                // Removing shifts later positions in baseList. mergeLists looks
                                // the indices up again for every id, so entries handled after this
                                // one are still found at their new positions.
                                baseList.RemoveAt(indexFoundAtBase);
                                return MergeRes.localUsed;
                            }
                        }
                        else
                        {
                            // Deleted locally while changed online, so the user must choose.
                            return MergeRes.conflict;
                        }
                    }
                    else
                    {
                        // Absent both locally and online while base has it: both sides deleted it,
                        // so it is removed. This case does not consult the no-deletion flags, so
                        // the entry goes even when they are set.
                        baseList.RemoveAt(indexFoundAtBase);
                        return MergeRes.localUsed;
                    }
                }
            }
            else
            {
                if (notFoundAtOnline)
                {
                    // Present locally, absent in base and online: treated as added locally.
                    if (notFoundAtBase)
                    {
                        baseList.Add(localList[indexFoundAtLocal]);
                        return MergeRes.localUsed;
                    }
                    else
                    {
                        // Local kept the entry and online dropped it. If local left it unchanged
                        // since base, the online deletion applies unless a no-deletion flag keeps
                        // it.
                        if (baseList[indexFoundAtBase].Equals(localList[indexFoundAtLocal]))
                        {
                            if (m.locallyOrOnlineDeletedNoDeletionInMerge || (m.locallyOrOnlineDeletedJustNoDeletionWithSlides && typeof(T) == typeof(SlideMergeable)))
                            {
                                // The entry stays, and because base already equals local there is
                                // nothing to write into baseList.
                                return MergeRes.localUsed;
                            }
                            else
                            {
                                baseList.RemoveAt(indexFoundAtBase);
                                return MergeRes.onlineUsed;
                            }
                        }
                        else
                        {
                            // Mirror of the local-deletion conflict: online deleted an entry that
                            // local changed, so nothing is written and the caller registers a
                            // question.
                            return MergeRes.conflict;
                        }
                    }
                }
                else
                {
                    if (notFoundAtBase)
                    {
                        // Added on both sides. Only identical additions merge automatically, and
                        // they are added once.
                        if (localList[indexFoundAtLocal].Equals(onlineList[indexFoundAtOnline]))
                        {
                            baseList.Add(localList[indexFoundAtLocal]);
                            return MergeRes.localUsed;
                        }
                        else
                        {
                            return MergeRes.conflict;
                        }
                    }
                    else
                    {
                        // Present in all three lists, so the element itself gets a full three-way
                        // comparison using its Equals.
                        switch (checkAutomerge(
                                    localList[indexFoundAtLocal],
                                    baseList[indexFoundAtBase],
                                    onlineList[indexFoundAtOnline], m, (a, b) => { return a == null ? b == null : a.Equals(b); }, false, parentName)
                                )
                            {
                            // Only the element-level three-way result is used here; baseList
                            // positions are not compared, so moving an entry inside one list is
                            // not seen by this method.
                            case MergeRes.localUsed:
                                // notFoundAtBase is always false in this branch, so only the
                                // replace path runs.
                                if (notFoundAtBase)
                                {
                                    baseList.Add(localList[indexFoundAtLocal]);
                                }
                                else
                                {
                                    // Replacing in place keeps the entry at the index it has in
                                    // the base list, so the base order is preserved for elements
                                    // that exist in all three lists.
                                    baseList[indexFoundAtBase] = localList[indexFoundAtLocal];
                                }
                                return MergeRes.localUsed;
                            case MergeRes.onlineUsed:
                                if (notFoundAtBase)
                                {
                                    baseList.Add(onlineList[indexFoundAtOnline]);
                                }
                                else
                                {
                                    baseList[indexFoundAtBase] = onlineList[indexFoundAtOnline];
                                }
                                return MergeRes.onlineUsed;
                            case MergeRes.conflict:
                                return MergeRes.conflict;
                            // noChange also covers one-sided edits when a no-deletion flag
                            // applies, because this call passes isAttribute as false; the base
                            // element then stays as it is.
                            default:
                                return MergeRes.noChange;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges one scalar attribute and writes the result through takeVersion. On a string
        /// conflict with allowStringMagic, the text that contains the other wins. Example: local
        /// "Wall A" and online "Wall" gives local. An unresolved conflict is registered for the
        /// user unless takeOnlineOrLocalIfMergeConflict is set, in which case local wins unless it
        /// counts as deleted.
        /// </summary>
        public static void mergeAttribute<T>(this T self, T baseVersion, T onlineVersion, MergeManager m, string attributeName, Action<T> takeVersion, bool allowStringMagic = true, bool isImageURL = false, bool takeOnlineOrLocalIfMergeConflict = false) where T : IEquatable<T>
        {
            // checkAutomergeAttribute compares with the merge manager's needsMerge and marks the
            // value as an attribute, so a one-sided change of a non-null value comes back as
            // localUsed or onlineUsed even when a no-deletion flag is set.
            MergeRes res = checkAutomergeAttribute<T>(self, baseVersion, onlineVersion, m);

            // self is string only when T is string, so the text rules apply to string attributes
            // alone; onlineVersion has the same T and can be cast without its own type check.
            if (res == MergeRes.conflict && allowStringMagic && self is string)
            {
                string self_string = self as string;
                string onlineVersion_string = onlineVersion as string;
                // A null string counts as deleted, so a conflict against a deleted string takes
                // the surviving text.
                if (self_string == null)
                {
                    res = MergeRes.onlineUsed;
                }
                else
                {
                    if (onlineVersion_string == null)
                    {
                        res = MergeRes.localUsed;
                    }
                    else
                    {
                        if (self_string.Contains(onlineVersion_string))
                        {
                            res = MergeRes.localUsed;
                        }
                        else
                        {
                            // Local is tested first, then online. Example: local "Wall" and online
                            // "North Wall" gives online. When neither text contains the other, res
                            // stays conflict and goes on to the branches below.
                            if (onlineVersion_string.Contains(self_string))
                            {
                                res = MergeRes.onlineUsed;
                            }
                        }
                    }
                }
            }
            // Any outcome other than noChange is reported to the manager, conflicts included.
            if (res != MergeRes.noChange)
            {
                m.signalMerge();
            }
            if (res == MergeRes.onlineUsed)
            {
                takeVersion(onlineVersion);
            }
            if (res == MergeRes.localUsed)
            {
                takeVersion(self);
            }
            // Exactly one of the branches above or this one applies, so takeVersion runs at most
            // once now; in the conflict case it may instead run later, from a callback, when the
            // user picks a side.
            if (res == MergeRes.conflict)
            {
                if (takeOnlineOrLocalIfMergeConflict)
                {
                    // Auto-resolve the conflict: local wins unless local counts as deleted under
                    // this attribute's rules.
                    takeVersion(IsAttributeDeleted<T>(self, attributeName) ? onlineVersion : self);
                }
                else
                {
                    // The conflict is registered first and then filled in. Its callbacks capture
                    // self and onlineVersion as they are at this moment, so a later choice writes
                    // those values through takeVersion into the base object.
                    var mergeConflict = m.registerNewMergeConflict();
                    var currentObject = m.getCurrentPathObject();

                    string localAttributeString = GetStringToShowToUserInMerge<T>(self, attributeName);
                    // A deleted side reads as "<attribute> deleted" and any other side as "New
                    // element (<attribute>): <value>", with the value formatted by
                    // GetStringToShowToUserInMerge.
                    mergeConflict.localInfoText = IsAttributeDeleted<T>(self, attributeName) ? Tex.t("{0} deleted", attributeName) : Tex.t("New element ({0}): {1}", attributeName, localAttributeString);

                    string onlineAttributeString = GetStringToShowToUserInMerge<T>(onlineVersion, attributeName);
                    mergeConflict.onlineInfoText = IsAttributeDeleted<T>(onlineVersion, attributeName) ? Tex.t("{0} deleted", attributeName) : Tex.t("New element ({0}): {1}", attributeName, onlineAttributeString);

                    // The placeholders repeat type and attribute for both sides. Example, before
                    // translation: type Scene, name Hall and attribute Name give "Scene
                    // <b>Hall</b>: Scene Name changed / Scene Name changed".
                    mergeConflict.mergeCaption = Tex.t("{0} <b>{1}</b>: {2} {3} changed / {4} {5} changed", currentObject.type, currentObject.name, currentObject.type, attributeName, currentObject.type, attributeName);

                    // Image URLs are filled only for attributes flagged as images; a side that
                    // counts as deleted gets the deletion text instead of a URL, and non-string
                    // values go through ToString.
                    if (isImageURL)
                    {
                        mergeConflict.localImgUrl = IsAttributeDeleted<T>(self, attributeName) ? Tex.t("{0} deleted", attributeName) : self is string ? self as string : self.ToString();
                        mergeConflict.onlineImgUrl = IsAttributeDeleted<T>(onlineVersion, attributeName) ? Tex.t("{0} deleted", attributeName) : onlineVersion is string ? onlineVersion as string : onlineVersion.ToString();
                    }

                    mergeConflict.useLocalVersion = () =>
                    {
                        takeVersion(self);
                    };

                    mergeConflict.useOnlineVersion = () =>
                    {
                        takeVersion(onlineVersion);
                    };
                }
            }
        }

        /// <summary>
        /// The attribute name is compared with translated labels, so these checks rely on callers
        /// passing Tex.t of the same text.
        /// </summary>
        private static string GetStringToShowToUserInMerge<T>(T inputAttribute, string attributeName)
        {
            // Returning early for null keeps the status lookup and the Due date unboxing below
            // from receiving a null value.
            if (inputAttribute == null) return "";
            else if (attributeName == Tex.t("Status"))
            {
                // Status values pass through MarkupStatusToUI, the same mapping IsAttributeDeleted
                // uses to decide whether a status counts as deleted.
                return MarkupDataUtils.MarkupStatusToUI(inputAttribute as string);
            }
            else if (attributeName == Tex.t("Due date"))
            {
                DateTime dt = new DateTime();
                // The Due date branch unboxes inputAttribute as a long, so it expects T to be long
                // here.
                dt = dt.NewDateTimeFromUnixTimestamp((long)(object)inputAttribute);
                // The timestamp from NewDateTimeFromUnixTimestamp is turned into local time before
                // ToString, so the shown date follows the device's time zone and culture settings.
                dt = dt.ToLocalTime();
                return dt.ToString();
            }
            else if (attributeName == Tex.t("waypoint color"))
            {
                // The colour value is placed into a Unity rich-text color tag around the
                // translated word color, so the conflict dialog shows a coloured word rather than
                // the raw value.
                return Tex.t("<color={0}>{1}</color>", inputAttribute as string, Tex.t("color"));
            }
            else if (inputAttribute is string)
            {
                return inputAttribute as string;
            }
            else return inputAttribute?.ToString();
        }

        /// <summary>
        /// Decides per attribute what counts as deleted: the status shown as "-", a due date of 0,
        /// an empty waypoint colour, otherwise null.
        /// </summary>
        private static bool IsAttributeDeleted<T>(T inputAttribute, string attributeName)
        {
            if (attributeName == Tex.t("Status"))
            {
                return MarkupDataUtils.MarkupStatusToUI(inputAttribute as string) == "-";
            }
            if (attributeName == Tex.t("Due date"))
            {
                // The cast comes before the null test, so a null input reaches the cast first.
                return (long)(object)inputAttribute == 0 || inputAttribute == null;
            }
            if (attributeName == Tex.t("waypoint color"))
            {
                // isNullOrEmpty makes an empty colour string count as deleted too, unlike the
                // plain null test used for other attributes below.
                return (inputAttribute as string).isNullOrEmpty();
            }
            return inputAttribute == null;
        }

        /// <summary>
        /// Merges values that belong together, such as dimX and dimY, as one unit. All three arrays
        /// and the setters are indexed in parallel and must have the same length. Local for one
        /// element with online for another counts as a conflict.
        /// </summary>
        public static void mergeAttribute<T>(this T[] self, T[] baseVersion, T[] onlineVersion, MergeManager m, string combinedAttributeName, Action<T>[] useOnlineVersion) where T : IEquatable<T>
        {
            // One result per element. The results are folded by combineMergeResults, so the
            // elements are decided together instead of one by one.
            MergeRes[] res = new MergeRes[self.Length];
            for (int i = 0; i < self.Length; i++)
            {
                res[i] = checkAutomergeAttribute<T>(self[i], baseVersion[i], onlineVersion[i], m);
            }
            // Example: dimX changed only online and dimY unchanged gives [onlineUsed, noChange],
            // which folds to onlineUsed, so both online values are written; [localUsed,
            // onlineUsed] folds to conflict.
            MergeRes result = combineMergeResults(res);

            if (result != MergeRes.noChange)
            {
                m.signalMerge();
            }
            if (result == MergeRes.localUsed)
            {
                // The setter array is named useOnlineVersion but is the only writer for either
                // side; in this branch it writes the local values element by element.
                for (int i = 0; i < self.Length; i++)
                {
                    useOnlineVersion[i](self[i]);
                }
            }
            if (result == MergeRes.onlineUsed)
            {
                for (int i = 0; i < onlineVersion.Length; i++)
                {
                    useOnlineVersion[i](onlineVersion[i]);
                }
            }
            // A conflict covers the whole group, so the user picks one side for every element at
            // once and the two sides are never mixed.
            if (result == MergeRes.conflict)
            {
                var mergeConflict = m.registerNewMergeConflict();
                var currentObject = m.getCurrentPathObject();
                // {0} is the type, {1} the name and {2} the group label. Example: a Marker named M
                // with label "dimensions of marker" gives "Marker M: Marker dimensions of marker
                // changed / Marker dimensions of marker changed".
                mergeConflict.mergeCaption = Tex.t("{0} {1}: {0} {2} changed / {0} {2} changed", currentObject.type, currentObject.name, combinedAttributeName);

                mergeConflict.localInfoText = Tex.t("{0} changed", combinedAttributeName);
                mergeConflict.onlineInfoText = Tex.t("{0} changed", combinedAttributeName);

                // Both callbacks loop to the setter array's length and index self and
                // onlineVersion with it, which is why the arrays must line up with the setters.
                mergeConflict.useOnlineVersion = () =>
                {
                    for (int i = 0; i < useOnlineVersion.Length; i++)
                    {
                        useOnlineVersion[i](onlineVersion[i]);
                    }
                };
                mergeConflict.useLocalVersion = () =>
                {
                    for (int i = 0; i < useOnlineVersion.Length; i++)
                    {
                        useOnlineVersion[i](self[i]);
                    }
                };
            }
        }

        /// <summary>
        /// Equality here is Equals with a null guard: two nulls match and a null never matches a
        /// value. isAttribute is false, so with a no-deletion flag a one-sided change can come back
        /// as noChange.
        /// </summary>
        public static MergeRes checkAutomerge<T>(T localVersion, T baseVersion, T onlineVersion, string parentName, MergeManager m) where T : IEquatable<T>
        {
            return checkAutomerge<T>(localVersion, baseVersion, onlineVersion, m, (a, b) => { return a == null ? b == null : a.Equals(b); }, false, parentName);
        }


        /// <summary>
        /// The lists are compared as a whole with SequenceEqualV2, so a single changed element
        /// makes the whole list count as changed and the result applies to the entire list.
        /// </summary>
        public static MergeRes checkAutomerge<T>(List<T> localVersion, List<T> baseVersion, List<T> onlineVersion, string parentName, MergeManager m) where T : IEquatable<T>
        {
            return checkAutomerge(localVersion, baseVersion, onlineVersion, m, (List<T> a, List<T> b) => { return a.SequenceEqualV2(b); }, false, parentName);
        }

        /// <summary>
        /// Equality is the negated needsMerge of the merge manager, so what counts as unchanged is
        /// decided there. isAttribute is true, which keeps one-sided changes of non-null values
        /// from turning into noChange.
        /// </summary>
        public static MergeRes checkAutomergeAttribute<T>(this T localVersion, T baseVersion, T onlineVersion, MergeManager m, string parentName = "")
        {
            return checkAutomerge(localVersion, baseVersion, onlineVersion, m, (a, b) => { return !m.needsMerge(a, b); }, true, parentName);
        }

        /// <summary>
        /// Core three-way decision for one value. A side that equals base is treated as unchanged
        /// and the other side wins. If both changed to the same value, local is used. If all three
        /// differ, the result is a conflict. A null stands for deleted or absent. When the
        /// manager's no-deletion flags apply (all types, or SlideMergeable only), a deletion on one
        /// side gives way to the surviving value.
        /// </summary>
        public static MergeRes checkAutomerge<T>(T localVersion, T baseVersion, T onlineVersion, MergeManager m, Func<T, T, bool> areEqual, bool isAttribute, string parentName)
        {
            // A null comparer falls back to the manager's needsMerge, the same rule
            // checkAutomergeAttribute passes explicitly.
            if (areEqual == null)
            {
                areEqual = (a, b) => { return !m.needsMerge(a, b); };
            }
            // This branch only covers cases with at least one null. The cases where all are null
            // or all but one are null fall through to noChange unless one matches below.
            if (localVersion == null || baseVersion == null || onlineVersion == null)
            {
                // Deleted locally. If online kept the base value, the deletion wins and localUsed
                // means taking local, which is null; with a no-deletion flag the surviving online
                // value is used instead and no merge signal is sent.
                if (localVersion == null && baseVersion != null && onlineVersion != null)
                {
                    if (areEqual(onlineVersion, baseVersion))
                    {
                        if (m.locallyOrOnlineDeletedNoDeletionInMerge || (m.locallyOrOnlineDeletedJustNoDeletionWithSlides && typeof(T) == typeof(SlideMergeable)))
                        {
                            return MergeRes.onlineUsed;
                        }
                        m.signalMerge();
                        return MergeRes.localUsed;
                    }
                    return MergeRes.conflict;
                }
                else if (onlineVersion == null && baseVersion != null && localVersion != null)
                {
                    // Mirror of the case above for an online deletion: with local unchanged since
                    // base, the deletion goes through as onlineUsed unless a no-deletion flag
                    // keeps the local value.
                    if (areEqual(localVersion, baseVersion))
                    {
                        if (m.locallyOrOnlineDeletedNoDeletionInMerge || (m.locallyOrOnlineDeletedJustNoDeletionWithSlides && typeof(T) == typeof(SlideMergeable)))
                        {
                            return MergeRes.localUsed;
                        }
                        m.signalMerge();
                        return MergeRes.onlineUsed;
                    }
                    return MergeRes.conflict;
                }
                else if (baseVersion == null && localVersion != null && onlineVersion != null)
                {
                    // Added on both sides since base: identical additions resolve to local, and
                    // differing additions are a conflict.
                    if (areEqual(localVersion, onlineVersion))
                    {
                        return MergeRes.localUsed;
                    }
                    return MergeRes.conflict;
                }
                else if (localVersion == null && baseVersion == null && onlineVersion != null)
                {
                    // Only online has a value while base has none, so it is an online addition.
                    m.signalMerge();
                    return MergeRes.onlineUsed;
                }
                else if (localVersion == null && onlineVersion == null && baseVersion != null)
                {
                    // Both sides dropped a base value. Taking local yields null, so the value is
                    // removed; no merge signal is sent for this case.
                    return MergeRes.localUsed;
                }
                else if (baseVersion == null && onlineVersion == null && localVersion != null)
                {
                    // Only local has a value while base has none, so it is a local addition.
                    m.signalMerge();
                    return MergeRes.localUsed;
                }
            }
            else if (!areEqual(baseVersion, localVersion) || !areEqual(localVersion, onlineVersion) || !areEqual(onlineVersion, baseVersion))
            {
                // Local unchanged since base, so the online edit is taken. With the no-deletion
                // flags, non-attribute objects report noChange instead, so the caller merges their
                // contents field by field.
                if (areEqual(baseVersion, localVersion))
                {
                    if (m.locallyOrOnlineDeletedNoDeletionInMerge || (m.locallyOrOnlineDeletedJustNoDeletionWithSlides && typeof(T) == typeof(SlideMergeable)))
                    {
                        if (!isAttribute)
                        {
                            return MergeRes.noChange;
                        }
                    }
                    m.signalMerge();
                    return MergeRes.onlineUsed;
                }
                else if (areEqual(baseVersion, onlineVersion))
                {
                    // Online unchanged since base, so the local edit is taken, with the same
                    // noChange exception for non-attribute objects under the no-deletion flags.
                    if (m.locallyOrOnlineDeletedNoDeletionInMerge || (m.locallyOrOnlineDeletedJustNoDeletionWithSlides && typeof(T) == typeof(SlideMergeable)))
                    {
                        if (!isAttribute)
                        {
                            return MergeRes.noChange;
                        }
                    }
                    m.signalMerge();
                    return MergeRes.localUsed;
                }
                else if (areEqual(localVersion, onlineVersion))
                {
                    // Both sides made the same change. Local is returned, and no merge signal is
                    // sent because the two sides agree.
                    return MergeRes.localUsed;
                }
                else if (!areEqual(baseVersion, localVersion) && !areEqual(localVersion, onlineVersion) && !areEqual(onlineVersion, baseVersion))
                {
                    // With a symmetric comparer every path that gets here has all three pairs
                    // different, so the result is a conflict.
                    return MergeRes.conflict;
                }
            }


            // Reached when all three values are equal or all three are null.
            return MergeRes.noChange;
        }

        /// <summary>
        /// Convenience overload that uses null-safe Equals as the comparer instead of the manager's
        /// needsMerge.
        /// </summary>
        public static bool preMergeStep<T>(T localVersion, T baseVersion, T onlineVersion, MergeManager m, Action<T> useVersion, string parentName) where T : IEquatable<T>
        {
            return preMergeStep(localVersion, baseVersion, onlineVersion, m, useVersion, (a, b) => { return a == null ? b == null : a.Equals(b); }, parentName);
        }

        /// <summary>
        /// Returns true when the whole object is already settled, either because nothing changed or
        /// because one version was taken through useVersion. Returns false when the caller must
        /// merge field by field, and also on a null conflict.
        /// </summary>
        public static bool preMergeStep<T>(T localVersion, T baseVersion, T onlineVersion, MergeManager m, Action<T> useVersion, Func<T, T, bool> areEqual = null, string parentName = "")
        {
            if (areEqual == null)
            {
                areEqual = (a, b) => { return !m.needsMerge(a, b); };
            }
            // All three equal or all three null: nothing to do. The && binds tighter than ||, so
            // both areEqual calls go together.
            if ((localVersion == null && baseVersion == null && onlineVersion == null) || areEqual(localVersion, baseVersion) && areEqual(baseVersion, onlineVersion))
            {
                // true tells the caller that no field merge is needed; the merge methods in this
                // class then return the manager's hasMergeChanges instead of merging fields.
                return true;
            }
            else if (localVersion == null || baseVersion == null || onlineVersion == null)
            {
                // Only cases with at least one null reach this call, so the result comes from
                // checkAutomerge's null branches with isAttribute false.
                switch (checkAutomerge(localVersion, baseVersion, onlineVersion, m, areEqual, false, parentName))
                {
                    case MergeRes.onlineUsed:
                        if (onlineVersion is SlideContainerMergeable)
                        {
                            Log.e("Online slidecontainer was used as a result during merge!");
                        }
                        // useVersion writes the whole chosen object into the caller's target,
                        // typically a field of the base parent object.
                        useVersion(onlineVersion);
                        return true;
                    case MergeRes.localUsed:
                        if (localVersion is SlideContainerMergeable)
                        {
                            Log.e("Local slidecontainer was used as a result during merge!");
                        }
                        useVersion(localVersion);
                        return true;
                    // A null conflict returns false. Callers such as the DogWalk map and markup
                    // issue merges then check the null case themselves and register the question.
                    case MergeRes.conflict:
                        return false;
                    // With the no-deletion flags, noChange means "merge the contents", so false is
                    // returned to let the caller continue.
                    case MergeRes.noChange:
                        if (m.locallyOrOnlineDeletedNoDeletionInMerge || (m.locallyOrOnlineDeletedJustNoDeletionWithSlides && typeof(T) == typeof(SlideMergeable)))
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                }
                Log.e("Unhandled case of MergeRes");
            }
            // Both sides made the same change, so the result is taken whole without a field merge.
            if (areEqual(localVersion, onlineVersion))
            {
                if (localVersion is SlideContainerMergeable)
                {
                    Log.e("Local slidecontainer was used as a result during merge!");
                }
                useVersion(localVersion);
                return true;
            }
            // Both sides changed away from base in different ways, so the caller has to merge
            // field by field.
            return false;
        }

        /// <summary>
        /// Prepares a container for merging: null slides are removed, missing label lists are
        /// created, and every slide and node in the tree gets its parent links. The container merge
        /// below runs this on all three versions before comparing them.
        /// </summary>
        public static void setParentsForSlideContainer(SlideContainerMergeable slideContainer)
        {
            slideContainer.slides.removeAllNullEntries();
            if (slideContainer.labels == null)
            {
                slideContainer.labels = new Labels();
            }
            if (slideContainer.labels.allowedToUse == null)
            {
                slideContainer.labels.allowedToUse = new List<Label>();
            }
            if (slideContainer.labels.used == null)
            {
                slideContainer.labels.used = new List<Label>();
            }


            // Each slide returned by getNodes is processed together with its subtree, all pointing
            // to this container as parent.
            foreach (SlideMergeable slide in slideContainer.getNodes())
            {
                setParentOfSlideAndChildrenSlides(slide, slideContainer);
            }
        }

        /// <summary>
        /// Fills in missing label and measurement collections so the merge can compare them without
        /// null checks. Every descendant slide gets the same container parent, and parentSlide is
        /// set to its direct owner.
        /// </summary>
        public static void setParentOfSlideAndChildrenSlides(SlideMergeable s, SlideContainerMergeable parent)
        {
            s.parent = parent;
            setNodeParentsForSlide(s);
            s.slideNodes.removeAllNullEntries();

            if (s.labels == null)
            {
                s.labels = new Labels();
            }
            // AR slides keep a null allowedToUse. Every other slide without a list is given a
            // fresh empty list.
            if (s.labels.allowedToUse == null && s.slideType == "ar")
            {
                s.labels.allowedToUse = null;
            }
            else if (s.labels.allowedToUse == null)
            {
                s.labels.allowedToUse = new List<Label>();
            }
            if (s.labels.used == null)
            {
                s.labels.used = new List<Label>();
            }
            if (s.measurementTools == null)
            {
                s.measurementTools = new MeasurementTools() { };
            }
            // isNullOrEmpty also replaces an empty list, which makes the result the same either
            // way.
            if (s.measurementTools.walls.isNullOrEmpty())
            {
                s.measurementTools.walls = new List<Wall>();
            }
            if (s.measurementTools.lines.isNullOrEmpty())
            {
                s.measurementTools.lines = new List<Line>();
            }

            foreach (SlideMergeable childSlide in s.getChildren())
            {
                // The recursive call already sets the container parent; parentSlide is set here by
                // the loop, because only this level knows which slide owns the child.
                setParentOfSlideAndChildrenSlides(childSlide, parent);
                childSlide.parent = parent;
                childSlide.parentSlide = s;
            }
        }
        /// <summary>
        /// Top-level nodes of a slide get parentSlide set and parent cleared, since parent refers
        /// to an owning node and these have none; deeper nodes get both links from
        /// setParentOfNodeAndChildrenNodes.
        /// </summary>
        public static void setNodeParentsForSlide(SlideMergeable slide)
        {
            slide.nodes.removeAllNullEntries();
            foreach (NodeMergeable node in slide.getNodes())
            {
                setParentOfNodeAndChildrenNodes(node, slide);
                node.parentSlide = slide;
                node.parent = null;
            }
        }

        /// <summary>
        /// Every node in the subtree gets the same parentSlide, while parent points to the node
        /// directly above. Example: slide S with node A containing B gives A.parent null, B.parent
        /// A, and parentSlide S for both.
        /// </summary>
        public static void setParentOfNodeAndChildrenNodes(NodeMergeable n, SlideMergeable parent)
        {
            n.parentSlide = parent;
            n.nodes.removeAllNullEntries();
            foreach (NodeMergeable childNode in n.getChildren())
            {
                setParentOfNodeAndChildrenNodes(childNode, parent);
                childNode.parentSlide = parent;
                childNode.parent = n;
            }
        }

        /// <summary>
        /// The whole subtree is first parented to the root container of parentSlide, then
        /// parentSlide takes the slide at the position given by order. With a waypoint and a floor
        /// plan parent, the new slide is also placed on that plan at the waypoint's position.
        /// </summary>
        public static void addSlideOnParent(this SlideMergeable slideToAdd, FloorplanItem waypointOnFloorplan, SlideMergeable parentSlide, Dictionary<long, int> order, bool assertSlideAddedToIncorrectParent = true)
        {
            setParentOfSlideAndChildrenSlides(slideToAdd, parentSlide.getRoot());
            slideToAdd.parentSlide = parentSlide;
            parentSlide.AddSlideToSlideNodes(slideToAdd, order, assertSlideAddedToIncorrectParent);
            if (waypointOnFloorplan != null && parentSlide.isFloorplanSlide())
            {
                slideToAdd.setPositionOnFp(waypointOnFloorplan.GetPositionF4(), parentSlide);
            }
        }

        /// <summary>
        /// Parents are compared by sId, so two distinct parent objects with the same id count as
        /// the same, and two slides without parents also match.
        /// </summary>
        public static bool sameParent(Slide a, Slide b)
        {
            Slide aParent = a.getParentSlide();
            Slide bParent = b.getParentSlide();
            if (aParent == null && bParent == null)
            {
                return true;
            }
            else if (aParent != null && bParent != null)
            {
                if (aParent.sId == bParent.sId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Two slides match when both have no floor plan item, or when both items are equal under
        /// FloorplanItem.Equals; an item on one side only means different waypoints.
        /// </summary>
        public static bool sameWaypoint(Slide a, Slide b)
        {
            FloorplanItem aHotspot = a.getFloorplanItem();
            FloorplanItem bHotspot = b.getFloorplanItem();
            if (aHotspot != null && bHotspot != null && aHotspot.Equals(bHotspot))
            {
                return true;
            }
            else if (aHotspot == null && bHotspot == null)
            {
                return true;
            }
            return false;
        }




        /// <summary>
        /// Same rule for mergeable slides; findFirstDifferentVariable for SlideMergeable calls this
        /// overload.
        /// </summary>
        public static bool sameWaypoint(this SlideMergeable a, SlideMergeable b)
        {
            FloorplanItem aHotspot = a.getFloorplanItem();
            FloorplanItem bHotspot = b.getFloorplanItem();
            if (aHotspot != null && bHotspot != null && aHotspot.Equals(bHotspot))
            {
                return true;
            }
            else if (aHotspot == null && bHotspot == null)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Slides with loaded nodes are walked as whole trees, other slides only through their
        /// floor plan hotspots. The result is true in every case, including a container without
        /// slides.
        /// </summary>
        private static bool validateSlideContainer(SlideContainer sc)
        {
            HashSet<long> slideIds = new HashSet<long>();

            if (sc.slides.isNullOrEmpty())
                return true;

            foreach (var s in sc.slides)
            {
                if (s.hasLoadedSlideNodes())
                {
                    VisitorSlideContainerWalker.visit(s, elem =>
                    {
                        if (elem is Slide theSlide)
                        {
                            if (!theSlide.slideNodesV2.isNullOrEmpty())
                            {
                                theSlide.slideNodesV2.Filter(x => x == null).Count();
                            }
                        }
                        else if (elem is Floorplan floorplan)
                        {
                            if (!floorplan.hotspotsV2.isNullOrEmpty())
                            {
                                floorplan.hotspotsV2.Filter(x => x == null).Count();
                            }
                        }
                        return true;
                    }, true);
                }
                else
                {
                    Floorplan floorplan = s.floorplanDetails;
                    if (floorplan != null)
                    {
                        if (!floorplan.hotspotsV2.isNullOrEmpty())
                        {
                            floorplan.hotspotsV2.Filter(x => x == null).Count();
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Duplicate slide ids after the merge are logged. The result is still true.
        /// </summary>
        private static bool validateSlideContainer(SlideContainerMergeable sc)
        {
            HashSet<long> slideIds = new HashSet<long>();

            VisitorSlideContainerWalker.visit(sc, elem =>
            {

                if (elem is SlideMergeable theSlide)
                {
                    // HashSet.Add returns false for an id already seen, which is how duplicates
                    // are found across the whole tree, not just among siblings.
                    if (!slideIds.Add(theSlide.sId))
                    {
                        Log.e("Multiple slides have the same id (" + theSlide.sId + ") after the merge");
                    }
                    if (!theSlide.slideNodes.isNullOrEmpty())
                    {
                        theSlide.slideNodes.Filter(x => x == null).Count();
                    }
                }
                else if (elem is Floorplan floorplan)
                {
                    if (!floorplan.hotspotsV2.isNullOrEmpty())
                    {
                        floorplan.hotspotsV2.Filter(x => x == null).Count();
                    }
                }
                return true;
            });

            return true;
        }

        /// <summary>
        /// The base project is the merge target. Server-owned fields such as rights, roles and
        /// categories are copied from online without comparison.
        /// </summary>
        public static bool merge(this Project baseVersion, Project localVersion, Project onlineVersion, Action<Project> takeVersion, MergeManager m)
        {
            // The shortcut compares whole projects with needsMerge. When it settles the project,
            // takeVersion gets the chosen project and none of the field merges below run.
            if (preMergeStep(localVersion, baseVersion, onlineVersion, m, takeVersion, areEqual: null, parentName: "Project"))
            {
                return m.hasMergeChanges();
            }
            // Pairs with leaveObject at the end; conflicts registered in between take their
            // caption type and name from the current path object.
            m.visitObject(Tex.t("Project"), localVersion.name);

            // views are copied from online without a three-way check.
            baseVersion.views = onlineVersion.views;
            // Each attribute result is written into baseVersion, the merge target, through its
            // setter lambda; conflicts write later, when the user answers.
            mergeAttribute(localVersion.description, baseVersion.description, onlineVersion.description, m, Tex.t("Description"),
                (c) => { baseVersion.description = c; }, allowStringMagic: true);

            mergeAttribute(localVersion.thumbnailUrl, baseVersion.thumbnailUrl, onlineVersion.thumbnailUrl, m, Tex.t("Thumbnail"),
                (c) => { baseVersion.thumbnailUrl = c; }, allowStringMagic: true);

            mergeAttribute(localVersion.name, baseVersion.name, onlineVersion.name, m, Tex.t("Name"),
                (c) => { baseVersion.name = c; }, allowStringMagic: true);

            mergeAttribute(localVersion.accessLevel, baseVersion.accessLevel, onlineVersion.accessLevel, m, Tex.t("Access level"),
                (c) => { baseVersion.accessLevel = c; }, allowStringMagic: true);

            mergeAttribute(localVersion.awards, baseVersion.awards, onlineVersion.awards, m, Tex.t("Awards"),
                (c) => { baseVersion.awards = c; }, allowStringMagic: true);

            // A clear three-way result for the tag list is copied onto the other side first, so
            // the per-tag merge below finds matching lists.
            MergeRes tagResult = checkAutomergeAttribute(localVersion.tags, baseVersion.tags, onlineVersion.tags, m, "Project");
            if (tagResult == MergeRes.onlineUsed)
            {
                localVersion.tags = onlineVersion.tags;
            }
            else if (tagResult == MergeRes.localUsed)
            {
                onlineVersion.tags = localVersion.tags;
            }
            // With a => a a tag is its own id, so entries are only added or removed, never
            // changed. The Equals checks in checkAutomergeListEntry therefore hold in every case
            // that could lead to a conflict, and the conflict callback cannot be reached.
            mergeLists(
                localVersion.tags,
                baseVersion.tags,
                onlineVersion.tags,
                m,
                getIDFunction: a => a,
                onMergeConflict: (localIndex, onlineIndex, baseIndex) =>
                {

                    Log.e("Merge conflict in project tags. This should not be possible. Local Tag: " + localVersion.tags[localIndex] + " Online Tag: " + onlineVersion.tags[onlineIndex]);

                },
                parentName: "project " + localVersion.name);

            // Status always comes from the local version.
            baseVersion.status = localVersion.status;

            mergeAttribute(localVersion.creatorId, baseVersion.creatorId, onlineVersion.creatorId, m, Tex.t("Creator ID"),
                (c) => { baseVersion.creatorId = c; }, allowStringMagic: true);

            mergeAttribute(localVersion.originalCreatorId, baseVersion.originalCreatorId, onlineVersion.originalCreatorId, m, Tex.t("Original creator ID"),
                (c) => { baseVersion.originalCreatorId = c; }, allowStringMagic: true);

            mergeAttribute(localVersion.projectType, baseVersion.projectType, onlineVersion.projectType, m, Tex.t("Project type"),
                (c) => { baseVersion.projectType = c; }, allowStringMagic: true);

            baseVersion.currentUserRights = onlineVersion.currentUserRights;
            baseVersion.featureRoles = onlineVersion.featureRoles;
            baseVersion.creatorRoles = onlineVersion.creatorRoles;
            baseVersion.categories = onlineVersion.categories;
            // projectType was merged as an attribute above, but it is overwritten here with the
            // online value.
            baseVersion.projectType = onlineVersion.projectType;
            baseVersion.authorities = onlineVersion.authorities;
            baseVersion.fileUrlVersions = onlineVersion.fileUrlVersions;
            // lastModifiedInDB only moves forward.
            if (baseVersion.lastModifiedInDB < onlineVersion.lastModifiedInDB)
            {
                baseVersion.lastModifiedInDB = onlineVersion.lastModifiedInDB;
            }
            baseVersion.sqrftUse = onlineVersion.sqrftUse;
            baseVersion.address = onlineVersion.address;

            m.leaveObject();
            // true comes back after a field merge even when nothing changed, while the shortcut
            // path above returns hasMergeChanges.
            return true;
        }

        /// <summary>
        /// Queue-based form of PreProcessContainersForMergeAsync with the same selection rules.
        /// onPreProcessDone runs when the queue reports its last task finished, or at once when
        /// neither format case applies.
        /// </summary>
        [Obsolete("Use Async method")]
        public static bool preProcessContainersForMerge(this SlideContainer baseVersion, SlideContainer self, SlideContainer onlineVersion, MergeManager m, Action onPreProcessDone)
        {
            if (baseVersion != null && baseVersion.settings != null && baseVersion.settings.projectFormatVersion == "2.4")
            {
                //remove slideNodesUrl of all Slides which have two different slideNodesUrls (basis/server/local)

                var downloadQueue = new TaskQueueV3<bool>(5);

                // With the base still on format 2.4, every slide of a side already on 2.5 is
                // queued, floor plan or not, and no URL comparison is made.
                if (onlineVersion != null && onlineVersion.settings != null && onlineVersion.settings.projectFormatVersion == "2.5")
                {
                    foreach (var s in onlineVersion.slides)
                    {
                        addDownloadTaskForSlideNodes(downloadQueue, s);
                    }
                }

                if (self != null && self.settings != null && self.settings.projectFormatVersion == "2.5")
                {
                    foreach (var s in self.slides)
                    {
                        addDownloadTaskForSlideNodes(downloadQueue, s);
                    }
                }
                // The queue receives at least one task before the completion callback is attached
                // below.
                addDummyTaskIfNeeded(downloadQueue);

                downloadQueue.OnFinishedLastTask = new Action(() =>
                {
                    onPreProcessDone.InvokeIfNotNull();
                });

                return true;
            }
            else if (
                (baseVersion != null && baseVersion.settings != null && baseVersion.settings.projectFormatVersion == "2.5") &&
                (onlineVersion != null && onlineVersion.settings != null && onlineVersion.settings.projectFormatVersion == "2.5"))
            {
                //remove slideNodesUrl of all Slides which have two different slideNodesUrls (basis/server/local)

                var downloadQueue = new TaskQueueV3<bool>(5);
                foreach (var baseSlide in baseVersion.slides)
                {
                    if (baseSlide.isFloorplanSlide())
                    {
                        try
                        {
                            var localSlide = self.getSlideForId(baseSlide.sId);
                            var onlineSlide = onlineVersion.getSlideForId(baseSlide.sId);

                            if (
                                (localSlide != null && baseSlide.slideNodesUrl != localSlide.slideNodesUrl) ||
                                (localSlide == null) ||
                                ((onlineSlide != null && baseSlide.slideNodesUrl != onlineSlide.slideNodesUrl) ||
                                (onlineSlide == null || m.downloadAllSlideNodes)))
                            {
                                // Base is queued first; slides missing on one side arrive as null
                                // and are skipped inside addDownloadTaskForSlideNodes.
                                addDownloadTaskForSlideNodes(downloadQueue, baseSlide);
                                addDownloadTaskForSlideNodes(downloadQueue, onlineSlide);
                                addDownloadTaskForSlideNodes(downloadQueue, localSlide);
                            }
                        }
                        catch (Exception)
                        {
                            Log.e(baseSlide.sId.ToString());
                            throw;
                        }


                    }
                }
                foreach (var onlineSlide in onlineVersion.slides)
                {
                    if (onlineSlide.isFloorplanSlide() && baseVersion.getSlideForId(onlineSlide.sId) == null)
                    {
                        addDownloadTaskForSlideNodes(downloadQueue, onlineSlide);
                    }
                }
                addDummyTaskIfNeeded(downloadQueue);

                downloadQueue.OnFinishedLastTask = new Action(() =>
                {
                    onPreProcessDone.InvokeIfNotNull();
                });

                return true;
            }

            onPreProcessDone.InvokeIfNotNull();
            return true;
        }


        /// <summary>
        /// Only format 2.4 to 2.5 transitions and 2.5 sheets with differing node URLs are loaded.
        /// Downloads run in parallel, and each fills slideNodesV2 and clears the URL so that the
        /// merge compares inline nodes.
        /// </summary>
        public static async Task<bool> PreProcessContainersForMergeAsync(this SlideContainer baseVersion, SlideContainer self, SlideContainer onlineVersion, MergeManager m)
        {
            // Every download is started before any is awaited, so they run concurrently, and a
            // single WhenAll per branch waits for all of them.
            List<Task<bool>> downloadTasks = new List<Task<bool>>();
            // With the base still on format 2.4, every slide of a side already on 2.5 is loaded,
            // floor plan or not, and no URL comparison is made.
            if (baseVersion != null && baseVersion.settings != null && baseVersion.settings.projectFormatVersion == "2.4")
            {
                //remove slideNodesUrl of all Slides which have two different slideNodesUrls (basis/server/local)

                if (onlineVersion != null && onlineVersion.settings != null && onlineVersion.settings.projectFormatVersion == "2.5")
                {
                    foreach (var s in onlineVersion.slides)
                    {
                        downloadTasks.Add(AddDownloadTaskForSlideNodesV2(s));
                    }
                }

                if (self != null && self.settings != null && self.settings.projectFormatVersion == "2.5")
                {
                    foreach (var s in self.slides)
                    {
                        downloadTasks.Add(AddDownloadTaskForSlideNodesV2(s));
                    }
                }

                // Awaiting Task.WhenAll throws when any download failed, so one failing slide
                // fails the whole preprocessing step.
                await Task.WhenAll(downloadTasks);
                return true;
            }
            else if (
                (baseVersion != null && baseVersion.settings != null && baseVersion.settings.projectFormatVersion == "2.5") &&
                (onlineVersion != null && onlineVersion.settings != null && onlineVersion.settings.projectFormatVersion == "2.5"))
            {
                //remove slideNodesUrl of all Slides which have two different slideNodesUrls (basis/server/local)

                foreach (var baseSlide in baseVersion.slides)
                {
                    // Only floor plan slides are examined in this case; other slides keep their
                    // node URLs.
                    if (baseSlide.isFloorplanSlide())
                    {
                        try
                        {
                            var localSlide = self.getSlideForId(baseSlide.sId);
                            var onlineSlide = onlineVersion.getSlideForId(baseSlide.sId);

                            // Nodes are fetched for every version of the sheet when the URL
                            // differs on either side, when a side lacks the sheet, or when
                            // downloadAllSlideNodes is set. This keeps all three versions
                            // comparable inline.
                            if (
                                (localSlide != null && baseSlide.slideNodesUrl != localSlide.slideNodesUrl) ||
                                (localSlide == null) ||
                                ((onlineSlide != null && baseSlide.slideNodesUrl != onlineSlide.slideNodesUrl) ||
                                (onlineSlide == null || m.downloadAllSlideNodes)))
                            {
                                downloadTasks.Add(AddDownloadTaskForSlideNodesV2(baseSlide));
                                downloadTasks.Add(AddDownloadTaskForSlideNodesV2(onlineSlide));
                                downloadTasks.Add(AddDownloadTaskForSlideNodesV2(localSlide));
                            }
                        }
                        catch (Exception)
                        {
                            Log.e(baseSlide.sId.ToString());
                            throw;
                        }


                    }
                }
                // Sheets that exist online but not in base are fetched too, because no base entry
                // would trigger them above.
                foreach (var onlineSlide in onlineVersion.slides)
                {
                    if (onlineSlide.isFloorplanSlide() && baseVersion.getSlideForId(onlineSlide.sId) == null)
                    {
                        downloadTasks.Add(AddDownloadTaskForSlideNodesV2(onlineSlide));
                    }
                }

                await Task.WhenAll(downloadTasks);

                return true;
            }

            // Any other combination of format versions needs no downloads, and true is returned at
            // once.
            return true;
        }

        /// <summary>
        /// The queue gets at least one task, which appears needed for OnFinishedLastTask to fire
        /// when nothing was queued.
        /// </summary>
        private static void addDummyTaskIfNeeded(TaskQueueV3<bool> queue)
        {
            if (queue.getAllTasksCount() > 0) return;
            queue.addTask(() =>
            {
                System.Threading.Thread.Sleep(10);
                return true;
            });
        }

        /// <summary>
        /// Queued form of AddDownloadTaskForSlideNodesV2: the same download, load, URL clearing and
        /// file deletion run as a background task of the queue.
        /// </summary>
        private static void addDownloadTaskForSlideNodes(TaskQueueV3<bool> downloadQueue, Slide s)
        {
            if (s == null || (s.slideNodesUrl.isNullOrEmpty())) return;

            downloadQueue.addBackgroundTask(async () =>
            {
                var slideNodesFile = await s.getExtractedSlideNodesFile(IO.getFolderForCaching()).downloadFileAsyncV2(s.slideNodesUrl, false, 60);
                s.slideNodesV2 = slideNodesFile.loadJsonFile<SlideNodesLoader.ExternalSlidesWrapper>().slideNodes;

                s.slideNodesUrl = null;
                s.slideNodesSummary = null;

                slideNodesFile.aEx_delete(true);
                return true;
            });
        }

        /// <summary>
        /// Returns false without a download when there is no URL, so null slides from missing sides
        /// can be passed in directly.
        /// </summary>
        private static async Task<bool> AddDownloadTaskForSlideNodesV2(Slide s)
        {
            if (s == null || (s.slideNodesUrl.isNullOrEmpty()))
            {
                return false;
            }

            // The nodes file goes into the caching folder at the path the slide gives for its
            // extracted nodes.
            var slideNodesFile = await s.getExtractedSlideNodesFile(IO.getFolderForCaching()).downloadFileAsyncV2(s.slideNodesUrl, false, 60);
            s.slideNodesV2 = slideNodesFile.loadJsonFile<SlideNodesLoader.ExternalSlidesWrapper>().slideNodes;

            // Clearing the URL and summary leaves the slide holding its nodes inline;
            // finalizeSCMerge later keeps a URL only when both URL and summary are present.
            s.slideNodesUrl = null;
            s.slideNodesSummary = null;

            // The temporary file is deleted once its nodes are held on the slide.
            slideNodesFile.aEx_delete(true);
            return true;
        }


        /// <summary>
        /// Parents and slide orders are set on all three containers first, because the equality
        /// checks and mergeTree walk parent links and index maps.
        /// </summary>
        public static bool merge(this SlideContainerMergeable baseVersion, SlideContainerMergeable self, SlideContainerMergeable onlineVersion, Action<SlideContainerMergeable> takeVersion, MergeManager m)
        {
            setParentsForSlideContainer(self);
            setParentsForSlideContainer(baseVersion);
            setParentsForSlideContainer(onlineVersion);
            self.initializeSlideOrders();
            baseVersion.initializeSlideOrders();
            onlineVersion.initializeSlideOrders();

            // areSlideContainersEqual drives the shortcut, so a container that differs anywhere
            // goes on to the full merge.
            if (preMergeStep(self, baseVersion, onlineVersion, m, takeVersion, areSlideContainersEqual, "SlideContainer"))
            {
                return m.hasMergeChanges();
            }

            // Each sub-merge writes its result into baseVersion through its setter lambda, so
            // baseVersion becomes the merged container.
            merge(self.settings, baseVersion.settings, onlineVersion.settings, x => baseVersion.settings = x, m);
            merge(self.premium, baseVersion.premium, onlineVersion.premium, x => baseVersion.premium = x, m);
            merge(self.dogWalkContainer, baseVersion.dogWalkContainer, onlineVersion.dogWalkContainer, x => baseVersion.dogWalkContainer = x, m);
            merge(self.labels, baseVersion.labels, onlineVersion.labels, x => baseVersion.labels = x, "SlideContainer", m);
            mergeAttribute(
                self.containerCreationDate,
                baseVersion.containerCreationDate,
                onlineVersion.containerCreationDate,
                m,
                "containerCreationDate",
                x => baseVersion.containerCreationDate = x);
            mergeAttribute(
                self.hasLocalChanges,
                baseVersion.hasLocalChanges,
                onlineVersion.hasLocalChanges,
                m,
                "hasLocalChanges",
                x => baseVersion.hasLocalChanges = x);
            merge(self.integrations, baseVersion.integrations, onlineVersion.integrations, x => baseVersion.integrations = x, m);

            // The slide tree is merged last, into baseVersion, which is then checked for order and
            // duplicate ids.
            mergeTree<long, SlideMergeable, SlideContainerMergeable>(self.getNodes(), baseVersion.getNodes(), onlineVersion.getNodes(), m, baseVersion);
            // The return value is only used for a warning. An unordered result is logged, not
            // repaired.
            checkOrderOfList(baseVersion.getNodes(), baseVersion.getNodeIndexMap(), x => x.sId);

            validateSlideContainer(baseVersion);

            // true comes back after a full merge, whether or not anything changed.
            return true;
        }
        /// <summary>
        /// Merges the DogWalk container: after the shortcut, the maps lists are made non-null on
        /// all sides and merged by map id.
        /// </summary>
        private static bool merge(DogWalkContainer localDogWalkC, DogWalkContainer baseDogWalkC, DogWalkContainer onlineDogWalkC, Action<DogWalkContainer> takeVersion, MergeManager m)
        {
            if (preMergeStep(localDogWalkC, baseDogWalkC, onlineDogWalkC, m, takeVersion))
            {
                return m.hasMergeChanges();
            }
            // The replacement base container is built here but only reaches the caller through
            // takeVersion below.
            baseDogWalkC = baseDogWalkC ?? new DogWalkContainer();
            baseDogWalkC.maps = baseDogWalkC.maps ?? new List<DogWalkMap>();
            localDogWalkC.maps = localDogWalkC.maps ?? new List<DogWalkMap>();
            onlineDogWalkC.maps = onlineDogWalkC.maps ?? new List<DogWalkMap>();
            // The list merge changes baseDogWalkC.maps in place and then sets the same list back
            // through the setter.
            merge(localDogWalkC.maps, baseDogWalkC.maps, onlineDogWalkC.maps, (dm) => baseDogWalkC.maps = dm, m);
            takeVersion(baseDogWalkC);
            return true;
        }

        /// <summary>
        /// Maps are matched by id. A map-level conflict is passed to the per-map merge, which
        /// decides again and may register a question.
        /// </summary>
        private static bool merge(List<DogWalkMap> localDogWalkMaps, List<DogWalkMap> baseDogWalkMaps, List<DogWalkMap> onlineDogWalkMaps, Action<List<DogWalkMap>> takeVersion, MergeManager m)
        {
            mergeLists(localDogWalkMaps, baseDogWalkMaps, onlineDogWalkMaps, m,
                getIDFunction: (x) => x.id,
                onMergeConflict: (localIndex, onlineIndex, baseIndex) => {

                    // An index of -1 means the map is missing from that list, which becomes a null
                    // argument for the per-map merge.
                    DogWalkMap localVersion = localIndex > -1 ? localDogWalkMaps[localIndex] : null;
                    DogWalkMap baseVersion = baseIndex > -1 ? baseDogWalkMaps[baseIndex] : null;
                    DogWalkMap onlineVersion = onlineIndex > -1 ? onlineDogWalkMaps[onlineIndex] : null;

                    // The resolution writes into the base list at baseIndex, or appends when the
                    // map is not in base.
                    merge(localVersion, baseVersion, onlineVersion, baseDogWalkMaps, (map) => { if (baseIndex > -1) baseDogWalkMaps[baseIndex] = map; else baseDogWalkMaps.Add(map); }, m);
                },
                parentName: "");
            takeVersion(baseDogWalkMaps);
            return true;
        }

        /// <summary>
        /// Merges one map: null cases are decided as a whole, otherwise name, URL, QR codes and
        /// sheet ids are merged separately into the base map.
        /// </summary>
        private static bool merge(DogWalkMap localDogWalkMap, DogWalkMap baseDogWalkMap, DogWalkMap onlineDogWalkMap, List<DogWalkMap> baseDogWalkMaps, Action<DogWalkMap> takeVersion, MergeManager m)
        {
            if (preMergeStep<DogWalkMap>(localDogWalkMap, baseDogWalkMap, onlineDogWalkMap, m, takeVersion))
            {
                return m.hasMergeChanges();
            }
            // The first non-null name labels the path, so a map deleted on one side is still named
            // in the captions.
            m.visitObject(Tex.t("SpotWalk Map"), localDogWalkMap?.name ?? baseDogWalkMap?.name ?? onlineDogWalkMap?.name);
            if (localDogWalkMap == null || baseDogWalkMap == null || onlineDogWalkMap == null)
            {
                MergeRes mergeResultIfNeeded = checkAutomerge(localDogWalkMap, baseDogWalkMap, onlineDogWalkMap, parentName: "DogWalk map " + localDogWalkMap?.id, m: m);
                if (mergeResultIfNeeded == MergeRes.noChange) { /*just continue with the full merge if no trivial merge possible*/}
                else
                {
                    if (mergeResultIfNeeded == MergeRes.localUsed)
                    {
                        takeVersion(localDogWalkMap);
                        return true;
                    }
                    else if (mergeResultIfNeeded == MergeRes.onlineUsed)
                    {
                        takeVersion(onlineDogWalkMap);
                        return true;

                    }
                    else if (mergeResultIfNeeded == MergeRes.conflict)
                    {
                        // The caption and info texts depend on which side removed the map and
                        // which changed it.
                        var mC = m.registerNewMergeConflict();
                        var currentObject = m.getCurrentPathObject();
                        mC.mergeCaption = currentObject.type + " " + currentObject.name;
                        if (localDogWalkMap == null)
                        {
                            mC.localInfoText = Tex.t("SpotWalk Map deleted");
                            mC.mergeCaption += Tex.t(": SpotWalk Map deleted");
                        }
                        else
                        {
                            mC.localInfoText = Tex.t("SpotWalk Map changed");
                            mC.mergeCaption += Tex.t(": SpotWalk Map changed");
                        }
                        if (onlineDogWalkMap == null)
                        {
                            mC.onlineInfoText = Tex.t("SpotWalk Map deleted");
                            mC.mergeCaption += " / " + Tex.t("deleted");
                        }
                        else
                        {
                            mC.onlineInfoText = Tex.t("SpotWalk Map changed");
                            mC.mergeCaption += " / " + Tex.t("changed");
                        }

                        mC.useOnlineVersion = () =>
                        {
                            if (onlineDogWalkMap != null)
                            {
                                takeVersion(onlineDogWalkMap);
                            }
                            else
                            {
                                // Choosing a side that deleted the map removes the base map from
                                // the list passed in rather than calling takeVersion.
                                baseDogWalkMaps.Remove(baseDogWalkMap);
                            }
                        };
                        mC.useLocalVersion = () =>
                        {
                            if (localDogWalkMap != null)
                            {
                                takeVersion(localDogWalkMap);
                            }
                            else
                            {
                                baseDogWalkMaps.Remove(baseDogWalkMap);
                            }
                        };
                        return true;
                    }
                }
            }
            // Once the null cases above have returned, all three maps are non-null and can be
            // merged field by field.
            mergeAttribute(localDogWalkMap.name, baseDogWalkMap.name, onlineDogWalkMap.name, m, Tex.t("name"), x => baseDogWalkMap.name = x);
            mergeAttribute(localDogWalkMap.url, baseDogWalkMap.url, onlineDogWalkMap.url, m, Tex.t("URL"), x => baseDogWalkMap.url = x);
            // The QR code lists are made non-null on all three sides, so additions have a base
            // list to go into.
            baseDogWalkMap.qrCode = baseDogWalkMap.qrCode ?? new List<int>();
            localDogWalkMap.qrCode = localDogWalkMap.qrCode ?? new List<int>();
            onlineDogWalkMap.qrCode = onlineDogWalkMap.qrCode ?? new List<int>();
            // QR codes are ints identified by value, so like tags they can only be added or
            // removed.
            mergeListsAndCreateConflicts(localDogWalkMap.qrCode, baseDogWalkMap.qrCode, onlineDogWalkMap.qrCode, Tex.t("QRCodes"), x => x, m);
            baseDogWalkMap.sheetSlideIds = baseDogWalkMap.sheetSlideIds ?? new List<long>();
            localDogWalkMap.sheetSlideIds = localDogWalkMap.sheetSlideIds ?? new List<long>();
            onlineDogWalkMap.sheetSlideIds = onlineDogWalkMap.sheetSlideIds ?? new List<long>();
            mergeListsAndCreateConflicts(localDogWalkMap.sheetSlideIds, baseDogWalkMap.sheetSlideIds, onlineDogWalkMap.sheetSlideIds, Tex.t("Floorplans"), x => x, m);
            takeVersion(baseDogWalkMap);
            return true;
        }

        /// <summary>
        /// Only one integration record is merged below; after a field merge the result is false.
        /// </summary>
        private static bool merge(Integrations localVersion, Integrations baseVersion, Integrations onlineVersion, Action<Integrations> takeVersion, MergeManager m)
        {
            if (preMergeStep(localVersion, baseVersion, onlineVersion, m, takeVersion))
            {
                return m.hasMergeChanges();
            }
            merge(localVersion.autodesk, baseVersion.autodesk, onlineVersion.autodesk, x => baseVersion.autodesk = x, m);

            return false;
        }

        private static bool merge(AutodeskIntegration localVersion, AutodeskIntegration baseVersion, AutodeskIntegration onlineVersion, Action<AutodeskIntegration> takeVersion, MergeManager m)
        {
            if (preMergeStep(localVersion, baseVersion, onlineVersion, m, takeVersion))
            {
                return m.hasMergeChanges();
            }
            // Only hubId decides which whole Autodesk record is kept, and a conflict falls back to
            // local.
            MergeRes res = checkAutomergeAttribute<string>(localVersion.hubId, baseVersion.hubId, onlineVersion.hubId, m);
            switch (res)
            {
                case MergeRes.localUsed:
                    takeVersion(localVersion);
                    break;
                case MergeRes.onlineUsed:
                    takeVersion(onlineVersion);
                    break;
                case MergeRes.conflict:
                    takeVersion(localVersion);
                    break;
                // noChange also keeps the whole local record, so its other fields stay as they are
                // locally even when only online changed them.
                case MergeRes.noChange:
                    takeVersion(localVersion);
                    break;
                default:
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Turns the merged mergeable tree into a plain container. Each mergeable is flagged as
        /// destroyed and can be finalized only once. A second call throws.
        /// </summary>
        public static SlideContainer finalizeSCMerge(this SlideContainerMergeable baseMergeable)
        {
            if (baseMergeable.destroyed)
            {
                throw new Exception("finalizeSCMerge was called on an already finalized baseMergeable!");
            }
            baseMergeable.destroyed = true;
            SlideContainer res = new SlideContainer();
            res.settings = baseMergeable.settings;
            res.premium = baseMergeable.premium;
            res.labels = baseMergeable.labels;
            // A non-null label object always leaves with a non-null allowedToUse list.
            if (res.labels != null && res.labels.allowedToUse == null)
            {
                res.labels.allowedToUse = new List<Label>();
            }
            res.integrations = baseMergeable.integrations;
            res.containerCreationDate = baseMergeable.containerCreationDate;
            res.containerFileName = baseMergeable.containerFileName;
            res.hasLocalChanges = baseMergeable.hasLocalChanges;
            res.dogWalkContainer = baseMergeable.dogWalkContainer;
            var resSlidesList = new List<Slide>();
            foreach (SlideMergeable slideMergeable in baseMergeable.slides)
            {
                // Each top-level slide is built with res as its container.
                Slide resSlide = new Slide(res);
                finalizeSlideMerge(resSlide, slideMergeable);
                // A slide keeps an external URL only if it still has both the URL and a summary.
                // Otherwise its nodes stay inline and the URL fields are cleared.
                if (!slideMergeable.slideNodesUrl.isNullOrEmpty() && slideMergeable.slideNodesSummary != null)
                {
                    resSlide.slideNodesUrl = slideMergeable.slideNodesUrl;
                    resSlide.slideNodesSummary = slideMergeable.slideNodesSummary;
                    resSlide.slideNodesV2 = null;
                }
                else
                {
                    resSlide.slideNodesUrl = null;
                    resSlide.slideNodesSummary = null;
                }
                resSlidesList.Add(resSlide);
            }
            res.slides = resSlidesList;

            validateSlideContainer(res);

            return res;
        }

        /// <summary>
        /// Copies the slide fields and converts nodes and child slides recursively. A mergeable
        /// that was already finalized throws, so a subtree reachable twice fails instead of being
        /// copied twice.
        /// </summary>
        private static void finalizeSlideMerge(Slide slide, SlideMergeable slideMergeable)
        {
            if (slideMergeable.destroyed)
            {
                throw new Exception("finalizeSlideMerge was called on an already finalized slideMergeable!");
            }
            slideMergeable.destroyed = true;
            slide.sId = slideMergeable.sId;
            slide.slideName = slideMergeable.slideName;
            slide.slideDescription = slideMergeable.slideDescription;
            slide.thumbnailUrl = slideMergeable.thumbnailUrl;
            slide.savedCamRot = slideMergeable.savedCamRot;
            slide.camera = slideMergeable.camera;
            slide.floorplanDetails = slideMergeable.floorplanDetails;
            slide.markerV3 = slideMergeable.markerV3;
            slide.labels = slideMergeable.labels;
            slide.cinematicDuration = slideMergeable.cinematicDuration;
            slide.marker = slideMergeable.marker;
            slide.markerUrl = slideMergeable.markerUrl;
            slide.markerHeight = slideMergeable.markerHeight;
            slide.markerWidth = slideMergeable.markerWidth;
            slide.pointcloudName = slideMergeable.pointcloudName;
            slide.pointcloudUrl = slideMergeable.pointcloudUrl;
            slide.pointcloudUuid = slideMergeable.pointcloudUuid;
            slide.measurementTools = slideMergeable.measurementTools;
            slide.markerV2 = slideMergeable.markerV2;
            slide.gpsData = slideMergeable.gpsData;
            slide.timeStamp = slideMergeable.timeStamp;
            slide.slideType = slideMergeable.slideType;
            slide.markerType = slideMergeable.markerType;
            slide.htmlPath = slideMergeable.htmlPath;
            slide.livestream = slideMergeable.livestream;
            slide.metadata = slideMergeable.metadata;
            slide.childrenUUIDs = slideMergeable.childrenUUIDs;
            slide.waypointColor = slideMergeable.waypointColor;

            List<Node> resNodeList = new List<Node>();
            foreach (NodeMergeable nodeMergeable in slideMergeable.nodes)
            {
                Node resNode = new Node();
                finalizeNodeMerge(resNode, nodeMergeable);
                resNodeList.Add(resNode);
            }
            slide.nodes = resNodeList;

            List<Slide> resSlideNodeList = new List<Slide>();
            foreach (SlideMergeable slideNodeMergeable in slideMergeable.slideNodes)
            {
                // Child slides are built with slide.parent, which appears to be the container
                // given to the root slide's constructor.
                Slide resSlideNode = new Slide(slide.parent);
                finalizeSlideMerge(resSlideNode, slideNodeMergeable);
                resSlideNodeList.Add(resSlideNode);
            }
            // Child slides leave as an inline list; for top-level slides finalizeSCMerge then
            // decides whether a kept URL replaces this list.
            slide.slideNodesV2 = resSlideNodeList;
        }

        /// <summary>
        /// Depth-first copy of a node and its children; each NodeMergeable is marked destroyed, so
        /// a second finalization of the same node throws.
        /// </summary>
        private static void finalizeNodeMerge(Node node, NodeMergeable nodeMergeable)
        {
            if (nodeMergeable.destroyed)
            {
                throw new Exception("finalizeNodeMerge was called on an already finalized nodeMergeable!");
            }
            nodeMergeable.destroyed = true;
            node.type = nodeMergeable.type;
            node.groupId = nodeMergeable.groupId;
            node.modelGUID = nodeMergeable.modelGUID;
            node.displayName = nodeMergeable.displayName;
            node.localSrc = nodeMergeable.localSrc;
            node.modelSource = nodeMergeable.modelSource;
            node.position = nodeMergeable.position;
            node.scale = nodeMergeable.scale;
            node.rotation = nodeMergeable.rotation;
            node.linkedGameObjectRef = nodeMergeable.linkedGameObjectRef;
            node.setGroupVisibility(nodeMergeable.getGroupVisibility());
            node.command = nodeMergeable.command;
            node.color = nodeMergeable.color;
            node.animationKeyFrames = nodeMergeable.animationKeyFrames;

            node.fileUrl = nodeMergeable.fileUrl;
            node.storedOnServer = nodeMergeable.storedOnServer;
            node.createdBy = nodeMergeable.createdBy;
            node.createdAt = nodeMergeable.createdAt;
            node.modifiedAt = nodeMergeable.modifiedAt;
            node.markupData = nodeMergeable.markupData;
            node.fileName = nodeMergeable.fileName;
            node.associatedBlobKey = nodeMergeable.associatedBlobKey;

            //OBJTOOLS
            node.objFileName = nodeMergeable.objFileName;
            node.ressource = nodeMergeable.ressource;
            node.mtlFileName = nodeMergeable.mtlFileName;
            node.texSide = nodeMergeable.texSide;

            List<Node> resNodeList = new List<Node>();
            foreach (NodeMergeable childNode in nodeMergeable.nodes)
            {
                Node resNode = new Node();
                finalizeNodeMerge(resNode, childNode);
                resNodeList.Add(resNode);
            }
            node.nodes = resNodeList;
        }

        /// <summary>
        /// The order of the null checks matters. If a is non-null and b is null, the slide
        /// comparison against null returns false, not an exception, as long as SequenceEqualV2
        /// handles a null argument.
        /// </summary>
        public static bool areSlideContainersEqual(this SlideContainerMergeable a, SlideContainerMergeable b)
        {
            if (a == null && b == null)
            {
                return true;
            }
            else if (a != null)
            {
                bool slidesEqual;
                if ((a.slides != null && a.slides.SequenceEqualV2(b.slides)) ||
                    (a.slides == null && b.slides == null))
                {
                    slidesEqual = true;
                }
                else
                {
                    slidesEqual = false;
                }

                bool premiumEquals;
                if ((a.premium != null && a.premium.Equals(b.premium)) ||
                    (a.premium == null && b.premium == null))
                {
                    premiumEquals = true;
                }
                else
                {
                    premiumEquals = false;
                }

                bool settingsEquals;
                if ((a.settings != null && a.settings.Equals(b.settings)) ||
                    (a.settings == null && b.settings == null))
                {
                    settingsEquals = true;
                }
                else
                {
                    settingsEquals = false;
                }
                bool dogWalkEquals;
                if ((a.dogWalkContainer != null && a.dogWalkContainer.Equals(b.dogWalkContainer)) ||
                    (a.dogWalkContainer == null && b.dogWalkContainer == null))
                {
                    dogWalkEquals = true;
                }
                else
                {
                    dogWalkEquals = false;
                }

                bool integrationEquals;
                if ((a.integrations != null && a.integrations.Equals(b.integrations)) ||
                    (a.integrations == null && b.integrations == null))
                {
                    integrationEquals = true;
                }
                else
                {
                    integrationEquals = false;
                }

                // Labels count as equal when findFirstDifferentVariable reports no difference,
                // which does not compare every field.
                bool labelsEquals = findFirstDifferentVariable(a.labels, b.labels) == null;
                bool creationDateEquals = a.containerCreationDate == b.containerCreationDate;
                bool isDemoFileEquals = a.containerFileName == b.containerFileName;



                bool hasLocalChangesEquals = a.hasLocalChanges == b.hasLocalChanges;

                return slidesEqual && premiumEquals && settingsEquals && dogWalkEquals && integrationEquals && labelsEquals && creationDateEquals && isDemoFileEquals && hasLocalChangesEquals;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Merges slide metadata: after the shortcut, each field is decided three-way and written
        /// into baseVersion.
        /// </summary>
        public static bool merge(this SlideMetadata self, SlideMetadata baseVersion, SlideMetadata onlineVersion, Action<SlideMetadata> takeVersion, MergeManager mM)
        {
            if (preMergeStep(self, baseVersion, onlineVersion, mM, takeVersion))
            {
                return mM.hasMergeChanges();
            }
            // For metadata fields a conflict resolves to local without asking the user.
            switch (checkAutomergeAttribute(self.robotMapID, baseVersion.robotMapID, onlineVersion.robotMapID, mM))
            {
                case MergeRes.localUsed:
                    baseVersion.robotMapID = self.robotMapID;
                    break;
                case MergeRes.onlineUsed:
                    baseVersion.robotMapID = onlineVersion.robotMapID;
                    break;
                case MergeRes.conflict:
                    baseVersion.robotMapID = self.robotMapID;
                    break;
            }
            switch (checkAutomergeAttribute(self.waypointName, baseVersion.waypointName, onlineVersion.waypointName, mM))
            {
                case MergeRes.localUsed:
                    baseVersion.waypointName = self.waypointName;
                    break;
                case MergeRes.onlineUsed:
                    baseVersion.waypointName = onlineVersion.waypointName;
                    break;
                case MergeRes.conflict:
                    baseVersion.waypointName = self.waypointName;
                    break;
            }
            switch (checkAutomergeAttribute(self.navisworksGuid, baseVersion.navisworksGuid, onlineVersion.navisworksGuid, mM))
            {
                case MergeRes.localUsed:
                    baseVersion.navisworksGuid = self.navisworksGuid;
                    break;
                case MergeRes.onlineUsed:
                    baseVersion.navisworksGuid = onlineVersion.navisworksGuid;
                    break;
                case MergeRes.conflict:
                    baseVersion.navisworksGuid = self.navisworksGuid;
                    break;
            }
            // baseVersion holds the merged values and is handed back through takeVersion.
            takeVersion(baseVersion);
            return true;
        }

        /// <summary>
        /// Null element lists become empty on every side. self itself must be non-null, because it
        /// is dereferenced before the null-conditional accesses.
        /// </summary>
        public static void mergeChildrenUUIDs(this ChildrenElements self, ChildrenElements baseVersion, ChildrenElements onlineVersion, MergeManager mM, Action<ChildrenElements> takeVersion)
        {
            self.elements = self.elements ?? new List<ChildrenElement>();
            baseVersion.elements = baseVersion?.elements ?? new List<ChildrenElement>();
            onlineVersion.elements = onlineVersion?.elements ?? new List<ChildrenElement>();
            // Children are matched by uuid, and the merged list is left in baseVersion.elements.
            mergeLists(self?.elements, baseVersion?.elements, onlineVersion?.elements, mM, getIDFunction: x => x.uuid, onMergeConflict: (a, b, c) => { takeVersion(self); Log.e("When childrenUUIDs are merged, no merge conflict should happen!"); }, parentName: "");
        }

        /// <summary>
        /// Merges a floor plan: the image, rotation and scale fields, their lists and the GPS
        /// coordinates are merged into baseVersion.
        /// </summary>
        public static bool merge(this Floorplan self, Floorplan baseVersion, Floorplan onlineVersion, Action<Floorplan> takeVersion, MergeManager m, string floorplanName)
        {
            // The path label uses the url of the first floor plan that exists, local before base
            // before online.
            if (preMergeStep<Floorplan>(self, baseVersion, onlineVersion, m, takeVersion, areEqual: null, parentName: "Floorplan " + (self != null ? self.url : baseVersion != null ? baseVersion.url : onlineVersion?.url)))
            {
                return m.hasMergeChanges();
            }
            // After the shortcut all three floor plans are dereferenced; the scale and rotation
            // lists are made non-null first, so the list merges below have targets.
            initNullValuesFloorplans(self, baseVersion, onlineVersion);
            // The image is decided by url alone, and url, blobKey and md5hash move together in
            // every branch, so they keep describing the same image.
            MergeRes automerge = checkAutomergeAttribute(self.url, baseVersion.url, onlineVersion.url, m, parentName: "Floorplan " + self.url);
            switch (automerge)
            {
                case MergeRes.localUsed:
                    baseVersion.url = self.url;
                    baseVersion.blobKey = self.blobKey;
                    baseVersion.md5hash = self.md5hash;
                    break;
                case MergeRes.onlineUsed:
                    baseVersion.url = onlineVersion.url;
                    baseVersion.blobKey = onlineVersion.blobKey;
                    baseVersion.md5hash = onlineVersion.md5hash;
                    break;
                case MergeRes.conflict:
                    var mergeConflict = m.registerNewMergeConflict();
                    mergeConflict.mergeCaption = Tex.t("Sheet {0} image changed", floorplanName);
                    mergeConflict.localInfoText = self.url;
                    mergeConflict.onlineInfoText = onlineVersion.url;
                    mergeConflict.localImgUrl = self.url;
                    mergeConflict.onlineImgUrl = onlineVersion.url;

                    mergeConflict.useOnlineVersion = () =>
                    {
                        baseVersion.url = onlineVersion.url;
                        baseVersion.blobKey = onlineVersion.blobKey;
                        baseVersion.md5hash = onlineVersion.md5hash;
                    };

                    mergeConflict.useLocalVersion = () =>
                    {
                        baseVersion.url = self.url;
                        baseVersion.blobKey = self.blobKey;
                        baseVersion.md5hash = self.md5hash;
                    };
                    break;
                default:
                    break;
            }
            switch (checkAutomergeAttribute(self.northRotation, baseVersion.northRotation, onlineVersion.northRotation, m))
            {
                case MergeRes.localUsed:
                    baseVersion.northRotation = self.northRotation;
                    break;
                case MergeRes.onlineUsed:
                    baseVersion.northRotation = onlineVersion.northRotation;
                    break;
                // northRotation and scale conflicts keep the local value without asking the user.
                case MergeRes.conflict:
                    baseVersion.northRotation = self.northRotation;
                    break;
                default:
                    break;
            }

            switch (checkAutomergeAttribute(self.scale, baseVersion.scale, onlineVersion.scale, m))
            {
                case MergeRes.localUsed:
                    baseVersion.scale = self.scale;
                    break;
                case MergeRes.onlineUsed:
                    baseVersion.scale = onlineVersion.scale;
                    break;
                case MergeRes.conflict:
                    baseVersion.scale = self.scale;
                    break;
                default:
                    break;
            }
            // Scale and rotation lists use the float value as id, so entries are only added or
            // removed, and equal values at different positions count once.
            mergeLists<float, float>(self.scales, baseVersion.scales, onlineVersion.scales, m, getIDFunction: x => x,
                                        onMergeConflict: (a, b, c) => { Log.e("No conflict should happen when merging scales of Floorplan!"); },
                                        parentName: "floorplan " + baseVersion.url);
            mergeLists<float, float>(self.northRotations, baseVersion.northRotations, onlineVersion.northRotations, m, getIDFunction: x => x,
                                        onMergeConflict: (a, b, c) => { Log.e("No conflict should happen when merging northrotations of Floorplan!"); },
                                        parentName: "floorplan " + baseVersion.url);
            // A base object is created when both sides have coordinates and base has none, so the
            // merge below starts from a non-null base.
            if (baseVersion.gpsCoords == null && self.gpsCoords != null && onlineVersion.gpsCoords != null)
            {
                baseVersion.gpsCoords = new FloorplanGPSCoords();
            }
            merge(self.gpsCoords, baseVersion.gpsCoords, onlineVersion.gpsCoords, x => baseVersion.gpsCoords = x, m);

            return true;
        }

        /// <summary>
        /// Online coordinates are taken when only online changed them; otherwise, also on a
        /// conflict, local coordinates are taken.
        /// </summary>
        private static bool merge(FloorplanGPSCoords self, FloorplanGPSCoords baseVersion, FloorplanGPSCoords onlineVersion, Action<FloorplanGPSCoords> takeVersion, MergeManager m)
        {
            if (preMergeStep<FloorplanGPSCoords>(self, baseVersion, onlineVersion, m, takeVersion))
            {
                return m.hasMergeChanges();
            }
            takeVersion(checkAutomergeAttribute(self, baseVersion, onlineVersion, m) == MergeRes.onlineUsed ? onlineVersion : self);
            return true;
        }

        /// <summary>
        /// Makes all six list fields exist. All three floor plans are dereferenced, so none of them
        /// may be null.
        /// </summary>
        private static void initNullValuesFloorplans(Floorplan self, Floorplan baseVersion, Floorplan onlineVersion)
        {
            if (self.scales == null) self.scales = new List<float>();
            if (baseVersion.scales == null) baseVersion.scales = new List<float>();
            if (onlineVersion.scales == null) onlineVersion.scales = new List<float>();
            if (self.northRotations == null) self.northRotations = new List<float>();
            if (baseVersion.northRotations == null) baseVersion.northRotations = new List<float>();
            if (onlineVersion.northRotations == null) onlineVersion.northRotations = new List<float>();
        }

        /// <summary>
        /// The floor plan test comes first, so a floor plan slide is a Sheet even if it is also a
        /// timetravel child.
        /// </summary>
        public static string typeFromSlide(this Slide s)
        {
            var title = "";
            if (s.isFloorplanSlide())
            {
                title += Tex.t("Sheet");
            }
            else if (s.isTimetravelChild())
            {
                title += Tex.t("TimeTravel step");
            }
            else
            {
                title += Tex.t("Scene");
            }
            return title;
        }

        /// <summary>
        /// Same labels for the mergeable slide type.
        /// </summary>
        public static string typeFromSlide(this SlideMergeable s)
        {
            var title = "";
            if (s.isFloorplanSlide())
            {
                title += Tex.t("Sheet");
            }
            else if (s.isTimetravelChild())
            {
                title += Tex.t("TimeTravel step");
            }
            else
            {
                title += Tex.t("Scene");
            }
            return title;
        }

        /// <summary>
        /// A timestamp is added to non-sheet slides so that unnamed scenes can still be told apart.
        /// The mergeable variant adds it only when the timestamp is positive.
        /// </summary>
        public static string nameFromSlide(this Slide s)
        {
            s?.throwExceptionWhenDestroyed();
            string title = "";
            if (s.slideName != null)
            {
                title += s.slideName;
            }

            if (!s.isFloorplanSlide())
            {
                // Example: a scene named Hall becomes "Hall " followed by the timestamp text; an
                // unnamed scene starts with the space.
                title += " " + s.getTimeStampUtc().ToString();
            }


            return title;
        }

        public static string nameFromSlide(this SlideMergeable s)
        {
            string title = "";
            if (s.slideName != null)
            {
                title += s.slideName;
            }

            if (!s.isFloorplanSlide() && s.timeStamp > 0)
            {
                title += " " + s.getTimeStampUtc().ToString();
            }

            return title;
        }

        /// <summary>
        /// Type and name joined by a space, for example "Scene Hall" followed by the timestamp,
        /// before translation.
        /// </summary>
        public static string stringFromSlide(this Slide s)
        {
            return s.typeFromSlide() + " " + s.nameFromSlide();
        }

        public static string stringFromSlide(this SlideMergeable s)
        {
            return s.typeFromSlide() + " " + s.nameFromSlide();
        }

        /// <summary>
        /// Dispatches on a's runtime type; b is cast with as, so a b of another type arrives as
        /// null and reads as deleted. A null a or an unknown type gives an empty difference rather
        /// than null, so those cases count as different.
        /// </summary>
        private static DifferenceString findFirstDifferentVariable<T>(T a, T b)
        {
            if (a is Slide)
            {
                return findFirstDifferentVariable(a as Slide, (b as Slide));
            }
            else if (a is Node)
            {
                return findFirstDifferentVariable(a as Node, (b as Node));
            }
            else if (a is Floorplan)
            {
                return findFirstDifferentVariable(a as Floorplan, (b as Floorplan));
            }
            else if (a is MarkerV3)
            {
                return findFirstDifferentVariable(a as MarkerV3, (b as MarkerV3));
            }
            return new DifferenceString("", "");
        }

        /// <summary>
        /// Fields are checked in a fixed order and the first difference is returned, so one change
        /// is reported even when several fields differ. Texts describe b relative to a, for example
        /// a rename reports b's name.
        /// </summary>
        public static DifferenceString findFirstDifferentVariable(Slide a, Slide b)
        {
            // Reference equality, so the same object or two nulls give no difference.
            if (a == b)
            {
                return null;
            }
            else if (a == null)
            {
                return new DifferenceString(Tex.t("{0} added", b.stringFromSlide()), null);
            }
            else if (b == null)
            {
                return new DifferenceString(Tex.t("{0} deleted", a.stringFromSlide()), null);
            }
            else
            {
                if (a.slideName != b.slideName)
                {
                    return new DifferenceString(Tex.t("Scene renamed"), Tex.t("New name: {0}", b.slideName));
                }
                if (a.slideDescription != b.slideDescription)
                {
                    return new DifferenceString(Tex.t("Description changed"), Tex.t("New description: {0}", b.slideDescription));
                }
                if (a.thumbnailUrl != b.thumbnailUrl)
                {
                    return new DifferenceString(Tex.t("Thumbnail changed"), Tex.t("New thumbnail image"));
                }
                if (a.savedCamRot != b.savedCamRot)
                {
                    return new DifferenceString(Tex.t("Default view changed"), Tex.t("Default view changed"));
                }
                if (a.camera != null)
                {
                    if (!a.camera.Equals(b.camera))
                    {
                        return new DifferenceString(Tex.t("Default view changed"), Tex.t("Default view changed"));
                    }
                }
                else if (b.camera != null)
                {
                    return new DifferenceString(Tex.t("Default view of Slide {0} deleted", a.stringFromSlide()), Tex.t("Default view of Slide {0} deleted", a.stringFromSlide()));
                }
                DateTime timeA = a.getTimeStampUtc();
                DateTime timeB = b.getTimeStampUtc();
                if (!timeA.Equals(timeB))
                {
                    return new DifferenceString(Tex.t("Date changed"), Tex.t("New date: {0}", b.getTimeStampUtc()));
                }
                if (!sameWaypoint(a, b))
                {
                    return new DifferenceString(Tex.t("Waypoint changed"), Tex.t("Waypoint changed"));
                }
                if (a.waypointColor != b.waypointColor)
                {
                    return new DifferenceString(Tex.t("Waypoint color changed"),
                                         b.waypointColor.isNullOrEmpty() ? Tex.t("Waypoint color deleted") : Tex.t("New waypoint color: {0}", Tex.t("<color={0}>{1}</color>", b.waypointColor, Tex.t("color"))));
                }
                DifferenceString tmpBuffer;
                // Floor plan details are compared only for sheets, and sphere markers only for 360
                // or marker AR slides.
                if (a.isFloorplanSlide())
                {
                    tmpBuffer = findFirstDifferentVariable(a.floorplanDetails, (b.floorplanDetails));
                    if (tmpBuffer != null)
                    {
                        return tmpBuffer;
                    }
                }
                if (a.is360Slide() || a.isArWithMarkerSlide())
                {
                    tmpBuffer = findFirstDifferentVariable(a.markerV3, (b.markerV3));
                    if (tmpBuffer != null)
                    {
                        return tmpBuffer;
                    }
                }

                tmpBuffer = findFirstDifferentVariable(a.labels, b.labels);
                if (tmpBuffer != null)
                {
                    return tmpBuffer;
                }
                // Children are matched by sId in both directions: children of a missing in b are
                // deletions, and those of b missing in a are additions.
                if (!a.slideNodesV2.isNullOrEmpty())
                {
                    foreach (var s in a.slideNodesV2)
                    {

                        var foundChild = !b.slideNodesV2.isNullOrEmpty() ? b.slideNodesV2.Find(x => x.sId == s.sId) : null;
                        if (foundChild != null)
                        {
                            tmpBuffer = findFirstDifferentVariable(s, foundChild);
                            if (tmpBuffer != null)
                            {
                                return tmpBuffer;
                            }
                        }
                        else
                        {
                            return new DifferenceString(Tex.t("{0} deleted", s.typeFromSlide()), Tex.t("{0} deleted from {1}", s.stringFromSlide(), a.stringFromSlide()));
                        }
                    }
                }
                if (!b.slideNodesV2.isNullOrEmpty())
                {
                    foreach (var s in b.slideNodesV2)
                    {

                        var foundChild = !a.slideNodesV2.isNullOrEmpty() ? a.slideNodesV2.Find(x => x.sId == s.sId) : null;
                        if (foundChild != null)
                        {
                            tmpBuffer = findFirstDifferentVariable(s, foundChild);
                            if (tmpBuffer != null)
                            {
                                return tmpBuffer;
                            }
                        }
                        else
                        {
                            return new DifferenceString(Tex.t("{0} added", s.typeFromSlide()), Tex.t("{0} added to {1}", s.stringFromSlide(), b.stringFromSlide()));
                        }
                    }
                }
                // Nodes are matched by getID the same way, first from a to b and then from b to a.
                if (!a.nodes.isNullOrEmpty())
                {
                    foreach (var n in a.nodes)
                    {

                        var foundNode = !b.nodes.isNullOrEmpty() ? b.nodes.Find(x => x.getID() == n.getID()) : null;
                        if (foundNode != null)
                        {
                            tmpBuffer = findFirstDifferentVariable(n, foundNode);
                            if (tmpBuffer != null)
                            {
                                return tmpBuffer;
                            }
                        }
                        else
                        {
                            return new DifferenceString(Tex.t("{0} deleted", typeStringFromNode(n)), Tex.t("{0} deleted from {1}", typeStringFromNode(n), a.stringFromSlide()));
                        }
                    }
                }
                if (!b.nodes.isNullOrEmpty())
                {
                    foreach (var n in b.nodes)
                    {

                        var foundNode = !a.nodes.isNullOrEmpty() ? a.nodes.Find(x => x.getID() == n.getID()) : null;
                        if (foundNode != null)
                        {
                            tmpBuffer = findFirstDifferentVariable(n, foundNode);
                            if (tmpBuffer != null)
                            {
                                return tmpBuffer;
                            }
                        }
                        else
                        {
                            return new DifferenceString(Tex.t("{0} added", typeStringFromNode(n)), Tex.t("{0} added to {1}", typeStringFromNode(n), b.stringFromSlide()));
                        }
                    }
                }
            }
            return null;

        }

        /// <summary>
        /// Elements labelled New are skipped, because their addition is reported by the tree merge
        /// itself.
        /// </summary>
        public static DifferenceString findFirstDifferentVariable(this SlideMergeable a, SlideMergeable b)
        {
            if (a == b)
            {
                return null;
            }
            else if ((a != null && a.getLabel() == NodeLabel.New) || (b != null && b.getLabel() == NodeLabel.New))
            {
                return null;
            }
            else if (a == null)
            {
                return new DifferenceString(Tex.t("{0} added", b.stringFromSlide()), null);
            }
            else if (b == null)
            {
                return new DifferenceString(Tex.t("{0} deleted", a.stringFromSlide()), null);
            }
            else
            {
                if (a.slideName != b.slideName)
                {
                    return new DifferenceString(Tex.t("Scene renamed"), Tex.t("New name: {0}", b.slideName));
                }
                if (a.slideDescription != b.slideDescription)
                {
                    return new DifferenceString(Tex.t("Description changed"), Tex.t("New description: {0}", b.slideDescription));
                }
                if (a.thumbnailUrl != b.thumbnailUrl)
                {
                    return new DifferenceString(Tex.t("Thumbnail changed"), Tex.t("New thumbnail image"));
                }
                if (a.savedCamRot != b.savedCamRot)
                {
                    return new DifferenceString(Tex.t("Default view changed"), Tex.t("Default view changed"));
                }
                if (a.camera != null)
                {
                    if (!a.camera.Equals(b.camera))
                    {
                        return new DifferenceString(Tex.t("Default view changed"), Tex.t("Default view changed"));
                    }
                }
                else if (b.camera != null)
                {
                    return new DifferenceString(Tex.t("Default view of Slide {0} deleted", a.stringFromSlide()), Tex.t("Default view of Slide {0} deleted", a.stringFromSlide()));
                }
                DateTime timeA = a.getTimeStampUtc();
                DateTime timeB = b.getTimeStampUtc();
                if (!timeA.Equals(timeB))
                {
                    return new DifferenceString(Tex.t("Date changed"), Tex.t("New date: {0}", b.getTimeStampUtc()));
                }
                if (!sameWaypoint(a, b))
                {
                    return new DifferenceString(Tex.t("Waypoint changed"), Tex.t("Waypoint changed"));
                }
                if (a.waypointColor != b.waypointColor)
                {
                    return new DifferenceString(Tex.t("Waypoint color changed"),
                                         b.waypointColor.isNullOrEmpty() ? Tex.t("Waypoint color deleted") : Tex.t("New waypoint color: {0}", Tex.t("<color={0}>{1}</color>", b.waypointColor, Tex.t("color"))));
                }
                // Beyond the plain slide checks, the HTML path, original file and livestream are
                // compared here.
                if (a.htmlPath != b.htmlPath)
                {
                    return new DifferenceString(Tex.t("HTML Path changed"),
                                         Tex.t("New path: {0}", b.htmlPath));
                }
                if (a.origFile != b.origFile)
                {
                    return new DifferenceString(Tex.t("Original File changed"),
                                         Tex.t("New file: {0}", b.origFile));
                }
                if (!equalsLivestream(a.livestream, b.livestream))
                {
                    return new DifferenceString(Tex.t("Livestream configuration changed"),
                                         Tex.t("New configuration: {0}", b.livestream != null && b.livestream.isConfigured));
                }
                DifferenceString tmpBuffer;
                if (a.isFloorplanSlide())
                {
                    tmpBuffer = findFirstDifferentVariable(a.floorplanDetails, b.floorplanDetails);
                    if (tmpBuffer != null)
                    {
                        return tmpBuffer;
                    }
                }
                if (a.is360Slide() || a.isArWithMarkerSlide())
                {
                    tmpBuffer = findFirstDifferentVariable(a.markerV3, b.markerV3);
                    if (tmpBuffer != null)
                    {
                        return tmpBuffer;
                    }
                }

                tmpBuffer = findFirstDifferentVariable(a.labels, b.labels);
                if (tmpBuffer != null)
                {
                    return tmpBuffer;
                }
                if (!a.slideNodes.isNullOrEmpty())
                {
                    foreach (var s in a.slideNodes)
                    {
                        if (s.getLabel() != NodeLabel.New)
                        {
                            var foundChild = !b.slideNodes.isNullOrEmpty() ? b.slideNodes.Find(x => x.sId == s.sId) : null;
                            if (foundChild != null)
                            {
                                tmpBuffer = findFirstDifferentVariable(s, foundChild);
                                if (tmpBuffer != null)
                                {
                                    return tmpBuffer;
                                }
                            }
                            else
                            {
                                return new DifferenceString(Tex.t("{0} deleted", s.typeFromSlide()), Tex.t("{0} deleted from {1}", s.stringFromSlide(), a.stringFromSlide()));
                            }
                        }
                    }
                }
                if (!b.slideNodes.isNullOrEmpty())
                {
                    foreach (var s in b.slideNodes)
                    {
                        if (s.getLabel() != NodeLabel.New)
                        {
                            var foundChild = !a.slideNodes.isNullOrEmpty() ? a.slideNodes.Find(x => x.sId == s.sId) : null;
                            if (foundChild != null)
                            {
                                tmpBuffer = findFirstDifferentVariable(s, foundChild);
                                if (tmpBuffer != null)
                                {
                                    return tmpBuffer;
                                }
                            }
                            else
                            {
                                return new DifferenceString(Tex.t("{0} added", s.typeFromSlide()), Tex.t("{0} added to {1}", s.stringFromSlide(), b.stringFromSlide()));
                            }
                        }
                    }
                }
                if (!a.nodes.isNullOrEmpty())
                {
                    foreach (var n in a.nodes)
                    {
                        // FindAll is used so that duplicate node ids can be logged. Only the first
                        // match is compared.
                        var foundNode = !b.nodes.isNullOrEmpty() ? b.nodes.FindAll(x => x.getID() == n.getID()) : null;
                        if (!foundNode.isNullOrEmpty())
                        {
                            if (foundNode.Count > 1)
                            {
                                Log.e("Slide " + a.sId + " has " + foundNode.Count + " nodes with the same guid " + n.getID());
                            }
                            // Matched nodes are compared through n.diff rather than the Node
                            // overload above.
                            tmpBuffer = n.diff(foundNode[0]);
                            if (tmpBuffer != null)
                            {
                                return tmpBuffer;
                            }
                        }
                        else
                        {
                            return new DifferenceString(Tex.t("{0} deleted", typeStringFromNode(n)), Tex.t("{0} deleted from {1}", typeStringFromNode(n), a.stringFromSlide()));
                        }
                    }
                }
                if (!b.nodes.isNullOrEmpty())
                {
                    foreach (var n in b.nodes)
                    {

                        var foundNode = !a.nodes.isNullOrEmpty() ? a.nodes.FindAll(x => x.getID() == n.getID()) : null;
                        if (!foundNode.isNullOrEmpty())
                        {
                            if (foundNode.Count > 1)
                            {
                                Log.e("Slide " + a.sId + " has " + foundNode.Count + " nodes with the same guid " + n.getID());
                            }
                            tmpBuffer = n.diff(foundNode[0]);
                            if (tmpBuffer != null)
                            {
                                return tmpBuffer;
                            }
                        }
                        else
                        {
                            return new DifferenceString(Tex.t("{0} added", typeStringFromNode(n)), Tex.t("{0} added to {1}", typeStringFromNode(n), b.stringFromSlide()));
                        }
                    }
                }
            }
            return null;

        }

        /// <summary>
        /// Rotation differs when only one side has it or Equals fails; slices count as exchanged
        /// when both lists exist and SequenceEqualV2 reports a difference.
        /// </summary>
        public static DifferenceString findFirstDifferentVariable(this MarkerV3 a, MarkerV3 b)
        {
            if (a == b)
            {
                return null;
            }
            else if (a == null)
            {
                return new DifferenceString(Tex.t("Sphere added"), Tex.t("Sphere added"));
            }
            else if (b == null)
            {
                return new DifferenceString(Tex.t("Sphere deleted"), Tex.t("Sphere deleted"));
            }
            else
            {
                if (a.rotation != null || b.rotation != null)
                {
                    if (a.rotation == null || !a.rotation.Equals(b.rotation))
                    {
                        return new DifferenceString(Tex.t("Sphere rotation changed"), Tex.t("Sphere rotation changed"));
                    }
                }
                if (a.slices != null)
                {
                    if (b.slices != null)
                    {
                        if (!a.slices.SequenceEqualV2(b.slices))
                        {
                            return new DifferenceString(Tex.t("Sphere exchanged"), Tex.t("Sphere exchanged"));
                        }
                    }
                }
                else
                {
                    if (b.slices != null)
                    {
                        return new DifferenceString(Tex.t("Sphere deleted"), Tex.t("Sphere deleted"));
                    }
                }
            }
            return null;
        }
        public static DifferenceString findFirstDifferentVariable(this Labels a, Labels b)
        {
            if (a == b)
            {
                return null;
            }
            // A null Labels object and one with an empty used list are treated alike. Only a
            // change in used labels is reported.
            if (a == null && !b.used.isNullOrEmpty())
            {
                return new DifferenceString(Tex.t("New Categories assigned"), Tex.t("New Categories assigned"));
            }
            if (b == null && !a.used.isNullOrEmpty())
            {
                return new DifferenceString(Tex.t("All Categories deleted"), Tex.t("All Categories deleted"));
            }
            if (a != null && a.used.isNullOrEmpty())
            {
                if (b != null && !b.used.isNullOrEmpty())
                {
                    return new DifferenceString(Tex.t("New Categories assigned"), Tex.t("New Categories assigned"));
                }
            }
            if (b != null && b.used.isNullOrEmpty())
            {
                if (a != null && !a.used.isNullOrEmpty())
                {
                    return new DifferenceString(Tex.t("All Categories deleted"), Tex.t("All Categories deleted"));
                }
            }
            if (a != null && b != null)
            {
                if (!a.used.SequenceEqualV2(b.used))
                {
                    return new DifferenceString(Tex.t("Assigned Categories changed"), Tex.t("Assigned Categories changed"));
                }
            }
            // The inner null checks can never be true, so allowedToUse is compared only when both
            // lists exist.
            if (a?.allowedToUse != null)
            {
                if (b?.allowedToUse != null)
                {
                    if (a.allowedToUse == null)
                    {
                        return new DifferenceString("AllowedToUse " + Tex.t("Labels added"), null);
                    }
                    if (b.allowedToUse == null)
                    {
                        return new DifferenceString("AllowedToUse " + Tex.t("Labels deleted"), null);
                    }
                    if (!a.allowedToUse.SequenceEqualV2(b.allowedToUse))
                    {
                        return new DifferenceString("AllowedToUse " + Tex.t("Labels changed"), null);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The image is compared by md5hash only, so a new url with the same hash is no difference.
        /// </summary>
        public static DifferenceString findFirstDifferentVariable(this Floorplan a, Floorplan b)
        {
            if (a == b)
            {
                return null;
            }
            else if (a == null)
            {
                return new DifferenceString(Tex.t("Sheet added"), null);
            }
            else if (b == null)
            {
                return new DifferenceString(Tex.t("Sheet deleted"), null);
            }
            else
            {
                if (a.md5hash != b.md5hash)
                {
                    return new DifferenceString(Tex.t("Sheet Image exchanged"), null);
                }
                // Waypoints are compared by count first. Equal counts with a different sequence
                // are reported as moved.
                if (!a.hotspotsV2.isNullOrEmpty())
                {
                    // Example: a with 3 waypoints and b with 4 gives added; b with 2 gives
                    // removed; equal counts in another order give moved.
                    if (!b.hotspotsV2.isNullOrEmpty() && b.hotspotsV2.Count >= a.hotspotsV2.Count)
                    {
                        if (b.hotspotsV2.Count > a.hotspotsV2.Count)
                        {
                            return new DifferenceString(Tex.t("Waypoints added"), null);
                        }
                        if (!a.hotspotsV2.SequenceEqualV2(b.hotspotsV2))
                        {
                            return new DifferenceString(Tex.t("Waypoints moved"), null);
                        }
                    }
                    else
                    {
                        return new DifferenceString(Tex.t("Waypoints removed"), null);
                    }
                }
                else
                {
                    if (!b.hotspotsV2.isNullOrEmpty())
                    {
                        return new DifferenceString(Tex.t("Waypoints added"), null);
                    }
                }
                // GPS coordinates are checked only when the image and the waypoints match.
                DifferenceString tmpBuffer = findFirstDifferentVariable(a.gpsCoords, b.gpsCoords);
                if (tmpBuffer != null)
                {
                    return tmpBuffer;
                }
            }
            return null;
        }
        /// <summary>
        /// Corners are compared field by field with !=, and the first differing field names the
        /// change.
        /// </summary>
        public static DifferenceString findFirstDifferentVariable(FloorplanGPSCoords a, FloorplanGPSCoords b)
        {
            if (a == b)
            {
                return null;
            }
            if (a == null & b != null)
            {
                return new DifferenceString(Tex.t("GPS Coordinates added"), null);
            }
            if (b == null & a != null)
            {
                return new DifferenceString(Tex.t("GPS Coordinates deleted"), null);
            }
            if (a.topLeftLat != b.topLeftLat)
            {
                return new DifferenceString(Tex.t("Latitude of top left corner changed"), null);
            }
            if (a.topLeftLon != b.topLeftLon)
            {
                return new DifferenceString(Tex.t("Longitude of top left corner changed"), null);
            }
            if (a.bottomRightLat != b.bottomRightLat)
            {
                return new DifferenceString(Tex.t("Latitude of bottom right corner changed"), null);
            }
            if (a.bottomRightLon != b.bottomRightLon)
            {
                return new DifferenceString(Tex.t("Longitude of bottom right corner changed"), null);
            }
            if (a.isEstimated != b.isEstimated)
            {
                return new DifferenceString(Tex.t("Flag that GPS coordinates were calculated based on GPS position changed"), null);
            }
            return null;
        }

        /// <summary>
        /// Checks run in order: child nodes, rotation, position, scale, colour, creator,
        /// timestamps, markup data, animation, action; the first difference found is reported with
        /// the node's display name.
        /// </summary>
        public static DifferenceString findFirstDifferentVariable(Node a, Node b)
        {
            if (a == b)
            {
                return null;
            }
            else if (a == null)
            {
                return new DifferenceString(Tex.t("{0} added", typeStringFromNode(b)), Tex.t("{0} {1} added", typeStringFromNode(b), b.displayName));
            }
            else if (b == null)
            {
                return new DifferenceString(Tex.t("{0} deleted", typeStringFromNode(a)), Tex.t("{0} {1} deleted", typeStringFromNode(a), a.displayName));
            }
            else
            {
                if (a.nodes != null)
                {
                    if (b.nodes != null)
                    {
                        if (!a.nodes.SequenceEqualV2(b.nodes))
                        {
                            return new DifferenceString(Tex.t("Objects in Group {0} changed", a.displayName), null);
                        }
                    }
                    else
                    {
                        return new DifferenceString(Tex.t("Objects in Group {0} deleted", a.displayName), null);
                    }
                }
                else
                {
                    if (b.nodes != null)
                    {
                        return new DifferenceString(Tex.t("Objects in Group {0} added", a.displayName), null);
                    }
                }
                if (a.rotation != null || b.rotation != null)
                {
                    if (a.rotation == null || !a.rotation.Equals(b.rotation))
                    {
                        return new DifferenceString(Tex.t("Rotation changed"), Tex.t("{0} Rotation changed", a.displayName));
                    }
                }
                if (a.position != null || b.position != null)
                {
                    if (a.position == null || !a.position.Equals(b.position))
                    {
                        return new DifferenceString(Tex.t("Position changed"), Tex.t("{0} Position changed", a.displayName));
                    }
                }
                if (a.scale != null || b.scale != null)
                {
                    if (a.scale == null || !a.scale.Equals(b.scale))
                    {
                        return new DifferenceString(Tex.t("Scale changed"), Tex.t("{0} Scale changed", a.displayName));
                    }
                }
                if (a.color != b.color)
                {
                    return new DifferenceString(Tex.t("Color changed"), Tex.t("{0} color changed", a.displayName));
                }
                if (a.createdBy != b.createdBy)
                {
                    return new DifferenceString(Tex.t("Creator changed"), Tex.t("New creator: {0}", b.createdBy));
                }
                if (a.createdAt != b.createdAt)
                {
                    return new DifferenceString(Tex.t("Creation timestamp changed"), Tex.t("New timestamp: {0}", b.createdAt));
                }
                if (a.modifiedAt != b.modifiedAt)
                {
                    return new DifferenceString(Tex.t("Modification timestamp changed"), Tex.t("New timestamp: {0}", b.modifiedAt));
                }
                if (a.markupData != b.markupData || (a.markupData != null && !a.markupData.Equals(b.markupData)))
                {
                    return b.markupData == null
                        ? new DifferenceString(Tex.t("Markup data changed"), Tex.t("Markup data deleted"))
                        : new DifferenceString(Tex.t("Markup data changed"), Tex.t("New markup data: {0}", b.markupData.toString()));
                }
                // Animation and action use differenceWithEquals, which returns null when both
                // sides are null.
                DifferenceString tmpBuffer = differenceWithEquals(a.animationKeyFrames, b.animationKeyFrames, Tex.t("Animation"), stringFromNode(a));
                if (tmpBuffer != null)
                {
                    return tmpBuffer;
                }
                tmpBuffer = differenceWithEquals(a.command, b.command, Tex.t("Action"), stringFromNode(a));
                if (tmpBuffer != null)
                {                   
                    return  tmpBuffer;
                }
            }

            return null;
        }
        /// <summary>
        /// A missing side is no difference as long as the other side is not flagged as markup.
        /// </summary>
        public static DifferenceString findFirstDifferentVariable(MarkupData a, MarkupData b)
        {
            if (a == b)
            {
                return null;
            }
            else if (a == null && !b.isMarkup)
            {
                return null;
            }
            else if (b == null && !a.isMarkup)
            {
                return null;
            }
            else
            {
                if (a.description != b.description)
                {
                    return new DifferenceString(Tex.t("Comment changed"), Tex.t("New Comment: {0}", b.description));
                }
                if (a.assignee != null && !a.assignee.Equals(b.assignee) || (a.assignee == null && b.assignee != null))
                {
                    return new DifferenceString(Tex.t("Assignee changed"), Tex.t("Assignee changed"));
                }
                DifferenceString tmpBuffer = findFirstDifferentVariable(a.issue, (b.issue));
                if (tmpBuffer != null)
                {
                    return tmpBuffer;
                }
                // Attachment comparison is reached only when comments, assignee and issue match.
                if (a.attachments.isNullOrEmpty() && b.attachments.isNullOrEmpty())
                {
                    return null;
                }
                else if (a.attachments.isNullOrEmpty() && !b.attachments.isNullOrEmpty() || (b.attachments.Count > a.attachments.Count))
                {
                    return new DifferenceString(Tex.t("Attachments added"), null);
                }
                else if (b.attachments.isNullOrEmpty() && !a.attachments.isNullOrEmpty() || (b.attachments.Count > a.attachments.Count))
                {
                    return new DifferenceString(Tex.t("Attachments deleted"), null);
                }
                else if (!a.attachments.SequenceEqualV2(b.attachments))
                {
                    return new DifferenceString(Tex.t("Attachments changed"), null);
                }
            }
            return null;
        }
        /// <summary>
        /// Status is shown through MarkupStatusToUI and the due date as local time, like the
        /// conflict texts in GetStringToShowToUserInMerge.
        /// </summary>
        public static DifferenceString findFirstDifferentVariable(MarkupIssue a, MarkupIssue b)
        {
            if (a == b)
            {
                return null;
            }
            else if (a == null)
            {
                return new DifferenceString(Tex.t("Status and/or Due date for Markup added"), null);
            }
            else if (b == null)
            {
                return new DifferenceString(Tex.t("Status and Due date deleted for Markup"), null);
            }
            else
            {
                if (a.status != b.status)
                {
                    return new DifferenceString(Tex.t("Status changed"), Tex.t("New Status: {0}",MarkupDataUtils.MarkupStatusToUI(b.status)));
                }
                if (a.dueDate != b.dueDate)
                {
                    DateTime dt = new DateTime();
                    dt = dt.NewDateTimeFromUnixTimestamp(b.dueDate);
                    dt = dt.ToLocalTime();
                    return new DifferenceString(Tex.t("Due date changed"), Tex.t("New Due date: {0}", dt.ToString()));
                }
            }
            return null;
        }

        /// <summary>
        /// Null on both sides is no difference; one null side gives added or deleted, and otherwise
        /// Equals decides.
        /// </summary>
        public static DifferenceString differenceWithEquals<T>(T a, T b, string variableName, string parentName = null) where T : IEquatable<T>
        {
            if (a == null)
            {
                if (b == null)
                {
                    return null;
                }
                else
                {
                    return new DifferenceString(Tex.t("{0} added", variableName), parentName != null ? Tex.t("{0} added to {1}", parentName, variableName) : Tex.t("{0} added", variableName));
                }
            }
            else
            {
                if (b == null)
                {
                    return new DifferenceString(Tex.t("{0} deleted", variableName), parentName != null ? Tex.t("{0} deleted from {1}", parentName, variableName) : Tex.t("{0} deleted", variableName));
                }
                else
                {
                    if (a.Equals(b))
                    {
                        return null;
                    }
                    return new DifferenceString(Tex.t("{0} changed", variableName), Tex.t("{0} {1} changed", parentName, variableName));
                }
            }
        }

        /// <summary>
        /// Type label followed by display name, for example "Group Walls".
        /// </summary>
        public static string stringFromNode(Node n)
        {
            return typeStringFromNode(n) + " " + n.displayName;
        }
        public static string stringFromNode(this NodeMergeable n)
        {
            return typeStringFromNode(n) + " " + n.displayName;
        }

        /// <summary>
        /// Plain nodes are a Group for type ModelGroup and an Object otherwise.
        /// </summary>
        public static string typeStringFromNode(Node n)
        {
            if (n.type == "ModelGroup")
            {
                return Tex.t("Group");
            }
            else
            {
                return Tex.t("Object");
            }
        }

        /// <summary>
        /// Markup is checked first, so a markup node reads Markup even if its type is ModelGroup;
        /// other non-groups read Action Object.
        /// </summary>
        public static string typeStringFromNode(this NodeMergeable n)
        {
            if (n.isMarkup())
            {
                return Tex.t("Markup");
            }
            if (n.type == "ModelGroup")
            {
                return Tex.t("Group");
            }
            else
            {
                return Tex.t("Action Object");
            }
        }

        /// <summary>
        /// After the shortcut the branding fields are read through branding on all three sides, so
        /// each side needs a branding object.
        /// </summary>
        public static bool merge(Premium self, Premium baseVersion, Premium onlineVersion, Action<Premium> takeVersion, MergeManager m)
        {
            if (preMergeStep(self, baseVersion, onlineVersion, m, takeVersion))
            {
                return m.hasMergeChanges();
            }
            m.visitObject(Tex.t("Premium"), self.ToString());
            mergeAttribute(self.removeEditButton, baseVersion.removeEditButton, onlineVersion.removeEditButton, m, "remove edit button", x => baseVersion.removeEditButton = x);
            mergeAttribute(self.branding.useWhiteLabel, baseVersion.branding.useWhiteLabel, onlineVersion.branding.useWhiteLabel, m, "branding white label switch", x => baseVersion.branding.useWhiteLabel = x);
            mergeAttribute(self.branding.brandingWebsiteUrl, baseVersion.branding.brandingWebsiteUrl, onlineVersion.branding.brandingWebsiteUrl, m, "branding website URL", x => baseVersion.branding.brandingWebsiteUrl = x);
            mergeAttribute(self.branding.brandingLogoUrl, baseVersion.branding.brandingLogoUrl, onlineVersion.branding.brandingLogoUrl, m, "branding logo URL", x => baseVersion.branding.brandingLogoUrl = x);
            mergeAttribute(self.branding.watermark, baseVersion.branding.watermark, onlineVersion.branding.watermark, m, Tex.t("watermark"), x => baseVersion.branding.watermark = x);
            mergeAttribute(self.branding.isBranded, baseVersion.branding.isBranded, onlineVersion.branding.isBranded, m, "is branded", x => baseVersion.branding.isBranded = x);
            m.leaveObject();
            return true;
        }

        /// <summary>
        /// Each setting is a separate attribute, so a conflict on one registers its own question.
        /// waypoint color uses the translated label that IsAttributeDeleted and
        /// GetStringToShowToUserInMerge recognise.
        /// </summary>
        public static bool merge(Settings self, Settings baseVersion, Settings onlineVersion, Action<Settings> takeVersion, MergeManager m)
        {
            if (preMergeStep(self, baseVersion, onlineVersion, m, takeVersion))
            {
                return m.hasMergeChanges();
            }
            m.visitObject(Tex.t("Settings"), self.ToString());
            mergeAttribute(self.showStatistics, baseVersion.showStatistics, onlineVersion.showStatistics, m, "show statistics", x => baseVersion.showStatistics = x);
            mergeAttribute(self.opcuaServerUrl, baseVersion.opcuaServerUrl, onlineVersion.opcuaServerUrl, m, "OPC UA server URL", x => baseVersion.opcuaServerUrl = x);
            mergeAttribute(self.opcuaEnabled, baseVersion.opcuaEnabled, onlineVersion.opcuaEnabled, m, "OPC UA enabled", x => baseVersion.opcuaEnabled = x);
            mergeAttribute(self.projectFormatVersion, baseVersion.projectFormatVersion, onlineVersion.projectFormatVersion, m, Tex.t("project format version"), x => baseVersion.projectFormatVersion = x);
            mergeAttribute(self.jwAppVersion, baseVersion.jwAppVersion, onlineVersion.jwAppVersion, m, Tex.t("Job Walk App version"), x => baseVersion.jwAppVersion = x);
            mergeAttribute(self.showTimestampWatermark, baseVersion.showTimestampWatermark, onlineVersion.showTimestampWatermark, m, "Show Timestamp Watermark", x => baseVersion.showTimestampWatermark = x);
            mergeAttribute(self.unitSystem, baseVersion.unitSystem, onlineVersion.unitSystem, m, "unit system", x => baseVersion.unitSystem = x);
            mergeAttribute(self.waypointColor, baseVersion.waypointColor, onlineVersion.waypointColor, m, Tex.t("waypoint color"), x => baseVersion.waypointColor = x);
            mergeAttribute(self.hideTimetravelDropdown, baseVersion.hideTimetravelDropdown, onlineVersion.hideTimetravelDropdown, m, "hide timetravel dropdown", x => baseVersion.hideTimetravelDropdown = x);
            m.leaveObject();
            return true;
        }

        public static bool merge(this MarkerV2 self, MarkerV2 baseVersion, MarkerV2 onlineVersion, Action<MarkerV2> takeVersion, MergeManager m)
        {
            if (preMergeStep(self, baseVersion, onlineVersion, m, takeVersion))
            {
                return m.hasMergeChanges();
            }
            // dimX and dimY are merged as a pair, so one changed locally and the other online is a
            // conflict, not a mix.
            mergeAttribute(new int[] { self.dimX, self.dimY }, new int[] { baseVersion.dimX, baseVersion.dimY }, new int[] { onlineVersion.dimX, onlineVersion.dimY }, m, Tex.t("dimensions of marker"),
                new Action<int>[] { x => baseVersion.dimX = x, x => baseVersion.dimY = x });
            mergeAttribute(self.thumbnail, baseVersion.thumbnail, onlineVersion.thumbnail, m, Tex.t("marker thumbnail"), x => baseVersion.thumbnail = x);
            mergeAttribute(self.onServer, baseVersion.onServer, onlineVersion.onServer, m, "on server", x => baseVersion.onServer = x);
            // The per-slice merge below needs baseVersion.slices to have the same length as the
            // other lists. A whole-list result is applied as is and ends the slice merge.
            MergeRes slicesResult = checkAutomergeAttribute(self.slices, baseVersion.slices, onlineVersion.slices, m);
            if (slicesResult == MergeRes.onlineUsed)
            {
                baseVersion.slices = onlineVersion.slices;
                return true;
            }
            if (slicesResult == MergeRes.localUsed)
            {
                baseVersion.slices = self.slices;
                return true;
            }
            // Each setter captures its own copy of the index, so each closure writes its own
            // position in baseVersion.slices.
            Action<string>[] setSlices = new Action<string>[baseVersion.slices.Count];
            for (int i = 0; i < baseVersion.slices.Count; i++)
            {
                int index = i;
                setSlices[i] = x => baseVersion.slices[index] = x;
            }
            // ToArray gives the per-slice comparison its inputs, while the setters write into
            // baseVersion.slices itself.
            mergeAttribute(self.slices.ToArray(), baseVersion.slices.ToArray(), onlineVersion.slices.ToArray(), m, Tex.t("marker slices"), setSlices);
            return true;
        }

        /// <summary>
        /// Merges measurement tools: camera height as an attribute, then walls and lines as lists
        /// keyed by uniqueId.
        /// </summary>
        public static bool merge(this MeasurementTools self, MeasurementTools baseVersion, MeasurementTools onlineVersion, Action<MeasurementTools> takeVersion, MergeManager m, string slideName)
        {
            if (preMergeStep(self, baseVersion, onlineVersion, m, takeVersion))
            {
                return m.hasMergeChanges();
            }
            if (self == null)
            {
                self = new MeasurementTools();
            }
            if (baseVersion == null)
            {
                baseVersion = new MeasurementTools();
            }
            if (onlineVersion == null)
            {
                onlineVersion = new MeasurementTools();
            }
            // The camera height result is written to baseVersion.
            mergeAttribute(self.cameraHeight, baseVersion.cameraHeight, onlineVersion.cameraHeight, m, Tex.t("Camera height"), x => baseVersion.cameraHeight = x);
            // When online replaced the whole wall list, self is swapped to it, so the per-id merge
            // sees no local edits.
            if (checkAutomerge(self.walls, baseVersion.walls, onlineVersion.walls, "Measurement Tool", m) == MergeRes.onlineUsed)
            {
                self.walls = onlineVersion.walls;
            }
            // Walls are matched by uniqueId, and conflicts become user questions.
            mergeListsAndCreateConflicts(self.walls, baseVersion.walls, onlineVersion.walls, Tex.t("wall"), x => x.uniqueId, m);
            if (checkAutomerge(self.lines, baseVersion.lines, onlineVersion.lines, slideName, m) == MergeRes.onlineUsed)
            {
                self.lines = onlineVersion.lines;
            }
            mergeListsAndCreateConflicts(self.lines, baseVersion.lines, onlineVersion.lines, Tex.t("line"), x => x.uniqueId, m);
            return true;
        }

        /// <summary>
        /// The slices decide the whole marker: a one-sided slice change copies slices, thumbnail,
        /// image URLs, rotation, EXIF data, name and type together.
        /// </summary>
        public static bool merge(this MarkerV3 self, MarkerV3 baseVersion, MarkerV3 onlineVersion, Action<MarkerV3> takeVersion, string parentName, MergeManager m)
        {
            if (preMergeStep(self, baseVersion, onlineVersion, m, takeVersion))
            {
                return m.hasMergeChanges();
            }
            // The null-conditionals let a missing marker on any side count as null slices.
            switch (checkAutomerge(self?.slices, baseVersion?.slices, onlineVersion?.slices, parentName, m))
            {
                case MergeRes.conflict:
                    var mergeConflict = m.registerNewMergeConflict();
                    mergeConflict.mergeCaption = Tex.t("Conflicting marker in {0}", m.getCurrentPath());
                    if (self.slices == null)
                    {
                        mergeConflict.localInfoText = Tex.t("Marker deleted");
                    }
                    else
                    {
                        mergeConflict.localInfoText = Tex.t("Marker changed");
                        mergeConflict.localImgUrl = self.thumbnail;
                    }
                    if (onlineVersion.slices == null)
                    {
                        mergeConflict.onlineInfoText = Tex.t("Marker deleted");
                    }
                    else
                    {
                        mergeConflict.onlineInfoText = Tex.t("Marker changed");
                        mergeConflict.onlineImgUrl = onlineVersion.thumbnail;
                    }
                    mergeConflict.useOnlineVersion = () =>
                    {
                        baseVersion.slices = onlineVersion.slices;
                        baseVersion.thumbnail = onlineVersion.thumbnail;
                        baseVersion.originImageUrl = onlineVersion.originImageUrl;
                        baseVersion.rotation = onlineVersion.rotation;
                        baseVersion.exifdata = onlineVersion.exifdata;
                        baseVersion.name = onlineVersion.name;
                        baseVersion.type = onlineVersion.type;
                    };
                    mergeConflict.useLocalVersion = () =>
                    {
                        baseVersion.slices = self.slices;
                        baseVersion.thumbnail = self.thumbnail;
                        baseVersion.originImageUrl = self.originImageUrl;
                        baseVersion.rotation = self.rotation;
                        baseVersion.exifdata = self.exifdata;
                        baseVersion.name = self.name;
                        baseVersion.type = self.type;
                    };
                    break;
                case MergeRes.onlineUsed:
                    baseVersion.slices = onlineVersion.slices;
                    baseVersion.thumbnail = onlineVersion.thumbnail;
                    baseVersion.originImageUrl = onlineVersion.originImageUrl;
                    baseVersion.rotation = onlineVersion.rotation;
                    baseVersion.exifdata = onlineVersion.exifdata;
                    baseVersion.name = onlineVersion.name;
                    baseVersion.type = onlineVersion.type;
                    baseVersion.originalImage = onlineVersion.originalImage;
                    break;
                case MergeRes.localUsed:
                    baseVersion.slices = self.slices;
                    baseVersion.thumbnail = self.thumbnail;
                    baseVersion.originImageUrl = self.originImageUrl;
                    baseVersion.rotation = self.rotation;
                    baseVersion.exifdata = self.exifdata;
                    baseVersion.name = self.name;
                    baseVersion.type = self.type;
                    baseVersion.originalImage = self.originalImage;
                    break;
                default:
                    // Rotation is merged on its own only when the slices showed no change. It is
                    // written to baseVersion.
                    mergeAttribute(self.rotation, baseVersion.rotation, onlineVersion.rotation, m, Tex.t("rotation"), x => baseVersion.rotation = x);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Folds per-element results: any conflict, or local mixed with online, gives conflict.
        /// Otherwise the single side used is returned, or noChange. Example: [noChange, onlineUsed]
        /// gives onlineUsed, and [localUsed, onlineUsed] gives conflict.
        /// </summary>
        public static MergeRes combineMergeResults(MergeRes[] res)
        {
            MergeRes combined = MergeRes.noChange;
            foreach (MergeRes current in res)
            {
                if (current == MergeRes.conflict)
                {
                    return MergeRes.conflict;
                }
                if (current == MergeRes.localUsed)
                {
                    if (combined == MergeRes.onlineUsed)
                    {
                        return MergeRes.conflict;
                    }
                    combined = MergeRes.localUsed;
                }
                if (current == MergeRes.onlineUsed)
                {
                    if (combined == MergeRes.localUsed)
                    {
                        return MergeRes.conflict;
                    }
                    combined = MergeRes.onlineUsed;
                }
            }
            return combined;
        }

        /// <summary>
        /// Labels are matched by name, so a renamed label is a removal plus an addition.
        /// </summary>
        public static bool merge(this Labels localVersion, Labels baseVersion, Labels onlineVersion, Action<Labels> takeVersion, string parentName, MergeManager m)
        {
            if (preMergeStep(localVersion, baseVersion, onlineVersion, m, takeVersion, null, parentName))
            {
                return m.hasMergeChanges();
            }
            Func<Label, string> getLabelId = a => a.name;
            Func<Label, string> labelToString = a => "LABELS TO STRING FUNCTION";
            mergeListsAndCreateConflicts(localVersion.used, baseVersion.used, onlineVersion.used, "Used" + Tex.t("Label"), getLabelId, m, labelToString, parentName);
            mergeListsAndCreateConflicts(localVersion.allowedToUse, baseVersion.allowedToUse, onlineVersion.allowedToUse, "AllowedToUse" + Tex.t("Label"), getLabelId, m, labelToString, parentName);
            return true;
        }

        /// <summary>
        /// Missing livestreams are filled in on all three slides as not configured, so that only
        /// the isConfigured flag is merged.
        /// </summary>
        public static bool mergeLivestream(this SlideMergeable self, SlideMergeable baseVersion, SlideMergeable onlineVersion, MergeManager mM)
        {
            if (self.livestream == null)
            {
                self.livestream = new LiveStream();
                self.livestream.isConfigured = false;
            }
            if (baseVersion.livestream == null)
            {
                baseVersion.livestream = new LiveStream();
                baseVersion.livestream.isConfigured = false;
            }
            if (onlineVersion.livestream == null)
            {
                onlineVersion.livestream = new LiveStream();
                onlineVersion.livestream.isConfigured = false;
            }
            mergeAttribute(self.livestream.isConfigured, baseVersion.livestream.isConfigured, onlineVersion.livestream.isConfigured, mM, Tex.t("Livestream"), x => baseVersion.livestream.isConfigured = x);
            return true;
        }

        /// <summary>
        /// Two missing livestreams match; one missing never matches, even if the other is not
        /// configured.
        /// </summary>
        public static bool equalsLivestream(LiveStream a, LiveStream b)
        {
            if (a == null && b == null)
            {
                return true;
            }
            return a != null && b != null && a.isConfigured == b.isConfigured;
        }

        /// <summary>
        /// A waypoint that moved differently on each side is asked as local versus online position.
        /// </summary>
        public static void merge(this FloorplanItem localElement, FloorplanItem baseElement, FloorplanItem onlineElement, MergeManager m, string localSlideName, Action<FloorplanItem> setBaseWaypoint)
        {
            // The waypoint is compared as one value with needsMerge; a deletion on one side
            // follows checkAutomerge's null rules with isAttribute true.
            MergeRes result = checkAutomergeAttribute(localElement, baseElement, onlineElement, m);
            switch (result)
            {
                case MergeRes.localUsed:
                    setBaseWaypoint(localElement);
                    return;
                case MergeRes.onlineUsed:
                    setBaseWaypoint(onlineElement);
                    return;
                case MergeRes.conflict:
                    var mergeConflict = m.registerNewMergeConflict();
                    mergeConflict.mergeCaption = Tex.t("Waypoint of scene: {0} moved to different positions.", localSlideName);
                    mergeConflict.localInfoText = Tex.t("Local position");
                    mergeConflict.useLocalVersion = () =>
                    {
                        setBaseWaypoint(localElement);
                    };
                    mergeConflict.onlineInfoText = Tex.t("Online position");
                    mergeConflict.useOnlineVersion = () =>
                    {
                        setBaseWaypoint(onlineElement);
                    };
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Fields are merged one by one into baseVersion; markup type auto-resolves conflicts, and
        /// the comment does not use string containment.
        /// </summary>
        public static bool mergeMarkupData(MarkupData self, MarkupData baseVersion, MarkupData onlineVersion, Action<MarkupData> takeVersion, string parentID, MergeManager mM)
        {
            if (preMergeStep<MarkupData>(self, baseVersion, onlineVersion, mM, takeVersion))
            {
                return mM.hasMergeChanges();
            }

            mergeAttribute(self.isMarkup, baseVersion.isMarkup, onlineVersion.isMarkup, mM, "isMarkup", x => baseVersion.isMarkup = x);
            // The trailing arguments keep string containment, mark the value as not an image, and
            // auto-resolve a conflict toward local unless local counts as deleted.
            mergeAttribute(self.markupType, baseVersion.markupType, onlineVersion.markupType, mM, "markup type", x => baseVersion.markupType = x, true, false, true);
            mergeAttribute(self.markupJSON, baseVersion.markupJSON, onlineVersion.markupJSON, mM, "markupJSON", x => baseVersion.markupJSON = x);
            mergeAttribute(self.authorName, baseVersion.authorName, onlineVersion.authorName, mM, "authorName", x => baseVersion.authorName = x);
            mergeAttribute(self.authorId, baseVersion.authorId, onlineVersion.authorId, mM, "authorId", x => baseVersion.authorId = x);
            mergeAttribute(self.title, baseVersion.title, onlineVersion.title, mM, Tex.t("Title"), x => baseVersion.title = x);
            // allowStringMagic is false, so a comment text conflict is always registered as a
            // question.
            mergeAttribute(self.description, baseVersion.description, onlineVersion.description, mM, Tex.t("Comment"), x => baseVersion.description = x, false);
            merge(self.assignee, baseVersion.assignee, onlineVersion.assignee, x => baseVersion.assignee = x, parentID, mM);
            // An empty base issue is created when either side has one, so the field merge below
            // compares against defaults.
            if (baseVersion.issue == null)
            {
                if (self.issue != null || onlineVersion.issue != null)
                {
                    baseVersion.issue = new MarkupIssue();
                }
            }
            merge(self.issue, baseVersion.issue, onlineVersion.issue, x => baseVersion.issue = x, parentID, mM);
            self.attachments = self.attachments ?? new List<MarkupAttachment>();
            baseVersion.attachments = baseVersion.attachments ?? new List<MarkupAttachment>();
            onlineVersion.attachments = onlineVersion.attachments ?? new List<MarkupAttachment>();
            // Attachments are matched by url and merged into the base list.
            mergeLists(self.attachments, baseVersion.attachments, onlineVersion.attachments, mM, getIDFunction: x => x.url, onMergeConflict: (a, b, c) => { Log.e("When attachments are merged, no merge conflict should happen!"); }, parentName: parentID);
            return true;
        }

        /// <summary>
        /// The assignee is decided as a whole: one-sided changes are applied at once, and a
        /// conflict becomes a question.
        /// </summary>
        public static bool merge(MarkupAssigne localVersion, MarkupAssigne baseVersion, MarkupAssigne onlineVersion, Action<MarkupAssigne> takeVersion, string parentName, MergeManager m)
        {
            if (preMergeStep(localVersion, baseVersion, onlineVersion, m, takeVersion))
            {
                return m.hasMergeChanges();
            }
            MergeRes assigneResult = checkAutomerge(localVersion, baseVersion, onlineVersion, parentName, m);
            if (assigneResult == MergeRes.localUsed)
            {
                takeVersion(localVersion);
            }
            else if (assigneResult == MergeRes.onlineUsed)
            {
                takeVersion(onlineVersion);
            }
            if (assigneResult == MergeRes.conflict)
            {
                var mC = m.registerNewMergeConflict();
                var currentObject = m.getCurrentPathObject();
                if (localVersion == null)
                {
                    mC.localInfoText = Tex.t("Assignee deleted");
                }
                else
                {
                    mC.localInfoText = Tex.t("Assignee changed");
                }
                if (onlineVersion == null)
                {
                    mC.onlineInfoText = Tex.t("Assignee deleted");
                    // Caption example: "Markup Door: Assignee deleted / Assignee changed", built
                    // from the current path object.
                    mC.mergeCaption = currentObject.type + " " + currentObject.name + ": " + mC.localInfoText + " / " + mC.onlineInfoText;
                }
                else
                {
                    mC.onlineInfoText = Tex.t("Assignee changed");
                    mC.mergeCaption = currentObject.type + " " + currentObject.name + ": " + mC.localInfoText + " / " + mC.onlineInfoText;
                }
                mC.useOnlineVersion = () =>
                {
                    takeVersion(onlineVersion);
                };
                mC.useLocalVersion = () =>
                {
                    takeVersion(localVersion);
                };
                return true;
            }

            return true;
        }

        public static bool merge(MarkupIssue localVersion, MarkupIssue baseVersion, MarkupIssue onlineVersion, Action<MarkupIssue> takeVersion, string parentName, MergeManager m)
        {
            if (preMergeStep(localVersion, baseVersion, onlineVersion, m, takeVersion))
            {
                return m.hasMergeChanges();
            }

            // A one-sided deletion of the issue is asked as a whole-object question, not field by
            // field.
            if (baseVersion != null)
            {
                if (localVersion == null || onlineVersion == null)
                {
                    MergeRes issueResult = checkAutomerge(localVersion, baseVersion, onlineVersion, parentName, m);
                    if (issueResult == MergeRes.conflict)
                    {
                        var mC = m.registerNewMergeConflict();
                        var currentObject = m.getCurrentPathObject();
                        if (localVersion == null)
                        {
                            mC.localInfoText = Tex.t("Status and Due date deleted");
                        }
                        else
                        {
                            mC.localInfoText = Tex.t("Status and/or Due date changed");
                        }
                        if (onlineVersion == null)
                        {
                            mC.onlineInfoText = Tex.t("Status and Due date deleted");
                            mC.mergeCaption = currentObject.type + " " + currentObject.name + ": " + mC.localInfoText + " / " + mC.onlineInfoText;
                        }
                        else
                        {
                            mC.onlineInfoText = Tex.t("Status and/or Due date changed");
                            mC.mergeCaption = currentObject.type + " " + currentObject.name + ": " + mC.localInfoText + " / " + mC.onlineInfoText;
                        }
                        mC.useOnlineVersion = () =>
                        {
                            takeVersion(onlineVersion);
                        };
                        mC.useLocalVersion = () =>
                        {
                            takeVersion(localVersion);
                        };
                        return true;
                    }
                }
            }

            // Status and due date do not use string containment, so text overlap cannot settle
            // them.
            mergeAttribute(localVersion.status, baseVersion.status, onlineVersion.status, m, Tex.t("Status"), x => baseVersion.status = x, false);
            mergeAttribute(localVersion.dueDate, baseVersion.dueDate, onlineVersion.dueDate, m, Tex.t("Due date"), x => baseVersion.dueDate = x, false);
            // A thumbnail conflict is settled automatically, never asked.
            mergeAttribute(localVersion.thumbnail, baseVersion.thumbnail, onlineVersion.thumbnail, m, Tex.t("Thumbnail"), x => baseVersion.thumbnail = x, allowStringMagic: false, takeOnlineOrLocalIfMergeConflict: true);
            return true;
        }

        /// <summary>
        /// A whole-command null conflict becomes a question; otherwise the name is merged and the
        /// value merged field by field.
        /// </summary>
        public static bool merge(HoloCommand self, HoloCommand baseVersion, HoloCommand onlineVersion, Action<HoloCommand> takeVersion, string parentName, MergeManager m)
        {
            if (preMergeStep(self, baseVersion, onlineVersion, m, takeVersion))
            {
                return m.hasMergeChanges();
            }
            MergeRes commandResult = checkAutomerge(self, baseVersion, onlineVersion, parentName, m);
            if (commandResult == MergeRes.conflict)
            {
                var mC = m.registerNewMergeConflict();
                var currentObject = m.getCurrentPathObject();
                mC.mergeCaption = Tex.t("{0} {1}: Action deleted / changed", currentObject.type, currentObject.name);
                if (self == null)
                {
                    mC.localInfoText = Tex.t("Action deleted");
                }
                else
                {
                    mC.localInfoText = Tex.t("Action changed");
                }
                if (onlineVersion == null)
                {
                    mC.onlineInfoText = Tex.t("Action deleted");
                }
                else
                {
                    mC.onlineInfoText = Tex.t("Action changed");
                }
                mC.useOnlineVersion = () =>
                {
                    takeVersion(onlineVersion);
                };
                mC.useLocalVersion = () =>
                {
                    takeVersion(self);
                };
                return true;
            }
            // This is computed before the merge. It reports whether the names differ between local
            // and online, regardless of base.
            bool commandChanged = !self.name.Equals(onlineVersion.name);
            mergeAttribute(self.name, baseVersion.name, onlineVersion.name, m, Tex.t("Action Object name"), x => baseVersion.name = x);
            // The | operator evaluates both sides, so the value merge runs even when the names
            // differ.
            return commandChanged | merge(self.value, baseVersion.value, onlineVersion.value, x => baseVersion.value = x, m);
        }
        /// <summary>
        /// allowStringMagic defaults to true, so every string field here can be settled by
        /// containment, whether or not it is passed explicitly.
        /// </summary>
        public static bool merge(HoloCommandValue self, HoloCommandValue baseVersion, HoloCommandValue onlineVersion, Action<HoloCommandValue> takeVersion, MergeManager m)
        {
            if (preMergeStep(self, baseVersion, onlineVersion, m, takeVersion))
            {
                return m.hasMergeChanges();
            }

            mergeAttribute(self.slideNr, baseVersion.slideNr, onlineVersion.slideNr, m, "slide number", x => baseVersion.slideNr = x);
            mergeAttribute(self.telNumber, baseVersion.telNumber, onlineVersion.telNumber, m, "telephone number", x => baseVersion.telNumber = x);
            mergeAttribute(self.url, baseVersion.url, onlineVersion.url, m, "url", x => baseVersion.url = x);
            mergeAttribute(self.info, baseVersion.info, onlineVersion.info, m, "info text", x => baseVersion.info = x, allowStringMagic: true);
            mergeAttribute(self.warningText, baseVersion.warningText, onlineVersion.warningText, m, "warning text", x => baseVersion.warningText = x);
            mergeAttribute(self.urlToAudio, baseVersion.urlToAudio, onlineVersion.urlToAudio, m, "url to audio", x => baseVersion.urlToAudio = x, allowStringMagic: true);
            mergeAttribute(self.fileName, baseVersion.fileName, onlineVersion.fileName, m, "filename", x => baseVersion.fileName = x, allowStringMagic: true);
            mergeAttribute(self.urlToFile, baseVersion.urlToFile, onlineVersion.urlToFile, m, "url to file", x => baseVersion.urlToFile = x, allowStringMagic: true);
            mergeAttribute(self.fileType, baseVersion.fileType, onlineVersion.fileType, m, "file type", x => baseVersion.fileType = x);
            mergeAttribute(self.mailAddress, baseVersion.mailAddress, onlineVersion.mailAddress, m, "mail address", x => baseVersion.mailAddress = x);
            mergeAttribute(self.autoplay, baseVersion.autoplay, onlineVersion.autoplay, m, "autoplay", x => baseVersion.autoplay = x);
            mergeAttribute(self.repeat, baseVersion.repeat, onlineVersion.repeat, m, "repeat", x => baseVersion.repeat = x);
            mergeAttribute(self.newIframe, baseVersion.newIframe, onlineVersion.newIframe, m, "newIframe", x => baseVersion.newIframe = x);
            // groupIDs are their own ids.
            mergeLists(self.groupIDs, baseVersion.groupIDs, onlineVersion.groupIDs, m, getIDFunction: x => x,
                onMergeConflict: (a, b, c) => { Log.e("Merge conflict in groupIDs of HoloCommandValue. This should not be possible."); }, parentName: "");
            return true;
        }

        public static void mergeTree<X, T, R>(List<T> outerLocalSlideList, List<T> outerBaseSlideList, List<T> outerOnlineSlideList, MergeManager mM, R resultSlideContainer)
            where T : IMergeableTreeChild<X, T, R>
            where R : IMergeableTreeRoot<X, R, T>
        {
            // Removing null nodes before merging to avoid crashes.
            outerLocalSlideList.removeAllNullEntries();
            outerBaseSlideList.removeAllNullEntries();
            outerOnlineSlideList.removeAllNullEntries();

            // The merged order is computed from all three top-level lists before any children are
            // processed, so elements added later through addNode already have a target index.
            Dictionary<X, int> mergedIndexMap = createIndexMap<X, T, R>(
                sIdArrayFromTreeChildArray<X, T, R>(outerLocalSlideList),
                sIdArrayFromTreeChildArray<X, T, R>(outerBaseSlideList),
                sIdArrayFromTreeChildArray<X, T, R>(outerOnlineSlideList)
            );

            // The root gets the merged order, and its current nodes are sorted by it before the
            // children are collected.
            resultSlideContainer.setNodeIndexMap(mergedIndexMap);
            resultSlideContainer.setNodes(sortByIndexMap<X, T, R>(resultSlideContainer.getNodes(), mergedIndexMap));

            Dictionary<X, MergeableTreeNode<X, T, R>> nodeDict = new Dictionary<X, MergeableTreeNode<X, T, R>>();

            // Base is collected first so that every MergeableTreeNode holds its base element
            // before online and local are attached. New local or online children are attached
            // under nodeDict[parent].baseVersion, which must already exist.
            collectAndProcessTreeChildren(nodeDict, outerBaseSlideList, Version.Base, mM, resultSlideContainer);
            collectAndProcessTreeChildren(nodeDict, outerOnlineSlideList, Version.Online, mM, resultSlideContainer);
            collectAndProcessTreeChildren(nodeDict, outerLocalSlideList, Version.Local, mM, resultSlideContainer);

            // processChanges runs only after all three versions are collected, because each node
            // decides by comparing its base, online and local entries.
            foreach (X key in nodeDict.Keys)
            {
                nodeDict[key].processChanges(mM, nodeDict);
            }
        }


        /// <summary>
        /// Builds "Parent -&gt; Child" names by recursing up the parent chain, for example
        /// "Building -&gt; Floor 1 -&gt; Room".
        /// </summary>
        private static string getPathThroughParentsToSlide(Slide self)
        {
            Slide parentSlide = HoloModelExtensions.getParentSlide(self);
            if (parentSlide != null)
            {
                return getPathThroughParentsToSlide(parentSlide) + " -> " + self.slideName;
            }
            return self.slideName;
        }

        /// <summary>
        /// Depth-first search in child order; the node itself is checked before its children, and
        /// null is returned when nothing matches.
        /// </summary>
        public static Node findNodeByNodeId(Node node, string nodeId)
        {
            if (node.getID() == nodeId)
            {
                return node;
            }
            else
            {
                Node foundNode = null;
                if (node.nodes != null)
                {
                    for (int i = 0; i < node.nodes.Count; i++)
                    {
                        foundNode = findNodeByNodeId(node.nodes[i], nodeId);
                        if (foundNode != null)
                        {
                            return foundNode;
                        }
                    }
                }
                return foundNode;
            }
        }

        /// <summary>
        /// A removed slide also loses its waypoint, so nothing on the floor plan points to it.
        /// </summary>
        public static void removeElementAndWaypoint<X, T, R>(this T element)
            where T : IMergeableTreeChild<X, T, R>
            where R : IMergeableTreeRoot<X, R, T>
        {
            element.removeElement();
            if (element is SlideMergeable)
            {
                (element as SlideMergeable).setWaypoint(null);
            }

        }

        public static T readBaseVersionOfNodeParentFromDict<X, T, R>(this T node, Dictionary<X, MergeableTreeNode<X, T, R>> nodeDict)
            where T : IMergeableTreeChild<X, T, R>
            where R : IMergeableTreeRoot<X, R, T>
        {
            // The parent's merge node must already be in the dictionary. The indexer throws for a
            // missing id rather than returning null.
            if (node != null && node.hasParent())
            {
                MergeableTreeNode<X, T, R> mergeParentNode = nodeDict[node.getParent().getElementID()];
                if (mergeParentNode != null)
                {
                    return mergeParentNode.baseVersion;
                }
            }
            return default;
        }

        /// <summary>
        /// Parents match when both are null or when both have the same element id. A parent on only
        /// one side means they differ.
        /// </summary>
        public static bool sameParent<X, T, R>(this IMergeableTreeChild<X, T, R> itemA, IMergeableTreeChild<X, T, R> itemB)
            where T : IMergeableTreeChild<X, T, R>
            where R : IMergeableTreeRoot<X, R, T>
        {
            T parentOfItemA = itemA != null ? itemA.getParent() : default;
            T parentOfItemB = itemB != null ? itemB.getParent() : default;

            if (parentOfItemA == null && parentOfItemB == null) // may or may not be identical
            {
                return true;
            }
            else if (parentOfItemA != null && parentOfItemB != null) // either have different parents or are in the same parent
            {
                return parentOfItemA.getElementID().Equals(parentOfItemB.getElementID());
            }
            else // parent of node is null and if the other node has a parent, different nodes cannot be from same parent
            {
                return false;
            }
        }


        // It is assumed that the validity of the sId has already been checked at that point and is not null
        public static Dictionary<X, int> createIndexMap<X, T, R>(List<X> localValues, List<X> baseValues, List<X> onlineValues)
            where T : IMergeableTreeChild<X, T, R>
            where R : IMergeableTreeRoot<X, R, T>
        {
            Dictionary<X, int> result = new Dictionary<X, int>();
            if (localValues == null) localValues = new List<X>();
            if (baseValues == null) baseValues = new List<X>();
            if (onlineValues == null) onlineValues = new List<X>();
            // Example: base [1,2,5], local [1,2] and online [2,3] keep [1,2] in base, dropping 5,
            // which both sides deleted.
            baseValues = baseValues.Intersect(localValues.Union(onlineValues)).ToList();

            // FindIndex with a start index includes that start position. The cursor only moves on
            // because the element at the old position has just been added to result.
            int b = baseValues.FindIndex(x => !result.ContainsKey(x));
            int a = localValues.FindIndex(x => !result.ContainsKey(x));
            int c = onlineValues.FindIndex(x => !result.ContainsKey(x));

            // Three-way order merge over element ids. Base is first cut to ids that still exist
            // locally or online, so deleted ids never take a slot. Each pass assigns the next free
            // index (result.Count) to one id and then advances every cursor past ids already
            // placed. Example: local [1,2,3], base [1,2], online [1,4,2] gives 1→0, 4→1, 2→2, 3→3.
            while (a >= 0 && c >= 0 && b >= 0)
            {
                // Local still agrees with base at this position, so any divergence here comes from
                // the online side. Online's next unplaced id is placed first, which lets online
                // insertions win over an unchanged local order.
                if (localValues[a].Equals(baseValues[b]))
                {
                    if (onlineValues.FindIndex(x => !result.ContainsKey(x) && x.Equals(localValues[a])) >= 0)
                    {
                        result[onlineValues[c]] = result.Count;
                    }
                    else
                    {
                        result[localValues[a]] = result.Count;
                    }
                }
                else if (onlineValues[c].Equals(baseValues[b]))
                {
                    // Mirror case: online agrees with base, so local's next id is placed when
                    // local still has online's current id unplaced, letting local insertions win.
                    if (localValues.FindIndex(x => !result.ContainsKey(x) && x.Equals(onlineValues[c])) >= 0)
                    {
                        result[localValues[a]] = result.Count;
                    }
                    else
                    {
                        result[onlineValues[c]] = result.Count;
                    }
                }
                else
                {
                    // Local and online both moved away from base at this position, and local order
                    // is preferred.
                    result[localValues[a]] = result.Count;
                }
                a = localValues.FindIndex(a, x => !result.ContainsKey(x));
                c = onlineValues.FindIndex(c, x => !result.ContainsKey(x));
                b = baseValues.FindIndex(b, x => !result.ContainsKey(x));
            }
            // Once any list runs out, the leftover local ids are appended first and online-only
            // ids come after them.
            while (a >= 0)
            {
                result[localValues[a]] = result.Count;
                a = localValues.FindIndex(a, x => !result.ContainsKey(x));
            }
            // The cursor for online is re-scanned here because local ids placed in the loop above
            // may already cover online's current entry.
            if (c >= 0)
            {
                c = onlineValues.FindIndex(c, x => !result.ContainsKey(x));
            }
            while (c >= 0)
            {
                result[onlineValues[c]] = result.Count;
                c = onlineValues.FindIndex(c, x => !result.ContainsKey(x));
            }
            return result;
        }

        /// <summary>
        /// Ids missing from the map sort last, at index.Count. List.Sort is not stable, so the
        /// relative order of those ids is not kept.
        /// </summary>
        public static List<T> sortByIndexMap<X, T, R>(this List<T> list, Dictionary<X, int> index)
            where T : IMergeableTreeChild<X, T, R>
            where R : IMergeableTreeRoot<X, R, T>
        {
            list.Sort((a, b) =>
            {
                int aValue = index.getValue(a.getElementID(), index.Count);
                int bValue = index.getValue(b.getElementID(), index.Count);
                if (aValue < bValue)
                {
                    return -1;
                }
                else if (aValue > bValue)
                {
                    return 1;
                }
                return 0;
            });
            return list;
        }


        /// <summary>
        /// Recomputes the child order of one parent from its three versions, applies it to the base
        /// parent, and then processes every collected node again.
        /// </summary>
        public static void processChangesInIndexMap<X, T, R>(this MergeManager mM, Dictionary<X, MergeableTreeNode<X, T, R>> nodeDict, R baseParent, R localParent, R onlineParent)
            where T : IMergeableTreeChild<X, T, R>
            where R : IMergeableTreeRoot<X, R, T>
        {
            List<T> baseList = null;
            List<T> localList = null;
            List<T> onlineList = null;
            if (baseParent != null)
            {
                baseList = baseParent.getNodes();
            }
            if (localParent != null)
            {
                localList = localParent.getNodes();
            }
            if (onlineParent != null)
            {
                onlineList = onlineParent.getNodes();
            }

            var newMap = createIndexMap<X, T, R>(sIdArrayFromTreeChildArray<X, T, R>(localList), sIdArrayFromTreeChildArray<X, T, R>(baseList), sIdArrayFromTreeChildArray<X, T, R>(onlineList));

            if (baseParent != null)
            {
                baseParent.setNodeIndexMap(newMap);
                baseParent.setNodes(sortByIndexMap<X, T, R>(baseParent.getNodes(), newMap));
            }
            if (nodeDict != null)
            {
                foreach (X key in nodeDict.Keys)
                {
                    // This re-runs processChanges for every collected node, not only those under
                    // this parent.
                    nodeDict[key].processChanges(mM, nodeDict);
                }
            }
        }

        public static DifferenceString collectAndProcessTreeChildren<X, T, R>(this Dictionary<X, MergeableTreeNode<X, T, R>> nodeDict, List<T> currentNodeList, Version version, MergeManager mM, R rootNode)
            where T : IMergeableTreeChild<X, T, R>
            where R : IMergeableTreeRoot<X, R, T>
        {
            DifferenceString changeOfChildNode = null;
            // The input list is copied because the loop body can add to it or remove from it
            // through the root, the parent or removeElement.
            var currentList = currentNodeList.Copy();
            if (!currentList.isNullOrEmpty())
            {
                currentList.ForEach(x =>
                {
                    // Nodes from all three versions share one entry per element id, which is where
                    // the base, online and local copies meet.
                    var a = x.getElementID();
                    MergeableTreeNode<X, T, R> mergeNode;
                    if (!nodeDict.ContainsKey(a))
                    {
                        mergeNode = new MergeableTreeNode<X, T, R>();
                        nodeDict[a] = mergeNode;
                    }
                    else
                    {
                        mergeNode = nodeDict[a];
                    }
                    switch (version)
                    {
                        case Version.Base:
                            mergeNode.setBase(x);
                            break;
                        case Version.Online:
                            mergeNode.setOnline(x);
                            break;
                        case Version.Local:
                            mergeNode.setLocal(x);
                            break;
                    }
                    List<T> children = x.getChildren();
                    // An element labelled New has no base counterpart. It is attached to the base
                    // tree directly, under the base copy of its parent or at the root, and then
                    // stands in as this node's base version.
                    if (x.getLabel() == NodeLabel.New)
                    {
                        T parent = x.getParent();
                        if (parent != null)
                        {
                            var a2 = x.getParent().getElementID();
                            // This relies on the parent id already being in nodeDict. The parent
                            // is visited before its children in this recursion, so that entry
                            // exists.
                            nodeDict[a2].baseVersion.addChild(x, null, false);
                            changeOfChildNode = new DifferenceString(Tex.t("{0} added", x.getType()), Tex.t("{0} added to {1}", x.getName(), parent.getName()));
                        }
                        else
                        {
                            // The root check stops a New element that appears in both online and
                            // local from being added to the root twice.
                            if (!rootNode.getNodes().Any(y => y.getElementID().Equals(x.getElementID())))
                            {
                                rootNode.addNode(x, rootNode.getNodeIndexMap());
                                changeOfChildNode = new DifferenceString(Tex.t("{0} added", x.getType()), Tex.t("{0} added to project", x.getName()));
                            }

                        }

                        // The children are copied first because removeElement changes the child
                        // list of x while it is being iterated. They are detached from x but still
                        // recursed over below, so each gets its own merge node.
                        children = new List<T>();
                        foreach (T t in x.getChildren())
                        {
                            children.Add(t);
                        }
                        foreach (T t in children)
                        {
                            t.removeElement();
                        }
                        mergeNode.baseVersion = x;
                    }
                    if (!children.isNullOrEmpty())
                    {
                        DifferenceString change = collectAndProcessTreeChildren(nodeDict, children, version, mM, rootNode);
                        // A parent with no change of its own is still marked Changed when a
                        // descendant changed, and it takes over that child's diff text.
                        if (!x.hasChanged() &&
                            change != null)
                        {
                            changeOfChildNode = change;
                            x.setDiffString(change);
                            x.setLabel(NodeLabel.Changed);
                        }
                    }

                    DifferenceString differenceString = null;
                    if (x.getLabel() != NodeLabel.New)
                    {
                        // collectElementsInRoots is skipped for New elements, which were already
                        // placed into the base tree above.
                        x.collectElementsInRoots(mergeNode, version, mM);
                    }

                    if (differenceString != null && !x.hasChanged())
                    {
                        x.setDiffString(differenceString);
                    }
                    if (x.hasChanged())
                    {
                        x.setLabel(NodeLabel.Changed);
                    }
                    // Otherwise the element's own diff text is returned when no earlier sibling
                    // has set one.
                    if (changeOfChildNode == null)
                    {
                        changeOfChildNode = x.getDiffString();
                    }
                });
            }
            return changeOfChildNode;
        }


        /// <summary>
        /// Element ids in list order, the input createIndexMap works on.
        /// </summary>
        public static List<X> sIdArrayFromTreeChildArray<X, T, R>(this List<T> input) where T : IMergeableTreeChild<X, T, R> where R : IMergeableTreeRoot<X, R, T>
        {
            return input.Map(x => x.getElementID()).ToList();
        }

        /// <summary>
        /// Conflicting entries become user questions. The stored resolution finds the entry in
        /// baseList by id and replaces, adds or removes it.
        /// </summary>
        public static void mergeListsAndCreateConflicts<T, X>(List<T> localList, List<T> baseList, List<T> onlineList, string elementName, Func<T, X> getIDFunction, MergeManager mM, Func<T, string> toString = null, string parentName = "") where T : IEquatable<T>
        {
            toString = toString ?? ((a) => a.ToString());
            mergeLists(
                localList, baseList, onlineList, mM, getIDFunction,
                onMergeConflict: (localIndex, onlineIndex, baseIndex) =>
                {
                    var mC = mM.registerNewMergeConflict();
                    mC.mergeCaption = Tex.t("Conflicting element of type {0} in {1}", elementName, mM.getCurrentPath());
                    // A missing side reads "<element> deleted", a string element shows itself, and
                    // anything else goes through toString.
                    mC.localInfoText = localIndex < 0 ? Tex.t("{0} deleted", elementName) : localList[localIndex] is string ? localList[localIndex] as string : (toString != null ? toString(localList[localIndex]) : "");
                    mC.onlineInfoText = onlineIndex < 0 ? Tex.t("{0} deleted", elementName) : onlineList[onlineIndex] is string ? onlineList[onlineIndex] as string : (toString != null ? toString(onlineList[onlineIndex]) : "");
                    // The id is taken from whichever side still has the entry; a conflict always
                    // has a local or an online entry.
                    X id = getIDFunction(localIndex > -1 ? localList[localIndex] : onlineList[onlineIndex]);
                    mC.useOnlineVersion = () =>
                    {
                        // The resolution looks the id up in baseList when the user answers, since
                        // indices may have moved by then.
                        setBaseListEntry(baseList, getIDFunction, id, onlineIndex > -1, onlineIndex > -1 ? onlineList[onlineIndex] : default(T));
                    };
                    mC.useLocalVersion = () =>
                    {
                        setBaseListEntry(baseList, getIDFunction, id, localIndex > -1, localIndex > -1 ? localList[localIndex] : default(T));
                    };
                },
                parentName
            );
        }

        /// <summary>
        /// present false removes the entry if found; otherwise the element replaces the entry with
        /// the same id or is appended. Example: id 7 absent from baseList with present true appends
        /// the element.
        /// </summary>
        private static void setBaseListEntry<T, X>(List<T> baseList, Func<T, X> getIDFunction, X id, bool present, T element)
        {
            int index = baseList.FindIndex(x => getIDFunction(x).Equals(id));
            if (!present)
            {
                if (index > -1) baseList.RemoveAt(index);
            }
            else if (index > -1)
            {
                baseList[index] = element;
            }
            else
            {
                baseList.Add(element);
            }
        }

        /// <summary>
        /// Visits the union of ids from all three lists. Lookup is by the first index with a
        /// matching id, so duplicate ids are treated as one entry. Each id is decided on its own,
        /// and baseVersion is changed in place.
        /// </summary>
        private static void mergeLists<T, X>(List<T> localVersion, List<T> baseVersion, List<T> onlineVersion, MergeManager m, Func<T, X> getIDFunction, Action<int, int, int> onMergeConflict, string parentName) where T : IEquatable<T>
        {
            // A HashSet keeps each id once even when several lists contain it.
            HashSet<X> allEntries = new HashSet<X>();
            localVersion?.ForEach(x => allEntries.Add(getIDFunction(x)));
            baseVersion?.ForEach(x => allEntries.Add(getIDFunction(x)));
            onlineVersion?.ForEach(x => allEntries.Add(getIDFunction(x)));
            // The indices are looked up again for each id, because earlier ids may have added to
            // or removed from baseVersion and shifted its positions.
            allEntries.ForEach(id =>
            {
                int localIndex = localVersion != null ? localVersion.FindIndex(x => getIDFunction(x).Equals(id)) : -1;
                int baseIndex = baseVersion != null ? baseVersion.FindIndex(x => getIDFunction(x).Equals(id)) : -1;
                int onlineIndex = onlineVersion != null ? onlineVersion.FindIndex(x => getIDFunction(x).Equals(id)) : -1;
                // Only conflicts reach the callback; every other outcome has already been applied
                // to baseVersion or needed no write.
                if (checkAutomergeListEntry(localVersion, localIndex, baseVersion, baseIndex, onlineVersion, onlineIndex, parentName, m) == MergeRes.conflict)
                {
                    onMergeConflict(localIndex, onlineIndex, baseIndex);
                }
            });


        }
    }
}
