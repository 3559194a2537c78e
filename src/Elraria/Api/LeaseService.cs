#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Elraria.Api {
  /// <summary>
  /// The Lease Service provides interfaces for managing a resource with leasing semantics. Resources
  /// have a name, an owner, and a sequence. A client acquires a lease designating them the current
  /// owner and the current sequence. Only operations performed against the current sequence number
  /// are serviceable requests. A client may take a lease, which will increment the server side
  /// sequence and invalidate any previous sequence.
  /// </summary>
  public static class LeaseService
  {
    static readonly string __ServiceName = "elraria.api.LeaseService";

    private static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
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

    private static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    static readonly grpc::Marshaller<global::Elraria.Api.AcquireLeaseRequest> __Marshaller_elraria_api_AcquireLeaseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.AcquireLeaseRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.AcquireLeaseResponse> __Marshaller_elraria_api_AcquireLeaseResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.AcquireLeaseResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.TakeLeaseRequest> __Marshaller_elraria_api_TakeLeaseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.TakeLeaseRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.TakeLeaseResponse> __Marshaller_elraria_api_TakeLeaseResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.TakeLeaseResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ReturnLeaseRequest> __Marshaller_elraria_api_ReturnLeaseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ReturnLeaseRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ReturnLeaseResponse> __Marshaller_elraria_api_ReturnLeaseResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ReturnLeaseResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ListLeasesRequest> __Marshaller_elraria_api_ListLeasesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ListLeasesRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.ListLeasesResponse> __Marshaller_elraria_api_ListLeasesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.ListLeasesResponse.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.RetainLeaseRequest> __Marshaller_elraria_api_RetainLeaseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RetainLeaseRequest.Parser));
    static readonly grpc::Marshaller<global::Elraria.Api.RetainLeaseResponse> __Marshaller_elraria_api_RetainLeaseResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Elraria.Api.RetainLeaseResponse.Parser));

    static readonly grpc::Method<global::Elraria.Api.AcquireLeaseRequest, global::Elraria.Api.AcquireLeaseResponse> __Method_AcquireLease = new grpc::Method<global::Elraria.Api.AcquireLeaseRequest, global::Elraria.Api.AcquireLeaseResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AcquireLease",
        __Marshaller_elraria_api_AcquireLeaseRequest,
        __Marshaller_elraria_api_AcquireLeaseResponse);

    static readonly grpc::Method<global::Elraria.Api.TakeLeaseRequest, global::Elraria.Api.TakeLeaseResponse> __Method_TakeLease = new grpc::Method<global::Elraria.Api.TakeLeaseRequest, global::Elraria.Api.TakeLeaseResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "TakeLease",
        __Marshaller_elraria_api_TakeLeaseRequest,
        __Marshaller_elraria_api_TakeLeaseResponse);

    static readonly grpc::Method<global::Elraria.Api.ReturnLeaseRequest, global::Elraria.Api.ReturnLeaseResponse> __Method_ReturnLease = new grpc::Method<global::Elraria.Api.ReturnLeaseRequest, global::Elraria.Api.ReturnLeaseResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReturnLease",
        __Marshaller_elraria_api_ReturnLeaseRequest,
        __Marshaller_elraria_api_ReturnLeaseResponse);

    static readonly grpc::Method<global::Elraria.Api.ListLeasesRequest, global::Elraria.Api.ListLeasesResponse> __Method_ListLeases = new grpc::Method<global::Elraria.Api.ListLeasesRequest, global::Elraria.Api.ListLeasesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListLeases",
        __Marshaller_elraria_api_ListLeasesRequest,
        __Marshaller_elraria_api_ListLeasesResponse);

    static readonly grpc::Method<global::Elraria.Api.RetainLeaseRequest, global::Elraria.Api.RetainLeaseResponse> __Method_RetainLease = new grpc::Method<global::Elraria.Api.RetainLeaseRequest, global::Elraria.Api.RetainLeaseResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetainLease",
        __Marshaller_elraria_api_RetainLeaseRequest,
        __Marshaller_elraria_api_RetainLeaseResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Elraria.Api.LeaseServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of LeaseService</summary>
    [grpc::BindServiceMethod(typeof(LeaseService), "BindService")]
    public abstract partial class LeaseServiceBase
    {
      /// <summary>
      /// The AcquireLease() RPC provides a mechanism to acquire the lease on a resource that does not
      /// have outstanding leases. This RPC will raise an error on any attempt to acquire a lease on a
      /// resource with outstanding leases, returning the current resource lease owner and sequence
      /// number.
      ///
      /// To hand off a lease from one owner to a new owner, have the new owner use TakeLease(), or
      /// have the original owner return their lease first (ReturnLease()) and then have the new owner
      /// acquire the lease (AcquireLease()).
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.AcquireLeaseResponse> AcquireLease(global::Elraria.Api.AcquireLeaseRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The TakeLease() RPC takes the lease from the current holder if it exists. If there is no
      /// existing lease, an error is returned, however, the error will indicate to the caller they
      /// are now the owner of the lease and they should retain it.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.TakeLeaseResponse> TakeLease(global::Elraria.Api.TakeLeaseRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The ReturnLease() RPC returns the caller's lease if they are the current owner. If they are
      /// not the current owner, an error is raised. This RPC does NOT increment the lease sequence, so
      /// a subsequent 'AcquireLease' by another caller will fail unless the lease is taken with the
      /// TakeLease() RPC. If the returning owner never plans on returning to the call during the
      /// subsequent owner's operation, they should have the new owner instead call TakeLease().
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.ReturnLeaseResponse> ReturnLease(global::Elraria.Api.ReturnLeaseRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The ListLease() RPC returns the holder and sequence number of all managed leases.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.ListLeasesResponse> ListLeases(global::Elraria.Api.ListLeasesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RetainLease() RPC retains the current sequence number of a valid lease. This RPC is meant
      /// for clients that do not want to include a lease with every command. Calling RetainLease()
      /// allows the client to promise they will send all of their subsequent commands with the
      /// currently held lease. All future commands not containing the lease will be processed as if
      /// they had the current lease sequence. If a client changes their commands to not include a lease
      /// on every command, they must first call RetainLease() before commands without this lease.
      ///
      /// Adding a lease to a command when the client has done RetainLease() is not an error, and the
      /// server will use the lease with all commands, regardless of whether or not they were submitted
      /// with the lease. In this way, clients can submit a batch of requests without the lease, then
      /// submit an individual request with the lease. RetainLease() is NOT a stream-based operation,
      /// disconnecting from the service will _not_ revoke the client's retention of this sequence
      /// number. This will be revoked upon the next lease acquisition, or at a manual call to
      /// ReturnLease().
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::Elraria.Api.RetainLeaseResponse> RetainLease(global::Elraria.Api.RetainLeaseRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for LeaseService</summary>
    public partial class LeaseServiceClient : grpc::ClientBase<LeaseServiceClient>
    {
      /// <summary>Creates a new client for LeaseService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public LeaseServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for LeaseService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public LeaseServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected LeaseServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected LeaseServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// The AcquireLease() RPC provides a mechanism to acquire the lease on a resource that does not
      /// have outstanding leases. This RPC will raise an error on any attempt to acquire a lease on a
      /// resource with outstanding leases, returning the current resource lease owner and sequence
      /// number.
      ///
      /// To hand off a lease from one owner to a new owner, have the new owner use TakeLease(), or
      /// have the original owner return their lease first (ReturnLease()) and then have the new owner
      /// acquire the lease (AcquireLease()).
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.AcquireLeaseResponse AcquireLease(global::Elraria.Api.AcquireLeaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AcquireLease(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The AcquireLease() RPC provides a mechanism to acquire the lease on a resource that does not
      /// have outstanding leases. This RPC will raise an error on any attempt to acquire a lease on a
      /// resource with outstanding leases, returning the current resource lease owner and sequence
      /// number.
      ///
      /// To hand off a lease from one owner to a new owner, have the new owner use TakeLease(), or
      /// have the original owner return their lease first (ReturnLease()) and then have the new owner
      /// acquire the lease (AcquireLease()).
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.AcquireLeaseResponse AcquireLease(global::Elraria.Api.AcquireLeaseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AcquireLease, null, options, request);
      }
      /// <summary>
      /// The AcquireLease() RPC provides a mechanism to acquire the lease on a resource that does not
      /// have outstanding leases. This RPC will raise an error on any attempt to acquire a lease on a
      /// resource with outstanding leases, returning the current resource lease owner and sequence
      /// number.
      ///
      /// To hand off a lease from one owner to a new owner, have the new owner use TakeLease(), or
      /// have the original owner return their lease first (ReturnLease()) and then have the new owner
      /// acquire the lease (AcquireLease()).
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.AcquireLeaseResponse> AcquireLeaseAsync(global::Elraria.Api.AcquireLeaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AcquireLeaseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The AcquireLease() RPC provides a mechanism to acquire the lease on a resource that does not
      /// have outstanding leases. This RPC will raise an error on any attempt to acquire a lease on a
      /// resource with outstanding leases, returning the current resource lease owner and sequence
      /// number.
      ///
      /// To hand off a lease from one owner to a new owner, have the new owner use TakeLease(), or
      /// have the original owner return their lease first (ReturnLease()) and then have the new owner
      /// acquire the lease (AcquireLease()).
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.AcquireLeaseResponse> AcquireLeaseAsync(global::Elraria.Api.AcquireLeaseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AcquireLease, null, options, request);
      }
      /// <summary>
      /// The TakeLease() RPC takes the lease from the current holder if it exists. If there is no
      /// existing lease, an error is returned, however, the error will indicate to the caller they
      /// are now the owner of the lease and they should retain it.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.TakeLeaseResponse TakeLease(global::Elraria.Api.TakeLeaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TakeLease(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The TakeLease() RPC takes the lease from the current holder if it exists. If there is no
      /// existing lease, an error is returned, however, the error will indicate to the caller they
      /// are now the owner of the lease and they should retain it.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.TakeLeaseResponse TakeLease(global::Elraria.Api.TakeLeaseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_TakeLease, null, options, request);
      }
      /// <summary>
      /// The TakeLease() RPC takes the lease from the current holder if it exists. If there is no
      /// existing lease, an error is returned, however, the error will indicate to the caller they
      /// are now the owner of the lease and they should retain it.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.TakeLeaseResponse> TakeLeaseAsync(global::Elraria.Api.TakeLeaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TakeLeaseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The TakeLease() RPC takes the lease from the current holder if it exists. If there is no
      /// existing lease, an error is returned, however, the error will indicate to the caller they
      /// are now the owner of the lease and they should retain it.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.TakeLeaseResponse> TakeLeaseAsync(global::Elraria.Api.TakeLeaseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_TakeLease, null, options, request);
      }
      /// <summary>
      /// The ReturnLease() RPC returns the caller's lease if they are the current owner. If they are
      /// not the current owner, an error is raised. This RPC does NOT increment the lease sequence, so
      /// a subsequent 'AcquireLease' by another caller will fail unless the lease is taken with the
      /// TakeLease() RPC. If the returning owner never plans on returning to the call during the
      /// subsequent owner's operation, they should have the new owner instead call TakeLease().
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ReturnLeaseResponse ReturnLease(global::Elraria.Api.ReturnLeaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReturnLease(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The ReturnLease() RPC returns the caller's lease if they are the current owner. If they are
      /// not the current owner, an error is raised. This RPC does NOT increment the lease sequence, so
      /// a subsequent 'AcquireLease' by another caller will fail unless the lease is taken with the
      /// TakeLease() RPC. If the returning owner never plans on returning to the call during the
      /// subsequent owner's operation, they should have the new owner instead call TakeLease().
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ReturnLeaseResponse ReturnLease(global::Elraria.Api.ReturnLeaseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReturnLease, null, options, request);
      }
      /// <summary>
      /// The ReturnLease() RPC returns the caller's lease if they are the current owner. If they are
      /// not the current owner, an error is raised. This RPC does NOT increment the lease sequence, so
      /// a subsequent 'AcquireLease' by another caller will fail unless the lease is taken with the
      /// TakeLease() RPC. If the returning owner never plans on returning to the call during the
      /// subsequent owner's operation, they should have the new owner instead call TakeLease().
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ReturnLeaseResponse> ReturnLeaseAsync(global::Elraria.Api.ReturnLeaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReturnLeaseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The ReturnLease() RPC returns the caller's lease if they are the current owner. If they are
      /// not the current owner, an error is raised. This RPC does NOT increment the lease sequence, so
      /// a subsequent 'AcquireLease' by another caller will fail unless the lease is taken with the
      /// TakeLease() RPC. If the returning owner never plans on returning to the call during the
      /// subsequent owner's operation, they should have the new owner instead call TakeLease().
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ReturnLeaseResponse> ReturnLeaseAsync(global::Elraria.Api.ReturnLeaseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReturnLease, null, options, request);
      }
      /// <summary>
      /// The ListLease() RPC returns the holder and sequence number of all managed leases.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ListLeasesResponse ListLeases(global::Elraria.Api.ListLeasesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListLeases(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The ListLease() RPC returns the holder and sequence number of all managed leases.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.ListLeasesResponse ListLeases(global::Elraria.Api.ListLeasesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ListLeases, null, options, request);
      }
      /// <summary>
      /// The ListLease() RPC returns the holder and sequence number of all managed leases.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ListLeasesResponse> ListLeasesAsync(global::Elraria.Api.ListLeasesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ListLeasesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The ListLease() RPC returns the holder and sequence number of all managed leases.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.ListLeasesResponse> ListLeasesAsync(global::Elraria.Api.ListLeasesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ListLeases, null, options, request);
      }
      /// <summary>
      /// The RetainLease() RPC retains the current sequence number of a valid lease. This RPC is meant
      /// for clients that do not want to include a lease with every command. Calling RetainLease()
      /// allows the client to promise they will send all of their subsequent commands with the
      /// currently held lease. All future commands not containing the lease will be processed as if
      /// they had the current lease sequence. If a client changes their commands to not include a lease
      /// on every command, they must first call RetainLease() before commands without this lease.
      ///
      /// Adding a lease to a command when the client has done RetainLease() is not an error, and the
      /// server will use the lease with all commands, regardless of whether or not they were submitted
      /// with the lease. In this way, clients can submit a batch of requests without the lease, then
      /// submit an individual request with the lease. RetainLease() is NOT a stream-based operation,
      /// disconnecting from the service will _not_ revoke the client's retention of this sequence
      /// number. This will be revoked upon the next lease acquisition, or at a manual call to
      /// ReturnLease().
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RetainLeaseResponse RetainLease(global::Elraria.Api.RetainLeaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetainLease(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RetainLease() RPC retains the current sequence number of a valid lease. This RPC is meant
      /// for clients that do not want to include a lease with every command. Calling RetainLease()
      /// allows the client to promise they will send all of their subsequent commands with the
      /// currently held lease. All future commands not containing the lease will be processed as if
      /// they had the current lease sequence. If a client changes their commands to not include a lease
      /// on every command, they must first call RetainLease() before commands without this lease.
      ///
      /// Adding a lease to a command when the client has done RetainLease() is not an error, and the
      /// server will use the lease with all commands, regardless of whether or not they were submitted
      /// with the lease. In this way, clients can submit a batch of requests without the lease, then
      /// submit an individual request with the lease. RetainLease() is NOT a stream-based operation,
      /// disconnecting from the service will _not_ revoke the client's retention of this sequence
      /// number. This will be revoked upon the next lease acquisition, or at a manual call to
      /// ReturnLease().
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Elraria.Api.RetainLeaseResponse RetainLease(global::Elraria.Api.RetainLeaseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RetainLease, null, options, request);
      }
      /// <summary>
      /// The RetainLease() RPC retains the current sequence number of a valid lease. This RPC is meant
      /// for clients that do not want to include a lease with every command. Calling RetainLease()
      /// allows the client to promise they will send all of their subsequent commands with the
      /// currently held lease. All future commands not containing the lease will be processed as if
      /// they had the current lease sequence. If a client changes their commands to not include a lease
      /// on every command, they must first call RetainLease() before commands without this lease.
      ///
      /// Adding a lease to a command when the client has done RetainLease() is not an error, and the
      /// server will use the lease with all commands, regardless of whether or not they were submitted
      /// with the lease. In this way, clients can submit a batch of requests without the lease, then
      /// submit an individual request with the lease. RetainLease() is NOT a stream-based operation,
      /// disconnecting from the service will _not_ revoke the client's retention of this sequence
      /// number. This will be revoked upon the next lease acquisition, or at a manual call to
      /// ReturnLease().
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RetainLeaseResponse> RetainLeaseAsync(global::Elraria.Api.RetainLeaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetainLeaseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The RetainLease() RPC retains the current sequence number of a valid lease. This RPC is meant
      /// for clients that do not want to include a lease with every command. Calling RetainLease()
      /// allows the client to promise they will send all of their subsequent commands with the
      /// currently held lease. All future commands not containing the lease will be processed as if
      /// they had the current lease sequence. If a client changes their commands to not include a lease
      /// on every command, they must first call RetainLease() before commands without this lease.
      ///
      /// Adding a lease to a command when the client has done RetainLease() is not an error, and the
      /// server will use the lease with all commands, regardless of whether or not they were submitted
      /// with the lease. In this way, clients can submit a batch of requests without the lease, then
      /// submit an individual request with the lease. RetainLease() is NOT a stream-based operation,
      /// disconnecting from the service will _not_ revoke the client's retention of this sequence
      /// number. This will be revoked upon the next lease acquisition, or at a manual call to
      /// ReturnLease().
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Elraria.Api.RetainLeaseResponse> RetainLeaseAsync(global::Elraria.Api.RetainLeaseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RetainLease, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override LeaseServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new LeaseServiceClient(configuration);
      }
    }

    /// <summary>Builds the server-side definition of LeaseService from an implementation.</summary>
    /// <param name="serviceImpl">The implementation handling the calls.</param>
    public static grpc::ServerServiceDefinition BindService(LeaseServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_AcquireLease, serviceImpl.AcquireLease)
          .AddMethod(__Method_TakeLease, serviceImpl.TakeLease)
          .AddMethod(__Method_ReturnLease, serviceImpl.ReturnLease)
          .AddMethod(__Method_ListLeases, serviceImpl.ListLeases)
          .AddMethod(__Method_RetainLease, serviceImpl.RetainLease).Build();
    }

    /// <summary>Adds the methods of LeaseService to a service binder, with or without an implementation.</summary>
    /// <param name="serviceBinder">The binder receiving the methods.</param>
    /// <param name="serviceImpl">The implementation handling the calls, or null.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, LeaseServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_AcquireLease, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.AcquireLeaseRequest, global::Elraria.Api.AcquireLeaseResponse>(serviceImpl.AcquireLease));
      serviceBinder.AddMethod(__Method_TakeLease, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.TakeLeaseRequest, global::Elraria.Api.TakeLeaseResponse>(serviceImpl.TakeLease));
      serviceBinder.AddMethod(__Method_ReturnLease, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.ReturnLeaseRequest, global::Elraria.Api.ReturnLeaseResponse>(serviceImpl.ReturnLease));
      serviceBinder.AddMethod(__Method_ListLeases, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.ListLeasesRequest, global::Elraria.Api.ListLeasesResponse>(serviceImpl.ListLeases));
      serviceBinder.AddMethod(__Method_RetainLease, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Elraria.Api.RetainLeaseRequest, global::Elraria.Api.RetainLeaseResponse>(serviceImpl.RetainLease));
    }

  }
}
#endregion
