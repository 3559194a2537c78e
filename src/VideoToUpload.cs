/*
 * Describes a video to upload: its local files, uploaded entries paired with a server index, two
 * selected positions, a panoramic flag and metadata; VideoToUploadMetaData records a clip's
 * timestamp, length, hash, size, name, extension and pixel dimensions.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using RenraVo.SimpleUi.Util;
using UnityEngine;

[Serializable]
public class VideoToUpload
{
	public const string VIDEO_LIST_JSON_FILE = "videoList.json";
		
	public long id;
	public long sheetId;
	public string name;

	public List<FileX> listOfLocalVideoFiles;

	/// <summary>
	/// right value of the pair is the the serverIndex
	/// </summary>
	public List<Pair<VideoToUploadMetaData, string>> listOfUploadedVideoFiles;
	public Vector2 firstSelectedPosition;
	public Vector2 secondSelectedPosition;
	public VideoToUploadMetaData metaData;
	public bool IsPanoramic;
}

public class VideoToUploadMetaData
{
	public long recordingTimeStamp;
	public long videoLengthInSec;
	public string md5Hash;
	public long sizeInBytes;
	public string fileName;
	public string extension;
	
	public int videoWidth;
	public int videoHeight;
}
