/*
 * Wraps a list of child elements; two wrappers are equal when the other is non-null and its list
 * matches through SequenceEqualV2.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

[Serializable]
public class ChildrenElements : IEquatable<ChildrenElements>
{
	public List<ChildrenElement> elements;

	public bool Equals(ChildrenElements other)
	{
		return other != null && other.elements.SequenceEqualV2(elements);
	}
}
