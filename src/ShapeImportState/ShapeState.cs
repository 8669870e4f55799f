namespace ShapeImportState
{
	internal class ShapeState
	{
		internal string sourceText;
		internal string sheetName;
		internal int rowIndex;
		internal int columnIndex;
		internal string functionName;
		internal string argumentText;
		internal int sheetIndex;
		internal string referenceText;
		internal bool isVolatile;
		internal global::FieldSelector extraData;
		/// <summary>
		/// The name and the second id (its type) that a legacy drawing gave the shape; the writers
		/// give them back and find the shape by them.
		/// </summary>
		internal string fco;
		internal string hPNZtWh3q;
		/// <summary>
		/// The index a legacy drawing stored for the shape; -1 while it gave none.
		/// </summary>
		internal int wAEumC8rb = -1;
		private int order;
		private int shapeId;
		private string anchorKind;
		private string id;
		/// <summary>
		/// Row and sheet index start at -1 to mean unset; column index stays 0.
		/// </summary>
		internal ShapeState()
		{
			rowIndex = -1;
			sheetIndex = -1;
		}
		/// <summary>
		/// extraData stays null unless createExtraData is true.
		/// </summary>
		internal ShapeState(bool createExtraData)
		{
			rowIndex = -1;
			sheetIndex = -1;
			if(createExtraData)
				extraData = new global::FieldSelector();
		}
		/// <summary>
		/// The shape's place among the drawing's shapes.
		/// </summary>
		internal int Order
		{
			get { return order; }
			set { order = value; }
		}
		/// <summary>
		/// The shape's markup as read, kept for shapes that are written back unchanged.
		/// </summary>
		internal string SourceXml
		{
			get { return sourceText; }
			set { sourceText = value; }
		}
		internal int ShapeId
		{
			get { return shapeId; }
			set { shapeId = value; }
		}
		/// <summary>
		/// The name of the anchor element that held the shape.
		/// </summary>
		internal string AnchorKind
		{
			get { return anchorKind; }
			set { anchorKind = value; }
		}
		internal string Id
		{
			get { return id; }
			set { id = value; }
		}
		/// <summary>
		/// The fields of the shape's markup that the importer kept.
		/// </summary>
		internal global::FieldSelector Fields
		{
			get { return extraData; }
		}
	}
}
