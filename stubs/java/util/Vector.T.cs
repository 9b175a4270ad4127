// Stand-in for the in-house framework's java.util.Vector<T> (Java emulation): the typed vector.
using System;
using System.Collections.Generic;

namespace java.util
{
	/// <summary>A growable list with Java's Vector methods; indexes out of range throw.</summary>
	public class Vector<T>
	{
		private readonly List<T> items_ = new List<T>();

		public int Size()
		{
			return items_.Count;
		}

		public T ElementAt(int index)
		{
			return items_[index];
		}

		public void AddElement(T obj)
		{
			items_.Add(obj);
		}

		public void RemoveElementAt(int index)
		{
			items_.RemoveAt(index);
		}

		/// <summary>Removes the first element equal to obj; false when there is none.</summary>
		public bool RemoveElement(T obj)
		{
			return items_.Remove(obj);
		}

		public void RemoveAllElements()
		{
			items_.Clear();
		}

		/// <summary>The index of the first element equal to obj (Equals), or -1.</summary>
		public int IndexOf(T obj)
		{
			return items_.IndexOf(obj);
		}
	}
}
