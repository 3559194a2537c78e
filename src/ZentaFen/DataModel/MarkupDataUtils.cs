/*
 * Static helpers that read and write the markup issue data stored on a Node and look up a
 * project's users. The status pair converts between UI labels and stored codes. Getters return
 * empty strings or null when the node, its markupData or its issue is missing. Most setters first
 * create the issue through InitializeMarkupIssueIfNeeded. Assignees are stored only as a user id,
 * and GetMarkupIssueAssignee turns that id back into a User by searching a list such as the one
 * GetUserList loads from the project's JSON file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UcHoloplayer;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi.Util;
using UI.Dates;
using ZentaFen.UI;
using CaldaDor.DataModel;

namespace ZentaFen.DataModel
{
    public static class MarkupDataUtils {
        /// <summary>
        /// Matching is exact and case-sensitive: "To Review" becomes "to_review", while "open",
        /// null or any other text falls through to "-".
        /// </summary>
        public static string MarkupStatusToModel(string status) {
            switch (status) {
                case "Open":
                    return "open";
                case "In Progress":
                    return "in_progress";
                case "To Review":
                    return "to_review";
                case "Resolved":
                    return "resolved";
            }

            return "-";
        }

        /// <summary>
        /// This is the inverse of MarkupStatusToModel, so "Open" goes to "open" and back to "Open";
        /// any code that is not recognised gives "-".
        /// </summary>
        public static string MarkupStatusToUI(string status) {
            switch (status) {
                case "open":
                    return "Open";
                case "in_progress":
                    return "In Progress";
                case "to_review":
                    return "To Review";
                case "resolved":
                    return "Resolved";
            }

            return "-";
        }
        
        public static List<User> GetUserList(this Project project) {
            FileX userListJson = project.GetProjectUserListJsonFile();
            // Returns null rather than an empty list when the project's user-list JSON file is
            // missing.
            return userListJson.isNotNullAndExists() ? userListJson.loadJsonFile<List<User>>() : null;
        }

        public static User GetUserForId(this Project project, string userId) {
            var userList = project.GetUserList();
            // Single throws when no user has the id or when several users share it; the method
            // returns null only when the list is missing or empty.
            return userList.isNullOrEmpty() ? null : userList.Single(x => x.userId == userId);
        }

        public static string GetMarkupIssueStatusForUI(this Node node) {
            // Gives "" when the node has no issue, and "-" when an issue exists but its stored
            // status code is not recognised.
            return node.MarkupDataIssueIsNullOrEmpty() ? "" : MarkupStatusToUI(node.markupData.issue.status);
        }
        
        static bool MarkupDataIssueIsNullOrEmpty(this Node node) {
            return node == null || node.markupData == null || node.markupData.issue == null;
        }
        
        public static string GetMarkupDueDateInStringInUtc(this Node node) {
            // A dueDate of 0 means no due date is set, so it is shown as an empty string instead
            // of being converted.
            if (node.MarkupDataIssueIsNullOrEmpty() || node.markupData.issue.dueDate == 0) {
                return "";
            }
            
            DateTime dueDate = default(DateTime);
            // default(DateTime) only serves as the receiver for the extension method; the stored
            // dueDate is a Unix timestamp.
            dueDate = dueDate.NewDateTimeFromUnixTimestamp(node.markupData.issue.dueDate);
            return dueDate.ToString(DatePickerUtilities.DateFormat);
        }

        public static string GetMarkupIssueComment(this Node node) {
            if (node == null || node.markupData == null) {
                return "";
            }

            return node.markupData.description;
        }
        
        public static void SaveMarkupTitle(this Node node, string title) => node.displayName = title;

        public static void SaveMarkupIssueStatus(this Node node, string status) {
            // The issue is created if it is absent, but markupData must already exist because the
            // helper dereferences it.
            InitializeMarkupIssueIfNeeded(node);
            node.markupData.issue.status = MarkupStatusToModel(status);
        }

        /// <summary>
        /// Unlike the other setters, this one does not initialise the issue, so the issue must
        /// already exist.
        /// </summary>
        public static void SaveMarkupThumbnailLocalSource(this Node node, FileX path) =>
            node.markupData.issue.thumbnailLocalSource = path;
        
        static void InitializeMarkupIssueIfNeeded(Node node) {
            if (node.markupData.issue == null) {
                node.markupData.issue = new MarkupIssue();
            }
        }

        /// <summary>
        /// A null value leaves the stored date unchanged. Any other value must match
        /// DatePickerUtilities.DateFormat exactly, or ParseExact throws a FormatException.
        /// </summary>
        public static void SaveMarkupIssueDueDateInUtc(this Node node, string dueDate) {
            if (dueDate == null) {
                return;
            }
            
            InitializeMarkupIssueIfNeeded(node);
            
            // " UTC" is appended to both the input and the pattern and is matched literally; with
            // AssumeUniversal the parsed text is read as UTC before it becomes a Unix timestamp.
            string utcTimeZone = " UTC";
            DateTime date = DateTime.ParseExact(dueDate + utcTimeZone, DatePickerUtilities.DateFormat + utcTimeZone,
                System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.AssumeUniversal);

            node.markupData.issue.dueDate = date.toUnixTimestamp();
        }

        public static void SaveMarkupComment(this Node node, string comment) {
            InitializeMarkupIssueIfNeeded(node);
            node.markupData.description = comment;
        }

        /// <summary>
        /// A null assignee clears the field. Otherwise an existing MarkupAssigne is reused or a new
        /// one is created, and only the user's id is copied into it.
        /// </summary>
        public static void SaveMarkupIssueAssigne(this Node node, User assignee) {
            InitializeMarkupIssueIfNeeded(node);
            if (assignee == null) {
                node.markupData.assignee = null;
                return;
            }

            if (node.markupData.assignee == null) {
                node.markupData.assignee = new MarkupAssigne();
            }

            node.markupData.assignee.id = assignee.userId;
        }
        
        /// <summary>
        /// Returns null when there are no users to search or when nothing is assigned.
        /// </summary>
        public static User GetMarkupIssueAssignee(this Node node, List<User> userLists) {
            if (userLists.isNullOrEmpty()) {
                return null;
            }

            if (node.markupData == null || node.markupData.assignee == null) {
                return null;
            }

            // SingleOrDefault returns null if the assigned id is not in the list, for example when
            // that user was removed from the project, and throws if the id appears more than once.
            return userLists.SingleOrDefault(x => x.userId == node.markupData.assignee.id);
        }
    }
}
