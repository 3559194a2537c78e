/*
 * Drives the SimpleUi components inside a shared Unity scene. Each test builds GameObjects
 * directly and triggers them either by calling their event handlers or by stepping EngineLoop
 * frames. It then asserts on the resulting transforms, active flags, texts or captured log lines.
 * The xunit collection makes these tests run one after another with the other classes in the same
 * collection. Screen hosts come from SimpleUiScreen.getOrAddScreen by name, and each test in this
 * class uses its own host name.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Controls;
using RenraVo.SimpleUi.EventSystems;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests.RenraVo
{
    [Collection("UnityEngine scene")]
    public class UiBehaviourTests
    {
        public UiBehaviourTests()
        {
            // Every test starts from a freshly reset engine loop, so frame counts and timed runs
            // begin from the same state.
            EngineLoop.reset();
        }

        /// <summary>
        /// Creating the GameObject with a RectTransform makes the cast on return valid. Passing
        /// false to SetParent keeps the local values instead of the world position, so a child
        /// starts at its parent's origin.
        /// </summary>
        static RectTransform newRect(string name, Transform parent = null)
        {
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            return (RectTransform)go.transform;
        }

        // The image dialog shows its title and the image file; closing it shows the
        // screen before it again.
        [Fact]
        public void imageDialogShowsTheImageAndCloses()
        {
            // A new Guid in the name keeps repeated or parallel runs from writing to the same temp
            // file.
            var file = new FileX(Path.Combine(Path.GetTempPath(), "show2d-" + Guid.NewGuid() + ".png"));
            // The bitmap is 4 wide and 3 high, and the width is checked against the loaded sprite
            // below.
            using (var bmp = new System.Drawing.Bitmap(4, 3)) bmp.Save(file.path, ImageFormat.Png);
            var host = SimpleUiScreen.getOrAddScreen("ImageHost");
            // The empty modifier only adds a named screen. It is pushed first so that closing the
            // dialog has a screen to return to.
            host.show(new UiModifier((ui, f, t) => { }, "Before"));
            host.show(new Show2DImageUI("Floor 1", file));

            // Parts of the dialog are found by GameObject name under the current UI root.
            var dialog = host.getCurrentUi();
            Assert.Equal("Floor 1", dialog.GetComponentsInChildren<Text>().First(t => t.name == "DialogTitle").text);
            // A texture width of 4 matches the 4x3 bitmap written above, so the sprite came from
            // that file.
            Assert.Equal(4, dialog.GetComponentsInChildren<Image>().First(i => i.name == "ImageContent").sprite.texture.width);

            // Invoking onClick directly runs the button's listeners without going through any
            // pointer input.
            dialog.GetComponentsInChildren<Button>().First(b => b.name == "CancelButton").onClick.Invoke();
            Assert.Equal("Before", host.getCurrentScreenAndUi().first.getScreenName());
        }

        // Dragging the bottom-left handle past the top-right corner stops at that corner;
        // the centre handle moves the whole box.
        [Fact]
        public void cropHandlesCannotCrossAndTheCentreMovesTheBox()
        {
            var box = newRect("CropBox");
            var corner = newRect("Handle1", box);
            // Only the corner handle is anchored at the bottom-left. The centre handle keeps the
            // default anchors.
            corner.anchorMin = corner.anchorMax = Vector2.zero;
            var cornerHandle = corner.gameObject.AddComponent<Cropbox2dHandle>();
            var centre = newRect("Handle3", box);
            var centreHandle = centre.gameObject.AddComponent<Cropbox2dHandle>();

            // The event is built without an event system, and only its position is set.
            cornerHandle.OnDrag(new PointerEventData(null) { position = new Vector2(-80, -70) });
            // The drag position lands directly in offsetMin, so (-80,-70) becomes the box's new
            // bottom-left offset.
            Assert.Equal(new Vector2(-80, -70), box.offsetMin);
            // (200,300) lies beyond the box's top-right. The test expects offsetMin to stop at
            // offsetMax, which collapses the box to zero size instead of inverting it.
            cornerHandle.OnDrag(new PointerEventData(null) { position = new Vector2(200, 300) });
            Assert.Equal(box.offsetMax, box.offsetMin);

            centreHandle.OnDrag(new PointerEventData(null) { position = new Vector2(30, 40) });
            // The centre drag position becomes the box's local position, with z left at 0.
            Assert.Equal(new Vector3(30, 40, 0), box.localPosition);
        }

        // One wheel notch zooms by delta / sensitivity; a step to the limit is dropped.
        [Fact]
        public void wheelZoomsUntilTheLimit()
        {
            var content = newRect("Plan");
            var zoom = content.gameObject.AddComponent<ZoomableViaScale>();
            // With this flag off only the scale changes, so the assert can ignore position.
            zoom.moveObjectToKeepZoomCenter = false;
            zoom.OnScroll(new PointerEventData(null) { scrollDelta = new Vector2(0, 1) });
            // From the starting scale of 1, one notch up gives 1.1, checked to three decimals.
            Assert.Equal(1.1f, content.localScale.x, 3);

            // A notch down would bring the scale back to 1.0. The test expects that step to be
            // dropped, so the scale stays 1.1.
            zoom.OnScroll(new PointerEventData(null) { scrollDelta = new Vector2(0, -1) });
            Assert.Equal(1.1f, content.localScale.x, 3);
        }

        // Exactly one child stays active, stepping forward and back with wrap-around;
        // the multi-state button steps on each click.
        [Fact]
        public void togglesCycleTheActiveChild()
        {
            var root = new GameObject("Xor");
            // The root stays inactive while its children and the component are added. The
            // component's setup then runs on SetActive(true), when all three children already
            // exist.
            root.SetActive(false);
            var children = Enumerable.Range(0, 3).Select(i => root.aEx_addChild(new GameObject("C" + i))).ToList();
            var xor = root.AddComponent<GoToggleChildActiveXor>();
            root.SetActive(true);
            // After activation only the first child is active.
            Assert.Equal(new[] { true, false, false }, children.Select(c => c.activeSelf));
            // Stepping back from index 0 wraps to the last child, index 2.
            xor.toggleLast();
            Assert.Equal(new[] { false, false, true }, children.Select(c => c.activeSelf));
            // Stepping forward from index 2 wraps to index 0.
            xor.toggleNext();
            Assert.Equal(new[] { true, false, false }, children.Select(c => c.activeSelf));

            var multi = new GameObject("Multi");
            multi.SetActive(false);
            var states = Enumerable.Range(0, 2).Select(i => multi.aEx_addChild(new GameObject("S" + i))).ToList();
            // S1 is switched off so that exactly one state is active before the toggle starts, and
            // it matches currentActiveChild.
            states[1].SetActive(false);
            multi.AddComponent<MutliStateToggle>().currentActiveChild = states[0];
            multi.SetActive(true);
            // The test expects a Button on the object once MutliStateToggle is added. Each click
            // moves to the next child: the first reaches S1, the second wraps back to S0.
            multi.GetComponent<Button>().onClick.Invoke();
            Assert.Equal(new[] { false, true }, states.Select(c => c.activeSelf));
            multi.GetComponent<Button>().onClick.Invoke();
            Assert.Equal(new[] { true, false }, states.Select(c => c.activeSelf));
        }

        // An object with StayAtCamera follows the main camera every frame.
        [Fact]
        public void stayAtCameraFollowsTheMainCamera()
        {
            var cam = new GameObject("Camera");
            cam.AddComponent<Camera>();
            // The MainCamera tag is what lets Camera.main find this camera.
            cam.tag = "MainCamera";
            var follower = new GameObject("Follower");
            follower.AddComponent<StayAtCamera>();
            // The camera moves after the follower exists, so a matching position shows the
            // follower tracked it during the frames and did not just copy it at creation.
            cam.transform.position = new Vector3(1, 2, 3);
            EngineLoop.runFrame();
            EngineLoop.runFrame();
            Assert.Equal(new Vector3(1, 2, 3), follower.transform.position);
        }

        // The configured window mode is set one frame after enabling.
        [Fact]
        public void windowModeIsEnforcedOnTheNextFrame()
        {
            // The test starts in a mode other than Windowed, so the enforced change is visible.
            Screen.fullScreenMode = FullScreenMode.FullScreenWindow;
            EnforceWindowModeMono.instance();
            // The mode is applied one frame after enabling, so two frames are run before checking.
            EngineLoop.runFrame();
            EngineLoop.runFrame();
            Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
        }

        // On regaining focus the command-line arguments are broadcast once each.
        [Fact]
        public void intentFilterBroadcastsNewArgumentsOnce()
        {
            var got = new List<string>();
            // This plain object is only a key, used to remove the listener afterwards.
            var listener = new object();
            // The listener is registered before the filter exists, so no broadcast can be missed.
            EventBus.AddEventListener<string>(listener, IntentFilter.EVENT_ON_INTENT_FILTER, got.Add);
            IntentFilter.instance();
            EventBus.Broadcast("onAppFocusStateChange", false);
            // Duplicate arguments are broadcast once each, in the order Distinct keeps.
            Assert.Equal(Environment.GetCommandLineArgs().Distinct(), got);
            EventBus.Broadcast("onAppFocusStateChange", false);
            // The listener is removed before the asserts, so a failing assert cannot leave it
            // registered for later tests.
            EventBus.RemoveAllEventListeners(listener);
            // The second focus change added nothing, so the count still equals the number of
            // distinct arguments.
            Assert.Equal(Environment.GetCommandLineArgs().Distinct().Count(), got.Count);
        }
   
        // A scale fade-in grows the object from 0 to its scale; disabled midway it snaps
        // back to its scale; an alpha fade on a UI object with nothing to fade is refused.
        [Fact]
        public void fadeInAnimationsRunAndReset()
        {
            var growing = new GameObject("Grow");
            growing.AddComponent<FadeInViaScaleAnimationV2>();
            // Adding the component sets the scale to zero straight away, before any frame runs.
            Assert.Equal(Vector3.zero, growing.transform.localScale);
            // 0.8 seconds of frames reaches scale 1, checked to two decimals.
            EngineLoop.runFramesFor(0.8f);
            Assert.Equal(1f, growing.transform.localScale.x, 2);

            var stopped = new GameObject("Stop");
            stopped.AddComponent<FadeInViaScaleAnimationV2>();
            EngineLoop.runFramesFor(0.1f);
            // Disabling after 0.1 seconds, partway through the animation, restores the full scale
            // instead of leaving it partway.
            stopped.SetActive(false);
            Assert.Equal(Vector3.one, stopped.transform.localScale);

            using (var log = new LogCapture()) {
                var bare = newRect("Bare");
                // Only the logged message is checked. Any exception the component throws here is
                // ignored.
                try { bare.gameObject.AddComponent<FadeInViaAlphaAnimationV2>(); } catch (Exception) { }
                Assert.True(log.count("UI object has no own graphic") > 0);
            }
        }
   
        static List<Transform> placedQuads(GameObject sphere)
        {
            // CreatePrimitive names a quad "Quad", so this collects every placed quad under the
            // gallery.
            return sphere.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("Quad")).ToList();
        }

        // The test gallery places 13 quads on three rings; more than 30 items are cut to 30
        // with an error.
        [Fact]
        public void sphereGalleryPlacesItemsOnRings()
        {
            var sphere = new GameObject("Sphere").AddComponent<SphereUi>();
            sphere.testStart();
            var quads = placedQuads(sphere.gameObject);
            Assert.Equal(13, quads.Count);
            // Heights rounded to two decimals give exactly three rings, at -4.5, 0 and 4.5.
            Assert.Equal(new[] { -4.5f, 0f, 4.5f }, quads.Select(q => (float)Math.Round(q.position.y, 2)).Distinct().OrderBy(y => y));

            using (var log = new LogCapture()) {
                var big = new GameObject("Big").AddComponent<SphereUi>();
                // 31 quads is one more than the limit of 30.
                big.createSphereUi(new Queue<GameObject>(Enumerable.Range(0, 31).Select(i => GameObject.CreatePrimitive(PrimitiveType.Quad))));
                Assert.Equal(30, placedQuads(big.gameObject).Count);
                // The error is logged once for the whole call, not once per dropped item.
                Assert.Equal(1, log.count("SphereUi will not display all items"));
            }
        }
   
        // A simulated HMD is reported to listeners and by the setup broadcast.
        [Fact]
        public void simulatedHmdIsReported()
        {
            // simulateHmd is set right after AddComponent, before setup runs.
            new GameObject("VRHelper").AddComponent<VRHelper>().simulateHmd = true;
            var heard = new List<bool>();
            var listener = new GameObject("Listener");
            // The listener is registered before setup, so it also hears the setup broadcast.
            VRHelper.listenForHmdDetected(listener, heard.Add);
            VRHelper.instance.setup();
            Assert.True(VRHelper.IsHmd());
            // heard collects every report, and the test expects two of them, both true.
            Assert.Equal(new[] { true, true }, heard);
        }

        // The enforcer sets its children's spacing and padding to 8; the 8-point rule
        // rounds spacing 13 to 8 and padding 14 to 16; a text 20 high gets a minimum height of 24.
        [Fact]
        public void layoutFollowsTheEightPointGrid()
        {
            var parent = newRect("Panel");
            var groups = Enumerable.Range(0, 2).Select(i => {
                var g = newRect("Group" + i, parent).gameObject.AddComponent<VerticalLayoutGroup>();
                g.spacing = 3;
                g.padding = new RectOffset(5, 5, 5, 5);
                return g;
            }).ToList();
            // Setting the target alone applies the rule at once: the groups are checked with no
            // frame run in between.
            parent.gameObject.AddComponent<SpacingPaddingMarginEnforcer>().targetToEnforceOn = SpacingPaddingMarginEnforcer.EnforceTargets.onChildren;
            Assert.All(groups, g => { Assert.Equal(8, g.spacing); Assert.Equal(8, g.padding.left); Assert.Equal(8, g.padding.bottom); });

            var odd = newRect("Odd").gameObject.AddComponent<VerticalLayoutGroup>();
            odd.spacing = 13;
            odd.padding = new RectOffset(14, 14, 14, 14);
            // The extensions are internal to the program's assembly.
            var grid = typeof(SpacingPaddingMarginEnforcer).Assembly.GetType("ExtensionsFor8PointGridPrinciple");
            // The static extension is invoked with a null target object and the group as its only
            // argument.
            grid.GetMethod("enforce8PointGridPrinciple").Invoke(null, new object[] { odd });
            // Spacing 13 ends at 8 while padding 14 ends at 16, so spacing and padding do not
            // round the same way.
            Assert.Equal(8, odd.spacing);
            Assert.Equal(16, odd.padding.top);

            var text = newRect("Text", odd.transform);
            text.sizeDelta = new Vector2(100, 20);
            // The test adds only a Text component. The extension is expected to add the
            // LayoutElement that is read below.
            grid.GetMethod("enforceHeightFollows8PointGridPrinciple").Invoke(null, new object[] { text.gameObject.AddComponent<Text>() });
            // 24 is the first multiple of 8 that is not below the text's height of 20.
            Assert.Equal(24, text.GetComponent<LayoutElement>().minHeight);
        }
   
        // The cancel event (Esc) reaching a screen host closes its top screen. (Tab needs
        // a keyboard, which the engine stand-in does not have.)
        [Fact]
        public void cancelEventClosesTheTopScreen()
        {
            var host = SimpleUiScreen.getOrAddScreen("KeyHost");
            host.show(new UiModifier((ui, f, t) => { }, "First"));
            host.show(new UiModifier((ui, f, t) => { }, "Second"));
            // The handler is fetched by type name. The cast requires it to be an EventTrigger.
            var handler = (EventTrigger)host.GetComponent("SubmitAndCancelHandler");
            // Calling OnCancel directly with a bare event stands for the Esc key. The top screen,
            // Second, closes and First is current again.
            handler.OnCancel(new BaseEventData(null));
            Assert.Equal("First", host.getCurrentScreenAndUi().first.getScreenName());
        }
    }
}
