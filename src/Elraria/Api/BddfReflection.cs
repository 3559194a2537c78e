/*
 * Builds the protobuf file descriptor for the Elraria.Api message and enum types once per process
 * and exposes it through a static property. A static constructor decodes an embedded base64 blob
 * into descriptor bytes and links them against the Timestamp well-known type. It then attaches CLR
 * metadata for each message: its type, parser, property names, oneofs, nested enums and nested
 * types. Message classes such as DescriptorBlock read their own descriptor from here by position
 * in MessageTypes, so the order of the type info entries must follow the order of messages in the
 * serialized descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  /// <summary>Holder for reflection information generated from elraria/api/bddf.proto</summary>
  public static class BddfReflection {

    #region Descriptor
    /// <summary>File descriptor for elraria/api/bddf.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the descriptor built by the static constructor, which the runtime runs before this
      // getter can first execute; if that constructor threw, every access fails with a
      // TypeInitializationException rather than returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only once, at the end of the static constructor, and never written anywhere else in
    /// this class.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first use of any member of this class, so the descriptor is fully
    /// built before any message type asks for it.
    /// </summary>
    static BddfReflection() {
      // Joining the chunks and decoding them yields the serialized descriptor bytes; a malformed
      // chunk would make FromBase64String throw a FormatException and leave the class unusable for
      // the rest of the process.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVib3NkeW4vYXBpL2JkZGYucHJvdG8SCmJvc2R5bi5hcGkaH2dvb2dsZS9w",
            "cm90b2J1Zi90aW1lc3RhbXAucHJvdG8ihAIKD0Rlc2NyaXB0b3JCbG9jaxI7",
            "Cg9maWxlX2Rlc2NyaXB0b3IYASABKAsyIC5ib3NkeW4uYXBpLkZpbGVGb3Jt",
            "YXREZXNjcmlwdG9ySAASOQoRc2VyaWVzX2Rlc2NyaXB0b3IYAiABKAsyHC5i",
            "b3NkeW4uYXBpLlNlcmllc0Rlc2NyaXB0b3JIABI6ChJzZXJpZXNfYmxvY2tf",
            "aW5kZXgYAyABKAsyHC5ib3NkeW4uYXBpLlNlcmllc0Jsb2NrSW5kZXhIABIr",
            "CgpmaWxlX2luZGV4GAQgASgLMhUuYm9zZHluLmFwaS5GaWxlSW5kZXhIAEIQ",
            "Cg5EZXNjcmlwdG9yVHlwZSJxCg5EYXRhRGVzY3JpcHRvchIUCgxzZXJpZXNf",
            "aW5kZXgYASABKA0SLQoJdGltZXN0YW1wGAIgASgLMhouZ29vZ2xlLnByb3Rv",
            "YnVmLlRpbWVzdGFtcBIaChJhZGRpdGlvbmFsX2luZGV4ZXMYAyADKAMi/wIK",
            "FEZpbGVGb3JtYXREZXNjcmlwdG9yEi4KB3ZlcnNpb24YASABKAsyHS5ib3Nk",
            "eW4uYXBpLkZpbGVGb3JtYXRWZXJzaW9uEkYKC2Fubm90YXRpb25zGAIgAygL",
            "MjEuYm9zZHluLmFwaS5GaWxlRm9ybWF0RGVzY3JpcHRvci5Bbm5vdGF0aW9u",
            "c0VudHJ5EkQKDWNoZWNrc3VtX3R5cGUYAyABKA4yLS5ib3NkeW4uYXBpLkZp",
            "bGVGb3JtYXREZXNjcmlwdG9yLkNoZWNrU3VtVHlwZRIaChJjaGVja3N1bV9u",
            "dW1fYnl0ZXMYBCABKA0aMgoQQW5ub3RhdGlvbnNFbnRyeRILCgNrZXkYASAB",
            "KAkSDQoFdmFsdWUYAiABKAk6AjgBIlkKDENoZWNrU3VtVHlwZRIZChVDSEVD",
            "S1NVTV9UWVBFX1VOS05PV04QABIWChJDSEVDS1NVTV9UWVBFX05PTkUQARIW",
            "ChJDSEVDS1NVTV9UWVBFX1NIQTEQAiJWChFGaWxlRm9ybWF0VmVyc2lvbhIV",
            "Cg1tYWpvcl92ZXJzaW9uGAEgASgNEhUKDW1pbm9yX3ZlcnNpb24YAiABKA0S",
            "EwoLcGF0Y2hfbGV2ZWwYAyABKA0i2gMKEFNlcmllc0Rlc2NyaXB0b3ISFAoM",
            "c2VyaWVzX2luZGV4GAEgASgNEjcKEXNlcmllc19pZGVudGlmaWVyGAIgASgL",
            "MhwuYm9zZHluLmFwaS5TZXJpZXNJZGVudGlmaWVyEhcKD2lkZW50aWZpZXJf",
            "aGFzaBgDIAEoBBI5CgxtZXNzYWdlX3R5cGUYBCABKAsyIS5ib3NkeW4uYXBp",
            "Lk1lc3NhZ2VUeXBlRGVzY3JpcHRvckgAEjEKCHBvZF90eXBlGAUgASgLMh0u",
            "Ym9zZHluLmFwaS5Qb2RUeXBlRGVzY3JpcHRvckgAEjcKC3N0cnVjdF90eXBl",
            "GAYgASgLMiAuYm9zZHluLmFwaS5TdHJ1Y3RUeXBlRGVzY3JpcHRvckgAEkIK",
            "C2Fubm90YXRpb25zGAcgAygLMi0uYm9zZHluLmFwaS5TZXJpZXNEZXNjcmlw",
            "dG9yLkFubm90YXRpb25zRW50cnkSHgoWYWRkaXRpb25hbF9pbmRleF9uYW1l",
            "cxgIIAMoCRITCgtkZXNjcmlwdGlvbhgJIAEoCRoyChBBbm5vdGF0aW9uc0Vu",
            "dHJ5EgsKA2tleRgBIAEoCRINCgV2YWx1ZRgCIAEoCToCOAFCCgoIRGF0YVR5",
            "cGUiVQoVTWVzc2FnZVR5cGVEZXNjcmlwdG9yEhQKDGNvbnRlbnRfdHlwZRgB",
            "IAEoCRIRCgl0eXBlX25hbWUYAiABKAkSEwoLaXNfbWV0YWRhdGEYAyABKAgi",
            "UQoRUG9kVHlwZURlc2NyaXB0b3ISKQoIcG9kX3R5cGUYASABKA4yFy5ib3Nk",
            "eW4uYXBpLlBvZFR5cGVFbnVtEhEKCWRpbWVuc2lvbhgCIAMoDSLAAQoUU3Ry",
            "dWN0VHlwZURlc2NyaXB0b3ISZgoda2V5X3RvX3Nlcmllc19pZGVudGlmaWVy",
            "X2hhc2gYASADKAsyPy5ib3NkeW4uYXBpLlN0cnVjdFR5cGVEZXNjcmlwdG9y",
            "LktleVRvU2VyaWVzSWRlbnRpZmllckhhc2hFbnRyeRpACh5LZXlUb1Nlcmll",
            "c0lkZW50aWZpZXJIYXNoRW50cnkSCwoDa2V5GAEgASgJEg0KBXZhbHVlGAIg",
            "ASgEOgI4ASKLAQoJRmlsZUluZGV4EjgKEnNlcmllc19pZGVudGlmaWVycxgB",
            "IAMoCzIcLmJvc2R5bi5hcGkuU2VyaWVzSWRlbnRpZmllchIiChpzZXJpZXNf",
            "YmxvY2tfaW5kZXhfb2Zmc2V0cxgCIAMoBBIgChhzZXJpZXNfaWRlbnRpZmll",
            "cl9oYXNoZXMYAyADKAQiiwIKEFNlcmllc0Jsb2NrSW5kZXgSFAoMc2VyaWVz",
            "X2luZGV4GAEgASgNEh4KFmRlc2NyaXB0b3JfZmlsZV9vZmZzZXQYAiABKAQS",
            "PgoNYmxvY2tfZW50cmllcxgDIAMoCzInLmJvc2R5bi5hcGkuU2VyaWVzQmxv",
            "Y2tJbmRleC5CbG9ja0VudHJ5EhMKC3RvdGFsX2J5dGVzGAQgASgEGmwKCkJs",
            "b2NrRW50cnkSLQoJdGltZXN0YW1wGAEgASgLMhouZ29vZ2xlLnByb3RvYnVm",
            "LlRpbWVzdGFtcBITCgtmaWxlX29mZnNldBgCIAEoBBIaChJhZGRpdGlvbmFs",
            "X2luZGV4ZXMYAyADKAMiigEKEFNlcmllc0lkZW50aWZpZXISEwoLc2VyaWVz",
            "X3R5cGUYASABKAkSNAoEc3BlYxgCIAMoCzImLmJvc2R5bi5hcGkuU2VyaWVz",
            "SWRlbnRpZmllci5TcGVjRW50cnkaKwoJU3BlY0VudHJ5EgsKA2tleRgBIAEo",
            "CRINCgV2YWx1ZRgCIAEoCToCOAEqyQEKC1BvZFR5cGVFbnVtEhQKEFRZUEVf",
            "VU5TUEVDSUZJRUQQABINCglUWVBFX0lOVDgQARIOCgpUWVBFX0lOVDE2EAIS",
            "DgoKVFlQRV9JTlQzMhADEg4KClRZUEVfSU5UNjQQBBIOCgpUWVBFX1VJTlQ4",
            "EAUSDwoLVFlQRV9VSU5UMTYQBhIPCgtUWVBFX1VJTlQzMhAHEg8KC1RZUEVf",
            "VUlOVDY0EAgSEAoMVFlQRV9GTE9BVDMyEAkSEAoMVFlQRV9GTE9BVDY0EApi",
            "BnByb3RvMw=="));
      // The dependency array must list every file the bytes import, here only the Timestamp
      // descriptor, or linking fails. The first GeneratedClrTypeInfo carries the file-level enum
      // PodTypeEnum and no extensions (null), followed by one entry per message in declaration
      // order. Each entry's arguments are the CLR type, its static parser, property names in field
      // order, oneof names (DescriptorType, DataType), nested enums (CheckSumType), extensions
      // (null) and nested types. A null nested entry stands for a nested type with no CLR class of
      // its own, while SeriesBlockIndex gets a real entry for BlockEntry.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Elraria.Api.PodTypeEnum), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DescriptorBlock), global::Elraria.Api.DescriptorBlock.Parser, new[]{ "FileDescriptor", "SeriesDescriptor", "SeriesBlockIndex", "FileIndex" }, new[]{ "DescriptorType" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DataDescriptor), global::Elraria.Api.DataDescriptor.Parser, new[]{ "SeriesIndex", "Timestamp", "AdditionalIndexes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.FileFormatDescriptor), global::Elraria.Api.FileFormatDescriptor.Parser, new[]{ "Version", "Annotations", "ChecksumType", "ChecksumNumBytes" }, null, new[]{ typeof(global::Elraria.Api.FileFormatDescriptor.Types.CheckSumType) }, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.FileFormatVersion), global::Elraria.Api.FileFormatVersion.Parser, new[]{ "MajorVersion", "MinorVersion", "PatchLevel" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SeriesDescriptor), global::Elraria.Api.SeriesDescriptor.Parser, new[]{ "SeriesIndex", "SeriesIdentifier", "IdentifierHash", "MessageType", "PodType", "StructType", "Annotations", "AdditionalIndexNames", "Description" }, new[]{ "DataType" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.MessageTypeDescriptor), global::Elraria.Api.MessageTypeDescriptor.Parser, new[]{ "ContentType", "TypeName", "IsMetadata" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.PodTypeDescriptor), global::Elraria.Api.PodTypeDescriptor.Parser, new[]{ "PodType", "Dimension" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.StructTypeDescriptor), global::Elraria.Api.StructTypeDescriptor.Parser, new[]{ "KeyToSeriesIdentifierHash" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.FileIndex), global::Elraria.Api.FileIndex.Parser, new[]{ "SeriesIdentifiers", "SeriesBlockIndexOffsets", "SeriesIdentifierHashes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SeriesBlockIndex), global::Elraria.Api.SeriesBlockIndex.Parser, new[]{ "SeriesIndex", "DescriptorFileOffset", "BlockEntries", "TotalBytes" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SeriesBlockIndex.Types.BlockEntry), global::Elraria.Api.SeriesBlockIndex.Types.BlockEntry.Parser, new[]{ "Timestamp", "FileOffset", "AdditionalIndexes" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SeriesIdentifier), global::Elraria.Api.SeriesIdentifier.Parser, new[]{ "SeriesType", "Spec" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
