/*
 * Holds a marker description as public fields that Newtonsoft.Json writes in JsonProperty Order,
 * and compares markers by value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

[Serializable]
public class MarkerV2 : IEquatable<MarkerV2>, RenraVo.SimpleUi.Footprints.Adapter.MarkerLike
{
	public const string TYPE_SLICED_SPHERE = "TYPE_SLICED_SPHERE";

	[JsonProperty(Order = 1)]
	public string name;

	[JsonProperty(Order = 2)]
	public string type;

	[JsonProperty(Order = 3)]
	public int dimX;

	[JsonProperty(Order = 4)]
	public int dimY;
	
	[JsonProperty(Order = 5)]
	public string thumbnail;
	
	[JsonProperty(Order = 6)]
	public bool onServer;
	
	[JsonProperty(Order = 7)]
	public List<string> slices;

	/// <summary>
	/// Throws when either slices list is null.
	/// </summary>
	public bool Equals(MarkerV2 other)
	{
		// Count plus set difference ignores order and repeats: [a, a, b] and [b, b, a] both count
		// three and leave nothing after Except, so they are equal.
		return other != null &&
		       name == other.name &&
		       type == other.type &&
		       dimX == other.dimX &&
		       dimY == other.dimY &&
		       thumbnail == other.thumbnail &&
		       onServer == other.onServer &&
		       slices.Count == other.slices.Count &&
		       slices.Except(other.slices).ToList().Count == 0;
	}
}
