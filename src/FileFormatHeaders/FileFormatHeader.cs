/*
 * Builds a fixed record with id 449 and length 8, whose 8-byte body holds constant bytes with the
 * rest left zero.
 */
using Aspose.Cells;
using BiffRecordBase;
namespace FileFormatHeaders
{
	internal class FileFormatHeader : BiffRecord
	{
		internal FileFormatHeader(FileFormatType a)
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(449);
			SetRecordLength((short)8);
			bzz = new byte[8];
			bzz[0] = 193;
			bzz[1] = 1;
			bzz[4] = 34;
			bzz[5] = 190;
			bzz[6] = 1;
		}
	}
}
