/*
 * Holds a uuid and type pair that serializes to JSON in uuid-then-type order; equality and hashing
 * both use just these two fields, so equal elements hash alike.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class ChildrenElement: IEquatable<ChildrenElement>
{
	[JsonProperty(Order = 1)]
	public string uuid;
	[JsonProperty(Order = 2)]
	public string type;

	public ChildrenElement(String uui, String type)
	{
		uuid = uui;
		this.type = type;
	}

	public bool Equals(ChildrenElement other)
	{
		return other != null && other.uuid == uuid && other.type == type;
	}

	public override int GetHashCode()
	{
		// The tuple hash accepts null uuid or type, which matches Equals, where two nulls compare
		// equal.
		return (uuid, type).GetHashCode();
	}

	public override bool Equals(object obj)
	{
		return this.Equals(obj as ChildrenElement);
	}
}
