using System;
using System.Collections.Generic;
using System.Linq;

namespace RenraVo.SimpleUi.UI.ListUi
{
    /// The models of a list UI: all items (the list itself) plus the filtered view the UI shows.
    /// refreshList() applies the filter and tells the listeners (new view, old view, count).
    public class FilterableList<T> : List<T>
    {
        private Func<T, bool> filter;
        private List<T> filtered = new List<T>();
        private readonly List<Action<List<T>, List<T>, int>> refreshListeners = new List<Action<List<T>, List<T>, int>>();

        public Action onNowScrollingDown;
        public Action onNowScrollingUp;

        public FilterableList() { }

        public FilterableList(IEnumerable<T> items) : base(items ?? new List<T>())
        {
            filtered = new List<T>(this);
        }

        public T get(int index)
        {
            return this[index];
        }

        public bool setFilter(Func<T, bool> newFilter)
        {
            filter = newFilter;
            return refreshList();
        }

        public List<T> getFilteredList()
        {
            return filtered;
        }

        public void addRefreshRequestListener(Action<List<T>, List<T>, int> listener)
        {
            refreshListeners.Add(listener);
        }

        /// Always true: the view is rebuilt every time.
        public bool refreshList()
        {
            var old = filtered;
            filtered = filter == null ? new List<T>(this) : this.Where(filter).ToList();
            foreach (var l in refreshListeners.ToArray()) {
                l(filtered, old, filtered.Count);
            }
            return true;
        }

        /// <summary>
        /// Removes the item and updates the filtered view and its listeners.
        /// </summary>
        public new bool Remove(T item)
        {
            var removed = base.Remove(item);
            refreshList();
            return removed;
        }

        /// <summary>
        /// Adds the items and updates the filtered view and its listeners.
        /// </summary>
        public new void AddRange(IEnumerable<T> items)
        {
            base.AddRange(items);
            refreshList();
        }

        /// <summary>
        /// Empties the list and updates the filtered view and its listeners.
        /// </summary>
        public new void Clear()
        {
            base.Clear();
            refreshList();
        }

        /// <summary>
        /// Sorts the items and updates the filtered view and its listeners.
        /// </summary>
        public new void Sort(Comparison<T> comparison)
        {
            base.Sort(comparison);
            refreshList();
        }

        /// <summary>
        /// Inserts the item at the index; with refresh the filtered view and its listeners are
        /// updated right away.
        /// </summary>
        public void Insert(int index, T item, bool refresh)
        {
            Insert(index, item);
            if (refresh)
            {
                refreshList();
            }
        }

        /// Whether any item matches, filtered out or not.
        public bool AnyIncludingFilterObject(Func<T, bool> predicate)
        {
            return this.Any(predicate);
        }
    }
}
