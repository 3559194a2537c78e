#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.GraphNav {

  /// <summary>Holder for reflection information generated from elraria/api/graph_nav/map.proto</summary>
  public static partial class MapReflection {
    #region Descriptor
    /// <summary>File descriptor for elraria/api/graph_nav/map.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field that the static constructor fills. C# runs that constructor before any
      // static member of the class is first used, so this getter never sees the field unset. If
      // building the descriptor throws, the access surfaces the error as a
      // TypeInitializationException.
      get { return descriptor; }
    }
    /// <summary>
    /// Written once, in the static constructor, and read only through Descriptor; nothing else in
    /// the shown code assigns it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once, under its own locking, so concurrent first readers of Descriptor
    /// all get the same instance. Reading each dependency's Descriptor in the call below runs that
    /// class's own static constructor first. Dependencies are therefore built before this
    /// descriptor, left to right in the order they are listed, unless they were already
    /// initialized.
    /// </summary>
    static MapReflection() {
      // The pieces are joined with no separator into one Base64 text and decoded into the bytes of
      // a serialized file descriptor. The line breaks between pieces carry no meaning, but
      // changing any piece's characters or their order changes the bytes. A malformed text makes
      // FromBase64String throw a FormatException, which fails the whole static constructor.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch5ib3NkeW4vYXBpL2dyYXBoX25hdi9tYXAucHJvdG8SFGJvc2R5bi5hcGku",
            "Z3JhcGhfbmF2Ghlib3NkeW4vYXBpL2dlb21ldHJ5LnByb3RvGhZib3NkeW4v",
            "YXBpL2ltYWdlLnByb3RvGhtib3NkeW4vYXBpL2xvY2FsX2dyaWQucHJvdG8a",
            "HGJvc2R5bi9hcGkvcG9pbnRfY2xvdWQucHJvdG8aHGJvc2R5bi9hcGkvcm9i",
            "b3Rfc3RhdGUucHJvdG8aI2Jvc2R5bi9hcGkvc3BvdC9yb2JvdF9jb21tYW5k",
            "LnByb3RvGhdib3NkeW4vYXBpL3N0YWlycy5wcm90bxodYm9zZHluL2FwaS93",
            "b3JsZF9vYmplY3QucHJvdG8aIGdvb2dsZS9wcm90b2J1Zi9maWVsZF9tYXNr",
            "LnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvGh5nb29n",
            "bGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8i5AcKCFdheXBvaW50EgoKAmlk",
            "GAEgASgJEhMKC3NuYXBzaG90X2lkGAIgASgJEi4KEXdheXBvaW50X3Rmb3Jt",
            "X2tvGAMgASgLMhMuYm9zZHluLmFwaS5TRTNQb3NlEj8KC2Fubm90YXRpb25z",
            "GAQgASgLMiouYm9zZHluLmFwaS5ncmFwaF9uYXYuV2F5cG9pbnQuQW5ub3Rh",
            "dGlvbnMapgUKC0Fubm90YXRpb25zEgwKBG5hbWUYASABKAkSMQoNY3JlYXRp",
            "b25fdGltZRgEIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASLwoM",
            "aWNwX3ZhcmlhbmNlGAIgASgLMhkuYm9zZHluLmFwaS5TRTNDb3ZhcmlhbmNl",
            "ElQKEXNjYW5fbWF0Y2hfcmVnaW9uGAMgASgLMjkuYm9zZHluLmFwaS5ncmFw",
            "aF9uYXYuV2F5cG9pbnQuQW5ub3RhdGlvbnMuTG9jYWxpemVSZWdpb24SRgoP",
            "d2F5cG9pbnRfc291cmNlGAUgASgOMi0uYm9zZHluLmFwaS5ncmFwaF9uYXYu",
            "V2F5cG9pbnQuV2F5cG9pbnRTb3VyY2UahgMKDkxvY2FsaXplUmVnaW9uEjQK",
            "BXN0YXRlGAEgASgOMiUuYm9zZHluLmFwaS5ncmFwaF9uYXYuQW5ub3RhdGlv",
            "blN0YXRlElsKDmRlZmF1bHRfcmVnaW9uGAIgASgLMkEuYm9zZHluLmFwaS5n",
            "cmFwaF9uYXYuV2F5cG9pbnQuQW5ub3RhdGlvbnMuTG9jYWxpemVSZWdpb24u",
            "RGVmYXVsdEgAElAKBWVtcHR5GAMgASgLMj8uYm9zZHluLmFwaS5ncmFwaF9u",
            "YXYuV2F5cG9pbnQuQW5ub3RhdGlvbnMuTG9jYWxpemVSZWdpb24uRW1wdHlI",
            "ABJUCgZjaXJjbGUYBCABKAsyQi5ib3NkeW4uYXBpLmdyYXBoX25hdi5XYXlw",
            "b2ludC5Bbm5vdGF0aW9ucy5Mb2NhbGl6ZVJlZ2lvbi5DaXJjbGUyREgAGgkK",
            "B0RlZmF1bHQaBwoFRW1wdHkaGwoIQ2lyY2xlMkQSDwoHZGlzdF8yZBgBIAEo",
            "AUIICgZyZWdpb24inAEKDldheXBvaW50U291cmNlEhsKF1dBWVBPSU5UX1NP",
            "VVJDRV9VTktOT1dOEAASHgoaV0FZUE9JTlRfU09VUkNFX1JPQk9UX1BBVEgQ",
            "ARIgChxXQVlQT0lOVF9TT1VSQ0VfVVNFUl9SRVFVRVNUEAISKwonV0FZUE9J",
            "TlRfU09VUkNFX0FMVEVSTkFURV9ST1VURV9GSU5ESU5HEAMi3AIKEFdheXBv",
            "aW50U25hcHNob3QSCgoCaWQYASABKAkSKQoGaW1hZ2VzGAIgAygLMhkuYm9z",
            "ZHluLmFwaS5JbWFnZVJlc3BvbnNlEisKC3BvaW50X2Nsb3VkGAMgASgLMhYu",
            "Ym9zZHluLmFwaS5Qb2ludENsb3VkEigKB29iamVjdHMYBCADKAsyFy5ib3Nk",
            "eW4uYXBpLldvcmxkT2JqZWN0EisKC3JvYm90X3N0YXRlGAUgASgLMhYuYm9z",
            "ZHluLmFwaS5Sb2JvdFN0YXRlEjAKEXJvYm90X2xvY2FsX2dyaWRzGAYgAygL",
            "MhUuYm9zZHluLmFwaS5Mb2NhbEdyaWQSIAoYaXNfcG9pbnRfY2xvdWRfcHJv",
            "Y2Vzc2VkGAggASgIEhIKCnZlcnNpb25faWQYCSABKAkSJQodaGFzX3JlbW90",
            "ZV9wb2ludF9jbG91ZF9zZW5zb3IYCiABKAgitAsKBEVkZ2USKQoCaWQYASAB",
            "KAsyHS5ib3NkeW4uYXBpLmdyYXBoX25hdi5FZGdlLklkEhMKC3NuYXBzaG90",
            "X2lkGAIgASgJEioKDWZyb21fdGZvcm1fdG8YAyABKAsyEy5ib3NkeW4uYXBp",
            "LlNFM1Bvc2USOwoLYW5ub3RhdGlvbnMYBCABKAsyJi5ib3NkeW4uYXBpLmdy",
            "YXBoX25hdi5FZGdlLkFubm90YXRpb25zGjAKAklkEhUKDWZyb21fd2F5cG9p",
            "bnQYASABKAkSEwoLdG9fd2F5cG9pbnQYAiABKAka/AcKC0Fubm90YXRpb25z",
            "EjMKCXZlbF9saW1pdBgBIAEoCzIcLmJvc2R5bi5hcGkuU0UyVmVsb2NpdHlM",
            "aW1pdEICGAESQAoGc3RhaXJzGAIgASgLMjAuYm9zZHluLmFwaS5ncmFwaF9u",
            "YXYuRWRnZS5Bbm5vdGF0aW9ucy5TdGFpckRhdGESWAoUZGlyZWN0aW9uX2Nv",
            "bnN0cmFpbnQYBCABKA4yOi5ib3NkeW4uYXBpLmdyYXBoX25hdi5FZGdlLkFu",
            "bm90YXRpb25zLkRpcmVjdGlvbkNvbnN0cmFpbnQSNQoRcmVxdWlyZV9hbGln",
            "bm1lbnQYBSABKAsyGi5nb29nbGUucHJvdG9idWYuQm9vbFZhbHVlEi8KC2Zs",
            "YXRfZ3JvdW5kGAYgASgLMhouZ29vZ2xlLnByb3RvYnVmLkJvb2xWYWx1ZRI4",
            "Cg5ncm91bmRfbXVfaGludBgHIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3Vi",
            "bGVWYWx1ZUICGAESNAoMZ3JhdGVkX2Zsb29yGAggASgLMhouZ29vZ2xlLnBy",
            "b3RvYnVmLkJvb2xWYWx1ZUICGAESPAoYb3ZlcnJpZGVfbW9iaWxpdHlfcGFy",
            "YW1zGAkgASgLMhouZ29vZ2xlLnByb3RvYnVmLkZpZWxkTWFzaxI4Cg9tb2Jp",
            "bGl0eV9wYXJhbXMYCiABKAsyHy5ib3NkeW4uYXBpLnNwb3QuTW9iaWxpdHlQ",
            "YXJhbXMSKgoEY29zdBgLIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVW",
            "YWx1ZRI6CgtlZGdlX3NvdXJjZRgMIAEoDjIlLmJvc2R5bi5hcGkuZ3JhcGhf",
            "bmF2LkVkZ2UuRWRnZVNvdXJjZRInCh9kaXNhYmxlX2FsdGVybmF0ZV9yb3V0",
            "ZV9maW5kaW5nGA0gASgIGnwKCVN0YWlyRGF0YRI0CgVzdGF0ZRgBIAEoDjIl",
            "LmJvc2R5bi5hcGkuZ3JhcGhfbmF2LkFubm90YXRpb25TdGF0ZRI5ChJzdHJh",
            "aWdodF9zdGFpcmNhc2UYAiABKAsyHS5ib3NkeW4uYXBpLlN0cmFpZ2h0U3Rh",
            "aXJjYXNlIrwBChNEaXJlY3Rpb25Db25zdHJhaW50EiAKHERJUkVDVElPTl9D",
            "T05TVFJBSU5UX1VOS05PV04QABIgChxESVJFQ1RJT05fQ09OU1RSQUlOVF9O",
            "T19UVVJOEAESIAocRElSRUNUSU9OX0NPTlNUUkFJTlRfRk9SV0FSRBACEiAK",
            "HERJUkVDVElPTl9DT05TVFJBSU5UX1JFVkVSU0UQAxIdChlESVJFQ1RJT05f",
            "Q09OU1RSQUlOVF9OT05FEAQi0QEKCkVkZ2VTb3VyY2USFwoTRURHRV9TT1VS",
            "Q0VfVU5LTk9XThAAEhgKFEVER0VfU09VUkNFX09ET01FVFJZEAESIgoeRURH",
            "RV9TT1VSQ0VfU01BTExfTE9PUF9DTE9TVVJFEAISJQohRURHRV9TT1VSQ0Vf",
            "RklEVUNJQUxfTE9PUF9DTE9TVVJFEAMSJwojRURHRV9TT1VSQ0VfQUxURVJO",
            "QVRFX1JPVVRFX0ZJTkRJTkcQBBIcChhFREdFX1NPVVJDRV9VU0VSX1JFUVVF",
            "U1QQBSLLAgoMRWRnZVNuYXBzaG90EgoKAmlkGAEgASgJEjoKB3N0YW5jZXMY",
            "AiADKAsyKS5ib3NkeW4uYXBpLmdyYXBoX25hdi5FZGdlU25hcHNob3QuU3Rh",
            "bmNlGvIBCgZTdGFuY2USLQoJdGltZXN0YW1wGAEgASgLMhouZ29vZ2xlLnBy",
            "b3RvYnVmLlRpbWVzdGFtcBIqCgtmb290X3N0YXRlcxgCIAMoCzIVLmJvc2R5",
            "bi5hcGkuRm9vdFN0YXRlEioKDWtvX3Rmb3JtX2JvZHkYAyABKAsyEy5ib3Nk",
            "eW4uYXBpLlNFM1Bvc2USLgoRdmlzaW9uX3Rmb3JtX2JvZHkYBSABKAsyEy5i",
            "b3NkeW4uYXBpLlNFM1Bvc2USMQoNcGxhbmFyX2dyb3VuZBgEIAEoCzIaLmdv",
            "b2dsZS5wcm90b2J1Zi5Cb29sVmFsdWUiRgoGQW5jaG9yEgoKAmlkGAEgASgJ",
            "EjAKE3NlZWRfdGZvcm1fd2F5cG9pbnQYAiABKAsyEy5ib3NkeW4uYXBpLlNF",
            "M1Bvc2UiUQoTQW5jaG9yZWRXb3JsZE9iamVjdBIKCgJpZBgBIAEoCRIuChFz",
            "ZWVkX3Rmb3JtX29iamVjdBgCIAEoCzITLmJvc2R5bi5hcGkuU0UzUG9zZSJ2",
            "CglBbmNob3JpbmcSLQoHYW5jaG9ycxgBIAMoCzIcLmJvc2R5bi5hcGkuZ3Jh",
            "cGhfbmF2LkFuY2hvchI6CgdvYmplY3RzGAIgAygLMikuYm9zZHluLmFwaS5n",
            "cmFwaF9uYXYuQW5jaG9yZWRXb3JsZE9iamVjdCKZAQoFR3JhcGgSMQoJd2F5",
            "cG9pbnRzGAEgAygLMh4uYm9zZHluLmFwaS5ncmFwaF9uYXYuV2F5cG9pbnQS",
            "KQoFZWRnZXMYAiADKAsyGi5ib3NkeW4uYXBpLmdyYXBoX25hdi5FZGdlEjIK",
            "CWFuY2hvcmluZxgDIAEoCzIfLmJvc2R5bi5hcGkuZ3JhcGhfbmF2LkFuY2hv",
            "cmluZypkCg9Bbm5vdGF0aW9uU3RhdGUSHAoYQU5OT1RBVElPTl9TVEFURV9V",
            "TktOT1dOEAASGAoUQU5OT1RBVElPTl9TVEFURV9TRVQQARIZChVBTk5PVEFU",
            "SU9OX1NUQVRFX05PTkUQAkIKQghNYXBQcm90b2IGcHJvdG8z"));
      // FromGeneratedCode parses the bytes, resolves their imports against the eleven dependency
      // descriptors and binds each message to its CLR type. The type info is a tree matched to the
      // descriptor by position: top-level enums come first (here AnnotationState), then messages
      // in file order. Each message entry holds its parser, property names in field order, oneof
      // names, nested enums and nested messages. For example, Waypoint lists Id, SnapshotId,
      // WaypointTformKo and Annotations, and Annotations nests LocalizeRegion, whose oneof Region
      // groups DefaultRegion, Empty and Circle. A null slot means none of that kind, as with the
      // field-less Default and Empty.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.GeometryReflection.Descriptor, global::Elraria.Api.ImageReflection.Descriptor, global::Elraria.Api.LocalGridReflection.Descriptor, global::Elraria.Api.PointCloudReflection.Descriptor, global::Elraria.Api.RobotStateReflection.Descriptor, global::Elraria.Api.Spot.RobotCommandReflection.Descriptor, global::Elraria.Api.StairsReflection.Descriptor, global::Elraria.Api.WorldObjectReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.FieldMaskReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Elraria.Api.GraphNav.AnnotationState), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.Waypoint), global::Elraria.Api.GraphNav.Waypoint.Parser, new[]{ "Id", "SnapshotId", "WaypointTformKo", "Annotations" }, null, new[]{ typeof(global::Elraria.Api.GraphNav.Waypoint.Types.WaypointSource) }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.Waypoint.Types.Annotations), global::Elraria.Api.GraphNav.Waypoint.Types.Annotations.Parser, new[]{ "Name", "CreationTime", "IcpVariance", "ScanMatchRegion", "WaypointSource" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.Waypoint.Types.Annotations.Types.LocalizeRegion), global::Elraria.Api.GraphNav.Waypoint.Types.Annotations.Types.LocalizeRegion.Parser, new[]{ "State", "DefaultRegion", "Empty", "Circle" }, new[]{ "Region" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.Waypoint.Types.Annotations.Types.LocalizeRegion.Types.Default), global::Elraria.Api.GraphNav.Waypoint.Types.Annotations.Types.LocalizeRegion.Types.Default.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.Waypoint.Types.Annotations.Types.LocalizeRegion.Types.Empty), global::Elraria.Api.GraphNav.Waypoint.Types.Annotations.Types.LocalizeRegion.Types.Empty.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.Waypoint.Types.Annotations.Types.LocalizeRegion.Types.Circle2D), global::Elraria.Api.GraphNav.Waypoint.Types.Annotations.Types.LocalizeRegion.Types.Circle2D.Parser, new[]{ "Dist2D" }, null, null, null, null)})})}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.WaypointSnapshot), global::Elraria.Api.GraphNav.WaypointSnapshot.Parser, new[]{ "Id", "Images", "PointCloud", "Objects", "RobotState", "RobotLocalGrids", "IsPointCloudProcessed", "VersionId", "HasRemotePointCloudSensor" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.Edge), global::Elraria.Api.GraphNav.Edge.Parser, new[]{ "Id", "SnapshotId", "FromTformTo", "Annotations" }, null, new[]{ typeof(global::Elraria.Api.GraphNav.Edge.Types.EdgeSource) }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.Edge.Types.Id), global::Elraria.Api.GraphNav.Edge.Types.Id.Parser, new[]{ "FromWaypoint", "ToWaypoint" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.Edge.Types.Annotations), global::Elraria.Api.GraphNav.Edge.Types.Annotations.Parser, new[]{ "VelLimit", "Stairs", "DirectionConstraint", "RequireAlignment", "FlatGround", "GroundMuHint", "GratedFloor", "OverrideMobilityParams", "MobilityParams", "Cost", "EdgeSource", "DisableAlternateRouteFinding" }, null, new[]{ typeof(global::Elraria.Api.GraphNav.Edge.Types.Annotations.Types.DirectionConstraint) }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.Edge.Types.Annotations.Types.StairData), global::Elraria.Api.GraphNav.Edge.Types.Annotations.Types.StairData.Parser, new[]{ "State", "StraightStaircase" }, null, null, null, null)})}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.EdgeSnapshot), global::Elraria.Api.GraphNav.EdgeSnapshot.Parser, new[]{ "Id", "Stances" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.EdgeSnapshot.Types.Stance), global::Elraria.Api.GraphNav.EdgeSnapshot.Types.Stance.Parser, new[]{ "Timestamp", "FootStates", "KoTformBody", "VisionTformBody", "PlanarGround" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.Anchor), global::Elraria.Api.GraphNav.Anchor.Parser, new[]{ "Id", "SeedTformWaypoint" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.AnchoredWorldObject), global::Elraria.Api.GraphNav.AnchoredWorldObject.Parser, new[]{ "Id", "SeedTformObject" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.Anchoring), global::Elraria.Api.GraphNav.Anchoring.Parser, new[]{ "Anchors", "Objects" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.GraphNav.Graph), global::Elraria.Api.GraphNav.Graph.Parser, new[]{ "Waypoints", "Edges", "Anchoring" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
