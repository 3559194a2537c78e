/*
 * Turns the device gyroscope into a world rotation every frame and hands it to OnRotation.
 * OnEnable must run first: it switches the component off in builds that use an external VR camera
 * or have no gyroscope, starts compass and location, builds the complementary filter and pose
 * predictor, and, if nothing subscribed yet, routes OnRotation to a RotationFuser or straight to
 * the transform. Update either takes the raw gyro attitude or feeds gyro and accelerometer samples
 * through the filter and predictor, optionally corrects yaw toward compass north using a smoothed
 * median, and then mirrors handedness in fixRotation. The compass, gyro, filter, predictor and
 * north-difference queue are shared state between these steps.
 */
using System;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;

namespace UcInput
{
   public class GyroControllerV3 : MonoBehaviour
   {
      public UnityAction<Quaternion> OnRotation;
      public bool useCompassFreeFusion = false;
      public bool flipXAxis = false;
      public bool flipYAxis = false;
      public bool flipZAxis = false;

      public bool useUnbiasedGyro = true;

      public bool useCompassMedianFuser = true;

      [Obsolete("Attach to the correct camera manually",true)]
      public static GyroControllerV3 instance( bool createIfNull = true ) {
          return IoC.inject<GyroControllerV3>( Camera.main, createIfNull );
      }

      void OnEnable() {
         

         // In the editor the external-camera case only logs and carries on, so the component can
         // still be tried out there.
         if( VRHelper.IsExternalMainCam ) {
            if( SystemHelper.isRunningInUnityEditor() == false ) {
               Debug.LogWarning( "externalVrInputEnabled, no need to use GyroControllerV3, will disable it", gameObject );
               enabled = false;
               return;
            } else {
               Debug.LogError( "In production would now disable " + this, gameObject );
            }
         }

         // Only builds give up when there is no gyroscope; the editor continues with the warning
         // below instead.
         if( SystemHelper.isRunningInUnityEditor() == false && SystemInfo.supportsGyroscope == false ) {
            Debug.LogError( "The device does not support a gyroscope" );
            enabled = false;
            return;
         }

         if( SystemHelper.isRunningInUnityEditor()  && SystemInfo.supportsGyroscope == false ) {
            Debug.LogWarning( "simulated gyro not yet ready, if using the 'Unity Remote' restart the scene" );
         }

         compass = Input.compass;
         // Starting the location service lets the compass report trueHeading, which
         // fixNorthDirection reads.
         Input.location.Start();

         gyro = Input.gyro; //call this now so it will be activated for the next update

         gyro.enabled = true;

         // kFilter and predictionTimeInSec are read only here, so inspector changes take effect on
         // the next enable.
         compFilter = new ComplementaryFilter( kFilter );
         posePredictor = new PosePredictor( predictionTimeInSec );



         // A default subscriber is added only when none exists, so a second enable does not add a
         // second one.
         if( OnRotation == null ) {
            //try to also find a rotation fusion component
            var fuser = GetComponent<RotationFuser>();
            if( fuser != null ) {
               OnRotation += fuser.OnGyroRotationUpdate;
            } else {
               OnRotation += delegate ( Quaternion rot ) {
                  transform.rotation = rot;
               };
               Debug.LogWarning( "Found NO rotation fusion component, will pass rotation values directly to the tranform" );
            }
         }
      }

      /// <summary>
      /// Left-multiplied onto every gyro rotation before the north fix and the axis flips.
      /// </summary>
      private Quaternion filterToWorldQ = Quaternion.Euler( -90f, 0f, 0f );
      /// <summary>
      /// Keeps the latest 200 yaw differences in degrees, each in 0..360, for the median.
      /// </summary>
      FixedSizedQueue<float> diffsToNorth = new FixedSizedQueue<float>( 200 );
      /// <summary>
      /// -1 means no value yet, so the first median is taken over directly instead of being eased
      /// toward.
      /// </summary>
      private float currentNorthDiff = -1;
      private float targetMedianNorthDiff;

      /// <summary>
      /// how fast to fix the north value after a big change
      /// </summary>
      public float northCorrectionSpeed = 0.2f;

      void Update() {
         if( OnRotation == null )
            return;
          
         // The fused path below uses the filter, predictor and optional compass fix; the else
         // branch uses the raw attitude only.
         if( useCompassFreeFusion == true ) {
            /////////////////////update HMD orientation from the gyros (primary) and accelerometers (secondary) sensors/////////////////////
            Vector3 gyroVector = useUnbiasedGyro ? gyro.rotationRateUnbiased : gyro.rotationRate; 

            Vector3 accelerometerVector = Input.acceleration;

            // Real time is used so the filter's time steps are not affected by Time.timeScale.
            float sampleTimestampS = Time.realtimeSinceStartup;

            //predicts the quaternion delta that represents the users instantaneous delta based on the current gyro angular velocity:
            compFilter.addGyroMeasurement( gyroVector, sampleTimestampS );
            //converts the accelerometers current ~gravity vector reading into an absolute tilt reference for the HMD:
            compFilter.addAccelMeasurement( accelerometerVector, sampleTimestampS );

            //get the filter output (orientation of the HMD in quaternion) and predict what the head position (orientation) will be when the HMD image actually gets rendered.

            Quaternion latestWorldRot = filterToWorldQ * posePredictor.getPrediction( compFilter.getOrientation(), gyroVector,  sampleTimestampS );

            //apply the orientation filter to HMD rotation relative to world:
            
            if( useCompassMedianFuser ) {
               latestWorldRot = fixNorthDirection(latestWorldRot);
            }
            
            processQuaternion( latestWorldRot );
         } else {
            processQuaternion( filterToWorldQ * gyro.attitude );
         }
      }

      /// <summary>
      /// Works out how far the current yaw is from compass north, takes the median of the last 200
      /// such differences, eases the applied offset toward it and pre-multiplies that offset as a
      /// rotation about world Y.
      /// </summary>
      Quaternion fixNorthDirection(Quaternion rotQuat ) {
         // The compass is switched on lazily on the first corrected frame.
         if( compass.enabled == false )
            compass.enabled = true;
         
         float nextDiff;

         var ca = rotQuat.eulerAngles;
         // trueHeading lies in 0..360, so this gives 0..360; a heading of 30 becomes 330.
         float magNorth = -compass.trueHeading+360;
         if( Screen.orientation.Equals( ScreenOrientation.Portrait ) || Screen.orientation.Equals( ScreenOrientation.PortraitUpsideDown ) ) {
            // Want to check the x-axis instead. If it's rotation goes over 180 degrees, the phone has been turned
            // 90 degrees so that the camera is pointing towards the left or right instead of forwards. Other option 
            // is to check for ScreenOrientation directly with transform.eulerAngles.z.
            if( ca.x < 180 ) {
               // In portrait with x below 180 the reference is turned half round; 330 becomes 510
               // and is brought back to 150 below.
               magNorth += 180;
            }
         }
         if( magNorth > 360 ) {
            magNorth -= 360;
         }

         // Both terms are in 0..360, so the difference is in -360..360 before wrapping; magNorth
         // 330 and yaw 100 give 230, while magNorth 100 and yaw 330 give -230, then 130.
         nextDiff = magNorth - ca.y;
         if( nextDiff < 0)
            nextDiff += 360;
         nextDiff = nextDiff % 360;
         diffsToNorth.Enqueue( nextDiff );
         var ar = diffsToNorth.ToArray();
         // A median lets single bad compass readings have no effect until they make up half the
         // queue.
         targetMedianNorthDiff = CollectionExtensions.getMedian(  ar );
         if( currentNorthDiff == -1 )
            currentNorthDiff = targetMedianNorthDiff;
         // LerpAngle takes the short way across 0/360; at 60 fps and speed 0.2 the step is about
         // 0.0033 of the remaining gap per frame.
         currentNorthDiff = Mathf.LerpAngle( currentNorthDiff, targetMedianNorthDiff, Time.deltaTime * northCorrectionSpeed );
         // Multiplying on the left rotates about world Y, shifting only the heading.
         rotQuat = Quaternion.Euler( 0, currentNorthDiff, 0 ) * rotQuat;
         return rotQuat;
      }

      void processQuaternion( Quaternion rotQuat ) {
         rotQuat = fixRotation( rotQuat, flipXAxis, flipYAxis, flipZAxis );
         // Called only after the null check in Update, so OnRotation always has a subscriber here.
         OnRotation( rotQuat );
      }

      /// <summary>
      /// Passed to ComplementaryFilter when enabled; the inspector limits it to 0..1.
      /// </summary>
      [Range(0,1)]
      public float kFilter = 0.98f;

      public float predictionTimeInSec = 0.04f;
      Compass compass;
      Gyroscope gyro;
      ComplementaryFilter compFilter;
      PosePredictor posePredictor;

      //flip on z axis, reveses the angles of y and x ie. looking left is now right, and some magic for x as <0 is now 260 still +360 seems to work as y
      private static Quaternion fixRotation( Quaternion rotQuat, bool flipXAxis, bool flipYAxis, bool flipZAxis ) {
         //mirror the whole space  because our eyes are reversed https://www.youtube.com/watch?v=1dG_3ZPtv4M
         //not really the standard but works for daydream at least


         //& operator; http://stackoverflow.com/questions/2001552/what-is-the-difference-between-and-in-c-sharp
         //use & because we can NOT break on this!
         if( flipXAxis | flipYAxis | flipZAxis ) { //Version 2 (mirror x axis) https://bytes.com/topic/c-sharp/answers/82290-c-quaternion-convert-left-handed-right-handed
            // With any flip the quaternion is first mirrored by negating z and w, then each chosen
            // Euler axis is negated; Euler (10, 30, 0) with only flipYAxis becomes (10, -30, 0).
            Vector3 e = new Quaternion(rotQuat.x, rotQuat.y, -rotQuat.z, -rotQuat.w).eulerAngles;
            return Quaternion.Euler( flipXAxis ? -e.x : e.x, flipYAxis ? -e.y : e.y, flipZAxis ? -e.z : e.z );
         } else {  //Version 1  revert 
            // Since q and -q are the same rotation, negating z and w equals negating x and y,
            // which reverses the turn direction about X and Y and keeps Z.
            rotQuat.z = -rotQuat.z;
            rotQuat.w = -rotQuat.w;
            return rotQuat; //convert to RightHanded CoOrdinate system (Quaternion fix)  https://answers.unity.com/questions/1050994/flipping-quaternions.html ; https://forum.unity.com/threads/how-to-convert-a-quaternion-to-left-handed-or-right-handed.1007972/
         }
      }
   }
}
