/*
 * Defines the contract for controlling a legged robot: discovery and authentication, leases and
 * emergency stop, power and posture, velocity commands, state streaming, fiducial reading, map
 * recording and loading, localization, navigation to waypoints, image capture and log annotations.
 * Some members return Tasks and others report through completion delegates, usually pairing a
 * result with a BotError. Long-running members accept a CancellationTokenSource or a
 * CancellationToken so callers can end them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Elraria.Api;
using Elraria.Api.GraphNav;
using UnityEngine;

namespace JallaRex.SpotAPI
{
    public interface ISpotController
    {
        /// <summary>
        /// A map held on the controller, while startRecording, loadMap and localizeRobot also take
        /// a RobotMap as an argument.
        /// </summary>
        RobotMap map { get; set; }
        void setup(string appToken, string rootCertificate);
        void discover(System.Action<HashSet<RobotId>> completion);
        Task<RobotId> discoverRobot(string address);
        
        Task<BotError> authenticate(string ip, string user, string password);

        /// <summary>
        /// Takes a CancellationTokenSource rather than a token, as do registerEStop, requestLease,
        /// startReadingFiducials and establishControl.
        /// </summary>
        Task<List<BehaviorFault>> requestBehaviorFaults(CancellationTokenSource tokenSource);
        Task clearBehaviorFaults();
        Task<BotError> selfRight();
        Task<BotError> stand(); 
        Task<BotError> sit();
        void syncClock(Action<string, BotError> completion);
        void registerEStop(Action<BotError> completion, CancellationTokenSource tokenSource);
        void eStop(Action<BotError> completion);

        void requestLease(Action<Lease, BotError> completion, CancellationTokenSource tokenSource);
        Task<BotError> returnLease();
        
        void stopReatinLease();

        Task<RobotState> requestRobotState();
        Task<NavigationFeedbackResponse> requestRobotNavigationState();
        /// <summary>
        /// Pairs with stopListenRobotState, and each update delivers the robot state together with
        /// navigation feedback.
        /// </summary>
        void startListenRobotState(Action<RobotState, NavigationFeedbackResponse> onUpdate);
        bool isPowerOn();
        void stopListenRobotState();
        
        Task<BotError> powerOnOff(bool isOn);
        void setBodyOrientation(UnityEngine.Quaternion rotation, float height, Action<BotError> completion);

        Task<BotError> setBodyVelocity(Vector2 velocity, float anglularVel, bool stairHint);
        
        /// <summary>
        /// Pairs with stopReadingFiducials, and each callback passes a list of detected tags.
        /// </summary>
        void startReadingFiducials(Action< List<AprilTagProperties>> onFound, CancellationTokenSource tokenSource);
        bool isReadingFiducialsImage();
        void stopReadingFiducials();

        Task<BotError> cleanMapData();
        /// <summary>
        /// The prefix and the waypoint default to an empty string and null, so callers may leave
        /// both out.
        /// </summary>
        void startRecording(RobotMap map, Action<BotError> completion, string waypointPrefix = "", Waypoint connectedWaypoint = null);
        void createWaypoint(Action<Waypoint, BotError> completion);
        void stopRecording(Action<BotError> completion);
        /// <summary>
        /// Reports load progress as a float through progressAction, apart from the final
        /// completion.
        /// </summary>
        void loadMap(RobotMap map, Action<BotError> completion, Action<float> progressAction);

        void localizeRobot(int fiducialID, RobotMap map, Action<Localization, BotError> completion);

        void cancellAllTasks();

        /// <summary>
        /// The completion carries two strings and a BotError, where the other saveLocation carries
        /// one string.
        /// </summary>
        void saveLocation(Action<string, string, BotError> completion);

        Task<BotError> moveToLocation(string waypointName, CancellationToken cancellationToken);
        
        Task<BotError> waitAtLocation(double seconds, bool sitted, CancellationToken cancellationToken);
        
        /// <summary>
        /// Falls back to the "HB_Metrics" service name when the caller gives none.
        /// </summary>
        Task<BotError> addAnnotation(LogAnnotationTextMessage.Types.Level level, string msg, string serviceName="HB_Metrics");

        /// <summary>
        /// The progress callback defaults to null, so callers may leave it out, and the same holds
        /// for captureImageStitched.
        /// </summary>
        void captureImage(Action<byte[], BotError> completion, Action<float> progress = null);

        void captureImageStitched(Action<byte[], BotError> completion, Action<float> progress = null);

        void establishControl(Action<BotError> completion, CancellationTokenSource tokenSource);

        bool shouldRun();
        
        bool hasValidLease();
    }

    
}
