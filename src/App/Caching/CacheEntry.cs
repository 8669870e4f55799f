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
	/// The column that the entry starts at (Index).
	/// </summary>
	internal int ColumnIndex
	{
		get { return Index; }
		set { Index = value; }
	}

	/// <summary>
	/// The entry stands for columns of the sheet's default width and style (IsShared).
	/// </summary>
	internal bool IsDefault
	{
		get { return IsShared; }
		set { IsShared = value; }
	}

	internal bool UsesDefaultWidth => IsShared;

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
