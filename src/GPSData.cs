/*
 * Stores the creating device's GPS position, accuracy, altitude and altitude accuracy as floats,
 * serialized in a fixed JSON order.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class GPSData : IEquatable<GPSData>
{
	[JsonProperty(Order=1)]
	public float GPSLatitude;
	
	[JsonProperty(Order=2)]
	public float GPSLongitude;
	
	[JsonProperty(Order=3)]
	public float GPSAccuracy;
	
	[JsonProperty(Order=4)]
	public float GPSAltitude;
	
	[JsonProperty(Order=5)]
	public float GPSAltitudeAccuracy;
	
	public bool Equals(GPSData other)
	{
		// Compares all five floats exactly with no tolerance, so rounding differences make objects
		// unequal, and a NaN field makes an object unequal even to itself.
		return other != null &&
				GPSLatitude == other.GPSLatitude &&
				GPSLongitude == other.GPSLongitude &&
				GPSAccuracy == other.GPSAccuracy &&
				GPSAltitude == other.GPSAltitude &&
		       GPSAltitudeAccuracy == other.GPSAltitudeAccuracy;
	}
}
