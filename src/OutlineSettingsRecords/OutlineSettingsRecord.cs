using System;

namespace OutlineSettingsRecords
{
	/// <summary>
	/// The outline record of a sheet: the space its row and column outline buttons take and their level counts.
	/// </summary>
	internal class OutlineSettingsRecord : BiffRecordBase.BiffRecord
	{
		internal OutlineSettingsRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0x80);
			SetRecordLength(8);
			bzz = new byte[8];
		}

		/// <summary>
		/// The height of the column outline buttons' band, in twips.
		/// </summary>
		internal void SetColumnButtonHeight(ushort size)
		{
			Array.Copy(BitConverter.GetBytes(size), 0, bzz, 2, 2);
		}

		/// <summary>
		/// The number of column outline levels, counting the level of the ungrouped columns.
		/// </summary>
		internal void SetColumnLevels(byte levels)
		{
			bzz[6] = levels;
		}

		/// <summary>
		/// The width of the row outline buttons' band, in twips.
		/// </summary>
		internal void SetRowButtonWidth(ushort size)
		{
			Array.Copy(BitConverter.GetBytes(size), 0, bzz, 0, 2);
		}

		internal void SetRowLevels(byte levels)
		{
			bzz[4] = levels;
		}
	}
}
