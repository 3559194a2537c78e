/*
 * Condenses a slide into its id, timestamp, name, used labels and the sIds of its slide nodes,
 * serialized in that order.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class SlideSummary
{
	[JsonProperty(Order = 1)]
	public long sId;

	[JsonProperty(Order = 2)]
	public long timeStamp;
	
	[JsonProperty(Order = 3)]
	public string slideName;
	
	[JsonProperty(Order = 4)]
	public string[] usedLabels;
	
	[JsonProperty(Order = 5)]
	public long[] slideNodeSIds;
}
