/*
 * Declares the protobuf enum for the point on the robot that a motion pivots about: front, hind or
 * center.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.Spot {

  #region Enums
  /// <summary>
  /// Specifies the point of the robot to pivot about.
  /// </summary>
  public enum Pivot {
    /// <summary>
    /// Zero stays Unknown, so an unset pivot field is not read as Front.
    /// </summary>
    [pbr::OriginalName("PIVOT_UNKNOWN")] Unknown = 0,
    [pbr::OriginalName("PIVOT_FRONT")] Front = 1,
    [pbr::OriginalName("PIVOT_HIND")] Hind = 2,
    [pbr::OriginalName("PIVOT_CENTER")] Center = 3,
  }

  #endregion

}

#endregion Designer generated code
