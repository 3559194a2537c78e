/*
 * Checks what ArCameraEditorSimulator does to its camera object. Adding it leaves
 * TrackedPoseDriver enabled, switches ARCameraBackground on and keeps SimulatedCameraMovement off.
 * Calling its private OnValidate reverses all three. The test never adds TrackedPoseDriver or
 * SimulatedCameraMovement itself, so both come with the simulator.
 */
using System.Reflection;
using UcArFoundationExtensions.Simulation;
using UnityEngine;
using UnityEngine.SpatialTracking;
using UnityEngine.XR.ARFoundation;
using Xunit;

namespace Tests.ArSimulation
{
    [Collection("Engine")]
    public class ArCameraEditorSimulatorTests
    {
        [Fact]
        public void outsideTheEditorRealTrackingIsOnAndTheSimulationOff()
        {
            var camera = new GameObject("AR Camera");
            var background = camera.AddComponent<ARCameraBackground>();
            // The background is switched off first, so the later assertion shows that adding the
            // simulator turns it back on rather than leaving a default.
            background.enabled = false;
            camera.AddComponent<ArCameraEditorSimulator>();
            Assert.True(camera.GetComponent<TrackedPoseDriver>().enabled);
            Assert.True(background.enabled);
            Assert.False(camera.GetComponent<SimulatedCameraMovement>().enabled);
        }

        [Fact]
        public void validatingInTheEditorSwitchesToTheSimulation()
        {
            var camera = new GameObject("AR Camera");
            var background = camera.AddComponent<ARCameraBackground>();
            var simulator = camera.AddComponent<ArCameraEditorSimulator>();
            // OnValidate is the private hook the Unity editor calls, so reflection calls it here
            // instead. If the name stops matching, GetMethod gives null and Invoke throws
            // NullReferenceException.
            typeof(ArCameraEditorSimulator).GetMethod("OnValidate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(simulator, null);
            Assert.False(camera.GetComponent<TrackedPoseDriver>().enabled);
            Assert.False(background.enabled);
            Assert.True(camera.GetComponent<SimulatedCameraMovement>().enabled);
        }
    }
}
