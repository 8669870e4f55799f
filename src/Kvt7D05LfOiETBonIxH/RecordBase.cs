namespace Kvt7D05LfOiETBonIxH
{
	/// <summary>
	/// A record of a binary workbook part: its type number and its data.
	/// </summary>
	internal class RecordBase
	{
		internal RecordBase()
		{
		}

		internal RecordBase(int recordType)
		{
		}

		internal RecordBase(int recordType, int value)
		{
		}
	}
}
