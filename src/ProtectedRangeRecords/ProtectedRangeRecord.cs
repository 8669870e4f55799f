using System;
using System.Collections;

namespace ProtectedRangeRecords
{
	/// <summary>
	/// The record of one range that users may edit on a protected sheet: a shared feature record
	/// of the protection kind (2) with the range's areas, then whether a security descriptor
	/// follows, the password hash, the range's name and the descriptor.
	/// </summary>
	internal class ProtectedRangeRecord : BiffRecordBase.BiffRecord
	{
		internal ProtectedRangeRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x868);
		}

		internal void hk9Nbaptb(Aspose.Cells.ProtectedRange range)
		{
			ICollection areas = range.GetAreas();
			byte[] descriptor = range.SecurityDescriptor;
			int length = 27 + 8 * areas.Count + 8 + ContinueRecords.ContinueRecord.GetStringSize(range.Name);
			if (descriptor != null)
			{
				length += descriptor.Length;
			}
			bzz = new byte[length];
			SetRecordLength((short)length);
			Array.Copy(BitConverter.GetBytes((ushort)0x868), 0, bzz, 0, 2);
			bzz[12] = 2;
			Array.Copy(BitConverter.GetBytes((ushort)areas.Count), 0, bzz, 19, 2);
			int offset = 27;
			foreach (Aspose.Cells.CellArea area in areas)
			{
				Array.Copy(BitConverter.GetBytes((ushort)area.StartRow), 0, bzz, offset, 2);
				Array.Copy(BitConverter.GetBytes((ushort)area.EndRow), 0, bzz, offset + 2, 2);
				Array.Copy(BitConverter.GetBytes((ushort)area.StartColumn), 0, bzz, offset + 4, 2);
				Array.Copy(BitConverter.GetBytes((ushort)area.EndColumn), 0, bzz, offset + 6, 2);
				offset += 8;
			}
			if (descriptor != null)
			{
				bzz[offset] = 1;
			}
			offset += 4;
			Array.Copy(BitConverter.GetBytes((ushort)range.GetPasswordHash()), 0, bzz, offset, 2);
			offset += 4;
			ContinueRecords.ContinueRecord.PutString(bzz, ref offset, range.Name);
			if (descriptor != null)
			{
				Array.Copy(descriptor, 0, bzz, offset, descriptor.Length);
			}
		}
	}
}
