/*
 * Keeps two dictionaries, key-to-value and value-to-key, so a pair can be looked up from either
 * side. Add, AddOrReplaceForward, Clear and RemoveForwardElement write both maps together. Forward
 * and Reverse each wrap one map and return default for a missing key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;


namespace RenraVo.SimpleUi.Util
{
	public class BidirectionalDictionary<T1, T2>
	{
		private Dictionary<T1, T2> _forward = new();
		private Dictionary<T2, T1> _reverse = new();

		public BidirectionalDictionary()
		{
			Forward = new Indexer<T1, T2>(_forward);
			Reverse = new Indexer<T2, T1>(_reverse);
		}

		public bool isNullOrEmpty()
		{
			return _forward.isNullOrEmpty() || _reverse.isNullOrEmpty();
		}

		public int Count()
		{
			return _forward.Count();
		}

		public void Clear()
		{
			_forward.Clear();
			_reverse.Clear();
		}

		public KeyValuePair<T1, T2> getForwardElementAt(int index)
		{
			return _forward.ElementAt(index);
		}

		public KeyValuePair<T2, T1> getReverseElementAt(int index)
		{
			return _reverse.ElementAt(index);
		}

		/// <summary>
		/// Dictionary.Add throws on a duplicate key; a duplicate value throws from the second Add
		/// after the forward entry has already been stored.
		/// </summary>
		public void Add(T1 t1, T2 t2)
		{
			_forward.Add(t1, t2);
			_reverse.Add(t2, t1);
		}

		/// <summary>
		/// Replacing an existing key first drops its old value from the reverse map. Example: with
		/// a→1, AddOrReplaceForward(a, 2) leaves a→2 and 2→a, and 1 is gone.
		/// </summary>
		public void AddOrReplaceForward(T1 t1, T2 t2)
		{
			if (_forward.ContainsKey(t1))
			{
				_reverse.Remove(_forward[t1]);
				_forward[t1] = t2;
				_reverse.Add(t2, t1);
			}
			else
			{
				_forward.Add(t1, t2);
				if (_reverse.ContainsKey(t2))
				{
					_reverse[t2] = t1;
				}
				else
				{
					_reverse.Add(t2, t1);
				}
			}
		}

		public Indexer<T1, T2> Forward { get; private set; }
		public Indexer<T2, T1> Reverse { get; private set; }

		public void RemoveForwardElement(KeyValuePair<T1, T2> keyValuePair)
		{
			_forward.Remove(keyValuePair.Key);
			_reverse.Remove(keyValuePair.Value);
		}

		/// <summary>
		/// The setter writes only the wrapped map, so an assignment through Forward or Reverse does
		/// not update the other direction.
		/// </summary>
		public class Indexer<T3, T4>
		{
			private Dictionary<T3, T4> _dictionary;

			public Indexer(Dictionary<T3, T4> dictionary)
			{
				_dictionary = dictionary;
			}

			public T4 this[T3 index]
			{
				get { return _dictionary.ContainsKey(index) == false ? default(T4) : _dictionary[index]; }
				set { _dictionary[index] = value; }
			}
		}
	}
}
