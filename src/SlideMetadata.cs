/*
 * Records the application and device that created a slide, plus optional waypointName, robotMapID
 * and navisworksGuid strings.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class SlideMetadata : IEquatable<SlideMetadata>
{
	[JsonProperty(Order = 1)]
	public string createdWith;

	[JsonProperty(Order = 2)]
	public string deviceInformation;
	
	[JsonProperty(Order = 3)]
	public string waypointName;
	
	[JsonProperty(Order = 4)]
	public string robotMapID;
	
	[JsonProperty(Order = 5)]
	public string navisworksGuid;

	public bool Equals(SlideMetadata other)
	{
		// All five strings are compared with ordinal ==, so case differences matter and null
		// equals only null.
		return other != null &&
		       createdWith == other.createdWith &&
		       deviceInformation == other.deviceInformation &&
		       navisworksGuid == other.navisworksGuid &&
		       other.waypointName == waypointName &&
		       other.robotMapID == robotMapID;
	}
}
