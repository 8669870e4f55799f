/*
 * Writes a record with id 215 from the offsets passed to SetOffsets, which must be called before
 * WriteTo. The body holds the distance from this record's start back to the first offset, followed
 * by 16-bit gaps between consecutive later offsets.
 */
using BiffRecordBase;
using BiffStreams;

namespace SpreadsheetBinaryWriter
{
	internal class SheetIndexRecord : BiffRecord
	{
		private System.Collections.ArrayList offsets;

		private long position;

		internal SheetIndexRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(215);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetOffsets(System.Collections.ArrayList value)
		{
			offsets = value;
		}

		internal override void WriteTo(LittleEndianWriter writer)
		{
			if (Resources2.FeatureFlags.iew(6552))
			{
				return;
			}
			// The record's start is taken before its header is written, so the first value
			// measures from the header.
			position = writer.GetPosition();
			if (offsets.Count > 0)
			{
				SetRecordLength((short)(2 * offsets.Count));
				writer.WriteInt16(GetRecordId());
				writer.WriteInt16(GetRecordLength());
				int count = offsets.Count;
				for (int i = 0; i < count; i++)
				{
					uint num = (uint)offsets[i];
					// Index 0 writes 4 bytes and index 1 writes nothing. From index 2 on, each
					// offset is written as its difference from the one before.
					if (i == 0)
					{
						writer.WriteUInt32((uint)position - num);
					}
					else if (i > 1)
					{
						writer.WriteUInt16((ushort)(num - (uint)offsets[i - 1]));
					}
				}
				return;
			}
			// With no offsets the record has a length of 4 and a zero body.
			writer.WriteInt16(GetRecordId());
			writer.WriteInt16FromInt(4);
			writer.WriteInt32(0);
		}
	}
}
