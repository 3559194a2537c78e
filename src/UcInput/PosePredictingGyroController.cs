/*
 * Fuses accelerometer and gyroscope readings, which a native Android sensor controller delivers as
 * '#'-separated strings through the public callbacks, in a complementary filter. Each Update asks
 * the pose predictor for a predicted orientation, rotates it into world and screen frames, mirrors
 * handedness, optionally adds a compass yaw offset, and invokes OnRotation. Start must run before
 * readings arrive: it builds the filter and predictor, sets the screen transform, calls the native
 * init with this object's name and the sample interval, and wires OnRotation to a RotationFuser or
 * the camera transform. The latest gyro vector and its timestamp are kept between callbacks for
 * the predictor.
 */
using System;
using UnityEngine;

namespace UcInput
{
   /// <summary>
   /// an android specific implementation, that uses a native library to "fuse" acceleration data and
   /// gyro data to get the "best of the both worlds" - the gyro data implemendation for proper (smooth) position and
   /// the acceleration values to counter gravity - i.e. allow for better standUp() and standDown() mechanics.
   /// 
   /// NOT YET GENERIC
   /// </summary>
   public class PosePredictingGyroController : MonoBehaviour
   {
      public UnityEventQuaternion OnRotation;

      public bool flipXAxis = false;
      public bool flipYAxis = false;
      public bool flipZAxis = false;

      /// <summary>
      /// Sample interval requested from the native side in microseconds: 10000 µs is 100 Hz.
      /// </summary>
      public int updateRateInMicroSec = 10000;//10000 microseconds and 100hz as a default
      public float predictionTimeInSec = 0.04f;

      [Range( 0, 1 )]
      public float kFilter = 0.98f;
      public bool useCompass = false;



      void OnEnable() {
         // OnEnable runs before Start, so the compass hookup exists before the first Update.
         if( useCompass ) {
            compass = gameObject.aEx_GetOrAddComponent<CompassController>();
            compass.OnCompassSamplingUpdate += onCompassCallback;
         }
      }

      void OnDisable() {
         if( useCompass ) {
            compass.OnCompassSamplingUpdate -= onCompassCallback;
         }
      }

      /// <summary>
      /// Identity until setScreenTransform picks a rotation for the current screen orientation.
      /// </summary>
      private Quaternion worldToScreenQ = new Quaternion(0, 0, 0, 1);
      private Quaternion filterToWorldQ = Quaternion.Euler(-90, 0, 0); //rotates the world to match the default lookat
      /// <summary>
      /// Latest gyro reading, used by the predictor; stays zero until the first gyro callback.
      /// </summary>
      private Vector3 gyro = Vector3.zero;

      ComplementaryFilter compFilter;
      PosePredictor posePredictor;
      ScreenOrientation lastOrientation;

      void Start() {
         if( OnRotation == null )
            OnRotation = new UnityEventQuaternion();

         lastOrientation = Screen.orientation;
         setScreenTransform( lastOrientation );
         compFilter = new ComplementaryFilter( kFilter );
         posePredictor = new PosePredictor( predictionTimeInSec );
         AndroidJavaObject currActivity = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" ).GetStatic<AndroidJavaObject>( "currentActivity" );
         // This init only works in an Android player; the filter and predictor are created first
         // so readings that arrive afterward can be fed into them.
         new AndroidJavaClass( "com.zenterio.androidutils.AndroidSensorController" ).CallStatic<AndroidJavaObject>( "instance" ).Call( "init", gameObject.name, updateRateInMicroSec, currActivity );

         setup();
      }

      private float timestamp;

      private float compassOrientationDeltaY = 0;

      CompassController compass;

      void Update() {
         ScreenOrientation currentOrientation = Screen.orientation;
         // The screen transform is recomputed only when the orientation actually changes.
         if( currentOrientation != lastOrientation ) {
            setScreenTransform( currentOrientation );
            lastOrientation = currentOrientation;
         }
         Quaternion currentRot = getCurrentOrientation();

         if( useCompass ) {
            // The compass offset is added to yaw after the flips, so it is not mirrored.
            Vector3 euler = currentRot.eulerAngles + new Vector3(0, compassOrientationDeltaY, 0);

            OnRotation.Invoke( Quaternion.Euler( euler ) );
         } else {
            OnRotation.Invoke( currentRot );
         }
      }

      void setup() {
         // Only a component on a camera gets a default listener; anywhere else OnRotation keeps
         // only what was added to it elsewhere.
         if( GetComponent<Camera>() != null ) {
            var fuser = GetComponent<RotationFuser>();
            if( fuser == null ) {
               var targetTransform = gameObject.transform;
               OnRotation.AddListener( delegate ( Quaternion rot ) {
                  targetTransform.rotation = rot;
               } );
               Debug.LogWarning( "Found NO rotation fusion component, will pass rotation values directly to the camera's transform" );
            } else {
               OnRotation.AddListener( fuser.OnGyroRotationUpdate );
            }
         } else {
            Debug.LogWarning( "The PosePredictingGyroController component is not attached to camera, is this intended?" );
         }
      }

      public Quaternion getCurrentOrientation() {
         return fix( getOrientation(), flipXAxis, flipYAxis, flipZAxis );
      }

      private Quaternion rotfix = Quaternion.identity;

      private Quaternion getOrientation() {
         //get the filter output (orientation of the phone in quaternion) and predict what the phone position will be when the phone image actually gets rendered.
         Quaternion quaternion = compFilter.getOrientation();
         // Gyro and timestamp come from the latest gyro callback, not from this frame.
         Quaternion predictedQ = posePredictor.getPrediction( quaternion, gyro, timestamp );
         //apply the orientation filter to HMD rotation relative to world:

         return filterToWorldQ * predictedQ * worldToScreenQ;
      }


      /// <summary>
      /// Same mirroring as GyroControllerV3.fixRotation: without flips, z and w are negated, which
      /// reverses rotation about X and Y; with flips, the chosen Euler axes of that result are also
      /// negated.
      /// </summary>
      private Quaternion fix( Quaternion q, bool flipXAxis, bool flipYAxis, bool flipZAxis ) {

         if( flipXAxis | flipYAxis | flipZAxis ) {
            Vector3 e = new Quaternion(q.x, q.y, -q.z, -q.w).eulerAngles;
            return Quaternion.Euler( flipXAxis ? -e.x : e.x, flipYAxis ? -e.y : e.y, flipZAxis ? -e.z : e.z );
         } else {
            return new Quaternion( q.x, q.y, -q.z, -q.w );
         }

      }

      private void setScreenTransform( ScreenOrientation newOrientation ) {
         worldToScreenQ = new Quaternion(0, 0, 0, 1);
         // Portrait and other values keep the identity set above.
         switch( newOrientation ) {
            case ScreenOrientation.LandscapeLeft:
               worldToScreenQ = Quaternion.Euler( 0, 0, -90 );
               break;
            case ScreenOrientation.LandscapeRight:
               worldToScreenQ = Quaternion.Euler( 0, 0, 90 );
               break;
            case ScreenOrientation.PortraitUpsideDown:
               worldToScreenQ = Quaternion.Euler( 0, 0, 180 );
               break;
         }
      }

      public void onAccelCallback( string msg ) {
         // Expects "x#y#z"; fewer than three fields throw, and each value is parsed with the
         // current culture's number format. All three axes are negated.
         string[] test = msg.Split('#');
         compFilter.addAccelMeasurement( new Vector3( -float.Parse( test[0] ), -float.Parse( test[1] ), -float.Parse( test[2] ) ), Time.realtimeSinceStartup );
      }

      /// <summary>
      /// gyroscope reading called from the native library
      /// </summary>
      /// <param name="msg"></param>
      public void onGyroCallback( string msg ) {

         string[] test = msg.Split('#');
         // Parsed twice: once to keep for the predictor and once to feed the filter.
         gyro = new Vector3( float.Parse( test[0] ), float.Parse( test[1] ), float.Parse( test[2] ) );
         compFilter.addGyroMeasurement( new Vector3( float.Parse( test[0] ), float.Parse( test[1] ), float.Parse( test[2] ) ), Time.realtimeSinceStartup );
         // Recorded after the filter call, so the predictor sees the time of the latest gyro
         // sample.
         timestamp = Time.realtimeSinceStartup;
      }

      public void onCompassCallback( float orientationDeltaY ) {
         compassOrientationDeltaY = orientationDeltaY;
      }

      private float getAngle( float angle ) {
         // Only values above 359.9 are shifted: 360 becomes 0, 359.95 becomes -0.05.
         return angle > 359.9f ? angle - 360 : angle;
      }

   }
}
