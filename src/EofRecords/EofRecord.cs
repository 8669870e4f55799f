namespace EofRecords
{
	/// <summary>
	/// The end-of-file record that closes a binary workbook or sheet stream.
	/// </summary>
	internal class EofRecord : BiffRecordBase.BiffRecord
	{
		internal EofRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(10);
			SetRecordLength(0);
		}
	}
}
