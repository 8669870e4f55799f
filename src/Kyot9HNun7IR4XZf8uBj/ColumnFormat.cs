namespace Kyot9HNun7IR4XZf8uBj
{
	/// <summary>
	/// How a column width is measured.
	/// </summary>
	internal enum ColumnFormat
	{
		Auto,
		Column,
		Page,
		DoubleLine
	}
}
