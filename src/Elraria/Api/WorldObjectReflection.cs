/*
 * Builds a single protobuf FileDescriptor for the world-object messages and enums and exposes it
 * through Descriptor. The static constructor decodes an embedded serialized descriptor and passes
 * it to FileDescriptor.FromGeneratedCode. Along with it go seven dependency descriptors and a tree
 * of GeneratedClrTypeInfo entries that tie each described message, oneof and enum to a C# type and
 * parser. Message classes look up their own descriptors by position in such a file descriptor, as
 * ScalarTrajectoryPoint does with index 9. That means the order of the type list and the order
 * inside the serialized data have to agree. Reading Descriptor is the only public way in, and the
 * first read starts the whole construction.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>Holder for reflection information generated from elraria/api/world_object.proto</summary>
  public static class WorldObjectReflection {
    #region Descriptor
    /// <summary>File descriptor for elraria/api/world_object.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The runtime runs the static constructor before this getter is first used, so callers only
      // ever see the finished descriptor. If construction throws, this and every later access
      // raise TypeInitializationException instead. Every read returns the same instance, because
      // the backing field is assigned only once.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only inside the static constructor and never changed afterwards, so all readers
    /// share one FileDescriptor together with its message and enum descriptors.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first use of the type, and in a fixed order: it decodes the bytes,
    /// then reads each dependency's Descriptor, then builds this file's descriptor. Reading a
    /// dependency's Descriptor runs that class's own static constructor first, so the referenced
    /// descriptors for docking, geometry, headers, images, sparse features, Timestamp and Any are
    /// complete when this one is built.
    /// </summary>
    static WorldObjectReflection() {
      // The Base64 text is split across literals and joined by string.Concat, and it decodes to a
      // serialized FileDescriptorProto. A malformed character makes FromBase64String throw
      // FormatException, which callers see as a type-initialization failure. These bytes and the
      // type list below have to be changed together, because the described messages are matched to
      // the list entries by position.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch1ib3NkeW4vYXBpL3dvcmxkX29iamVjdC5wcm90bxIKYm9zZHluLmFwaRog",
            "Ym9zZHluL2FwaS9kb2NraW5nL2RvY2tpbmcucHJvdG8aGWJvc2R5bi9hcGkv",
            "Z2VvbWV0cnkucHJvdG8aF2Jvc2R5bi9hcGkvaGVhZGVyLnByb3RvGhZib3Nk",
            "eW4vYXBpL2ltYWdlLnByb3RvGiBib3NkeW4vYXBpL3NwYXJzZV9mZWF0dXJl",
            "cy5wcm90bxofZ29vZ2xlL3Byb3RvYnVmL3RpbWVzdGFtcC5wcm90bxoZZ29v",
            "Z2xlL3Byb3RvYnVmL2FueS5wcm90byKrBAoLV29ybGRPYmplY3QSCgoCaWQY",
            "ASABKAUSDAoEbmFtZRgCIAEoCRI0ChBhY3F1aXNpdGlvbl90aW1lGB4gASgL",
            "MhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBI6ChN0cmFuc2Zvcm1zX3Nu",
            "YXBzaG90GB8gASgLMh0uYm9zZHluLmFwaS5GcmFtZVRyZWVTbmFwc2hvdBI7",
            "ChNkcmF3YWJsZV9wcm9wZXJ0aWVzGAUgAygLMh4uYm9zZHluLmFwaS5EcmF3",
            "YWJsZVByb3BlcnRpZXMSOwoTYXByaWx0YWdfcHJvcGVydGllcxgGIAEoCzIe",
            "LmJvc2R5bi5hcGkuQXByaWxUYWdQcm9wZXJ0aWVzEjUKEGltYWdlX3Byb3Bl",
            "cnRpZXMYCSABKAsyGy5ib3NkeW4uYXBpLkltYWdlUHJvcGVydGllcxIzCg9k",
            "b2NrX3Byb3BlcnRpZXMYCiABKAsyGi5ib3NkeW4uYXBpLkRvY2tQcm9wZXJ0",
            "aWVzEjEKDnJheV9wcm9wZXJ0aWVzGAsgASgLMhkuYm9zZHluLmFwaS5SYXlQ",
            "cm9wZXJ0aWVzEkIKF2JvdW5kaW5nX2JveF9wcm9wZXJ0aWVzGAwgASgLMiEu",
            "Ym9zZHluLmFwaS5Cb3VuZGluZ0JveFByb3BlcnRpZXMSMwoVYWRkaXRpb25h",
            "bF9wcm9wZXJ0aWVzGGQgASgLMhQuZ29vZ2xlLnByb3RvYnVmLkFueSKrAQoW",
            "TGlzdFdvcmxkT2JqZWN0UmVxdWVzdBIpCgZoZWFkZXIYASABKAsyGS5ib3Nk",
            "eW4uYXBpLlJlcXVlc3RIZWFkZXISMAoLb2JqZWN0X3R5cGUYAiADKA4yGy5i",
            "b3NkeW4uYXBpLldvcmxkT2JqZWN0VHlwZRI0ChB0aW1lc3RhbXBfZmlsdGVy",
            "GAMgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcCJ1ChdMaXN0V29y",
            "bGRPYmplY3RSZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5ib3NkeW4uYXBp",
            "LlJlc3BvbnNlSGVhZGVyEi4KDXdvcmxkX29iamVjdHMYAiADKAsyFy5ib3Nk",
            "eW4uYXBpLldvcmxkT2JqZWN0IswCChhNdXRhdGVXb3JsZE9iamVjdFJlcXVl",
            "c3QSKQoGaGVhZGVyGAEgASgLMhkuYm9zZHluLmFwaS5SZXF1ZXN0SGVhZGVy",
            "Ej8KCG11dGF0aW9uGAIgASgLMi0uYm9zZHluLmFwaS5NdXRhdGVXb3JsZE9i",
            "amVjdFJlcXVlc3QuTXV0YXRpb24acAoITXV0YXRpb24SOwoGYWN0aW9uGAEg",
            "ASgOMisuYm9zZHluLmFwaS5NdXRhdGVXb3JsZE9iamVjdFJlcXVlc3QuQWN0",
            "aW9uEicKBm9iamVjdBgCIAEoCzIXLmJvc2R5bi5hcGkuV29ybGRPYmplY3Qi",
            "UgoGQWN0aW9uEhIKDkFDVElPTl9VTktOT1dOEAASDgoKQUNUSU9OX0FERBAB",
            "EhEKDUFDVElPTl9DSEFOR0UQAhIRCg1BQ1RJT05fREVMRVRFEAMihwIKGU11",
            "dGF0ZVdvcmxkT2JqZWN0UmVzcG9uc2USKgoGaGVhZGVyGAEgASgLMhouYm9z",
            "ZHluLmFwaS5SZXNwb25zZUhlYWRlchI8CgZzdGF0dXMYAiABKA4yLC5ib3Nk",
            "eW4uYXBpLk11dGF0ZVdvcmxkT2JqZWN0UmVzcG9uc2UuU3RhdHVzEhkKEW11",
            "dGF0ZWRfb2JqZWN0X2lkGAQgASgFImUKBlN0YXR1cxISCg5TVEFUVVNfVU5L",
            "Tk9XThAAEg0KCVNUQVRVU19PSxABEh4KGlNUQVRVU19JTlZBTElEX01VVEFU",
            "SU9OX0lEEAISGAoUU1RBVFVTX05PX1BFUk1JU1NJT04QAyKWAgoPSW1hZ2VQ",
            "cm9wZXJ0aWVzEhUKDWNhbWVyYV9zb3VyY2UYASABKAkSKgoLY29vcmRpbmF0",
            "ZXMYAiABKAsyEy5ib3NkeW4uYXBpLlBvbHlnb25IABIsCglrZXlwb2ludHMY",
            "BCABKAsyFy5ib3NkeW4uYXBpLktleXBvaW50U2V0SAASLQoMaW1hZ2Vfc291",
            "cmNlGAUgASgLMhcuYm9zZHluLmFwaS5JbWFnZVNvdXJjZRIvCg1pbWFnZV9j",
            "YXB0dXJlGAYgASgLMhguYm9zZHluLmFwaS5JbWFnZUNhcHR1cmUSJAocZnJh",
            "bWVfbmFtZV9pbWFnZV9jb29yZGluYXRlcxgDIAEoCUIMCgppbWFnZV9kYXRh",
            "ImYKDkRvY2tQcm9wZXJ0aWVzEg8KB2RvY2tfaWQYASABKA0SKgoEdHlwZRgC",
            "IAEoDjIcLmJvc2R5bi5hcGkuZG9ja2luZy5Eb2NrVHlwZRIXCg9mcmFtZV9u",
            "YW1lX2RvY2sYAyABKAkioAQKEkFwcmlsVGFnUHJvcGVydGllcxIOCgZ0YWdf",
            "aWQYASABKAUSJAoKZGltZW5zaW9ucxgCIAEoCzIQLmJvc2R5bi5hcGkuVmVj",
            "MhIbChNmcmFtZV9uYW1lX2ZpZHVjaWFsGAMgASgJEk8KFGZpZHVjaWFsX3Bv",
            "c2Vfc3RhdHVzGAggASgOMjEuYm9zZHluLmFwaS5BcHJpbFRhZ1Byb3BlcnRp",
            "ZXMuQXByaWxUYWdQb3NlU3RhdHVzEiQKHGZyYW1lX25hbWVfZmlkdWNpYWxf",
            "ZmlsdGVyZWQYBCABKAkSWAodZmlkdWNpYWxfZmlsdGVyZWRfcG9zZV9zdGF0",
            "dXMYCSABKA4yMS5ib3NkeW4uYXBpLkFwcmlsVGFnUHJvcGVydGllcy5BcHJp",
            "bFRhZ1Bvc2VTdGF0dXMSGQoRZnJhbWVfbmFtZV9jYW1lcmEYByABKAkSNwoU",
            "ZGV0ZWN0aW9uX2NvdmFyaWFuY2UYBSABKAsyGS5ib3NkeW4uYXBpLlNFM0Nv",
            "dmFyaWFuY2USLAokZGV0ZWN0aW9uX2NvdmFyaWFuY2VfcmVmZXJlbmNlX2Zy",
            "YW1lGAYgASgJImQKEkFwcmlsVGFnUG9zZVN0YXR1cxISCg5TVEFUVVNfVU5L",
            "Tk9XThAAEg0KCVNUQVRVU19PSxABEhQKEFNUQVRVU19BTUJJR1VPVVMQAhIV",
            "ChFTVEFUVVNfSElHSF9FUlJPUhADIjwKDVJheVByb3BlcnRpZXMSHAoDcmF5",
            "GAEgASgLMg8uYm9zZHluLmFwaS5SYXkSDQoFZnJhbWUYAiABKAkiUQoVQm91",
            "bmRpbmdCb3hQcm9wZXJ0aWVzEikKD3NpemVfZXdydF9mcmFtZRgBIAEoCzIQ",
            "LmJvc2R5bi5hcGkuVmVjMxINCgVmcmFtZRgCIAEoCSK7BAoSRHJhd2FibGVQ",
            "cm9wZXJ0aWVzEjMKBWNvbG9yGAEgASgLMiQuYm9zZHluLmFwaS5EcmF3YWJs",
            "ZVByb3BlcnRpZXMuQ29sb3ISDQoFbGFiZWwYAiABKAkSEQoJd2lyZWZyYW1l",
            "GAMgASgIEioKBWZyYW1lGAQgASgLMhkuYm9zZHluLmFwaS5EcmF3YWJsZUZy",
            "YW1lSAASLAoGc3BoZXJlGAUgASgLMhouYm9zZHluLmFwaS5EcmF3YWJsZVNw",
            "aGVyZUgAEiYKA2JveBgGIAEoCzIXLmJvc2R5bi5hcGkuRHJhd2FibGVCb3hI",
            "ABIqCgVhcnJvdxgHIAEoCzIZLmJvc2R5bi5hcGkuRHJhd2FibGVBcnJvd0gA",
            "Ei4KB2NhcHN1bGUYCCABKAsyGy5ib3NkeW4uYXBpLkRyYXdhYmxlQ2Fwc3Vs",
            "ZUgAEjAKCGN5bGluZGVyGAkgASgLMhwuYm9zZHluLmFwaS5EcmF3YWJsZUN5",
            "bGluZGVySAASMgoJbGluZXN0cmlwGAogASgLMh0uYm9zZHluLmFwaS5EcmF3",
            "YWJsZUxpbmVTdHJpcEgAEiwKBnBvaW50cxgLIAEoCzIaLmJvc2R5bi5hcGku",
            "RHJhd2FibGVQb2ludHNIABIbChNmcmFtZV9uYW1lX2RyYXdhYmxlGAwgASgJ",
            "GjMKBUNvbG9yEgkKAXIYASABKAUSCQoBZxgCIAEoBRIJCgFiGAMgASgFEgkK",
            "AWEYBCABKAFCCgoIZHJhd2FibGUiOwoNRHJhd2FibGVGcmFtZRIUCgxhcnJv",
            "d19sZW5ndGgYASABKAESFAoMYXJyb3dfcmFkaXVzGAIgASgBIiAKDkRyYXdh",
            "YmxlU3BoZXJlEg4KBnJhZGl1cxgBIAEoASItCgtEcmF3YWJsZUJveBIeCgRz",
            "aXplGAEgASgLMhAuYm9zZHluLmFwaS5WZWMzIkQKDURyYXdhYmxlQXJyb3cS",
            "IwoJZGlyZWN0aW9uGAEgASgLMhAuYm9zZHluLmFwaS5WZWMzEg4KBnJhZGl1",
            "cxgCIAEoASJGCg9EcmF3YWJsZUNhcHN1bGUSIwoJZGlyZWN0aW9uGAEgASgL",
            "MhAuYm9zZHluLmFwaS5WZWMzEg4KBnJhZGl1cxgCIAEoASJHChBEcmF3YWJs",
            "ZUN5bGluZGVyEiMKCWRpcmVjdGlvbhgBIAEoCzIQLmJvc2R5bi5hcGkuVmVj",
            "MxIOCgZyYWRpdXMYAiABKAEiNQoRRHJhd2FibGVMaW5lU3RyaXASIAoGcG9p",
            "bnRzGAEgASgLMhAuYm9zZHluLmFwaS5WZWMzIjIKDkRyYXdhYmxlUG9pbnRz",
            "EiAKBnBvaW50cxgBIAMoCzIQLmJvc2R5bi5hcGkuVmVjMyqcAQoPV29ybGRP",
            "YmplY3RUeXBlEhgKFFdPUkxEX09CSkVDVF9VTktOT1dOEAASGQoVV09STERf",
            "T0JKRUNUX0RSQVdBQkxFEAESGQoVV09STERfT0JKRUNUX0FQUklMVEFHEAIS",
            "IgoeV09STERfT0JKRUNUX0lNQUdFX0NPT1JESU5BVEVTEAUSFQoRV09STERf",
            "T0JKRUNUX0RPQ0sQBkISQhBXb3JsZE9iamVjdFByb3RvYgZwcm90bzM="));
      // The second argument lists the descriptors that names in the data are resolved against. The
      // GeneratedClrTypeInfo root holds one file-level enum, WorldObjectType, no extensions and 19
      // message entries. Each entry gives the CLR type, its parser, property names matched to
      // fields by position, oneof names (ImageData, Drawable), nested enums such as
      // MutateWorldObjectRequest.Action, extensions, and nested messages such as Mutation and
      // Color. For example, the 11 names for WorldObject map its fields to Id through
      // AdditionalProperties.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.Docking.DockingReflection.Descriptor, global::Elraria.Api.GeometryReflection.Descriptor, global::Elraria.Api.HeaderReflection.Descriptor, global::Elraria.Api.ImageReflection.Descriptor, global::Elraria.Api.SparseFeaturesReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.AnyReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Elraria.Api.WorldObjectType), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.WorldObject), global::Elraria.Api.WorldObject.Parser, new[]{ "Id", "Name", "AcquisitionTime", "TransformsSnapshot", "DrawableProperties", "ApriltagProperties", "ImageProperties", "DockProperties", "RayProperties", "BoundingBoxProperties", "AdditionalProperties" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ListWorldObjectRequest), global::Elraria.Api.ListWorldObjectRequest.Parser, new[]{ "Header", "ObjectType", "TimestampFilter" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ListWorldObjectResponse), global::Elraria.Api.ListWorldObjectResponse.Parser, new[]{ "Header", "WorldObjects" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.MutateWorldObjectRequest), global::Elraria.Api.MutateWorldObjectRequest.Parser, new[]{ "Header", "Mutation" }, null, new[]{ typeof(global::Elraria.Api.MutateWorldObjectRequest.Types.Action) }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.MutateWorldObjectRequest.Types.Mutation), global::Elraria.Api.MutateWorldObjectRequest.Types.Mutation.Parser, new[]{ "Action", "Object" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.MutateWorldObjectResponse), global::Elraria.Api.MutateWorldObjectResponse.Parser, new[]{ "Header", "Status", "MutatedObjectId" }, null, new[]{ typeof(global::Elraria.Api.MutateWorldObjectResponse.Types.Status) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.ImageProperties), global::Elraria.Api.ImageProperties.Parser, new[]{ "CameraSource", "Coordinates", "Keypoints", "ImageSource", "ImageCapture", "FrameNameImageCoordinates" }, new[]{ "ImageData" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DockProperties), global::Elraria.Api.DockProperties.Parser, new[]{ "DockId", "Type", "FrameNameDock" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.AprilTagProperties), global::Elraria.Api.AprilTagProperties.Parser, new[]{ "TagId", "Dimensions", "FrameNameFiducial", "FiducialPoseStatus", "FrameNameFiducialFiltered", "FiducialFilteredPoseStatus", "FrameNameCamera", "DetectionCovariance", "DetectionCovarianceReferenceFrame" }, null, new[]{ typeof(global::Elraria.Api.AprilTagProperties.Types.AprilTagPoseStatus) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RayProperties), global::Elraria.Api.RayProperties.Parser, new[]{ "Ray", "Frame" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.BoundingBoxProperties), global::Elraria.Api.BoundingBoxProperties.Parser, new[]{ "SizeEwrtFrame", "Frame" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DrawableProperties), global::Elraria.Api.DrawableProperties.Parser, new[]{ "Color", "Label", "Wireframe", "Frame", "Sphere", "Box", "Arrow", "Capsule", "Cylinder", "Linestrip", "Points", "FrameNameDrawable" }, new[]{ "Drawable" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DrawableProperties.Types.Color), global::Elraria.Api.DrawableProperties.Types.Color.Parser, new[]{ "R", "G", "B", "A" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DrawableFrame), global::Elraria.Api.DrawableFrame.Parser, new[]{ "ArrowLength", "ArrowRadius" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DrawableSphere), global::Elraria.Api.DrawableSphere.Parser, new[]{ "Radius" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DrawableBox), global::Elraria.Api.DrawableBox.Parser, new[]{ "Size" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DrawableArrow), global::Elraria.Api.DrawableArrow.Parser, new[]{ "Direction", "Radius" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DrawableCapsule), global::Elraria.Api.DrawableCapsule.Parser, new[]{ "Direction", "Radius" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DrawableCylinder), global::Elraria.Api.DrawableCylinder.Parser, new[]{ "Direction", "Radius" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DrawableLineStrip), global::Elraria.Api.DrawableLineStrip.Parser, new[]{ "Points" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DrawablePoints), global::Elraria.Api.DrawablePoints.Parser, new[]{ "Points" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
