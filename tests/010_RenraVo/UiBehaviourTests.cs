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
            EngineLoop.reset();
        }

        static RectTransform newRect(string name, Transform parent = null)
        {
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            return (RectTransform)go.transform;
        }

        // 010-05: the image dialog shows its title and the image file; closing it shows the
        // screen before it again.
        [Fact]
        public void imageDialogShowsTheImageAndCloses()
        {
            var file = new FileX(Path.Combine(Path.GetTempPath(), "show2d-" + Guid.NewGuid() + ".png"));
            using (var bmp = new System.Drawing.Bitmap(4, 3)) bmp.Save(file.path, ImageFormat.Png);
            var host = SimpleUiScreen.getOrAddScreen("ImageHost");
            host.show(new UiModifier((ui, f, t) => { }, "Before"));
            host.show(new Show2DImageUI("Floor 1", file));

            var dialog = host.getCurrentUi();
            Assert.Equal("Floor 1", dialog.GetComponentsInChildren<Text>().First(t => t.name == "DialogTitle").text);
            Assert.Equal(4, dialog.GetComponentsInChildren<Image>().First(i => i.name == "ImageContent").sprite.texture.width);

            dialog.GetComponentsInChildren<Button>().First(b => b.name == "CancelButton").onClick.Invoke();
            Assert.Equal("Before", host.getCurrentScreenAndUi().first.getScreenName());
        }

        // 010-14: dragging the bottom-left handle past the top-right corner stops at that corner;
        // the centre handle moves the whole box.
        [Fact]
        public void cropHandlesCannotCrossAndTheCentreMovesTheBox()
        {
            var box = newRect("CropBox");
            var corner = newRect("Handle1", box);
            corner.anchorMin = corner.anchorMax = Vector2.zero;
            var cornerHandle = corner.gameObject.AddComponent<Cropbox2dHandle>();
            var centre = newRect("Handle3", box);
            var centreHandle = centre.gameObject.AddComponent<Cropbox2dHandle>();

            cornerHandle.OnDrag(new PointerEventData(null) { position = new Vector2(-80, -70) });
            Assert.Equal(new Vector2(-80, -70), box.offsetMin);
            cornerHandle.OnDrag(new PointerEventData(null) { position = new Vector2(200, 300) });
            Assert.Equal(box.offsetMax, box.offsetMin);

            centreHandle.OnDrag(new PointerEventData(null) { position = new Vector2(30, 40) });
            Assert.Equal(new Vector3(30, 40, 0), box.localPosition);
        }

        // 010-15: one wheel notch zooms by delta / sensitivity; a step to the limit is dropped.
        [Fact]
        public void wheelZoomsUntilTheLimit()
        {
            var content = newRect("Plan");
            var zoom = content.gameObject.AddComponent<ZoomableViaScale>();
            zoom.moveObjectToKeepZoomCenter = false;
            zoom.OnScroll(new PointerEventData(null) { scrollDelta = new Vector2(0, 1) });
            Assert.Equal(1.1f, content.localScale.x, 3);

            zoom.OnScroll(new PointerEventData(null) { scrollDelta = new Vector2(0, -1) });
            Assert.Equal(1.1f, content.localScale.x, 3);
        }

        // 010-16: exactly one child stays active, stepping forward and back with wrap-around;
        // the multi-state button steps on each click.
        [Fact]
        public void togglesCycleTheActiveChild()
        {
            var root = new GameObject("Xor");
            root.SetActive(false);
            var children = Enumerable.Range(0, 3).Select(i => root.aEx_addChild(new GameObject("C" + i))).ToList();
            var xor = root.AddComponent<GoToggleChildActiveXor>();
            root.SetActive(true);
            Assert.Equal(new[] { true, false, false }, children.Select(c => c.activeSelf));
            xor.toggleLast();
            Assert.Equal(new[] { false, false, true }, children.Select(c => c.activeSelf));
            xor.toggleNext();
            Assert.Equal(new[] { true, false, false }, children.Select(c => c.activeSelf));

            var multi = new GameObject("Multi");
            multi.SetActive(false);
            var states = Enumerable.Range(0, 2).Select(i => multi.aEx_addChild(new GameObject("S" + i))).ToList();
            states[1].SetActive(false);
            multi.AddComponent<MutliStateToggle>().currentActiveChild = states[0];
            multi.SetActive(true);
            multi.GetComponent<Button>().onClick.Invoke();
            Assert.Equal(new[] { false, true }, states.Select(c => c.activeSelf));
            multi.GetComponent<Button>().onClick.Invoke();
            Assert.Equal(new[] { true, false }, states.Select(c => c.activeSelf));
        }

        // 010-19: an object with StayAtCamera follows the main camera every frame.
        [Fact]
        public void stayAtCameraFollowsTheMainCamera()
        {
            var cam = new GameObject("Camera");
            cam.AddComponent<Camera>();
            cam.tag = "MainCamera";
            var follower = new GameObject("Follower");
            follower.AddComponent<StayAtCamera>();
            cam.transform.position = new Vector3(1, 2, 3);
            EngineLoop.runFrame();
            EngineLoop.runFrame();
            Assert.Equal(new Vector3(1, 2, 3), follower.transform.position);
        }

        // 010-20: the configured window mode is set one frame after enabling.
        [Fact]
        public void windowModeIsEnforcedOnTheNextFrame()
        {
            Screen.fullScreenMode = FullScreenMode.FullScreenWindow;
            EnforceWindowModeMono.instance();
            EngineLoop.runFrame();
            EngineLoop.runFrame();
            Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
        }

        // 010-22: on regaining focus the command-line arguments are broadcast once each.
        [Fact]
        public void intentFilterBroadcastsNewArgumentsOnce()
        {
            var got = new List<string>();
            var listener = new object();
            EventBus.AddEventListener<string>(listener, IntentFilter.EVENT_ON_INTENT_FILTER, got.Add);
            IntentFilter.instance();
            EventBus.Broadcast("onAppFocusStateChange", false);
            Assert.Equal(Environment.GetCommandLineArgs().Distinct(), got);
            EventBus.Broadcast("onAppFocusStateChange", false);
            EventBus.RemoveAllEventListeners(listener);
            Assert.Equal(Environment.GetCommandLineArgs().Distinct().Count(), got.Count);
        }
    }
}
