using System.Collections;
using EnumHolders;

namespace Aspose.Cells.Tables
{
	/// <summary>
	/// A table (list object) on a sheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ListObject
	{
		private ListObjectCollection listObjects;
		private int startRow;
		private int startColumn;
		private int endRow;
		private int endColumn;
		private int id;
		private string name;
		private string displayName;
		private string comment;
		private string tableStyleName;
		private bool showFirstColumn;
		private bool showLastColumn;
		private bool showRowStripes = true;
		private bool showColumnStripes;
		private SourceKind sourceKind;
		private bool hasInsertRow;
		private bool hasTotalsRow;
		private bool isSingleCell;
		private bool isPublished;
		private int headerRowCount = 1;
		private int totalsRowCount;
		private int connectionId = -1;
		private uint flags;
		private int streamCachePosition;
		private int streamCacheSize;
		private int streamCacheLength;
		private int listEditMode;
		private byte[] hashParameter;
		private string sharePointName;
		private string entryId;
		private ListColumnCollection listColumns;
		private AutoFilter autoFilter;
		private Style headerRowStyle;
		private Style dataStyle;
		private Style totalsRowStyle;

		// Formatting ids of the header row, data, totals row, header row border, table border and
		// totals row border; -1 where none is set.
		internal int[] CvENJEtau6 = new int[] { -1, -1, -1, -1, -1, -1 };

		// The raw record of a table whose data this reader does not take apart.
		internal byte[] ces;

		// The sort state of the table.
		internal DataSorter Wxh5FfbfQ;

		// The relationships of the table part, by id.
		internal Hashtable PartRelationships;

		internal ListObject(ListObjectCollection listObjects)
		{
			Runtime3.Bootstrap.Initialize();
			this.listObjects = listObjects;
			listColumns = new ListColumnCollection(this);
		}

		internal Worksheet GetWorksheet()
		{
			return listObjects.GetWorksheet();
		}

		public int StartRow => startRow;

		public int StartColumn => startColumn;

		public int EndRow => endRow;

		public int EndColumn => endColumn;

		internal void KajZ6me8u(int row)
		{
			startRow = row;
		}

		internal void I6OuiW0yj(int column)
		{
			startColumn = column;
		}

		internal void RinRDDIue(int row)
		{
			endRow = row;
		}

		internal void AOL92bmbO(int column)
		{
			endColumn = column;
		}

		internal void SetEndRow(int row)
		{
			endRow = row;
		}

		public ListColumnCollection ListColumns => listColumns;

		internal void SetListColumns(ListColumnCollection columns)
		{
			listColumns = columns;
		}

		/// <summary>
		/// The cells of the table, header and totals rows included.
		/// </summary>
		public Range DataRange
		{
			get
			{
				Worksheet worksheet = GetWorksheet();
				return worksheet.Cells.CreateRange(startRow, startColumn, endRow - startRow + 1, endColumn - startColumn + 1);
			}
		}

		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		internal int GetId()
		{
			return id;
		}

		internal void SetId(int tableId)
		{
			id = tableId;
		}

		internal string GetName()
		{
			return name;
		}

		internal void UFMl8KZNp(string tableName)
		{
			name = tableName;
		}

		/// <summary>
		/// The name under which formulas and pivot caches refer to the whole table.
		/// </summary>
		internal string GetStructuredName()
		{
			return displayName;
		}

		internal string GetComment()
		{
			return comment;
		}

		internal void SetComment(string text)
		{
			comment = text;
		}

		internal SourceKind GetSourceKind()
		{
			return sourceKind;
		}

		internal void SetSourceKind(SourceKind kind)
		{
			sourceKind = kind;
		}

		internal uint GetFlags()
		{
			return flags;
		}

		internal void SetFlags(uint value)
		{
			flags = value;
			hasInsertRow = (value & 8u) != 0u;
			hasTotalsRow = (value & 0x40u) != 0u;
			isSingleCell = (value & 0x200u) != 0u;
			isPublished = (value & 0x1000000u) != 0u;
		}

		internal bool HasInsertRow()
		{
			return hasInsertRow;
		}

		internal void SetHasInsertRow(bool value)
		{
			hasInsertRow = value;
		}

		internal bool HasTotalsRow()
		{
			return hasTotalsRow;
		}

		internal void SetHasTotalsRow(bool value)
		{
			hasTotalsRow = value;
		}

		internal bool IsSingleCell()
		{
			return isSingleCell;
		}

		internal void SetSingleCell(bool value)
		{
			isSingleCell = value;
		}

		// The stored flags say whether the record carries the SharePoint list name and entry id.
		internal bool method_23()
		{
			return (flags & 0x4000u) != 0u;
		}

		internal bool method_24()
		{
			return (flags & 0x100000u) != 0u;
		}

		internal bool IsPublished()
		{
			return isPublished;
		}

		internal void SetPublished(bool value)
		{
			isPublished = value;
		}

		internal void SetSharePointName(string value)
		{
			sharePointName = value;
		}

		internal void SetEntryId(string value)
		{
			entryId = value;
		}

		internal void SetStreamCachePosition(int value)
		{
			streamCachePosition = value;
		}

		internal void SetStreamCacheSize(int value)
		{
			streamCacheSize = value;
		}

		internal void SetStreamCacheLength(int value)
		{
			streamCacheLength = value;
		}

		internal void SetListEditMode(int value)
		{
			listEditMode = value;
		}

		internal int GetConnectionId()
		{
			return connectionId;
		}

		internal void SetConnectionId(int value)
		{
			connectionId = value;
		}

		internal byte[] GetHashParameter()
		{
			return hashParameter;
		}

		internal void SetHashParameter(byte[] value)
		{
			hashParameter = value;
		}

		internal int GetHeaderRowCount()
		{
			return headerRowCount;
		}

		internal void SetHeaderRowCount(int count)
		{
			headerRowCount = count;
		}

		internal int GetTotalsRowCount()
		{
			return totalsRowCount;
		}

		internal void SetTotalsRowCount(int count)
		{
			totalsRowCount = count;
		}

		internal int[] DxfIds => CvENJEtau6;

		public string TableStyleName
		{
			get { return tableStyleName; }
			set { tableStyleName = value; }
		}

		public bool ShowTableStyleFirstColumn
		{
			get { return showFirstColumn; }
			set { showFirstColumn = value; }
		}

		public bool ShowTableStyleLastColumn
		{
			get { return showLastColumn; }
			set { showLastColumn = value; }
		}

		public bool ShowTableStyleRowStripes
		{
			get { return showRowStripes; }
			set { showRowStripes = value; }
		}

		public bool ShowTableStyleColumnStripes
		{
			get { return showColumnStripes; }
			set { showColumnStripes = value; }
		}

		public AutoFilter AutoFilter
		{
			get
			{
				if (autoFilter == null)
				{
					autoFilter = new AutoFilter(GetWorksheet());
				}
				return autoFilter;
			}
		}

		internal AutoFilter GetAutoFilter()
		{
			return autoFilter;
		}

		/// <summary>
		/// The reference of the table's cells, such as A1:C5.
		/// </summary>
		internal string GetAreaReference()
		{
			CellArea area = default(CellArea);
			area.StartRow = startRow;
			area.StartColumn = startColumn;
			area.EndRow = endRow;
			area.EndColumn = endColumn;
			return App.CellFormatting.EnumConverters.CellAreaToReference(area);
		}

		internal DataSorter SortState => Wxh5FfbfQ;

		internal Hashtable Relationships
		{
			get { return PartRelationships; }
			set { PartRelationships = value; }
		}

		internal Style GetHeaderRowStyle()
		{
			if (headerRowStyle == null)
			{
				headerRowStyle = new Style(GetWorksheet().Workbook.Worksheets);
			}
			return headerRowStyle;
		}

		internal Style GetDataStyle()
		{
			if (dataStyle == null)
			{
				dataStyle = new Style(GetWorksheet().Workbook.Worksheets);
			}
			return dataStyle;
		}

		internal Style GetTotalsRowStyle()
		{
			if (totalsRowStyle == null)
			{
				totalsRowStyle = new Style(GetWorksheet().Workbook.Worksheets);
			}
			return totalsRowStyle;
		}
	}
}
