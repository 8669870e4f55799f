using System;
using BiffStreams;
using Pivot.Cache;

namespace PivotCacheRecordWriting
{
	/// <summary>
	/// Writes a pivot cache's stored records to its stream.
	/// </summary>
	/// <remarks>
	/// The records are of the binary format's future record type 0x0864: a four-byte header that
	/// repeats the type, then the record's own bytes.
	/// </remarks>
	internal static class PivotCacheRecordWriter
	{
		private const ushort RecordType = 0x0864;

		/// <summary>
		/// Writes one stored record.
		/// </summary>
		internal static void WriteRecord(LittleEndianWriter output, byte[] data)
		{
			output.WriteUInt16(RecordType);
			output.WriteUInt16((ushort)(4 + data.Length));
			output.WriteUInt16(RecordType);
			output.WriteUInt16(0);
			output.WriteAllBytes(data);
		}

		/// <summary>
		/// Writes the record that a cache with no stored records is given: the cache's id record
		/// (class 3, kind 0) with the cache's source index, and the record that ends the class.
		/// </summary>
		internal static void WriteEmptyCache(LittleEndianWriter output, PivotTableData cache)
		{
			byte[] id = new byte[10];
			id[0] = 3;
			id[1] = 0;
			Array.Copy(BitConverter.GetBytes(cache.SourceIndex), 0, id, 6, 4);
			WriteRecord(output, id);
			byte[] end = new byte[6];
			end[0] = 3;
			end[1] = 0xFF;
			WriteRecord(output, end);
		}
	}
}
