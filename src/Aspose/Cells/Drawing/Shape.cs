using System;
using System.Collections;
using RichTextFormatting;
using RecordPlacement;
using ShapeSerialization;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a drawing object in a worksheet.
	/// </summary>
	/// <remarks>
	/// A shape on a sheet is anchored to cells: its upper left corner lies in column
	/// UpperLeftColumn at UpperDeltaX/1024 of that column's width and in row UpperLeftRow at
	/// UpperDeltaY/256 of that row's height, and its lower right corner likewise. A shape in a
	/// group is placed in 1/4000 of its group (left, top, width, height) and a shape in a chart in
	/// 1/4000 of the chart (left, top, right, bottom). All of these are held by the client data
	/// of the shape's record.
	/// </remarks>
	public class Shape
	{
		/// <summary>The collection the shape belongs to.</summary>
		internal ShapeCollection m_shapeCollection;

		/// <summary>The shape's text, for the shapes that carry text.</summary>
		internal CommentTextBody m_textBody;

		/// <summary>The formula of the cell linked to the shape (a control's value cell).</summary>
		internal byte[] m_linkedCell;

		private ShapeCollection shapes;

		private MsoDrawingType drawingType;

		private AutoShapeType autoShapeType;

		private ShapeRecord record;

		private ObjectData objectData;

		private GroupShape parentGroup;

		private int objectId;

		private string name;

		private string alternativeText;

		private string title;

		private string macroName;

		private string formula;

		private string drawingPath;

		private string oleImageName;

		private bool isHidden;

		private bool isLocked = true;

		private bool isPrintable = true;

		private bool isLockAspectRatio;

		private bool isTiled;

		private bool useStyleEffects;

		private bool aligned = true;

		private bool inserted;

		private int zOrderPosition;

		private Hyperlink hyperlink;

		private FillFormat fill;

		private MsoFillFormat fillFormat;

		private MsoLineFormat lineFormat;

		private MsoFormatPicture formatPicture;

		private MsoTextFrame textFrame;

		private TextEffectFormat textEffect;

		private ShapeGeometryPath geometryPath;

		private AdjustValueList adjustValues;

		private GeomPathsInfo pathsInfo;

		private ShapeImportState.ShapeState importState;

		private ExtensionDataSets.ExtensionDataSet extensionData;

		private Hashtable changedFields;

		internal Shape(ShapeCollection shapes, MsoDrawingType drawingType, ShapeCollection owner)
			: this(shapes, drawingType, AutoShapeType.Unknown, owner)
		{
		}

		internal Shape(ShapeCollection shapes, MsoDrawingType drawingType, AutoShapeType autoShapeType, ShapeCollection owner)
		{
			this.shapes = shapes;
			this.m_shapeCollection = owner;
			this.drawingType = drawingType;
			this.autoShapeType = autoShapeType;
			this.record = new ShapeRecord(this, shapes == null ? null : shapes.GetDrawingContext());
		}

		/// <summary>
		/// Gets or sets the worksheet range linked to the control's value.
		/// </summary>
		public virtual string LinkedCell
		{
			get { return this.FormatReference(this.m_linkedCell); }
			set { this.m_linkedCell = this.ParseReference(value); }
		}

		/// <summary>
		/// The text of a stored reference (a linked cell or an input range), without the leading
		/// '='; null where none is stored.
		/// </summary>
		internal string FormatReference(byte[] area)
		{
			if (area == null)
			{
				return null;
			}
			string formula = this.GetWorkbook().GetNames().NameR1C1ToA1(0, area.Length, area, 0, 0, false);
			if (formula != null && formula != "" && formula[0] == '=')
			{
				return formula.Substring(1);
			}
			return formula;
		}

		/// <summary>
		/// The stored form of a reference typed on the shape's sheet; null for an empty text or a
		/// reference that does not resolve.
		/// </summary>
		internal byte[] ParseReference(string value)
		{
			if (value == null || value == "")
			{
				return null;
			}
			bool isFound;
			byte[] area = ParseReference(this.GetWorkbook(), this.GetWorksheet().Index, value, false, true, false, out isFound);
			return isFound ? area : null;
		}

		/// <summary>
		/// The number of cells in a stored reference (the items of a list's input range); 0 where
		/// it names none.
		/// </summary>
		internal int CountCells(byte[] area)
		{
			bool isValid;
			CellArea cells = CellAreaSupport.Calculator.fMr1vuabN(this.GetWorksheets(), area, 0, 0, 0, out isValid);
			if (!isValid)
			{
				return 0;
			}
			return (cells.EndRow - cells.StartRow + 1) * (cells.EndColumn - cells.StartColumn + 1);
		}

		/// <summary>
		/// Compiles a reference ("A1", "$B$2:$C$9", "Sheet2!A1", "'My sheet'!A1:B2", or "R2C3"
		/// where isR1C1) to the tokens of a stored formula: a 3-D reference or area on the sheet
		/// that the text names, or on the sheet at sheetIndex where it names none. A range is
		/// taken only where allowArea; with keepRelative the parts written without '$' stay
		/// relative. isFound is false where the text is no reference or names no sheet of the book.
		/// </summary>
		internal static byte[] ParseReference(Workbook workbook, int sheetIndex, string text, bool isR1C1, bool allowArea, bool keepRelative, out bool isFound)
		{
			isFound = false;
			if (workbook == null || text == null)
			{
				return null;
			}
			text = text.Trim();
			if (text.StartsWith("="))
			{
				text = text.Substring(1);
			}
			int bang = text.LastIndexOf('!');
			if (bang >= 0)
			{
				string sheetName = text.Substring(0, bang);
				if (sheetName.Length > 1 && sheetName[0] == '\'' && sheetName[sheetName.Length - 1] == '\'')
				{
					sheetName = sheetName.Substring(1, sheetName.Length - 2).Replace("''", "'");
				}
				Worksheet sheet = workbook.Worksheets[sheetName];
				if (sheet == null)
				{
					return null;
				}
				sheetIndex = sheet.Index;
				text = text.Substring(bang + 1);
			}
			string[] parts = text.Split(':');
			if (parts.Length > 2 || (parts.Length == 2 && !allowArea))
			{
				return null;
			}
			int[] rows = new int[parts.Length];
			int[] columns = new int[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				bool rowAbsolute;
				bool columnAbsolute;
				if (!ParseCellReference(parts[i].Trim(), isR1C1, out rows[i], out columns[i], out rowAbsolute, out columnAbsolute))
				{
					return null;
				}
				// The relative flags ride in the column field: bit 15 the row's, bit 14 the column's.
				if (keepRelative && !rowAbsolute)
				{
					columns[i] |= 0x8000;
				}
				if (keepRelative && !columnAbsolute)
				{
					columns[i] |= 0x4000;
				}
			}
			WorksheetCollection worksheets = workbook.Worksheets;
			int ixti = worksheets.GetExternSheetTable().TryFindOrAddEntry(worksheets.GetSelfBookIndex(), sheetIndex, sheetIndex, true);
			byte[] data = new byte[parts.Length == 1 ? 7 : 11];
			data[0] = (byte)(parts.Length == 1 ? 0x3A : 0x3B);
			Array.Copy(BitConverter.GetBytes((ushort)ixti), 0, data, 1, 2);
			if (parts.Length == 1)
			{
				Array.Copy(BitConverter.GetBytes((ushort)rows[0]), 0, data, 3, 2);
				Array.Copy(BitConverter.GetBytes((ushort)columns[0]), 0, data, 5, 2);
			}
			else
			{
				Array.Copy(BitConverter.GetBytes((ushort)rows[0]), 0, data, 3, 2);
				Array.Copy(BitConverter.GetBytes((ushort)rows[1]), 0, data, 5, 2);
				Array.Copy(BitConverter.GetBytes((ushort)columns[0]), 0, data, 7, 2);
				Array.Copy(BitConverter.GetBytes((ushort)columns[1]), 0, data, 9, 2);
			}
			isFound = true;
			return data;
		}

		/// <summary>
		/// One cell of a reference: "$A$1" (A1) or "R1C1"; zero-based row and column.
		/// </summary>
		private static bool ParseCellReference(string text, bool isR1C1, out int row, out int column, out bool rowAbsolute, out bool columnAbsolute)
		{
			row = column = -1;
			rowAbsolute = columnAbsolute = true;
			System.Text.RegularExpressions.Match match;
			if (isR1C1)
			{
				match = System.Text.RegularExpressions.Regex.Match(text, "^[Rr]([0-9]+)[Cc]([0-9]+)$");
				if (!match.Success)
				{
					return false;
				}
				row = int.Parse(match.Groups[1].Value) - 1;
				column = int.Parse(match.Groups[2].Value) - 1;
			}
			else
			{
				match = System.Text.RegularExpressions.Regex.Match(text, "^(\\$?)([A-Za-z]{1,3})(\\$?)([0-9]{1,7})$");
				if (!match.Success)
				{
					return false;
				}
				columnAbsolute = match.Groups[1].Value == "$";
				rowAbsolute = match.Groups[3].Value == "$";
				column = CellsHelper.ColumnNameToIndex(match.Groups[2].Value.ToUpperInvariant());
				row = int.Parse(match.Groups[4].Value) - 1;
			}
			return row >= 0 && row < 65536 && column >= 0 && column < 256;
		}

		#region Kind and identity

		/// <summary>
		/// Gets the kind of drawing object.
		/// </summary>
		public MsoDrawingType MsoDrawingType
		{
			get { return this.drawingType; }
		}

		/// <summary>
		/// Gets the preset geometry of the shape.
		/// </summary>
		public AutoShapeType AutoShapeType
		{
			get { return this.autoShapeType; }
		}

		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		internal void SetNameInternal(string value)
		{
			this.name = value;
		}

		public string AlternativeText
		{
			get { return this.alternativeText; }
			set { this.alternativeText = value; }
		}

		public string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}

		/// <summary>
		/// The id of the shape's object record.
		/// </summary>
		internal ushort GetObjectId()
		{
			return (ushort)this.objectId;
		}

		internal void SetObjectId(int id)
		{
			this.objectId = id;
		}

		/// <summary>
		/// The position of the shape in its collection.
		/// </summary>
		internal int GetIndexInCollection()
		{
			return this.m_shapeCollection == null ? 0 : ((IList)this.m_shapeCollection).IndexOf(this);
		}

		public int ZOrderPosition
		{
			get { return this.zOrderPosition; }
			set { this.zOrderPosition = value; }
		}

		/// <summary>
		/// Whether the shape is a group of shapes.
		/// </summary>
		public bool IsGroup
		{
			get { return this.drawingType == MsoDrawingType.Group; }
		}

		/// <summary>
		/// A combo box that a filter, a validation or a pivot table draws in its cells; such
		/// drop-downs are written as controls.
		/// </summary>
		internal bool IsControl()
		{
			ComboBox comboBox = this as ComboBox;
			return comboBox != null && comboBox.method_69() != null;
		}

		/// <summary>
		/// Whether the shape carries a text record after its drawing record.
		/// </summary>
		internal bool HasTextBody()
		{
			return this.m_textBody != null;
		}

		/// <summary>
		/// Whether a client text box record (written before the shape's text record) follows the
		/// shape's container.
		/// </summary>
		internal bool HasClientDataRecord()
		{
			return this.HasTextBody();
		}

		#endregion

		#region Owners

		/// <summary>
		/// The collection that keeps the highest object id of its shapes.
		/// </summary>
		internal ShapeCollection GetShapeCollection()
		{
			return this.m_shapeCollection;
		}

		internal WorksheetCollection GetWorksheets()
		{
			return this.shapes == null ? null : this.shapes.GetWorksheets();
		}

		internal WorksheetCollection GetParentSheet()
		{
			return this.GetWorksheets();
		}

		internal Workbook GetWorkbook()
		{
			WorksheetCollection worksheets = this.GetWorksheets();
			return worksheets == null ? null : worksheets.GetWorkbook();
		}

		internal Worksheet GetWorksheet()
		{
			return this.shapes == null ? null : this.shapes.GetWorksheet();
		}

		/// <summary>
		/// Whether the shape lies in a chart (its collection belongs to a chart).
		/// </summary>
		internal bool IsInChart()
		{
			return this.m_shapeCollection != null && this.m_shapeCollection.method_35() is Charts.Chart;
		}

		/// <summary>
		/// The group the shape lies in, or null.
		/// </summary>
		internal Shape GetParentGroup()
		{
			return this.parentGroup;
		}

		internal void SetParentGroup(GroupShape group)
		{
			this.parentGroup = group;
		}

		internal bool IsInGroup()
		{
			return this.parentGroup != null;
		}

		/// <summary>
		/// Whether the shape is a picture of the page's header or footer: such drawings carry no
		/// object records, so their shapes have no anchor and no client data.
		/// </summary>
		internal bool IsChildShape()
		{
			return this.m_shapeCollection != null && this.m_shapeCollection.method_35() is PageSetup;
		}

		/// <summary>
		/// The group box whose bounds hold the shape, or null.
		/// </summary>
		internal GroupBox GetParentGroupBox()
		{
			if (this.m_shapeCollection == null)
			{
				return null;
			}
			foreach (Shape shape in this.m_shapeCollection)
			{
				GroupBox box = shape as GroupBox;
				if (box != null && box != this && box.GetContainedShapes().Contains(this))
				{
					return box;
				}
			}
			return null;
		}

		#endregion

		#region Records

		internal ShapeRecord GetShapeRecord()
		{
			return this.record;
		}

		internal ShapeRecord GetRecord()
		{
			return this.record;
		}

		/// <summary>
		/// The drawing records of the shape.
		/// </summary>
		internal ShapeRecord GetAnchorData()
		{
			return this.record;
		}

		/// <summary>
		/// The size of the shape's drawing container: its records and the 8-byte header.
		/// </summary>
		internal int GetRecordSize()
		{
			return this.record.GetSize() + 8;
		}

		/// <summary>
		/// The common data of the shape's object record.
		/// </summary>
		internal ObjectData GetObjectRecord()
		{
			if (this.objectData == null)
			{
				this.objectData = new ObjectData(this);
			}
			return this.objectData;
		}

		#endregion

		#region Placement

		private PlacementOptions Anchor
		{
			get { return this.record.ClientData(); }
		}

		public PlacementType Placement
		{
			get { return this.Anchor.GetPlacement(); }
			set { this.Anchor.SetPlacement(value); }
		}

		public int UpperLeftColumn
		{
			get { return this.Anchor.GetWidth(); }
			set { this.Anchor.SetWidth(value); }
		}

		/// <summary>
		/// The left edge inside the upper left column, in 1/1024 of its width.
		/// </summary>
		public int UpperDeltaX
		{
			get { return this.Anchor.GetLeft(); }
			set { this.Anchor.SetLeft(value); }
		}

		public int UpperLeftRow
		{
			get { return this.Anchor.GetColumnIndex(); }
			set { this.Anchor.SetColumnIndex(value); }
		}

		/// <summary>
		/// The top edge inside the upper left row, in 1/256 of its height.
		/// </summary>
		public int UpperDeltaY
		{
			get { return this.Anchor.GetTop(); }
			set { this.Anchor.SetTop(value); }
		}

		public int LowerRightColumn
		{
			get { return this.Anchor.GetHeight(); }
			set { this.Anchor.SetHeight(value); }
		}

		public int LowerDeltaX
		{
			get { return this.Anchor.GetBottom(); }
			set { this.Anchor.SetBottom(value); }
		}

		public int LowerRightRow
		{
			get { return this.Anchor.GetRowIndex(); }
			set { this.Anchor.SetRowIndex(value); }
		}

		public int LowerDeltaY
		{
			get { return this.Anchor.GetRight(); }
			set { this.Anchor.SetRight(value); }
		}

		/// <summary>
		/// Sets both corners: rows and columns, then the offsets in 1/1024 of a column's width and
		/// 1/256 of a row's height.
		/// </summary>
		internal void SetAnchor(int upperRow, int upperColumn, int lowerRow, int lowerColumn, int upperDeltaX, int upperDeltaY, int lowerDeltaX, int lowerDeltaY)
		{
			this.UpperLeftRow = upperRow;
			this.UpperLeftColumn = upperColumn;
			this.LowerRightRow = lowerRow;
			this.LowerRightColumn = lowerColumn;
			this.UpperDeltaX = upperDeltaX;
			this.UpperDeltaY = upperDeltaY;
			this.LowerDeltaX = lowerDeltaX;
			this.LowerDeltaY = lowerDeltaY;
		}

		/// <summary>
		/// The anchor as the drawing markup gives it: the upper row and its offset, the upper
		/// column and its offset, then the same for the lower corner; offsets are in pixels.
		/// </summary>
		internal void SetMarkupAnchor(int upperRow, int upperRowOffset, int upperColumn, int upperColumnOffset, int lowerRow, int lowerRowOffset, int lowerColumn, int lowerColumnOffset)
		{
			this.UpperLeftRow = upperRow;
			this.UpperLeftColumn = upperColumn;
			this.LowerRightRow = lowerRow;
			this.LowerRightColumn = lowerColumn;
			this.UpperDeltaX = this.ToColumnDelta(upperColumn, upperColumnOffset);
			this.UpperDeltaY = this.ToRowDelta(upperRow, upperRowOffset);
			this.LowerDeltaX = this.ToColumnDelta(lowerColumn, lowerColumnOffset);
			this.LowerDeltaY = this.ToRowDelta(lowerRow, lowerRowOffset);
		}

		/// <summary>
		/// Anchors the upper left corner to the given cells and keeps the size in pixels.
		/// </summary>
		internal void SetAnchorWithSize(int upperRow, int upperColumn, int lowerRow, int lowerColumn, int height, int width)
		{
			this.UpperLeftRow = upperRow;
			this.UpperLeftColumn = upperColumn;
			this.UpperDeltaX = 0;
			this.UpperDeltaY = 0;
			this.LowerRightRow = lowerRow;
			this.LowerRightColumn = lowerColumn;
			this.Width = width;
			this.Height = height;
		}

		/// <summary>
		/// Places the shape: in pixels on a sheet, in 1/4000 of the chart in a chart, and in
		/// 1/4000 of the group in a group.
		/// </summary>
		internal void SetBounds(int left, int top, int width, int height)
		{
			if (this.IsInGroup())
			{
				this.SetGroupBounds(left, top, width, height);
			}
			else if (this.IsInChart())
			{
				this.Anchor.SetLeft(left);
				this.Anchor.SetTop(top);
				this.Anchor.SetBottom(left + width);
				this.Anchor.SetRight(top + height);
			}
			else
			{
				int column;
				int row;
				this.FindColumn(left, out column, out int deltaX);
				this.FindRow(top, out row, out int deltaY);
				this.UpperLeftColumn = column;
				this.UpperDeltaX = deltaX;
				this.UpperLeftRow = row;
				this.UpperDeltaY = deltaY;
				this.FindColumn(left + Math.Max(0, width), out column, out deltaX);
				this.FindRow(top + Math.Max(0, height), out row, out deltaY);
				this.LowerRightColumn = column;
				this.LowerDeltaX = deltaX;
				this.LowerRightRow = row;
				this.LowerDeltaY = deltaY;
			}
		}

		/// <summary>
		/// Places a shape inside its group, in 1/4000 of the group's width and height.
		/// </summary>
		internal void SetGroupBounds(int left, int top, int width, int height)
		{
			this.Anchor.SetLeft(left);
			this.Anchor.SetTop(top);
			this.Anchor.SetBottom(width);
			this.Anchor.SetRight(height);
		}

		/// <summary>
		/// The position in a chart, in 1/4000 of the chart: left, top, right and bottom.
		/// </summary>
		internal void GetRelativePosition(out int left, out int top, out int right, out int bottom)
		{
			left = this.Anchor.GetLeft();
			top = this.Anchor.GetTop();
			right = this.Anchor.GetBottom();
			bottom = this.Anchor.GetRight();
		}

		public int LeftInShape
		{
			get { return this.Anchor.GetLeft(); }
			set
			{
				int width = this.WidthInShape;
				this.Anchor.SetLeft(value);
				this.Anchor.SetBottom(value + width);
			}
		}

		public int TopInShape
		{
			get { return this.Anchor.GetTop(); }
			set
			{
				int height = this.HeightInShape;
				this.Anchor.SetTop(value);
				this.Anchor.SetRight(value + height);
			}
		}

		public int WidthInShape
		{
			get { return this.Anchor.GetBottom() - this.Anchor.GetLeft(); }
			set { this.Anchor.SetBottom(this.Anchor.GetLeft() + value); }
		}

		public int HeightInShape
		{
			get { return this.Anchor.GetRight() - this.Anchor.GetTop(); }
			set { this.Anchor.SetRight(this.Anchor.GetTop() + value); }
		}

		#endregion

		#region Pixels

		private Cells GetCells()
		{
			Worksheet sheet = this.GetWorksheet();
			return sheet == null ? null : sheet.Cells;
		}

		internal int ColumnWidth(int column)
		{
			Cells cells = this.GetCells();
			return cells == null ? 64 : cells.GetColumnWidthPixel(column);
		}

		internal int RowHeight(int row)
		{
			Cells cells = this.GetCells();
			return cells == null ? 20 : cells.GetRowHeightPixel(row);
		}

		/// <summary>
		/// The pixel distance from column column1 at deltaX1/1024 of its width to column column2
		/// at deltaX2/1024 of its width.
		/// </summary>
		internal int GetColumnDeltaPixels(int column1, int deltaX1, int column2, int deltaX2)
		{
			return this.ColumnPixels(column2, deltaX2) - this.ColumnPixels(column1, deltaX1);
		}

		/// <summary>
		/// The pixel distance from row row1 at deltaY1/256 of its height to row row2 at
		/// deltaY2/256 of its height.
		/// </summary>
		internal int GetRowDeltaPixels(int row1, int deltaY1, int row2, int deltaY2)
		{
			return this.RowPixels(row2, deltaY2) - this.RowPixels(row1, deltaY1);
		}

		private int ColumnPixels(int column, int deltaX)
		{
			int pixels = 0;
			for (int i = 0; i < column; i++)
			{
				pixels += this.ColumnWidth(i);
			}
			return pixels + (int)(deltaX * this.ColumnWidth(column) / 1024.0 + 0.5);
		}

		private int RowPixels(int row, int deltaY)
		{
			int pixels = 0;
			for (int i = 0; i < row; i++)
			{
				pixels += this.RowHeight(i);
			}
			return pixels + (int)(deltaY * this.RowHeight(row) / 256.0 + 0.5);
		}

		private void FindColumn(int pixels, out int column, out int deltaX)
		{
			column = 0;
			int width = this.ColumnWidth(0);
			while (pixels >= width && width >= 0 && column < 16383)
			{
				pixels -= width;
				column++;
				width = this.ColumnWidth(column);
			}
			deltaX = width <= 0 ? 0 : Math.Min(1023, pixels * 1024 / width);
		}

		private void FindRow(int pixels, out int row, out int deltaY)
		{
			row = 0;
			int height = this.RowHeight(0);
			while (pixels >= height && height >= 0 && row < 1048575)
			{
				pixels -= height;
				row++;
				height = this.RowHeight(row);
			}
			deltaY = height <= 0 ? 0 : Math.Min(255, pixels * 256 / height);
		}

		private int ToColumnDelta(int column, int pixels)
		{
			int width = this.ColumnWidth(column);
			return width <= 0 ? 0 : Math.Min(1024, pixels * 1024 / width);
		}

		private int ToRowDelta(int row, int pixels)
		{
			int height = this.RowHeight(row);
			return height <= 0 ? 0 : Math.Min(256, pixels * 256 / height);
		}

		/// <summary>
		/// The chart object a chart shape lies in, or null.
		/// </summary>
		private ChartShape GetChartObject()
		{
			if (!this.IsInChart())
			{
				return null;
			}
			return ((Charts.Chart)this.m_shapeCollection.method_35()).ChartObject;
		}

		/// <summary>
		/// The left edge in pixels from the sheet's (or chart's page) left.
		/// </summary>
		internal int GetLeftPixels()
		{
			if (this.parentGroup != null)
			{
				return this.parentGroup.GetLeftPixels() + (int)(this.Anchor.GetLeft() * this.parentGroup.Width / 4000.0 + 0.5);
			}
			ChartShape chart = this.GetChartObject();
			if (chart != null)
			{
				return chart.GetLeftPixels() + (int)(this.Anchor.GetLeft() * chart.Width / 4000.0 + 0.5);
			}
			return this.ColumnPixels(this.UpperLeftColumn, this.UpperDeltaX);
		}

		internal int GetTopPixels()
		{
			if (this.parentGroup != null)
			{
				return this.parentGroup.GetTopPixels() + (int)(this.Anchor.GetTop() * this.parentGroup.Height / 4000.0 + 0.5);
			}
			ChartShape chart = this.GetChartObject();
			if (chart != null)
			{
				return chart.GetTopPixels() + (int)(this.Anchor.GetTop() * chart.Height / 4000.0 + 0.5);
			}
			return this.RowPixels(this.UpperLeftRow, this.UpperDeltaY);
		}

		internal int GetLeftInPixels() { return this.GetLeftPixels(); }

		internal int GetTopInPixels() { return this.GetTopPixels(); }

		internal int GetLeft() { return this.GetLeftPixels(); }

		internal int GetTop() { return this.GetTopPixels(); }

		/// <summary>
		/// The left edge in pixels from the left of the upper left column.
		/// </summary>
		public int Left
		{
			get { return this.GetColumnDeltaPixels(this.UpperLeftColumn, 0, this.UpperLeftColumn, this.UpperDeltaX); }
			set
			{
				int width = this.Width;
				this.UpperDeltaX = this.ToColumnDelta(this.UpperLeftColumn, value);
				this.Width = width;
			}
		}

		/// <summary>
		/// The top edge in pixels from the top of the upper left row.
		/// </summary>
		public int Top
		{
			get { return this.GetRowDeltaPixels(this.UpperLeftRow, 0, this.UpperLeftRow, this.UpperDeltaY); }
			set
			{
				int height = this.Height;
				this.UpperDeltaY = this.ToRowDelta(this.UpperLeftRow, value);
				this.Height = height;
			}
		}

		/// <summary>
		/// The width in pixels.
		/// </summary>
		public int Width
		{
			get
			{
				if (this.parentGroup != null)
				{
					return (int)(this.Anchor.GetBottom() * this.parentGroup.Width / 4000.0 + 0.5);
				}
				ChartShape chart = this.GetChartObject();
				if (chart != null)
				{
					return (int)(this.WidthInShape * chart.Width / 4000.0 + 0.5);
				}
				return this.GetColumnDeltaPixels(this.UpperLeftColumn, this.UpperDeltaX, this.LowerRightColumn, this.LowerDeltaX);
			}
			set
			{
				if (this.parentGroup != null)
				{
					int groupWidth = this.parentGroup.Width;
					this.Anchor.SetBottom(groupWidth <= 0 ? 0 : (int)(value * 4000.0 / groupWidth + 0.5));
					return;
				}
				ChartShape chart = this.GetChartObject();
				if (chart != null)
				{
					this.WidthInShape = chart.Width <= 0 ? 0 : (int)(value * 4000.0 / chart.Width + 0.5);
					return;
				}
				this.FindColumn(this.GetLeftPixels() + Math.Max(0, value), out int column, out int deltaX);
				this.LowerRightColumn = column;
				this.LowerDeltaX = deltaX;
			}
		}

		/// <summary>
		/// The height in pixels.
		/// </summary>
		public int Height
		{
			get
			{
				if (this.parentGroup != null)
				{
					return (int)(this.Anchor.GetRight() * this.parentGroup.Height / 4000.0 + 0.5);
				}
				ChartShape chart = this.GetChartObject();
				if (chart != null)
				{
					return (int)(this.HeightInShape * chart.Height / 4000.0 + 0.5);
				}
				return this.GetRowDeltaPixels(this.UpperLeftRow, this.UpperDeltaY, this.LowerRightRow, this.LowerDeltaY);
			}
			set
			{
				if (this.parentGroup != null)
				{
					int groupHeight = this.parentGroup.Height;
					this.Anchor.SetRight(groupHeight <= 0 ? 0 : (int)(value * 4000.0 / groupHeight + 0.5));
					return;
				}
				ChartShape chart = this.GetChartObject();
				if (chart != null)
				{
					this.HeightInShape = chart.Height <= 0 ? 0 : (int)(value * 4000.0 / chart.Height + 0.5);
					return;
				}
				this.FindRow(this.GetTopPixels() + Math.Max(0, value), out int row, out int deltaY);
				this.LowerRightRow = row;
				this.LowerDeltaY = deltaY;
			}
		}

		private int GetDpi()
		{
			WorksheetCollection worksheets = this.GetWorksheets();
			return worksheets == null ? 96 : worksheets.GetDpi();
		}

		/// <summary>
		/// The width in inches, at the workbook's resolution.
		/// </summary>
		public double WidthInch
		{
			get { return this.Width / (double)this.GetDpi(); }
			set { this.Width = (int)(value * this.GetDpi() + 0.5); }
		}

		public double HeightInch
		{
			get { return this.Height / (double)this.GetDpi(); }
			set { this.Height = (int)(value * this.GetDpi() + 0.5); }
		}

		/// <summary>
		/// The width in points (72 to the inch).
		/// </summary>
		public double WidthPt
		{
			get { return this.WidthInch * 72.0; }
			set { this.WidthInch = value / 72.0; }
		}

		public double HeightPt
		{
			get { return this.HeightInch * 72.0; }
			set { this.HeightInch = value / 72.0; }
		}

		/// <summary>
		/// The width in centimetres.
		/// </summary>
		public double WidthCM
		{
			get { return this.WidthInch * 2.54; }
			set { this.WidthInch = value / 2.54; }
		}

		public double HeightCM
		{
			get { return this.HeightInch * 2.54; }
			set { this.HeightInch = value / 2.54; }
		}

		/// <summary>
		/// Anchors the shape to the range: its corners at the tops and lefts of the two cells.
		/// </summary>
		public void MoveToRange(int upperLeftRow, int upperLeftColumn, int lowerRightRow, int lowerRightColumn)
		{
			this.SetMarkupAnchor(upperLeftRow, 0, upperLeftColumn, 0, lowerRightRow, 0, lowerRightColumn, 0);
		}

		/// <summary>
		/// Places the shape at the upper left cell with the offsets, and sizes it, in pixels (as
		/// the shapes' Add methods take them).
		/// </summary>
		internal void SetPlacement(int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			int x = this.GetColumnDeltaPixels(0, 0, upperLeftColumn, 0) + left;
			int y = this.GetRowDeltaPixels(0, 0, upperLeftRow, 0) + top;
			this.SetBounds(x, y, width, height);
		}

		/// <summary>
		/// The anchor as "column,offset,row,offset" for both corners, offsets in pixels.
		/// </summary>
		internal string GetAnchorText()
		{
			return this.UpperLeftColumn + "," + this.Left + "," + this.UpperLeftRow + "," + this.Top + "," +
				this.LowerRightColumn + "," + this.GetColumnDeltaPixels(this.LowerRightColumn, 0, this.LowerRightColumn, this.LowerDeltaX) + "," +
				this.LowerRightRow + "," + this.GetRowDeltaPixels(this.LowerRightRow, 0, this.LowerRightRow, this.LowerDeltaY);
		}

		#endregion

		#region Transform

		/// <summary>
		/// The rotation in degrees, kept in the shape's options (property 4, 16.16 fixed point).
		/// </summary>
		public double RotationAngle
		{
			get { return this.record.OptionTable().GetFloatValue(4, 0f); }
			set { this.SetRotation(value); }
		}

		internal void SetRotation(double degrees)
		{
			this.record.OptionTable().SetFloatValue(4, (float)degrees);
		}

		public bool IsFlippedHorizontally
		{
			get { return this.record.ShapeProperties().GetFlag6(); }
			set { this.record.ShapeProperties().SetFlag6(value); }
		}

		public bool IsFlippedVertically
		{
			get { return this.record.ShapeProperties().GetFlag7(); }
			set { this.record.ShapeProperties().SetFlag7(value); }
		}

		#endregion

		#region Flags

		public bool IsHidden
		{
			get { return this.isHidden; }
			set { this.isHidden = value; }
		}

		public bool IsLocked
		{
			get { return this.isLocked; }
			set { this.isLocked = value; }
		}

		public bool IsPrintable
		{
			get { return this.isPrintable; }
			set { this.isPrintable = value; }
		}

		public bool IsLockAspectRatio
		{
			get { return this.isLockAspectRatio; }
			set { this.isLockAspectRatio = value; }
		}

		/// <summary>
		/// Whether a picture fill is tiled rather than stretched.
		/// </summary>
		internal bool IsTiled
		{
			get { return this.isTiled; }
			set { this.isTiled = value; }
		}

		internal bool UseStyleEffects
		{
			get { return this.useStyleEffects; }
			set { this.useStyleEffects = value; }
		}

		/// <summary>
		/// Whether the shape's text keeps its alignment (true unless the markup turns it off).
		/// </summary>
		internal bool aty
		{
			get { return this.aligned; }
			set { this.aligned = value; }
		}

		/// <summary>
		/// Set when the markup marks the shape as inserted.
		/// </summary>
		internal bool bSHNNXiUoC
		{
			get { return this.inserted; }
			set { this.inserted = value; }
		}

		#endregion

		#region Formatting

		/// <summary>
		/// The fill as the drawing markup reads it.
		/// </summary>
		public FillFormat Fill
		{
			get
			{
				if (this.fill == null)
				{
					this.fill = new FillFormat(this.GetWorksheets(), this);
				}
				return this.fill;
			}
		}

		internal FillFormat GetFillFormat()
		{
			return this.Fill;
		}

		public MsoFillFormat FillFormat
		{
			get
			{
				if (this.fillFormat == null)
				{
					this.fillFormat = new MsoFillFormat();
				}
				return this.fillFormat;
			}
		}

		public MsoLineFormat LineFormat
		{
			get
			{
				if (this.lineFormat == null)
				{
					this.lineFormat = new MsoLineFormat(this);
				}
				return this.lineFormat;
			}
		}

		public MsoFormatPicture FormatPicture
		{
			get
			{
				if (this.formatPicture == null)
				{
					this.formatPicture = new MsoFormatPicture();
				}
				return this.formatPicture;
			}
		}

		public MsoTextFrame TextFrame
		{
			get
			{
				if (this.textFrame == null)
				{
					this.textFrame = new MsoTextFrame(this);
				}
				return this.textFrame;
			}
		}

		public TextEffectFormat TextEffect
		{
			get
			{
				if (this.textEffect == null)
				{
					this.textEffect = new TextEffectFormat(this);
				}
				return this.textEffect;
			}
		}

		/// <summary>
		/// The shadow settings, read from the shape's options.
		/// </summary>
		internal ShapeStyling.ShapeStyle GetShadowStyle()
		{
			return new ShapeStyling.ShapeStyle(this);
		}

		/// <summary>
		/// The preset geometry and its style references; null until set.
		/// </summary>
		internal ShapeGeometryPath GetGeometryPath()
		{
			return this.geometryPath;
		}

		internal void SetGeometryPath(ShapeGeometryPath value)
		{
			this.geometryPath = value;
		}

		internal ShapeGeometryPath GetGeometry()
		{
			if (this.geometryPath == null)
			{
				this.geometryPath = new ShapeGeometryPath(this.autoShapeType);
			}
			return this.geometryPath;
		}

		internal ShapeGeometryPath GetStyleReferences()
		{
			return this.geometryPath;
		}

		internal ShapeGeometryPath GetShapeStyle()
		{
			return this.geometryPath;
		}

		/// <summary>
		/// The adjustment values of the geometry, by id (327 and up).
		/// </summary>
		internal AdjustValueList GetAdjustValues()
		{
			if (this.adjustValues == null)
			{
				this.adjustValues = new AdjustValueList();
			}
			return this.adjustValues;
		}

		/// <summary>
		/// The paths of a freeform shape.
		/// </summary>
		internal GeomPathsInfo PathsInfo
		{
			get
			{
				if (this.pathsInfo == null)
				{
					this.pathsInfo = new GeomPathsInfo(this);
				}
				return this.pathsInfo;
			}
		}

		#endregion

		#region Text

		/// <summary>
		/// The shape's text, created on first use.
		/// </summary>
		internal CommentTextBody GetTextBody()
		{
			if (this.m_textBody == null)
			{
				this.m_textBody = new CommentTextBody(this);
			}
			return this.m_textBody;
		}

		public TextOverflowType TextHorizontalOverflow
		{
			get { return this.GetTextBody().GetHorizontalOverflow(); }
			set { this.GetTextBody().SetHorizontalOverflow(value); }
		}

		public TextOverflowType TextVerticalOverflow
		{
			get { return this.GetTextBody().GetVerticalOverflow(); }
			set { this.GetTextBody().SetVerticalOverflow(value); }
		}

		public bool IsTextWrapped
		{
			get { return this.GetTextBody().GetWrapText(); }
			set { this.GetTextBody().SetWrapText(value); }
		}

		#endregion

		#region Links

		public Hyperlink Hyperlink
		{
			get { return this.hyperlink; }
		}

		/// <summary>
		/// Links the shape to the address and returns the link.
		/// </summary>
		internal Hyperlink AddHyperlink(string address)
		{
			this.hyperlink = new Hyperlink();
			this.hyperlink.Address = address;
			return this.hyperlink;
		}

		/// <summary>
		/// The shape drawn as an image of its size at the options' resolution: the picture of a
		/// picture or an embedded object, scaled to the shape, or the shape drawn through the
		/// geometry of its preset. Null where the shape has no picture and no geometry draws it.
		/// </summary>
		public System.Drawing.Bitmap ToImage(Aspose.Cells.Rendering.ImageOrPrintOptions options)
		{
			byte[] data = null;
			if (this is Picture)
			{
				data = ((Picture)this).Data;
			}
			else if (this is OleObject)
			{
				data = ((OleObject)this).ImageData;
			}
			float dpiX = options == null ? 96f : options.HorizontalResolution;
			float dpiY = options == null ? 96f : options.VerticalResolution;
			int width = Math.Max(1, (int)(this.Width * dpiX / 96f + 0.5f));
			int height = Math.Max(1, (int)(this.Height * dpiY / 96f + 0.5f));
			System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			bitmap.SetResolution(dpiX, dpiY);
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
			{
				if (data != null)
				{
					using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
					using (System.Drawing.Image picture = System.Drawing.Image.FromStream(stream))
					{
						g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
						g.DrawImage(picture, new System.Drawing.Rectangle(0, 0, width, height));
					}
					return bitmap;
				}
				g.ScaleTransform(dpiX / 96f, dpiY / 96f);
				if (ShapeDrawing.PresetShapeDrawer.Draw(new RenderTargets.RenderContext(g), this, new System.Drawing.RectangleF(0f, 0f, this.Width, this.Height)))
				{
					return bitmap;
				}
			}
			bitmap.Dispose();
			return null;
		}

		/// <summary>
		/// Saves the shape's image into the stream in the options' image format; nothing is
		/// written where the shape has no image.
		/// </summary>
		public void ToImage(System.IO.Stream stream, Aspose.Cells.Rendering.ImageOrPrintOptions options)
		{
			using (System.Drawing.Bitmap bitmap = this.ToImage(options))
			{
				if (bitmap != null)
				{
					bitmap.Save(stream, options == null ? System.Drawing.Imaging.ImageFormat.Png : options.ImageFormat);
				}
			}
		}

		/// <summary>
		/// Sets the fill through the drawing properties of the shape's record.
		/// </summary>
		internal MsoFillFormatHelper GetFillFormatHelper()
		{
			return new MsoFillFormatHelper(this.record.OptionTable());
		}

		internal void SetLinkedCellFormula(byte[] value)
		{
			this.m_linkedCell = value;
		}

		internal byte[] GetLinkedCellFormula()
		{
			return this.m_linkedCell;
		}

		/// <summary>
		/// The formula of the linked cell, as stored.
		/// </summary>
		internal byte[] GetLinkedCellName()
		{
			return this.m_linkedCell;
		}

		/// <summary>
		/// The formula text kept with the shape (without a leading '=').
		/// </summary>
		internal string GetFormula()
		{
			return this.formula;
		}

		internal void SetFormula(string value)
		{
			this.formula = value;
		}

		internal string GetMacroName()
		{
			return this.macroName;
		}

		internal void SetMacroName(string value)
		{
			this.macroName = value;
		}

		internal string DrawingPath
		{
			get { return this.drawingPath; }
			set { this.drawingPath = value; }
		}

		internal string OleImageName
		{
			get { return this.oleImageName; }
			set { this.oleImageName = value; }
		}

		#endregion

		#region Import state

		/// <summary>
		/// What the importer kept of the shape's markup.
		/// </summary>
		internal ShapeImportState.ShapeState ImportState
		{
			get { return this.importState; }
			set { this.importState = value; }
		}

		internal ExtensionDataSets.ExtensionDataSet ExtensionData
		{
			get { return this.extensionData; }
			set { this.extensionData = value; }
		}

		/// <summary>
		/// Marks a part of the shape as changed, so that it is written from the model instead of
		/// from the markup kept at import.
		/// </summary>
		internal void MarkChanged(ShapeFields.FieldFlags field)
		{
			if (this.changedFields == null)
			{
				this.changedFields = new Hashtable();
			}
			this.changedFields[field] = true;
		}

		internal bool IsChanged(ShapeFields.FieldFlags field)
		{
			return this.changedFields != null && this.changedFields.ContainsKey(field);
		}

		#endregion

		#region Copy

		/// <summary>
		/// Copies the state every shape has: names, flags, placement, records, links and formats.
		/// </summary>
		internal void CopyBaseFrom(Shape source, CopyOptions options)
		{
			this.name = source.name;
			this.alternativeText = source.alternativeText;
			this.title = source.title;
			this.macroName = source.macroName;
			this.formula = source.formula;
			this.isHidden = source.isHidden;
			this.isLocked = source.isLocked;
			this.isPrintable = source.isPrintable;
			this.isLockAspectRatio = source.isLockAspectRatio;
			this.isTiled = source.isTiled;
			this.aligned = source.aligned;
			this.zOrderPosition = source.zOrderPosition;
			this.autoShapeType = source.autoShapeType;
			this.hyperlink = source.hyperlink;
			this.m_linkedCell = source.m_linkedCell;
			this.geometryPath = source.geometryPath;
			this.record.CopyFrom(source.record);
			if (source.adjustValues != null)
			{
				this.GetAdjustValues().Items.Clear();
				this.GetAdjustValues().Items.AddRange(source.adjustValues.Items);
			}
			if (source.m_textBody != null)
			{
				this.GetTextBody().CopyFrom(source.m_textBody);
			}
			if (source.formatPicture != null)
			{
				this.FormatPicture.TopCrop = source.formatPicture.TopCrop;
				this.FormatPicture.BottomCrop = source.formatPicture.BottomCrop;
				this.FormatPicture.LeftCrop = source.formatPicture.LeftCrop;
				this.FormatPicture.RightCrop = source.formatPicture.RightCrop;
			}
		}

		#endregion
	}
}
