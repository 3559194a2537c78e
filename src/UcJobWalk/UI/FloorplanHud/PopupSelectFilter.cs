/*
 * Lists filter labels as checkbox rows. PopupSelectFilter wraps each label/checked pair in a
 * LabelCategory and passes the list to a non-pooled list UI, which builds one FilterItemUi row per
 * entry. Toggling a row calls the shared onLabelSelected callback with that row's label and new
 * state; the popup keeps no selection state of its own. A count badge shows only on the row named
 * "Location Marker", and only when its sum is positive.
 */
using System;
using System.Collections.Generic;
using ZentaFen;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer.DataModel;
using UnityEngine;
using UnityEngine.UI;

namespace UcJobWalk.UI.FloorplanHud {
	public class PopupSelectFilter : MenuOverlayV2 {
		private Action<Label, bool> onLabelSelected;
		private List<Pair<Label, bool>> list;
		private string title;
		private int locationMarkerSum;

		public PopupSelectFilter(List<Pair<Label, bool>> list, int locationMarkerSum, Action<Label, bool> onLabelSelected, string title)
			: base("PopupSelectFilter") {

				this.onLabelSelected = onLabelSelected;
				this.list = list;
				this.title = title;
				this.locationMarkerSum = locationMarkerSum;
			}

			public override void setupUiLinks(SimpleUiScreen ui, SimpleUiFactory f, GameObject target, UiInjectionLinkMap map) {
				map.setupText("Title", title);

				// Only the label named "Location Marker" gets locationMarkerSum; every other label
				// gets -1. For example, with a sum of 3 the marker row shows a badge of 3, while
				// other rows get "-1" as badge text but keep the badge hidden.
				NonPooledFilterableListUi.createNonPooledListUi<LabelCategory, FilterItemUi>(
					new FilterableList<LabelCategory>(
						list.ConvertAll(x =>
						new LabelCategory(x.first, x.second,
							onLabelSelected, x.first.name == "Location Marker" ? locationMarkerSum : -1 ))),
					ui, f, map.getGameObject("CategoryContainer"));
			}
	}

	internal class FilterItemUi : ListUiItem<LabelCategory> {
		private String prefabName = "FilterItemJwa";
		private Text title;
		private Toggle checkbox;

		public GameObject setupUi(GameObject reusableObj, SimpleUiScreen ui, SimpleUiFactory f, LabelCategory model) {
			// Forwards the toggle to the label's callback and always accepts the change by
			// returning true.
			var action = new Func<bool, bool>(isChecked => {
				model.getOnSelectedAction()?.Invoke(model.getLabel(), isChecked);
				return true;
			});
			// A new row loads and wires the prefab. A reused row rebinds only the title and the
			// toggle callback, so checkbox state and badge stay as set for the earlier model.
			if (reusableObj == null) {
				reusableObj = IO.loadPrefab(prefabName);

				var map = reusableObj.createUiInjectionLinkMap();

				title = map.setupText("FilterName", model.getLabel().name);
				checkbox = map.setupToggleCheckbox(prefabName, model.isSelected(), null, action);
				map.setupText("notification-number", model.getSum().ToString());

				var showSum = model.getSum() > 0 && model.getLabel().name == "Location Marker";
				map.getTargetComp<GameObject>("notification-icon").aEx_SetActive(showSum);
			}
			else {
				title.text = model.getLabel().name;
				checkbox.setOnValueChangedAction(action);
			}
			return reusableObj;
		}

		public void prepareForReuse(GameObject reusableObj) { }
	}

	public class LabelCategory {
		private Label label;
		private Action<Label, bool> onLabelSelected;
		private bool selected;
		private int sum;

		/// <summary>
		/// A sum of -1 is the default and never passes the positive check that shows the badge.
		/// </summary>
		public LabelCategory(Label label, bool selected, Action<Label, bool> onLabelSelected, int sum = -1) {
			this.label = label;
			this.onLabelSelected = onLabelSelected;
			this.selected = selected;
			this.sum = sum;
		}

		public Label getLabel() {
			return this.label;
		}

		public Action<Label, bool> getOnSelectedAction() {
			return this.onLabelSelected;
		}

		public bool isSelected() {
			return this.selected;
		}

		public int getSum() {
			return this.sum;
		}
	}
}
