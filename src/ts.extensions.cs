using System;
using System.Collections.Generic;
using System.Linq;

public static class CollectionExtensions {
    /// <summary>
    /// Throws InvalidOperationException on an empty sequence, since Aggregate without a seed has no
    /// starting value.
    /// </summary>
    public static T ReduceFold<T>( this IEnumerable<T> source, Func<T, T, T> func) {
        return source.Aggregate<T>(func);
    }
    public static IEnumerable<TResult> Map<TSource, TResult>
        (this IEnumerable<TSource/*< transform from*/> source, Func<TSource, TResult /* to */> selector) {
        return source.Select<TSource, TResult>(selector);
    }
    public static IEnumerable<T> Filter<T>(this IEnumerable<T> source, Func<T, bool> predicate) {
        return source.Where(predicate);
    }
    public static bool isNullOrEmpty<T>(this IEnumerable<T> self) {
        // Count() walks the whole sequence when it is not a collection, so a lazy source is
        // enumerated here and again by the caller.
        return self == null || self.Count() == 0;
    }
    public static void AddV2<K,V>(this Dictionary<K, List<V>> self, K key, V value) {
        if (!self.ContainsKey(key)) {
            self.Add(key, new List<V>());
        }
        // Creates the bucket list on first use of a key, so values for the same key accumulate in
        // order.
        self[key].Add(value);
    }
    public static void ForEach<T>(this IEnumerable<T> l, Action<T> a) {
        // A null sequence is skipped instead of throwing; a non-collection sequence gets
        // enumerated twice, once by the emptiness check.
        if (!l.isNullOrEmpty()) {
            foreach (var i in l) {
                a(i);
            }
        }
    }

    //
    // Summary:
    //     Adds all of the specified values to the current set. Similar to addRange but would return true or false if all the values were added succesfully.
    //
    // Parameters:
    //   enumerable:
    //     The elements to add to the set.
    //
    // Returns:
    //     true if every element was newly added to the set, otherwise false.
    public static bool AddRange<T>(this ISet<T> self, IEnumerable<T> enumerable)
    {
        var hasAddedAll = true;
        foreach (var item in enumerable) {
            // Every item is still added after a duplicate; the result only reports whether any Add
            // returned false.
            hasAddedAll &= self.Add(item);
        }
        return hasAddedAll;
    }
    public static bool InvokeIfNotNull(this Action self) {
        if (self == null) {
            return false;
        }
        self();
        return true;
    }
    public static bool InvokeIfNotNull<T>(this Action<T> self, T t) {
        if (self == null) {
            return false;
        }
        self(t);
        return true;
    }
    public static bool InvokeIfNotNull<T, V>(this Action<T, V> self, T t, V v) {
        if (self == null) {
            return false;
        }
        self(t, v);
        return true;
    }

    public static bool InvokeIfNotNull<T, V, U>(this Action<T, V, U> self, T t, V v, U u) {
        if (self == null) {
            return false;
        }
        self(t, v, u);
        return true;
    }
    public static string Substring(this string self, string end, bool includeEnd = true) {
        return Substring(self, 0, end, includeEnd);
    }
    public static string Substring(this string self, int startIndex, string end, bool includeEnd = true) {
        // Uses the last occurrence of end, so "a.b.c" with end "." and includeEnd gives "a.b.".
        var indexEnd = self.LastIndexOf(end);
        if(indexEnd < 0) {
            // When end is absent the whole string comes back, ignoring startIndex.
            return self;
        }
        var c = includeEnd ? end.Length : 0;

        // Throws if the last match lies before startIndex.
        return self.Substring(startIndex, indexEnd + c - startIndex);
    }
    public static bool isNullOrEmpty<T>(this ICollection<T> self) {
        return self == null || self.Count == 0;
    }

    public static void AddOrReplace<T, V>(this IDictionary<T, V> self, T key, V value) {
        if (!self.ContainsKey(key)) { self.Add(key, value); } else { self[key] = value; }
    }
    public static V TryGetValue<K,V>( this IDictionary<K,V> target, K key ) {
        V value;
        // A missing key yields default(V), so it cannot be told apart from a stored default value.
        target.TryGetValue( key, out value );
        return value;
    }
    public static bool AddAll<T>(this HashSet<T> self, IEnumerable<T> enumerable) {
        var hasAddedAll = true;
        foreach (var item in enumerable) {
            hasAddedAll &= self.Add(item);
        }
        return hasAddedAll;
    }


    public static string ToStringV2<T>(this IEnumerable<T> args) {
        return args.ToStringV2(toString);
    }

    static string toString<T>(T arg) {
        switch (arg) {
            case string str:
                return str;
            case System.Collections.IEnumerable enumerable:
                // Strings are matched first because a string is also an IEnumerable of chars.
                return (enumerable as System.Collections.IEnumerable).Cast<object>().ToStringV2();
            default:
                if (arg is Array) {
                    (arg as object[]).ToStringV2();
                }
                // Null elements become an empty string.
                return arg?.ToString() ?? "";
        }
    }
    public static string ToStringV2<T>(this IEnumerable<T> args, Func<T, string> toString) {
        if (args == null) return "null";
        if (args.isNullOrEmpty()) return "[]";
        // ReduceFold is safe here because empty input already returned "[]"; for example {1,2}
        // gives "[1, 2]".
        return "[" + args.Map(x => toString(x) ?? "").ReduceFold((x, y) => x + ", " + y) + "]";
    }

    public static bool SequenceEqualV2<T>(this IEnumerable<T> a, IEnumerable<T> b) {
        // Two nulls are equal; one null is not equal to a sequence.
        if (a == null || b == null) {
            return a == null && b == null;
        }
        return a.SequenceEqual(b);
    }

    /// <summary>
    /// The two middle values of the sorted list, the same value twice for an odd count.
    /// </summary>
    public static void getMedian(this List<float> self, out float lower, out float upper) {
        var sorted = self.OrderBy(x => x).ToList();
        lower = sorted[(sorted.Count - 1) / 2];
        upper = sorted[sorted.Count / 2];
    }

    public static void removeAllNullEntries<T>(this List<T> self) {
        self?.RemoveAll(x => x == null);
    }

    public static bool isNotNullOrEmpty<T>(this IEnumerable<T> self) {
        return !self.isNullOrEmpty();
    }

    public static List<T> Copy<T>(this List<T> self) {
        return new List<T>(self);
    }

    /// The value stored for key, or defaultValue when there is none.
    public static V getValue<K, V>(this IDictionary<K, V> self, K key, V defaultValue = default(V)) {
        return self.TryGetValue(key, out var value) ? value : defaultValue;
    }

    public static V GetValue<K, V>(this Dictionary<K, V> self, K key) {
        return self.getValue(key);
    }

    public static bool containsAtLeastOneEqualItem<T>(this IEnumerable<T> self, IEnumerable<T> other) {
        return self != null && other != null && self.Any(other.Contains);
    }

    /// Puts newItem where oldItem stands; false when oldItem is not in the list.
    public static bool Replace<T>(this List<T> self, T oldItem, T newItem) {
        var index = self.IndexOf(oldItem);
        if (index < 0) return false;
        self[index] = newItem;
        return true;
    }

    /// [1,2,3,4,5] by 2 gives [[1,2],[3,4],[5]].
    public static List<List<T>> ChunkBy<T>(this List<T> self, int chunkSize) {
        var chunks = new List<List<T>>();
        for (var i = 0; i < self.Count; i += chunkSize) {
            chunks.Add(self.GetRange(i, Math.Min(chunkSize, self.Count - i)));
        }
        return chunks;
    }

    /// The middle value, or the mean of the two middle values for an even count.
    public static float getMedian(this IEnumerable<float> self) {
        var sorted = self.OrderBy(x => x).ToList();
        if (sorted.Count == 0) return 0;
        var mid = sorted.Count / 2;
        return sorted.Count % 2 == 1 ? sorted[mid] : (sorted[mid - 1] + sorted[mid]) / 2f;
    }

    /// Adds the other dictionary's entries whose keys are not present yet; existing keys keep
    /// their value. Returns the dictionary.
    public static IDictionary<TKey, TValue> AddRange<TKey, TValue>(this IDictionary<TKey, TValue> self, IDictionary<TKey, TValue> other) {
        if (other == null) return self;
        foreach (var pair in other) {
            if (!self.ContainsKey(pair.Key)) self.Add(pair.Key, pair.Value);
        }
        return self;
    }
}
