#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.SpotCam {
  /// <summary>
  /// PtzService provides an interface for controlling the Spot CAM PTZ.
  /// </summary>
  public static partial class PtzService
  {
    static readonly string __ServiceName = "elraria.api.spot_cam.PtzService";

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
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

    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetPtzPositionRequest> __Marshaller_elraria_api_spot_cam_SetPtzPositionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetPtzPositionRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetPtzPositionResponse> __Marshaller_elraria_api_spot_cam_SetPtzPositionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetPtzPositionResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetPtzPositionRequest> __Marshaller_elraria_api_spot_cam_GetPtzPositionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetPtzPositionRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetPtzPositionResponse> __Marshaller_elraria_api_spot_cam_GetPtzPositionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetPtzPositionResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetPtzVelocityRequest> __Marshaller_elraria_api_spot_cam_SetPtzVelocityRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetPtzVelocityRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetPtzVelocityResponse> __Marshaller_elraria_api_spot_cam_SetPtzVelocityResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetPtzVelocityResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetPtzVelocityRequest> __Marshaller_elraria_api_spot_cam_GetPtzVelocityRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetPtzVelocityRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetPtzVelocityResponse> __Marshaller_elraria_api_spot_cam_GetPtzVelocityResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetPtzVelocityResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.ListPtzRequest> __Marshaller_elraria_api_spot_cam_ListPtzRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.ListPtzRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.ListPtzResponse> __Marshaller_elraria_api_spot_cam_ListPtzResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.ListPtzResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.InitializeLensRequest> __Marshaller_elraria_api_spot_cam_InitializeLensRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.InitializeLensRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.InitializeLensResponse> __Marshaller_elraria_api_spot_cam_InitializeLensResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.InitializeLensResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.SpotCam.SetPtzPositionRequest, global::Elraria.Api.SpotCam.SetPtzPositionResponse> __Method_SetPtzPosition = new grpc::Method<global::Elraria.Api.SpotCam.SetPtzPositionRequest, global::Elraria.Api.SpotCam.SetPtzPositionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetPtzPosition",
        __Marshaller_elraria_api_spot_cam_SetPtzPositionRequest,
        __Marshaller_elraria_api_spot_cam_SetPtzPositionResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.GetPtzPositionRequest, global::Elraria.Api.SpotCam.GetPtzPositionResponse> __Method_GetPtzPosition = new grpc::Method<global::Elraria.Api.SpotCam.GetPtzPositionRequest, global::Elraria.Api.SpotCam.GetPtzPositionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPtzPosition",
        __Marshaller_elraria_api_spot_cam_GetPtzPositionRequest,
        __Marshaller_elraria_api_spot_cam_GetPtzPositionResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.SetPtzVelocityRequest, global::Elraria.Api.SpotCam.SetPtzVelocityResponse> __Method_SetPtzVelocity = new grpc::Method<global::Elraria.Api.SpotCam.SetPtzVelocityRequest, global::Elraria.Api.SpotCam.SetPtzVelocityResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetPtzVelocity",
        __Marshaller_elraria_api_spot_cam_SetPtzVelocityRequest,
        __Marshaller_elraria_api_spot_cam_SetPtzVelocityResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.GetPtzVelocityRequest, global::Elraria.Api.SpotCam.GetPtzVelocityResponse> __Method_GetPtzVelocity = new grpc::Method<global::Elraria.Api.SpotCam.GetPtzVelocityRequest, global::Elraria.Api.SpotCam.GetPtzVelocityResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPtzVelocity",
        __Marshaller_elraria_api_spot_cam_GetPtzVelocityRequest,
        __Marshaller_elraria_api_spot_cam_GetPtzVelocityResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.ListPtzRequest, global::Elraria.Api.SpotCam.ListPtzResponse> __Method_ListPtz = new grpc::Method<global::Elraria.Api.SpotCam.ListPtzRequest, global::Elraria.Api.SpotCam.ListPtzResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListPtz",
        __Marshaller_elraria_api_spot_cam_ListPtzRequest,
        __Marshaller_elraria_api_spot_cam_ListPtzResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.InitializeLensRequest, global::Elraria.Api.SpotCam.InitializeLensResponse> __Method_InitializeLens = new grpc::Method<global::Elraria.Api.SpotCam.InitializeLensRequest, global::Elraria.Api.SpotCam.InitializeLensResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeLens",
        __Marshaller_elraria_api_spot_cam_InitializeLensRequest,
        __Marshaller_elraria_api_spot_cam_InitializeLensResponse);

    /// <summary>Descriptor for ptz service.</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.SpotCam.ServiceReflection.Descriptor.Services[5]; }
    }

    /// <summary>Base class for server-side implementations of PtzService</summary>
    [grpc::BindServiceMethod(typeof(PtzService), nameof(BindService))]
    public abstract partial class PtzServiceBase
    {
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.SetPtzPositionResponse> SetPtzPosition(global::Elraria.Api.SpotCam.SetPtzPositionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.GetPtzPositionResponse> GetPtzPosition(global::Elraria.Api.SpotCam.GetPtzPositionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.SetPtzVelocityResponse> SetPtzVelocity(global::Elraria.Api.SpotCam.SetPtzVelocityRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.GetPtzVelocityResponse> GetPtzVelocity(global::Elraria.Api.SpotCam.GetPtzVelocityRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.ListPtzResponse> ListPtz(global::Elraria.Api.SpotCam.ListPtzRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.InitializeLensResponse> InitializeLens(global::Elraria.Api.SpotCam.InitializeLensRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
    }

    /// <summary>Client for PtzService</summary>
    public partial class PtzServiceClient : grpc::ClientBase<PtzServiceClient>
    {
      /// <summary>Creates a new client for PtzService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public PtzServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for PtzService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public PtzServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected PtzServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected PtzServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetPtzPositionResponse SetPtzPosition(global::Elraria.Api.SpotCam.SetPtzPositionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetPtzPosition(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetPtzPositionResponse SetPtzPosition(global::Elraria.Api.SpotCam.SetPtzPositionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetPtzPosition, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetPtzPositionResponse> SetPtzPositionAsync(global::Elraria.Api.SpotCam.SetPtzPositionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetPtzPositionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetPtzPositionResponse> SetPtzPositionAsync(global::Elraria.Api.SpotCam.SetPtzPositionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetPtzPosition, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetPtzPositionResponse GetPtzPosition(global::Elraria.Api.SpotCam.GetPtzPositionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPtzPosition(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetPtzPositionResponse GetPtzPosition(global::Elraria.Api.SpotCam.GetPtzPositionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPtzPosition, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetPtzPositionResponse> GetPtzPositionAsync(global::Elraria.Api.SpotCam.GetPtzPositionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPtzPositionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetPtzPositionResponse> GetPtzPositionAsync(global::Elraria.Api.SpotCam.GetPtzPositionRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPtzPosition, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetPtzVelocityResponse SetPtzVelocity(global::Elraria.Api.SpotCam.SetPtzVelocityRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetPtzVelocity(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.SetPtzVelocityResponse SetPtzVelocity(global::Elraria.Api.SpotCam.SetPtzVelocityRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetPtzVelocity, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetPtzVelocityResponse> SetPtzVelocityAsync(global::Elraria.Api.SpotCam.SetPtzVelocityRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetPtzVelocityAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetPtzVelocityResponse> SetPtzVelocityAsync(global::Elraria.Api.SpotCam.SetPtzVelocityRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetPtzVelocity, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetPtzVelocityResponse GetPtzVelocity(global::Elraria.Api.SpotCam.GetPtzVelocityRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPtzVelocity(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.GetPtzVelocityResponse GetPtzVelocity(global::Elraria.Api.SpotCam.GetPtzVelocityRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPtzVelocity, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetPtzVelocityResponse> GetPtzVelocityAsync(global::Elraria.Api.SpotCam.GetPtzVelocityRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPtzVelocityAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetPtzVelocityResponse> GetPtzVelocityAsync(global::Elraria.Api.SpotCam.GetPtzVelocityRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPtzVelocity, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.ListPtzResponse ListPtz(global::Elraria.Api.SpotCam.ListPtzRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListPtz(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.ListPtzResponse ListPtz(global::Elraria.Api.SpotCam.ListPtzRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ListPtz, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.ListPtzResponse> ListPtzAsync(global::Elraria.Api.SpotCam.ListPtzRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListPtzAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.ListPtzResponse> ListPtzAsync(global::Elraria.Api.SpotCam.ListPtzRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ListPtz, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.InitializeLensResponse InitializeLens(global::Elraria.Api.SpotCam.InitializeLensRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeLens(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.SpotCam.InitializeLensResponse InitializeLens(global::Elraria.Api.SpotCam.InitializeLensRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_InitializeLens, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.InitializeLensResponse> InitializeLensAsync(global::Elraria.Api.SpotCam.InitializeLensRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeLensAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.InitializeLensResponse> InitializeLensAsync(global::Elraria.Api.SpotCam.InitializeLensRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitializeLens, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0068:Use recommended dispose pattern", Justification = "ClientBase._Instantiate locally constructs the instance to pass to ClientBase(ClientBaseConfiguration configuration), so this will handle disposing.")]
      protected override PtzServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new PtzServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(PtzServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SetPtzPosition, serviceImpl.SetPtzPosition)
          .AddMethod(__Method_GetPtzPosition, serviceImpl.GetPtzPosition)
          .AddMethod(__Method_SetPtzVelocity, serviceImpl.SetPtzVelocity)
          .AddMethod(__Method_GetPtzVelocity, serviceImpl.GetPtzVelocity)
          .AddMethod(__Method_ListPtz, serviceImpl.ListPtz)
          .AddMethod(__Method_InitializeLens, serviceImpl.InitializeLens).Build();
    }

    /// <summary>Register service method with the service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, PtzServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_SetPtzPosition, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.SetPtzPositionRequest, global::Elraria.Api.SpotCam.SetPtzPositionResponse>(serviceImpl.SetPtzPosition));
      serviceBinder.AddMethod(__Method_GetPtzPosition, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.GetPtzPositionRequest, global::Elraria.Api.SpotCam.GetPtzPositionResponse>(serviceImpl.GetPtzPosition));
      serviceBinder.AddMethod(__Method_SetPtzVelocity, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.SetPtzVelocityRequest, global::Elraria.Api.SpotCam.SetPtzVelocityResponse>(serviceImpl.SetPtzVelocity));
      serviceBinder.AddMethod(__Method_GetPtzVelocity, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.GetPtzVelocityRequest, global::Elraria.Api.SpotCam.GetPtzVelocityResponse>(serviceImpl.GetPtzVelocity));
      serviceBinder.AddMethod(__Method_ListPtz, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.ListPtzRequest, global::Elraria.Api.SpotCam.ListPtzResponse>(serviceImpl.ListPtz));
      serviceBinder.AddMethod(__Method_InitializeLens, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.InitializeLensRequest, global::Elraria.Api.SpotCam.InitializeLensResponse>(serviceImpl.InitializeLens));
    }

  }
}
#endregion
