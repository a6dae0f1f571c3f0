/*
 * Wraps a List so outside code can index, count, search and enumerate it, while changes stay
 * internal to the assembly. Enumerators wrap the list's own enumerator and come from a static pool
 * for each element type, and Dispose returns them to it. Because they forward to
 * List<T>.Enumerator, changing the list during a loop makes MoveNext throw
 * InvalidOperationException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Fury.General
{
	[Serializable]
	public class ReadOnlyList<T> : IEnumerable<T>
	{
		public class Enumerator : IEnumerator<T>
		{
			internal static ReadOnlyList<T>.Enumerator Create(List<T>.Enumerator enumerator)
			{
				ReadOnlyList<T>.Enumerator r;
				if (ReadOnlyList<T>.Enumerator.Pool.Count == 0)
				{
					r = new ReadOnlyList<T>.Enumerator();
				}
				else
				{
					r = ReadOnlyList<T>.Enumerator.Pool[ReadOnlyList<T>.Enumerator.Pool.Count - 1];
					ReadOnlyList<T>.Enumerator.Pool.RemoveAt(ReadOnlyList<T>.Enumerator.Pool.Count - 1);
				}
				// List<T>.Enumerator is a struct, so it is kept in a mutable field that MoveNext
				// advances in place.
				r._Enumerator = enumerator;
				return r;
			}
			public T Current
			{
				get
				{
					return _Enumerator.Current;
				}
			}
			object IEnumerator.Current
			{
				get
				{
					return _Enumerator.Current;
				}
			}
			public void Dispose()
			{
				ReadOnlyList<T>.Enumerator.Pool.Add(this);
			}
			public bool MoveNext()
			{
				return _Enumerator.MoveNext();
			}
			public void Reset()
			{
				// The wrapped list enumerator can't be rewound, so Reset is refused.
				throw new NotSupportedException();
			}
			private List<T>.Enumerator _Enumerator;
			private static List<ReadOnlyList<T>.Enumerator> Pool = new List<ReadOnlyList<T>.Enumerator>();
		}
		public T this[int index]
		{
			get
			{
				// An index out of range throws ArgumentOutOfRangeException from the list.
				return Items[index];
			}
			internal set
			{
				Items[index] = value;
			}
		}

		public int Count { get { return Items.Count; } }
		internal ReadOnlyList()
		{
			Items = new List<T>();
		}

		internal ReadOnlyList(IEnumerable<T> items, bool removeNull)
		{
			// The items are copied into a new list, and a null source gives an empty list.
			if (items == null)
			{
				Items = new List<T>();
			}
			else
			{
				Items = new List<T>(items);
			}
			if (removeNull)
			{
				for (int i=0; i< Items.Count; i++)
				{
					if (Items[i] == null)
					{
						// Decrementing i makes the loop recheck the index the next item slid into.
						// For [a, null, null, b], i=1 removes the first null, i comes back to 1,
						// the second null is removed, and b is kept.
						Items.RemoveAt(i--);
					}
				}
			}
		}

		internal void Insert(int index, T item)
		{
			Items.Insert(index, item);
		}
		internal void Add(T val)
		{
			Items.Add(val);
		}
		internal void Add(IEnumerable<T> vals)
		{
			Items.AddRange(vals);
		}
		internal bool Remove(T value)
		{
			return Items.Remove(value);
		}
		internal void RemoveAt(int index)
		{
			Items.RemoveAt(index);
		}
		internal void Clear()
		{
			Items.Clear();
		}
		/// <summary>
		/// Returns the first match in index order, or default(T) when nothing matches or the list
		/// is empty.
		/// </summary>
		public T First(DPredicate<T> predicate)
		{
			for (int i=0; i < Items.Count; i++)
			{
				if (predicate(Items[i]))
				{
					return Items[i];
				}
			}
			return default(T);
		}

		public bool Contains(T value)
		{
			return Items.Contains(value);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return ReadOnlyList<T>.Enumerator.Create(Items.GetEnumerator());
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return ReadOnlyList<T>.Enumerator.Create(Items.GetEnumerator());
		}

		private List<T> Items;
	}
}
