#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.Spot {
  /// <summary>
  /// Holds the wire descriptions of the four unary calls, which both the client class and the
  /// server binding below use. Changing a name or marshaller here changes what both ends send and
  /// expect.
  /// </summary>
  public static class SpotCheckService
  {
    /// <summary>
    /// Fully qualified service name. Together with a method name it forms the call path, for
    /// example "/elraria.api.spot.SpotCheckService/SpotCheckFeedback". It must match the server's
    /// proto package and service name exactly, or every call fails with status Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "elraria.api.spot.SpotCheckService";

    /// <summary>
    /// This serializer is shared by all eight marshallers below. Messages that support buffer
    /// writing go straight into the transport buffer, and all others go through an intermediate
    /// byte array.
    /// </summary>
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The size is computed and given to the context before anything is written, so the buffer
        // writer can supply room for the whole message. The message must not change between
        // CalculateSize and WriteTo, or the declared length and the written bytes would disagree.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // For a payload written through the buffer writer, the parameterless Complete is what ends
        // it.
        context.Complete();
        return;
      }
      // A message without buffer support is first turned into a fresh byte array, which costs one
      // full-size allocation per call.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// Evaluated once per message type T through the static generic class, so the interface check
      /// runs a single time per type rather than on every received message. It is true when T
      /// implements IBufferMessage, which lets the parser read the payload in place.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses straight from the received payload, which may be split across segments, with no
        // copy into one contiguous array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // This fallback copies the whole payload into a new array before parsing.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// There is one marshaller per message type, each pairing the shared serializer with that
    /// type's parser. The client and the server binding use the same instances, so both ends encode
    /// and decode a message the same way.
    /// </summary>
    static readonly grpc::Marshaller<global::Elraria.Api.Spot.SpotCheckCommandRequest> __Marshaller_elraria_api_spot_SpotCheckCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Spot.SpotCheckCommandRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Spot.SpotCheckCommandResponse> __Marshaller_elraria_api_spot_SpotCheckCommandResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Spot.SpotCheckCommandResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Spot.SpotCheckFeedbackRequest> __Marshaller_elraria_api_spot_SpotCheckFeedbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Spot.SpotCheckFeedbackRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Spot.SpotCheckFeedbackResponse> __Marshaller_elraria_api_spot_SpotCheckFeedbackResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Spot.SpotCheckFeedbackResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Spot.CameraCalibrationCommandRequest> __Marshaller_elraria_api_spot_CameraCalibrationCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Spot.CameraCalibrationCommandRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Spot.CameraCalibrationCommandResponse> __Marshaller_elraria_api_spot_CameraCalibrationCommandResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Spot.CameraCalibrationCommandResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Spot.CameraCalibrationFeedbackRequest> __Marshaller_elraria_api_spot_CameraCalibrationFeedbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Spot.CameraCalibrationFeedbackRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.Spot.CameraCalibrationFeedbackResponse> __Marshaller_elraria_api_spot_CameraCalibrationFeedbackResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.Spot.CameraCalibrationFeedbackResponse.Parser));

    /// <summary>
    /// Unary means exactly one request and one response per call. The string "SpotCheckCommand" is
    /// the name sent on the wire. Renaming the C# members leaves it unchanged, while changing the
    /// string alone stops the call from matching the server. The other three method descriptors
    /// below follow the same rule.
    /// </summary>
    static readonly grpc::Method<global::Elraria.Api.Spot.SpotCheckCommandRequest, global::Elraria.Api.Spot.SpotCheckCommandResponse> __Method_SpotCheckCommand = new grpc::Method<global::Elraria.Api.Spot.SpotCheckCommandRequest, global::Elraria.Api.Spot.SpotCheckCommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SpotCheckCommand",
        __Marshaller_elraria_api_spot_SpotCheckCommandRequest,
        __Marshaller_elraria_api_spot_SpotCheckCommandResponse);

    static readonly grpc::Method<global::Elraria.Api.Spot.SpotCheckFeedbackRequest, global::Elraria.Api.Spot.SpotCheckFeedbackResponse> __Method_SpotCheckFeedback = new grpc::Method<global::Elraria.Api.Spot.SpotCheckFeedbackRequest, global::Elraria.Api.Spot.SpotCheckFeedbackResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SpotCheckFeedback",
        __Marshaller_elraria_api_spot_SpotCheckFeedbackRequest,
        __Marshaller_elraria_api_spot_SpotCheckFeedbackResponse);

    static readonly grpc::Method<global::Elraria.Api.Spot.CameraCalibrationCommandRequest, global::Elraria.Api.Spot.CameraCalibrationCommandResponse> __Method_CameraCalibrationCommand = new grpc::Method<global::Elraria.Api.Spot.CameraCalibrationCommandRequest, global::Elraria.Api.Spot.CameraCalibrationCommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CameraCalibrationCommand",
        __Marshaller_elraria_api_spot_CameraCalibrationCommandRequest,
        __Marshaller_elraria_api_spot_CameraCalibrationCommandResponse);

    static readonly grpc::Method<global::Elraria.Api.Spot.CameraCalibrationFeedbackRequest, global::Elraria.Api.Spot.CameraCalibrationFeedbackResponse> __Method_CameraCalibrationFeedback = new grpc::Method<global::Elraria.Api.Spot.CameraCalibrationFeedbackRequest, global::Elraria.Api.Spot.CameraCalibrationFeedbackResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CameraCalibrationFeedback",
        __Marshaller_elraria_api_spot_CameraCalibrationFeedbackRequest,
        __Marshaller_elraria_api_spot_CameraCalibrationFeedbackResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 relies on this service being the first one declared in its proto file. Adding a
      // service ahead of it would make this return the wrong descriptor.
      get { return global::Elraria.Api.Spot.SpotCheckServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of SpotCheckService</summary>
    [grpc::BindServiceMethod(typeof(SpotCheckService), "BindService")]
    public abstract class SpotCheckServiceBase
    {
      /// <summary>
      ///SpotCheckCommand: This is used to command the spot check mechanism.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Spot.SpotCheckCommandResponse> SpotCheckCommand(global::Elraria.Api.Spot.SpotCheckCommandRequest request, grpc::ServerCallContext context)
      {
        // Any call a subclass does not override answers the client with status Unimplemented and
        // an empty detail string, so no handler code runs. The client sees this as an
        // RpcException.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///SpotCheckFeedback: This is used to get the current status for an ongoing spot check command.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Spot.SpotCheckFeedbackResponse> SpotCheckFeedback(global::Elraria.Api.Spot.SpotCheckFeedbackRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///CameraCalibrationCommand: This is used to command the service to record new camera calibrations after a successful spot check.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Spot.CameraCalibrationCommandResponse> CameraCalibrationCommand(global::Elraria.Api.Spot.CameraCalibrationCommandRequest request, grpc::ServerCallContext context)
      {
        // A server that offers recalibration has to override this. Otherwise it rejects every
        // request the same way as the other three defaults.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///CameraCalibrationFeedback: This is used to get the current status for an ongoing spot check command.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.Spot.CameraCalibrationFeedbackResponse> CameraCalibrationFeedback(global::Elraria.Api.Spot.CameraCalibrationFeedbackRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for SpotCheckService</summary>
    public class SpotCheckServiceClient : grpc::ClientBase<SpotCheckServiceClient>
    {
      /// <summary>Creates a new client for SpotCheckService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public SpotCheckServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for SpotCheckService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public SpotCheckServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected SpotCheckServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected SpotCheckServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      ///SpotCheckCommand: This is used to command the spot check mechanism.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Spot.SpotCheckCommandResponse SpotCheckCommand(global::Elraria.Api.Spot.SpotCheckCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A null deadline means the client sets no time limit, and the default token never
        // cancels. Called with no optional arguments, this can therefore wait indefinitely on a
        // server that does not answer.
        return SpotCheckCommand(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///SpotCheckCommand: This is used to command the spot check mechanism.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Spot.SpotCheckCommandResponse SpotCheckCommand(global::Elraria.Api.Spot.SpotCheckCommandRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the response arrives, the deadline passes or the token
        // cancels. Failures arrive as RpcException. On Unity's main thread this stalls the frame
        // for the whole round trip, so repeated polling fits the async variant better. The null
        // host leaves the host to the channel's target.
        return CallInvoker.BlockingUnaryCall(__Method_SpotCheckCommand, null, options, request);
      }
      /// <summary>
      ///SpotCheckCommand: This is used to command the spot check mechanism.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Spot.SpotCheckCommandResponse> SpotCheckCommandAsync(global::Elraria.Api.Spot.SpotCheckCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SpotCheckCommandAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///SpotCheckCommand: This is used to command the spot check mechanism.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Spot.SpotCheckCommandResponse> SpotCheckCommandAsync(global::Elraria.Api.Spot.SpotCheckCommandRequest request, grpc::CallOptions options)
      {
        // Returns at once without waiting for the server. Awaiting ResponseAsync on the returned
        // call yields the response, or throws RpcException if the call fails. Disposing the call
        // before it completes cancels it.
        return CallInvoker.AsyncUnaryCall(__Method_SpotCheckCommand, null, options, request);
      }
      /// <summary>
      ///SpotCheckFeedback: This is used to get the current status for an ongoing spot check command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Spot.SpotCheckFeedbackResponse SpotCheckFeedback(global::Elraria.Api.Spot.SpotCheckFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SpotCheckFeedback(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///SpotCheckFeedback: This is used to get the current status for an ongoing spot check command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Spot.SpotCheckFeedbackResponse SpotCheckFeedback(global::Elraria.Api.Spot.SpotCheckFeedbackRequest request, grpc::CallOptions options)
      {
        // Each progress poll is a separate unary call. This client keeps no state from one poll to
        // the next.
        return CallInvoker.BlockingUnaryCall(__Method_SpotCheckFeedback, null, options, request);
      }
      /// <summary>
      ///SpotCheckFeedback: This is used to get the current status for an ongoing spot check command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Spot.SpotCheckFeedbackResponse> SpotCheckFeedbackAsync(global::Elraria.Api.Spot.SpotCheckFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SpotCheckFeedbackAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///SpotCheckFeedback: This is used to get the current status for an ongoing spot check command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Spot.SpotCheckFeedbackResponse> SpotCheckFeedbackAsync(global::Elraria.Api.Spot.SpotCheckFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SpotCheckFeedback, null, options, request);
      }
      /// <summary>
      ///CameraCalibrationCommand: This is used to command the service to record new camera calibrations after a successful spot check.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Spot.CameraCalibrationCommandResponse CameraCalibrationCommand(global::Elraria.Api.Spot.CameraCalibrationCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CameraCalibrationCommand(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///CameraCalibrationCommand: This is used to command the service to record new camera calibrations after a successful spot check.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Spot.CameraCalibrationCommandResponse CameraCalibrationCommand(global::Elraria.Api.Spot.CameraCalibrationCommandRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_CameraCalibrationCommand, null, options, request);
      }
      /// <summary>
      ///CameraCalibrationCommand: This is used to command the service to record new camera calibrations after a successful spot check.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Spot.CameraCalibrationCommandResponse> CameraCalibrationCommandAsync(global::Elraria.Api.Spot.CameraCalibrationCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CameraCalibrationCommandAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///CameraCalibrationCommand: This is used to command the service to record new camera calibrations after a successful spot check.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Spot.CameraCalibrationCommandResponse> CameraCalibrationCommandAsync(global::Elraria.Api.Spot.CameraCalibrationCommandRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CameraCalibrationCommand, null, options, request);
      }
      /// <summary>
      ///CameraCalibrationFeedback: This is used to get the current status for an ongoing spot check command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Spot.CameraCalibrationFeedbackResponse CameraCalibrationFeedback(global::Elraria.Api.Spot.CameraCalibrationFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CameraCalibrationFeedback(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///CameraCalibrationFeedback: This is used to get the current status for an ongoing spot check command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.Spot.CameraCalibrationFeedbackResponse CameraCalibrationFeedback(global::Elraria.Api.Spot.CameraCalibrationFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_CameraCalibrationFeedback, null, options, request);
      }
      /// <summary>
      ///CameraCalibrationFeedback: This is used to get the current status for an ongoing spot check command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Spot.CameraCalibrationFeedbackResponse> CameraCalibrationFeedbackAsync(global::Elraria.Api.Spot.CameraCalibrationFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CameraCalibrationFeedbackAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///CameraCalibrationFeedback: This is used to get the current status for an ongoing spot check command.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.Spot.CameraCalibrationFeedbackResponse> CameraCalibrationFeedbackAsync(global::Elraria.Api.Spot.CameraCalibrationFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CameraCalibrationFeedback, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
      protected override SpotCheckServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this whenever it derives a client with changed configuration, for
        // example through WithHost. A subclass that does not override it gets instances of this
        // class back, not of the subclass.
        return new SpotCheckServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(SpotCheckServiceBase serviceImpl)
    {
      // serviceImpl must not be null here, because each method group needs an object to bind to,
      // so a null argument throws before any method is added. All four calls are always bound,
      // including any that still use the Unimplemented defaults.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SpotCheckCommand, serviceImpl.SpotCheckCommand)
          .AddMethod(__Method_SpotCheckFeedback, serviceImpl.SpotCheckFeedback)
          .AddMethod(__Method_CameraCalibrationCommand, serviceImpl.CameraCalibrationCommand)
          .AddMethod(__Method_CameraCalibrationFeedback, serviceImpl.CameraCalibrationFeedback).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, SpotCheckServiceBase serviceImpl)
    {
      // Unlike the overload above, this one accepts a null serviceImpl and registers each method
      // with a null handler, so a binder can collect the four call descriptors without any
      // implementation. A non-null serviceImpl binds all four handlers, in the same order as
      // above.
      serviceBinder.AddMethod(__Method_SpotCheckCommand, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Spot.SpotCheckCommandRequest, global::Elraria.Api.Spot.SpotCheckCommandResponse>(serviceImpl.SpotCheckCommand));
      serviceBinder.AddMethod(__Method_SpotCheckFeedback, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Spot.SpotCheckFeedbackRequest, global::Elraria.Api.Spot.SpotCheckFeedbackResponse>(serviceImpl.SpotCheckFeedback));
      serviceBinder.AddMethod(__Method_CameraCalibrationCommand, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Spot.CameraCalibrationCommandRequest, global::Elraria.Api.Spot.CameraCalibrationCommandResponse>(serviceImpl.CameraCalibrationCommand));
      serviceBinder.AddMethod(__Method_CameraCalibrationFeedback, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.Spot.CameraCalibrationFeedbackRequest, global::Elraria.Api.Spot.CameraCalibrationFeedbackResponse>(serviceImpl.CameraCalibrationFeedback));
    }

  }
}
#endregion
