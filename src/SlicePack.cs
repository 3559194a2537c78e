using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using RenraVo.SimpleUi.Util;

/// <summary>
/// A slice pack is a set of slices with a specific resolution
/// any proper markers should contain at least one slice pack for each dim you want to support
/// </summary>
[Serializable]
public class SlicePack: IEquatable<SlicePack>
{
	[JsonProperty(Order = 1)]
	public int dimX;
	
	[JsonProperty(Order = 2)]
	public int dimY;

	[JsonProperty(Order = 3)]
	public List<string> sources;

	/// <summary>
	/// Locally cached/generated full filepaths to the slices of this pack, this pack SHOULD contain ALL sources
	/// it can happen that this list contains MORE items than sources!! to validate that this set contains all required
	/// files then first make sure that this list contains no duplicates and then finally validate if this list contains 
	/// all required files from the sources list below
	/// </summary>
	[JsonProperty(Order = 4)]
	public List<FileX> localSources;

	[NonSerialized]
	[Obsolete("not needed anymore", true)]
	public HashSet<FileX> uploadedLocalSources;
	
	public override string ToString()
	{
		// Throws when sources is null.
		return "SlicePack(" + dimX + "x" + dimY + "):sources.Count=" + sources.Count;
	}

	/// <summary>
	/// localSources is not compared, so packs with different local caches but the same sources are
	/// equal.
	/// </summary>
	public bool Equals(SlicePack other)
	{
		return other != null && other.dimX == dimX && other.dimY == dimY &&
		       this.sources.SequenceEqualV2(other.sources);
	}
}
