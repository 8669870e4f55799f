namespace umG2NNlkUD389fKVfiD
{
	/// <summary>
	/// The header record of a group of conditional formats that has no extended rule.
	/// </summary>
	internal class ConditionalFormatHeaderRecord : Biff2.BiffRecord
	{
	}
}
