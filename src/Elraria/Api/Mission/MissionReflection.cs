/*
 * Builds the protobuf file descriptor for the mission API messages once per process and exposes it
 * through Descriptor. The static constructor decodes an embedded base64 blob into the serialized
 * descriptor bytes. It then passes those bytes, the descriptors of the seven files it imports, and
 * a tree of CLR type bindings to FileDescriptor.FromGeneratedCode. The binding tree ties each
 * listed message class and its Parser to the property names, oneof names, nested enums and nested
 * messages the descriptor declares. That link lets reflection-based code, such as JSON formatting,
 * reach C# properties by descriptor field. Nothing is built until the first static member access,
 * and every later caller shares the result.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Elraria.Api.Mission {

  /// <summary>Holder for reflection information generated from elraria/api/mission/mission.proto</summary>
  public static partial class MissionReflection {
    #region Descriptor
    /// <summary>File descriptor for elraria/api/mission/mission.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this getter first forces the static constructor to finish, so callers see a fully
      // built descriptor. If construction threw, each access instead fails with a
      // TypeInitializationException, and the class stays unusable for the rest of the process.
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor writes this field, and it is read only through Descriptor. There
    /// is no reset, so the one instance is shared process-wide.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once, before the first static member access, and makes other threads
    /// wait until it finishes. Reading the imported files' Descriptor properties inside it triggers
    /// their own static initialization first, so those dependencies are built before this
    /// descriptor.
    /// </summary>
    static MissionReflection() {
      // The literal is split into chunks only to keep lines short. string.Concat rejoins them into
      // one base64 text before decoding, so the chunk boundaries carry no meaning.
      // Convert.FromBase64String throws FormatException on invalid base64, and that error would
      // surface through the type initializer. The decoded bytes must stay consistent with the
      // dependency array and type bindings below, because both are matched against what the bytes
      // declare.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiBib3NkeW4vYXBpL21pc3Npb24vbWlzc2lvbi5wcm90bxISYm9zZHluLmFw",
            "aS5taXNzaW9uGhlib3NkeW4vYXBpL2dlb21ldHJ5LnByb3RvGhdib3NkeW4v",
            "YXBpL2hlYWRlci5wcm90bxoWYm9zZHluL2FwaS9sZWFzZS5wcm90bxoeYm9z",
            "ZHluL2FwaS9taXNzaW9uL25vZGVzLnByb3RvGh1ib3NkeW4vYXBpL21pc3Np",
            "b24vdXRpbC5wcm90bxofZ29vZ2xlL3Byb3RvYnVmL3RpbWVzdGFtcC5wcm90",
            "bxoeZ29vZ2xlL3Byb3RvYnVmL3dyYXBwZXJzLnByb3RvIswBCg9HZXRTdGF0",
            "ZVJlcXVlc3QSKQoGaGVhZGVyGAEgASgLMhkuYm9zZHluLmFwaS5SZXF1ZXN0",
            "SGVhZGVyEj0KGGhpc3RvcnlfdXBwZXJfdGlja19ib3VuZBgCIAEoCzIbLmdv",
            "b2dsZS5wcm90b2J1Zi5JbnQ2NFZhbHVlEiIKGGhpc3RvcnlfbG93ZXJfdGlj",
            "a19ib3VuZBgDIAEoA0gAEhwKEmhpc3RvcnlfcGFzdF90aWNrcxgEIAEoA0gA",
            "Qg0KC2xvd2VyX2JvdW5kImgKEEdldFN0YXRlUmVzcG9uc2USKgoGaGVhZGVy",
            "GAEgASgLMhouYm9zZHluLmFwaS5SZXNwb25zZUhlYWRlchIoCgVzdGF0ZRgC",
            "IAEoCzIZLmJvc2R5bi5hcGkubWlzc2lvbi5TdGF0ZSKzBgoFU3RhdGUSLwoJ",
            "cXVlc3Rpb25zGAEgAygLMhwuYm9zZHluLmFwaS5taXNzaW9uLlF1ZXN0aW9u",
            "EkYKEmFuc3dlcmVkX3F1ZXN0aW9ucxgCIAMoCzIqLmJvc2R5bi5hcGkubWlz",
            "c2lvbi5TdGF0ZS5BbnN3ZXJlZFF1ZXN0aW9uEjsKB2hpc3RvcnkYAyADKAsy",
            "Ki5ib3NkeW4uYXBpLm1pc3Npb24uU3RhdGUuTm9kZVN0YXRlc0F0VGljaxIw",
            "CgZzdGF0dXMYBCABKA4yIC5ib3NkeW4uYXBpLm1pc3Npb24uU3RhdGUuU3Rh",
            "dHVzEg0KBWVycm9yGAUgASgJEhQKDHRpY2tfY291bnRlchgGIAEoAxISCgpt",
            "aXNzaW9uX2lkGAcgASgDGmAKEEFuc3dlcmVkUXVlc3Rpb24SLgoIcXVlc3Rp",
            "b24YASABKAsyHC5ib3NkeW4uYXBpLm1pc3Npb24uUXVlc3Rpb24SHAoUYWNj",
            "ZXB0ZWRfYW5zd2VyX2NvZGUYAiABKAMagQIKEE5vZGVTdGF0ZXNBdFRpY2sS",
            "FAoMdGlja19jb3VudGVyGAEgASgDEjgKFHRpY2tfc3RhcnRfdGltZXN0YW1w",
            "GAIgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBJJCgtub2RlX3N0",
            "YXRlcxgDIAMoCzI0LmJvc2R5bi5hcGkubWlzc2lvbi5TdGF0ZS5Ob2RlU3Rh",
            "dGVzQXRUaWNrLk5vZGVTdGF0ZRpSCglOb2RlU3RhdGUSKgoGcmVzdWx0GAEg",
            "ASgOMhouYm9zZHluLmFwaS5taXNzaW9uLlJlc3VsdBINCgVlcnJvchgCIAEo",
            "CRIKCgJpZBgDIAEoAyKiAQoGU3RhdHVzEhIKDlNUQVRVU19VTktOT1dOEAAS",
            "EgoOU1RBVFVTX0ZBSUxVUkUQARISCg5TVEFUVVNfUlVOTklORxACEhIKDlNU",
            "QVRVU19TVUNDRVNTEAMSEQoNU1RBVFVTX1BBVVNFRBAEEhAKDFNUQVRVU19F",
            "UlJPUhAFEg8KC1NUQVRVU19OT05FEAYSEgoOU1RBVFVTX1NUT1BQRUQQByKL",
            "AQoIUXVlc3Rpb24SCgoCaWQYASABKAMSDgoGc291cmNlGAIgASgJEgwKBHRl",
            "eHQYAyABKAkSMgoHb3B0aW9ucxgEIAMoCzIhLmJvc2R5bi5hcGkubWlzc2lv",
            "bi5Qcm9tcHQuT3B0aW9uEiEKGWZvcl9hdXRvbm9tb3VzX3Byb2Nlc3NpbmcY",
            "BSABKAgiZQoVQW5zd2VyUXVlc3Rpb25SZXF1ZXN0EikKBmhlYWRlchgBIAEo",
            "CzIZLmJvc2R5bi5hcGkuUmVxdWVzdEhlYWRlchITCgtxdWVzdGlvbl9pZBgC",
            "IAEoAxIMCgRjb2RlGAMgASgDIosCChZBbnN3ZXJRdWVzdGlvblJlc3BvbnNl",
            "EioKBmhlYWRlchgBIAEoCzIaLmJvc2R5bi5hcGkuUmVzcG9uc2VIZWFkZXIS",
            "QQoGc3RhdHVzGAIgASgOMjEuYm9zZHluLmFwaS5taXNzaW9uLkFuc3dlclF1",
            "ZXN0aW9uUmVzcG9uc2UuU3RhdHVzIoEBCgZTdGF0dXMSEgoOU1RBVFVTX1VO",
            "S05PV04QABINCglTVEFUVVNfT0sQARIeChpTVEFUVVNfSU5WQUxJRF9RVUVT",
            "VElPTl9JRBACEhcKE1NUQVRVU19JTlZBTElEX0NPREUQAxIbChdTVEFUVVNf",
            "QUxSRUFEWV9BTlNXRVJFRBAEIkUKC01pc3Npb25JbmZvEgoKAmlkGAEgASgD",
            "EioKBHJvb3QYAiABKAsyHC5ib3NkeW4uYXBpLm1pc3Npb24uTm9kZUluZm8i",
            "hQEKCE5vZGVJbmZvEgoKAmlkGAEgASgDEgwKBG5hbWUYAiABKAkSLwoJdXNl",
            "cl9kYXRhGAMgASgLMhwuYm9zZHluLmFwaS5taXNzaW9uLlVzZXJEYXRhEi4K",
            "CGNoaWxkcmVuGAQgAygLMhwuYm9zZHluLmFwaS5taXNzaW9uLk5vZGVJbmZv",
            "IikKCkZhaWxlZE5vZGUSDAoEbmFtZRgBIAEoCRINCgVlcnJvchgCIAEoCSLG",
            "AQoSUGxheU1pc3Npb25SZXF1ZXN0EikKBmhlYWRlchgBIAEoCzIZLmJvc2R5",
            "bi5hcGkuUmVxdWVzdEhlYWRlchIuCgpwYXVzZV90aW1lGAMgASgLMhouZ29v",
            "Z2xlLnByb3RvYnVmLlRpbWVzdGFtcBIhCgZsZWFzZXMYBCADKAsyES5ib3Nk",
            "eW4uYXBpLkxlYXNlEjIKCHNldHRpbmdzGAUgASgLMiAuYm9zZHluLmFwaS5t",
            "aXNzaW9uLlBsYXlTZXR0aW5ncyKTAQoMUGxheVNldHRpbmdzEjQKDnZlbG9j",
            "aXR5X2xpbWl0GAEgASgLMhwuYm9zZHluLmFwaS5TRTJWZWxvY2l0eUxpbWl0",
            "EiQKHGRpc2FibGVfZGlyZWN0ZWRfZXhwbG9yYXRpb24YAiABKAgSJwofZGlz",
            "YWJsZV9hbHRlcm5hdGVfcm91dGVfZmluZGluZxgDIAEoCCL8AQoTUGxheU1p",
            "c3Npb25SZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5ib3NkeW4uYXBpLlJl",
            "c3BvbnNlSGVhZGVyEj4KBnN0YXR1cxgCIAEoDjIuLmJvc2R5bi5hcGkubWlz",
            "c2lvbi5QbGF5TWlzc2lvblJlc3BvbnNlLlN0YXR1cxI1ChFsZWFzZV91c2Vf",
            "cmVzdWx0cxgDIAMoCzIaLmJvc2R5bi5hcGkuTGVhc2VVc2VSZXN1bHQiQgoG",
            "U3RhdHVzEhIKDlNUQVRVU19VTktOT1dOEAASDQoJU1RBVFVTX09LEAESFQoR",
            "U1RBVFVTX05PX01JU1NJT04QAiLJAQoVUmVzdGFydE1pc3Npb25SZXF1ZXN0",
            "EikKBmhlYWRlchgBIAEoCzIZLmJvc2R5bi5hcGkuUmVxdWVzdEhlYWRlchIu",
            "CgpwYXVzZV90aW1lGAIgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFt",
            "cBIhCgZsZWFzZXMYAyADKAsyES5ib3NkeW4uYXBpLkxlYXNlEjIKCHNldHRp",
            "bmdzGAQgASgLMiAuYm9zZHluLmFwaS5taXNzaW9uLlBsYXlTZXR0aW5ncyLT",
            "AgoWUmVzdGFydE1pc3Npb25SZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5i",
            "b3NkeW4uYXBpLlJlc3BvbnNlSGVhZGVyEkEKBnN0YXR1cxgCIAEoDjIxLmJv",
            "c2R5bi5hcGkubWlzc2lvbi5SZXN0YXJ0TWlzc2lvblJlc3BvbnNlLlN0YXR1",
            "cxI1ChFsZWFzZV91c2VfcmVzdWx0cxgDIAMoCzIaLmJvc2R5bi5hcGkuTGVh",
            "c2VVc2VSZXN1bHQSNAoMZmFpbGVkX25vZGVzGAQgAygLMh4uYm9zZHluLmFw",
            "aS5taXNzaW9uLkZhaWxlZE5vZGUiXQoGU3RhdHVzEhIKDlNUQVRVU19VTktO",
            "T1dOEAASDQoJU1RBVFVTX09LEAESFQoRU1RBVFVTX05PX01JU1NJT04QAhIZ",
            "ChVTVEFUVVNfVkFMSURBVEVfRVJST1IQAyKKAQoSTG9hZE1pc3Npb25SZXF1",
            "ZXN0EikKBmhlYWRlchgBIAEoCzIZLmJvc2R5bi5hcGkuUmVxdWVzdEhlYWRl",
            "chImCgRyb290GAIgASgLMhguYm9zZHluLmFwaS5taXNzaW9uLk5vZGUSIQoG",
            "bGVhc2VzGAMgAygLMhEuYm9zZHluLmFwaS5MZWFzZSKHAwoTTG9hZE1pc3Np",
            "b25SZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5ib3NkeW4uYXBpLlJlc3Bv",
            "bnNlSGVhZGVyEj4KBnN0YXR1cxgCIAEoDjIuLmJvc2R5bi5hcGkubWlzc2lv",
            "bi5Mb2FkTWlzc2lvblJlc3BvbnNlLlN0YXR1cxI1ChFsZWFzZV91c2VfcmVz",
            "dWx0cxgDIAMoCzIaLmJvc2R5bi5hcGkuTGVhc2VVc2VSZXN1bHQSNQoMbWlz",
            "c2lvbl9pbmZvGAQgASgLMh8uYm9zZHluLmFwaS5taXNzaW9uLk1pc3Npb25J",
            "bmZvEjQKDGZhaWxlZF9ub2RlcxgFIAMoCzIeLmJvc2R5bi5hcGkubWlzc2lv",
            "bi5GYWlsZWROb2RlImAKBlN0YXR1cxISCg5TVEFUVVNfVU5LTk9XThAAEg0K",
            "CVNUQVRVU19PSxABEhgKFFNUQVRVU19DT01QSUxFX0VSUk9SEAISGQoVU1RB",
            "VFVTX1ZBTElEQVRFX0VSUk9SEAMiOwoOR2V0SW5mb1JlcXVlc3QSKQoGaGVh",
            "ZGVyGAEgASgLMhkuYm9zZHluLmFwaS5SZXF1ZXN0SGVhZGVyInQKD0dldElu",
            "Zm9SZXNwb25zZRIqCgZoZWFkZXIYASABKAsyGi5ib3NkeW4uYXBpLlJlc3Bv",
            "bnNlSGVhZGVyEjUKDG1pc3Npb25faW5mbxgCIAEoCzIfLmJvc2R5bi5hcGku",
            "bWlzc2lvbi5NaXNzaW9uSW5mbyJiChNQYXVzZU1pc3Npb25SZXF1ZXN0EikK",
            "BmhlYWRlchgBIAEoCzIZLmJvc2R5bi5hcGkuUmVxdWVzdEhlYWRlchIgCgVs",
            "ZWFzZRgCIAEoCzIRLmJvc2R5bi5hcGkuTGVhc2UihQIKFFBhdXNlTWlzc2lv",
            "blJlc3BvbnNlEioKBmhlYWRlchgBIAEoCzIaLmJvc2R5bi5hcGkuUmVzcG9u",
            "c2VIZWFkZXISPwoGc3RhdHVzGAIgASgOMi8uYm9zZHluLmFwaS5taXNzaW9u",
            "LlBhdXNlTWlzc2lvblJlc3BvbnNlLlN0YXR1cxI0ChBsZWFzZV91c2VfcmVz",
            "dWx0GAMgASgLMhouYm9zZHluLmFwaS5MZWFzZVVzZVJlc3VsdCJKCgZTdGF0",
            "dXMSEgoOU1RBVFVTX1VOS05PV04QABINCglTVEFUVVNfT0sQARIdChlTVEFU",
            "VVNfTk9fTUlTU0lPTl9QTEFZSU5HEAIiYQoSU3RvcE1pc3Npb25SZXF1ZXN0",
            "EikKBmhlYWRlchgBIAEoCzIZLmJvc2R5bi5hcGkuUmVxdWVzdEhlYWRlchIg",
            "CgVsZWFzZRgCIAEoCzIRLmJvc2R5bi5hcGkuTGVhc2UigwIKE1N0b3BNaXNz",
            "aW9uUmVzcG9uc2USKgoGaGVhZGVyGAEgASgLMhouYm9zZHluLmFwaS5SZXNw",
            "b25zZUhlYWRlchI+CgZzdGF0dXMYAiABKA4yLi5ib3NkeW4uYXBpLm1pc3Np",
            "b24uU3RvcE1pc3Npb25SZXNwb25zZS5TdGF0dXMSNAoQbGVhc2VfdXNlX3Jl",
            "c3VsdBgDIAEoCzIaLmJvc2R5bi5hcGkuTGVhc2VVc2VSZXN1bHQiSgoGU3Rh",
            "dHVzEhIKDlNUQVRVU19VTktOT1dOEAASDQoJU1RBVFVTX09LEAESHQoZU1RB",
            "VFVTX05PX01JU1NJT05fUExBWUlORxACIj4KEUdldE1pc3Npb25SZXF1ZXN0",
            "EikKBmhlYWRlchgBIAEoCzIZLmJvc2R5bi5hcGkuUmVxdWVzdEhlYWRlciJ0",
            "ChJHZXRNaXNzaW9uUmVzcG9uc2USKgoGaGVhZGVyGAEgASgLMhouYm9zZHlu",
            "LmFwaS5SZXNwb25zZUhlYWRlchImCgRyb290GAIgASgLMhguYm9zZHluLmFw",
            "aS5taXNzaW9uLk5vZGUSCgoCaWQYAyABKANCDkIMTWlzc2lvblByb3RvYgZw",
            "cm90bzM="));
      // The dependency array must line up with the imports recorded in the bytes. The binding list
      // follows the order in which messages are declared there, and each name array follows that
      // message's field order. Each GeneratedClrTypeInfo takes the type, parser, property names,
      // oneof names, nested enums, extensions and nested messages. The outer null, null entry
      // means there are no top-level enums or extensions. For example, GetStateRequest exposes one
      // oneof as LowerBound, and State nests AnsweredQuestion and NodeStatesAtTick, which in turn
      // nests NodeState. Seven messages, State plus six responses, carry a nested Status enum.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Elraria.Api.GeometryReflection.Descriptor, global::Elraria.Api.HeaderReflection.Descriptor, global::Elraria.Api.LeaseReflection.Descriptor, global::Elraria.Api.Mission.NodesReflection.Descriptor, global::Elraria.Api.Mission.UtilReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.GetStateRequest), global::Elraria.Api.Mission.GetStateRequest.Parser, new[]{ "Header", "HistoryUpperTickBound", "HistoryLowerTickBound", "HistoryPastTicks" }, new[]{ "LowerBound" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.GetStateResponse), global::Elraria.Api.Mission.GetStateResponse.Parser, new[]{ "Header", "State" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.State), global::Elraria.Api.Mission.State.Parser, new[]{ "Questions", "AnsweredQuestions", "History", "Status", "Error", "TickCounter", "MissionId" }, null, new[]{ typeof(global::Elraria.Api.Mission.State.Types.Status) }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.State.Types.AnsweredQuestion), global::Elraria.Api.Mission.State.Types.AnsweredQuestion.Parser, new[]{ "Question", "AcceptedAnswerCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.State.Types.NodeStatesAtTick), global::Elraria.Api.Mission.State.Types.NodeStatesAtTick.Parser, new[]{ "TickCounter", "TickStartTimestamp", "NodeStates" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.State.Types.NodeStatesAtTick.Types.NodeState), global::Elraria.Api.Mission.State.Types.NodeStatesAtTick.Types.NodeState.Parser, new[]{ "Result", "Error", "Id" }, null, null, null, null)})}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.Question), global::Elraria.Api.Mission.Question.Parser, new[]{ "Id", "Source", "Text", "Options", "ForAutonomousProcessing" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.AnswerQuestionRequest), global::Elraria.Api.Mission.AnswerQuestionRequest.Parser, new[]{ "Header", "QuestionId", "Code" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.AnswerQuestionResponse), global::Elraria.Api.Mission.AnswerQuestionResponse.Parser, new[]{ "Header", "Status" }, null, new[]{ typeof(global::Elraria.Api.Mission.AnswerQuestionResponse.Types.Status) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.MissionInfo), global::Elraria.Api.Mission.MissionInfo.Parser, new[]{ "Id", "Root" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.NodeInfo), global::Elraria.Api.Mission.NodeInfo.Parser, new[]{ "Id", "Name", "UserData", "Children" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.FailedNode), global::Elraria.Api.Mission.FailedNode.Parser, new[]{ "Name", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.PlayMissionRequest), global::Elraria.Api.Mission.PlayMissionRequest.Parser, new[]{ "Header", "PauseTime", "Leases", "Settings" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.PlaySettings), global::Elraria.Api.Mission.PlaySettings.Parser, new[]{ "VelocityLimit", "DisableDirectedExploration", "DisableAlternateRouteFinding" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.PlayMissionResponse), global::Elraria.Api.Mission.PlayMissionResponse.Parser, new[]{ "Header", "Status", "LeaseUseResults" }, null, new[]{ typeof(global::Elraria.Api.Mission.PlayMissionResponse.Types.Status) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.RestartMissionRequest), global::Elraria.Api.Mission.RestartMissionRequest.Parser, new[]{ "Header", "PauseTime", "Leases", "Settings" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.RestartMissionResponse), global::Elraria.Api.Mission.RestartMissionResponse.Parser, new[]{ "Header", "Status", "LeaseUseResults", "FailedNodes" }, null, new[]{ typeof(global::Elraria.Api.Mission.RestartMissionResponse.Types.Status) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.LoadMissionRequest), global::Elraria.Api.Mission.LoadMissionRequest.Parser, new[]{ "Header", "Root", "Leases" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.LoadMissionResponse), global::Elraria.Api.Mission.LoadMissionResponse.Parser, new[]{ "Header", "Status", "LeaseUseResults", "MissionInfo", "FailedNodes" }, null, new[]{ typeof(global::Elraria.Api.Mission.LoadMissionResponse.Types.Status) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.GetInfoRequest), global::Elraria.Api.Mission.GetInfoRequest.Parser, new[]{ "Header" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.GetInfoResponse), global::Elraria.Api.Mission.GetInfoResponse.Parser, new[]{ "Header", "MissionInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.PauseMissionRequest), global::Elraria.Api.Mission.PauseMissionRequest.Parser, new[]{ "Header", "Lease" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.PauseMissionResponse), global::Elraria.Api.Mission.PauseMissionResponse.Parser, new[]{ "Header", "Status", "LeaseUseResult" }, null, new[]{ typeof(global::Elraria.Api.Mission.PauseMissionResponse.Types.Status) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.StopMissionRequest), global::Elraria.Api.Mission.StopMissionRequest.Parser, new[]{ "Header", "Lease" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.StopMissionResponse), global::Elraria.Api.Mission.StopMissionResponse.Parser, new[]{ "Header", "Status", "LeaseUseResult" }, null, new[]{ typeof(global::Elraria.Api.Mission.StopMissionResponse.Types.Status) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.GetMissionRequest), global::Elraria.Api.Mission.GetMissionRequest.Parser, new[]{ "Header" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Elraria.Api.Mission.GetMissionResponse), global::Elraria.Api.Mission.GetMissionResponse.Parser, new[]{ "Header", "Root", "Id" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
