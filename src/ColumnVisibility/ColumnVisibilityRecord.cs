/*
 * Builds a 34-byte record with id 171: two bytes holding 32, then a 256-bit map with one bit per
 * column, all set. UnhideColumn clears one bit.
 */
namespace ColumnVisibility
{
	internal class ColumnVisibilityRecord : BiffRecordBase.BiffRecord
	{
		internal ColumnVisibilityRecord()
		{
            //nitialize method
            Runtime3.Bootstrap.Initialize();
            SetRecordId(171);
            SetRecordLength(34);
            bzz = new byte[34];
            bzz[0] = 32;
            bzz[1] = 0;

            for (int i = 2; i < 34; i++)
            {
                bzz[i] = 255;
            }
		}

		internal void UnhideColumn(byte column)
		{
			// Column 10 maps to byte 3 and bit value 4.
			byte nth = (byte)(column / 8);
			byte mod = (byte)(column % 8);
            byte val = (byte)(1 << mod);
			bzz[2 + nth] -= val;
		}
	}
}
