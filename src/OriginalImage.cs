/*
 * Records an image's width and height alongside maxDimX and maxDimY; equality requires a non-null
 * other with all four integers identical.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class OriginalImage : IEquatable<OriginalImage>
{
	[JsonProperty(Order = 1)]
	public int width;

	[JsonProperty(Order = 2)]
	public int height;

	[JsonProperty(Order = 3)]
	public int maxDimX;

	[JsonProperty(Order = 4)]
	public int maxDimY;

	public bool Equals(OriginalImage other)
	{
		return other != null && width == other.width &&
		       height == other.height &&
		       maxDimX == other.maxDimX &&
		       maxDimY == other.maxDimY;
	}
}
