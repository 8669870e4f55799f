namespace Z9HR5slm8yTZqFrNgFI
{
	/// <summary>
	/// The header record of a group of conditional formats with extended rules.
	/// </summary>
	internal class ConditionalFormatGroupRecord : Biff2.BiffRecord
	{
	}
}
