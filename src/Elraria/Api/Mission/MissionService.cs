#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.Mission {
  /// <summary>
  ///Client and server bindings for the mission service.
  /// </summary>
  public static class MissionService
  {
    /// <summary>
    /// Together with each method name this forms the request path, for example
    /// "/elraria.api.mission.MissionService/LoadMission". Client and server must use the same
    /// string. A peer with a different string rejects every call with StatusCode.Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "elraria.api.mission.MissionService";

    /// <summary>
    /// Serializer shared by every marshaller below. Whichever path runs, the context must be
    /// completed exactly once.
    /// </summary>
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // The runtime type test is made on every message sent. Messages implementing IBufferMessage
      // are written without an intermediate array, and the rest use the array fallback below.
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The length set here must equal the number of bytes written next, and it must be set
        // before the buffer writer is requested, so the writer can size the payload.
        context.SetPayloadLength(message.CalculateSize());
        // Writes straight into the buffer supplied by gRPC, so no separate byte array is allocated
        // for the message.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // The parameterless Complete closes the buffer-writer path. The return keeps the fallback
        // below from completing the same context a second time, since each path must complete it
        // exactly once.
        context.Complete();
        return;
      }
      #endif
      // Fallback for messages without IBufferMessage. The whole message is first serialized into a
      // new array, which is then handed over in one piece. Complete with the array both supplies
      // the payload and closes the context.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// A static field in a generic class is initialized once per closed type. The reflection test
    /// therefore runs once for each message type, not on every received message.
    /// </summary>
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True exactly when T implements IBufferMessage. The value cannot change for a given T,
      /// which is why caching it in a static readonly field is sound.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Deserializer shared by every marshaller. The parser argument decides the message type, and
    /// the cached flag decides only how the payload bytes are read.
    /// </summary>
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Reads the flag cached per type, unlike the serializer, which tests the runtime object on
      // each call. Both choose only how the bytes are moved, never which message type is produced.
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses directly from the payload sequence, which may be split into segments, without
        // first copying it into one contiguous array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      // PayloadAsNewBuffer copies the whole payload into a fresh array on every call. Only message
      // types that lack IBufferMessage take this path.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// One marshaller per message type, each built once when this class is first used. Each pairs
    /// the shared serializer with that type's static Parser. Given the Parser of another type, it
    /// would decode the same bytes as the wrong message without any error.
    /// </summary>
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.LoadMissionRequest> __Marshaller_elraria_api_mission_LoadMissionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.LoadMissionRequest.Parser));
    /// <summary>
    /// This response marshaller is shared by LoadMission and LoadMissionAsChunks, since both
    /// methods return LoadMissionResponse.
    /// </summary>
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.LoadMissionResponse> __Marshaller_elraria_api_mission_LoadMissionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.LoadMissionResponse.Parser));
    /// <summary>
    /// DataChunk is in Elraria.Api, not Elraria.Api.Mission, and is the request type only of the
    /// chunked load.
    /// </summary>
    static readonly grpc::Marshaller<global::Elraria.Api.DataChunk> __Marshaller_elraria_api_DataChunk = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.DataChunk.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.PlayMissionRequest> __Marshaller_elraria_api_mission_PlayMissionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.PlayMissionRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.PlayMissionResponse> __Marshaller_elraria_api_mission_PlayMissionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.PlayMissionResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.PauseMissionRequest> __Marshaller_elraria_api_mission_PauseMissionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.PauseMissionRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.PauseMissionResponse> __Marshaller_elraria_api_mission_PauseMissionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.PauseMissionResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.StopMissionRequest> __Marshaller_elraria_api_mission_StopMissionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.StopMissionRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.StopMissionResponse> __Marshaller_elraria_api_mission_StopMissionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.StopMissionResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.RestartMissionRequest> __Marshaller_elraria_api_mission_RestartMissionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.RestartMissionRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.RestartMissionResponse> __Marshaller_elraria_api_mission_RestartMissionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.RestartMissionResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.GetStateRequest> __Marshaller_elraria_api_mission_GetStateRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.GetStateRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.GetStateResponse> __Marshaller_elraria_api_mission_GetStateResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.GetStateResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.GetInfoRequest> __Marshaller_elraria_api_mission_GetInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.GetInfoRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.GetInfoResponse> __Marshaller_elraria_api_mission_GetInfoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.GetInfoResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.GetMissionRequest> __Marshaller_elraria_api_mission_GetMissionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.GetMissionRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.GetMissionResponse> __Marshaller_elraria_api_mission_GetMissionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.GetMissionResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.AnswerQuestionRequest> __Marshaller_elraria_api_mission_AnswerQuestionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.AnswerQuestionRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Mission.AnswerQuestionResponse> __Marshaller_elraria_api_mission_AnswerQuestionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Mission.AnswerQuestionResponse.Parser));

    /// <summary>
    /// The method name string must equal the rpc name the server registers. The two marshallers
    /// must match the generic request and response types, or payloads are parsed as the wrong
    /// messages.
    /// </summary>
    static readonly grpc::Method<global::Elraria.Api.Mission.LoadMissionRequest, global::Elraria.Api.Mission.LoadMissionResponse> __Method_LoadMission = new grpc::Method<global::Elraria.Api.Mission.LoadMissionRequest, global::Elraria.Api.Mission.LoadMissionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadMission",
        __Marshaller_elraria_api_mission_LoadMissionRequest,
        __Marshaller_elraria_api_mission_LoadMissionResponse);

    /// <summary>
    /// ClientStreaming: the client sends any number of DataChunk messages and receives exactly one
    /// LoadMissionResponse, and only after it closes its side of the stream.
    /// </summary>
    static readonly grpc::Method<global::Elraria.Api.DataChunk, global::Elraria.Api.Mission.LoadMissionResponse> __Method_LoadMissionAsChunks = new grpc::Method<global::Elraria.Api.DataChunk, global::Elraria.Api.Mission.LoadMissionResponse>(
        grpc::MethodType.ClientStreaming,
        __ServiceName,
        "LoadMissionAsChunks",
        __Marshaller_elraria_api_DataChunk,
        __Marshaller_elraria_api_mission_LoadMissionResponse);

    static readonly grpc::Method<global::Elraria.Api.Mission.PlayMissionRequest, global::Elraria.Api.Mission.PlayMissionResponse> __Method_PlayMission = new grpc::Method<global::Elraria.Api.Mission.PlayMissionRequest, global::Elraria.Api.Mission.PlayMissionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PlayMission",
        __Marshaller_elraria_api_mission_PlayMissionRequest,
        __Marshaller_elraria_api_mission_PlayMissionResponse);

    static readonly grpc::Method<global::Elraria.Api.Mission.PauseMissionRequest, global::Elraria.Api.Mission.PauseMissionResponse> __Method_PauseMission = new grpc::Method<global::Elraria.Api.Mission.PauseMissionRequest, global::Elraria.Api.Mission.PauseMissionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PauseMission",
        __Marshaller_elraria_api_mission_PauseMissionRequest,
        __Marshaller_elraria_api_mission_PauseMissionResponse);

    static readonly grpc::Method<global::Elraria.Api.Mission.StopMissionRequest, global::Elraria.Api.Mission.StopMissionResponse> __Method_StopMission = new grpc::Method<global::Elraria.Api.Mission.StopMissionRequest, global::Elraria.Api.Mission.StopMissionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopMission",
        __Marshaller_elraria_api_mission_StopMissionRequest,
        __Marshaller_elraria_api_mission_StopMissionResponse);

    static readonly grpc::Method<global::Elraria.Api.Mission.RestartMissionRequest, global::Elraria.Api.Mission.RestartMissionResponse> __Method_RestartMission = new grpc::Method<global::Elraria.Api.Mission.RestartMissionRequest, global::Elraria.Api.Mission.RestartMissionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RestartMission",
        __Marshaller_elraria_api_mission_RestartMissionRequest,
        __Marshaller_elraria_api_mission_RestartMissionResponse);

    static readonly grpc::Method<global::Elraria.Api.Mission.GetStateRequest, global::Elraria.Api.Mission.GetStateResponse> __Method_GetState = new grpc::Method<global::Elraria.Api.Mission.GetStateRequest, global::Elraria.Api.Mission.GetStateResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetState",
        __Marshaller_elraria_api_mission_GetStateRequest,
        __Marshaller_elraria_api_mission_GetStateResponse);

    static readonly grpc::Method<global::Elraria.Api.Mission.GetInfoRequest, global::Elraria.Api.Mission.GetInfoResponse> __Method_GetInfo = new grpc::Method<global::Elraria.Api.Mission.GetInfoRequest, global::Elraria.Api.Mission.GetInfoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetInfo",
        __Marshaller_elraria_api_mission_GetInfoRequest,
        __Marshaller_elraria_api_mission_GetInfoResponse);

    static readonly grpc::Method<global::Elraria.Api.Mission.GetMissionRequest, global::Elraria.Api.Mission.GetMissionResponse> __Method_GetMission = new grpc::Method<global::Elraria.Api.Mission.GetMissionRequest, global::Elraria.Api.Mission.GetMissionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMission",
        __Marshaller_elraria_api_mission_GetMissionRequest,
        __Marshaller_elraria_api_mission_GetMissionResponse);

    static readonly grpc::Method<global::Elraria.Api.Mission.AnswerQuestionRequest, global::Elraria.Api.Mission.AnswerQuestionResponse> __Method_AnswerQuestion = new grpc::Method<global::Elraria.Api.Mission.AnswerQuestionRequest, global::Elraria.Api.Mission.AnswerQuestionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AnswerQuestion",
        __Marshaller_elraria_api_mission_AnswerQuestionRequest,
        __Marshaller_elraria_api_mission_AnswerQuestionResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Services[0] ties this descriptor to the first service declared in the reflection file
      // descriptor. If another service were declared ahead of it there, this getter would return
      // that service, while every call would still work because calls route by name, not by this
      // index.
      get { return global::Elraria.Api.Mission.MissionServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of MissionService</summary>
    [grpc::BindServiceMethod(typeof(MissionService), "BindService")]
    public abstract class MissionServiceBase
    {
      /// <summary>
      /// Load a mission.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Mission.LoadMissionResponse> LoadMission(global::Elraria.Api.Mission.LoadMissionRequest request, grpc::ServerCallContext context)
      {
        // A method left unoverridden answers the client with StatusCode.Unimplemented and an empty
        // detail, instead of leaving the call hanging. An override replaces this throw and must
        // not call the base method.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Load a mission file in chunks.
      /// </summary>
      /// <param name="requestStream">Used for reading requests from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Mission.LoadMissionResponse> LoadMissionAsChunks(grpc::IAsyncStreamReader<global::Elraria.Api.DataChunk> requestStream, grpc::ServerCallContext context)
      {
        // The request stream is never read here. An override has to read chunks until MoveNext
        // returns false before it builds its single response.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Play a loaded mission.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Mission.PlayMissionResponse> PlayMission(global::Elraria.Api.Mission.PlayMissionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Pause a playing mission.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Mission.PauseMissionResponse> PauseMission(global::Elraria.Api.Mission.PauseMissionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Stop playing a mission.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Mission.StopMissionResponse> StopMission(global::Elraria.Api.Mission.StopMissionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Restart a loaded mission.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Mission.RestartMissionResponse> RestartMission(global::Elraria.Api.Mission.RestartMissionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Get the state of the mission service
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Mission.GetStateResponse> GetState(global::Elraria.Api.Mission.GetStateRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Get the basic information of the mission service
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Mission.GetInfoResponse> GetInfo(global::Elraria.Api.Mission.GetInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Gets the current loaded mission.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Mission.GetMissionResponse> GetMission(global::Elraria.Api.Mission.GetMissionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Answers a question asked by a mission that is currently playing.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Mission.AnswerQuestionResponse> AnswerQuestion(global::Elraria.Api.Mission.AnswerQuestionRequest request, grpc::ServerCallContext context)
      {
        // A server that leaves this unoverridden rejects every answer with Unimplemented, whatever
        // question a running mission is waiting on.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for MissionService</summary>
    public class MissionServiceClient : grpc::ClientBase<MissionServiceClient>
    {
      /// <summary>Creates a new client for MissionService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public MissionServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for MissionService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public MissionServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected MissionServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected MissionServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Load a mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.LoadMissionResponse LoadMission(global::Elraria.Api.Mission.LoadMissionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments into CallOptions. A null deadline gives the call no
        // deadline, and a default token can never cancel it, so a call to an unresponsive server
        // can wait indefinitely.
        return LoadMission(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Load a mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.LoadMissionResponse LoadMission(global::Elraria.Api.Mission.LoadMissionRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the response arrives or the call fails, and failures are
        // thrown as RpcException. Called from Unity's main thread, this stalls the frame for the
        // whole round trip.
        return CallInvoker.BlockingUnaryCall(__Method_LoadMission, null, options, request);
      }
      /// <summary>
      /// Load a mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.LoadMissionResponse> LoadMissionAsync(global::Elraria.Api.Mission.LoadMissionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadMissionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Load a mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.LoadMissionResponse> LoadMissionAsync(global::Elraria.Api.Mission.LoadMissionRequest request, grpc::CallOptions options)
      {
        // Returns at once without waiting for the server. The result is read by awaiting
        // ResponseAsync, and a failed call surfaces as RpcException at that await. A null host
        // leaves the target to the channel or invoker.
        return CallInvoker.AsyncUnaryCall(__Method_LoadMission, null, options, request);
      }
      /// <summary>
      /// Load a mission file in chunks.
      /// </summary>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncClientStreamingCall<global::Elraria.Api.DataChunk, global::Elraria.Api.Mission.LoadMissionResponse> LoadMissionAsChunks(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The deadline and token apply to the whole stream, not to each chunk. A deadline too
        // short for a large mission ends the upload partway with DeadlineExceeded, and the server
        // receives no complete mission.
        return LoadMissionAsChunks(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Load a mission file in chunks.
      /// </summary>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncClientStreamingCall<global::Elraria.Api.DataChunk, global::Elraria.Api.Mission.LoadMissionResponse> LoadMissionAsChunks(grpc::CallOptions options)
      {
        // There is no request argument. Chunks are sent through RequestStream.WriteAsync, one
        // write at a time, awaiting each before the next. RequestStream.CompleteAsync must then be
        // called. Otherwise the server keeps waiting for more chunks and ResponseAsync does not
        // finish until the deadline or cancellation ends the call.
        return CallInvoker.AsyncClientStreamingCall(__Method_LoadMissionAsChunks, null, options);
      }
      /// <summary>
      /// Play a loaded mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.PlayMissionResponse PlayMission(global::Elraria.Api.Mission.PlayMissionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PlayMission(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Play a loaded mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.PlayMissionResponse PlayMission(global::Elraria.Api.Mission.PlayMissionRequest request, grpc::CallOptions options)
      {
        // Blocks like LoadMission does. A refused or failed play request arrives as an
        // RpcException, not as a response object.
        return CallInvoker.BlockingUnaryCall(__Method_PlayMission, null, options, request);
      }
      /// <summary>
      /// Play a loaded mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.PlayMissionResponse> PlayMissionAsync(global::Elraria.Api.Mission.PlayMissionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PlayMissionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Play a loaded mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.PlayMissionResponse> PlayMissionAsync(global::Elraria.Api.Mission.PlayMissionRequest request, grpc::CallOptions options)
      {
        // The returned call object is disposable. Disposing it before the response arrives cancels
        // the call, and disposing it after completion does nothing.
        return CallInvoker.AsyncUnaryCall(__Method_PlayMission, null, options, request);
      }
      /// <summary>
      /// Pause a playing mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.PauseMissionResponse PauseMission(global::Elraria.Api.Mission.PauseMissionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PauseMission(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Pause a playing mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.PauseMissionResponse PauseMission(global::Elraria.Api.Mission.PauseMissionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_PauseMission, null, options, request);
      }
      /// <summary>
      /// Pause a playing mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.PauseMissionResponse> PauseMissionAsync(global::Elraria.Api.Mission.PauseMissionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PauseMissionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Pause a playing mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.PauseMissionResponse> PauseMissionAsync(global::Elraria.Api.Mission.PauseMissionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_PauseMission, null, options, request);
      }
      /// <summary>
      /// Stop playing a mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.StopMissionResponse StopMission(global::Elraria.Api.Mission.StopMissionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopMission(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Stop playing a mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.StopMissionResponse StopMission(global::Elraria.Api.Mission.StopMissionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_StopMission, null, options, request);
      }
      /// <summary>
      /// Stop playing a mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.StopMissionResponse> StopMissionAsync(global::Elraria.Api.Mission.StopMissionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopMissionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Stop playing a mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.StopMissionResponse> StopMissionAsync(global::Elraria.Api.Mission.StopMissionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StopMission, null, options, request);
      }
      /// <summary>
      /// Restart a loaded mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.RestartMissionResponse RestartMission(global::Elraria.Api.Mission.RestartMissionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RestartMission(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Restart a loaded mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.RestartMissionResponse RestartMission(global::Elraria.Api.Mission.RestartMissionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RestartMission, null, options, request);
      }
      /// <summary>
      /// Restart a loaded mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.RestartMissionResponse> RestartMissionAsync(global::Elraria.Api.Mission.RestartMissionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RestartMissionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Restart a loaded mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.RestartMissionResponse> RestartMissionAsync(global::Elraria.Api.Mission.RestartMissionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RestartMission, null, options, request);
      }
      /// <summary>
      /// Get the state of the mission service
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.GetStateResponse GetState(global::Elraria.Api.Mission.GetStateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetState(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the state of the mission service
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.GetStateResponse GetState(global::Elraria.Api.Mission.GetStateRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetState, null, options, request);
      }
      /// <summary>
      /// Get the state of the mission service
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.GetStateResponse> GetStateAsync(global::Elraria.Api.Mission.GetStateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetStateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the state of the mission service
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.GetStateResponse> GetStateAsync(global::Elraria.Api.Mission.GetStateRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetState, null, options, request);
      }
      /// <summary>
      /// Get the basic information of the mission service
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.GetInfoResponse GetInfo(global::Elraria.Api.Mission.GetInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the basic information of the mission service
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.GetInfoResponse GetInfo(global::Elraria.Api.Mission.GetInfoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetInfo, null, options, request);
      }
      /// <summary>
      /// Get the basic information of the mission service
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.GetInfoResponse> GetInfoAsync(global::Elraria.Api.Mission.GetInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get the basic information of the mission service
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.GetInfoResponse> GetInfoAsync(global::Elraria.Api.Mission.GetInfoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetInfo, null, options, request);
      }
      /// <summary>
      /// Gets the current loaded mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.GetMissionResponse GetMission(global::Elraria.Api.Mission.GetMissionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMission(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets the current loaded mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.GetMissionResponse GetMission(global::Elraria.Api.Mission.GetMissionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetMission, null, options, request);
      }
      /// <summary>
      /// Gets the current loaded mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.GetMissionResponse> GetMissionAsync(global::Elraria.Api.Mission.GetMissionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMissionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets the current loaded mission.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.GetMissionResponse> GetMissionAsync(global::Elraria.Api.Mission.GetMissionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetMission, null, options, request);
      }
      /// <summary>
      /// Answers a question asked by a mission that is currently playing.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.AnswerQuestionResponse AnswerQuestion(global::Elraria.Api.Mission.AnswerQuestionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AnswerQuestion(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Answers a question asked by a mission that is currently playing.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Mission.AnswerQuestionResponse AnswerQuestion(global::Elraria.Api.Mission.AnswerQuestionRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread like the other synchronous methods. Use AnswerQuestionAsync to
        // answer without stalling the caller.
        return CallInvoker.BlockingUnaryCall(__Method_AnswerQuestion, null, options, request);
      }
      /// <summary>
      /// Answers a question asked by a mission that is currently playing.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.AnswerQuestionResponse> AnswerQuestionAsync(global::Elraria.Api.Mission.AnswerQuestionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AnswerQuestionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Answers a question asked by a mission that is currently playing.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Mission.AnswerQuestionResponse> AnswerQuestionAsync(global::Elraria.Api.Mission.AnswerQuestionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AnswerQuestion, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override MissionServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a configured copy, for example one with
        // interceptors. Returning this type keeps the mission methods available on that copy.
        return new MissionServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(MissionServiceBase serviceImpl)
    {
      // Each handler is bound from a method group on serviceImpl, so a null serviceImpl throws
      // NullReferenceException here. The overload below accepts null.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_LoadMission, serviceImpl.LoadMission)
          .AddMethod(__Method_LoadMissionAsChunks, serviceImpl.LoadMissionAsChunks)
          .AddMethod(__Method_PlayMission, serviceImpl.PlayMission)
          .AddMethod(__Method_PauseMission, serviceImpl.PauseMission)
          .AddMethod(__Method_StopMission, serviceImpl.StopMission)
          .AddMethod(__Method_RestartMission, serviceImpl.RestartMission)
          .AddMethod(__Method_GetState, serviceImpl.GetState)
          .AddMethod(__Method_GetInfo, serviceImpl.GetInfo)
          .AddMethod(__Method_GetMission, serviceImpl.GetMission)
          .AddMethod(__Method_AnswerQuestion, serviceImpl.AnswerQuestion).Build();
    }

    /// <summary>Registers the service methods with a service binder; a null implementation registers the methods without handlers.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, MissionServiceBase serviceImpl)
    {
      // A null serviceImpl still registers each method descriptor, with a null handler. The
      // delegate kind must agree with the descriptor's MethodType, which is UnaryServerMethod for
      // the unary methods.
      serviceBinder.AddMethod(__Method_LoadMission, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Mission.LoadMissionRequest, global::Elraria.Api.Mission.LoadMissionResponse>(serviceImpl.LoadMission));
      // ClientStreamingServerMethod matches the ClientStreaming type declared for
      // LoadMissionAsChunks. This is the only method bound with a different delegate kind.
      serviceBinder.AddMethod(__Method_LoadMissionAsChunks, serviceImpl == null ? null : new grpc::ClientStreamingServerMethod<global::Elraria.Api.DataChunk, global::Elraria.Api.Mission.LoadMissionResponse>(serviceImpl.LoadMissionAsChunks));
      serviceBinder.AddMethod(__Method_PlayMission, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Mission.PlayMissionRequest, global::Elraria.Api.Mission.PlayMissionResponse>(serviceImpl.PlayMission));
      serviceBinder.AddMethod(__Method_PauseMission, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Mission.PauseMissionRequest, global::Elraria.Api.Mission.PauseMissionResponse>(serviceImpl.PauseMission));
      serviceBinder.AddMethod(__Method_StopMission, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Mission.StopMissionRequest, global::Elraria.Api.Mission.StopMissionResponse>(serviceImpl.StopMission));
      serviceBinder.AddMethod(__Method_RestartMission, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Mission.RestartMissionRequest, global::Elraria.Api.Mission.RestartMissionResponse>(serviceImpl.RestartMission));
      serviceBinder.AddMethod(__Method_GetState, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Mission.GetStateRequest, global::Elraria.Api.Mission.GetStateResponse>(serviceImpl.GetState));
      serviceBinder.AddMethod(__Method_GetInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Mission.GetInfoRequest, global::Elraria.Api.Mission.GetInfoResponse>(serviceImpl.GetInfo));
      serviceBinder.AddMethod(__Method_GetMission, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Mission.GetMissionRequest, global::Elraria.Api.Mission.GetMissionResponse>(serviceImpl.GetMission));
      serviceBinder.AddMethod(__Method_AnswerQuestion, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Mission.AnswerQuestionRequest, global::Elraria.Api.Mission.AnswerQuestionResponse>(serviceImpl.AnswerQuestion));
    }

  }
}
#endregion
