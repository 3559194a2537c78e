/*
 * Holds exceptions for upload, merge, local-database and disk-full failures, plus two that carry
 * data back to the caller. Six of them store a message in their own field and pass their ToString
 * text to Log.e when constructed. MoreThanOneGroupException and VideosUploadException skip Log.e;
 * instead they hold a response or a list of video names.
 */
using System;
using System.Collections.Generic;
using UcHoloplayer.DataModel;
using UnityEngine;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.Util;

namespace UploadExceptions
{
    public class UploadSCException : Exception
    {
        private Project project;
        /// <summary>
        /// The message is kept in a private field and not given to the base class, so Message stays
        /// Exception's default and the text appears only through ToString.
        /// </summary>
        private string message;

        public UploadSCException(Project project, string message)
        {
            this.project = project;
            this.message = message;

            Log.e(ToString() ?? "");
        }

        public override string ToString()
        {
            // Concatenation uses the Project's own ToString, and a null project or message becomes
            // empty text.
            return "Upload SC Exception for project " + project + " with Exception: " + message;
        }
    }

    public class IElementUploadException : Exception
    {
        /// <summary>
        /// The project is identified by an ID string rather than a Project object, so ToString
        /// prints the raw ID.
        /// </summary>
        private string projectID;
        private string message;

        public IElementUploadException(string projectID, string message)
        {
            this.projectID = projectID;
            this.message = message;

            Log.e(ToString() ?? "");
        }

        public override string ToString()
        {
            return "Upload IElement Exception for project with ID " + projectID + " with Exception: " + message;
        }
    }

    public class UploadProjectPropertiesException : Exception
    {
        private Project project;
        /// <summary>
        /// Unlike the sibling exceptions, this message is readable from outside through a get-only
        /// property.
        /// </summary>
        public string message { get; }

        public UploadProjectPropertiesException(Project project, string message)
        {
            this.project = project;
            this.message = message;

            Log.e(ToString() ?? "");
        }

        public override string ToString()
        {
            return "Upload Project Properties Exception for project " + project + " with Exception: " + message;
        }
    }

    public class MergeException : Exception
    {
        private Project project;
        private string message;

        public MergeException(Project project, string message)
        {
            this.project = project;
            this.message = message;

            Log.e(ToString() ?? "");
        }

        public override string ToString()
        {
            return "Merge Exception for project " + project + " with Exception: " + message;
        }
    }

    public class IElementLiteDBException : Exception
    {
        private string message;

        public IElementLiteDBException(string msg)
        {
            this.message = msg;

            Log.e(ToString() ?? "");
        }

        public override string ToString()
        {
            return "IElement Lite DB with Exception: " + message;
        }
    }

    public class DiskFullException : System.Exception
    {
        private string message;

        public DiskFullException(string msg)
        {
            this.message = msg;

            Log.e(ToString() ?? "");
        }

        public override string ToString()
        {
            return "Disk Full Exception: " + message;
        }
    }

    public class MoreThanOneGroupException : Exception
    {
        /// <summary>
        /// The response is open to code in the same assembly; ToString does not include it.
        /// </summary>
        internal HoloResponse resp;
        public MoreThanOneGroupException(HoloResponse resp)
        {
            this.resp = resp;
        }
        public override string ToString()
        {
            return "More Than One Group Exception";
        }
    }


    public class VideosUploadException : Exception
    {
        /// <summary>
        /// The constructor stores the passed list by reference, and ToString does not list the
        /// names.
        /// </summary>
        public List<string> videoNames;

        public VideosUploadException(List<string> videoNames)
        {
            this.videoNames = videoNames;
        }

        public override string ToString()
        {
            return "VideosUploadException";
        }
    }
}
