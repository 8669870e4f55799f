using System;

namespace Aspose.Cells
{
	/// <summary>
	/// The protection settings of a worksheet.
	/// </summary>
	public class Protection
	{
		private ushort passwordHash;
		private bool allowEditingContent = true;
		private bool allowEditingObject = true;
		private bool allowEditingScenario = true;
		private bool allowFormattingCell;
		private bool allowFormattingColumn;
		private bool allowFormattingRow;
		private bool allowInsertingColumn;
		private bool allowInsertingRow;
		private bool allowInsertingHyperlink;
		private bool allowDeletingColumn;
		private bool allowDeletingRow;
		private bool allowSelectingLockedCell = true;
		private bool allowSelectingUnlockedCell = true;
		private bool allowSorting;
		private bool allowFiltering;
		private bool allowUsingPivotTable;

		internal Protection()
		{
		}

		public bool AllowEditingContent
		{
			get { return allowEditingContent; }
			set { allowEditingContent = value; }
		}

		public bool AllowEditingObject
		{
			get { return allowEditingObject; }
			set { allowEditingObject = value; }
		}

		public bool AllowEditingScenario
		{
			get { return allowEditingScenario; }
			set { allowEditingScenario = value; }
		}

		public bool AllowFormattingCell
		{
			get { return allowFormattingCell; }
			set { allowFormattingCell = value; }
		}

		public bool AllowFormattingColumn
		{
			get { return allowFormattingColumn; }
			set { allowFormattingColumn = value; }
		}

		public bool AllowFormattingRow
		{
			get { return allowFormattingRow; }
			set { allowFormattingRow = value; }
		}

		public bool AllowInsertingColumn
		{
			get { return allowInsertingColumn; }
			set { allowInsertingColumn = value; }
		}

		public bool AllowInsertingRow
		{
			get { return allowInsertingRow; }
			set { allowInsertingRow = value; }
		}

		public bool AllowInsertingHyperlink
		{
			get { return allowInsertingHyperlink; }
			set { allowInsertingHyperlink = value; }
		}

		public bool AllowDeletingColumn
		{
			get { return allowDeletingColumn; }
			set { allowDeletingColumn = value; }
		}

		public bool AllowDeletingRow
		{
			get { return allowDeletingRow; }
			set { allowDeletingRow = value; }
		}

		public bool AllowSelectingLockedCell
		{
			get { return allowSelectingLockedCell; }
			set { allowSelectingLockedCell = value; }
		}

		public bool AllowSelectingUnlockedCell
		{
			get { return allowSelectingUnlockedCell; }
			set { allowSelectingUnlockedCell = value; }
		}

		public bool AllowSorting
		{
			get { return allowSorting; }
			set { allowSorting = value; }
		}

		public bool AllowFiltering
		{
			get { return allowFiltering; }
			set { allowFiltering = value; }
		}

		public bool AllowUsingPivotTable
		{
			get { return allowUsingPivotTable; }
			set { allowUsingPivotTable = value; }
		}

		/// <summary>
		/// The 16-bit hash of the sheet's password; 0 when the sheet has no password.
		/// </summary>
		internal ushort GetPasswordHash()
		{
			return passwordHash;
		}

		internal void SetPasswordHash(ushort hash)
		{
			passwordHash = hash;
		}

		internal int method_2()
		{
			return passwordHash;
		}

		internal void method_3(ushort hash)
		{
			SetPasswordHash(hash);
		}

		/// <summary>
		/// Takes the enhanced protection record of an .xls sheet: after its 19-byte header, one
		/// bit for each action that stays allowed while the sheet is protected.
		/// </summary>
		internal void LoadEnhancedProtection(byte[] data)
		{
			if (data.Length < 23)
			{
				return;
			}
			int flags = BitConverter.ToInt32(data, 19);
			allowEditingObject = (flags & 0x1) != 0;
			allowEditingScenario = (flags & 0x2) != 0;
			allowFormattingCell = (flags & 0x4) != 0;
			allowFormattingColumn = (flags & 0x8) != 0;
			allowFormattingRow = (flags & 0x10) != 0;
			allowInsertingColumn = (flags & 0x20) != 0;
			allowInsertingRow = (flags & 0x40) != 0;
			allowInsertingHyperlink = (flags & 0x80) != 0;
			allowDeletingColumn = (flags & 0x100) != 0;
			allowDeletingRow = (flags & 0x200) != 0;
			allowSelectingLockedCell = (flags & 0x400) != 0;
			allowSorting = (flags & 0x800) != 0;
			allowFiltering = (flags & 0x1000) != 0;
			allowUsingPivotTable = (flags & 0x2000) != 0;
			allowSelectingUnlockedCell = (flags & 0x4000) != 0;
		}
	}
}
