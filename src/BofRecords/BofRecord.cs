/*
 * Builds a 16-byte record payload for record id 0x809: InitializeHeader allocates and fills the
 * fixed bytes, then each constructor sets bytes 2 and 3 as a pair and may adjust byte 13.
 */
namespace BofRecords
{
	using Aspose.Cells;
	using BiffRecordBase;
	using Resources2;
	using Runtime3;

	internal class BofRecord : BiffRecord
	{
		internal BofRecord(SheetType sheetType, FileFormatType format)
		{
			Bootstrap.Initialize();
			this.InitializeHeader(format);
			this.SetSheetType(sheetType);
			// Runs after InitializeHeader, overwriting the 4 it put in byte 13.
			this.bzz[13] = 3;
		}

		private void InitializeHeader(FileFormatType format)
		{
			// When this check is true the method returns before setting the id, length or payload.
			if (FeatureFlags.iew(0x16c0))
			{
				return;
			}
			base.SetRecordId(0x809);
			base.SetRecordLength(0x10);
			this.bzz = new byte[0x10];
			this.bzz[1] = 6;
			if (format == FileFormatType.Default)
			{
				this.bzz[4] = 0x7c;
				this.bzz[5] = 0x20;
			}
			else
			{
				this.bzz[4] = 0x17;
				this.bzz[5] = 0x19;
			}
			this.bzz[6] = 0xcd;
			this.bzz[7] = 7;
			this.bzz[8] = 0xc9;
			this.bzz[9] = 0xc0;
			this.bzz[12] = 6;
			this.bzz[13] = 4;
		}

		internal BofRecord(FileFormatType format)
		{
			Bootstrap.Initialize();
			this.InitializeHeader(format);
			this.bzz[2] = 5;
			this.bzz[3] = 0;
		}

		private void SetSheetType(SheetType sheetType)
		{
			switch (sheetType)
			{
				case SheetType.Worksheet:
					this.bzz[2] = 0x10;
					this.bzz[3] = 0;
					return;

				case SheetType.Chart:
					this.bzz[2] = 0x20;
					this.bzz[3] = 0;
					return;

				case SheetType.BIFF4Macro:
					this.bzz[2] = 0x40;
					this.bzz[3] = 0;
					return;
			}
			// Any sheet type not listed above gets the same bytes as Worksheet.
			this.bzz[2] = 0x10;
			this.bzz[3] = 0;
		}
	}
}
