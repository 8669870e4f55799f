using System.Collections;

namespace GlyphIndexLists
{
	/// <summary>
	/// A list of glyph indexes.
	/// </summary>
	internal class GlyphIndexList
	{
		/// <summary>
		/// The entries, sorted by their int key.
		/// </summary>
		private SortedList items;

		internal GlyphIndexList()
		{
			items = new SortedList();
		}

		internal int Count()
		{
			return items.Count;
		}

		internal int n4pp8ISvk()
		{
			return Count();
		}

		internal void Add(int key, object value)
		{
			items.Add(key, value);
		}

		internal bool ContainsKey(int key)
		{
			return items.ContainsKey(key);
		}

		/// <summary>
		/// The value kept under the key, or null.
		/// </summary>
		internal object Get(int key)
		{
			return items[key];
		}

		/// <summary>
		/// The key at a position of the sorted list.
		/// </summary>
		internal int GetKey(int index)
		{
			return (int)items.GetKey(index);
		}

		/// <summary>
		/// The value at a position of the sorted list.
		/// </summary>
		internal object GetByIndex(int index)
		{
			return items.GetByIndex(index);
		}

		internal object dto(int index)
		{
			return GetByIndex(index);
		}
	}
}
