namespace FontStateTracking
{
	/// <summary>
	/// Remembers which font attributes have been set.
	/// </summary>
	internal class ChangeTracker
	{
		private int changed;

		internal void MarkChanged(FontChange change)
		{
			changed |= 1 << (int)change;
		}

		/// <summary>
		/// Whether the attribute was set; for All, whether any was.
		/// </summary>
		internal bool IsChanged(FontChange change)
		{
			if (change == FontChange.All)
			{
				return changed != 0;
			}
			return (changed & (1 << (int)change)) != 0;
		}

	}
}
