/*
 * Declares the protobuf enum of easing curves used by Spot API messages, with each member's
 * OriginalName attribute giving the proto name used by reflection and JSON formatting.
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
  /// Easing defines how motions progress over time.
  /// </summary>
  public enum Easing {
    /// <summary>
    /// An unset proto3 enum field reads as zero, so a message with no easing set shows Unknown
    /// rather than Linear.
    /// </summary>
    [pbr::OriginalName("EASING_UNKNOWN")] Unknown = 0,
    [pbr::OriginalName("EASING_LINEAR")] Linear = 1,
    [pbr::OriginalName("EASING_QUADRATIC_INPUT")] QuadraticInput = 2,
    [pbr::OriginalName("EASING_QUADRATIC_OUTPUT")] QuadraticOutput = 3,
    [pbr::OriginalName("EASING_QUADRATIC_IN_OUT")] QuadraticInOut = 4,
    [pbr::OriginalName("EASING_CUBIC_INPUT")] CubicInput = 5,
    [pbr::OriginalName("EASING_CUBIC_OUTPUT")] CubicOutput = 6,
    [pbr::OriginalName("EASING_CUBIC_IN_OUT")] CubicInOut = 7,
    /// <summary>
    /// Quadratic, cubic and exponential each take three consecutive numbers, ordered input, output,
    /// in-out.
    /// </summary>
    [pbr::OriginalName("EASING_EXPONENTIAL_INPUT")] ExponentialInput = 8,
    [pbr::OriginalName("EASING_EXPONENTIAL_OUTPUT")] ExponentialOutput = 9,
    [pbr::OriginalName("EASING_EXPONENTIAL_IN_OUT")] ExponentialInOut = 10,
  }

  #endregion

}

#endregion Designer generated code
