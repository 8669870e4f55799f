/*
 * Fills the 20-byte legend record from a Legend: four-byte values in bytes 0–15, a position code
 * in byte 16 and flag bits in byte 18.
 */
using System;
using Aspose.Cells.Charts;
using BiffRecordBase;

namespace LegendRecords
{
	internal class LegendRecord : BiffRecord
	{
		/// <summary>
		/// The legend record (type 4117), 20 bytes: medium spacing (byte 17) and the flags of an
		/// automatic legend in series order, placed and sized automatically and vertical (byte 18).
		/// </summary>
		internal LegendRecord()
		{
			this.SetRecordId(4117);
			this.SetRecordLength(20);
			this.bzz = new byte[20];
			this.bzz[17] = 1;
			this.bzz[18] = 0x1F;
		}

		internal void WriteDefault()
		{
			this.bzz[16] = 7;
		}

		internal void WriteLegend(Legend a)
		{
			if (Resources2.FeatureFlags.iew(21784))
			{
				return;
			}
			Array.Copy(BitConverter.GetBytes(a.X), 0, this.bzz, 0, 4);
			Array.Copy(BitConverter.GetBytes(a.Y), 0, this.bzz, 4, 4);
			int num = 0;
			// Bytes 8–11 take a nonzero aR4Cf6hUn() as is; otherwise 532 if OcVin2ErS() is true,
			// else 0. Bytes 12–15 do the same with cIs8ylF3q() and 323.
			if (a.aR4Cf6hUn() != 0)
			{
				num = a.aR4Cf6hUn();
			}
			else if (a.OcVin2ErS())
			{
				num = 532;
			}
			Array.Copy(BitConverter.GetBytes(num), 0, this.bzz, 8, 4);
			num = 0;
			if (a.cIs8ylF3q() != 0)
			{
				num = a.cIs8ylF3q();
			}
			else if (a.OcVin2ErS())
			{
				num = 323;
			}
			Array.Copy(BitConverter.GetBytes(num), 0, this.bzz, 12, 4);
			if (!a.IsAutoPlaced())
			{
				// Byte 18 restarts at 2, dropping the constructor's bits; with auto-left and
				// method_45 true it ends as 2|4|16 = 22.
				this.bzz[18] = 2;
				this.bzz[16] = 7;
				if (a.IsAutoLeft())
				{
					this.bzz[18] |= 4;
				}
				if (a.IsAutoTop())
				{
					this.bzz[18] |= 8;
				}
			}
			if (a.method_45())
			{
				this.bzz[18] |= 16;
			}
		}

		internal void SetPosition(byte a)
		{
			this.bzz[16] = a;
			// Codes 0 and 2 clear bit value 16, as 239 keeps every other bit.
			if (a == 0 || a == 2)
			{
				this.bzz[18] &= 239;
			}
		}
	}
}
