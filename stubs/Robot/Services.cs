// Robot stand-in (stubs/Robot): the robot's services, each answering from and changing RobotWorld.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Elraria.Api;
using Elraria.Api.GraphNav;
using Elraria.Api.Mission;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Logpoint = Elraria.Api.SpotCam.Logpoint;

namespace Robot
{
    static class Answer
    {
        /// <summary>The response header: the request's header, the robot-clock times and, unless left out, an OK error code.</summary>
        public static ResponseHeader header(RobotWorld w, RequestHeader request, string error = null, bool withCode = true) => new ResponseHeader
        {
            RequestHeader = request ?? new RequestHeader(),
            RequestReceivedTimestamp = Timestamp.FromDateTime(w.now),
            ResponseTimestamp = Timestamp.FromDateTime(w.now),
            Error = !withCode && error == null ? null : new CommonError { Code = error == null ? CommonError.Types.Code.Ok : CommonError.Types.Code.InvalidRequest, Message = error ?? "" }
        };

        public static void log(this ServerCallContext context, string text) => context.UserState["log"] = text;
    }

    class RobotIdImpl : RobotIdService.RobotIdServiceBase
    {
        readonly RobotWorld w; public RobotIdImpl(RobotWorld w) { this.w = w; }
        /// <summary>
        /// Gives a fixed nickname and leaves every other identity field empty, where a robot
        /// reports its own serial number, software details and other identity.
        /// </summary>
        public override Task<RobotIdResponse> GetRobotId(RobotIdRequest request, ServerCallContext context) =>
            Task.FromResult(new RobotIdResponse { Header = Answer.header(w, request.Header), RobotId = new RobotId { Nickname = "spot-standin" } });
    }

    class AuthImpl : AuthService.AuthServiceBase
    {
        readonly RobotWorld w; public AuthImpl(RobotWorld w) { this.w = w; }
        public override Task<GetAuthTokenResponse> GetAuthToken(GetAuthTokenRequest request, ServerCallContext context)
        {
            var token = w.login(request.Username, request.Password);
            context.log("user " + request.Username + (token == null ? ": wrong user or password" : ": token issued"));
            return Task.FromResult(new GetAuthTokenResponse
            {
                Header = Answer.header(w, request.Header),
                Status = token == null ? GetAuthTokenResponse.Types.Status.InvalidLogin : GetAuthTokenResponse.Types.Status.Ok,
                Token = token ?? ""
            });
        }
    }

    class DirectoryImpl : DirectoryService.DirectoryServiceBase
    {
        readonly RobotWorld w; public DirectoryImpl(RobotWorld w) { this.w = w; }
        /// <summary>
        /// A fixed list that never changes, where a robot lists whichever services are registered
        /// with it at the time of the call.
        /// </summary>
        static readonly string[][] entries = {
            new[] { "robot-state", "elraria.api.RobotStateService" }, new[] { "robot-command", "elraria.api.RobotCommandService" },
            new[] { "time-sync", "elraria.api.TimeSyncService" }, new[] { "estop", "elraria.api.EstopService" },
            new[] { "lease", "elraria.api.LeaseService" }, new[] { "power", "elraria.api.PowerService" },
            new[] { "world-objects", "elraria.api.WorldObjectService" }, new[] { "graph-nav-service", "elraria.api.graph_nav.GraphNavService" },
            new[] { "recording-service", "elraria.api.graph_nav.GraphNavRecordingService" }, new[] { "robot-mission", "elraria.api.mission.MissionService" },
            new[] { "log-annotation", "elraria.api.LogAnnotationService" }, new[] { "spot-cam-health", "elraria.api.spot_cam.HealthService" },
            new[] { "spot-cam-media-log", "elraria.api.spot_cam.MediaLogService" } };
        public override Task<ListServiceEntriesResponse> ListServiceEntries(ListServiceEntriesRequest request, ServerCallContext context) =>
            Task.FromResult(new ListServiceEntriesResponse
            {
                Header = Answer.header(w, request.Header),
                ServiceEntries = { entries.Select(e => new ServiceEntry { Name = e[0], Type = e[1], Authority = e[0] + ".spot.robot" }) }
            });
    }

    class RobotStateImpl : RobotStateService.RobotStateServiceBase
    {
        readonly RobotWorld w; public RobotStateImpl(RobotWorld w) { this.w = w; }
        public override Task<RobotStateResponse> GetRobotState(RobotStateRequest request, ServerCallContext context)
        {
            lock (w)
            {
                context.log($"battery {w.battery:0.0} %, {w.pose}, e-stop {(w.estopped ? "cut" : "released")}");
                return Task.FromResult(new RobotStateResponse { Header = Answer.header(w, request.Header), RobotState = w.state() });
            }
        }
    }

    class LeaseImpl : LeaseService.LeaseServiceBase
    {
        readonly RobotWorld w; public LeaseImpl(RobotWorld w) { this.w = w; }
        public override Task<TakeLeaseResponse> TakeLease(TakeLeaseRequest request, ServerCallContext context)
        {
            lock (w)
            {
                w.leaseRoot++;
                w.latestLease = new List<uint> { w.leaseRoot };
                var lease = new Lease { Resource = request.Resource, Epoch = w.epoch, Sequence = { w.leaseRoot }, ClientNames = { "root" } };
                context.log("lease " + string.Join(",", lease.Sequence) + " taken by " + request.Header?.ClientName);
                return Task.FromResult(new TakeLeaseResponse { Header = Answer.header(w, request.Header), Status = TakeLeaseResponse.Types.Status.Ok, Lease = lease });
            }
        }

        public override Task<RetainLeaseResponse> RetainLease(RetainLeaseRequest request, ServerCallContext context)
        {
            lock (w)
            {
                var result = w.useLease(request.Lease, true);
                context.log("lease " + string.Join(",", request.Lease?.Sequence ?? new Google.Protobuf.Collections.RepeatedField<uint>()) + ": " + result.Status);
                return Task.FromResult(new RetainLeaseResponse { Header = Answer.header(w, request.Header), LeaseUseResult = result });
            }
        }

        public override Task<ReturnLeaseResponse> ReturnLease(ReturnLeaseRequest request, ServerCallContext context)
        {
            lock (w)
            {
                bool held = w.latestLease != null && request.Lease?.Epoch == w.epoch && request.Lease.Sequence.FirstOrDefault() == w.leaseRoot;
                if (held) w.latestLease = null;
                context.log(held ? "lease returned" : "not the active lease");
                return Task.FromResult(new ReturnLeaseResponse
                {
                    Header = Answer.header(w, request.Header, held ? null : "Not the active lease"),
                    Status = held ? ReturnLeaseResponse.Types.Status.Ok : ReturnLeaseResponse.Types.Status.Unknown
                });
            }
        }
    }

    class EstopImpl : EstopService.EstopServiceBase
    {
        readonly RobotWorld w; public EstopImpl(RobotWorld w) { this.w = w; }
        readonly Random random = new Random();

        public override Task<GetEstopConfigResponse> GetEstopConfig(GetEstopConfigRequest request, ServerCallContext context)
        {
            lock (w) return Task.FromResult(new GetEstopConfigResponse { Header = Answer.header(w, request.Header), Request = request, ActiveConfig = w.estopConfig });
        }

        public override Task<SetEstopConfigResponse> SetEstopConfig(SetEstopConfigRequest request, ServerCallContext context)
        {
            lock (w)
            {
                bool matches = request.TargetConfigId == (w.estopConfig?.UniqueId ?? "0");
                if (matches && w.motors == PowerState.Types.MotorPowerState.StateOff)
                {
                    w.estopConfig = request.Config.Clone();
                    w.estopConfig.UniqueId = Guid.NewGuid().ToString("N");
                    int n = 0;
                    foreach (var e in w.estopConfig.Endpoints) e.UniqueId = w.estopConfig.UniqueId + "-" + n++;
                    w.estopEndpoint = null;
                }
                context.log(matches ? "config " + w.estopConfig.UniqueId : "config mismatch");
                return Task.FromResult(new SetEstopConfigResponse
                {
                    Header = Answer.header(w, request.Header), Request = request, ActiveConfig = w.estopConfig,
                    Status = !matches ? SetEstopConfigResponse.Types.Status.InvalidId
                        : w.motors != PowerState.Types.MotorPowerState.StateOff ? SetEstopConfigResponse.Types.Status.MotorsOn : SetEstopConfigResponse.Types.Status.Success
                });
            }
        }

        public override Task<RegisterEstopEndpointResponse> RegisterEstopEndpoint(RegisterEstopEndpointRequest request, ServerCallContext context)
        {
            lock (w)
            {
                var status = RegisterEstopEndpointResponse.Types.Status.Success;
                if (w.estopConfig == null || request.TargetConfigId != w.estopConfig.UniqueId) status = RegisterEstopEndpointResponse.Types.Status.ConfigMismatch;
                else if (!w.estopConfig.Endpoints.Any(e => e.UniqueId == request.TargetEndpoint?.UniqueId)) status = RegisterEstopEndpointResponse.Types.Status.EndpointMismatch;
                RegisterEstopEndpointResponse response = new RegisterEstopEndpointResponse { Header = Answer.header(w, request.Header), Request = request, Status = status };
                if (status == RegisterEstopEndpointResponse.Types.Status.Success)
                {
                    w.estopEndpoint = request.NewEndpoint.Clone();
                    w.estopEndpoint.UniqueId = request.TargetEndpoint.UniqueId;
                    w.challenge = 0;
                    response.NewEndpoint = w.estopEndpoint;
                }
                context.log("endpoint " + status);
                return Task.FromResult(response);
            }
        }

        public override Task<EstopCheckInResponse> EstopCheckIn(EstopCheckInRequest request, ServerCallContext context)
        {
            lock (w)
            {
                var status = EstopCheckInResponse.Types.Status.Ok;
                if (w.estopEndpoint == null || request.Endpoint?.UniqueId != w.estopEndpoint.UniqueId) status = EstopCheckInResponse.Types.Status.EndpointUnknown;
                // The first check-in of an endpoint only fetches a challenge; later ones answer the last with its complement.
                else if (w.challenge != 0 && (request.Challenge != w.challenge || request.Response != ~w.challenge)) status = EstopCheckInResponse.Types.Status.IncorrectChallengeResponse;
                else if (w.challenge != 0)
                {
                    bool cut = request.StopLevel == EstopStopLevel.Cut;
                    if (cut && !w.estopped) w.cutMotors();
                    w.estopped = cut;
                }
                var response = new EstopCheckInResponse { Header = Answer.header(w, request.Header), Request = request, Status = status };
                if (status == EstopCheckInResponse.Types.Status.Ok)
                {
                    w.challenge = (ulong)random.Next(1, int.MaxValue) << 16 | (ulong)random.Next(1, 65535);
                    response.Challenge = w.challenge;
                }
                context.log($"level {request.StopLevel}: {status}, motors {w.motors}");
                return Task.FromResult(response);
            }
        }
    }

    class TimeSyncImpl : TimeSyncService.TimeSyncServiceBase
    {
        readonly RobotWorld w; public TimeSyncImpl(RobotWorld w) { this.w = w; }
        readonly Dictionary<string, List<TimeSpan>> rounds = new Dictionary<string, List<TimeSpan>>();

        public override Task<TimeSyncUpdateResponse> TimeSyncUpdate(TimeSyncUpdateRequest request, ServerCallContext context)
        {
            var received = w.now;
            lock (rounds)
            {
                var clock = string.IsNullOrEmpty(request.ClockIdentifier) ? Guid.NewGuid().ToString("N") : request.ClockIdentifier;
                if (!rounds.TryGetValue(clock, out var skews)) rounds[clock] = skews = new List<TimeSpan>();
                var r = request.PreviousRoundTrip;
                // NTP's estimate: the robot's clock less the client's, halfway through the round trip.
                if (r?.ClientTx != null && r.ServerRx != null && r.ServerTx != null && r.ClientRx != null)
                    skews.Add(TimeSpan.FromTicks(((r.ServerRx.ToDateTime() - r.ClientTx.ToDateTime()) + (r.ServerTx.ToDateTime() - r.ClientRx.ToDateTime())).Ticks / 2));
                bool ok = skews.Count >= 3;
                var best = skews.Count == 0 ? TimeSpan.Zero : skews.OrderBy(s => s).ElementAt(skews.Count / 2);
                context.log($"round {skews.Count}, skew estimate {best.TotalMilliseconds:0} ms{(ok ? ", synced" : "")}");
                return Task.FromResult(new TimeSyncUpdateResponse
                {
                    Header = new ResponseHeader { RequestHeader = request.Header, RequestReceivedTimestamp = Timestamp.FromDateTime(received), ResponseTimestamp = Timestamp.FromDateTime(w.now), Error = new CommonError { Code = CommonError.Types.Code.Ok } },
                    ClockIdentifier = clock,
                    State = new TimeSyncState { Status = ok ? TimeSyncState.Types.Status.Ok : TimeSyncState.Types.Status.Unknown, BestEstimate = new TimeSyncEstimate { ClockSkew = Duration.FromTimeSpan(best) } }
                });
            }
        }
    }

    class PowerImpl : PowerService.PowerServiceBase
    {
        readonly RobotWorld w; public PowerImpl(RobotWorld w) { this.w = w; }
        readonly Dictionary<uint, bool> powerCommands = new Dictionary<uint, bool>();

        public override Task<PowerCommandResponse> PowerCommand(PowerCommandRequest request, ServerCallContext context)
        {
            lock (w)
            {
                w.advance();
                var lease = w.useLease(request.Lease);
                var response = new PowerCommandResponse { LeaseUseResult = lease };
                bool on = request.Request == PowerCommandRequest.Types.Request.On;
                string error = null;
                if (lease.Status != LeaseUseResult.Types.Status.Ok) error = "Lease " + lease.Status;
                else if (on && w.estopped) { error = "E-stopped"; response.Status = PowerCommandStatus.StatusEstopped; }
                else
                {
                    uint id = w.nextCommandId++;
                    powerCommands[id] = on;
                    response.PowerCommandId = id;
                    response.Status = PowerCommandStatus.StatusInProgress;
                    if (!on) w.cutMotors();
                    else if (w.motors != PowerState.Types.MotorPowerState.StateOn) w.motors = PowerState.Types.MotorPowerState.StatePoweringOn;
                    w.motorsSettleAt = DateTime.UtcNow.AddMilliseconds(600);
                }
                response.Header = Answer.header(w, request.Header, error);
                context.log($"{request.Request}: {error ?? "motors " + w.motors}");
                return Task.FromResult(response);
            }
        }

        public override Task<PowerCommandFeedbackResponse> PowerCommandFeedback(PowerCommandFeedbackRequest request, ServerCallContext context)
        {
            lock (w)
            {
                w.advance();
                var status = !powerCommands.TryGetValue(request.PowerCommandId, out var on) ? PowerCommandStatus.StatusUnknown
                    : on && w.estopped ? PowerCommandStatus.StatusEstopped
                    : (on ? w.motors == PowerState.Types.MotorPowerState.StateOn : w.motors == PowerState.Types.MotorPowerState.StateOff) ? PowerCommandStatus.StatusSuccess
                    : PowerCommandStatus.StatusInProgress;
                context.log($"command {request.PowerCommandId}: {status}");
                return Task.FromResult(new PowerCommandFeedbackResponse { Header = Answer.header(w, request.Header, status == PowerCommandStatus.StatusUnknown ? "Unknown power command" : null), Status = status });
            }
        }
    }

    class RobotCommandImpl : RobotCommandService.RobotCommandServiceBase
    {
        readonly RobotWorld w; public RobotCommandImpl(RobotWorld w) { this.w = w; }

        public override Task<RobotCommandResponse> RobotCommand(RobotCommandRequest request, ServerCallContext context)
        {
            lock (w)
            {
                w.advance();
                var lease = w.useLease(request.Lease);
                var response = new RobotCommandResponse { Header = Answer.header(w, request.Header), LeaseUseResult = lease };
                var mobility = request.Command?.MobilityCommand;
                string kind = mobility?.StandRequest != null ? "stand" : mobility?.SitRequest != null ? "sit" : mobility?.Se2VelocityRequest != null ? "velocity"
                    : request.Command?.FullBodyCommand?.SelfrightRequest != null ? "selfright" : null;
                if (lease.Status != LeaseUseResult.Types.Status.Ok) response.Status = RobotCommandResponse.Types.Status.InvalidRequest;
                else if (kind == null) response.Status = RobotCommandResponse.Types.Status.Unsupported;
                else if (w.motors != PowerState.Types.MotorPowerState.StateOn) response.Status = RobotCommandResponse.Types.Status.NotPoweredOn;
                else
                {
                    var end = DateTime.UtcNow.AddSeconds(1);
                    if (kind == "velocity")
                    {
                        // The body moves at the commanded velocity until the command's end time (the robot's clock).
                        var v = mobility.Se2VelocityRequest;
                        // The pose jumps at once when the command arrives, by at most 0.3 s of the
                        // commanded velocity, where a robot walks over the whole span up to the
                        // command's end time.
                        var seconds = Math.Max(0, Math.Min(0.3, ((v.EndTime?.ToDateTime() ?? w.now) - w.now).TotalSeconds));
                        double fx = v.Velocity?.Linear?.X ?? 0, fy = v.Velocity?.Linear?.Y ?? 0;
                        if (w.standing)
                        {
                            w.x += (fx * Math.Cos(w.yaw) - fy * Math.Sin(w.yaw)) * seconds;
                            w.y += (fx * Math.Sin(w.yaw) + fy * Math.Cos(w.yaw)) * seconds;
                            w.yaw += (v.Velocity?.Angular ?? 0) * seconds;
                            w.speed = Math.Sqrt(fx * fx + fy * fy);
                        }
                        end = DateTime.UtcNow.AddSeconds(Math.Max(seconds, 0.3) + 0.3);
                    }
                    else w.standing = kind != "sit";
                    uint id = w.nextCommandId++;
                    w.commands[id] = (kind, end);
                    response.RobotCommandId = id;
                    response.Status = RobotCommandResponse.Types.Status.Ok;
                }
                context.log($"{kind}: {response.Status}, {w.pose}");
                return Task.FromResult(response);
            }
        }

        public override Task<RobotCommandFeedbackResponse> RobotCommandFeedback(RobotCommandFeedbackRequest request, ServerCallContext context)
        {
            lock (w)
            {
                var response = new RobotCommandFeedbackResponse { Header = Answer.header(w, request.Header) };
                if (!w.commands.TryGetValue(request.RobotCommandId, out var command)) response.Status = RobotCommandFeedbackResponse.Types.Status.Unknown;
                else
                {
                    response.Status = w.motors != PowerState.Types.MotorPowerState.StateOn ? RobotCommandFeedbackResponse.Types.Status.RobotFrozen
                        : command.kind == "velocity" && DateTime.UtcNow > command.end ? RobotCommandFeedbackResponse.Types.Status.CommandTimedOut
                        : RobotCommandFeedbackResponse.Types.Status.Processing;
                    var mobility = new MobilityCommand.Types.Feedback();
                    if (command.kind == "stand") mobility.StandFeedback = new StandCommand.Types.Feedback { Status = w.standing ? StandCommand.Types.Feedback.Types.Status.IsStanding : StandCommand.Types.Feedback.Types.Status.Unknown };
                    if (command.kind == "sit") mobility.SitFeedback = new SitCommand.Types.Feedback { Status = w.standing ? SitCommand.Types.Feedback.Types.Status.Unknown : SitCommand.Types.Feedback.Types.Status.IsSitting };
                    if (command.kind != "selfright") response.Feedback = new Elraria.Api.RobotCommandFeedback { MobilityFeedback = mobility };
                }
                context.log($"command {request.RobotCommandId}: {response.Status}");
                return Task.FromResult(response);
            }
        }

        /// <summary>
        /// Always answers NotCleared and ignores the lease and the fault id, where a robot clears a
        /// behavior fault that can be cleared.
        /// </summary>
        public override Task<ClearBehaviorFaultResponse> ClearBehaviorFault(ClearBehaviorFaultRequest request, ServerCallContext context) =>
            Task.FromResult(new ClearBehaviorFaultResponse { Header = Answer.header(w, request.Header), Status = ClearBehaviorFaultResponse.Types.Status.NotCleared });
    }

    class WorldObjectImpl : WorldObjectService.WorldObjectServiceBase
    {
        readonly RobotWorld w; public WorldObjectImpl(RobotWorld w) { this.w = w; }
        public override Task<ListWorldObjectResponse> ListWorldObjects(ListWorldObjectRequest request, ServerCallContext context)
        {
            lock (w)
            {
                var tags = request.ObjectType.Count == 0 || request.ObjectType.Contains(WorldObjectType.WorldObjectApriltag) ? w.visibleFiducials() : new List<int>();
                context.log("QR codes in view: " + string.Join(",", tags));
                return Task.FromResult(new ListWorldObjectResponse { Header = Answer.header(w, request.Header), WorldObjects = { tags.Select(w.fiducialObject) } });
            }
        }
    }

    class LogAnnotationImpl : LogAnnotationService.LogAnnotationServiceBase
    {
        readonly RobotWorld w; public LogAnnotationImpl(RobotWorld w) { this.w = w; }
        public override Task<AddLogAnnotationResponse> AddLogAnnotation(AddLogAnnotationRequest request, ServerCallContext context)
        {
            lock (w)
            {
                var texts = request.Annotations?.TextMessages.Select(m => $"[{m.Service} {m.Level}] {m.Message}").ToList() ?? new List<string>();
                w.annotations.AddRange(texts);
                context.log(string.Join(" | ", texts));
                // A stored annotation is answered with no error object at all.
                return Task.FromResult(new AddLogAnnotationResponse { Header = Answer.header(w, request.Header, withCode: false) });
            }
        }
    }

    class RecordingImpl : GraphNavRecordingService.GraphNavRecordingServiceBase
    {
        readonly RobotWorld w; public RecordingImpl(RobotWorld w) { this.w = w; }

        public override Task<StartRecordingResponse> StartRecording(StartRecordingRequest request, ServerCallContext context)
        {
            lock (w)
            {
                var lease = w.useLease(request.Lease);
                bool ok = lease.Status == LeaseUseResult.Types.Status.Ok;
                if (ok) { w.recording = true; w.namePrefix = request.RecordingEnvironment?.NamePrefix ?? ""; }
                context.log(ok ? "recording" : "lease " + lease.Status);
                return Task.FromResult(new StartRecordingResponse { Header = Answer.header(w, request.Header), LeaseUseResult = lease, Status = ok ? StartRecordingResponse.Types.Status.Ok : StartRecordingResponse.Types.Status.Unknown });
            }
        }

        public override Task<CreateWaypointResponse> CreateWaypoint(CreateWaypointRequest request, ServerCallContext context)
        {
            lock (w)
            {
                var response = new CreateWaypointResponse { Header = Answer.header(w, request.Header), LeaseUseResult = w.useLease(request.Lease) };
                if (!w.recording) response.Status = CreateWaypointResponse.Types.Status.NotRecording;
                else
                {
                    // A waypoint where the robot stands, its snapshot holding the state and the QR codes in view,
                    // joined by an edge to the one before.
                    int n = w.waypoints.Count + 1;
                    var waypoint = new Waypoint
                    {
                        Id = "waypoint-" + Guid.NewGuid().ToString("N").Substring(0, 8), SnapshotId = "snapshot-w" + Guid.NewGuid().ToString("N").Substring(0, 8),
                        WaypointTformKo = new SE3Pose { Position = new Vec3 { X = w.x, Y = w.y }, Rotation = new Quaternion { W = 1 } },
                        Annotations = new Waypoint.Types.Annotations { Name = (string.IsNullOrEmpty(request.WaypointName) ? w.namePrefix + "waypoint_" + n : request.WaypointName), CreationTime = Timestamp.FromDateTime(w.now) }
                    };
                    w.snapshots[waypoint.SnapshotId] = new WaypointSnapshot { Id = waypoint.SnapshotId, RobotState = w.state(), Objects = { w.visibleFiducials().Select(w.fiducialObject) } }.ToByteString();
                    if (w.waypoints.Count > 0)
                    {
                        var edge = new Edge { Id = new Edge.Types.Id { FromWaypoint = w.waypoints.Last().Id, ToWaypoint = waypoint.Id }, SnapshotId = "snapshot-e" + Guid.NewGuid().ToString("N").Substring(0, 8) };
                        w.snapshots[edge.SnapshotId] = new EdgeSnapshot { Id = edge.SnapshotId }.ToByteString();
                        w.edges.Add(edge);
                        response.CreatedEdge = edge;
                    }
                    w.waypoints.Add(waypoint);
                    response.CreatedWaypoint = waypoint;
                    response.Status = CreateWaypointResponse.Types.Status.Ok;
                }
                context.log(response.Status + " " + response.CreatedWaypoint?.Annotations.Name + " at " + w.pose);
                return Task.FromResult(response);
            }
        }

        public override Task<StopRecordingResponse> StopRecording(StopRecordingRequest request, ServerCallContext context)
        {
            lock (w)
            {
                bool was = w.recording;
                w.recording = false;
                context.log($"{w.waypoints.Count} waypoints, {w.edges.Count} edges");
                return Task.FromResult(new StopRecordingResponse { Header = Answer.header(w, request.Header), Status = was ? StopRecordingResponse.Types.Status.Ok : StopRecordingResponse.Types.Status.Unknown });
            }
        }
    }

    class GraphNavImpl : GraphNavService.GraphNavServiceBase
    {
        readonly RobotWorld w; public GraphNavImpl(RobotWorld w) { this.w = w; }

        public override Task<ClearGraphResponse> ClearGraph(ClearGraphRequest request, ServerCallContext context)
        {
            lock (w)
            {
                var lease = w.useLease(request.Lease);
                bool ok = lease.Status == LeaseUseResult.Types.Status.Ok;
                if (ok) { w.waypoints.Clear(); w.edges.Clear(); w.snapshots.Clear(); w.localizedAt = null; }
                return Task.FromResult(new ClearGraphResponse { Header = Answer.header(w, request.Header, ok ? null : "Lease " + lease.Status), LeaseUseResult = lease });
            }
        }

        public override Task<DownloadGraphResponse> DownloadGraph(DownloadGraphRequest request, ServerCallContext context)
        {
            lock (w)
            {
                context.log($"{w.waypoints.Count} waypoints, {w.edges.Count} edges");
                return Task.FromResult(new DownloadGraphResponse { Header = Answer.header(w, request.Header), Graph = new Graph { Waypoints = { w.waypoints }, Edges = { w.edges } } });
            }
        }

        // A snapshot goes out in chunks of 100 bytes, so these small snapshots span several chunks as a robot's large ones do.
        static IEnumerable<DataChunk> chunks(ByteString data)
        {
            const int chunk = 100;
            if (data == null) yield return null;
            else for (int offset = 0; offset == 0 || offset < data.Length; offset += chunk)
                yield return new DataChunk { Data = ByteString.CopyFrom(data.ToByteArray(), offset, Math.Min(chunk, data.Length - offset)), TotalSize = (ulong)data.Length };
        }

        public override async Task DownloadWaypointSnapshot(DownloadWaypointSnapshotRequest request, IServerStreamWriter<DownloadWaypointSnapshotResponse> responseStream, ServerCallContext context)
        {
            ByteString data;
            lock (w) w.snapshots.TryGetValue(request.WaypointSnapshotId, out data);
            context.log(request.WaypointSnapshotId + (data == null ? " unknown" : $" {data.Length} bytes"));
            await Task.Delay(w.snapshotSendTime);
            foreach (var chunk in chunks(data))
                await responseStream.WriteAsync(new DownloadWaypointSnapshotResponse
                {
                    Header = Answer.header(w, request.Header), WaypointSnapshotId = request.WaypointSnapshotId,
                    Status = data == null ? DownloadWaypointSnapshotResponse.Types.Status.SnapshotDoesNotExist : DownloadWaypointSnapshotResponse.Types.Status.Ok,
                    Chunk = chunk
                });
        }

        public override async Task DownloadEdgeSnapshot(DownloadEdgeSnapshotRequest request, IServerStreamWriter<DownloadEdgeSnapshotResponse> responseStream, ServerCallContext context)
        {
            ByteString data;
            lock (w) w.snapshots.TryGetValue(request.EdgeSnapshotId, out data);
            context.log(request.EdgeSnapshotId + (data == null ? " unknown" : $" {data.Length} bytes"));
            foreach (var chunk in chunks(data))
                await responseStream.WriteAsync(new DownloadEdgeSnapshotResponse
                {
                    Header = Answer.header(w, request.Header), EdgeSnapshotId = request.EdgeSnapshotId,
                    Status = data == null ? DownloadEdgeSnapshotResponse.Types.Status.SnapshotDoesNotExist : DownloadEdgeSnapshotResponse.Types.Status.Ok,
                    Chunk = chunk
                });
        }

        public override Task<UploadGraphResponse> UploadGraph(UploadGraphRequest request, ServerCallContext context)
        {
            lock (w)
            {
                var lease = w.useLease(request.Lease);
                var response = new UploadGraphResponse { LeaseUseResult = lease };
                bool ok = lease.Status == LeaseUseResult.Types.Status.Ok && request.Graph != null;
                if (ok)
                {
                    w.waypoints.Clear(); w.waypoints.AddRange(request.Graph.Waypoints);
                    w.edges.Clear(); w.edges.AddRange(request.Graph.Edges);
                    w.localizedAt = null;
                    response.UnknownWaypointSnapshotIds.AddRange(w.waypoints.Select(p => p.SnapshotId).Where(id => !w.snapshots.ContainsKey(id)));
                    response.UnknownEdgeSnapshotIds.AddRange(w.edges.Select(e => e.SnapshotId).Where(id => !string.IsNullOrEmpty(id) && !w.snapshots.ContainsKey(id)));
                    response.Status = UploadGraphResponse.Types.Status.Ok;
                }
                response.Header = Answer.header(w, request.Header, ok ? null : "Lease " + lease.Status);
                context.log($"{request.Graph?.Waypoints.Count} waypoints, {request.Graph?.Edges.Count} edges, unknown snapshots {response.UnknownWaypointSnapshotIds.Count + response.UnknownEdgeSnapshotIds.Count}");
                return Task.FromResult(response);
            }
        }

        async Task<T> upload<T, TChunk>(IAsyncStreamReader<TChunk> stream, Func<TChunk, DataChunk> chunk, Func<ByteString, string> idOf, ServerCallContext context, Func<T> answer)
        {
            // One whole snapshot a chunk, as the app sends them; the upload is taken once the app ends the stream.
            var uploaded = new List<ByteString>();
            while (await stream.MoveNext(System.Threading.CancellationToken.None))
                uploaded.Add(chunk(stream.Current)?.Data ?? ByteString.Empty);
            lock (w) foreach (var data in uploaded) w.snapshots[idOf(data)] = data;
            context.log(uploaded.Count + " snapshots");
            return answer();
        }

        public override Task<UploadWaypointSnapshotResponse> UploadWaypointSnapshot(IAsyncStreamReader<UploadWaypointSnapshotRequest> requestStream, ServerCallContext context) =>
            upload(requestStream, r => r.Chunk, d => WaypointSnapshot.Parser.ParseFrom(d).Id, context, () => new UploadWaypointSnapshotResponse { Header = Answer.header(w, null) });

        public override Task<UploadEdgeSnapshotResponse> UploadEdgeSnapshot(IAsyncStreamReader<UploadEdgeSnapshotRequest> requestStream, ServerCallContext context) =>
            upload(requestStream, r => r.Chunk, d => EdgeSnapshot.Parser.ParseFrom(d).Id, context, () => new UploadEdgeSnapshotResponse { Header = Answer.header(w, null) });

        public override Task<SetLocalizationResponse> SetLocalization(SetLocalizationRequest request, ServerCallContext context)
        {
            lock (w)
            {
                // Nearest QR code in view that a waypoint snapshot of the graph also saw: the robot is at that waypoint's place.
                var seen = w.visibleFiducials();
                var response = new SetLocalizationResponse { Header = Answer.header(w, request.Header) };
                var match = w.waypoints.FirstOrDefault(p => w.snapshots.TryGetValue(p.SnapshotId, out var s)
                    && WaypointSnapshot.Parser.ParseFrom(s).Objects.Any(o => o.ApriltagProperties != null && seen.Contains(o.ApriltagProperties.TagId)));
                if (seen.Count == 0 || match == null) response.Status = SetLocalizationResponse.Types.Status.NoMatchingFiducial;
                else
                {
                    w.localizedAt = match.Id;
                    w.navigation = NavigationFeedbackResponse.Types.Status.Unknown;
                    response.Status = SetLocalizationResponse.Types.Status.Ok;
                    response.Localization = new Localization { WaypointId = match.Id, Timestamp = Timestamp.FromDateTime(w.now), WaypointTformBody = new SE3Pose { Position = new Vec3(), Rotation = new Quaternion { W = 1 } } };
                }
                context.log($"QR codes in view {string.Join(",", seen)}: {response.Status} {w.localizedAt}");
                return Task.FromResult(response);
            }
        }

        public override Task<NavigationFeedbackResponse> NavigationFeedback(NavigationFeedbackRequest request, ServerCallContext context)
        {
            lock (w)
            {
                w.advance();
                return Task.FromResult(new NavigationFeedbackResponse { Header = Answer.header(w, request.Header), Status = w.navigation });
            }
        }
    }

    class MissionImpl : MissionService.MissionServiceBase
    {
        readonly RobotWorld w; public MissionImpl(RobotWorld w) { this.w = w; }

        public override Task<LoadMissionResponse> LoadMission(LoadMissionRequest request, ServerCallContext context)
        {
            lock (w)
            {
                var lease = w.useLease(request.Leases.FirstOrDefault());
                var response = new LoadMissionResponse { Header = Answer.header(w, request.Header), LeaseUseResults = { lease } };
                var impl = request.Root?.Impl;
                string target = null, command = null;
                // Only a root node that walks to a waypoint or gives a sit or stand command loads
                // here; any other mission tree fails validation, where a mission service runs
                // trees of many node kinds.
                if (impl != null && impl.Is(ElrariaNavigateTo.Descriptor)) target = impl.Unpack<ElrariaNavigateTo>().DestinationWaypointId;
                else if (impl != null && impl.Is(ElrariaRobotCommand.Descriptor)) command = impl.Unpack<ElrariaRobotCommand>().Command?.MobilityCommand?.SitRequest != null ? "sit" : "stand";
                if (lease.Status != LeaseUseResult.Types.Status.Ok || (target == null && command == null)) response.Status = LoadMissionResponse.Types.Status.ValidateError;
                else if (target != null && !w.waypoints.Any(p => p.Id == target)) { response.Status = LoadMissionResponse.Types.Status.CompileError; response.FailedNodes.Add(new FailedNode { Name = "navigate", Error = "Unknown waypoint " + target }); }
                else
                {
                    w.missionId++;
                    w.missionTarget = target;
                    w.missionCommand = command;
                    w.missionStarted = w.missionPauseAt = w.missionArrives = null;
                    w.missionStatus = Elraria.Api.Mission.State.Types.Status.None;
                    response.Status = LoadMissionResponse.Types.Status.Ok;
                    response.MissionInfo = new MissionInfo { Id = w.missionId };
                }
                context.log($"{(target != null ? "walk to " + target : command)}: {response.Status} (mission {w.missionId})");
                return Task.FromResult(response);
            }
        }

        public override Task<PlayMissionResponse> PlayMission(PlayMissionRequest request, ServerCallContext context)
        {
            lock (w)
            {
                w.advance();
                var lease = w.useLease(request.Leases.FirstOrDefault());
                var response = new PlayMissionResponse { LeaseUseResults = { lease } };
                string error = null;
                if (w.missionId == 0) { response.Status = PlayMissionResponse.Types.Status.NoMission; error = "No mission loaded"; }
                else if (lease.Status != LeaseUseResult.Types.Status.Ok) error = "Lease " + lease.Status;
                else
                {
                    response.Status = PlayMissionResponse.Types.Status.Ok;
                    w.missionPauseAt = request.PauseTime?.ToDateTime();
                    if (w.missionStatus == Elraria.Api.Mission.State.Types.Status.None || w.missionStatus == Elraria.Api.Mission.State.Types.Status.Paused)
                        start();
                }
                response.Header = Answer.header(w, request.Header, error);
                context.log($"mission {w.missionId}: {w.missionStatus}{error}");
                return Task.FromResult(response);
            }
        }

        void start()
        {
            w.missionStarted = DateTime.UtcNow;
            if (w.motors != PowerState.Types.MotorPowerState.StateOn) { w.missionStatus = Elraria.Api.Mission.State.Types.Status.Failure; return; }
            if (w.missionCommand != null)
            {
                w.standing = w.missionCommand == "stand";
                w.missionStatus = Elraria.Api.Mission.State.Types.Status.Success;
                return;
            }
            if (w.localizedAt == null) { w.missionStatus = Elraria.Api.Mission.State.Types.Status.Failure; w.navigation = NavigationFeedbackResponse.Types.Status.NoLocalization; return; }
            // Walks to the waypoint at 1 m/s, taking at least half a second.
            var to = w.waypoints.First(p => p.Id == w.missionTarget).WaypointTformKo?.Position;
            double distance = to == null ? 0 : Math.Sqrt(Math.Pow(to.X - w.x, 2) + Math.Pow(to.Y - w.y, 2));
            w.standing = true;
            w.missionArrives = DateTime.UtcNow.AddSeconds(Math.Max(0.5, distance));
            w.missionStatus = Elraria.Api.Mission.State.Types.Status.Running;
            w.navigation = NavigationFeedbackResponse.Types.Status.FollowingRoute;
        }

        public override Task<GetStateResponse> GetState(GetStateRequest request, ServerCallContext context)
        {
            lock (w)
            {
                w.advance();
                context.log($"mission {w.missionId}: {w.missionStatus}, {w.pose}");
                return Task.FromResult(new GetStateResponse
                {
                    Header = Answer.header(w, request.Header),
                    State = new Elraria.Api.Mission.State { Status = w.missionStatus, Error = w.missionStatus == Elraria.Api.Mission.State.Types.Status.Failure ? "Robot not powered or not localized" : "" }
                });
            }
        }
    }

    class HealthImpl : Elraria.Api.SpotCam.HealthService.HealthServiceBase
    {
        readonly RobotWorld w; public HealthImpl(RobotWorld w) { this.w = w; }
        public override Task<Elraria.Api.SpotCam.GetBITStatusResponse> GetBITStatus(Elraria.Api.SpotCam.GetBITStatusRequest request, ServerCallContext context)
        {
            lock (w)
            {
                var response = new Elraria.Api.SpotCam.GetBITStatusResponse { Header = Answer.header(w, request.Header) };
                if (w.battery < 10) response.Events.Add(new SystemFault { Name = "camera_power_low", ErrorMessage = "Battery below 10 %" });
                return Task.FromResult(response);
            }
        }
    }

    class MediaLogImpl : Elraria.Api.SpotCam.MediaLogService.MediaLogServiceBase
    {
        readonly RobotWorld w; public MediaLogImpl(RobotWorld w) { this.w = w; }

        public override Task<Elraria.Api.SpotCam.StoreResponse> Store(Elraria.Api.SpotCam.StoreRequest request, ServerCallContext context)
        {
            lock (w)
            {
                var response = new Elraria.Api.SpotCam.StoreResponse();
                if (request.Camera?.Name != "pano") { response.Header = Answer.header(w, request.Header, "No camera " + request.Camera?.Name); return Task.FromResult(response); }
                int n = ++w.captures;
                var name = "pano-" + n;
                // The stitching takes a moment: the still is complete 300 ms after the store.
                w.logpoints[name] = (DateTime.UtcNow.AddMilliseconds(300), panorama(n));
                response.Header = Answer.header(w, request.Header);
                response.Point = new Logpoint { Name = name, Type = Logpoint.Types.RecordType.Stillimage, Status = Logpoint.Types.LogStatus.Queued, Timestamp = Timestamp.FromDateTime(w.now) };
                context.log($"capture {n} as {name} at {w.pose}");
                return Task.FromResult(response);
            }
        }

        /// <summary>A 2:1 equirectangular JPEG: sky, floor, the capture number and where the robot stood.</summary>
        byte[] panorama(int n)
        {
            using (var bitmap = new Bitmap(1024, 512))
            using (var g = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 48))
            using (var small = new Font(FontFamily.GenericSansSerif, 18))
            using (var stream = new MemoryStream())
            {
                g.FillRectangle(Brushes.LightSkyBlue, 0, 0, 1024, 256);
                g.FillRectangle(Brushes.DimGray, 0, 256, 1024, 256);
                g.DrawString("Capture " + n, font, Brushes.White, 340, 220);
                g.DrawString(w.pose, small, Brushes.White, 200, 300);
                bitmap.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        public override Task<Elraria.Api.SpotCam.GetStatusResponse> GetStatus(Elraria.Api.SpotCam.GetStatusRequest request, ServerCallContext context)
        {
            lock (w)
            {
                var point = request.Point?.Clone() ?? new Logpoint();
                point.Status = !w.logpoints.TryGetValue(point.Name, out var p) ? Logpoint.Types.LogStatus.Unknown
                    : DateTime.UtcNow >= p.ready ? Logpoint.Types.LogStatus.Complete : Logpoint.Types.LogStatus.Queued;
                context.log(point.Name + " " + point.Status);
                return Task.FromResult(new Elraria.Api.SpotCam.GetStatusResponse { Header = Answer.header(w, request.Header), Point = point });
            }
        }

        public override async Task Retrieve(Elraria.Api.SpotCam.RetrieveRequest request, IServerStreamWriter<Elraria.Api.SpotCam.RetrieveResponse> responseStream, ServerCallContext context)
        {
            (DateTime ready, byte[] jpeg) p;
            lock (w)
                if (!w.logpoints.TryGetValue(request.Point?.Name ?? "", out p) || DateTime.UtcNow < p.ready)
                    throw new RpcException(new Status(StatusCode.NotFound, "No complete logpoint " + request.Point?.Name));
            const int chunk = 64 * 1024;
            for (int offset = 0; offset < p.jpeg.Length; offset += chunk)
                await responseStream.WriteAsync(new Elraria.Api.SpotCam.RetrieveResponse
                {
                    Header = Answer.header(w, request.Header), Logpoint = request.Point,
                    Data = new DataChunk { Data = ByteString.CopyFrom(p.jpeg, offset, Math.Min(chunk, p.jpeg.Length - offset)), TotalSize = (ulong)p.jpeg.Length }
                });
            context.log($"{request.Point.Name}: {p.jpeg.Length} bytes");
        }
    }
}
