using System.Collections;
using System.Drawing;
using System.IO;
using Biff;
using Descriptors;
using Spreadsheet.DrawingRecordParts;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The drawing objects of a worksheet or chart.
	/// </summary>
	/// <remarks>
	/// Shapes that are added get the next object id (method_8 keeps the highest id in use) and a
	/// shape id from the drawing context; shapes that a reader adds keep the ids they were read
	/// with. Shapes of a group stay in the collection beside their group.
	/// </remarks>
	public class ShapeCollection : CollectionBase
	{
		private WorksheetCollection worksheets;

		private Worksheet worksheet;

		private object owner;

		private DrawingContext drawingContext;

		private int maxObjectId;

		private ArrayList references;

		internal ShapeCollection(WorksheetCollection worksheets, Worksheet sheet, BinaryDrawingGroup versionInfo, object owner, int drawingId)
		{
			this.worksheets = worksheets;
			this.worksheet = sheet;
			this.owner = owner;
			this.drawingContext = new DrawingContext(this, versionInfo, drawingId);
		}

		/// <summary>
		/// Gets the shape at the index.
		/// </summary>
		public Shape this[int index]
		{
			get { return (Shape)this.InnerList[index]; }
		}

		#region Owners

		internal WorksheetCollection GetWorksheets()
		{
			return this.worksheets;
		}

		internal Worksheet GetWorksheet()
		{
			return this.worksheet;
		}

		/// <summary>
		/// The worksheet or chart that the shapes lie in.
		/// </summary>
		internal object method_35()
		{
			return this.owner;
		}

		/// <summary>
		/// The drawing records of the collection.
		/// </summary>
		internal DrawingContext GetDrawingContext()
		{
			return this.drawingContext;
		}

		/// <summary>
		/// The highest object id in use.
		/// </summary>
		internal int method_8()
		{
			return this.maxObjectId;
		}

		internal void method_9(int id)
		{
			this.maxObjectId = id;
		}

		/// <summary>
		/// The files that the shapes link to, or null while none is linked.
		/// </summary>
		internal ArrayList eTONKwuqd()
		{
			return this.references;
		}

		/// <summary>
		/// Whether the collection's radio buttons are grouped by group boxes.
		/// </summary>
		internal bool IsGroupCollection()
		{
			foreach (Shape shape in this.InnerList)
			{
				if (shape is GroupBox)
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Adding

		/// <summary>
		/// Makes a shape of the kind, not yet added.
		/// </summary>
		internal Shape CreateDrawing(MsoDrawingType type)
		{
			switch (type)
			{
				case MsoDrawingType.Group: return new GroupShape(this);
				case MsoDrawingType.Line: return new LineShape(this);
				case MsoDrawingType.Rectangle: return new RectangleShape(this);
				case MsoDrawingType.Oval: return new Oval(this);
				case MsoDrawingType.Arc: return new ArcShape(this);
				case MsoDrawingType.Chart: return new Charts.Chart(this.worksheet, this).ChartObject;
				case MsoDrawingType.TextBox: return new TextBox(this);
				case MsoDrawingType.Button: return new Button(this);
				case MsoDrawingType.Picture: return new Picture(this);
				case MsoDrawingType.CheckBox: return new CheckBox(this);
				case MsoDrawingType.RadioButton: return new RadioButton(this);
				case MsoDrawingType.Label: return new Label(this);
				case MsoDrawingType.Spinner: return new Spinner(this);
				case MsoDrawingType.ScrollBar: return new ScrollBar(this);
				case MsoDrawingType.ListBox: return new ListBox(this);
				case MsoDrawingType.GroupBox: return new GroupBox(this);
				case MsoDrawingType.ComboBox: return new ComboBox(this);
				case MsoDrawingType.OleObject: return new OleObject(this);
				case MsoDrawingType.CellsDrawing: return new CellsDrawing(this);
				default: return new Shape(this, type, this);
			}
		}

		/// <summary>
		/// Adds a shape with the next object id and a shape id; a text box, check box or OLE
		/// object of a sheet joins the sheet's list of them, as the reader does.
		/// </summary>
		internal void CvoxSeTcn(Shape shape)
		{
			this.maxObjectId++;
			shape.SetObjectId(this.maxObjectId);
			this.InnerList.Add(shape);
			this.drawingContext.AttachShape(shape);
			if (this.owner is Worksheet)
			{
				if (shape is TextBox)
				{
					this.worksheet.TextBoxes.gad((TextBox)shape);
				}
				else if (shape is CheckBox)
				{
					this.worksheet.CheckBoxes.fht((CheckBox)shape);
				}
				else if (shape is OleObject)
				{
					this.worksheet.OleObjects.eTONKwuqd((OleObject)shape);
				}
			}
		}

		/// <summary>
		/// Adds a shape as a reader made it (its ids are read with it), into the group if one is
		/// given.
		/// </summary>
		internal void XqfMmquQ1(Shape shape, GroupShape group)
		{
			this.InnerList.Add(shape);
			if (group != null)
			{
				this.SetInGroup(group, shape);
			}
		}

		/// <summary>
		/// Adds the shape of a chart (once).
		/// </summary>
		internal void AddChartShape(ChartShape chartShape)
		{
			if (!this.InnerList.Contains(chartShape))
			{
				this.CvoxSeTcn(chartShape);
			}
		}

		internal void AddChartObject(ChartShape chartShape)
		{
			this.AddChartShape(chartShape);
		}

		private void SetInGroup(GroupShape group, Shape child)
		{
			child.SetParentGroup(group);
			group.VMBuWCtpe(child);
		}

		/// <summary>
		/// Puts the shapes into the group; the group and the shapes that are not in the
		/// collection yet are added.
		/// </summary>
		internal void GroupChildren(GroupShape group, Shape[] children)
		{
			if (!this.InnerList.Contains(group))
			{
				this.CvoxSeTcn(group);
			}
			foreach (Shape child in children)
			{
				if (!this.InnerList.Contains(child))
				{
					this.CvoxSeTcn(child);
				}
				this.SetInGroup(group, child);
			}
		}

		internal void AddToGroup(GroupShape group, Shape[] children)
		{
			this.GroupChildren(group, children);
		}

		/// <summary>
		/// Places a new shape by its upper left cell, the offsets in pixels inside it and its size
		/// in pixels, and adds it.
		/// </summary>
		private Shape AddAt(Shape shape, int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			this.CvoxSeTcn(shape);
			int x = shape.GetColumnDeltaPixels(0, 0, upperLeftColumn, 0) + left;
			int y = shape.GetRowDeltaPixels(0, 0, upperLeftRow, 0) + top;
			shape.SetBounds(x, y, width, height);
			return shape;
		}

		internal Shape AddShape(MsoDrawingType type, int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			return this.AddAt(this.CreateDrawing(type), upperLeftRow, top, upperLeftColumn, left, height, width);
		}

		internal Shape AddAutoShape(AutoShapeType type, int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			return this.AddAt(new CellsDrawing(this, type), upperLeftRow, top, upperLeftColumn, left, height, width);
		}

		public TextBox AddTextBox(int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			return (TextBox)this.AddShape(MsoDrawingType.TextBox, upperLeftRow, top, upperLeftColumn, left, height, width);
		}

		public CheckBox AddCheckBox(int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			return (CheckBox)this.AddShape(MsoDrawingType.CheckBox, upperLeftRow, top, upperLeftColumn, left, height, width);
		}

		public RadioButton AddRadioButton(int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			return (RadioButton)this.AddShape(MsoDrawingType.RadioButton, upperLeftRow, top, upperLeftColumn, left, height, width);
		}

		public Label AddLabel(int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			return (Label)this.AddShape(MsoDrawingType.Label, upperLeftRow, top, upperLeftColumn, left, height, width);
		}

		public Button AddButton(int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			return (Button)this.AddShape(MsoDrawingType.Button, upperLeftRow, top, upperLeftColumn, left, height, width);
		}

		public ComboBox AddComboBox(int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			return (ComboBox)this.AddShape(MsoDrawingType.ComboBox, upperLeftRow, top, upperLeftColumn, left, height, width);
		}

		public Spinner AddSpinner(int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			return (Spinner)this.AddShape(MsoDrawingType.Spinner, upperLeftRow, top, upperLeftColumn, left, height, width);
		}

		public ListBox AddListBox(int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			return (ListBox)this.AddShape(MsoDrawingType.ListBox, upperLeftRow, top, upperLeftColumn, left, height, width);
		}

		public GroupBox AddGroupBox(int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			return (GroupBox)this.AddShape(MsoDrawingType.GroupBox, upperLeftRow, top, upperLeftColumn, left, height, width);
		}

		public ScrollBar AddScrollBar(int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			return (ScrollBar)this.AddShape(MsoDrawingType.ScrollBar, upperLeftRow, top, upperLeftColumn, left, height, width);
		}

		/// <summary>
		/// Adds an OLE object whose picture is imageData.
		/// </summary>
		public OleObject AddOleObject(int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width, byte[] imageData)
		{
			OleObject oleObject = (OleObject)this.AddShape(MsoDrawingType.OleObject, upperLeftRow, top, upperLeftColumn, left, height, width);
			oleObject.ImageData = imageData;
			return oleObject;
		}

		/// <summary>
		/// Adds a picture at the cell, sized from the image by the scales (in percent).
		/// </summary>
		public Picture AddPicture(int upperLeftRow, int upperLeftColumn, Stream stream, int widthScale, int heightScale)
		{
			MemoryStream data = new MemoryStream();
			stream.CopyTo(data);
			int width;
			int height;
			data.Position = 0;
			using (Image image = Image.FromStream(data))
			{
				width = image.Width * widthScale / 100;
				height = image.Height * heightScale / 100;
			}
			Picture picture = (Picture)this.AddShape(MsoDrawingType.Picture, upperLeftRow, 0, upperLeftColumn, 0, height, width);
			this.SetImage(picture, data);
			return picture;
		}

		private void SetImage(Picture picture, Stream data)
		{
			if (data != null)
			{
				data.Position = 0;
				picture.SetImageIndex(this.worksheets.GetPictureStore().AddImage(data));
			}
		}

		/// <summary>
		/// Adds a picture that shows the file at sourceFullName; the file joins the collection's
		/// linked files.
		/// </summary>
		internal Shape AddLinkedPicture(int upperLeftRow, int upperLeftColumn, int height, int width, string sourceFullName)
		{
			Shape picture = this.AddShape(MsoDrawingType.Picture, upperLeftRow, 0, upperLeftColumn, 0, height, width);
			if (this.references == null)
			{
				this.references = new ArrayList();
			}
			ReferenceInfo reference = new ReferenceInfo();
			reference.Path = sourceFullName;
			this.references.Add(reference);
			return picture;
		}

		/// <summary>
		/// Adds a shape anchored to two cells, the offsets in pixels inside them.
		/// </summary>
		internal Shape AddAnchoredShape(MsoDrawingType type, PlacementType placement, int upperRow, int upperRowOffset, int upperColumn, int upperColumnOffset, int lowerRow, int lowerRowOffset, int lowerColumn, int lowerColumnOffset, Stream imageData)
		{
			Shape shape = this.CreateDrawing(type);
			this.CvoxSeTcn(shape);
			shape.SetMarkupAnchor(upperRow, upperRowOffset, upperColumn, upperColumnOffset, lowerRow, lowerRowOffset, lowerColumn, lowerColumnOffset);
			shape.Placement = placement;
			if (shape is Picture)
			{
				this.SetImage((Picture)shape, imageData);
			}
			return shape;
		}

		/// <summary>
		/// AddAnchoredShape with the picture's image as bytes (null for none).
		/// </summary>
		internal Shape Y4e96QFSu(MsoDrawingType type, PlacementType placement, int upperRow, int upperRowOffset, int upperColumn, int upperColumnOffset, int lowerRow, int lowerRowOffset, int lowerColumn, int lowerColumnOffset, byte[] imageData)
		{
			return this.AddAnchoredShape(type, placement, upperRow, upperRowOffset, upperColumn, upperColumnOffset, lowerRow, lowerRowOffset, lowerColumn, lowerColumnOffset, imageData == null ? null : new MemoryStream(imageData));
		}

		internal Shape AddAnchoredAutoShape(AutoShapeType type, int upperRow, int upperRowOffset, int upperColumn, int upperColumnOffset, int lowerRow, int lowerRowOffset, int lowerColumn, int lowerColumnOffset)
		{
			Shape shape = new CellsDrawing(this, type);
			this.CvoxSeTcn(shape);
			shape.SetMarkupAnchor(upperRow, upperRowOffset, upperColumn, upperColumnOffset, lowerRow, lowerRowOffset, lowerColumn, lowerColumnOffset);
			return shape;
		}

		/// <summary>
		/// Adds a shape placed in pixels from the sheet's upper left corner, moving and sizing
		/// with no cell.
		/// </summary>
		internal Shape AddFreeFloatingShape(MsoDrawingType type, int top, int left, int height, int width, Stream imageData, bool isOriginalSize)
		{
			Shape shape = this.CreateDrawing(type);
			this.CvoxSeTcn(shape);
			shape.SetBounds(left, top, width, height);
			shape.Placement = PlacementType.FreeFloating;
			if (shape is Picture)
			{
				this.SetImage((Picture)shape, imageData);
			}
			return shape;
		}

		internal Shape AddFreeFloatingAutoShape(AutoShapeType type, int top, int left, int height, int width)
		{
			Shape shape = new CellsDrawing(this, type);
			this.CvoxSeTcn(shape);
			shape.SetBounds(left, top, width, height);
			shape.Placement = PlacementType.FreeFloating;
			return shape;
		}

		/// <summary>
		/// Adds a shape to a chart, placed by its edges in 1/4000 of the chart.
		/// </summary>
		internal Shape AddShapeInChart(MsoDrawingType type, PlacementType placement, int left, int top, int right, int bottom)
		{
			Shape shape = this.CreateDrawing(type);
			this.CvoxSeTcn(shape);
			shape.SetBounds(left, top, right - left, bottom - top);
			shape.Placement = placement;
			return shape;
		}

		/// <summary>
		/// Adds an auto shape to a chart, placed in 1/4000 of the chart.
		/// </summary>
		internal Shape AddAutoShapeInChart(AutoShapeType type, int top, int left, int height, int width)
		{
			Shape shape = new CellsDrawing(this, type);
			this.CvoxSeTcn(shape);
			shape.SetBounds(left, top, width, height);
			return shape;
		}

		#endregion

		#region Removing

		/// <summary>
		/// Removes the shape, the shapes of its group and what it shows in the sheet: a chart
		/// leaves the sheet's charts and a comment shape its comment.
		/// </summary>
		internal void RemoveShape(Shape shape)
		{
			this.InnerList.Remove(shape);
			if (shape is GroupShape)
			{
				foreach (Shape child in ((GroupShape)shape).GetGroupedShapes())
				{
					this.RemoveShape(child);
				}
			}
			if (!(this.owner is Worksheet))
			{
				return;
			}
			if (shape is ChartShape)
			{
				this.worksheet.Charts.RemoveChart(((ChartShape)shape).GetChart());
			}
			else if (shape is CommentShape)
			{
				this.worksheet.Comments.RemoveComment(((CommentShape)shape).method_69());
			}
			else if (shape is TextBox)
			{
				((IList)this.worksheet.TextBoxes).Remove(shape);
			}
			else if (shape is CheckBox)
			{
				((IList)this.worksheet.CheckBoxes).Remove(shape);
			}
			else if (shape is OleObject)
			{
				((IList)this.worksheet.OleObjects).Remove(shape);
			}
		}

		public void Remove(Shape shape)
		{
			this.RemoveShape(shape);
		}

		internal void yOPDtlRah(int index)
		{
			this.RemoveShape(this[index]);
		}

		/// <summary>
		/// Removes the shape with the object id (a drop-down that a reader met again as a pivot
		/// table's page field; the table's own drop-down is made when the file is saved).
		/// </summary>
		internal void gqwW0lPE0(int objectId)
		{
			for (int i = this.Count - 1; i >= 0; i--)
			{
				if (this[i].GetObjectId() == objectId)
				{
					this.RemoveShape(this[i]);
					break;
				}
			}
		}

		#endregion

		/// <summary>
		/// Gives the formulas of the shapes new defined-name indexes.
		/// </summary>
		internal void RemapNames(Hashtable indexMap)
		{
			foreach (Shape shape in this.InnerList)
			{
				byte[] data = shape.GetLinkedCellName();
				if (data != null)
				{
					FormulaReferenceShifting.FormulaEvaluator.RemapNameReferences(data, -1, data.Length - 1, indexMap, this.worksheets);
				}
			}
		}
	}
}
