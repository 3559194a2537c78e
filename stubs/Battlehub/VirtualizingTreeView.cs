// Stand-in for the Battlehub tree view UI control (not served as a package): a tree of items, one row
// (an item presenter object, a copy of ItemTemplate when set) per shown item. Binding a row raises
// ItemDataBinding; expanding an item raises ItemExpanding for its children, whose rows follow it.
// Only the calls the code makes.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Battlehub.UIControls
{
    public class VirtualizingTreeView : MonoBehaviour
    {
        public bool AutoExpand;
        public GameObject ItemTemplate;
        public event EventHandler<VirtualizingTreeViewItemDataBindingArgs> ItemDataBinding;
        public event EventHandler<SelectionChangedArgs> SelectionChanged;
        public event EventHandler<VirtualizingItemExpandingArgs> ItemExpanding;

        private readonly List<object> shown = new List<object>();
        private readonly Dictionary<object, GameObject> presenters = new Dictionary<object, GameObject>();
        private readonly HashSet<object> expanded = new HashSet<object>();
        private IEnumerable items;
        private object selectedItem;

        public IEnumerable Items {
            get => items;
            set {
                items = value;
                foreach (var presenter in presenters.Values) Destroy(presenter);
                shown.Clear();
                presenters.Clear();
                expanded.Clear();
                if (value != null) {
                    foreach (var item in value) addRow(shown.Count, item);
                }
            }
        }

        public object SelectedItem {
            get => selectedItem;
            set {
                if (value != null && !shown.Contains(value)) throw new ArgumentException("item is not in the tree");
                var old = selectedItem;
                selectedItem = value;
                SelectionChanged?.Invoke(this, new SelectionChangedArgs(old, value));
                if (AutoExpand && value != null) Internal_Expand(value);
            }
        }

        public void Internal_Expand(object item)
        {
            int index = shown.IndexOf(item);
            if (index < 0 || !expanded.Add(item)) return;
            var args = new VirtualizingItemExpandingArgs(item);
            ItemExpanding?.Invoke(this, args);
            if (args.Children == null) return;
            foreach (var child in args.Children) addRow(++index, child);
        }

        /// <summary>
        /// This stub builds a presenter object for every shown item and never reuses one. The
        /// Battlehub control virtualizes, keeping presenters only for the rows in view and
        /// rebinding them while scrolling.
        /// </summary>
        private void addRow(int index, object item)
        {
            var presenter = ItemTemplate != null ? Instantiate(ItemTemplate, transform) : new GameObject(item?.ToString());
            presenter.transform.SetParent(transform, false);
            presenter.SetActive(true);
            shown.Insert(index, item);
            presenters[item] = presenter;
            ItemDataBinding?.Invoke(this, new VirtualizingTreeViewItemDataBindingArgs { Item = item, ItemPresenter = presenter });
        }
    }

    public class VirtualizingTreeViewItemDataBindingArgs : EventArgs
    {
        public object Item;
        public GameObject ItemPresenter;
        public bool HasChildren;
        public bool CanDrag = true;
        public bool CanDrop = true;
        public bool CanEdit = true;
    }

    public class VirtualizingItemExpandingArgs : EventArgs
    {
        public object Item { get; }
        public IEnumerable Children;

        public VirtualizingItemExpandingArgs(object item)
        {
            Item = item;
        }
    }

    public class SelectionChangedArgs : EventArgs
    {
        public object OldItem { get; }
        public object NewItem { get; }

        public SelectionChangedArgs(object oldItem, object newItem)
        {
            OldItem = oldItem;
            NewItem = newItem;
        }
    }
}
