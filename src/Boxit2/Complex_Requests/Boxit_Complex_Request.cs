/*
 * Groups the state of one sync between a remote path and a local file: request ids, both paths,
 * the remote metadata, the local FileInfo and callbacks reporting progress, success or failure.
 */
using UnityEngine;

using System;
using Boxit2.Responses;
using System.IO;


namespace Boxit2.Complex_Requests
{
    public class SyncMap
    {
        public long getMetadataRequestId;
        public long syncRequestId;
        public string remotePath;
        public string localPath;
        public Metadata remoteMetadata;
        public Action aboutToDownload;
        public Action aboutToUpload;
        public Action<long, Metadata, SyncResultEnum> success;
        public Action<long, float> progress;
        public Action<long, string> failure;
        public FileInfo localFile;
        /// <summary>
        /// Returns the later of creation and last-write time, so a file created at 10:00 and
        /// written at 09:00 gives 10:00; with no file it returns 1 January 1900.
        /// </summary>
        public DateTime LatestTime
        {
            get
            {
                if (localFile == null)
                {
                    return Convert.ToDateTime("01/01/1900");
                }
                else
                {
                    if(localFile.CreationTime> localFile.LastWriteTime)
                        return localFile.CreationTime;
                    return localFile.LastWriteTime;
                }
            }
            // Stamps creation and last-write time with the same value; without a file it does
            // nothing.
            set
            {
                if (localFile != null)
                {
                    localFile.CreationTime = value;
                    localFile.LastWriteTime = value;
                }
            }
        }
    }
    public enum SyncResultEnum { None, BackedUp, Restored };
}
