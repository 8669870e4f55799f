using System;
using BiffStreams;
using Pivot.Cache;

namespace PivotCacheExtraHeaderRecords
{
	/// <summary>
	/// The second header record of a pivot cache stream, after the one that opens it.
	/// </summary>
	internal class PivotCacheExtraHeaderRecord
	{
		private PivotTableData cache;

		internal PivotCacheExtraHeaderRecord(PivotTableData cache)
		{
			this.cache = cache;
		}

		/// <summary>
		/// Writes the cache's refresh date and the number of its calculated item formulas.
		/// </summary>
		internal void Write(LittleEndianWriter output)
		{
			byte[] data = new byte[12];
			Array.Copy(BitConverter.GetBytes(this.cache.RefreshDate.ToOADate()), 0, data, 0, 8);
			int formulas = this.cache.PivotTables == null ? 0 : this.cache.PivotTables.Count;
			Array.Copy(BitConverter.GetBytes(formulas), 0, data, 8, 4);
			output.WriteUInt16(0x122);
			output.WriteUInt16((ushort)data.Length);
			output.WriteAllBytes(data);
		}
	}
}
