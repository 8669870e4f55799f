/*
 * Builds a 10-byte type-669 protection record: the 2-byte password hash at offset 0, then bytes 2
 * and 6 set to 1 when content or object editing is disallowed.
 */
using System;
using ProtectionRecords;
using Colors;
using Aspose.Cells;
using BinaryPartRecords;

namespace ProtectionRecords
{
	internal class ProtectionRecord : RecordBase
	{
		
		internal ProtectionRecord(Aspose.Cells.Protection protection)
		{
			Runtime3.Bootstrap.Initialize();
			RecordType = 669;
			Data = new byte[10];
			Array.Copy(BitConverter.GetBytes(protection.GetPasswordHash()), 0, Data, 0, 2);
			if (!protection.AllowEditingContent)
			{
				Data[2] = 1;
			}
			if (!protection.AllowEditingObject)
			{
				Data[6] = 1;
			}
		}
	}
}
