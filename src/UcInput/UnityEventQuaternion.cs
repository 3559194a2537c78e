using System;
using UnityEngine;
using UnityEngine.Events;

namespace UcInput
{
   /// <summary>
   /// An event that carries a rotation, so it can be set up in the inspector.
   /// </summary>
   [Serializable]
   public class UnityEventQuaternion : UnityEvent<Quaternion>
   {
   }
}
