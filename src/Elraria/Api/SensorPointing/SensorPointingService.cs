#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api.SensorPointing {
  public static partial class SensorPointingService
  {
    static readonly string __ServiceName = "elraria.api.sensor_pointing.SensorPointingService";

    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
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
      #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.ListSensorsRequest> __Marshaller_elraria_api_sensor_pointing_ListSensorsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.ListSensorsRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.ListSensorsResponse> __Marshaller_elraria_api_sensor_pointing_ListSensorsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.ListSensorsResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.PointSensorCommandRequest> __Marshaller_elraria_api_sensor_pointing_PointSensorCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.PointSensorCommandRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.PointSensorCommandResponse> __Marshaller_elraria_api_sensor_pointing_PointSensorCommandResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.PointSensorCommandResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest> __Marshaller_elraria_api_sensor_pointing_PointSensorCommandFeedbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse> __Marshaller_elraria_api_sensor_pointing_PointSensorCommandFeedbackResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.SensorPointing.ListSensorsRequest, global::Elraria.Api.SensorPointing.ListSensorsResponse> __Method_ListSensors = new grpc::Method<global::Elraria.Api.SensorPointing.ListSensorsRequest, global::Elraria.Api.SensorPointing.ListSensorsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListSensors",
        __Marshaller_elraria_api_sensor_pointing_ListSensorsRequest,
        __Marshaller_elraria_api_sensor_pointing_ListSensorsResponse);

    static readonly grpc::Method<global::Elraria.Api.SensorPointing.PointSensorCommandRequest, global::Elraria.Api.SensorPointing.PointSensorCommandResponse> __Method_PointSensorCommand = new grpc::Method<global::Elraria.Api.SensorPointing.PointSensorCommandRequest, global::Elraria.Api.SensorPointing.PointSensorCommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PointSensorCommand",
        __Marshaller_elraria_api_sensor_pointing_PointSensorCommandRequest,
        __Marshaller_elraria_api_sensor_pointing_PointSensorCommandResponse);

    static readonly grpc::Method<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest, global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse> __Method_PointSensorCommandFeedback = new grpc::Method<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest, global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PointSensorCommandFeedback",
        __Marshaller_elraria_api_sensor_pointing_PointSensorCommandFeedbackRequest,
        __Marshaller_elraria_api_sensor_pointing_PointSensorCommandFeedbackResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.SensorPointing.SensorPointingServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of SensorPointingService</summary>
    [grpc::BindServiceMethod(typeof(SensorPointingService), "BindService")]
    public abstract partial class SensorPointingServiceBase
    {
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SensorPointing.ListSensorsResponse> ListSensors(global::Elraria.Api.SensorPointing.ListSensorsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SensorPointing.PointSensorCommandResponse> PointSensorCommand(global::Elraria.Api.SensorPointing.PointSensorCommandRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse> PointSensorCommandFeedback(global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for SensorPointingService</summary>
    public partial class SensorPointingServiceClient : grpc::ClientBase<SensorPointingServiceClient>
    {
      /// <summary>Creates a new client for SensorPointingService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public SensorPointingServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for SensorPointingService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public SensorPointingServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected SensorPointingServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected SensorPointingServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      public virtual global::Elraria.Api.SensorPointing.ListSensorsResponse ListSensors(global::Elraria.Api.SensorPointing.ListSensorsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListSensors(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.SensorPointing.ListSensorsResponse ListSensors(global::Elraria.Api.SensorPointing.ListSensorsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ListSensors, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.ListSensorsResponse> ListSensorsAsync(global::Elraria.Api.SensorPointing.ListSensorsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListSensorsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.ListSensorsResponse> ListSensorsAsync(global::Elraria.Api.SensorPointing.ListSensorsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ListSensors, null, options, request);
      }
      public virtual global::Elraria.Api.SensorPointing.PointSensorCommandResponse PointSensorCommand(global::Elraria.Api.SensorPointing.PointSensorCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PointSensorCommand(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.SensorPointing.PointSensorCommandResponse PointSensorCommand(global::Elraria.Api.SensorPointing.PointSensorCommandRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_PointSensorCommand, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.PointSensorCommandResponse> PointSensorCommandAsync(global::Elraria.Api.SensorPointing.PointSensorCommandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PointSensorCommandAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.PointSensorCommandResponse> PointSensorCommandAsync(global::Elraria.Api.SensorPointing.PointSensorCommandRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_PointSensorCommand, null, options, request);
      }
      public virtual global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse PointSensorCommandFeedback(global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PointSensorCommandFeedback(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse PointSensorCommandFeedback(global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_PointSensorCommandFeedback, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse> PointSensorCommandFeedbackAsync(global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PointSensorCommandFeedbackAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse> PointSensorCommandFeedbackAsync(global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_PointSensorCommandFeedback, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override SensorPointingServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new SensorPointingServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(SensorPointingServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_ListSensors, serviceImpl.ListSensors)
          .AddMethod(__Method_PointSensorCommand, serviceImpl.PointSensorCommand)
          .AddMethod(__Method_PointSensorCommandFeedback, serviceImpl.PointSensorCommandFeedback).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, SensorPointingServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_ListSensors, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SensorPointing.ListSensorsRequest, global::Elraria.Api.SensorPointing.ListSensorsResponse>(serviceImpl.ListSensors));
      serviceBinder.AddMethod(__Method_PointSensorCommand, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SensorPointing.PointSensorCommandRequest, global::Elraria.Api.SensorPointing.PointSensorCommandResponse>(serviceImpl.PointSensorCommand));
      serviceBinder.AddMethod(__Method_PointSensorCommandFeedback, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackRequest, global::Elraria.Api.SensorPointing.PointSensorCommandFeedbackResponse>(serviceImpl.PointSensorCommandFeedback));
    }

  }
}
#endregion
