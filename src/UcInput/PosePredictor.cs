/*
 * Extrapolates an orientation ahead by rotating about the gyro's rotation axis through the angular
 * speed times a fixed prediction time. It keeps the quaternion passed on the previous call, so one
 * instance belongs to one sensor stream and must be called once per sample in order.
 */
using UnityEngine;

namespace UcInput
{
   public class PosePredictor
   {
      public PosePredictor( float predictionTimeS ) {
         this.predictionTimeS = predictionTimeS;
      }

      /// <summary>
      /// Predicts a quaternion delta that represents the users instantaneous
      /// delta based on the current gyro angular velocity:
      /// pose = state*prediction*viewdelta
      /// </summary>
      public Quaternion getPrediction( Quaternion currentQ, Vector3 gyro, float timestampS ) {
         //first measurement (for estimating dT) only happens once in this objects lifetime
         if( previousTimestampS == 0 ) {
            // Only a zero stored timestamp takes this path, so the first call returns its input
            // unchanged.
            previousQ.Set( currentQ.x, currentQ.y, currentQ.z, currentQ.w );
            previousTimestampS = timestampS;
            return currentQ;
         }

         //calculate axis and length (magnitude) of the rotation
         Vector3 axis = gyro.normalized;
         float magnitude = gyro.magnitude;

         //exit early if the phone (for instence) is pretty much sitting still by not returing the prediction
         if( magnitude < 20f * Mathf.Deg2Rad ) {
            outQ.Set( currentQ.x, currentQ.y, currentQ.z, currentQ.w );
            previousQ.Set( currentQ.x, currentQ.y, currentQ.z, currentQ.w );
            return outQ;
         }


         //time prediction.
         float predictS = magnitude * predictionTimeS;

         //converts the rotation back to a quaternion and sets out quaternion to repreicPredicteddiction
         deltaQ = Quaternion.AngleAxis( predictS * Mathf.Rad2Deg, axis );
         // The delta is applied to the quaternion from the previous call, not to currentQ.
         outQ = previousQ * deltaQ;

         previousQ.Set( currentQ.x, currentQ.y, currentQ.z, currentQ.w );
         return outQ;
      }

      float predictionTimeS;

      // Previous measurement.
      Quaternion previousQ;
      float previousTimestampS;
      Quaternion deltaQ;
      // Previous filter state.
      Quaternion outQ;

   }
}
