/*
 * Holds a newer marker description as public fields that Newtonsoft.Json writes in JsonProperty
 * Order, with nested image, rotation, slice and pending local photo data, and compares markers by
 * value. Equals first settles a null argument and the same instance, then checks each compared
 * field, passing nested objects to their own Equals and both lists to SequenceEqualV2.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

[Serializable]
public class MarkerV3 : IEquatable<MarkerV3>, RenraVo.SimpleUi.Footprints.Adapter.MarkerLike
{
	public const string TYPE_SLICED_SPHERE_V3 = "TYPE_SLICED_SPHERE_V3";
	public const string TYPE_SLICED_CUBE = "TYPE_SLICED_CUBE";

	[JsonProperty(Order = 1)]
	public string name;

	[JsonProperty(Order = 2)]
	public string type;

	[JsonProperty(Order = 3)]
	public string thumbnail;

	[JsonProperty(Order = 4)]
	public string originImageUrl;
	
	[JsonProperty(Order = 5)]
	public OriginalImage originalImage;

	[JsonProperty(Order = 6)]
	[Obsolete ("This field should not be used anymore and will always be true")]
	public bool onServer;

	[JsonProperty(Order = 7)]
	public MarkerRotation rotation;
	
	/// <summary>
	/// Both delta values are compared in Equals with float.Equals, which is exact, so values
	/// computed along different paths can differ in the last bit and make markers unequal; NaN
	/// matches NaN.
	/// </summary>
	[JsonProperty(Order = 8)]
	public float cmpsDeltaImage;

	[JsonProperty(Order = 9)]
	public float cmpsDeltaSheet;

	[JsonProperty(Order = 10)]
	public bool isDeltaImage;

	[JsonProperty(Order = 11)]
	public List<SlicePack> slices;

	/// <summary>
	/// Compared in Equals like slices, and only when this side is non-null; a null here equals only
	/// another null.
	/// </summary>
	[JsonProperty(Order = 12)]
	public List<LocalMarkerV3Photo> local360PhotosToUpload;

	[JsonProperty(Order = 13)]
	public ExifData exifdata;

	/// <summary>
	/// onServer and exifdata play no part in equality.
	/// </summary>
	public bool Equals(MarkerV3 other)
	{
		if (other == null)
		{
			return false;
		}

		// The same instance returns before any field is read.
		if (ReferenceEquals(this, other))
		{
			return true;
		}

		// Every nested reference counts as equal when both are null; floats compare exactly, while
		// rotation uses its own margin.
		return this.name == other.name 
			&& this.type == other.type 
			&& this.thumbnail == other.thumbnail 
			&& this.originImageUrl == other.originImageUrl 
			&& (this.originalImage != null && this.originalImage.Equals (other.originalImage) || (this.originalImage == null && other.originalImage == null))
		    && (this.rotation != null && this.rotation.Equals (other.rotation) || (this.rotation == null && other.rotation == null))
		    && this.cmpsDeltaImage.Equals (other.cmpsDeltaImage)
		    && this.cmpsDeltaSheet.Equals (other.cmpsDeltaSheet)
		    && this.isDeltaImage == other.isDeltaImage
		    && (this.slices != null && this.slices.SequenceEqualV2 (other.slices) || (this.slices == null && other.slices == null))
			&& (this.local360PhotosToUpload != null && this.local360PhotosToUpload.SequenceEqualV2 (other.local360PhotosToUpload) || (this.local360PhotosToUpload == null && other.local360PhotosToUpload == null));
	}
}
