#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api {

  public static partial class DataBufferReflection {

    #region Descriptor
    /// <summary>
    /// Shared by every message type registered below: each one's own Descriptor property indexes
    /// into this object's MessageTypes.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Written once by the static constructor and only read afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// C# runs this once, before the first use of any static member, so Descriptor is never read
    /// unset. Reading the imported descriptors' properties below triggers their own static
    /// constructors, so header, parameter and timestamp metadata exists before this descriptor
    /// refers to it.
    /// </summary>
    static DataBufferReflection() {
      // The Base64 pieces are joined and decoded into the serialized file descriptor bytes; their
      // content must stay consistent with the type list passed alongside them.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Chxib3NkeW4vYXBpL2RhdGFfYnVmZmVyLnByb3RvEgpib3NkeW4uYXBpGhdi",
            "b3NkeW4vYXBpL2hlYWRlci5wcm90bxoaYm9zZHluL2FwaS9wYXJhbWV0ZXIu",
            "cHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8idgoZUmVj",
            "b3JkVGV4dE1lc3NhZ2VzUmVxdWVzdBIpCgZoZWFkZXIYASABKAsyGS5ib3Nk",
            "eW4uYXBpLlJlcXVlc3RIZWFkZXISLgoNdGV4dF9tZXNzYWdlcxgCIAMoCzIX",
            "LmJvc2R5bi5hcGkuVGV4dE1lc3NhZ2UiggEKHVJlY29yZE9wZXJhdG9yQ29t",
            "bWVudHNSZXF1ZXN0EikKBmhlYWRlchgBIAEoCzIZLmJvc2R5bi5hcGkuUmVx",
            "dWVzdEhlYWRlchI2ChFvcGVyYXRvcl9jb21tZW50cxgCIAMoCzIbLmJvc2R5",
            "bi5hcGkuT3BlcmF0b3JDb21tZW50InoKFlJlY29yZERhdGFCbG9ic1JlcXVl",
            "c3QSKQoGaGVhZGVyGAEgASgLMhkuYm9zZHluLmFwaS5SZXF1ZXN0SGVhZGVy",
            "EicKCWJsb2JfZGF0YRgCIAMoCzIULmJvc2R5bi5hcGkuRGF0YUJsb2ISDAoE",
            "c3luYxgDIAEoCCJwChhSZWNvcmRTaWduYWxUaWNrc1JlcXVlc3QSKQoGaGVh",
            "ZGVyGAEgASgLMhkuYm9zZHluLmFwaS5SZXF1ZXN0SGVhZGVyEikKCXRpY2tf",
            "ZGF0YRgCIAMoCzIWLmJvc2R5bi5hcGkuU2lnbmFsVGljayJjChNSZWNvcmRF",
            "dmVudHNSZXF1ZXN0EikKBmhlYWRlchgBIAEoCzIZLmJvc2R5bi5hcGkuUmVx",
            "dWVzdEhlYWRlchIhCgZldmVudHMYAiADKAsyES5ib3NkeW4uYXBpLkV2ZW50",
            "Ip0CCgtUZXh0TWVzc2FnZRIPCgdtZXNzYWdlGAEgASgJEi0KCXRpbWVzdGFt",
            "cBgCIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASDgoGc291cmNl",
            "GAMgASgJEiwKBWxldmVsGAQgASgOMh0uYm9zZHluLmFwaS5UZXh0TWVzc2Fn",
            "ZS5MZXZlbBILCgN0YWcYBSABKAkSEAoIZmlsZW5hbWUYBiABKAkSEwoLbGlu",
            "ZV9udW1iZXIYByABKAUiXAoFTGV2ZWwSEQoNTEVWRUxfVU5LTk9XThAAEg8K",
            "C0xFVkVMX0RFQlVHEAESDgoKTEVWRUxfSU5GTxACEg4KCkxFVkVMX1dBUk4Q",
            "AxIPCgtMRVZFTF9FUlJPUhAEIlEKD09wZXJhdG9yQ29tbWVudBIPCgdtZXNz",
            "YWdlGAEgASgJEi0KCXRpbWVzdGFtcBgCIAEoCzIaLmdvb2dsZS5wcm90b2J1",
            "Zi5UaW1lc3RhbXAiaQoIRGF0YUJsb2ISLQoJdGltZXN0YW1wGAEgASgLMhou",
            "Z29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIPCgdjaGFubmVsGAIgASgJEg8K",
            "B3R5cGVfaWQYAyABKAkSDAoEZGF0YRgEIAEoDCL3AgoMU2lnbmFsU2NoZW1h",
            "Ei8KBHZhcnMYASADKAsyIS5ib3NkeW4uYXBpLlNpZ25hbFNjaGVtYS5WYXJp",
            "YWJsZRITCgtzY2hlbWFfbmFtZRgCIAEoCRqgAgoIVmFyaWFibGUSDAoEbmFt",
            "ZRgBIAEoCRI0CgR0eXBlGAIgASgOMiYuYm9zZHluLmFwaS5TaWduYWxTY2hl",
            "bWEuVmFyaWFibGUuVHlwZRIPCgdpc190aW1lGAMgASgIIr4BCgRUeXBlEhAK",
            "DFRZUEVfVU5LTk9XThAAEg0KCVRZUEVfSU5UOBABEg4KClRZUEVfSU5UMTYQ",
            "AhIOCgpUWVBFX0lOVDMyEAMSDgoKVFlQRV9JTlQ2NBAEEg4KClRZUEVfVUlO",
            "VDgQBRIPCgtUWVBFX1VJTlQxNhAGEg8KC1RZUEVfVUlOVDMyEAcSDwoLVFlQ",
            "RV9VSU5UNjQQCBIQCgxUWVBFX0ZMT0FUMzIQCRIQCgxUWVBFX0ZMT0FUNjQQ",
            "CiJNCg5TaWduYWxTY2hlbWFJZBIRCglzY2hlbWFfaWQYASABKAQSKAoGc2No",
            "ZW1hGAIgASgLMhguYm9zZHluLmFwaS5TaWduYWxTY2hlbWEi6AEKClNpZ25h",
            "bFRpY2sSEwoLc2VxdWVuY2VfaWQYASABKAMSLQoJdGltZXN0YW1wGAIgASgL",
            "MhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIOCgZzb3VyY2UYAyABKAkS",
            "EQoJc2NoZW1hX2lkGAQgASgEEjEKCGVuY29kaW5nGAUgASgOMh8uYm9zZHlu",
            "LmFwaS5TaWduYWxUaWNrLkVuY29kaW5nEgwKBGRhdGEYBiABKAwiMgoIRW5j",
            "b2RpbmcSFAoQRU5DT0RJTkdfVU5LTk9XThAAEhAKDEVOQ09ESU5HX1JBVxAB",
            "IqYECgVFdmVudBIMCgR0eXBlGAEgASgJEhMKC2Rlc2NyaXB0aW9uGAIgASgJ",
            "Eg4KBnNvdXJjZRgDIAEoCRIKCgJpZBgEIAEoCRIuCgpzdGFydF90aW1lGAUg",
            "ASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIsCghlbmRfdGltZRgG",
            "IAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASJgoFbGV2ZWwYByAB",
            "KA4yFy5ib3NkeW4uYXBpLkV2ZW50LkxldmVsEikKCnBhcmFtZXRlcnMYCCAD",
            "KAsyFS5ib3NkeW4uYXBpLlBhcmFtZXRlchI8ChFsb2dfcHJlc2VydmVfaGlu",
            "dBgJIAEoDjIhLmJvc2R5bi5hcGkuRXZlbnQuTG9nUHJlc2VydmVIaW50IoAB",
            "CgVMZXZlbBIPCgtMRVZFTF9VTlNFVBAAEg0KCUxFVkVMX0xPVxABEhAKDExF",
            "VkVMX01FRElVTRACEg4KCkxFVkVMX0hJR0gQAxIaChZMRVZFTF9NSVNTSU9O",
            "X0NSSVRJQ0FMEAQSGQoVTEVWRUxfU1lTVEVNX0NSSVRJQ0FMEAUibAoPTG9n",
            "UHJlc2VydmVIaW50EhsKF0xPR19QUkVTRVJWRV9ISU5UX1VOU0VUEAASHAoY",
            "TE9HX1BSRVNFUlZFX0hJTlRfTk9STUFMEAESHgoaTE9HX1BSRVNFUlZFX0hJ",
            "TlRfUFJFU0VSVkUQAiKnAgoaUmVjb3JkVGV4dE1lc3NhZ2VzUmVzcG9uc2US",
            "KgoGaGVhZGVyGAEgASgLMhouYm9zZHluLmFwaS5SZXNwb25zZUhlYWRlchI8",
            "CgZlcnJvcnMYAiADKAsyLC5ib3NkeW4uYXBpLlJlY29yZFRleHRNZXNzYWdl",
            "c1Jlc3BvbnNlLkVycm9yGp4BCgVFcnJvchI/CgR0eXBlGAEgASgOMjEuYm9z",
            "ZHluLmFwaS5SZWNvcmRUZXh0TWVzc2FnZXNSZXNwb25zZS5FcnJvci5UeXBl",
            "Eg8KB21lc3NhZ2UYAiABKAkSDQoFaW5kZXgYAyABKA0iNAoEVHlwZRIICgRO",
            "T05FEAASEAoMQ0xJRU5UX0VSUk9SEAESEAoMU0VSVkVSX0VSUk9SEAIiswIK",
            "HlJlY29yZE9wZXJhdG9yQ29tbWVudHNSZXNwb25zZRIqCgZoZWFkZXIYASAB",
            "KAsyGi5ib3NkeW4uYXBpLlJlc3BvbnNlSGVhZGVyEkAKBmVycm9ycxgCIAMo",
            "CzIwLmJvc2R5bi5hcGkuUmVjb3JkT3BlcmF0b3JDb21tZW50c1Jlc3BvbnNl",
            "LkVycm9yGqIBCgVFcnJvchJDCgR0eXBlGAEgASgOMjUuYm9zZHluLmFwaS5S",
            "ZWNvcmRPcGVyYXRvckNvbW1lbnRzUmVzcG9uc2UuRXJyb3IuVHlwZRIPCgdt",
            "ZXNzYWdlGAIgASgJEg0KBWluZGV4GAMgASgNIjQKBFR5cGUSCAoETk9ORRAA",
            "EhAKDENMSUVOVF9FUlJPUhABEhAKDFNFUlZFUl9FUlJPUhACIp4CChdSZWNv",
            "cmREYXRhQmxvYnNSZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5ib3NkeW4u",
            "YXBpLlJlc3BvbnNlSGVhZGVyEjkKBmVycm9ycxgCIAMoCzIpLmJvc2R5bi5h",
            "cGkuUmVjb3JkRGF0YUJsb2JzUmVzcG9uc2UuRXJyb3IamwEKBUVycm9yEjwK",
            "BHR5cGUYASABKA4yLi5ib3NkeW4uYXBpLlJlY29yZERhdGFCbG9ic1Jlc3Bv",
            "bnNlLkVycm9yLlR5cGUSDwoHbWVzc2FnZRgCIAEoCRINCgVpbmRleBgDIAEo",
            "DSI0CgRUeXBlEggKBE5PTkUQABIQCgxDTElFTlRfRVJST1IQARIQCgxTRVJW",
            "RVJfRVJST1IQAiK7AgoZUmVjb3JkU2lnbmFsVGlja3NSZXNwb25zZRIqCgZo",
            "ZWFkZXIYASABKAsyGi5ib3NkeW4uYXBpLlJlc3BvbnNlSGVhZGVyEjsKBmVy",
            "cm9ycxgCIAMoCzIrLmJvc2R5bi5hcGkuUmVjb3JkU2lnbmFsVGlja3NSZXNw",
            "b25zZS5FcnJvchq0AQoFRXJyb3ISPgoEdHlwZRgBIAEoDjIwLmJvc2R5bi5h",
            "cGkuUmVjb3JkU2lnbmFsVGlja3NSZXNwb25zZS5FcnJvci5UeXBlEg8KB21l",
            "c3NhZ2UYAiABKAkSDQoFaW5kZXgYAyABKA0iSwoEVHlwZRIICgROT05FEAAS",
            "EAoMQ0xJRU5UX0VSUk9SEAESEAoMU0VSVkVSX0VSUk9SEAISFQoRSU5WQUxJ",
            "RF9TQ0hFTUFfSUQQAyKVAgoUUmVjb3JkRXZlbnRzUmVzcG9uc2USKgoGaGVh",
            "ZGVyGAEgASgLMhouYm9zZHluLmFwaS5SZXNwb25zZUhlYWRlchI2CgZlcnJv",
            "cnMYAiADKAsyJi5ib3NkeW4uYXBpLlJlY29yZEV2ZW50c1Jlc3BvbnNlLkVy",
            "cm9yGpgBCgVFcnJvchI5CgR0eXBlGAEgASgOMisuYm9zZHluLmFwaS5SZWNv",
            "cmRFdmVudHNSZXNwb25zZS5FcnJvci5UeXBlEg8KB21lc3NhZ2UYAiABKAkS",
            "DQoFaW5kZXgYAyABKA0iNAoEVHlwZRIICgROT05FEAASEAoMQ0xJRU5UX0VS",
            "Uk9SEAESEAoMU0VSVkVSX0VSUk9SEAIicgobUmVnaXN0ZXJTaWduYWxTY2hl",
            "bWFSZXF1ZXN0EikKBmhlYWRlchgBIAEoCzIZLmJvc2R5bi5hcGkuUmVxdWVz",
            "dEhlYWRlchIoCgZzY2hlbWEYAiABKAsyGC5ib3NkeW4uYXBpLlNpZ25hbFNj",
            "aGVtYSJdChxSZWdpc3RlclNpZ25hbFNjaGVtYVJlc3BvbnNlEioKBmhlYWRl",
            "chgBIAEoCzIaLmJvc2R5bi5hcGkuUmVzcG9uc2VIZWFkZXISEQoJc2NoZW1h",
            "X2lkGAIgASgEQhFCD0RhdGFCdWZmZXJQcm90b2IGcHJvdG8z"));
      // The second argument lists the descriptors the embedded data imports. The
      // GeneratedClrTypeInfo tree pairs each message, in order, with its CLR type, parser and CLR
      // property names (used by reflection and JSON), its enum types and its nested types, such as
      // each response's Error. Entries must keep the descriptor's message order, because messages
      // look themselves up by position.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.HeaderReflection.Descriptor, global::Elraria.Api.ParameterReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordTextMessagesRequest), global::Elraria.Api.RecordTextMessagesRequest.Parser, new[]{ "Header", "TextMessages" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordOperatorCommentsRequest), global::Elraria.Api.RecordOperatorCommentsRequest.Parser, new[]{ "Header", "OperatorComments" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordDataBlobsRequest), global::Elraria.Api.RecordDataBlobsRequest.Parser, new[]{ "Header", "BlobData", "Sync" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordSignalTicksRequest), global::Elraria.Api.RecordSignalTicksRequest.Parser, new[]{ "Header", "TickData" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordEventsRequest), global::Elraria.Api.RecordEventsRequest.Parser, new[]{ "Header", "Events" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.TextMessage), global::Elraria.Api.TextMessage.Parser, new[]{ "Message", "Timestamp", "Source", "Level", "Tag", "Filename", "LineNumber" }, null, new[]{ typeof(global::Elraria.Api.TextMessage.Types.Level) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.OperatorComment), global::Elraria.Api.OperatorComment.Parser, new[]{ "Message", "Timestamp" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.DataBlob), global::Elraria.Api.DataBlob.Parser, new[]{ "Timestamp", "Channel", "TypeId", "Data" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SignalSchema), global::Elraria.Api.SignalSchema.Parser, new[]{ "Vars", "SchemaName" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SignalSchema.Types.Variable), global::Elraria.Api.SignalSchema.Types.Variable.Parser, new[]{ "Name", "Type", "IsTime" }, null, new[]{ typeof(global::Elraria.Api.SignalSchema.Types.Variable.Types.Type) }, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SignalSchemaId), global::Elraria.Api.SignalSchemaId.Parser, new[]{ "SchemaId", "Schema" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.SignalTick), global::Elraria.Api.SignalTick.Parser, new[]{ "SequenceId", "Timestamp", "Source", "SchemaId", "Encoding", "Data" }, null, new[]{ typeof(global::Elraria.Api.SignalTick.Types.Encoding) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Event), global::Elraria.Api.Event.Parser, new[]{ "Type", "Description", "Source", "Id", "StartTime", "EndTime", "Level", "Parameters", "LogPreserveHint" }, null, new[]{ typeof(global::Elraria.Api.Event.Types.Level), typeof(global::Elraria.Api.Event.Types.LogPreserveHint) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordTextMessagesResponse), global::Elraria.Api.RecordTextMessagesResponse.Parser, new[]{ "Header", "Errors" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordTextMessagesResponse.Types.Error), global::Elraria.Api.RecordTextMessagesResponse.Types.Error.Parser, new[]{ "Type", "Message", "Index" }, null, new[]{ typeof(global::Elraria.Api.RecordTextMessagesResponse.Types.Error.Types.Type) }, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordOperatorCommentsResponse), global::Elraria.Api.RecordOperatorCommentsResponse.Parser, new[]{ "Header", "Errors" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordOperatorCommentsResponse.Types.Error), global::Elraria.Api.RecordOperatorCommentsResponse.Types.Error.Parser, new[]{ "Type", "Message", "Index" }, null, new[]{ typeof(global::Elraria.Api.RecordOperatorCommentsResponse.Types.Error.Types.Type) }, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordDataBlobsResponse), global::Elraria.Api.RecordDataBlobsResponse.Parser, new[]{ "Header", "Errors" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordDataBlobsResponse.Types.Error), global::Elraria.Api.RecordDataBlobsResponse.Types.Error.Parser, new[]{ "Type", "Message", "Index" }, null, new[]{ typeof(global::Elraria.Api.RecordDataBlobsResponse.Types.Error.Types.Type) }, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordSignalTicksResponse), global::Elraria.Api.RecordSignalTicksResponse.Parser, new[]{ "Header", "Errors" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordSignalTicksResponse.Types.Error), global::Elraria.Api.RecordSignalTicksResponse.Types.Error.Parser, new[]{ "Type", "Message", "Index" }, null, new[]{ typeof(global::Elraria.Api.RecordSignalTicksResponse.Types.Error.Types.Type) }, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordEventsResponse), global::Elraria.Api.RecordEventsResponse.Parser, new[]{ "Header", "Errors" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RecordEventsResponse.Types.Error), global::Elraria.Api.RecordEventsResponse.Types.Error.Parser, new[]{ "Type", "Message", "Index" }, null, new[]{ typeof(global::Elraria.Api.RecordEventsResponse.Types.Error.Types.Type) }, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RegisterSignalSchemaRequest), global::Elraria.Api.RegisterSignalSchemaRequest.Parser, new[]{ "Header", "Schema" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.RegisterSignalSchemaResponse), global::Elraria.Api.RegisterSignalSchemaResponse.Parser, new[]{ "Header", "SchemaId" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// A message with an optional RequestHeader as field 1 and a list of TextMessage entries as field
  /// 2; both are length-delimited submessages on the wire.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class RecordTextMessagesRequest : pb::IMessage<RecordTextMessagesRequest> {
    /// <summary>
    /// One parser shared by all callers; its factory makes an empty instance that parsing then
    /// fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<RecordTextMessagesRequest> _parser = new pb::MessageParser<RecordTextMessagesRequest>(() => new RecordTextMessagesRequest());
    /// <summary>
    /// Holds wire fields whose tags this class does not handle, so they survive a
    /// parse-and-reserialize round trip; null until the first such field is read.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RecordTextMessagesRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the first message in the file descriptor, matching the first
      // GeneratedClrTypeInfo entry in the static constructor.
      get { return global::Elraria.Api.DataBufferReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit interface implementation, so generic IMessage code reaches the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves the header null and the list empty; such a message has no known fields to write.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RecordTextMessagesRequest() {
    }

    /// <summary>
    /// Copies the header by Clone rather than sharing it, copies the list with RepeatedField.Clone,
    /// and copies the unknown fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RecordTextMessagesRequest(RecordTextMessagesRequest other) : this() {
      // A null header in the source stays null, so the copy also omits field 1.
      header_ = other.header_ != null ? other.header_.Clone() : null;
      textMessages_ = other.textMessages_.Clone();
      // Unknown fields are copied too, so the copy keeps wire data this class does not recognize.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RecordTextMessagesRequest Clone() {
      // Delegates to the copy constructor, so Clone and the copy constructor give the same result.
      return new RecordTextMessagesRequest(this);
    }

    /// <summary>Field number for the "header" field.</summary>
    public const int HeaderFieldNumber = 1;
    /// <summary>
    /// Null means field 1 is absent: WriteTo and CalculateSize skip it, and Equals treats two null
    /// headers as equal.
    /// </summary>
    private global::Elraria.Api.RequestHeader header_;

    /// <summary>Field number for the "text_messages" field.</summary>
    public const int TextMessagesFieldNumber = 2;
    /// <summary>
    /// Tag 18 is (field 2 &lt;&lt; 3) | wire type 2, so 2*8+2 = 18. The same codec serves writing,
    /// sizing and reading, so each entry is framed with this tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::Elraria.Api.TextMessage> _repeated_textMessages_codec
        = pb::FieldCodec.ForMessage(18, global::Elraria.Api.TextMessage.Parser);
    /// <summary>
    /// Readonly and initialised here, so the list is never null; an empty list contributes no
    /// bytes.
    /// </summary>
    private readonly pbc::RepeatedField<global::Elraria.Api.TextMessage> textMessages_ = new pbc::RepeatedField<global::Elraria.Api.TextMessage>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Elraria.Api.RequestHeader Header {
      get { return header_; }
      // There is no null check: assigning null clears the header, and field 1 is left out of the
      // next serialization.
      set {
        header_ = value;
      }
    }

    /// <summary>
    /// Get-only; callers add, remove or clear entries on the returned list, which is this message's
    /// own storage.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Elraria.Api.TextMessage> TextMessages {
      get { return textMessages_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // An argument of another type becomes null through the as cast, so it compares unequal.
      return Equals(other as RecordTextMessagesRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RecordTextMessagesRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles a null header on either side; two null headers are equal, and one
      // null against a set header is not.
      if (!object.Equals(Header, other.Header)) return false;
      // Compares the lists entry by entry in order, so the same messages in a different order make
      // the requests unequal.
      if(!textMessages_.Equals(other.textMessages_)) return false;
      // Unknown fields count toward equality, so matching known fields with different unrecognized
      // data still compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in each part; a null header adds nothing, which keeps equal
      // messages with null headers on equal hashes.
      int hash = 1;
      if (header_ != null) hash ^= Header.GetHashCode();
      // The list hash is always mixed in, even when the list is empty.
      hash ^= textMessages_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON through the library's diagnostic formatter, for logs and debugging rather
      // than for exchange.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Field 1 is written only when set; a null header leaves no bytes at all.
      if (header_ != null) {
        // Tag 10 is (field 1 << 3) | wire type 2, so 1*8+2 = 10; WriteMessage then writes the
        // header's length and its body.
        output.WriteRawTag(10);
        output.WriteMessage(Header);
      }
      // Writes one tag-18 record per entry in list order, and nothing for an empty list.
      textMessages_.WriteTo(output, _repeated_textMessages_codec);
      // Unknown fields go last, after the known fields, so a reparse keeps them.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Must agree with WriteTo field for field, because this value sizes output and length
    /// prefixes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (header_ != null) {
        // One byte for tag 10 plus ComputeMessageSize, which counts the length prefix and the
        // body: a 5-byte header costs 1 + 1 + 5 = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Header);
      }
      // Each entry adds its tag byte, a varint length and its body. For example, entries of 3 and
      // 200 bytes add (1+1+3) + (1+2+200) = 208, because 200 needs a two-byte varint.
      size += textMessages_.CalculateSize(_repeated_textMessages_codec);
      // Counted only when present, mirroring WriteTo.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges other into this message: a set header is combined and list entries are appended; a
    /// null argument leaves this message unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RecordTextMessagesRequest other) {
      if (other == null) {
        return;
      }
      // A header in other is merged into this one field by field rather than replacing it, and an
      // empty header is created first when this message has none.
      if (other.header_ != null) {
        if (header_ == null) {
          Header = new global::Elraria.Api.RequestHeader();
        }
        Header.MergeFrom(other.Header);
      }
      // Appends other's entries after the existing ones, keeping their order.
      textMessages_.Add(other.textMessages_);
      // Combines both unknown-field sets, so unrecognized data from neither side is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads fields until ReadTag returns 0, which marks the end of the input or of the current
    /// length-limited submessage; fields may arrive in any order and may repeat.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Unhandled tags go into _unknownFields instead of being dropped, including a known
          // field number with another wire type, such as field 1 with tag 8.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Repeated occurrences of field 1 merge into the same header, so later data is
            // combined with earlier data by the header's own merge rules.
            if (header_ == null) {
              Header = new global::Elraria.Api.RequestHeader();
            }
            input.ReadMessage(Header);
            break;
          }
          case 18: {
            // Reads one TextMessage for each tag-18 occurrence and appends it, so entries spread
            // through the input end up in arrival order.
            textMessages_.AddEntriesFrom(input, _repeated_textMessages_codec);
            break;
          }
        }
      }
    }
  }

  #endregion
}

#endregion Designer generated code
