namespace PrinterSettingsRecords
{
	/// <summary>
	/// The printer settings record of a sheet's page setup: the printer's own settings block as
	/// it was read, after two bytes that name the environment (0, Windows). A block longer than a
	/// record goes on in continue records.
	/// </summary>
	internal class PrintScaleRecord : BiffRecordBase.BiffRecord
	{
		internal PrintScaleRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x4D);
		}

		internal void eTONKwuqd(Aspose.Cells.PageSetup pageSetup)
		{
			byte[] settings = pageSetup.GetPrinterSettings();
			if (settings == null || settings.Length == 0)
			{
				bzz = null;
				return;
			}
			bzz = new byte[2 + settings.Length];
			System.Array.Copy(settings, 0, bzz, 2, settings.Length);
		}

		/// <summary>
		/// Writes nothing when the page setup holds no printer settings.
		/// </summary>
		internal override void WriteTo(BiffStreams.LittleEndianWriter writer)
		{
			if (bzz == null)
			{
				return;
			}
			ContinueRecords.ContinueRecord.WriteSplit(writer, GetRecordId(), bzz);
		}
	}
}
