// Stand-in for EnhancedScroller (EnhancedUI.SmallList<T>): the growing list the panels keep their rows in.
using System;

namespace EnhancedUI
{
	public class SmallList<T>
	{
		public T[] data = new T[0];
		public int Count = 0;

		public T this[int i]
		{
			get { return data[i]; }
			set { data[i] = value; }
		}

		public void Add(T item)
		{
			if (Count == data.Length)
				Array.Resize(ref data, Math.Max(4, Count * 2));
			data[Count++] = item;
		}

		public void Clear()
		{
			Count = 0;
		}
	}
}
