/*
 * Shows a transparent overlay that tells the user how to crop a map area. A row holding the crop
 * icon is attached to the target's grandparent, and an instruction caption is placed inside the
 * target itself.
 */
using System;
using System.Linq;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI.Helper;
using UnityEngine;
using static CoreUnityExtensions;
using static System.Math;
using UnityEngine.UI;
using UcArFoundationExtensions;
using RenraVo.SimpleUi.Util;

namespace UcJobWalk {
  public class GoogleMapsInfoScreen {
		const string textMaps0 = "1. Toggle between map navigation and selection by tapping on ";
		const string textMaps1 = "2. To use maps as a floorplan, please touch ";
		const string textMaps1_1 = " to select area from the map.";
		const string textMaps3 = "3. Then touch and drag on the map to select an area.";
		const string textMaps4 = "4. Once selected, click checkmark to confirm or x to reselect the area.";
		public const string firstTextCap = "";
    public static void showV2() {
      // The callback receives a factory `f` and the overlay's target transform, then builds all
      // the overlay content from them.
      TransparentOverlay.showOverlay((ui, f, target) => {
				var t1 = target.aEx_GetParent().aEx_GetParent();
				// The icon row goes on the target's grandparent rather than the target, so its
				// layout is separate from the caption's.
				var h = t1.aEx_addChild(f.newHorizontalPanel(), false, false);
				h.aEx_addChild(f.newPlaceholder(1), false, false);
				// The row holds a placeholder before the icon, and children are aligned
				// middle-right.
				h.aEx_GetOrAddComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.MiddleRight;
				(h.aEx_addChild(f.newImage("UcMaps/ic_crop_black_bg"), false, false)).aEx_RemoveComponent<LayoutElement>();
				f.initTransformStretchTop(h);
				// The caption string passes through Tex.t and is stretched across the middle of
				// the target.
				f.initTransformStretchMiddle(target.aEx_addChild(f.newTextCaption(Tex.t( "Click the crop icon to select an area.\nThen adjust the crop box on the map to crop the area you want to use as a sheet."))));
      });
    }
	}
}
