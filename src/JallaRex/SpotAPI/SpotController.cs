/*
 * Drives a legged robot over its gRPC API from a Unity app: it finds and authenticates to a robot
 * and reads its service directory. It then takes the body lease, registers an e-stop endpoint,
 * syncs clocks, sends motion, power and mission commands, records and uploads navigation maps and
 * captures images. authenticate must run first, since it stores the robot address and user token
 * and fills the directory that getClient reads to build and cache one client per service. Requests
 * take their header from the header property, stamped with the clock skew syncClock measures, and
 * commands carry the lease that requestLease takes and retainLease keeps alive. Background loops
 * for lease retention, e-stop check-ins, state polling, fiducial reading and waypoint monitoring
 * share instance fields and stop through cancellation token sources or flags, and results come
 * back as a BotError, returned or passed to a callback, where null marks success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elraria.Api;
using Elraria.Api.GraphNav;
using Elraria.Api.Spot;
using Elraria.Api.Mission;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Grpc.Core.Utils;
using RenraVo.SimpleUi.Util;
using RenraVo.SimpleUi.android.RenraVo.SimpleUi.android.widget;
using UnityEngine;

namespace JallaRex.SpotAPI
{
    /// <summary>
    /// Most state is per instance, but the two tokens, VERBOSE_MODE and the download semaphore are
    /// static, so every instance sends the same app and user tokens and shares one permit for graph
    /// downloads.
    /// </summary>
    public class SpotController : ISpotController
    {
        /// <summary>
        /// Channels made by channel(), keyed by authority only: the first IP seen for an authority
        /// stays bound to it, so a later call with another IP but the same authority gets the old
        /// channel. In the shown code only requestServices goes through this cache.
        /// </summary>
        private Dictionary<string, Channel> channelsByAuthority = new Dictionary<string, Channel>();
        /// <summary>
        /// Clients cached by getClient under the normalised service key. Nothing here clears it, so
        /// a client keeps the channel, address and authority it was built with even after
        /// authenticate switches to another robot.
        /// </summary>
        private Dictionary<string, ClientBase> serviceClientsByName = new Dictionary<string, ClientBase>();
        /// <summary>
        /// Directory entries reported by the robot, keyed by the lowercased letters and digits of
        /// their type name, for example "elrariaapigraphnavgraphnavservice".
        /// </summary>
        private Dictionary<string, ServiceEntry> typeService = new Dictionary<string, ServiceEntry>();
        /// <summary>
        /// Static, so it gates LogRobot output for every instance at once.
        /// </summary>
        public static bool VERBOSE_MODE = true;
        /// <summary>
        /// The TLS target name override makes the handshake and routing use the service's authority
        /// name, such as "auth.spot.robot", while the socket connects to the robot's address, so
        /// one address serves many services.
        /// </summary>
        private List<ChannelOption> channelAuthorityOptions(string authority)
        {
            List<ChannelOption> options = new List<ChannelOption>();
            options.Add(new ChannelOption("grpc.ssl_target_name_override", authority));
            // 1024 * 1024 * 100 = 104,857,600 bytes, room for large graph and snapshot replies.
            options.Add(new ChannelOption("grpc.max_receive_message_length", 1024 * 1024 * 100));//mb
            return options;
        }

        /// <summary>
        /// Built fresh on each read so each request gets its own current timestamp; a header kept
        /// in a variable and reused would carry a stale time.
        /// </summary>
        private RequestHeader header
        {
            get
            {
                RequestHeader request = new RequestHeader();
                request.ClientName = "JobWalkApp";
                // The timestamp is local UTC shifted by clockSkew into robot time; before
                // syncClock runs the skew is zero, so it is plain local time.
                request.RequestTimestamp =
                    Timestamp.FromDateTime(DateTime.UtcNow.AddTicks(clockSkew.ToTimeSpan().Ticks));
                return request;
            }
        }
        
        /// <summary>
        /// Map that recording, fiducial reading and saveLocation write into; startRecording sets
        /// it, and those paths dereference it, so it must be set before recording or saving a
        /// location.
        /// </summary>
        public RobotMap map { get; set; }

        /// <summary>
        /// Robot address for clients built by getClient and registerEStop; authenticate sets it
        /// only after the token is granted. While it is empty, channelTarget yields ":443".
        /// </summary>
        private string iPAddresses = "";
        /// <summary>
        /// Clock identifier from syncClock, sent with robot commands so their times are read
        /// against the synced clock; empty until the first sync.
        /// </summary>
        private string clockID = "";
        /// <summary>
        /// Robot time minus local time as estimated by syncClock, added to each local timestamp
        /// sent here: request headers, velocity end times, mission pause times and annotation
        /// times.
        /// </summary>
        private Duration clockSkew = new Duration() { Seconds = 0 };
        
        // Max deviation angles of spot robot dog
        public const float ROBOT_POSITION_MAX_YAW = 25;
        public const float ROBOT_POSITION_MAX_PITCH = 45;
        public const float ROBOT_POSITION_MAX_ROLL = 25;
        
        // By default, the Spot sample authorities only have valid SSL certificates when using
        // the default insecure port 1443. If instead using the op-configurable, per-robot ports
        // (configured by FeatureSDK), then port 443 should be used instead.
        private const int DEFAULT_SECURE_CHANNEL_PORT = 443;

        /// <summary>
        /// The channel's target: the address as given when it names a port ("host:port", e.g. from the
        /// ROBOT_ADDRESS setting), else the address at the default port.
        /// </summary>
        private static string channelTarget(string address)
        {
            // For example "host" becomes "host:443", while "host:50051" is kept as given.
            return address.Contains(":") ? address : address + ":" + DEFAULT_SECURE_CHANNEL_PORT;
        }
        
        /// <summary>
        /// Null until setup runs; discoverRobot returns null while it is unset, and every channel
        /// created here uses it, so each request carries the app token and, once set, the user
        /// token.
        /// </summary>
        private ChannelCredentials channelCredentials = null;
        
        /// <summary>
        /// Static because the interceptor lambda is a field initializer, which in C# cannot reach
        /// instance members; authenticate fills it, and it then goes out on every later call of
        /// every instance.
        /// </summary>
        static string userToken = "";
        /// <summary>
        /// Overwritten by each setup call, so the app token from the latest setup on any instance
        /// is the one all instances send.
        /// </summary>
        static string appToken = "";
        /// <summary>
        /// One permit: getLastWaypointEdge holds it for a whole download round, so rounds from the
        /// monitoring loop and stopRecording run one at a time, across all instances.
        /// </summary>
        private static SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        public SpotController(string appToken, string rootCertificate)
        {
            // Credentials exist from construction on, so discover can be called right away.
            setup(appToken, rootCertificate);
        }

        // Set the given certificate as the channel credentials, used for deriving an
        // SSL cert that should be trusted by the server.
        public void setup(string appToken, string rootCertificate)
        {
            SpotController.appToken = appToken;
            
            // Create SSL credentials using the Spot root certificate. This will be used to secure
            // the gRPC channel.
            var sslCredentials = new SslCredentials(rootCertificate);
            
            // Combine channel credentials with call credentials to automatically add a Spot API token to
            // any established gRPC channels.
            channelCredentials = ChannelCredentials.Create(sslCredentials, CallCredentials.FromInterceptor(asyncAuthInterceptor));

            if (channelCredentials == null)
            {
                Exception e = new System.Exception("SSL credentials are null, ChannelCredentials must be set before using SpotController");
                throw e;
            }
        }

        /// <summary>
        /// Returns the cached channel for the authority when there is one, ignoring ip; only the
        /// first call per authority creates a channel, aimed at channelTarget(ip).
        /// </summary>
        private Channel channel(string authority, string ip)
        {
            if (channelsByAuthority.ContainsKey(authority))
            {
                return channelsByAuthority[authority];
            }

            Channel channel = new Channel(channelTarget(ip), channelCredentials, channelAuthorityOptions(authority));
            channelsByAuthority.Add(authority, channel);
            return channel;
        }

        /// <summary>
        /// Resolves a client by the name of the service class that declares T, for example
        /// RobotStateService.RobotStateServiceClient gives "elrariaapirobotstateservice". The
        /// authority comes from the directory unless customAuthority is given.
        /// </summary>
        private T getClient<T>(string customAuthority = null) where T : ClientBase<T>
        {
            // The generated client type is nested in its service class, so DeclaringType names the
            // service, e.g. "Elraria.Api.RobotStateService"; its lowercased letters and digits
            // form the same key requestServices builds from directory type names.
            var clientClassName = typeof(T).DeclaringType.ToString().ToLower();
            string serviceKey =
                new string(clientClassName.Where(char.IsLetterOrDigit).ToArray());
            if (serviceKey.isNullOrEmpty())
            {
                Log.e("Service not advertised by the Robot for: " + serviceKey);
                return null;
            }
            
            // A cached client wins over everything, including a customAuthority given now.
            if (serviceClientsByName.ContainsKey(serviceKey))
            {
                return (T)serviceClientsByName[serviceKey];
            } else if (!typeService.ContainsKey(serviceKey) && customAuthority.isNullOrEmpty())
            {
                // Logging does not stop the call: with no customAuthority the directory lookup
                // below then throws KeyNotFoundException, so an unadvertised service surfaces as
                // an exception to the caller.
                Log.e("Service not advertised by the Robot: \n" +
                           typeService.Values);
            }

            string authority = null;
            // A customAuthority reaches services that are missing from the directory.
            if (!customAuthority.isNullOrEmpty())
            {
                authority = customAuthority;
            }
            else
            {
                authority = typeService[serviceKey].Authority;
            }
            // Channels are heavy objects, they maintain their own set of resources including network
            // sockets and even a worker thread. To use channels efficiently, reuse them as much as possible.
            Channel c = new Channel(channelTarget(iPAddresses), channelCredentials,
                channelAuthorityOptions(authority));
            // T is built through its constructor that takes a channel, as generated gRPC clients
            // have; each new client gets its own new channel rather than one from
            // channelsByAuthority.
            var clientInstance = (T)Activator.CreateInstance(typeof(T), c);
            // Stored so later calls reuse this client and its channel.
            serviceClientsByName.AddOrReplace(serviceKey, clientInstance);
            return clientInstance;
        }

        // This interceptor is naive and simply adds the authentication token to the outgoing request of all authorized
        // types. For very simple use cases (like the sample code) this is sufficient, but a more complex authorization
        // scheme is likely necessary for larger applications to ensure that only privileged clients have access to
        // particular services. 
        AsyncAuthInterceptor asyncAuthInterceptor = async (context, metadata) =>
        {
            // Each call on every channel waits 100 ms here before the tokens are attached, adding
            // that much latency to every request.
            await Task.Delay(100).ConfigureAwait(false);
            metadata.Add("x-elraria-apptoken", appToken);
            // Until authenticate stores a user token only the app token is sent, which is what
            // discovery and the auth call itself run with on first use.
            if (!userToken.isNullOrEmpty())
            {
                metadata.Add("authorization", $"Bearer {userToken}");
            }

        };

        // *****************************************
        // Discover and authenticate
        

        // **********************************************************************
        // Clock Sync Methods
        private const int MAX_CLOCK_SAMPLES = 500;


        /// <summary>
        /// Last best estimate from syncClock; clockSkew is copied from the same estimate at the
        /// same time.
        /// </summary>
        private TimeSyncEstimate bestEstimate;

        // *****************************************
        // Taking lease
        
        private Lease lease = null;
        
        #region Body commands

        /// <summary>
        /// Each setBodyVelocity command ends this many milliseconds after it is sent, measured in
        /// robot time, so a drive input must be resent within about 300 ms to keep the robot
        /// moving.
        /// </summary>
        private const int BODY_VELOCITY_DURATION = 300;//time in ms
        
        // *****************************************
        // EStop
        
        private EstopEndpoint eStopEndpoint;
        /// <summary>
        /// Last challenge the robot returned to an e-stop check-in. Each check-in echoes it with
        /// its bitwise complement as the answer; registerEStop's loop and eStop both read and write
        /// it.
        /// </summary>
        private ulong eStopChallange;

        #endregion
        // *****************************************
        //Saving data
        private bool isRecording = false;
        public string newestUniqueId = null;

        #region Saving data

        /// <summary>
        /// Set by createWaypoint while it talks to the recording service;
        /// startMonitoringAndDownloadingWaypoints skips its download rounds while it is true.
        /// </summary>
        private bool isMonitoringWaypointsPaused = false;

        #endregion

        // **********************************************************************
        // Lease management and power state
        private const int TIME_TO_RUN_MISSION_SECONDS = 3;

        /// <summary>
        /// Set by playMission for the duration of a mission; retainLease then idles instead of
        /// sending RetainLease, and playMission's finally clears it.
        /// </summary>
        bool pauseLeaseRetention = false;
        /// <summary>
        /// Loop flag for retainLease; it is set when retention starts and cleared on every exit
        /// from the loop.
        /// </summary>
        private bool isRetainingLease = false;
        /// <summary>
        /// The source last handed to retainLease, cancelled by stopReatinLease and cancellAllTasks.
        /// retainLease disposes it when it ends, so a later Cancel throws ObjectDisposedException,
        /// which those callers swallow.
        /// </summary>
        private CancellationTokenSource retainLeaseTokenSource;

        /// <summary>
        /// Most recent non-null state from the polling loop; isPowerOn reads it, so power status
        /// lags by up to one poll of about a second.
        /// </summary>
        public RobotState lastRobotState;
        /// <summary>
        /// Source for the current startListenRobotState loop; starting a new loop cancels the old
        /// one through it.
        /// </summary>
        CancellationTokenSource robotStateTokenSource = null;
        /// <summary>
        /// Source passed to startReadingFiducials; isReadingFiducialsImage and stopReadingFiducials
        /// use it.
        /// </summary>
        private CancellationTokenSource fiducialsCancellationTokenSource;

        /// <summary>
        /// Runs discovery on a thread-pool task, probing each known address one after another with
        /// a one-second deadline each. After each hit the callback is queued on the main thread
        /// with the same growing set, so it can fire once per found robot, and not at all if none
        /// answer.
        /// </summary>
        public void discover(System.Action<HashSet<RobotId>> completion)
        {
            var discoveredRobots = new HashSet<RobotId>();
            async Task discoverRobots()
            {
                // addresses() is read on every pass and for every index, so the list is expected
                // to stay the same during a scan.
                for (int i = 0; i < SpotIPAddresses.addresses().Length; i++)
                {
                    var address = SpotIPAddresses.addresses()[i];
                    var robotId = await discoverRobot(address);
                    if (robotId != null)
                    {
                        discoveredRobots.Add(robotId);
                        // The set is passed by reference, so a callback queued early may already
                        // see robots added before the next frame runs it.
                        MainThread.getInstance().execOnNextFrame(()=>completion?.Invoke(discoveredRobots));
                    }
                }
            }

            // StartNew with an async delegate returns a Task<Task>; neither is awaited, so
            // discover returns at once.
            Task.Factory.StartNew<Task>(discoverRobots); 
        }

        /// <summary>
        /// Creates a throwaway channel to the id service authority for each probe. Returns null
        /// when credentials are missing, when the reply carries an error code other than Ok, or on
        /// any exception, which includes the one-second deadline passing.
        /// </summary>
        public async Task<RobotId> discoverRobot(string address)
        {
            try
            {
                if(channelCredentials==null)
                    return null;
                
                // Create and execute a client for the RobotIDService.
                RobotIdResponse response =
                    await new RobotIdService.RobotIdServiceClient(new Channel(channelTarget(address),
                            channelCredentials, channelAuthorityOptions("id.spot.robot")))
                        .GetRobotIdAsync(new RobotIdRequest { Header = header },null, DateTime.UtcNow.AddSeconds(1));
                LogRobot("GetRobotIdAsync response: " + response);
                // A missing Error and one with code Ok both count as success.
                if (response.Header.Error != null && response.Header.Error.Code != Elraria.Api.CommonError.Types.Code.Ok)
                {
                    return null;
                }

                return response.RobotId;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Authenticates with username and password on a separate channel to the auth authority,
        /// then loads the service directory. Returns null only when both the token request and
        /// requestServices succeed; a refused token gives unauthorized, and any exception is
        /// returned with its message and code none.
        /// </summary>
        public async Task<BotError> authenticate(string ip, string user, string password)
        {
            try
            {
                AuthService.AuthServiceClient client =
                    new AuthService.AuthServiceClient(new Channel(channelTarget(ip),
                            channelCredentials, channelAuthorityOptions("auth.spot.robot")));
                
                var request = new GetAuthTokenRequest {Password = password, Username = user, Header = header};
                var response = await client.GetAuthTokenAsync(request);
                if (response.Status != GetAuthTokenResponse.Types.Status.Ok)
                {
                    return new BotError(response.Status.ToString(), BotErrorCode.unauthorized);
                }

                // The address and token are stored only after a granted token, so a failed login
                // leaves the previous robot's settings in place.
                iPAddresses = ip;
                userToken = response.Token;
                LogRobot("Connect Success");
                // The directory must be loaded before getClient can resolve services, so it runs
                // right after login.
                var requestServicesError = await requestServices();
                LogRobot("RequestServices Done: " + requestServicesError);
                return requestServicesError;
            }
            catch (Exception e)
            {
                return new BotError(e.Message, BotErrorCode.none);
            }
        }
        
        /// <summary>
        /// Lists the robot's services through the cached channel for the api authority and records
        /// each under a key normalised like getClient's. An empty list still returns null; a reply
        /// whose list is null gives the header error text or a fallback message, and exceptions
        /// give their message.
        /// </summary>
        async Task<BotError> requestServices()
        {
            try
            {
                Channel c = channel("api.spot.robot", iPAddresses);
                var response = await new DirectoryService.DirectoryServiceClient(c)
                    .ListServiceEntriesAsync(new ListServiceEntriesRequest {Header = header});
                if(response.ServiceEntries!=null)
                {
                    LogRobot("Services: " + response.ServiceEntries);
                    var services = response.ServiceEntries;
                    for (int i = 0; i < services.Count; i++)
                    {
                        var service = services[i];
                        // Keys are normalised the same way getClient derives them, so
                        // "elraria.api.RobotStateService" becomes "elrariaapirobotstateservice".
                        string key = new string(service.Type.ToLower().Where(char.IsLetterOrDigit).ToArray());
                        // Skips entries whose type has no letters or digits.
                        if (key.isNullOrEmpty())
                            continue;
                        // The first entry for a key is kept, so calling this again never replaces
                        // an authority already recorded, even after login to another robot.
                        if (!typeService.ContainsKey(key))
                            typeService.AddOrReplace(key, service);
                    }
                    return null;
                }
                return new BotError(response.Header?.Error?.ToString() ?? "No services on the robot", BotErrorCode.none);
            }
            catch (Exception e)
            {
                return new BotError(e.Message, BotErrorCode.none);
            }
        }

        /// <summary>
        /// Reads one full robot state with the caller's cancellation token and returns just the
        /// behavior faults; errors, including cancellation, propagate to the caller.
        /// </summary>
        public async Task<List<BehaviorFault>> requestBehaviorFaults(CancellationTokenSource tokenSource)
        {
            return (await getClient<RobotStateService.RobotStateServiceClient>()
                .GetRobotStateAsync(new RobotStateRequest {Header = header}, cancellationToken: tokenSource.Token))
                .RobotState.BehaviorFaultState.Faults.ToList();
        }

        /// <summary>
        /// Fetches faults with a source that is never cancelled, then clears each Clearable fault
        /// in turn using the current lease; faults with other statuses stay, and the clear replies
        /// are not checked.
        /// </summary>
        public async Task clearBehaviorFaults()
        {
            var source = new CancellationTokenSource();
            var faults = await requestBehaviorFaults(source);
            if(!faults.isNullOrEmpty())
                {
                    var clearClient = getClient<RobotCommandService.RobotCommandServiceClient>();
                    for (int i = 0; i < faults.Count; i++)
                    {
                        var fault = faults[i];
                        if (fault.Status == BehaviorFault.Types.Status.Clearable)
                            await clearClient.ClearBehaviorFaultAsync(new ClearBehaviorFaultRequest
                            {
                                Header = header, Lease = lease, BehaviorFaultId = fault.BehaviorFaultId
                            });
                    }
                }
        }
        
        /// <summary>
        /// Clears clearable faults, sends a full-body self-right command, then polls feedback every
        /// 250 ms while the robot reports Processing. An error is returned if the command is
        /// refused or the final full-body status is Unknown; other final statuses return null.
        /// </summary>
        public async Task<BotError> selfRight()
        {
            await clearBehaviorFaults();
            var commandClient = getClient<RobotCommandService.RobotCommandServiceClient>();
            var selfRightReq = new FullBodyCommand.Types.Request()
            {
                SelfrightRequest = new SelfRightCommand.Types.Request()
            };
            var robotCommand = new RobotCommand { FullBodyCommand = selfRightReq };
            var commandResponse = await commandClient.RobotCommandAsync(new RobotCommandRequest
            {
                Header = header, Lease = lease, Command = robotCommand, ClockIdentifier = clockID
            });
            LogRobot("CommandResponse: " + commandResponse);
            if (commandResponse.Status != RobotCommandResponse.Types.Status.Ok)
                {
                    return new BotError(commandResponse.Status.ToString(),BotErrorCode.none);
                }
            // Not awaited: the annotation is sent alongside the feedback polling and its result is
            // dropped.
            AddInfoAnnotation("selfRight");
            var feedbackResponse = await commandClient.RobotCommandFeedbackAsync(new RobotCommandFeedbackRequest
            {
                Header = header, RobotCommandId = commandResponse.RobotCommandId
            });
            // Polling has no limit, so this runs until the robot stops reporting Processing.
            while (feedbackResponse.Status == Elraria.Api.RobotCommandFeedbackResponse.Types.Status.Processing)
            {
                await Task.Delay(250);
                feedbackResponse = await commandClient.RobotCommandFeedbackAsync(new RobotCommandFeedbackRequest
                {
                    Header = header, RobotCommandId = commandResponse.RobotCommandId
                });
            }
            LogRobot("CommandFeedbackResponse: " + feedbackResponse);
            try
            {
                // A full-body command's feedback is the full-body one. Any missing part of the
                // feedback path throws here and is returned as an error.
                return feedbackResponse.Feedback.FullBodyFeedback.Status == Elraria.Api.RobotCommandFeedbackStatus.Types.Status.Unknown ? new BotError(feedbackResponse.Status.ToString(),BotErrorCode.none) : null;
            }
            catch (Exception e)
            {
                return new BotError(e.Message, BotErrorCode.none);
            }
        }

        /// <summary>
        /// Sends a stand mobility command and polls feedback every 250 ms until the robot stands or
        /// the feedback leaves Processing. The result is null only when the last stand feedback
        /// says IsStanding; otherwise the error text is the overall feedback status.
        /// </summary>
        public async Task<BotError> stand()
        {
            var commandClient = getClient<RobotCommandService.RobotCommandServiceClient>();
            RobotCommand robotCommand = new RobotCommand{
                MobilityCommand = new MobilityCommand.Types.Request{
                    StandRequest = new StandCommand.Types.Request()
                }
            };
            var commandResponse = await commandClient.RobotCommandAsync(new RobotCommandRequest
            {
                Header = header,
                Lease = lease,
                Command = robotCommand,
                ClockIdentifier = clockID
            });
            LogRobot("CommandResponse: " + commandResponse);
            if (commandResponse.Status != RobotCommandResponse.Types.Status.Ok)
            {
                return new BotError(commandResponse.Status.ToString(),BotErrorCode.none);
            }
            AddInfoAnnotation("stand");

            var feedbackResponse = await commandClient.RobotCommandFeedbackAsync(new RobotCommandFeedbackRequest
            {
                Header = header,
                RobotCommandId = commandResponse.RobotCommandId
            });
            // Both conditions must hold to keep waiting: Processing with status IsStanding stops
            // the loop, as does any status other than Processing.
            while (feedbackResponse.Status == RobotCommandFeedbackResponse.Types.Status.Processing
                   && feedbackResponse.Feedback.MobilityFeedback.StandFeedback.Status != Elraria.Api.StandCommand.Types.Feedback.Types.Status.IsStanding)
            {
                await Task.Delay(250);
                feedbackResponse = await commandClient.RobotCommandFeedbackAsync(new RobotCommandFeedbackRequest
                {
                    Header = header,
                    RobotCommandId = commandResponse.RobotCommandId
                });
            }
            LogRobot("CommandFeedbackResponse: " + feedbackResponse);
            // A loop that ended without IsStanding, once the robot stopped processing the command,
            // returns the overall status as the error text.
            return feedbackResponse.Feedback.MobilityFeedback.StandFeedback.Status != Elraria.Api.StandCommand.Types.Feedback.Types.Status.IsStanding ? new BotError(feedbackResponse.Status.ToString(),BotErrorCode.none) : null;
        }
        
        /// <summary>
        /// Sends a sit mobility command with the blocking gRPC call, so the calling thread waits
        /// for the reply, then reads feedback once without polling. The command counts as
        /// successful only while that feedback is still Processing; any other status becomes the
        /// error text.
        /// </summary>
        public async Task<BotError> sit()
        {
            var commandClient = getClient<RobotCommandService.RobotCommandServiceClient>();
            RobotCommand robotCommand = new RobotCommand{
                MobilityCommand = new MobilityCommand.Types.Request{
                    SitRequest = new SitCommand.Types.Request()
                }
            };
            var commandResponse = commandClient.RobotCommand(new RobotCommandRequest
            {
                Header = header,
                Lease = lease,
                Command = robotCommand,
                ClockIdentifier = clockID
            });
            LogRobot("CommandResponse: " + commandResponse);

            if (commandResponse.Status != RobotCommandResponse.Types.Status.Ok)
            {
                return new BotError(commandResponse.Status.ToString(),BotErrorCode.none);
            }

            var feedbackResponse = await commandClient.RobotCommandFeedbackAsync(new RobotCommandFeedbackRequest
            {
                Header = header,
                RobotCommandId = commandResponse.RobotCommandId
            });
            LogRobot("CommandFeedbackResponse: " + feedbackResponse);
            return feedbackResponse.Status != RobotCommandFeedbackResponse.Types.Status.Processing ? new BotError(feedbackResponse.Status.ToString(),BotErrorCode.none) : null;
        }

        /// <summary>
        /// Runs the time-sync exchange: a first update opens the session and gives the clock
        /// identifier, then each later update reports the previous round trip until the robot
        /// reports Ok or 501 rounds have run, since samples 0 through 500 pass the check. The skew
        /// and estimate are stored whatever the outcome, and the callback gets the clock identifier
        /// plus null on Ok or an error holding the whole last reply.
        /// </summary>
        public async void syncClock(System.Action<string,BotError> completion)
        {
            try
            {
                //The clock synchronization protocol is based on NTP but uses gRPC and protocol
                //buffer messages rather than UDP. A round trip protocol data unit (PDU) is
                //created with timestamps T1 through T4. The clock skew estimate is calculated by
                //subtracting the midpoint.
                TimeSyncService.TimeSyncServiceClient timeClient = getClient<Elraria.Api.TimeSyncService.TimeSyncServiceClient>();
                TimeSyncUpdateResponse syncResp = await timeClient.TimeSyncUpdateAsync(new TimeSyncUpdateRequest
                {
                    Header = header
                });
                // The identifier from the first reply is sent with every later update and stored
                // for robot commands.
                clockID = syncResp.ClockIdentifier;
                int samples = 0;
                while (syncResp.State.Status != TimeSyncState.Types.Status.Ok && samples <= MAX_CLOCK_SAMPLES)
                {
                    samples += 1;
                    DateTime start = DateTime.UtcNow;
                    // The round trip is the four timestamps of the exchange just finished:
                    // ClientTx is this client's request time echoed back in the reply header,
                    // ServerRx and ServerTx are the robot's receive and send times, and ClientRx
                    // is now.
                    TimeSyncRoundTrip states = new TimeSyncRoundTrip
                    {
                        ClientRx = Timestamp.FromDateTime(System.DateTime.UtcNow),
                        ClientTx = syncResp.Header.RequestHeader.RequestTimestamp,
                        ServerRx = syncResp.Header.RequestReceivedTimestamp,
                        ServerTx = syncResp.Header.ResponseTimestamp
                    };
                    var request = new TimeSyncUpdateRequest
                    {
                        Header = header,
                        ClockIdentifier = clockID,
                        PreviousRoundTrip = states
                    };
                    syncResp = await timeClient.TimeSyncUpdateAsync(request);
                    DateTime end = DateTime.UtcNow;
                    // The elapsed time only feeds the log line.
                    var dif = end.Ticks - start.Ticks;
                    TimeSpan elapsedSpan = new TimeSpan(dif);
                    LogRobot("Sync clock: " + samples + " timespan: "+ elapsedSpan.TotalMilliseconds + " Status " + syncResp.State.Status.ToString() + " syncResp: " + syncResp + " syncResp.ClockIdentifier: " + syncResp.ClockIdentifier);
                }

                // Stored even when the loop gave up without Ok, so later timestamps use whatever
                // estimate the robot had.
                clockSkew = syncResp.State.BestEstimate.ClockSkew;
                bestEstimate = syncResp.State.BestEstimate;
                if (syncResp.State.Status == TimeSyncState.Types.Status.Ok)
                {
                    completion?.Invoke(syncResp.ClockIdentifier,null);
                    return;
                }
                
                completion?.Invoke(syncResp.ClockIdentifier, new BotError(syncResp.ToString(),BotErrorCode.none));
            }
            catch (Exception e)
            {
                // Any exception passes a null clock identifier.
                completion?.Invoke(null, new BotError(e.Message,BotErrorCode.none));
            }
        }

        /// <summary>
        /// Installs a new e-stop configuration holding one endpoint for this client, registers as
        /// that endpoint, then checks in every 50 s. The callback gets null once the first answered
        /// check-in is Ok, may later get an error when check-ins stop returning Ok, and gets
        /// nothing when the token source is cancelled.
        /// </summary>
        public async void registerEStop(System.Action<BotError> completion, CancellationTokenSource tokenSource)
        {
            try {
                // A fresh channel to the e-stop authority, separate from the getClient cache;
                // eStop uses the directory client instead.
                Channel c = new Channel(channelTarget(iPAddresses),
                    channelCredentials, channelAuthorityOptions("estop.spot.robot"));

                EstopService.EstopServiceClient client =
                    new EstopService.EstopServiceClient(c);

                // Configure a new estop configuration.
                EstopEndpoint endPoint = new EstopEndpoint
                {
                    Role = "PDB_rooted",
                    Timeout = Duration.FromTimeSpan(TimeSpan.FromMinutes(1))
                };

                // The configuration sent contains only this endpoint.
                EstopConfig newConfig = new EstopConfig();
                newConfig.Endpoints.Add(endPoint);
                // Get the current configuration from the robot.
                var currentConfigResponse = await client.GetEstopConfigAsync(
                    new GetEstopConfigRequest {Header = header});
                LogRobot("GetEstopConfigAsync:  Response: " + currentConfigResponse);
                // When the robot reports no active configuration, "0" is sent as the target id;
                // otherwise the active configuration's id is used.
                string targetConfigID = currentConfigResponse.ActiveConfig != null ? currentConfigResponse.ActiveConfig.UniqueId : "0";

                // Set the new configuration at the current config ID.
                var setConfigRequest = new SetEstopConfigRequest
                {
                    Header = header, Config = newConfig, TargetConfigId = targetConfigID
                };
                var setConfigResponse = await client.SetEstopConfigAsync(setConfigRequest);
                LogRobot("SetEstopConfig:  Request: " + setConfigRequest + " Response: " + setConfigResponse);

                // Pull out the uniqueId from the active configuration. This is the endpoint that
                // represents this client and should be used to register.
                var registerRequest = new RegisterEstopEndpointRequest
                {
                    Header = header,
                    TargetEndpoint = setConfigResponse.ActiveConfig.Endpoints[0],
                    NewEndpoint = endPoint,
                    TargetConfigId = setConfigResponse.ActiveConfig.UniqueId
                };
                var registerResponse = await client.RegisterEstopEndpointAsync(registerRequest);
                LogRobot("RegisterEstopEndpoint:  Request: " + registerRequest + " Response: " + registerResponse);
                if (registerResponse.Status != RegisterEstopEndpointResponse.Types.Status.Success)
                {
                    // Handle error case.
                    completion?.Invoke(new BotError(registerResponse.Status.ToString(),BotErrorCode.none));
                    return;
                }

                // The endpoint returned by registration is stored for all later check-ins,
                // including those made by eStop.
                eStopEndpoint = registerResponse.NewEndpoint;

                // The first check-in is a blocking call with no challenge answer; its reply
                // supplies the first challenge.
                var initialCheckInResponse = client.EstopCheckIn(
                    new EstopCheckInRequest
                    {
                        StopLevel = EstopStopLevel.None,
                        Endpoint = eStopEndpoint,
                        Header = header
                    }, cancellationToken: tokenSource.Token);
                LogRobot("EstopCheckInResponse: " + initialCheckInResponse);

                // The answer is the bitwise complement of the challenge: for challenge 5 the ulong
                // response is 18446744073709551610.
                var challengeResponseRequest = new EstopCheckInRequest
                {
                    StopLevel = EstopStopLevel.None,
                    Endpoint = eStopEndpoint,
                    Header = header,
                    Challenge = initialCheckInResponse.Challenge,
                    Response = ~initialCheckInResponse.Challenge
                };
                var challengeResponse = client.EstopCheckIn(challengeResponseRequest,
                    cancellationToken: tokenSource.Token);
                LogRobot("EstopCheckInResponse: " + challengeResponse);
                // Success is reported as soon as one answered check-in is Ok; if it is not Ok the
                // loop below is skipped and the status is reported as an error instead.
                if (challengeResponse.Status == EstopCheckInResponse.Types.Status.Ok)
                    completion?.Invoke(null);

                eStopChallange = challengeResponse.Challenge;
                // Keep checking in with the robot.
                while (challengeResponse.Status == EstopCheckInResponse.Types.Status.Ok)
                {
                    // Each CheckIn must include the previous Challenge value.
                    tokenSource.Token.ThrowIfCancellationRequested();
                    // The endpoint timeout set above is one minute, so check-ins every 50 s leave
                    // about 10 s of margin; the delay takes the token, so cancelling ends the wait
                    // at once.
                    await Task.Delay(50000 /*ms*/, tokenSource.Token);
                    // Limit checkin to 1x every 50s.
                    challengeResponseRequest = new EstopCheckInRequest
                    {
                        StopLevel = EstopStopLevel.None,
                        Endpoint = eStopEndpoint,
                        Header = header,
                        Challenge = eStopChallange,
                        Response = ~eStopChallange
                    };
                    challengeResponse = client.EstopCheckIn(challengeResponseRequest,
                        cancellationToken: tokenSource.Token);
                    LogRobot("EstopCheckInResponse: " + challengeResponse);
                    eStopChallange = challengeResponse.Challenge;
                }

                // Reached when a check-in returns a status other than Ok; after an earlier success
                // this is a second callback, which establishControl passes on as an e-stop error.
                completion?.Invoke(new BotError(challengeResponse.Status.ToString(),BotErrorCode.none));
                return;
            }
            catch (OperationCanceledException)
            {
                // Cancellation ends the loop quietly with no callback.
                return;
            }
            catch (Exception e)
            {
                completion?.Invoke(new BotError(e.Message,BotErrorCode.none));
            }
            finally
            {
                // Disposes the caller's token source. establishControl hands this loop a source of
                // its own, linked to the one that lease retention keeps and disposes.
                tokenSource?.Dispose();
            }
        }
        
        /// <summary>
        /// Sends one check-in at stop level Cut through the directory's e-stop client, answering
        /// the last stored challenge, and reports null when that check-in is Ok. It then
        /// immediately checks in again at level None with the new challenge and only logs the
        /// reply. registerEStop must have stored an endpoint and a challenge first.
        /// </summary>
        public async void eStop(System.Action<BotError> completion)
        {
            EstopService.EstopServiceClient client = getClient<Elraria.Api.EstopService.EstopServiceClient>();
            var estopResponse = await client.EstopCheckInAsync(
                    new EstopCheckInRequest
                    {
                        StopLevel = EstopStopLevel.Cut,
                        Endpoint = eStopEndpoint,
                        Header = header,
                        Challenge = eStopChallange,
                        Response = ~eStopChallange
                    });
            
            LogRobot(" EStop Cut, challengeResponse: " + estopResponse);
            // The field is shared with registerEStop's loop, which answers whatever challenge is
            // stored at its next round.
            eStopChallange = estopResponse.Challenge;
            if (estopResponse.Status == EstopCheckInResponse.Types.Status.Ok)
                completion?.Invoke(null);

            var checkInResponse = client.EstopCheckIn(
                new EstopCheckInRequest
                {
                    StopLevel = EstopStopLevel.None,
                    Endpoint = eStopEndpoint,
                    Header = header,
                    Challenge = estopResponse.Challenge,
                    Response = ~estopResponse.Challenge
                });
            LogRobot("EstopCheckInResponse: " + checkInResponse);
        }
        
        /// <summary>
        /// Takes the body lease, adds this client's name and a new sequence level, retains it once,
        /// and on an Older reply moves the new level past the robot's previous lease. Retention
        /// then starts in the background and the callback gets the lease with no error; it is
        /// called again, with an error, if retention later stops.
        /// </summary>
        public async void requestLease(System.Action<Lease, BotError> completion, CancellationTokenSource tokenSource)
        {
            try
            {
                LeaseService.LeaseServiceClient leaseClient = getClient<Elraria.Api.LeaseService.LeaseServiceClient>();
            
                var response = await leaseClient.TakeLeaseAsync(
                    new TakeLeaseRequest
                    {
                        Header = header,
                        Resource = "body"
                    });
                LogRobot("TakeLeaseAsync: " + response);
                if (response.Status == Elraria.Api.TakeLeaseResponse.Types.Status.Ok)
                {
                    lease = response.Lease;
                    // Adding 1 appends a new sequence level, so a lease with sequence [3] becomes
                    // [3, 1].
                    lease.ClientNames.Add("jobwalkapp");
                    lease.Sequence.Add((uint)1);
                    //Keep lease
                    var retainLeaseResponse =await leaseClient.RetainLeaseAsync(new RetainLeaseRequest
                    {
                        Header = header,
                        Lease = this.lease
                    });
                    if (retainLeaseResponse.LeaseUseResult.Status == Elraria.Api.LeaseUseResult.Types.Status.Older)
                    {
                        // Max is taken over all levels of the previous lease: if it was [3, 4],
                        // max is 4 and the last level here becomes 5, giving [3, 5].
                        uint latestIncrement = retainLeaseResponse.LeaseUseResult.PreviousLease.Sequence.Max() + 1;

                        lease.Sequence[lease.Sequence.Count - 1] = latestIncrement;
                    }

                    // retainLease is async void and keeps running after this returns; its error
                    // callback reuses completion, so completion can run again with the current
                    // lease and an error.
                    retainLease((error) =>
                    {
                        completion?.Invoke(lease, error);
                    }, tokenSource);
                    // Called with success right after retention starts, before any retain round
                    // finishes.
                    completion?.Invoke(lease,null);
                    return;
                }
                // On a refused take the lease field is passed as it is, which may be a lease held
                // from earlier.
                completion?.Invoke(lease, new BotError(response.Status.ToString(),BotErrorCode.none));
            }
            catch (Exception e)
            {
                completion?.Invoke(null, new BotError(e.Message,BotErrorCode.none));
            }
        }

        /// <summary>
        /// Returns the lease and clears the field whether or not the robot accepted; a refusal
        /// reports the header's error message.
        /// </summary>
        public async Task<BotError> returnLease()
        {
            if (lease == null)
                return new BotError("Lease is null", BotErrorCode.none);
            LeaseService.LeaseServiceClient leaseClient = getClient<Elraria.Api.LeaseService.LeaseServiceClient>();
            var response = await leaseClient.ReturnLeaseAsync(new ReturnLeaseRequest
            {
                Header = header,
                Lease = this.lease
            });
            LogRobot("ReturnLease: " + response);
            // Clearing it makes hasValidLease and isPowerOn return false.
            this.lease = null;
            return response.Status != ReturnLeaseResponse.Types.Status.Ok ? new BotError(response.Header.Error.Message,BotErrorCode.none) : null;
        }

        /// <summary>
        /// Retains the lease once, then about once a second while replies are Ok, resyncing with
        /// the robot's newer lease on an Older reply. On every exit it clears the lease and the
        /// flag; onError gets the last status or the exception, except when a Task.Delay is
        /// cancelled. The token source is disposed at the end.
        /// </summary>
        async void retainLease(System.Action<BotError> onError, CancellationTokenSource tokenSource)
        {
            // Stored so stopReatinLease and cancellAllTasks can cancel it; a previous source
            // stored here is replaced without being cancelled.
            retainLeaseTokenSource = tokenSource;
            LogRobot("Retaining Lease called");
            try
            {
                isRetainingLease = true;
                LeaseService.LeaseServiceClient leaseClient = getClient<Elraria.Api.LeaseService.LeaseServiceClient>();
                var retainLeaseResponse = await leaseClient.RetainLeaseAsync(new RetainLeaseRequest
                {
                    Header = header,
                    Lease = this.lease
                }, cancellationToken: tokenSource.Token);

                // While is retainLease
                while (isRetainingLease && retainLeaseResponse.LeaseUseResult?.Status == Elraria.Api.LeaseUseResult.Types.Status.Ok && shouldRun())
                {
                    // MAX_CLOCK_SAMPLES serves as the wait here, 500 ms, so retention checks for
                    // the end of a mission twice a second without sending anything.
                    if (pauseLeaseRetention)
                    {
                        // Lease retention will pause for sometime
                        await Task.Delay(MAX_CLOCK_SAMPLES, tokenSource.Token);
                        continue;
                    }

                    tokenSource.Token.ThrowIfCancellationRequested();
                    isRetainingLease = true;
                    retainLeaseResponse = await leaseClient.RetainLeaseAsync(new RetainLeaseRequest
                    {
                        Header = header,
                        Lease = this.lease
                    }, cancellationToken: tokenSource.Token);
                    LogRobot(
                        $"RetainLeaseResponse: {retainLeaseResponse}");
                    // On Older the robot's previous lease is adopted, its last level bumped and
                    // retained again: a previous lease [3, 7] is sent as [3, 8]. The reply to that
                    // retry decides whether the loop continues.
                    if (retainLeaseResponse.LeaseUseResult?.Status == Elraria.Api.LeaseUseResult.Types.Status.Older &&
                        !tokenSource.IsCancellationRequested &&
                        retainLeaseResponse.LeaseUseResult?.PreviousLease != null)
                    {
                        this.lease = retainLeaseResponse.LeaseUseResult?.PreviousLease;
                        advanceLease();
                        retainLeaseResponse = await leaseClient.RetainLeaseAsync(new RetainLeaseRequest
                        {
                            Header = header,
                            Lease = this.lease
                        }, cancellationToken: tokenSource.Token);
                    }

                    // One retain per second; the token lets cancellation end the wait.
                    await Task.Delay(1000, tokenSource.Token);
                }

                // The loop ends when a reply is not Ok, including a missing LeaseUseResult, or
                // when the flag is cleared; the lease is dropped in that case too, so
                // hasValidLease turns false.
                isRetainingLease = false;      
                lease = null;

                // Without a LeaseUseResult the message falls back to the fixed text.
                if (onError != null)
                    onError(new BotError(retainLeaseResponse.LeaseUseResult?.Status.ToString() ?? "Stopped retaining the lease", BotErrorCode.none));
            }
            catch (TaskCanceledException e)
            {
                // Only TaskCanceledException, as a cancelled Task.Delay throws, ends quietly;
                // OperationCanceledException from ThrowIfCancellationRequested and gRPC's
                // RpcException for a cancelled call go to the next handler and are reported
                // through onError.
                isRetainingLease = false;      
                lease = null;
            }
            catch (Exception e)
            {
                isRetainingLease = false;      
                lease = null;
                Log.e($"Retain lease exception {e} - NOT Expected");
                onError?.Invoke(new BotError(e?.ToString(),BotErrorCode.none));
            }
            finally
            {
                // Disposed here, so the caller must not reuse the source it passed in after
                // retention ends.
                tokenSource.Dispose();
            }
        }

        /// <summary>
        /// Cancels the current retention source; exceptions such as ObjectDisposedException from an
        /// already finished loop are swallowed.
        /// </summary>
        public void stopReatinLease()
        {
            try
            {
                retainLeaseTokenSource?.Cancel();
            }
            catch(Exception e)
            {
            }
        }

        /// <summary>
        /// Bumps the last sequence level by one, e.g. [3, 5] becomes [3, 6]; does nothing without a
        /// lease or with an empty sequence. In C#'s default unchecked context uint.MaxValue would
        /// wrap to 0.
        /// </summary>
        public void advanceLease()
        {
            if (lease != null && lease.Sequence.Count > 0)
            {
                uint latestSequence = lease.Sequence[lease.Sequence.Count - 1];
                lease.Sequence[lease.Sequence.Count - 1] = latestSequence + 1;
            }
        }

        /// <summary>
        /// Fetches the current robot state without a cancellation token; only
        /// OperationCanceledException turns into null, while gRPC errors propagate.
        /// </summary>
        public async Task<RobotState> requestRobotState()
        {
            try
            {
                return (await getClient<Elraria.Api.RobotStateService.RobotStateServiceClient>()
               .GetRobotStateAsync(new RobotStateRequest {Header = header})).RobotState;
            }
            catch (OperationCanceledException e)
            {
                LogRobot(e);
                return null;
            }
        }

        public async Task<NavigationFeedbackResponse> requestRobotNavigationState()
        {
            return await GetNavigationFeedbackResponse();
        }
        /// <summary>
        /// Restarts the once-per-second polling loop: cancels the previous loop's source, then on
        /// each round reads state and navigation feedback, calls onUpdate and annotates notable
        /// navigation statuses. Errors in a round are logged and the loop continues; it ends only
        /// on cancellation.
        /// </summary>
        public async void startListenRobotState(System.Action<RobotState, NavigationFeedbackResponse> onUpdate)
        {
            try
            {
                // The old source is cancelled but not disposed; a Cancel that throws, as on a
                // disposed source, is ignored.
                robotStateTokenSource?.Cancel();
            }
            catch (Exception e)
            {
            }
            robotStateTokenSource = new CancellationTokenSource();
            try
            {
                while (true)
                {
                    robotStateTokenSource.Token.ThrowIfCancellationRequested();
                    if (robotStateTokenSource.IsCancellationRequested)
                        throw new Exception("Cancellation requested but token did not report it");
                    try
                    {
                        // A null state leaves lastRobotState as it was, so onUpdate may get the
                        // previous state.
                        RobotState robotState = await requestRobotState();
                        if(robotState!=null)
                            lastRobotState = robotState;
                        var graphNavFeedbackResponse = await GetNavigationFeedbackResponse();
                        // The feedback is null when the navigation service call fails, so onUpdate
                        // must accept a null.
                        onUpdate?.Invoke(lastRobotState, graphNavFeedbackResponse);
                        if(graphNavFeedbackResponse!=null)
                            await AnalyseCurrentGraphNavStatus(graphNavFeedbackResponse);
                    }
                    catch (Exception e)
                    {    
                        Log.e(e);
                    }
                    
                    // A cancelled delay throws TaskCanceledException, which the
                    // OperationCanceledException handler catches.
                    await Task.Delay(1000, robotStateTokenSource.Token);
                }
            }
            catch (OperationCanceledException e)
            {
                LogRobot(e);
            }
        }

        /// <summary>
        /// Maps a navigation status to a log annotation: ReachedGoal, Lost, Stuck and
        /// ConstraintFault add an info annotation, the listed routine statuses add nothing, and any
        /// other value adds an error annotation. The state loop calls this every second and nothing
        /// here remembers the last status, so a status that stays the same is annotated again on
        /// each poll.
        /// </summary>
        private async Task AnalyseCurrentGraphNavStatus(NavigationFeedbackResponse navigationFeedbackResponse)
        {
            switch (navigationFeedbackResponse.Status)
            {
                case NavigationFeedbackResponse.Types.Status.ReachedGoal:
                    await AddInfoAnnotation(navigationFeedbackResponse.Status.ToString() ?? "" );
                    break;
                case NavigationFeedbackResponse.Types.Status.Lost:
                    await AddInfoAnnotation(navigationFeedbackResponse.Status.ToString() ?? "" );
                    break;
                case NavigationFeedbackResponse.Types.Status.Stuck:
                    await AddInfoAnnotation(navigationFeedbackResponse.Status.ToString() ?? "" );
                    break;
                case NavigationFeedbackResponse.Types.Status.ConstraintFault:
                    await AddInfoAnnotation(navigationFeedbackResponse.Status.ToString() ?? "" );
                    break;
                case NavigationFeedbackResponse.Types.Status.Unknown:
                case NavigationFeedbackResponse.Types.Status.FollowingRoute:
                case NavigationFeedbackResponse.Types.Status.NoRoute:
                case NavigationFeedbackResponse.Types.Status.NoLocalization:
                case NavigationFeedbackResponse.Types.Status.CommandTimedOut:
                case NavigationFeedbackResponse.Types.Status.CommandOverridden:
                case NavigationFeedbackResponse.Types.Status.NotLocalizedToRoute:
                case NavigationFeedbackResponse.Types.Status.LeaseError:
                    break;
                // Any value not named above, such as an enum number with no name in this switch,
                // is logged as unexpected.
                default:
                    await AddErrorAnnotation("UnexpectedRouteStatus:" + navigationFeedbackResponse.Status);
                    break;
            }
        }

        /// <summary>
        /// Info-level wrapper over addAnnotation with its default service name.
        /// </summary>
        private async Task AddInfoAnnotation(string info)
        {
            await addAnnotation(LogAnnotationTextMessage.Types.Level.Info, info);
        }


        private async Task AddErrorAnnotation(string error)
        {
            await addAnnotation(LogAnnotationTextMessage.Types.Level.Error, error);
        }

        /// <summary>
        /// True only with a lease held and a last polled state whose motors are on or powering on;
        /// with no lease, or before the first poll, it is false.
        /// </summary>
        public bool isPowerOn()
        {
            return hasValidLease() && lastRobotState != null && (lastRobotState.PowerState.MotorPowerState ==
                                                                 Elraria.Api.PowerState.Types.MotorPowerState.StateOn ||
                                                                 lastRobotState.PowerState
                                                                     .MotorPowerState ==
                                                                 Elraria.Api.PowerState.Types.MotorPowerState.StatePoweringOn);
        }

        /// <summary>
        /// The loop notices at its next check or ends its current one-second wait at once.
        /// </summary>
        public void stopListenRobotState()
        {
            Log.e("stopListenRobotState will cancel robotStateTokenSource");
            try
            {
                robotStateTokenSource?.Cancel();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Powers motors on or off with the current lease, polling feedback until it leaves
        /// InProgress. Before powering on it refuses when any e-stop is engaged or the first
        /// battery is at or below 10 percent; powering off skips those checks. Every exception
        /// gives the same generic message, with details only in the log.
        /// </summary>
        public async Task<BotError> powerOnOff(bool isOn)
        {
            try
            {
                if (isOn) // check before powering on
                {
                    // A null state, returned when the read is cancelled, makes the next line
                    // throw, which ends in the generic error.
                    var robotState = await requestRobotState();
                    if (robotState.EstopStates != null)
                    {
                        // Each engaged e-stop becomes "<Type> E-Stopped" and the others become
                        // empty strings that are filtered out; two engaged ones give two lines
                        // joined by a newline.
                        var estoppedError=robotState.EstopStates.Map(e =>
                        {
                            if (e.State != EStopState.Types.State.Estopped)
                            {
                                return "";
                            }
                            return e.Type.ToString() + " E-Stopped";
                        }).Filter(e => !e.isNullOrEmpty());

                        if (estoppedError.Count() > 0)
                        {
                            return new BotError(string.Join("\n",estoppedError), BotErrorCode.none);
                        }
                    }

                    if (robotState.BatteryStates.Count > 0)
                    {
                        // A missing charge value counts as 0 and blocks power-on. For example 10
                        // percent is refused and 10.5 is allowed; only the first battery is
                        // checked.
                        if ((float) robotState.BatteryStates.First().ChargePercentage.GetValueOrDefault(0) <= 10f)
                        {
                            return new BotError("Low battery", BotErrorCode.none);
                        }
                    }
                }

                var powerClient = getClient<PowerService.PowerServiceClient>();
                var powerResponse = await powerClient.PowerCommandAsync(new PowerCommandRequest
                {
                    Header = header,
                    Lease = lease,
                    Request = isOn
                        ? PowerCommandRequest.Types.Request.On
                        : PowerCommandRequest.Types.Request.Off
                });
                LogRobot("PowerCommandAsync: " + powerResponse);
                // A lease problem is reported with the header's error message.
                if (powerResponse.LeaseUseResult.Status != LeaseUseResult.Types.Status.Ok)
                {
                    return new BotError(powerResponse.Header.Error.Message.ToString(),BotErrorCode.none);
                }
                var feedbackResponse = await powerClient.PowerCommandFeedbackAsync(new PowerCommandFeedbackRequest
                {
                    Header = header,
                    PowerCommandId = powerResponse.PowerCommandId
                });
                // The first repeat request goes out at once and the 250 ms wait comes after it, so
                // polls are about 250 ms apart from then on.
                while (feedbackResponse.Status == PowerCommandStatus.StatusInProgress)
                {
                    feedbackResponse = await powerClient.PowerCommandFeedbackAsync(new PowerCommandFeedbackRequest
                    {
                        Header = header,
                        PowerCommandId = powerResponse.PowerCommandId
                    });
                    await Task.Delay(250);
                }
                // Any final status other than success returns the header's error message.
                if(feedbackResponse.Status==PowerCommandStatus.StatusSuccess)
                    return null;
                return new BotError(feedbackResponse.Header.Error.Message.ToString(),BotErrorCode.none);
            }
            catch (Exception e)
            {
                Log.e($"SpotWalk: {e}");
                return new BotError("Unknown error, please try again!", BotErrorCode.none);
            }
        }

        /// <summary>
        /// Commands a stand with a body pose offset from the footprint: the Unity rotation is
        /// copied component by component and height becomes the vertical offset, with no horizontal
        /// shift. The callback follows the same rule as sit, where feedback still Processing counts
        /// as success.
        /// </summary>
        public async void setBodyOrientation(UnityEngine.Quaternion rotation, float height, System.Action<BotError> completion)
        {
            var commandClient = getClient<RobotCommandService.RobotCommandServiceClient>();
            var mobilityParams = new MobilityParams()
            {
                BodyControl = new BodyControlParams()
                {
                    // Set a position above the body.
                    BaseOffsetRtFootprint = new SE3Trajectory
                    {
                        Points =
                        {
                            new SE3TrajectoryPoint
                            {
                                Pose = new SE3Pose
                                {
                                    //Make a downwards facing pose with roll yaw and body height.
                                    Rotation = new Elraria.Api.Quaternion()
                                    {
                                        W = rotation.w,
                                        X = rotation.x,
                                        Y = rotation.y,
                                        Z = rotation.z
                                    },
                                    Position = new Vec3
                                    {
                                        X = 0,
                                        Y = 0,
                                        Z = height
                                    }
                                }
                            }
                        }
                    }
                }
            };
            // Mobility params travel packed in an Any inside the mobility request.
            var anyParams = Google.Protobuf.WellKnownTypes.Any.Pack(mobilityParams);
            RobotCommand dockCommand = new RobotCommand
            {
                MobilityCommand = new MobilityCommand.Types.Request
                {
                    StandRequest = new StandCommand.Types.Request(),
                    Params = anyParams,
                }
            };

            var robotCommandRequest = new RobotCommandRequest
            {
                Header = header,
                Lease = lease,
                Command = dockCommand,
                ClockIdentifier = clockID
            };
            var commandResponse = await commandClient.RobotCommandAsync(robotCommandRequest);
            // A refused command reports its status at once without reading feedback.
            if (commandResponse.Status != RobotCommandResponse.Types.Status.Ok)
            {
                completion?.Invoke(new BotError(commandResponse.Status.ToString(), BotErrorCode.none));
                return;
            }


            var feedbackResponse = await commandClient.RobotCommandFeedbackAsync(new RobotCommandFeedbackRequest
            {
                Header = header,
                RobotCommandId = commandResponse.RobotCommandId
            });

            completion?.Invoke( feedbackResponse.Status != RobotCommandFeedbackResponse.Types.Status.Processing ? new BotError(feedbackResponse.Status.ToString(),BotErrorCode.none) : null);

        }

        /// <summary>
        /// Sends a velocity command in the body frame lasting BODY_VELOCITY_DURATION. Scaling
        /// differs per axis: velocity.y goes straight to forward X, velocity.x is negated and
        /// scaled by 0.3 into Y, and angular is negated and scaled by 0.7. For example velocity (1,
        /// 0.5) with angular 1 gives X 0.5, Y -0.3 and angular -0.7. Success again means feedback
        /// is still Processing.
        /// </summary>
        public async Task<BotError> setBodyVelocity(UnityEngine.Vector2 velocity, float anglularVel, bool stairHint = false)//Metters
        {
            var commandClient = getClient<RobotCommandService.RobotCommandServiceClient>();
            // End time is local now plus 300 ms, shifted into robot time by clockSkew.
            Timestamp endTime = Timestamp.FromDateTime(DateTime.UtcNow.AddMilliseconds(BODY_VELOCITY_DURATION).AddTicks(clockSkew.ToTimeSpan().Ticks));
            const float maxV = 0.3f;
            const float maxW = 0.7f;
            var setVelocityRequest = new Elraria.Api.SE2VelocityCommand.Types.Request
            {
                Velocity = new SE2Velocity
                {
                    Linear = new Vec2
                    {
                        X = velocity.y,
                        Y = -velocity.x * maxV
                    },
                    Angular = -anglularVel * maxW
                },
                Se2FrameName = "body",
                EndTime = endTime,
                SlewRateLimit = new SE2Velocity
                {
                    Angular = 2,
                    Linear = new Vec2
                    {
                        X = 2,
                        Y = 2
                    }
                }
            };
            var mobilityCommand = new MobilityCommand.Types.Request()
            {
                Se2VelocityRequest = setVelocityRequest,
            };

            // The padding and ground friction hint apply to every velocity command sent here.
            var mobilityParams = new Elraria.Api.Spot.MobilityParams()
            {

                ObstacleParams = new Elraria.Api.Spot.ObstacleParams()
                {
                    ObstacleAvoidancePadding = 0.1,
                },
                TerrainParams = new Elraria.Api.Spot.TerrainParams()
                {
                    // We should have the robot not slip under commanded motions.
                    GroundMuHint = 0.5,
                }
            };
            // The stair hint is set only when asked for; otherwise the field keeps its default.
            if (stairHint)
            {
                mobilityParams.StairHint = stairHint;
            }

            var anyParams = Google.Protobuf.WellKnownTypes.Any.Pack(mobilityParams);
            mobilityCommand.Params = anyParams;

            RobotCommand robotCommand = new RobotCommand
            {
                MobilityCommand = mobilityCommand
            };

            var robotCommandRequest = new RobotCommandRequest
            {
                Header = header,
                Lease = lease,
                Command = robotCommand,
                ClockIdentifier = clockID
            };

            var commandResponse = await commandClient.RobotCommandAsync(robotCommandRequest);
            if (commandResponse.Status != RobotCommandResponse.Types.Status.Ok)
            {
                return new BotError(commandResponse.Status.ToString(),BotErrorCode.none);
            }

            var feedbackResponse = await commandClient.RobotCommandFeedbackAsync(new RobotCommandFeedbackRequest
            {
                Header = header,
                RobotCommandId = commandResponse.RobotCommandId
            });
            return feedbackResponse.Status != RobotCommandFeedbackResponse.Types.Status.Processing ? new BotError(feedbackResponse.Status.ToString(),BotErrorCode.none) : null;
        }
        
        /// <summary>
        /// Once a second lists fiducials, adds them to map while recording and passes them to
        /// onFound; the list may be empty when the lookup failed. It stops on cancellation and
        /// disposes the source it was given.
        /// </summary>
        public async void startReadingFiducials(System.Action<List<AprilTagProperties>> onFound, CancellationTokenSource tokenSource)
        {
            fiducialsCancellationTokenSource = tokenSource;
            try
            {
                while (true)
                {
                    tokenSource.Token.ThrowIfCancellationRequested();
                    // getAprilTagPropertiesList swallows all exceptions, including cancellation,
                    // so cancellation is seen at the token check or the delay.
                    List<AprilTagProperties> tagsProperties=await getAprilTagPropertiesList(tokenSource);
                    if (isRecording)
                    {
                        map.addFiducial(tagsProperties);
                    }
                    onFound?.Invoke(tagsProperties);
                    await Task.Delay(1000, tokenSource.Token);
                }
            }
            catch (OperationCanceledException e)
            {
                LogRobot(e);
            }
            finally
            {
                tokenSource?.Dispose();
            }
        }

        /// <summary>
        /// Lists world objects of type AprilTag and keeps their tag properties where present and
        /// TagId is not 0; any exception is logged and yields the list collected so far, usually
        /// empty.
        /// </summary>
        private async Task<List<AprilTagProperties>> getAprilTagPropertiesList(CancellationTokenSource tokenSource)
        {
            List<AprilTagProperties> tagsProperties = new List<AprilTagProperties>();
            // A null source, as recordFiducials passes, gives a default token that never cancels.
            CancellationToken token = tokenSource?.Token ?? new CancellationToken();
            try
            {
                var worldObjectClient = getClient<WorldObjectService.WorldObjectServiceClient>();
                ListWorldObjectRequest request = new ListWorldObjectRequest
                {
                    Header = header,
                    ObjectType = {new List<WorldObjectType> {WorldObjectType.WorldObjectApriltag}},
                };
                ListWorldObjectResponse response = await worldObjectClient.ListWorldObjectsAsync(request,cancellationToken:token);
                LogRobot($"ListWorldObjectsAsync: {response}");
                if (!response.WorldObjects.isNullOrEmpty())
                {
                    IEnumerable<AprilTagProperties> aprilTagProperties = response.WorldObjects
                        .Filter((WorldObject o) => o.ApriltagProperties != null)
                        .Map(o => o.ApriltagProperties);
                    if (!aprilTagProperties.isNullOrEmpty())
                    {
                        // Tags with id 0, the protobuf default, are dropped along with objects
                        // that lack tag properties.
                        var list = aprilTagProperties
                            .Filter(f => f.TagId != default);
                        tagsProperties.AddRange(list.ToList());
                    }
                }
            }
            catch (Exception e)
            {
                Log.e(e);
            }
            
            LogRobot("ListWorldObjectsAsync April tags: " + tagsProperties.ToArray());
            return tagsProperties;
        }

        /// <summary>
        /// True from startReadingFiducials until its source is cancelled; a loop that ended by
        /// cancellation reports false.
        /// </summary>
        public bool isReadingFiducialsImage()
        {
            return fiducialsCancellationTokenSource!=null && !fiducialsCancellationTokenSource.IsCancellationRequested; 
        }

        /// <summary>
        /// Cancels the reading loop; exceptions such as from a disposed source are swallowed.
        /// </summary>
        public void stopReadingFiducials()
        {
            try
            {
                fiducialsCancellationTokenSource?.Cancel();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Clears the navigation graph on the robot with the current lease and returns the header's
        /// error message on failure. The annotation is sent without waiting, only when the code is
        /// Ok.
        /// </summary>
        public async Task<BotError> cleanMapData()
        {
            try
            {
                GraphNavService.GraphNavServiceClient client = getClient<Elraria.Api.GraphNav.GraphNavService.GraphNavServiceClient>();
                var requestReset = new ClearGraphRequest
                {
                    Header = header, Lease = lease
                };
                var responseReset = await client.ClearGraphAsync(requestReset);
                // Add the annotation only if successful
                if (responseReset.Header.Error.Code == Elraria.Api.CommonError.Types.Code.Ok)
                {
                    AddInfoAnnotation("cleanMapData.ResetRecordServerRequest");
                }
                return responseReset.Header.Error.Code == Elraria.Api.CommonError.Types.Code.Ok
                    ? null
                    : new BotError(responseReset.Header.Error.Message, BotErrorCode.none);
            }
            catch (Exception e)
            {
                Log.e("RpcResetRecordServerAsync Exception: " + e);
                return  new BotError(e.Message, BotErrorCode.none);
            }
        }

        /// <summary>
        /// Starts map recording: stores map, wipes the local and robot graph unless continuing from
        /// a connected waypoint, starts recording with the name prefix and creates a home waypoint.
        /// On Ok it sets isRecording and starts the monitoring loop that downloads new waypoints,
        /// edges and fiducials.
        /// </summary>
        public async void startRecording(RobotMap map, System.Action<BotError> completion, string waypointPrefix = "",Waypoint connectedWaypoint=null)
        {
            try
            {
                this.map = map;
                GraphNavRecordingService.GraphNavRecordingServiceClient client = getClient<Elraria.Api.GraphNav.GraphNavRecordingService.GraphNavRecordingServiceClient>();
                if (connectedWaypoint == null)
                {
                    map.clear();
                    var cleanupResponse = await cleanMapData();
                    // A failed cleanup is only logged, and recording still starts.
                    if (cleanupResponse != null)
                    {
                        Log.e("CleanMapData with Error: "+cleanupResponse);
                    }
                }
                var requestRecord = new StartRecordingRequest
                {
                    Header = header,
                    Lease = lease,
                    RecordingEnvironment = new RecordingEnvironment
                    {
                        NamePrefix = waypointPrefix
                    }
                };
                var resp = await client.StartRecordingAsync(requestRecord);
                
                // Runs without waiting, in parallel with the status check below; its callback
                // shows a toast and records the created waypoint as the map's home.
                createWaypoint((waypoint, createError) =>
                {
                    if (createError != null)
                        Toast.show(createError.message, 16, 5f, false);
                    if (waypoint != null)
                    {
                        Toast.show(Tex.t("Saved home position of the robot"), 16, 5f, false);
                        map.setHomeWaypointID(waypoint.Id);
                    }
                    LogRobot("Creating home waypoint: " + waypoint);
                });
                LogRobot("RpcStartRecording: " + resp);
                if (resp.Status == StartRecordingResponse.Types.Status.Ok)
                {
                    isRecording = true;

                    // isRecording must be set first, because the loop runs only while it is true.
                    startMonitoringAndDownloadingWaypoints();
                    completion?.Invoke(null);
                    AddInfoAnnotation("Start mission recording of map " + this.map.id);
                    return;
                }
                completion?.Invoke(new BotError(resp.Status.ToString(),BotErrorCode.none));
            }
            catch (System.Exception e)
            {
                completion?.Invoke(new BotError(e.Message,BotErrorCode.none));
            }
        }

        /// <summary>
        /// Creates a waypoint at the robot's position while pausing the monitoring loop, retries
        /// once after 3 s when the robot could not create one, and turns any other failure into an
        /// exception so the catch resumes monitoring and reports it.
        /// </summary>
        public async void createWaypoint(System.Action<Waypoint, BotError> completion)
        {
            try
            {
                isMonitoringWaypointsPaused = true;
                var client = getClient<Elraria.Api.GraphNav.GraphNavRecordingService.GraphNavRecordingServiceClient>();
                var responseCreate = await client.CreateWaypointAsync(
                    new CreateWaypointRequest {Header = header, Lease = this.lease});
                
                LogRobot("UserCreateWaypoint Response: " + responseCreate);
                // Some failed cases
                if (responseCreate.Status == CreateWaypointResponse.Types.Status.CouldNotCreateWaypoint)
                {
                    // TIME_TO_RUN_MISSION_SECONDS * 1000 gives the 3000 ms wait.
                    await Task.Delay(TIME_TO_RUN_MISSION_SECONDS * 1000);
                    responseCreate = await client.CreateWaypointAsync(
                        new CreateWaypointRequest {Header = header, Lease = this.lease});
                }

                if (responseCreate.Status != CreateWaypointResponse.Types.Status.Ok ||
                    responseCreate.CreatedWaypoint == null)
                {                    
                    throw new System.Exception(responseCreate.Status.ToString());
                }
                AddInfoAnnotation("User added waypoint");
                // Monitoring resumes before the callback runs.
                isMonitoringWaypointsPaused = false;
                completion?.Invoke(responseCreate.CreatedWaypoint, null);
            }
            catch (System.Exception e)
            {
                isMonitoringWaypointsPaused = false;
                Log.e(e);
                completion?.Invoke(null,new BotError(e.Message,BotErrorCode.none));
            }
        }
        
        /// <summary>
        /// Downloads the whole graph without catching; errors reach getLastWaypointEdge's handler.
        /// </summary>
        private async Task<Graph> downloadGraph()
        {
            var client = getClient<Elraria.Api.GraphNav.GraphNavService.GraphNavServiceClient>();
            var graphReq = new DownloadGraphRequest
            {
                Header = header
            };
            LogRobot("DownloadGraphRequest: " + graphReq);
            var newGraph = await client.DownloadGraphAsync(graphReq);
            LogRobot("DownloadGraph Response: " + newGraph);
            return newGraph.Graph;
        }

        /// <summary>
        /// Downloads one waypoint snapshot as a server stream of chunks, returns null for an empty
        /// id or a snapshot whose message has no fields set, and logs and rethrows errors.
        /// </summary>
        public async Task<WaypointSnapshot> downloadWaypoint(string waypointSnapshotId)
        {
            if (waypointSnapshotId.isNullOrEmpty())
                return null;
            try
            {
                var client = getClient<Elraria.Api.GraphNav.GraphNavService.GraphNavServiceClient>();
                var graph = new DownloadWaypointSnapshotRequest
                {
                    Header = header,
                    WaypointSnapshotId = waypointSnapshotId
                };
                var waypoint = new WaypointSnapshot {};
                var bytes = new System.IO.MemoryStream();
                LogRobot("Downloading w: " + waypointSnapshotId);
                // The sync method starts the streaming call; using disposes it after the stream is
                // read.
                using (var downloadResponse = client.DownloadWaypointSnapshot(graph))
                {
                    LogRobot("RpcDownloadAsync: " + downloadResponse);
                    await downloadResponse.ResponseStream.ForEachAsync(response =>
                    {
                        LogRobot($"Downloading waypoint {response}");
                        if (response.Chunk == null) return Task.CompletedTask;
                        // A chunk may end inside a field, so the chunks' bytes are joined in
                        // arrival order and the snapshot is parsed once they are all in.
                        response.Chunk.Data.WriteTo(bytes);
                        return Task.CompletedTask;
                    });
                    // MergeFrom parses the joined bytes into the empty snapshot.
                    waypoint.MergeFrom(bytes.ToArray());
                    LogRobot("Download waypoint done: " + waypoint.Id);
                    // A snapshot that serializes to zero bytes, such as one built from no chunks,
                    // is returned as null.
                    return waypoint.ToByteArray().Length > 0 ? waypoint : null;
                }
            }
            catch (Exception e)
            {
                LogRobot("Catch exception: "+e);
                throw;
            }
        }
        /// <summary>
        /// Same chunk-joining download as downloadWaypoint, for edge snapshots.
        /// </summary>
        public async Task<EdgeSnapshot> downloadEdge(string edgeSnapshotId)
        {
            if (edgeSnapshotId.isNullOrEmpty())
                return null;

            try
            {
                var client = getClient<Elraria.Api.GraphNav.GraphNavService.GraphNavServiceClient>();
                var edgeSnapshotIdRequest = new DownloadEdgeSnapshotRequest
                {
                    Header = header,
                    EdgeSnapshotId = edgeSnapshotId
                };

                LogRobot("Downloading edgeSnapshotId: " + edgeSnapshotId);
                var edge = new EdgeSnapshot();
                var bytes = new System.IO.MemoryStream();
                using (var downloadResponse = client.DownloadEdgeSnapshot(edgeSnapshotIdRequest))
                {
                    await downloadResponse.ResponseStream.ForEachAsync(response =>
                    {
                        LogRobot($"Downloading edge {response}");
                        if (response.Chunk == null) return Task.CompletedTask;
                        response.Chunk.Data.WriteTo(bytes);
                        return Task.CompletedTask;

                    });
                    // Chunks are joined first and parsed once, as in downloadWaypoint.
                    edge.MergeFrom(bytes.ToArray());
                    LogRobot("Downloaded edge: "+edge);
                    return edge.ToByteArray().Length > 0 ? edge : null;
                }
            }
            catch (Exception e)
            {
                LogRobot("Catch exception: "+e);
                throw;
            }
        }

        /// <summary>
        /// Downloads the graph, then fetches and stores the snapshot of each waypoint and edge not
        /// yet in map, calling onAddedToMap for each new one and completion with all of them at the
        /// end. A waypoint is retried once when saving reports zeroFileSaved, an edge after any
        /// save error.
        /// </summary>
        public async Task getLastWaypointEdge(System.Action<WaypointSnapshot, EdgeSnapshot,BotError> onAddedToMap, System.Action<List<WaypointSnapshot>, List<EdgeSnapshot>> completion=null)
        {
            // Waits for a download still holding the semaphore, so rounds never overlap and each
            // release returns the permit this round took.
            await semaphore.WaitAsync();
            try
            {
                List<WaypointSnapshot> newWaypoints = new List<WaypointSnapshot>();
                List<EdgeSnapshot> newEdges = new List<EdgeSnapshot>();
                var graph = await downloadGraph();
                var edges = graph.Edges;
                var waypoints = graph.Waypoints;
                // The counts guard against missing lists, and each loop below indexes up to them.
                int wCount = waypoints?.Count() ?? 0;
                int eCount = edges?.Count() ?? 0;
                LogRobot("Got Waypoints: " + wCount + " Edges: " + eCount);

                for (int i = 0; i < wCount; i++)
                {
                    var waypoint=waypoints[i];
                    string waypointSnapshotID = waypoint.SnapshotId;
                    // Skips waypoints without a snapshot or already in map, so repeated rounds
                    // only fetch what is new.
                    if (!waypointSnapshotID.isNullOrEmpty() && !map.hasWaypoint(waypoint.Id))
                    {
                        var waypointSnapshot = await downloadWaypoint(waypointSnapshotID);
                        var addError =await map.addWaypoint(waypoint,waypointSnapshot);

                        // Only zeroFileSaved triggers the retry, which downloads and saves the
                        // snapshot again.
                        if (addError != null && addError.statusCode == BotErrorCode.zeroFileSaved)
                        {
                            AddErrorAnnotation($"Waypoint: {waypointSnapshotID} is empty");
                            waypointSnapshot = await downloadWaypoint(waypointSnapshotID);
                            var error =await map.addWaypoint(waypoint, waypointSnapshot);
                            if (error!=null)
                            {
                                Toast.show(Tex.t("Saving waypoint warning id: {0}", waypointSnapshotID), 16, 1.5f, false);
                                Log.e("Saving waypoint most likely failed: "+error);
                            }
                        }

                        if (addError != null)
                        {
                            Log.e(addError.message);
                        }
                        // The snapshot is listed and reported even when saving failed, and may be
                        // null if the download was empty.
                        newWaypoints.Add(waypointSnapshot);
                        onAddedToMap?.Invoke(waypointSnapshot,null,null);
                    }
                }

                for (int i = 0; i < eCount; i++)
                {
                    var edge=edges[i];
                    string waypointSnapshotID = edge.SnapshotId;
                    // Edges are matched by combinedID rather than by snapshot id.
                    if (!waypointSnapshotID.isNullOrEmpty() &&  !map.hasEdge(edge.combinedID()))
                    {
                        var edgeSnapshot=await downloadEdge(waypointSnapshotID);
                        var addError = await map.addEdge(edge, edgeSnapshot);
                        // Any save error here leads to one more download and save.
                        if (addError != null)
                        {
                            edgeSnapshot = await downloadEdge(waypointSnapshotID);
                            var error= await map.addEdge(edge, edgeSnapshot);
                            if (error!=null)
                            {
                                Log.e("Saving edge most likely failed: "+error);
                            }
                        }
                        // The first error is still logged even when the retry succeeded.
                        if (addError != null)
                        {
                            Log.e(addError.message);
                        }
                        newEdges.Add(edgeSnapshot);
                        onAddedToMap?.Invoke(null,edgeSnapshot,null);
                    }
                }
                // Completion runs only after the whole round; stopRecording uses it to know the
                // last items are stored.
                completion?.Invoke(newWaypoints, newEdges);
                semaphore.Release();
            }
            catch (Exception e)
            {
                // A failure ends the round early: items already stored stay in map, completion is
                // not called, and the permit is released.
                LogRobot("Catch exception getWaypointsEdgesIDs: "+e);
                semaphore.Release();
            }
        }
        /// <summary>
        /// Once a second while recording, unless createWaypoint has paused it, starts a download
        /// round and a fiducial read without waiting for either.
        /// </summary>
        private async void startMonitoringAndDownloadingWaypoints()
        {
            while (isRecording && shouldRun())
            {
                if (!isMonitoringWaypointsPaused)
                {
                    // Not awaited. Overlapping rounds are serialized by the semaphore.
                    getLastWaypointEdge(null);
                    recordFiducials();
                }
                await Task.Delay(1000);
            }
        }
        
        
        /// <summary>
        /// Reads the currently visible fiducials once and adds any found to map; a failed read
        /// yields an empty list and adds nothing.
        /// </summary>
        private async void recordFiducials()
        {
            var aprilTagPropertiesList = await getAprilTagPropertiesList(null);
            if (aprilTagPropertiesList.Count > 0)
            {
                LogRobot("Addinig fiducials to the map: " + aprilTagPropertiesList);
                map.addFiducial(aprilTagPropertiesList);
            }
        }

        /// <summary>
        /// Stops recording on the robot, waits 5 s, clears isRecording and, on Ok, runs a final
        /// download round; completion gets null only after that round completes.
        /// </summary>
        public async void stopRecording(System.Action<BotError> completion)
        {
            var gssc = getClient<Elraria.Api.GraphNav.GraphNavRecordingService.GraphNavRecordingServiceClient>();
            var response = await gssc.StopRecordingAsync(new StopRecordingRequest
            {
                Header = header
            });
            LogRobot("RpcStopRecording: " + response );
            // The monitoring loop keeps running through this wait because isRecording is still
            // true.
            await Task.Delay(5000);
            isRecording = false;
            if (response.Status == StopRecordingResponse.Types.Status.Ok)
            {
                // Not awaited; the annotation below goes out while the round runs.
                getLastWaypointEdge((WaypointSnapshot w, EdgeSnapshot e,BotError err) =>
                {
                    LogRobot("OnWaypoint added to the map");
                },((waypoints, edges) =>
                {
                    completion?.Invoke(null);
                }));
                AddInfoAnnotation("User stopped recording of map "+ map.id);
                return;
            }
                
            // A refused stop still leaves isRecording false.
            completion?.Invoke(new BotError(response.Status.ToString(),BotErrorCode.none));
        }
        
        /// <summary>
        /// Uploads map to the robot: reads all edges and waypoints from map, sends the graph, then
        /// streams only the snapshots the robot reports it lacks. Progress counts items: after the
        /// graph upload it is the share already known to the robot, then it rises by one item per
        /// snapshot sent.
        /// </summary>
        public async void loadMap(RobotMap map, Action<BotError> completion, Action<float> progressAction)
        {
            progressAction?.Invoke(0);
            GraphNavService.GraphNavServiceClient client =
                getClient<Elraria.Api.GraphNav.GraphNavService.GraphNavServiceClient>();

            List<string> waypointsIds = map.getAllWaypointsIDs();
            List<string> edgeIDs = map.getAllEdgesIDs();
            
            // With an empty map totalCount is 0 and the float divisions below give NaN progress.
            float totalCount = waypointsIds.Count + edgeIDs.Count;
            float doneCount = 0;

            List<Elraria.Api.GraphNav.Edge> edges = new List<Elraria.Api.GraphNav.Edge>();
            foreach (string eID in edgeIDs)
            {
                var e=await map.getEdgeByID(eID);
                edges.Add(e);
            }

            List<Elraria.Api.GraphNav.Waypoint> waypoints = new List<Waypoint>();
            foreach (string wID in waypointsIds)
            {
                var w=await map.getWaypointByID(wID);
                waypoints.Add(w);
            }

            var graphRequest = new UploadGraphRequest
            {
                Header = header, 
                Lease = lease,
                Graph = new Graph
                {
                    Edges = { edges},
                    Waypoints = { waypoints }
                }
            };
            var response = await client.UploadGraphAsync(graphRequest);
            LogRobot("RpcLoadAsync: "+response);
            if (response.Header.Error.Code != Elraria.Api.CommonError.Types.Code.Ok)
            {
                completion?.Invoke(new BotError(response.Header.Error.Message, BotErrorCode.none));
                return;
            }
            var unknownWaypointSnapshotIds = response.UnknownWaypointSnapshotIds;
            var unknownEdgeSnapshotIds = response.UnknownEdgeSnapshotIds;

            // For example 10 waypoints and 9 edges give 19 items; if the robot lacks 4 waypoint
            // and 3 edge snapshots, progress jumps to 12 / 19, about 0.63.
            doneCount = totalCount - (unknownWaypointSnapshotIds.Count + unknownEdgeSnapshotIds.Count);
            progressAction?.Invoke(doneCount / totalCount);
            if (unknownEdgeSnapshotIds.Count() > 0)
            {
                // One client stream carries every missing edge snapshot, each whole snapshot as a
                // single chunk whose TotalSize is its own length.
                var responseEdgeSnapshot = client.UploadEdgeSnapshot();
                for (int i = 0; i < unknownEdgeSnapshotIds.Count; i++)
                {
                    ByteString eSnapshot = (await map.getEdgeSnapshotByID(unknownEdgeSnapshotIds[i])).ToByteString();
                    var eLDR = new UploadEdgeSnapshotRequest()
                    {
                        Header = header,
                        Lease = lease,
                        Chunk = new DataChunk()
                        {
                            Data =  eSnapshot,
                            TotalSize = (ulong) eSnapshot.Length
                        }
                    };
                    await responseEdgeSnapshot.RequestStream.WriteAsync(eLDR);
                    LogRobot("UploadEdgeSnapshotRequest edges: " + responseEdgeSnapshot);
                    doneCount++;
                    progressAction?.Invoke(doneCount / totalCount);
                }
                // Completing the request stream and awaiting the response lets the robot finish
                // the edge upload before the waypoint upload starts.
                await responseEdgeSnapshot.RequestStream.CompleteAsync();
                await responseEdgeSnapshot.ResponseAsync;
            }

            if (unknownWaypointSnapshotIds.Count() > 0)
            {
                var responseWaypointSnapshot = client.UploadWaypointSnapshot();
                for (int i = 0; i < unknownWaypointSnapshotIds.Count; i++)
                {
                    var waypointSnapshotId = unknownWaypointSnapshotIds[i];
                    ByteString wSnapshot = (await map.getWaypointSnapshotByID(waypointSnapshotId)).ToByteString();
                    // An empty waypoint snapshot stops the whole load with an error naming that
                    // snapshot.
                    if (wSnapshot.Length == 0)
                    {
                        Log.e("waypoint " + waypointSnapshotId + " is null: " + waypointSnapshotId);
                        completion?.Invoke(new BotError("Could not load a map, waypoint snapshot file is empty with ID:" + waypointSnapshotId, BotErrorCode.none));
                        return;
                    }
                    var wLDR = new UploadWaypointSnapshotRequest()
                    {
                        Header = header,
                        Lease = lease,
                        Chunk = new DataChunk()
                        {
                            Data =  wSnapshot ,
                            TotalSize = (ulong) wSnapshot.Length
                        }
                    };
                    await responseWaypointSnapshot.RequestStream.WriteAsync(wLDR);
                    doneCount++;
                    progressAction?.Invoke(doneCount / totalCount);
                    LogRobot("RpcLoadAsync waypoints: " + response);
                }
                await responseWaypointSnapshot.RequestStream.CompleteAsync();
                await responseWaypointSnapshot.ResponseAsync;
            }

            progressAction?.Invoke(1f);
            completion?.Invoke(null);
        }

        /// <summary>
        /// Asks the robot to localize on the nearest visible fiducial once map passes isMapValid;
        /// the callback gets the localization on Ok, otherwise the status or exception message.
        /// </summary>
        public async void localizeRobot(int fiducialID, RobotMap map, System.Action<Elraria.Api.GraphNav.Localization, BotError> completion)
        {
            try
            {
                var client = getClient<Elraria.Api.GraphNav.GraphNavService.GraphNavServiceClient>();
                if( !map.isMapValid())
                {
                    Log.e("Robot map is not valid, unable to localize.");
                    completion?.Invoke(null, new BotError("Robot map is not valid, unable to localize.",BotErrorCode.none));
                    return;
                }
                var request = new SetLocalizationRequest
                {
                    Header = header,
                    FiducialInit = SetLocalizationRequest.Types.FiducialInit.Nearest
                };
                SetLocalizationResponse setLocalizationResponse =  await client.SetLocalizationAsync(request);
                LogRobot("RpcInitializeAsync Request: " + request);
                LogRobot("RpcInitializeAsync Response:" + setLocalizationResponse);
                if (setLocalizationResponse.Status == SetLocalizationResponse.Types.Status.Ok)
                {
                    completion?.Invoke(setLocalizationResponse.Localization, null);
                    return;
                }

                completion?.Invoke(null,new BotError(setLocalizationResponse.Status.ToString(),BotErrorCode.none));
            }
            catch (Exception e)
            {                
                completion?.Invoke(null,new BotError(e.Message,BotErrorCode.none));
            }
        }

        /// <summary>
        /// Cancels lease retention, state polling and fiducial reading, each in its own try so one
        /// failed Cancel, such as on a disposed source, does not skip the rest.
        /// </summary>
        public void cancellAllTasks()
        {
            try
            {
                retainLeaseTokenSource?.Cancel();
            }
            catch(Exception e)
            {
            }
            try
            {
                robotStateTokenSource?.Cancel();
            }
            catch(Exception e)
            {
            }
            
            try
            {
                fiducialsCancellationTokenSource?.Cancel();
            }
            catch(Exception e)
            {
            }
        }
        
        /// <summary>
        /// Creates a waypoint and returns its id with the current map's id, or the creation error
        /// with null ids.
        /// </summary>
        public void saveLocation(Action<string,string, BotError> completion)
        {
            createWaypoint((waypoint, error) =>
            {
                if (waypoint != null)
                {
                    LogRobot("User Waypoint created: " + waypoint.Annotations?.Name + " id: " + waypoint.Id +
                             " ");
                    completion?.Invoke(waypoint.Id, map.id,null);
                    return;
                }

                completion?.Invoke(null,null, error);
            });
        }

        /// <summary>
        /// Reads navigation feedback, turning every failure into null.
        /// </summary>
        private async Task<NavigationFeedbackResponse> GetNavigationFeedbackResponse()
        {
            try
            {
                var client = getClient<GraphNavService.GraphNavServiceClient>();
                var status=await client?.NavigationFeedbackAsync(new NavigationFeedbackRequest() { Header = header });
                return status;
            }
            catch (Exception)
            {
                return null;
            }
           
        }

        /// <summary>
        /// Loads a one-node mission with the current lease and returns the robot's reply;
        /// exceptions are logged and rethrown.
        /// </summary>
        private async Task<LoadMissionResponse> loadMissionWithNode(Elraria.Api.Mission.Node node)
        {
            try
            {
                MissionService.MissionServiceClient missionClient = getClient<Elraria.Api.Mission.MissionService.MissionServiceClient>();
                var loadMissionRequest = new LoadMissionRequest()
                {
                    Header = header,
                    Leases = {lease},
                    Root = node
                };
                LogRobot("LoadMissionRequest: " + loadMissionRequest);
                var loadMissionResponse =await missionClient.LoadMissionAsync(loadMissionRequest);
                return loadMissionResponse;
            }
            catch (Exception e)
            {
                Log.e(e);
                throw;
            }
        }


        /// <summary>
        /// Loads a navigate-to mission run on the robot itself against the graph navigation service
        /// named in the directory, then plays it. Speed is capped at 1 forward, 0.3 sideways and
        /// 0.6 turning, the final heading is ignored, and MaxDistance is 2.
        /// </summary>
        public async Task<BotError> moveToLocation(string destinationWaypointId, CancellationToken cancellationToken)
        {
            // The directory lookup throws KeyNotFoundException before any request when graph
            // navigation was not advertised.
            var navigateToCommand = new Elraria.Api.Mission.ElrariaNavigateTo()
            {
                DestinationWaypointId = destinationWaypointId,
                ServiceName = typeService["elrariaapigraphnavgraphnavservice"].Name,
                Host = "localhost",
                TravelParams = new Elraria.Api.GraphNav.TravelParams
                {
                    VelocityLimit = new Elraria.Api.SE2VelocityLimit
                    {
                        MaxVel = new Elraria.Api.SE2Velocity
                        {
                            Linear = new Elraria.Api.Vec2
                            {
                                X=1,
                                Y=0.3
                            },
                            Angular = 0.6
                        }
                    },
                    IgnoreFinalYaw = true,
                    MaxDistance = 2
                }
            };
            // The navigate-to command is the node's implementation, packed in an Any.
            Elraria.Api.Mission.Node node = new Elraria.Api.Mission.Node() {Impl = Any.Pack(navigateToCommand)};
            try
            {
                var response = await loadMissionWithNode(node);
                LogRobot("LoadMissionRequest LoadAsync Response: "+response);
                // A missing MissionInfo is treated like a failed load, since playMission reads its
                // id.
                if (response.Status != LoadMissionResponse.Types.Status.Ok || response.MissionInfo == null)
                {
                    return new BotError(response.Status.ToString(), BotErrorCode.none);
                }

                return await playMission(response,cancellationToken);
            }
            catch (Exception e)
            {
                Log.e(e);
                throw;
            }
        }
        
        
        /// <summary>
        /// Loads and plays a one-node mission that makes the robot stand, or sit when sitted is
        /// true.
        /// </summary>
        public async Task<BotError> waitAtLocation(double seconds, bool sitted, CancellationToken cancellationToken)
        {
            var mobilityRequest = new MobilityCommand.Types.Request
            {
                StandRequest = new StandCommand.Types.Request()
            };
            if (sitted)
            {
                mobilityRequest = new MobilityCommand.Types.Request
                {
                    SitRequest = new SitCommand.Types.Request()
                };
            }
            var robotCommand = new Elraria.Api.Mission.ElrariaRobotCommand()
            {
                Host = "localhost",
                ServiceName = typeService["elrariaapirobotcommandservice"].Name,
                Command = new RobotCommand
                {
                    MobilityCommand = mobilityRequest
                }
            };
            Elraria.Api.Mission.Node node = new Elraria.Api.Mission.Node() {Impl = Any.Pack(robotCommand)};
            var missionResponse=await loadMissionWithNode(node);
            LogRobot("waitAtLocation LoadAsync: " + missionResponse);
            if (missionResponse.Status != LoadMissionResponse.Types.Status.Ok || missionResponse.MissionInfo == null)
            {
                return new BotError(missionResponse.Status.ToString(), BotErrorCode.none);
            }
            return await playMission(missionResponse,cancellationToken);
        }
        
        
        /// <summary>
        /// Plays a loaded mission in short spans: each round checks for a fall, plays with a pause
        /// time 3 s ahead, bumps the lease, reads the mission state and waits 1 s while it is
        /// Running. Lease retention is paused for the whole run. An OperationCanceledException from
        /// the token returns null, the same value as success, while cancellation seen at the
        /// explicit checks returns an error.
        /// </summary>
        private async Task<BotError> playMission(LoadMissionResponse missionResponse, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return new BotError("Mission has been canceled!", BotErrorCode.none);
            }

            try {

                long missionId = missionResponse.MissionInfo.Id;
                LogRobot("Playing mission: " + missionId);

                MissionService.MissionServiceClient missionClient =
                    getClient<Elraria.Api.Mission.MissionService.MissionServiceClient>();
                // Retention idles here while playMission advances the lease itself; the finally
                // block resumes it.
                pauseLeaseRetention = true;
                do
                {
                    var robotState = await requestRobotState();
                    if (robotState != null)
                    {
                        // Any behavior fault with cause Fall ends the mission loop with the fall
                        // code.
                        if (!robotState.BehaviorFaultState.Faults.Filter(x => x.Cause == BehaviorFault.Types.Cause.Fall).isNullOrEmpty())
                        {
                            return new BotError("Fall", BotErrorCode.fall);
                        }
                    }

                    cancellationToken.ThrowIfCancellationRequested();
                    // The mission pauses at this robot time unless played again first: with local
                    // time T and a skew of +0.2 s, the pause time is T + 3.2 s.
                    Timestamp pauseTime = Timestamp.FromDateTime(DateTime.UtcNow.AddTicks(clockSkew.ToTimeSpan().Ticks).AddSeconds(TIME_TO_RUN_MISSION_SECONDS));
                    LogRobot($"PlayMission time : {pauseTime}");
                    var playMissionRequest =new PlayMissionRequest()
                    {
                        Header = header,
                        Leases = {lease},
                        PauseTime = pauseTime,
                        Settings = new PlaySettings
                        {
                            VelocityLimit = new Elraria.Api.SE2VelocityLimit
                            {
                                MaxVel = new Elraria.Api.SE2Velocity
                                {
                                    Linear = new Elraria.Api.Vec2
                                    {
                                        X=1,
                                        Y=0.3
                                    },
                                    Angular = 0.6
                                }
                            }
                        }
                    };
                    LogRobot("Playing mission Request: " + playMissionRequest);
                    PlayMissionResponse playMissionResponse =
                        await missionClient.PlayMissionAsync(playMissionRequest, cancellationToken: cancellationToken,headers: Grpc.Core.Metadata.Empty);
                    // Each play advances the last lease level, for example [3, 5] to [3, 6],
                    // before the next round sends it.
                    advanceLease();
                    if (playMissionResponse.Status != PlayMissionResponse.Types.Status.Ok)
                    {
                        return new BotError(
                            $"Something went wrong! Error report from the robot:{playMissionResponse.Header.Error}",BotErrorCode.none);
                    }

                    var getStatusResponse = await missionClient.GetStateAsync(new GetStateRequest {Header = header});
                    LogRobot("MissionStatusResponse: " + getStatusResponse);
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return new BotError("Mission has been canceled!", BotErrorCode.none);
                    }
                    // Success returns null; Error, Paused, Failure and any other status that is
                    // not Running end the loop with an error.
                    if (getStatusResponse.State.Status != Elraria.Api.Mission.State.Types.Status.Running)
                    {
                        switch (getStatusResponse.State.Status)
                        {
                            case Elraria.Api.Mission.State.Types.Status.Error:
                            
                                    return new BotError("Something happened!, Last mission error: " + getStatusResponse.State.Error, BotErrorCode.none);
                            case Elraria.Api.Mission.State.Types.Status.Paused:
                             
                                    return new BotError("Mission Paused",
                                        BotErrorCode.none);
                            case Elraria.Api.Mission.State.Types.Status.Success:
                             
                                return null;
                            case Elraria.Api.Mission.State.Types.Status.Failure:
                              
                                return new BotError(
                                    $"Robot thinks the mission failed! Last mission state:{getStatusResponse.State}",BotErrorCode.none);
                            default:
                             
                                return new BotError(
                                    $"Something unexpected happened!, Last mission state: {getStatusResponse.State}",BotErrorCode.none);
                        }
                    }
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return new BotError("Mission has been canceled!", BotErrorCode.none);
                    }
                    // The 1 s wait plus the round's calls must stay under the 3 s pause window, or
                    // the mission pauses between plays.
                    await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);

                } while (shouldRun());

                // Reached only if shouldRun returns false.
                return cancellationToken.IsCancellationRequested
                    ? new BotError("Mission has been canceled!", BotErrorCode.none)
                    : new BotError("Something unexpected happened!", BotErrorCode.none);
            }
            catch (OperationCanceledException)
            {
                // Task cancelled
                return null;
            }
            catch (Exception e)
            {
                return new BotError(e.Message,BotErrorCode.none);
            }
            finally
            {
                // The lease is advanced once more on every exit before retention resumes.
                advanceLease();
                pauseLeaseRetention = false;
            }
        }
        

        /// <summary>
        /// Check robot current waypoint localization
        /// </summary>
        /// <param name="toWaypointID"></param>
        /// <returns></returns>

        private async Task<bool> checkRobotLocationAsync(string toWaypointID)
        {
            // Compares the robot's current localization waypoint id with toWaypointID by exact
            // string equality.
            var client = getClient<Elraria.Api.GraphNav.GraphNavService.GraphNavServiceClient>();
            var getLocalizationStateRequest = new GetLocalizationStateRequest {Header = header};
            GetLocalizationStateResponse status = await client.GetLocalizationStateAsync(getLocalizationStateRequest);

            var currentWaypointID = status.Localization.WaypointId;
            LogRobot("RpcGetStatusAsync "+status);
            return toWaypointID == currentWaypointID;
        }

        /// <summary>
        /// Add annotation to robot logs
        /// https://dev.bostondynamics.com/docs/concepts/logging
        /// </summary>
        public async Task<BotError> addAnnotation(Elraria.Api.LogAnnotationTextMessage.Types.Level level, string msg,string serviceName="HB_Metrics")
        {
            // Passes the annotation to SpotMetrics when it has an instance, then adds it to the
            // robot's log with a robot-time timestamp. Returns null on success; any exception is
            // logged and returned.
            try
            {
                SpotMetrics.instance(this)?.addAnnotation(level,msg,serviceName);
                var client = getClient<Elraria.Api.LogAnnotationService.LogAnnotationServiceClient>();
                var logTextMessage = new Elraria.Api.LogAnnotationTextMessage();
                logTextMessage.Message = msg;
                logTextMessage.Timestamp = Timestamp.FromDateTime(DateTime.UtcNow.AddTicks(clockSkew.ToTimeSpan().Ticks));
                logTextMessage.Level = level;
                logTextMessage.Service = serviceName;
                var request = new AddLogAnnotationRequest
                {
                    Header = header,
                    Annotations = new LogAnnotations() {TextMessages = {logTextMessage}}
                };
                var response = await client.AddLogAnnotationAsync(request);
                return response.Header.Error != null ? new BotError(response.Header.Error.Message, BotErrorCode.none) : null;
            }
            catch (Exception e)
            {
                Log.e(e);
                return new BotError(e.Message, BotErrorCode.none);
            }
        }

        /// <summary>
        /// Requests one full-quality JPEG from the "pano" image source with a 60 s deadline and
        /// returns the first image's bytes; progress only jumps from 0 to 1.
        /// </summary>
        public async void captureImage(System.Action<byte[], BotError> completion,System.Action<float> progress=null)
        {
          
            var imageClient = getClient<Elraria.Api.ImageService.ImageServiceClient>();
            var req= new GetImageRequest{Header = header};
            req.ImageRequests.Add(new ImageRequest{ImageSourceName = "pano",QualityPercent = 100,ImageFormat = Elraria.Api.Image.Types.Format.Jpeg});
            try
            {
                progress?.Invoke(0);
                LogRobot(string.Format("GetImageAsync Request: {0}", req));
                var response = await imageClient.GetImageAsync(req,null, DateTime.UtcNow.AddSeconds(60));
                LogRobot(string.Format("GetImageAsync Response: {0}", response.ImageResponses?.Count));
                progress?.Invoke(1);
                // A missing or empty response list becomes an error.
                if (response?.ImageResponses?.Count > 0)
                {
                    var image=response.ImageResponses.First().Shot.Image.Data.ToByteArray();
                    completion?.Invoke(image,null);
                    return;
                }

                completion?.Invoke(null, new BotError("Response images are empty", BotErrorCode.none));
            }
            catch (Exception e)
            {
                completion?.Invoke(null, new BotError(e.Message, BotErrorCode.none));
            }
        }

        /// <summary>
        /// Logs the camera's built-in test events, stores a still image from the "pano" camera,
        /// waits until the stored log point is complete, then streams it back. Progress goes 0, 0.1
        /// after storing, 0.2 once stored, then 0.2 plus 0.7 times the share received, and 1 at the
        /// end.
        /// </summary>
        public async void captureImageStitched(System.Action<byte[], BotError> completion, System.Action<float> progress = null)
        {
            Log.e("checking health:");
            var eventClient = getClient<Elraria.Api.SpotCam.HealthService.HealthServiceClient>();
            var req = new Elraria.Api.SpotCam.GetBITStatusRequest();
            var response = await eventClient.GetBITStatusAsync(req);
            // Health events are only logged; none of them stop the capture.
            foreach (SystemFault @event in response.Events)
            {
                Log.e("event: " + @event);
            }
            Log.e("events printed now");
            Elraria.Api.SpotCam.MediaLogService.MediaLogServiceClient client = getClient<Elraria.Api.SpotCam.MediaLogService.MediaLogServiceClient>();
            progress?.Invoke(0);
            var request = new Elraria.Api.SpotCam.StoreRequest
            {
                Header=header,
                Camera = new Elraria.Api.SpotCam.Camera()
                {
                    Name = "pano",
                },
                Type = Elraria.Api.SpotCam.Logpoint.Types.RecordType.Stillimage
            };
            var storeResponse = await client.StoreAsync(request);
            progress?.Invoke(0.1f);
            LogRobot("StoreAsync: " + request + "\nResponse: " + storeResponse);
            // No log point in the reply means nothing was stored, so the header error is reported.
            if(storeResponse.Point==null)
            {
                progress?.Invoke(1);
                completion?.Invoke(null,new BotError("Store failed: "+ storeResponse.Header.Error.ToString(),BotErrorCode.none));
                return;
               
            }
            

            var waitForStoreError=await waitForStoreComplete(client, storeResponse.Point);
            progress?.Invoke(0.2f);
            if (waitForStoreError != null)
            {
                progress?.Invoke(1);
                completion?.Invoke(null, waitForStoreError);
                return;
            }
            LogRobot("Retrieving image " + storeResponse.Point.Name+" chunks");
            var result = client.Retrieve(new Elraria.Api.SpotCam.RetrieveRequest
            {
                Point = storeResponse.Point,
                Header = header,
            });
            LogRobot(string.Format("Downloading image {0}", result));
            List<byte> bytes=new List<byte>();
            await result.ResponseStream.ForEachAsync(response =>
            {
                LogRobot(string.Format("Downloading image {0}", response));
                if (response.Data == null)
                {
                     return Task.CompletedTask;

                }

                bytes.AddRange(response.Data.Data.ToByteArray());
                // The share received is bytes so far over the total size each chunk reports:
                // 3,000,000 of 6,000,000 bytes gives 0.2 + 0.5 × 0.7 = 0.55.
                float currentProgress = (float)bytes.Count / (float)response.Data.TotalSize;
                float step = 0.7f;
                progress?.Invoke(0.2f + currentProgress * step);
                return Task.CompletedTask;
            });
            LogRobot("Downloading image done");
            progress?.Invoke(1);
            completion?.Invoke(bytes.ToArray(),null);

        }

        /// <summary>
        /// Reads the log point status once: Complete gives (true, null), Unknown gives (true,
        /// error), and any other status gives (false, null), meaning still in progress.
        /// </summary>
        private async Task<(bool isDone, BotError) > isStoreComplete(Elraria.Api.SpotCam.MediaLogService.MediaLogServiceClient client, Elraria.Api.SpotCam.Logpoint point)
        {
            var request = new Elraria.Api.SpotCam.GetStatusRequest
            {
                Header = header,
                Point = point,
            };
            var response=await client.GetStatusAsync(request);
            LogRobot("GetStatusAsync: " + request + "\nResponse: " + response);
            if (response.Point.Status == Elraria.Api.SpotCam.Logpoint.Types.LogStatus.Complete)
            {
                return (true, null); 
            }

            if (response.Point.Status == Elraria.Api.SpotCam.Logpoint.Types.LogStatus.Unknown)
            {
                return (true, new BotError(response.ToString(),BotErrorCode.none));
            }

            return (false, null);
        }

        /// <summary>
        /// Polls isStoreComplete every 100 ms, with no limit on attempts, until it reports done or
        /// an error.
        /// </summary>
        private async Task<BotError> waitForStoreComplete(Elraria.Api.SpotCam.MediaLogService.MediaLogServiceClient client, Elraria.Api.SpotCam.Logpoint point)
        {
            LogRobot("Waiting to store " + point.Name);
            while (shouldRun())
            {
                var checkResponse =await isStoreComplete(client, point);
                if (checkResponse.isDone && checkResponse.Item2==null)
                {
                    return null;
                }

                if (checkResponse.Item2 != null)
                {
                    return checkResponse.Item2;
                }
                await Task.Delay(100);
            }

            // Reached only if shouldRun returns false.
            return new BotError("Process Not Running",BotErrorCode.none);
        }

        /// <summary>
        /// Runs in order: take the lease, register the e-stop, then sync the clock, each step only
        /// after the previous one succeeds. Lease retention gets the token source and the e-stop loop
        /// a source linked to it, so cancelling it stops both and either loop may end alone.
        /// </summary>
        public void establishControl(System.Action<BotError> completion, System.Threading.CancellationTokenSource tokenSource)
        {
           
            requestLease((lease, leaseError) =>
            {
                if (leaseError == null)
                {
                    LogRobot("RequestLease Success: " + lease);
                    // requestLease calls back once with no error right after retention starts, and
                    // again with an error if retention later stops; only the first can start
                    // e-stop registration, and the later one goes to completion as a lease error.
                    registerEStop((eStopError) =>
                    {
                        if (eStopError == null)
                        {
                            LogRobot("RegisterEStop Success");
                            // The e-stop callback fires from inside registerEStop's check-in loop,
                            // just before its first 50 s wait, so the clock sync overlaps those
                            // check-ins. A later e-stop error reaches completion through the
                            // branch below.
                            syncClock((clockID, clockError) =>
                            {
                                if (clockError == null)
                                {
                                    LogRobot("SyncClock Success: "+clockID);
                                    completion?.Invoke(null);
                                    return;
                                }
                                completion?.Invoke(clockError);
                            });
                            
                            return;
                        }
                        
                        completion?.Invoke(eStopError);
                        
                    }, CancellationTokenSource.CreateLinkedTokenSource(tokenSource.Token));
                    return;
                }
                completion?.Invoke(leaseError);
            }, tokenSource);
        }

        /// <summary>
        /// In C# an instance method runs only on a non-null reference, so this returns true, and
        /// loops that test it end only through their other conditions, a return or an exception.
        /// </summary>
        public bool shouldRun()
        {
            return this!= null;
        }

        /// <summary>
        /// Writes to the Unity console only while VERBOSE_MODE is on.
        /// </summary>
        void LogRobot(System.Object message)
        {
            if (VERBOSE_MODE)
                Debug.Log(message);
        }

        /// <summary>
        /// Reports whether a lease is stored locally, not whether the robot still honours it;
        /// retainLease and returnLease clear it.
        /// </summary>
        public bool hasValidLease()
        {
            return lease != null;
        }
    }
}
