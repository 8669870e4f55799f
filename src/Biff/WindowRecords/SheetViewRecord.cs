/*
 * Fills the 18-byte body of record 0x23e from a worksheet when iew(7148) is true: window flags,
 * first visible row and column, gridline color and two zoom values.
 */
using System;
using System.Text;
using Aspose.Cells;

namespace Biff.WindowRecords
{
	internal class SheetViewRecord : BiffRecordBase.BiffRecord
	{
		internal SheetViewRecord(FileFormatType fileFormat) : base()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x23e); //WINDOW2_RECORD
			TargetFormat = fileFormat;
			SetRecordLength((short)0x12); 
			bzz = new byte[0x12];
		}


		private void SetFirstVisibleRow(int row)
		{
			// Rows above 65535 are clamped to fit the ushort field, so row 70000 is written as
			// 65535.
			if(row > 65535) row = 65535;

			System.Array.Copy(System.BitConverter.GetBytes((ushort)row), 0, bzz, 2, 2);
		}

		private void SetFirstVisibleColumn(int column)
		{
			// Only one byte is written, so column 300 is stored as 44.
			bzz[4]   = (byte)column;
		}

		internal void WriteWindowInfo(Worksheet sheet)
		{
			if(Resources2.FeatureFlags.iew(7148))
			{
				System.Array.Copy(System.BitConverter.GetBytes(sheet.GetWindowFlags()), 0, bzz, 0, 2);

				// Page break preview sets bit 0x08 of byte 1, which is 0x0800 in the 16-bit flags.
				if(sheet.IsPageBreakPreview)
					bzz[1] |= 0x08;

				SetFirstVisibleRow(sheet.FirstVisibleRow);
				SetFirstVisibleColumn(sheet.FirstVisibleColumn);

				int colorIndex = sheet.GetGridlineColorIndex();

				if(colorIndex == -1)
					bzz[6] = 0x40;
				else
					bzz[6] = (byte)colorIndex;

				System.Array.Copy(System.BitConverter.GetBytes(sheet.GetZoomScales()[1]), 0, bzz, 10, 2);
				System.Array.Copy(System.BitConverter.GetBytes(sheet.GetZoomScales()[0]), 0, bzz, 12, 2);
			}
		}

	}


}
