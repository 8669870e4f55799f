using System;
using BiffStreams;
using Pivot.Cache;

namespace PivotCacheHeaderRecords
{
	/// <summary>
	/// The record that opens a pivot cache stream: the cache's header.
	/// </summary>
	internal class PivotCacheHeaderRecord
	{
		private PivotTableData cache;

		internal PivotCacheHeaderRecord(PivotTableData cache)
		{
			this.cache = cache;
		}

		/// <summary>
		/// Writes the header: the record count, the cache's source index and flags, its format
		/// version, its source column and field counts, its source kind and its title.
		/// </summary>
		internal void Write(LittleEndianWriter output)
		{
			string title = this.cache.Title == null ? "" : this.cache.Title;
			byte[] text = TextCodec.ByteStringDecoder.Encode(title);
			byte[] data = new byte[21 + text.Length];
			Array.Copy(BitConverter.GetBytes(this.cache.RecordCount), 0, data, 0, 4);
			Array.Copy(BitConverter.GetBytes((ushort)this.cache.SourceIndex), 0, data, 4, 2);
			Array.Copy(BitConverter.GetBytes(this.cache.Flags), 0, data, 6, 2);
			Array.Copy(BitConverter.GetBytes((ushort)this.cache.FormatVersion), 0, data, 8, 2);
			Array.Copy(BitConverter.GetBytes((ushort)this.cache.SourceColumnCount), 0, data, 10, 2);
			Array.Copy(BitConverter.GetBytes((ushort)this.cache.FieldCount), 0, data, 12, 2);
			data[16] = (byte)this.cache.SourceType;
			Array.Copy(BitConverter.GetBytes((ushort)title.Length), 0, data, 18, 2);
			TextCodec.ByteStringDecoder.WriteFlaggedChars(data, 20, title);
			output.WriteUInt16(0xC6);
			output.WriteUInt16((ushort)data.Length);
			output.WriteAllBytes(data);
		}
	}
}
