namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a picture in a worksheet.
	/// </summary>
	public class Picture : Shape
	{
		// The picture's number in the book's store of pictures (one-based; 0 for none).
		private int imageIndex;

		private byte[] data;

		// Where a linked picture's source lies, or null for an embedded one.
		private string sourceFullName;

		// The options of the picture in its object record (link, icon, DDE and the like).
		private byte pictureOptions;

		internal Picture(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.Picture, shapes)
		{
		}

		/// <summary>
		/// The picture's number in the book's store of pictures.
		/// </summary>
		internal int method_70()
		{
			return this.imageIndex;
		}

		internal void SetImageIndex(int index)
		{
			this.imageIndex = index;
		}

		/// <summary>
		/// Gets or sets the bytes of the picture; a picture added or read into the book's store
		/// gives the bytes of its store entry.
		/// </summary>
		public byte[] Data
		{
			get { return this.data != null || this.imageIndex <= 0 ? this.data : this.GetWorksheets().GetPictureStore().GetAt(this.imageIndex - 1).BuildPayload(); }
			set { this.data = value; }
		}

		/// <summary>
		/// The kind of the picture, as the extension of a file that holds it.
		/// </summary>
		public string ImageFormat
		{
			get { return OleObject.ImageExtension(this.data); }
		}

		/// <summary>
		/// Gets or sets where a linked picture's source lies.
		/// </summary>
		public string SourceFullName
		{
			get { return this.sourceFullName; }
			set { this.sourceFullName = value; }
		}

		/// <summary>
		/// Whether the picture shows a file outside the book.
		/// </summary>
		internal bool IsLinkedSource()
		{
			return this.sourceFullName != null && this.sourceFullName != "";
		}

		internal byte method_75()
		{
			return this.pictureOptions;
		}

		internal void method_76(byte value)
		{
			this.pictureOptions = value;
		}

		/// <summary>
		/// Places the picture with its upper left corner top pixels into row row and left pixels
		/// into column column, height by width pixels.
		/// </summary>
		internal void jZYm16XqJ(int row, int top, int column, int left, int height, int width)
		{
			this.UpperLeftRow = row;
			this.UpperLeftColumn = column;
			this.Top = top;
			this.Left = left;
			this.Height = height;
			this.Width = width;
		}

		internal void auc(int row, int top, int column, int left, int height, int width)
		{
			this.jZYm16XqJ(row, top, column, left, height, width);
		}

		/// <summary>
		/// The row that lies pixels below offset pixels into row row, and the pixels left into it:
		/// { row, offset }.
		/// </summary>
		internal int[] GmMEeU8h6(int row, int offset, int pixels)
		{
			int rest = offset + pixels;
			int height = this.RowHeight(row);
			while (rest >= height && height >= 0 && row < 1048575)
			{
				rest -= height;
				row++;
				height = this.RowHeight(row);
			}
			return new int[] { row, rest };
		}

		/// <summary>
		/// The column that lies pixels right of offset pixels into column column, and the pixels
		/// left into it: { column, offset }.
		/// </summary>
		internal int[] aue(int column, int offset, int pixels)
		{
			int rest = offset + pixels;
			int width = this.ColumnWidth(column);
			while (rest >= width && width >= 0 && column < 16383)
			{
				rest -= width;
				column++;
				width = this.ColumnWidth(column);
			}
			return new int[] { column, rest };
		}
	}
}
