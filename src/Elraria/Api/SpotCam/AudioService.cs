#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.SpotCam {
  public static class AudioService
  {
    static readonly string __ServiceName = "elraria.api.spot_cam.AudioService";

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

    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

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

    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.PlaySoundRequest> __Marshaller_elraria_api_spot_cam_PlaySoundRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.PlaySoundRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.PlaySoundResponse> __Marshaller_elraria_api_spot_cam_PlaySoundResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.PlaySoundResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.LoadSoundRequest> __Marshaller_elraria_api_spot_cam_LoadSoundRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.LoadSoundRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.LoadSoundResponse> __Marshaller_elraria_api_spot_cam_LoadSoundResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.LoadSoundResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.DeleteSoundRequest> __Marshaller_elraria_api_spot_cam_DeleteSoundRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.DeleteSoundRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.DeleteSoundResponse> __Marshaller_elraria_api_spot_cam_DeleteSoundResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.DeleteSoundResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.ListSoundsRequest> __Marshaller_elraria_api_spot_cam_ListSoundsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.ListSoundsRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.ListSoundsResponse> __Marshaller_elraria_api_spot_cam_ListSoundsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.ListSoundsResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetVolumeRequest> __Marshaller_elraria_api_spot_cam_SetVolumeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetVolumeRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetVolumeResponse> __Marshaller_elraria_api_spot_cam_SetVolumeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetVolumeResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetVolumeRequest> __Marshaller_elraria_api_spot_cam_GetVolumeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetVolumeRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetVolumeResponse> __Marshaller_elraria_api_spot_cam_GetVolumeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetVolumeResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetAudioCaptureChannelRequest> __Marshaller_elraria_api_spot_cam_SetAudioCaptureChannelRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetAudioCaptureChannelRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetAudioCaptureChannelResponse> __Marshaller_elraria_api_spot_cam_SetAudioCaptureChannelResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetAudioCaptureChannelResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetAudioCaptureChannelRequest> __Marshaller_elraria_api_spot_cam_GetAudioCaptureChannelRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetAudioCaptureChannelRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetAudioCaptureChannelResponse> __Marshaller_elraria_api_spot_cam_GetAudioCaptureChannelResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetAudioCaptureChannelResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetAudioCaptureGainRequest> __Marshaller_elraria_api_spot_cam_SetAudioCaptureGainRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetAudioCaptureGainRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.SetAudioCaptureGainResponse> __Marshaller_elraria_api_spot_cam_SetAudioCaptureGainResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.SetAudioCaptureGainResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetAudioCaptureGainRequest> __Marshaller_elraria_api_spot_cam_GetAudioCaptureGainRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetAudioCaptureGainRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SpotCam.GetAudioCaptureGainResponse> __Marshaller_elraria_api_spot_cam_GetAudioCaptureGainResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SpotCam.GetAudioCaptureGainResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.SpotCam.PlaySoundRequest, global::Elraria.Api.SpotCam.PlaySoundResponse> __Method_PlaySound = new grpc::Method<global::Elraria.Api.SpotCam.PlaySoundRequest, global::Elraria.Api.SpotCam.PlaySoundResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PlaySound",
        __Marshaller_elraria_api_spot_cam_PlaySoundRequest,
        __Marshaller_elraria_api_spot_cam_PlaySoundResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.LoadSoundRequest, global::Elraria.Api.SpotCam.LoadSoundResponse> __Method_LoadSound = new grpc::Method<global::Elraria.Api.SpotCam.LoadSoundRequest, global::Elraria.Api.SpotCam.LoadSoundResponse>(
        grpc::MethodType.ClientStreaming,
        __ServiceName,
        "LoadSound",
        __Marshaller_elraria_api_spot_cam_LoadSoundRequest,
        __Marshaller_elraria_api_spot_cam_LoadSoundResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.DeleteSoundRequest, global::Elraria.Api.SpotCam.DeleteSoundResponse> __Method_DeleteSound = new grpc::Method<global::Elraria.Api.SpotCam.DeleteSoundRequest, global::Elraria.Api.SpotCam.DeleteSoundResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteSound",
        __Marshaller_elraria_api_spot_cam_DeleteSoundRequest,
        __Marshaller_elraria_api_spot_cam_DeleteSoundResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.ListSoundsRequest, global::Elraria.Api.SpotCam.ListSoundsResponse> __Method_ListSounds = new grpc::Method<global::Elraria.Api.SpotCam.ListSoundsRequest, global::Elraria.Api.SpotCam.ListSoundsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListSounds",
        __Marshaller_elraria_api_spot_cam_ListSoundsRequest,
        __Marshaller_elraria_api_spot_cam_ListSoundsResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.SetVolumeRequest, global::Elraria.Api.SpotCam.SetVolumeResponse> __Method_SetVolume = new grpc::Method<global::Elraria.Api.SpotCam.SetVolumeRequest, global::Elraria.Api.SpotCam.SetVolumeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetVolume",
        __Marshaller_elraria_api_spot_cam_SetVolumeRequest,
        __Marshaller_elraria_api_spot_cam_SetVolumeResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.GetVolumeRequest, global::Elraria.Api.SpotCam.GetVolumeResponse> __Method_GetVolume = new grpc::Method<global::Elraria.Api.SpotCam.GetVolumeRequest, global::Elraria.Api.SpotCam.GetVolumeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetVolume",
        __Marshaller_elraria_api_spot_cam_GetVolumeRequest,
        __Marshaller_elraria_api_spot_cam_GetVolumeResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.SetAudioCaptureChannelRequest, global::Elraria.Api.SpotCam.SetAudioCaptureChannelResponse> __Method_SetAudioCaptureChannel = new grpc::Method<global::Elraria.Api.SpotCam.SetAudioCaptureChannelRequest, global::Elraria.Api.SpotCam.SetAudioCaptureChannelResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetAudioCaptureChannel",
        __Marshaller_elraria_api_spot_cam_SetAudioCaptureChannelRequest,
        __Marshaller_elraria_api_spot_cam_SetAudioCaptureChannelResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.GetAudioCaptureChannelRequest, global::Elraria.Api.SpotCam.GetAudioCaptureChannelResponse> __Method_GetAudioCaptureChannel = new grpc::Method<global::Elraria.Api.SpotCam.GetAudioCaptureChannelRequest, global::Elraria.Api.SpotCam.GetAudioCaptureChannelResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAudioCaptureChannel",
        __Marshaller_elraria_api_spot_cam_GetAudioCaptureChannelRequest,
        __Marshaller_elraria_api_spot_cam_GetAudioCaptureChannelResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.SetAudioCaptureGainRequest, global::Elraria.Api.SpotCam.SetAudioCaptureGainResponse> __Method_SetAudioCaptureGain = new grpc::Method<global::Elraria.Api.SpotCam.SetAudioCaptureGainRequest, global::Elraria.Api.SpotCam.SetAudioCaptureGainResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetAudioCaptureGain",
        __Marshaller_elraria_api_spot_cam_SetAudioCaptureGainRequest,
        __Marshaller_elraria_api_spot_cam_SetAudioCaptureGainResponse);

    static readonly grpc::Method<global::Elraria.Api.SpotCam.GetAudioCaptureGainRequest, global::Elraria.Api.SpotCam.GetAudioCaptureGainResponse> __Method_GetAudioCaptureGain = new grpc::Method<global::Elraria.Api.SpotCam.GetAudioCaptureGainRequest, global::Elraria.Api.SpotCam.GetAudioCaptureGainResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAudioCaptureGain",
        __Marshaller_elraria_api_spot_cam_GetAudioCaptureGainRequest,
        __Marshaller_elraria_api_spot_cam_GetAudioCaptureGainResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.SpotCam.ServiceReflection.Descriptor.Services[6]; }
    }

    /// <summary>Base class for server-side implementations of AudioService</summary>
    [grpc::BindServiceMethod(typeof(AudioService), "BindService")]
    public abstract class AudioServiceBase
    {
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.PlaySoundResponse> PlaySound(global::Elraria.Api.SpotCam.PlaySoundRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.LoadSoundResponse> LoadSound(grpc::IAsyncStreamReader<global::Elraria.Api.SpotCam.LoadSoundRequest> requestStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.DeleteSoundResponse> DeleteSound(global::Elraria.Api.SpotCam.DeleteSoundRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.ListSoundsResponse> ListSounds(global::Elraria.Api.SpotCam.ListSoundsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.SetVolumeResponse> SetVolume(global::Elraria.Api.SpotCam.SetVolumeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.GetVolumeResponse> GetVolume(global::Elraria.Api.SpotCam.GetVolumeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Recording channel
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.SetAudioCaptureChannelResponse> SetAudioCaptureChannel(global::Elraria.Api.SpotCam.SetAudioCaptureChannelRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.GetAudioCaptureChannelResponse> GetAudioCaptureChannel(global::Elraria.Api.SpotCam.GetAudioCaptureChannelRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Capture gain
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.SetAudioCaptureGainResponse> SetAudioCaptureGain(global::Elraria.Api.SpotCam.SetAudioCaptureGainRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SpotCam.GetAudioCaptureGainResponse> GetAudioCaptureGain(global::Elraria.Api.SpotCam.GetAudioCaptureGainRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for AudioService</summary>
    public class AudioServiceClient : grpc::ClientBase<AudioServiceClient>
    {
      /// <summary>Creates a new client for AudioService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public AudioServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for AudioService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public AudioServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected AudioServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected AudioServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      public virtual global::Elraria.Api.SpotCam.PlaySoundResponse PlaySound(global::Elraria.Api.SpotCam.PlaySoundRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PlaySound(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.SpotCam.PlaySoundResponse PlaySound(global::Elraria.Api.SpotCam.PlaySoundRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_PlaySound, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.PlaySoundResponse> PlaySoundAsync(global::Elraria.Api.SpotCam.PlaySoundRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PlaySoundAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.PlaySoundResponse> PlaySoundAsync(global::Elraria.Api.SpotCam.PlaySoundRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_PlaySound, null, options, request);
      }
      public virtual grpc::AsyncClientStreamingCall<global::Elraria.Api.SpotCam.LoadSoundRequest, global::Elraria.Api.SpotCam.LoadSoundResponse> LoadSound(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadSound(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncClientStreamingCall<global::Elraria.Api.SpotCam.LoadSoundRequest, global::Elraria.Api.SpotCam.LoadSoundResponse> LoadSound(grpc::CallOptions options)
      {
        return CallInvoker.AsyncClientStreamingCall(__Method_LoadSound, null, options);
      }
      public virtual global::Elraria.Api.SpotCam.DeleteSoundResponse DeleteSound(global::Elraria.Api.SpotCam.DeleteSoundRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteSound(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.SpotCam.DeleteSoundResponse DeleteSound(global::Elraria.Api.SpotCam.DeleteSoundRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DeleteSound, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.DeleteSoundResponse> DeleteSoundAsync(global::Elraria.Api.SpotCam.DeleteSoundRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteSoundAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.DeleteSoundResponse> DeleteSoundAsync(global::Elraria.Api.SpotCam.DeleteSoundRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DeleteSound, null, options, request);
      }
      public virtual global::Elraria.Api.SpotCam.ListSoundsResponse ListSounds(global::Elraria.Api.SpotCam.ListSoundsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListSounds(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.SpotCam.ListSoundsResponse ListSounds(global::Elraria.Api.SpotCam.ListSoundsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ListSounds, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.ListSoundsResponse> ListSoundsAsync(global::Elraria.Api.SpotCam.ListSoundsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListSoundsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.ListSoundsResponse> ListSoundsAsync(global::Elraria.Api.SpotCam.ListSoundsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ListSounds, null, options, request);
      }
      public virtual global::Elraria.Api.SpotCam.SetVolumeResponse SetVolume(global::Elraria.Api.SpotCam.SetVolumeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetVolume(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.SpotCam.SetVolumeResponse SetVolume(global::Elraria.Api.SpotCam.SetVolumeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetVolume, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetVolumeResponse> SetVolumeAsync(global::Elraria.Api.SpotCam.SetVolumeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetVolumeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetVolumeResponse> SetVolumeAsync(global::Elraria.Api.SpotCam.SetVolumeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetVolume, null, options, request);
      }
      public virtual global::Elraria.Api.SpotCam.GetVolumeResponse GetVolume(global::Elraria.Api.SpotCam.GetVolumeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetVolume(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.SpotCam.GetVolumeResponse GetVolume(global::Elraria.Api.SpotCam.GetVolumeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetVolume, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetVolumeResponse> GetVolumeAsync(global::Elraria.Api.SpotCam.GetVolumeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetVolumeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetVolumeResponse> GetVolumeAsync(global::Elraria.Api.SpotCam.GetVolumeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetVolume, null, options, request);
      }
      /// <summary>
      /// Recording channel
      /// </summary>
      public virtual global::Elraria.Api.SpotCam.SetAudioCaptureChannelResponse SetAudioCaptureChannel(global::Elraria.Api.SpotCam.SetAudioCaptureChannelRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAudioCaptureChannel(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Recording channel
      /// </summary>
      public virtual global::Elraria.Api.SpotCam.SetAudioCaptureChannelResponse SetAudioCaptureChannel(global::Elraria.Api.SpotCam.SetAudioCaptureChannelRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetAudioCaptureChannel, null, options, request);
      }
      /// <summary>
      /// Recording channel
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetAudioCaptureChannelResponse> SetAudioCaptureChannelAsync(global::Elraria.Api.SpotCam.SetAudioCaptureChannelRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAudioCaptureChannelAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Recording channel
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetAudioCaptureChannelResponse> SetAudioCaptureChannelAsync(global::Elraria.Api.SpotCam.SetAudioCaptureChannelRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetAudioCaptureChannel, null, options, request);
      }
      public virtual global::Elraria.Api.SpotCam.GetAudioCaptureChannelResponse GetAudioCaptureChannel(global::Elraria.Api.SpotCam.GetAudioCaptureChannelRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAudioCaptureChannel(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.SpotCam.GetAudioCaptureChannelResponse GetAudioCaptureChannel(global::Elraria.Api.SpotCam.GetAudioCaptureChannelRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAudioCaptureChannel, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetAudioCaptureChannelResponse> GetAudioCaptureChannelAsync(global::Elraria.Api.SpotCam.GetAudioCaptureChannelRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAudioCaptureChannelAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetAudioCaptureChannelResponse> GetAudioCaptureChannelAsync(global::Elraria.Api.SpotCam.GetAudioCaptureChannelRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAudioCaptureChannel, null, options, request);
      }
      /// <summary>
      /// Capture gain
      /// </summary>
      public virtual global::Elraria.Api.SpotCam.SetAudioCaptureGainResponse SetAudioCaptureGain(global::Elraria.Api.SpotCam.SetAudioCaptureGainRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAudioCaptureGain(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Capture gain
      /// </summary>
      public virtual global::Elraria.Api.SpotCam.SetAudioCaptureGainResponse SetAudioCaptureGain(global::Elraria.Api.SpotCam.SetAudioCaptureGainRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetAudioCaptureGain, null, options, request);
      }
      /// <summary>
      /// Capture gain
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetAudioCaptureGainResponse> SetAudioCaptureGainAsync(global::Elraria.Api.SpotCam.SetAudioCaptureGainRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAudioCaptureGainAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Capture gain
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.SetAudioCaptureGainResponse> SetAudioCaptureGainAsync(global::Elraria.Api.SpotCam.SetAudioCaptureGainRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetAudioCaptureGain, null, options, request);
      }
      public virtual global::Elraria.Api.SpotCam.GetAudioCaptureGainResponse GetAudioCaptureGain(global::Elraria.Api.SpotCam.GetAudioCaptureGainRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAudioCaptureGain(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.SpotCam.GetAudioCaptureGainResponse GetAudioCaptureGain(global::Elraria.Api.SpotCam.GetAudioCaptureGainRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAudioCaptureGain, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetAudioCaptureGainResponse> GetAudioCaptureGainAsync(global::Elraria.Api.SpotCam.GetAudioCaptureGainRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAudioCaptureGainAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SpotCam.GetAudioCaptureGainResponse> GetAudioCaptureGainAsync(global::Elraria.Api.SpotCam.GetAudioCaptureGainRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAudioCaptureGain, null, options, request);
      }
      protected override AudioServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new AudioServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(AudioServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_PlaySound, serviceImpl.PlaySound)
          .AddMethod(__Method_LoadSound, serviceImpl.LoadSound)
          .AddMethod(__Method_DeleteSound, serviceImpl.DeleteSound)
          .AddMethod(__Method_ListSounds, serviceImpl.ListSounds)
          .AddMethod(__Method_SetVolume, serviceImpl.SetVolume)
          .AddMethod(__Method_GetVolume, serviceImpl.GetVolume)
          .AddMethod(__Method_SetAudioCaptureChannel, serviceImpl.SetAudioCaptureChannel)
          .AddMethod(__Method_GetAudioCaptureChannel, serviceImpl.GetAudioCaptureChannel)
          .AddMethod(__Method_SetAudioCaptureGain, serviceImpl.SetAudioCaptureGain)
          .AddMethod(__Method_GetAudioCaptureGain, serviceImpl.GetAudioCaptureGain).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, AudioServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_PlaySound, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.PlaySoundRequest, global::Elraria.Api.SpotCam.PlaySoundResponse>(serviceImpl.PlaySound));
      serviceBinder.AddMethod(__Method_LoadSound, serviceImpl == null ? null : new grpc::ClientStreamingServerMethod<global::Elraria.Api.SpotCam.LoadSoundRequest, global::Elraria.Api.SpotCam.LoadSoundResponse>(serviceImpl.LoadSound));
      serviceBinder.AddMethod(__Method_DeleteSound, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.DeleteSoundRequest, global::Elraria.Api.SpotCam.DeleteSoundResponse>(serviceImpl.DeleteSound));
      serviceBinder.AddMethod(__Method_ListSounds, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.ListSoundsRequest, global::Elraria.Api.SpotCam.ListSoundsResponse>(serviceImpl.ListSounds));
      serviceBinder.AddMethod(__Method_SetVolume, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.SetVolumeRequest, global::Elraria.Api.SpotCam.SetVolumeResponse>(serviceImpl.SetVolume));
      serviceBinder.AddMethod(__Method_GetVolume, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.GetVolumeRequest, global::Elraria.Api.SpotCam.GetVolumeResponse>(serviceImpl.GetVolume));
      serviceBinder.AddMethod(__Method_SetAudioCaptureChannel, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.SetAudioCaptureChannelRequest, global::Elraria.Api.SpotCam.SetAudioCaptureChannelResponse>(serviceImpl.SetAudioCaptureChannel));
      serviceBinder.AddMethod(__Method_GetAudioCaptureChannel, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.GetAudioCaptureChannelRequest, global::Elraria.Api.SpotCam.GetAudioCaptureChannelResponse>(serviceImpl.GetAudioCaptureChannel));
      serviceBinder.AddMethod(__Method_SetAudioCaptureGain, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.SetAudioCaptureGainRequest, global::Elraria.Api.SpotCam.SetAudioCaptureGainResponse>(serviceImpl.SetAudioCaptureGain));
      serviceBinder.AddMethod(__Method_GetAudioCaptureGain, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SpotCam.GetAudioCaptureGainRequest, global::Elraria.Api.SpotCam.GetAudioCaptureGainResponse>(serviceImpl.GetAudioCaptureGain));
    }

  }
}
#endregion
