/*
 * Lets the user pick a floorplan sheet: each floorplan slide of the container becomes a row, and
 * tapping a row passes that slide to onSlideSelected and closes the popup.
 */
using System;
using com.zenterio.model;
using ZentaFen;
using UcHoloplayer.DataModel;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UcJobWalk.UI.FloorplanHud {
	public class PopupSelectSheet : MenuOverlayV2 {
		private SlideContainer slideContainer;
		private Action<Slide> onSlideSelected;

		public PopupSelectSheet(SlideContainer slideContainer, Action<Slide> onSlideSelected)
		: base("PopupSelectSheet") {
			this.slideContainer = slideContainer;
			this.onSlideSelected = onSlideSelected;
		}

		public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map) {
			NonPooledFilterableListUi.createNonPooledListUi<Slide, SheetUiItem>(
			new FilterableList<Slide>(
				slideContainer.getFloorplanSlides()), ui, f, map.getGameObject("SheetContainer"));
		}

		/// <summary>
		/// The nested row class reaches the popup's callback through the screen's current
		/// PopupSelectSheet. This works only if that popup is still the current screen when a row
		/// is tapped.
		/// </summary>
		private class SheetUiItem : ListUiItem<Slide> {
			private String prefabName = "SheetItemJwa";
			private Text title;
			private Button button;

			public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, Slide model) {
				var action = new UnityAction<GameObject>(a => {
					ui.getCurrentScreenAs<PopupSelectSheet>().onSlideSelected(model);
					ui.cancelAndCloseScreen();
				});

				// A new row loads the prefab. A reused row only rebinds the name and the click
				// action to the new slide.
				if (reusableObj == null) {
					reusableObj = IO.loadPrefab(prefabName);
					var map = reusableObj.createUiInjectionLinkMap();

					title = map.setupText("SheetName", model.slideName);
					button = map.setupButton("button-sheet-item", action);
				}
				else {
					title.text = model.slideName;
					button.setOnClickAction(action);
				}

				return reusableObj;
			}

			public void prepareForReuse(GameObject reusableObj) { }
		}
	}
}
