namespace PivotCacheItems
{
	/// <summary>
	/// A shared item of a pivot cache field: a value of one type, or a range of a grouped field.
	/// </summary>
	internal class CacheItem
	{
		private object value;
		private bool isUnused;

		/// <summary>
		/// The item's value: a string, a boxed number, date or boolean, or null for a blank item.
		/// </summary>
		internal object Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		internal object aENNXZB04
		{
			get { return this.value; }
			set { this.value = value; }
		}

		internal object SharedValue
		{
			get { return this.value; }
		}

		/// <summary>
		/// Set on an item that the cache keeps though no record uses it; such items survive a
		/// refresh and are written with their unused mark.
		/// </summary>
		internal bool IsUnused
		{
			get { return this.isUnused; }
			set { this.isUnused = value; }
		}

		internal bool IsMarked
		{
			get { return this.isUnused; }
		}

		internal bool ho7Z6qjDO
		{
			get { return this.isUnused; }
			set { this.isUnused = value; }
		}
	}
}
