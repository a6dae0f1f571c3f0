/*
 * Wraps a Dictionary so outside code can read values by key, test keys and enumerate, while
 * adding, replacing and removing stay internal to the assembly. Enumeration yields values only,
 * through enumerators taken from and returned to a static pool, one for each pair of type
 * arguments. Each enumerator copies the current values into its own list when it is handed out, so
 * the dictionary can change during a loop without affecting it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Fury.General
{
	[Serializable]
	public class ReadOnlyDictionary<TKey,TValue> : IEnumerable<TValue>
	{
		public class ValueEnumerator : IEnumerator<TValue>
		{
			internal static ReadOnlyDictionary<TKey,TValue>.ValueEnumerator Create(Dictionary<TKey,TValue> dictionary)
			{
				ReadOnlyDictionary<TKey,TValue>.ValueEnumerator enumerator;
				// Reuses the most recently disposed enumerator if there is one; otherwise it
				// allocates a new one.
				if (ValueEnumerator.Pool.Count == 0)
				{
					enumerator = new ReadOnlyDictionary<TKey,TValue>.ValueEnumerator();
				}
				else
				{
					enumerator = ValueEnumerator.Pool[ValueEnumerator.Pool.Count - 1];
					ValueEnumerator.Pool.RemoveAt(ValueEnumerator.Pool.Count - 1);
				}
				enumerator.Set(dictionary.Values);
				return enumerator;
			}
			public TValue Current
			{
				get
				{
					return Values[Position];
				}
			}
			object IEnumerator.Current
			{
				get
				{
					return Values[Position];
				}
			}
			private ValueEnumerator()
			{
				Values = new List<TValue>();
			}
			private void Set(IEnumerable<TValue> vals)
			{
				Position = -1;
				Values.Clear();
				Values.AddRange(vals);
			}
			public void Dispose()
			{
				// Dispose, which foreach calls, puts the enumerator back in the pool. It must not
				// be used after that, because Create may hand it out again and refill its list.
				ValueEnumerator.Pool.Add(this);
			}
			public bool MoveNext()
			{
				// Position starts at -1, so the first MoveNext reaches index 0. With three values,
				// it returns true three times and then false.
				return (++Position) < Values.Count;
			}
			public void Reset()
			{
				Position = -1;
			}
			private List<TValue> Values;
			private int Position;
			private static List<ReadOnlyDictionary<TKey,TValue>.ValueEnumerator> Pool = new List<ReadOnlyDictionary<TKey,TValue>.ValueEnumerator>();
		}
		public TValue this[TKey key]
		{
			get
			{
				TValue val;
				// A missing key returns default(TValue), null or zero, instead of throwing.
				if (Items.TryGetValue(key, out val))
				{
					return val;
				}
				return default(TValue);
			}
			internal set
			{
				// Adds a new key, or replaces the value of an existing one.
				if (Items.ContainsKey(key))
				{
					Items[key] = value;
				}
				else
				{
					Items.Add(key, value);
				}
			}
		}
		public Dictionary<TKey, TValue>.KeyCollection Keys { get { return Items.Keys; } }

		public int Count { get { return Items.Keys.Count; } }
		public IEnumerable<TValue> Values { get { return this; } }
		internal ReadOnlyDictionary(IDictionary<TKey, TValue> items) : this()
		{
			// A null source leaves the dictionary empty.
			if (items == null)
			{
				return;
			}
			foreach (var pair in items)
			{
				Items.Add(pair.Key, pair.Value);
			}
		}
		internal ReadOnlyDictionary()
		{
			Items = new Dictionary<TKey,TValue>();
		}
		internal void Add(TKey key, TValue val)
		{
			// Unlike the indexer, Add throws ArgumentException on a duplicate key.
			Items.Add(key, val);
		}
		internal void Remove(TKey key)
		{
			Items.Remove(key);
		}
		internal void Clear()
		{
			Items.Clear();
		}
		public bool TryGetValue(TKey key, out TValue val)
		{
			return Items.TryGetValue(key, out val);
		}

		public bool ContainsKey(TKey key)
		{
			return Items.ContainsKey(key);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return ValueEnumerator.Create(Items);
		}

		IEnumerator<TValue> IEnumerable<TValue>.GetEnumerator()
		{
			return ValueEnumerator.Create(Items);
		}
		private Dictionary<TKey, TValue> Items;
	}
}
