/*
 * Holds an x, y, z rotation plus an order string, serialized in that order.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class MarkerRotation: IEquatable<MarkerRotation>
{
	[JsonProperty(Order = 1)]
	public float x;

	[JsonProperty(Order = 2)]
	public float y;

	[JsonProperty(Order = 3)]
	public float z;

	[JsonProperty(Order = 4)]
	public string order;

	public bool Equals(MarkerRotation other)
	{
		// Order strings must match exactly, while each angle only needs to fall within
		// Float4.isWithinMargin, so small float drift still counts as equal.
		return other != null && order == other.order &&
		       Float4.isWithinMargin(x, other.x) &&
		       Float4.isWithinMargin(y, other.y) &&
		       Float4.isWithinMargin(z, other.z);
	}
}
