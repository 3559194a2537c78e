/*
 * Builds and maintains per-issue NotifyPayload records for markup nodes, kept in a project's JSON
 * dictionary whose keys join the slide id and the short markup id with "+". CreatePayloadFromNode
 * makes a fresh record, and UpdatePayload folds later node edits into an existing one through
 * UpdateNotifyChangeIfNeeded. GetNotificationPayload loads the dictionary and keeps only entries
 * worth sending, under the "markup_issue" type, and SerializePayload turns the result into JSON.
 * UpdateThumbnailAndSaveToJson loads the same dictionary, rewrites one entry's thumbnail and saves
 * it back.
 */
using com.zenterio.model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using RenraVo;
using UcRest;
using UcHoloplayer.DataModel;
using UnityEngine.Networking;
using UnityEngine;
using UcHoloplayer.UI;
using RenraVo.SimpleUi.Util;

namespace ZentaFen
{
    public static class NotificationUtils
    {
        /// <summary>
        /// Dictionary keys are ignored and only values are filtered, so deleted entries and updated
        /// entries with no changed field are left out of the envelope.
        /// </summary>
        internal static NotificationPayload GetNotificationPayload(CaldaDor.DataModel.Project holo)
        {
            var payload = GetMarkupPayloads(holo);
            var notificationPayload = new NotificationPayload();
            notificationPayload.type = NOTIFICATION_PAYLOAD_TYPE_MARKUP_ISSUE;
            notificationPayload.data = new List<NotifyPayload>();
            foreach (var notifyPayload in payload)
            {
                if (NeedsToBeUploaded(notifyPayload.Value))
                {
                    notificationPayload.data.Add(notifyPayload.Value);
                }
            }
            return notificationPayload;
        }

        /// <summary>
        /// Created entries pass whatever their flags say, updated entries pass only with at least
        /// one of the five changed flags set, and deleted or other types never pass.
        /// </summary>
        private static bool NeedsToBeUploaded(NotifyPayload payload)
        {
            var needsToBeUploaded = false;
            if (payload.issueType == NOTIFY_ISSUE_CREATED)
            {
                return true;
            }
            // The non-short-circuit | reads all five flags, so each of the five NotifyChange
            // fields must be non-null on an updated entry.
            return payload.issueType == NOTIFY_ISSUE_UPDATED && (needsToBeUploaded |= payload.assignee.changed | payload.title.changed | payload.dueDate.changed | payload.status.changed | payload.information.changed);
        }

        public static string NOTIFICATION_PAYLOAD_TYPE_MARKUP_ISSUE = "markup_issue";
        public static string NOTIFY_ISSUE_CREATED = "issue_created";
        public static string NOTIFY_ISSUE_UPDATED = "issue_updated";
        public static string NOTIFY_ISSUE_DELETED = "issue_deleted";

        /// <summary>
        /// Uses default serializer settings and catches only JsonException, which is logged and
        /// turned into a null return that callers must handle.
        /// </summary>
        public static string SerializePayload<T>(T notificationPayLoad)
        {
            var jsonSerializerSettings = new JsonSerializerSettings();
            try
            {
                return JsonConvert.SerializeObject(notificationPayLoad, jsonSerializerSettings);
            }
            catch (JsonException e)
            {
                Log.e("Error serializing notificationPayLoad", e);
            }
            return null;
        }

        // for new files, we don't have any data recorded, so we need to record everything that is there
        internal static NotifyPayload CreatePayloadFromNode(Node node, string slideId, bool isDeleted)
        {
            // The issue type is deleted only when isDeleted is set and the local source is absent;
            // with a local source present the entry counts as created even if isDeleted is true.
            var payload = new NotifyPayload();
            if (isDeleted && !node.localSrc.isNotNullAndExists())
            {
                payload.issueType = NOTIFY_ISSUE_DELETED;
            }
            else
            {
                payload.issueType = node.localSrc.isNotNullAndExists() ? NOTIFY_ISSUE_CREATED : NOTIFY_ISSUE_UPDATED;
            }
            // The isUploaded flag is the negation of the local-source check, so a node without a
            // local source stores its values as the previous baseline, while a new local node
            // stores them as current; changed stays false either way.
            payload.assignee = CreateNotifyChange<string>(node.markupData?.assignee?.id, !node.localSrc.isNotNullAndExists());
            payload.title = CreateNotifyChange<string>(node.displayName, !node.localSrc.isNotNullAndExists());
            payload.dueDate = CreateNotifyChange<long>(GetIssueDueDate(node), !node.localSrc.isNotNullAndExists());
            payload.status = CreateNotifyChange<string>(GetMarkupIssueStatus(node.markupData?.issue?.status), !node.localSrc.isNotNullAndExists());
            // An empty description is stored as null; markupData is dereferenced directly here, so
            // the node must carry markup data.
            string information = node.markupData.description.isNullOrEmpty() ? null : node.markupData.description;
            payload.information = CreateNotifyChange<string>(information, !node.localSrc.isNotNullAndExists());
            payload.issueId = GetMarkupIdFromNode(node);
            // The issuer is the logged-in user and is overwritten again on every UpdatePayload.
            payload.issuer = UserManager.InstanceV2(null).loggedInUser.userId;
            payload.author = node.markupData.authorId;
            payload.slideId = slideId;
            payload.thumbnail = node.markupData.issue?.thumbnail;
            return payload;
        }

        /// <summary>
        /// Puts the value in previous when isUploaded is true and in current otherwise, leaving the
        /// other side at its default and changed false.
        /// </summary>
        private static NotifyChange<T> CreateNotifyChange<T>(T value, bool isUploaded)
        {
            var change = new NotifyChange<T>();
            if (isUploaded)
            {
                change.previous = value;
            }
            else
            {
                change.current = value;
            }
            return change;
        }

        /// <summary>
        /// Returns -1 when the node, its markup data or its issue is missing.
        /// </summary>
        private static long GetIssueDueDate(Node node)
        {
            if (node == null || node.markupData == null || node.markupData.issue == null)
            {
                return -1;
            }
            return node.markupData.issue.dueDate;
        }

        /// <summary>
        /// "-" and null or empty map to null; any other status is lowercased, so "Open" becomes
        /// "open".
        /// </summary>
        private static string GetMarkupIssueStatus(string status)
        {
            if (status == "-" || status.isNullOrEmpty())
            {
                return null;
            }
            return status.ToLower();
        }

        /// <summary>
        /// A node without a GUID gets a new one assigned, so this call can mutate the node. The
        /// result is the text before the first "-", e.g. "testGUID-attachFile" gives "testGUID"; a
        /// GUID with no dash is returned whole.
        /// </summary>
        public static string GetMarkupIdFromNode(Node node)
        {
            if (node.modelGUID.isNullOrEmpty())
            {
                node.modelGUID = Node.generateNewNodeId();
            }
            return node.modelGUID.Split("-")[0];
        }

        public static Dictionary<string, NotifyPayload> GetMarkupPayloads(CaldaDor.DataModel.Project project)
        {
            return project.GetMarkupDataDictJsonFile().loadJsonFile<Dictionary<string, NotifyPayload>>();
        }

        /// <summary>
        /// Mutates and returns the same record. Once marked deleted, the type is never set back
        /// here.
        /// </summary>
        internal static NotifyPayload UpdatePayload(NotifyPayload prevPayload, Node node, bool isDeleted)
        {
            if (isDeleted && !node.localSrc.isNotNullAndExists())
            {
                prevPayload.issueType = NOTIFY_ISSUE_DELETED;
            }
            UpdateNotifyChangeIfNeeded(prevPayload.assignee, node.markupData?.assignee?.id, prevPayload.issueType);
            UpdateNotifyChangeIfNeeded(prevPayload.title, node.displayName, prevPayload.issueType);
            // Unlike CreatePayloadFromNode, markupData.issue is dereferenced without a null check,
            // so the node must carry an issue.
            UpdateNotifyChangeIfNeeded(prevPayload.dueDate, node.markupData.issue.dueDate, prevPayload.issueType);
            UpdateNotifyChangeIfNeeded(prevPayload.status, GetMarkupIssueStatus(node.markupData.issue.status), prevPayload.issueType);
            // An empty description is skipped, so clearing the description records no change.
            if (!node.markupData.description.isNullOrEmpty())
            {
                UpdateNotifyChangeIfNeeded(prevPayload.information, node.markupData.description, prevPayload.issueType);
            }

            prevPayload.issuer = UserManager.InstanceV2(null).loggedInUser.userId;
            
            return prevPayload;
        }

        /// <summary>
        /// Sets the thumbnail in place and returns the same instance.
        /// </summary>
        public static NotifyPayload UpdateThumbnail(NotifyPayload notifyPayload, string thumbnailUrl)
        {
            notifyPayload.thumbnail = thumbnailUrl; 
            return notifyPayload;
        }

        /// <summary>
        /// The dictionary is loaded, one entry is changed and the same dictionary is saved, so
        /// other entries are written back unchanged.
        /// </summary>
        public static void UpdateThumbnailAndSaveToJson(Node node, CaldaDor.DataModel.Project project)
        {
            var values = GetMarkupPayloads(project);
            var markupUuid = GetMarkupIdFromNode(node);
            var sc = TourManager.getSlideContainer(project);
            var slide = node.getParentSlide(sc);
            // For slide sId 123 and GUID "testGUID-attachFile" the key is "123+testGUID"; a
            // missing key makes the dictionary indexer throw KeyNotFoundException.
            UpdateThumbnail(values[slide.sId + "+" + markupUuid], node.markupData.issue.thumbnail);
            project.GetMarkupDataDictJsonFile().saveToJsonFile(values);
        }

        // Only updates the current value if it differs from the new value
        private static void UpdateNotifyChangeIfNeeded<T>(NotifyChange<T> needToBeChanged, T newValue, string issueType)
        {
            // If we change it back to the value it was, we need to clear out the change. 
            if (needToBeChanged.previous != null && needToBeChanged.previous.Equals(newValue))
            {
                // previous is kept and current keeps the value. The changed flag is cleared.
                needToBeChanged.current = newValue;
                needToBeChanged.changed = false;
                return;
            }

            // For long fields current is never null, so the comparison always goes through the
            // else branch. Example: previous "Bob", current null, new "Ann" sets current to "Ann"
            // and changed to true; a later "Bob" hits the first branch and clears changed.
            if (needToBeChanged.current == null)
            {
                if (newValue == null && needToBeChanged.previous == null)
                {
                    return;
                }
                needToBeChanged.current = newValue;
            }
            else
            {
                // An equal value leaves changed as it was, so a flag set by an earlier edit stays
                // set.
                if (needToBeChanged.current.Equals(newValue))
                {
                    return;
                }
                needToBeChanged.current = newValue;
            }

            needToBeChanged.changed = true;
        }
    }
}
