namespace PageSetupRecords
{
	/// <summary>
	/// The page setup record of a sheet: paper, scale, orientation and print options.
	/// </summary>
	internal class PageSetupRecord : BiffRecordBase.BiffRecord
	{
		internal PageSetupRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0xA1);
		}

		/// <summary>
		/// Takes the record's body as the page setup builds it.
		/// </summary>
		internal void gk1NnpXI7(byte[] data)
		{
			bzz = data;
			SetRecordLength((short)data.Length);
		}
	}
}
