/*
 * Packs a double into the four-byte RK form of BIFF cell records, or returns null when no form
 * fits. Bit 1 of the result marks an integer kept in the upper 30 bits. Bit 0 marks a value that
 * was multiplied by 100.
 */
using System;
using BiffRecordBase;

namespace RkNumberEncoding
{
	internal class RkNumberEncoder : BiffRecord
	{
		internal static byte[] EncodeRkNumber(double value)
		{
			byte[] array = default(byte[]);
			if (!Resources2.FeatureFlags.iew(6556))
			{
				array = new byte[4];
				byte[] array2 = BitConverter.GetBytes(value);
				// If the double's low 32 bits and the two low bits of byte 4 are all zero, its top
				// four bytes are kept as they are with flags 00. For example, 1.0 gives 00 00 F0
				// 3F.
				if ((array2[4] & 3) == 0 && array2[0] == 0 && array2[1] == 0 && array2[2] == 0 && array2[3] == 0)
				{
					array[0] = array2[4];
					array[1] = array2[5];
					array[2] = array2[6];
					array[3] = array2[7];
				}
				else if (Math.Abs(value - (int)value) < double.Epsilon && Math.Abs((int)value) < 536870911)
				{
					int shifted = (int)value << 2;
					array2 = BitConverter.GetBytes(shifted);
					// After the shift by two the low byte ends in two zero bits, so adding 2 never
					// carries into byte 1.
					array[0] = (byte)(array2[0] + 2);
					array[1] = array2[1];
					array[2] = array2[2];
					array[3] = array2[3];
				}
				else
				{
					// The scaled branch mirrors the two above, with flag bit 0 added to mark the
					// division by 100.
					double scaled = value * 100.0;
					array2 = BitConverter.GetBytes(scaled);
					if ((array2[4] & 3) == 0 && array2[0] == 0 && array2[1] == 0 && array2[2] == 0 && array2[3] == 0)
					{
						array[0] = (byte)(array2[4] + 1);
						array[1] = array2[5];
						array[2] = array2[6];
						array[3] = array2[7];
					}
					else if (Math.Abs(scaled) < 536870911 && scaled == Math.Floor(scaled))
					{
						// The fallback stores a whole scaled value as an integer with both
						// flag bits set; 1.23 becomes 123, stored as 492 plus 3.
						array2 = BitConverter.GetBytes((int)scaled << 2);
						array[0] = (byte)(array2[0] + 3);
						array[1] = array2[1];
						array[2] = array2[2];
						array[3] = array2[3];
					}
					else
					{
						// Values that fit none of the four forms give null.
						array = null;
					}
				}
			}
			return array;
		}
	}
}
