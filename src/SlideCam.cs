/*
 * Describes a slide camera by field of view and three Float4 values for position, rotation and
 * center, serialized in that order.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class SlideCam : IEquatable<SlideCam>
{
	[JsonProperty(Order=1)]
	public float fov;

	[JsonProperty(Order=2)]
	public Float4 position;

	[JsonProperty(Order=3)]
	public Float4 rotation;

	[JsonProperty(Order=4)]
	public Float4 center;

	public override string ToString()
	{
		return $"FOV: {fov}, Position:{position}, Rotation:{rotation}, Center:{center}";
	}

	public bool Equals(SlideCam other)
	{
		// float.Equals, unlike ==, treats two NaN fov values as equal.
		if (other != null && fov.Equals(other.fov))
		{
			// When this side is null, the ?? fallback passes only if the other side is null too,
			// so two nulls count as equal.
			if (position?.Equals(other.position) ?? other.position == null)
			{
				if (rotation?.Equals(other.rotation) ?? other.rotation == null)
				{
					return center?.Equals(other.center) ?? other.center == null;
				}
			}
		}

		return false;
	}

}
