/*
 * Declares the protobuf enum naming the robot's four legs, plus values for an unset leg and for no
 * leg.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.Spot {

  #region Enums
  public enum Leg {
    [pbr::OriginalName("LEG_UNKNOWN")] Unknown = 0,
    [pbr::OriginalName("LEG_FRONT_LEFT")] FrontLeft = 1,
    [pbr::OriginalName("LEG_FRONT_RIGHT")] FrontRight = 2,
    [pbr::OriginalName("LEG_HIND_LEFT")] HindLeft = 3,
    [pbr::OriginalName("LEG_HIND_RIGHT")] HindRight = 4,
    /// <summary>
    /// NoLeg is negative, which keeps it apart from the zero default Unknown.
    /// </summary>
    [pbr::OriginalName("LEG_NO_LEG")] NoLeg = -1,
  }

  #endregion

}

#endregion Designer generated code
