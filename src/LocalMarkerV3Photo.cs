/*
 * Wraps a local photo file, exposing its file name and a rotation read from the file's XMP data;
 * two instances are equal when they wrap equal files.
 */
using System;
using Newtonsoft.Json;
using RenraVo.SimpleUi.Util;
using UnityEngine;

/// <summary>
/// Further documentation on XMP field semantics can be found here https://developers.google.com/streetview/open-spherical-camera/xmp-metadata 
/// </summary>
[Serializable]
public class LocalMarkerV3Photo : IEquatable<LocalMarkerV3Photo>
{
	public FileX localPhotoFile;

	/// <summary>
	/// Obsolete with error set to true, so this constructor fails to compile in callers, while a
	/// serializer can still reach it through reflection.
	/// </summary>
	[Obsolete("for serialization", true)]
	public LocalMarkerV3Photo() { }

	public LocalMarkerV3Photo(FileX photoFile)
	{
		this.localPhotoFile = photoFile;
	}

	public Vector3 getRawXmpRotation()
	{
		return this.localPhotoFile.getHeadPitchRollFromXMP (true);
	}

	public string getFileName()
	{
		return localPhotoFile.getFileName ();
	}

	public bool Equals(LocalMarkerV3Photo other)
	{
		if (other == null) {
			return false;
		}

		if (ReferenceEquals(this, other)) {
			return true;
		}

		// object.Equals treats two null files as equal and otherwise uses FileX's own Equals.
		return object.Equals (this.localPhotoFile, other.localPhotoFile);
	}
}
