#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api {
  /// <summary>
  /// Service for annotating data collected from the robot.
  /// Service Name: elraria.api.LogAnnotationService
  /// </summary>
  public static class LogAnnotationService
  {
    static readonly string __ServiceName = "elraria.api.LogAnnotationService";

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2252:Opt into preview features before using them", Justification = "Grpc.Tools issue.")]
    static readonly grpc::Marshaller<global::Elraria.Api.AddLogAnnotationRequest> __Marshaller_elraria_api_AddLogAnnotationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.AddLogAnnotationRequest.Parser));
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2252:Opt into preview features before using them", Justification = "Grpc.Tools issue.")]
    static readonly grpc::Marshaller<global::Elraria.Api.AddLogAnnotationResponse> __Marshaller_elraria_api_AddLogAnnotationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.AddLogAnnotationResponse.Parser));

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2252:Opt into preview features before using them", Justification = "Grpc.Tools issue.")]
    static readonly grpc::Method<global::Elraria.Api.AddLogAnnotationRequest, global::Elraria.Api.AddLogAnnotationResponse> __Method_AddLogAnnotation = new grpc::Method<global::Elraria.Api.AddLogAnnotationRequest, global::Elraria.Api.AddLogAnnotationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddLogAnnotation",
        __Marshaller_elraria_api_AddLogAnnotationRequest,
        __Marshaller_elraria_api_AddLogAnnotationResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.LogAnnotationServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of LogAnnotationService</summary>
    [grpc::BindServiceMethod(typeof(LogAnnotationService), "BindService")]
    public abstract class LogAnnotationServiceBase
    {
      /// <summary>
      /// Adds a set of timestamped key-value pairs that will be embedded in the
      /// target service.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.AddLogAnnotationResponse> AddLogAnnotation(global::Elraria.Api.AddLogAnnotationRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for LogAnnotationService</summary>
    public class LogAnnotationServiceClient : grpc::ClientBase<LogAnnotationServiceClient>
    {
      /// <summary>Creates a new client for LogAnnotationService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public LogAnnotationServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for LogAnnotationService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public LogAnnotationServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected LogAnnotationServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected LogAnnotationServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Adds a set of timestamped key-value pairs that will be embedded in the
      /// target service.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.AddLogAnnotationResponse AddLogAnnotation(global::Elraria.Api.AddLogAnnotationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddLogAnnotation(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Adds a set of timestamped key-value pairs that will be embedded in the
      /// target service.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.AddLogAnnotationResponse AddLogAnnotation(global::Elraria.Api.AddLogAnnotationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AddLogAnnotation, null, options, request);
      }
      /// <summary>
      /// Adds a set of timestamped key-value pairs that will be embedded in the
      /// target service.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.AddLogAnnotationResponse> AddLogAnnotationAsync(global::Elraria.Api.AddLogAnnotationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddLogAnnotationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Adds a set of timestamped key-value pairs that will be embedded in the
      /// target service.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.AddLogAnnotationResponse> AddLogAnnotationAsync(global::Elraria.Api.AddLogAnnotationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AddLogAnnotation, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2252:Opt into preview features before using them", Justification = "Grpc.Tools issue.")]
      protected override LogAnnotationServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new LogAnnotationServiceClient(configuration);
      }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2252:Opt into preview features before using them", Justification = "Grpc.Tools issue.")]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      #endif
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2252:Opt into preview features before using them", Justification = "Grpc.Tools issue.")]
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2252:Opt into preview features before using them", Justification = "Grpc.Tools issue.")]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2252:Opt into preview features before using them", Justification = "Grpc.Tools issue.")]
    public static grpc::ServerServiceDefinition BindService(LogAnnotationServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_AddLogAnnotation, serviceImpl.AddLogAnnotation).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2252:Opt into preview features before using them", Justification = "Grpc.Tools issue.")]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, LogAnnotationServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_AddLogAnnotation, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.AddLogAnnotationRequest, global::Elraria.Api.AddLogAnnotationResponse>(serviceImpl.AddLogAnnotation));
    }

  }
}
#endregion
