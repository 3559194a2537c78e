using System;
using Newtonsoft.Json;

/// <summary>
/// EXIF values read from the marker photo; the nullable fields stay null when the photo lacks them.
/// </summary>
[Serializable]
public class ExifData
{
	/// <summary>
	/// JPEG: Longitude offset in decimal degrees
	/// </summary>
	[JsonProperty(Order = 1)]
	public double GPSLongitude;
	/// <summary>
	/// JPEG: Latitude offset in decimal degrees
	/// </summary>
	[JsonProperty(Order = 2)]
	public double GPSLatitude;
	/// <summary>
	/// (DateTimeOriginal xor DateTime xor DateTimeDigitized)
	/// JPEG: Date and Time of original data in format
	/// YYYY:MM:DD HH:MM:SS
	/// </summary>
	[JsonProperty(Order = 3)]
	public string DateTime; //DateTimeOriginal xor DateTime xor DateTimeDigitized
	/// <summary>
	/// JPEG: Camera Model
	/// </summary>
	[JsonProperty(Order = 4)]
	public string Model;
	/// <summary>
	/// JPEG: Width of Image in pixeln
	/// </summary>
	[JsonProperty(Order = 5)]
	public int PixelXDimension;
	/// <summary>
	/// JPEG: Height of Image in pixeln
	/// </summary>
	[JsonProperty(Order = 6)]
	public int PixelYDimension;
	[JsonProperty(Order = 7)]
	public string Software;
	/// <summary>
	/// Nullable so that a missing tag is not mistaken for zero.
	/// </summary>
	[JsonProperty(Order = 8)]
	public int? ISOSpeedRatings;
	[JsonProperty(Order = 9)]
	public double? posepitchdegrees;
	[JsonProperty(Order = 10)]
	public double? poserolldegrees;
	[JsonProperty(Order = 11)]
	public double? poseheadingdegrees;
}
