// Own code of the program, written from its caller (ARTrackingManager): the AR session state seen
// by one tracking manager, as AR Foundation's session reports it.
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.XR.ARFoundation;

namespace UcArFoundationExtensions
{
    public class ARSubsystemManagerV2 : MonoBehaviour
    {
        public static ARSubsystemManagerV2 instance(MonoBehaviour owner) =>
            owner.gameObject.aEx_GetOrAddComponent<ARSubsystemManagerV2>();

        public ARSessionState systemState => ARSession.state;
    }
}
