using Aspose.Cells;

namespace App.Caching;

internal class CacheEntry
{
	internal int Index;

	internal int Version = 1;

	internal int Priority;

	internal bool IsLocked;

	internal int Lifetime = 15;

	internal Style Style;

	internal bool IsShared;

	/// <summary>
	/// Only Lifetime, Priority and IsLocked decide a match; Index, Version, Style and IsShared are
	/// ignored. A null other throws.
	/// </summary>
	internal bool Matches(CacheEntry other)
	{
		if (Lifetime != other.Lifetime)
		{
			return false;
		}
		if (Priority != other.Priority)
		{
			return false;
		}
		if (IsLocked != other.IsLocked)
		{
			return false;
		}
		return true;
	}

	public CacheEntry()
	{
	}
}
