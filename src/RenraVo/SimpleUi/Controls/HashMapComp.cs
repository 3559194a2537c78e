/*
 * Lets arbitrary values be attached to a game object by key through the standard IDictionary
 * interface. Every interface member forwards to a private string-keyed Dictionary. The only
 * addition is getValue, a typed read with a fallback.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RenraVo.SimpleUi.Controls {

    public class HashMapComp : MonoBehaviour, IDictionary<string, object> {
        private Dictionary<string, object> map = new Dictionary<string, object>();

        /// <summary>
        /// The getter throws KeyNotFoundException for a missing key. The setter adds the key or
        /// replaces its value.
        /// </summary>
        public object this[string key] { get => map[key]; set => map[key] = value; }

        public int Count => map.Count;

        public bool IsReadOnly => ((IDictionary<string, object>)map).IsReadOnly;

        public ICollection<string> Keys => map.Keys;

        public ICollection<object> Values => map.Values;

        public void Add(KeyValuePair<string, object> item) {
            ((IDictionary<string, object>)map).Add(item);
        }

        public void Add(string key, object value) {
            // Throws ArgumentException if the key already exists. Use the indexer to overwrite.
            map.Add(key, value);
        }

        public void Clear() {
            map.Clear();
        }

        public bool Contains(KeyValuePair<string, object> item) {
            return map.Contains(item);
        }

        public bool ContainsKey(string key) {
            return map.ContainsKey(key);
        }

        /// <summary>
        /// Returns the fallback when the key is missing or the stored value is not a T. Example:
        /// with 5 stored under "k", getValue&lt;string&gt;("k", "x") gives "x". A stored null also
        /// yields the fallback, because null is never "is T".
        /// </summary>
        public T getValue<T>(string key, T fallbackValue) {
            if (ContainsKey(key)) {
                object value = this[key];
                if(value is T) {
                    return (T)value;
                }
            }
            return fallbackValue;
        }

        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex) {
            ((IDictionary<string, object>)map).CopyTo(array, arrayIndex);
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() {
            return map.GetEnumerator();
        }

        public bool Remove(KeyValuePair<string, object> item) {
            return ((IDictionary<string, object>)map).Remove(item);
        }

        public bool Remove(string key) {
            return map.Remove(key);
        }

        public bool TryGetValue(string key, out object value) {
            return map.TryGetValue(key, out value);
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return map.GetEnumerator();
        }
    }
}
