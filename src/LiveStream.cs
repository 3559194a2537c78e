/*
 * Carries one serialized flag telling whether a live stream is configured.
 */
using System;

[Serializable]
public class LiveStream
{
	public bool isConfigured;
}
