namespace ynu3h433QPnumgWsjjA
{
	/// <summary>
	/// The data that a pivot field's binary record is written from: the field, its name and item counts.
	/// </summary>
	internal class PivotFieldData
	{
	}
}
