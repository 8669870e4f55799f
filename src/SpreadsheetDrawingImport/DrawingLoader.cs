/*
 * Turns a run of spreadsheet drawing records into shape objects for a worksheet or a chart.
 * ReadDrawingObjects reads the drawing header and gathers each shape's drawing bytes across
 * continuation records. It then loads the object record that follows and hands both to
 * CreateShape. CreateShape builds the matching shape type, lets ReadShapeContainer parse its
 * anchor, property tables and group headers, and then reads the text record or the object
 * sub-records for the types that have them. All methods share one stream cursor and one current
 * record (recordType, recordData, recordLength), which LoadNextRecord refreshes, so each helper
 * depends on the position the previous one left. Open groups wait on groupStack until
 * AttachToGroup finds them complete and rescales their children's anchors.
 */
namespace SpreadsheetDrawingImport
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Text;
    using Aspose.Cells;
    using Aspose.Cells.Charts;
    using Aspose.Cells.Drawing;
    using ChartSheetBinding;
    using LinkModel;
    using NameModels;
    using pK3WU5A9kR0kfGOK2vU;
    using ShapePropertyValueKinds;
    using Resources2;
    using RichTextFormatting;
    using ExternalLinkTargets;
    using RecordPlacement;
    using Shapes.Properties;
    using Spreadsheet.Import;
    using Streams;
    using TextCodec;
    using tI7KrWAu8oiGkpTAkfD;

    /// <summary>
    /// Reads one drawing block per call of ReadDrawingObjects. That method must run before the
    /// other readers, because it is the one that creates groupStack, and CreateShape,
    /// ReadShapeContainer and AttachToGroup all index into it.
    /// </summary>
    internal class DrawingLoader
    {
        /// <summary>
        /// Loads one record body from stream. LoadNextRecord copies that body and its length into
        /// recordData and recordLength.
        /// </summary>
        private SheetRecordReader recordReader;
        /// <summary>
        /// Two-byte scratch buffer passed to every ReadUInt16 call on stream.
        /// </summary>
        private byte[] shortBuffer;
        /// <summary>
        /// Shared cursor. When a record belongs to the caller, methods seek back by 2 (type word
        /// only) or by 4 (type and length words), so the next reader finds that record unread.
        /// </summary>
        private MemoryReader stream;
        /// <summary>
        /// Type word most recently read from stream. Almost every method overwrites it, so it only
        /// describes the record just peeked.
        /// </summary>
        private ushort recordType;
        /// <summary>
        /// Body of the last record loaded by LoadNextRecord. CreateShape passes it to
        /// ReadShapeContainer as the object record, so it must hold the type 0x5D record at that
        /// moment.
        /// </summary>
        private byte[] recordData;
        /// <summary>
        /// Valid length of recordData. Offsets into the current record are checked against this
        /// value.
        /// </summary>
        private ushort recordLength;
        private WorksheetCollection worksheets;
        private Worksheet worksheet;
        /// <summary>
        /// Collection that new shapes are built in and added to. It is replaced when a drawing
        /// header is read; otherwise ReadDrawingObjects falls back to worksheet.Shapes.
        /// </summary>
        private ShapeCollection shapes;
        /// <summary>
        /// Either a Chart or a Worksheet. IsOwnerChart and SetShapes branch on its runtime type,
        /// and chart owners skip registration in the worksheet's typed collections.
        /// </summary>
        private object owner;
        /// <summary>
        /// True only when a name lookup on a worksheet owner returned a range. ComboBox creation
        /// checks it together with filterRange.
        /// </summary>
        private bool hasFilterRange;
        private Aspose.Cells.Range filterRange;
        /// <summary>
        /// Groups whose containers are still open, with the innermost group last.
        /// ReadShapeContainer pushes onto it and AttachToGroup pops from it.
        /// </summary>
        private ArrayList groupStack;

        /// <summary>
        /// Stores the shared reader, stream and owner. groupStack is not created here but on the
        /// first ReadDrawingObjects call.
        /// </summary>
        internal DrawingLoader(SheetRecordReader reader, MemoryReader input, WorksheetCollection sheets, Worksheet sheet, object parent)
        {
            this.recordReader = reader;
            this.stream = input;
            // Reused for every two-byte read, so no buffer is allocated per read.
            this.shortBuffer = new byte[2];
            this.worksheet = sheet;
            this.worksheets = sheets;
            this.owner = parent;
        }

        /// <summary>
        /// Charts host their own drawings. Callers use this to avoid adding chart-owned shapes to
        /// the worksheet's CheckBoxes, Charts, TextBoxes, OleObjects and Pictures collections.
        /// </summary>
        internal bool IsOwnerChart()
        {
            return (this.owner is Chart);
        }

        /// <summary>
        /// Reads drawing records until a record of another type appears, then leaves that record
        /// unread for the caller. Each pass of the loop either skips a type 0x7f block, consumes a
        /// drawing header, stores solver data and returns, or builds one shape from the drawing
        /// bytes plus the following type 0x5D record. Created shapes are added to shapes and
        /// attached to any open group.
        /// </summary>
        internal void ReadDrawingObjects()
        {
            if (this.groupStack == null)
            {
                this.groupStack = new ArrayList();
            }
            // The caller has already read the type word of the first drawing record, so the cursor
            // steps back 2 bytes and the loop reads that word again.
            this.stream.SeekFromCurrent(-2);
            this.hasFilterRange = false;
            this.filterRange = null;
            // The filter range is looked up only for worksheet owners. The name is found by the
            // string FeatureFlags returns for its key together with the sheet index. ComboBox
            // creation later compares anchors against this range.
            if (!this.IsOwnerChart())
            {
                Name name = this.worksheets.Names.SF9q1prHW(FeatureFlags.IUuZohKNx(0x8c746), this.worksheet.Index);
                if (name != null)
                {
                    this.filterRange = name.GetRange();
                    if (this.filterRange != null)
                    {
                        this.hasFilterRange = true;
                    }
                }
            }
            while (true)
            {
                this.recordType = this.stream.ReadUInt16(this.shortBuffer);
                // A type 0x7f record carries an image size at offset 4. The first record holds
                // recordLength - 4 bytes of it, and the following records are skipped whole until
                // the size is covered. Example: size 10000 and recordLength 8228 leave 1776 bytes;
                // each following header's length is skipped and subtracted until the count reaches
                // zero or below.
                if (this.recordType == 0x7f)
                {
                    this.LoadNextRecord();
                    int imageSize = BitConverter.ToInt32(this.recordData, 4);
                    for (int left = imageSize - (this.recordLength - 4); left > 0; )
                    {
                        this.recordType = this.stream.ReadUInt16(this.shortBuffer);
                        int length = this.stream.ReadUInt16(this.shortBuffer);
                        this.stream.SeekFromCurrent(length);
                        left -= length;
                    }
                    continue;
                }
                // Any type other than 60 or 0xEC ends the drawing block. Stepping back 2 bytes
                // hands that record back to the caller unread.
                if ((this.recordType != 60) && (this.recordType != 0xec))
                {
                    this.stream.SeekFromCurrent(-2);
                    return;
                }
                this.LoadNextRecord();
                int offset = 0;
                // Bytes 2 and 3, read little-endian, form id 0xF002. That marks the start of a new
                // drawing, so a new ShapeCollection is made for the owner.
                if ((this.recordData[2] == 2) && (this.recordData[3] == 240))
                {
                    // The instance bits of the header at offset 8 (the upper 12 bits of its first
                    // word) give the drawing id. Example: word 0x0010 >> 4 = 1.
                    int drawingId = BitConverter.ToInt16(this.recordData, offset + 8) >> 4;
                    this.shapes = new ShapeCollection(this.worksheets, this.worksheet, this.worksheets.method_84(), this.owner, drawingId);
                    // The highest drawing id seen so far is kept through method_2 and method_3 on
                    // the external part, so larger ids raise that stored value.
                    if (drawingId > this.worksheets.method_84().GetExternalPart().method_2())
                    {
                        this.worksheets.method_84().GetExternalPart().method_3((ushort) drawingId);
                    }
                    this.SetShapes(this.shapes);
                    // Skips both 8-byte headers (container and id record). The two int32 values
                    // that follow at offsets 16 and 20 go to the drawing context.
                    offset += 0x10;
                    this.shapes.GetDrawingContext().method_2().method_2(BitConverter.ToInt32(this.recordData, offset));
                    this.shapes.GetDrawingContext().method_2().method_4(BitConverter.ToInt32(this.recordData, offset + 4));
                    offset += 8;
                    ushort recordId;
                    // Walks the remaining child records of the header. 0xF120 blocks are copied
                    // whole; 0xF003 and every other id are skipped by their length. The loop stops
                    // at the first 0xF003 or at the end of the record.
                    do
                    {
                        recordId = BitConverter.ToUInt16(this.recordData, offset + 2);
                        switch (recordId)
                        {
                            case 0xf003:
                                // For 0xF003 the container header is skipped, and then the whole
                                // first record inside it (its 8-byte header plus its length).
                                // offset then points at the first shape's own data.
                                offset += 8;
                                offset += 8 + BitConverter.ToInt32(this.recordData, offset + 4);
                                break;

                            case 0xf120:
                            {
                                // The block copy includes the 8-byte header. EnsureInRange throws
                                // before Array.Copy if the declared length runs past the record.
                                int blockSize = 8 + BitConverter.ToInt32(this.recordData, offset + 4);
                                EnsureInRange(this.recordData, offset, blockSize);
                                byte[] sourceArray = new byte[blockSize];
                                Array.Copy(this.recordData, offset, sourceArray, 0, sourceArray.Length);
                                this.shapes.GetDrawingContext().method_3().FdBVBjarm = sourceArray;
                                offset += sourceArray.Length;
                                break;
                            }
                            case 0xf118:
                            default:
                                offset += 8 + BitConverter.ToInt32(this.recordData, offset + 4);
                                break;
                        }
                    }
                    while ((recordId != 0xf003) && (offset < this.recordLength));
                }
                // The header used the whole record, so no shape data is left here, and the loop
                // reads the next record.
                if (offset >= this.recordLength)
                {
                    continue;
                }
                if (this.shapes == null)
                {
                    this.shapes = this.worksheet.Shapes;
                }
                // Child id 0xF005 (bytes 5 and 0xF0) holds solver data, which ends the drawing
                // block. The block may span continuation records, so CopyContinued gathers it, and
                // the method returns without building a shape.
                if ((this.recordData[offset + 2] == 5) && (this.recordData[offset + 3] == 240))
                {
                    int solverSize = BitConverter.ToInt32(this.recordData, offset + 4) + 8;
                    if (solverSize != 0)
                    {
                        byte[] solverData = new byte[solverSize];
                        this.CopyContinued(0, offset, solverData, 0, solverSize);
                        this.shapes.GetDrawingContext().method_6().gaa = solverData;
                    }
                    return;
                }
                // Copies the rest of this record, then appends each following type 60 or 0xEC
                // record. The result holds one shape's drawing bytes, however many records they
                // were split into.
                byte[] destinationArray = new byte[this.recordLength - offset];
                Array.Copy(this.recordData, offset, destinationArray, 0, this.recordLength - offset);
                this.recordType = this.stream.ReadUInt16(this.shortBuffer);
                while ((this.recordType == 60) || (this.recordType == 0xec))
                {
                    this.LoadNextRecord();
                    // Each appended record grows the buffer by recordLength. Example: 40 leftover
                    // bytes plus a 100-byte continuation give a 140-byte buffer.
                    byte[] buffer = new byte[destinationArray.Length + this.recordLength];
                    Array.Copy(destinationArray, 0, buffer, 0, destinationArray.Length);
                    Array.Copy(this.recordData, 0, buffer, destinationArray.Length, this.recordLength);
                    destinationArray = buffer;
                    this.recordType = this.stream.ReadUInt16(this.shortBuffer);
                }
                // Each shape's drawing bytes must be followed by a type 0x5D object record.
                // Without one, the cursor steps back and the method returns before any shape is
                // built.
                if (this.recordType != 0x5d)
                {
                    this.stream.SeekFromCurrent(-2);
                    return;
                }
                // Loading the type 0x5D record here matters: recordData is passed on as the object
                // record, and its byte 4 selects the drawing type.
                this.LoadNextRecord();
                Shape item = this.CreateShape(destinationArray, 0, this.GetDrawingType(this.recordData[4]));
                // CreateShape returns null for a ComboBox matched against the filter range, and
                // such a shape is neither added nor grouped.
                if (item != null)
                {
                    this.shapes.XqfMmquQ1(item, null);
                    this.AttachToGroup(item);
                }
            }
        }

        /// <summary>
        /// Builds the shape for one object type and reads its drawing bytes from data through
        /// ReadShapeContainer. It then reads the text record or the object sub-records where that
        /// type has them. read is the byte count ReadShapeContainer had left; several types read
        /// text or a following drawing record only when it is nonzero. Types with no case
        /// (DialogBox, Unknown) get a plain Shape without any reading.
        /// </summary>
        private Shape CreateShape(byte[] data, int offset, MsoDrawingType type)
        {
            Shape shape = null;
            int read = 0;
            switch (type)
            {
                case MsoDrawingType.CheckBox:
                {
                    CheckBox checkBox = new CheckBox(this.shapes);
                    if (!this.IsOwnerChart())
                    {
                        this.worksheet.CheckBoxes.fht(checkBox);
                    }
                    shape = checkBox;
                    // ReadShapeContainer can return a different object (a GroupShape or a
                    // Picture), so shape is reassigned from its result rather than kept as
                    // checkBox.
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    // The true flag makes ReadTextObject first skip one drawing or continuation
                    // record before it looks for the text record.
                    this.ReadTextObject(shape, checkBox.GetTextBody(), true);
                    this.ApplyCheckBoxData(checkBox);
                    break;
                }
                case MsoDrawingType.RadioButton:
                {
                    RadioButton radioButton = new RadioButton(this.shapes);
                    shape = radioButton;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    this.ReadTextObject(shape, radioButton.GetTextBody(), true);
                    this.ApplyRadioButtonData(radioButton);
                    break;
                }
                case MsoDrawingType.Label:
                {
                    Aspose.Cells.Drawing.Label label = new Aspose.Cells.Drawing.Label(this.shapes);
                    shape = label;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    this.ReadTextObject(shape, label.GetTextBody(), true);
                    break;
                }
                case MsoDrawingType.Spinner:
                {
                    Spinner spinner = new Spinner(this.shapes);
                    shape = spinner;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    break;
                }
                case MsoDrawingType.ScrollBar:
                {
                    ScrollBar bar = new ScrollBar(this.shapes);
                    shape = bar;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    break;
                }
                case MsoDrawingType.ListBox:
                {
                    ListBox listBox = new ListBox(this.shapes);
                    shape = listBox;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    this.ApplyListBoxData(listBox);
                    break;
                }
                case MsoDrawingType.GroupBox:
                {
                    GroupBox groupBox = new GroupBox(this.shapes);
                    shape = groupBox;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    this.ReadTextObject(shape, groupBox.GetTextBody(), true);
                    break;
                }
                case MsoDrawingType.ComboBox:
                {
                    ComboBox comboBox = new ComboBox(this.shapes);
                    shape = comboBox;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    // The check runs only for top-level combo boxes on a worksheet with a filter
                    // range. When the anchor fields match the range's cell area as compared below,
                    // null is returned, so the shape is left out.
                    if ((this.filterRange != null) && (this.hasFilterRange && (this.groupStack.Count == 0)))
                    {
                        PlacementOptions placement = shape.GetAnchorData().GetChildPlacement();
                        if (((placement.GetColumnIndex() == this.filterRange.GetCellArea().StartRow) && (placement.GetRowIndex() == (this.filterRange.GetCellArea().StartRow + 1))) && ((((placement.GetHeight() - placement.GetWidth()) >= 1) && (placement.GetHeight() <= (this.filterRange.GetCellArea().EndColumn + 1))) && (placement.GetWidth() >= this.filterRange.GetCellArea().StartColumn)))
                        {
                            return null;
                        }
                    }
                    this.ApplyComboBoxData(comboBox);
                    break;
                }
                case MsoDrawingType.Comment:
                {
                    Comment comment = new Comment(this.worksheet.Comments);
                    this.worksheet.Comments.KajZ6me8u(comment);
                    shape = comment.CommentShape;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    this.ReadTextObject(shape, comment.GetTextBody(), true);
                    break;
                }
                case MsoDrawingType.CellsDrawing:
                {
                    CellsDrawing drawing = new CellsDrawing(this.shapes);
                    shape = drawing;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    // A nonzero remainder means data for this shape continues in the next drawing
                    // record, which ReadFollowingDrawingRecord reads; it may return a different
                    // shape.
                    if (read != 0)
                    {
                        shape = this.ReadFollowingDrawingRecord(shape);
                    }
                    break;
                }
                case MsoDrawingType.Group:
                {
                    GroupShape groupShape = new GroupShape(this.shapes);
                    shape = groupShape;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    break;
                }
                case MsoDrawingType.Line:
                {
                    LineShape lineShape = new LineShape(this.shapes);
                    shape = lineShape;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    break;
                }
                case MsoDrawingType.Rectangle:
                {
                    RectangleShape rectangle = new RectangleShape(this.shapes);
                    shape = rectangle;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    if (read != 0)
                    {
                        this.ReadTextObject(shape, rectangle.GetTextBody(), true);
                    }
                    break;
                }
                case MsoDrawingType.Oval:
                {
                    Oval oval = new Oval(this.shapes);
                    shape = oval;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    if (read != 0)
                    {
                        shape = this.ReadFollowingDrawingRecord(shape);
                    }
                    break;
                }
                case MsoDrawingType.Arc:
                {
                    ArcShape arc = new ArcShape(this.shapes);
                    shape = arc;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    if (read != 0)
                    {
                        this.ReadTextObject(shape, arc.GetTextBody(), true);
                    }
                    break;
                }
                case MsoDrawingType.Chart:
                {
                    // The chart is created against the worksheet found at this sheet's index. A
                    // ChartBinder over the same reader and stream then reads the chart's own
                    // records that follow the object record.
                    Chart chart = new Chart(this.worksheets[this.worksheet.Index], this.shapes);
                    if (!this.IsOwnerChart())
                    {
                        this.worksheet.Charts.QM0wZBEgM(chart);
                    }
                    shape = chart.ChartObject;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    ChartBinder binder = new ChartBinder(this.recordReader, this.stream, this.worksheets, this.worksheet);
                    binder.fgl(chart);
                    break;
                }
                case MsoDrawingType.TextBox:
                {
                    TextBox textBox = new TextBox(this.shapes);
                    if (!this.IsOwnerChart())
                    {
                        this.worksheet.TextBoxes.gad(textBox);
                    }
                    shape = textBox;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    if (read > 0)
                    {
                        this.ReadTextObject(shape, textBox.GetTextBody(), true);
                    }
                    break;
                }
                case MsoDrawingType.Button:
                {
                    Button button = new Button(this.shapes);
                    shape = button;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    this.ReadTextObject(shape, button.GetTextBody(), true);
                    break;
                }
                case MsoDrawingType.Picture:
                {
                    Picture picture = new Picture(this.shapes);
                    shape = picture;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    this.ApplyPictureData(picture);
                    // A picture whose object sub-records carry embedded-object data is replaced by
                    // an OleObject. It keeps the base shape data and object id and is registered
                    // in OleObjects rather than Pictures.
                    if (this.HasOleStorage(shape))
                    {
                        OleObject oleObject = new OleObject(this.shapes);
                        CopyOptions copyOption = new CopyOptions(true);
                        oleObject.CopyBaseFrom(shape, copyOption);
                        oleObject.SetObjectId(shape.GetObjectId());
                        shape = oleObject;
                        if (!this.IsOwnerChart())
                        {
                            this.worksheet.OleObjects.eTONKwuqd(oleObject);
                        }
                        oleObject.method_70(true);
                        this.ApplyOleObjectData(oleObject);
                    }
                    else if (!this.IsOwnerChart())
                    {
                        this.worksheet.Pictures.Tw6N0I2t9(picture);
                    }
                    break;
                }
                case MsoDrawingType.Polygon:
                {
                    PolygonDrawings.FormControlShape control = new PolygonDrawings.FormControlShape(this.shapes);
                    shape = control;
                    shape = this.ReadShapeContainer(out read, shape, data, 0, this.recordData);
                    break;
                }
                default:
                    // The data is not parsed for these types, so their drawing bytes are dropped.
                    shape = new Shape(this.shapes, type, this.shapes);
                    break;
            }
            return shape;
        }

        /// <summary>
        /// Adds a shape to the innermost open group and closes every group whose method_70() has
        /// reached zero, working outward from the innermost. For each group it closes, it converts
        /// each child's anchor into a position relative to the group and removes the group from
        /// groupStack.
        /// </summary>
        private void AttachToGroup(Shape a)
        {
            if (this.groupStack.Count != 0)
            {
                int count = this.groupStack.Count;
                // A group pushes itself onto groupStack in ReadShapeContainer, so the top entry is
                // the group itself. It is attached to the entry below it, and only when such an
                // entry exists.
                if (a.MsoDrawingType == MsoDrawingType.Group)
                {
                    count--;
                    if (count > 0)
                    {
                        ((GroupShape) this.groupStack[count - 1]).VMBuWCtpe(a);
                    }
                }
                else
                {
                    ((GroupShape) this.groupStack[count - 1]).VMBuWCtpe(a);
                }
                // The scan stops at the first group whose method_70() is nonzero, so an enclosing
                // group that still has bytes to read stays open.
                for (int i = count - 1; i >= 0; i--)
                {
                    if (((GroupShape) this.groupStack[i]).method_70() != 0)
                    {
                        break;
                    }
                    GroupShape group = (GroupShape) this.groupStack[i];
                    ArrayList children = group.method_73();
                    bool grown = false;
                    double scaleX = 1.0;
                    double scaleY = 1.0;
                    // Only top-level groups with a nonzero size are grown. Extents are origin plus
                    // size: child Left + Bottom horizontally and Top + Right vertically, because
                    // 0xF00F stores the width in Bottom and the height in Right.
                    if (!group.IsInGroup() && ((group.Width != 0) && (group.Height != 0)))
                    {
                        int extentX = group.GetGroupTransform().xKsuHnYSH + group.GetGroupTransform().dyi;
                        int extentY = group.GetGroupTransform().xCN87pQJT + group.GetGroupTransform().cGkdhH6P9;
                        for (int j = 0; j < children.Count; j++)
                        {
                            Shape child = (Shape) children[j];
                            int childExtentX = child.GetAnchorData().GetChildPlacement().GetBottom() + child.GetAnchorData().GetChildPlacement().GetLeft();
                            if (childExtentX > extentX)
                            {
                                extentX = childExtentX;
                            }
                            int childExtentY = child.GetAnchorData().GetChildPlacement().GetRight() + child.GetAnchorData().GetChildPlacement().GetTop();
                            if (childExtentY > extentY)
                            {
                                extentY = childExtentY;
                            }
                        }
                        // A group grows only when a child reaches more than 10 units past its
                        // stored extent. Example: origin 0 and width 1000 with a child at Left 900
                        // and Bottom 200 give an extent of 1100, above 1010. The width becomes
                        // 1100 and scaleX 1.1.
                        grown = (extentX > ((group.GetGroupTransform().xKsuHnYSH + group.GetGroupTransform().dyi) + 10)) || (extentY > ((group.GetGroupTransform().xCN87pQJT + group.GetGroupTransform().cGkdhH6P9) + 10));
                        if (grown)
                        {
                            double newWidth = extentX - group.GetGroupTransform().dyi;
                            scaleX = newWidth / group.GetGroupTransform().xKsuHnYSH;
                            double newHeight = extentY - group.GetGroupTransform().cGkdhH6P9;
                            scaleY = newHeight / group.GetGroupTransform().xCN87pQJT;
                            group.GetGroupTransform().xKsuHnYSH = extentX - group.GetGroupTransform().dyi;
                            group.GetGroupTransform().xCN87pQJT = extentY - group.GetGroupTransform().cGkdhH6P9;
                        }
                    }
                    // Each child anchor is mapped onto a 0 to 4000 scale of the group's box,
                    // rounded by adding 0.5. Example: origin 1000 and width 2000 turn Left 1500
                    // into 500/2000*4000 = 1000, and Bottom 500 into 1000. A negative Left is
                    // clamped to 0.
                    for (int k = 0; k < children.Count; k++)
                    {
                        Shape child = (Shape) children[k];
                        child.GetAnchorData().GetChildPlacement().SetLeft((int) ((((child.GetAnchorData().GetChildPlacement().GetLeft() - group.GetGroupTransform().dyi) / ((double) group.GetGroupTransform().xKsuHnYSH)) * 4000.0) + 0.5));
                        if (child.GetAnchorData().GetChildPlacement().GetLeft() < 0)
                        {
                            child.GetAnchorData().GetChildPlacement().SetLeft(0);
                        }
                        child.GetAnchorData().GetChildPlacement().SetTop((int) ((((child.GetAnchorData().GetChildPlacement().GetTop() - group.GetGroupTransform().cGkdhH6P9) / ((double) group.GetGroupTransform().xCN87pQJT)) * 4000.0) + 0.5));
                        child.GetAnchorData().GetChildPlacement().SetBottom((int) (((child.GetAnchorData().GetChildPlacement().GetBottom() / ((double) group.GetGroupTransform().xKsuHnYSH)) * 4000.0) + 0.5));
                        child.GetAnchorData().GetChildPlacement().SetRight((int) (((child.GetAnchorData().GetChildPlacement().GetRight() / ((double) group.GetGroupTransform().xCN87pQJT)) * 4000.0) + 0.5));
                    }
                    // The group's own Width and Height grow by the same factors used to extend its
                    // coordinate box, so the children keep their size on the sheet.
                    if (grown && !group.IsInGroup())
                    {
                        group.Width = (int) (group.Width * scaleX);
                        group.Height = (int) (group.Height * scaleY);
                    }
                    this.groupStack.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Maps the object type byte of a type 0x5D record (recordData[4]) to a drawing type. Both
        /// 6 and 13 map to TextBox. Bytes without a case (10, 21 to 24, 26 to 28 and anything above
        /// 30) throw ArgumentException, which ends the read.
        /// </summary>
        internal MsoDrawingType GetDrawingType(byte objectType)
        {
            switch (objectType)
            {
                case 0:
                    return MsoDrawingType.Group;

                case 1:
                    return MsoDrawingType.Line;

                case 2:
                    return MsoDrawingType.Rectangle;

                case 3:
                    return MsoDrawingType.Oval;

                case 4:
                    return MsoDrawingType.Arc;

                case 5:
                    return MsoDrawingType.Chart;

                case 7:
                    return MsoDrawingType.Button;

                case 8:
                    return MsoDrawingType.Picture;

                case 9:
                    return MsoDrawingType.Polygon;

                case 11:
                    return MsoDrawingType.CheckBox;

                case 12:
                    return MsoDrawingType.RadioButton;

                case 6:
                case 13:
                    return MsoDrawingType.TextBox;

                case 14:
                    return MsoDrawingType.Label;

                case 15:
                    return MsoDrawingType.DialogBox;

                case 0x10:
                    return MsoDrawingType.Spinner;

                case 0x11:
                    return MsoDrawingType.ScrollBar;

                case 0x12:
                    return MsoDrawingType.ListBox;

                case 0x13:
                    return MsoDrawingType.GroupBox;

                case 20:
                    return MsoDrawingType.ComboBox;

                case 0x19:
                    return MsoDrawingType.Comment;

                case 0x1d:
                    return MsoDrawingType.Unknown;

                case 30:
                    return MsoDrawingType.CellsDrawing;
            }
            throw new ArgumentException(FeatureFlags.IUuZohKNx(0x8c768));
        }

        /// <summary>
        /// Splits the tail of an object record, starting at b, into sub-records, each made of a
        /// type byte at b, a uint16 size at b + 2 and size bytes of data. Each is copied with its
        /// 4-byte header. Example: a 30-byte array at b 22 with size 4 yields one 8-byte entry, and
        /// the loop ends at 30. A type 0x13 entry takes the whole rest of the array, plus following
        /// continuation records when its size ends exactly one byte before the end.
        /// </summary>
        internal ArrayList ReadContinuedRecords(byte[] a, int b)
        {
            ArrayList list = new ArrayList();
            byte[] array = null;
            int size = 0;
            while (b < a.Length)
            {
                if (a[b] == 0x13)
                {
                    size = BitConverter.ToUInt16(a, b + 2);
                    int total = a.Length - b;
                    // In this case the rest of the array, from b on, is stored as one entry
                    // without reading any further records.
                    if ((size == 0) || ((size + 4) >= total) || (((size + b) + 4) != (a.Length - 1)))
                    {
                        array = new byte[a.Length - b];
                        Array.Copy(a, b, array, 0, array.Length);
                        list.Add(array);
                        return list;
                    }
                    ArrayList continued = new ArrayList();
                    // Type 60 records are appended until another type appears, or until a record
                    // starts with bytes 0F 00 and then 04 or 02 with F0. That is a drawing header,
                    // so the cursor steps back over its 4 header bytes plus recordLength and
                    // leaves it for the drawing loop.
                    while (true)
                    {
                        this.recordType = this.stream.ReadUInt16(this.shortBuffer);
                        if (this.recordType != 60)
                        {
                            this.stream.SeekFromCurrent(-2);
                            break;
                        }
                        this.LoadNextRecord();
                        if (((this.recordLength > 4) && (this.recordData[0] == 15)) && ((this.recordData[1] == 0) && (((this.recordData[2] == 4) || (this.recordData[2] == 2)) && (this.recordData[3] == 240))))
                        {
                            this.stream.SeekFromCurrent(-(this.recordLength + 4));
                            break;
                        }
                        continued.Add(this.recordData);
                        total += this.recordLength;
                    }
                    // total was the tail length plus every appended record length. The tail is
                    // copied first, then each continuation is copied in the order it was read.
                    array = new byte[total];
                    Array.Copy(a, b, array, 0, a.Length - b);
                    total = a.Length - b;
                    for (int i = 0; i < continued.Count; i++)
                    {
                        byte[] buffer = (byte[]) continued[i];
                        Array.Copy(buffer, 0, array, total, buffer.Length);
                        total += buffer.Length;
                    }
                    list.Add(array);
                    return list;
                }
                // A trailing fragment too short to hold a size field ends the split.
                if ((b + 2) >= a.Length)
                {
                    return list;
                }
                size = BitConverter.ToUInt16(a, b + 2);
                array = new byte[size + 4];
                Array.Copy(a, b, array, 0, array.Length);
                list.Add(array);
                b += array.Length;
            }
            return list;
        }

        /// <summary>
        /// Reports whether a picture's object sub-records describe an embedded object. Only the
        /// first type 9 entry decides: it yields true when its size exceeds the formula length
        /// field plus 2 by exactly 4, and otherwise it returns the bit 1 flag from byte 4 of the
        /// last type 8 entry seen before it. Example: size 20 and formula length 14 give 20 - 16 =
        /// 4, so the result is true. Without a type 9 entry the result is false.
        /// </summary>
        internal bool HasOleStorage(Shape a)
        {
            ArrayList list = a.GetObjectRecord().R7EKYcb4F;
            bool flag = false;
            if ((list == null) || (list.Count == 0))
            {
                return false;
            }
            for (int i = 0; i < list.Count; i++)
            {
                byte[] buffer = (byte[]) list[i];
                if (buffer[0] == 9)
                {
                    int size = BitConverter.ToUInt16(buffer, 2);
                    int formulaSize = BitConverter.ToUInt16(buffer, 4) + 2;
                    if ((size - formulaSize) == 4)
                    {
                        return true;
                    }
                    return flag;
                }
                if ((buffer[0] == 8) && (buffer.Length > 4))
                {
                    flag = (buffer[4] & 2) != 0;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads embedded-object fields out of the object sub-records. Types 0 and 7 are dropped, 8
        /// sets the value read through method_71, 9 supplies ProgID, link and storage data, and
        /// every other type is kept. The kept list then replaces R7EKYcb4F, or null when nothing
        /// was kept. The early returns skip that replacement.
        /// </summary>
        internal void ApplyOleObjectData(OleObject a)
        {
            ArrayList list = a.GetObjectRecord().R7EKYcb4F;
            if ((list != null) && (list.Count != 0))
            {
                ArrayList list2 = new ArrayList();
                byte[] buffer = null;
                int offset = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    buffer = (byte[]) list[i];
                    switch (buffer[0])
                    {
                        case 0:
                        case 7:
                            continue;

                        case 8:
                            // Byte 4 of a type 8 entry is stored and then read back. Only the
                            // values 0, 1, 3, 5, 8 and 9 let parsing continue; any other value
                            // returns at once.
                            a.method_72(buffer[4]);
                            switch (a.method_71())
                            {
                                case 0:
                                case 1:
                                case 3:
                                case 5:
                                case 8:
                                case 9:
                                    continue;
                            }
                            return;

                        case 9:
                            break;

                        default:
                            list2.Add(buffer);
                            continue;
                    }
                    offset = 2;
                    int size = BitConverter.ToUInt16(buffer, 2);
                    switch (a.method_71())
                    {
                        case 3:
                        {
                            // For value 3 the formula length decides the layout. When length + 2
                            // equals size, the entry refers to an external link: the link index
                            // sits at byte 13 and a 1-based name index at byte 15. When length + 6
                            // equals size, it holds an inline ProgID, as in the other values.
                            // Example: size 20 and length 14 take the inline path.
                            int formulaSize = BitConverter.ToUInt16(buffer, offset + 2);
                            if ((formulaSize + 2) == size)
                            {
                                int linkIndex = BitConverter.ToInt16(buffer, 13);
                                int nameIndex = BitConverter.ToInt32(buffer, 15);
                                LinkTargetCollection links = this.worksheets.GetExternalLinks();
                                // The link index must fall inside the workbook's external link
                                // list. The link's file target is split into ProgID and source
                                // path only when FilePath() returns a value.
                                if (((links != null) && (links.Count != 0)) && ((linkIndex < links.Count) && (linkIndex >= 0)))
                                {
                                    LinkTarget target = links.Gi0KQbSth(linkIndex);
                                    if (target.FilePath() != null)
                                    {
                                        string progId;
                                        string path;
                                        target.SplitTarget(out progId, out path);
                                        a.ProgID = progId;
                                        a.SetSourcePath(path, true, false);
                                        a.method_90(linkIndex);
                                    }
                                    LinkedExternalName cell = (LinkedExternalName) target.Names()[nameIndex - 1];
                                    a.method_98(cell.method_3());
                                }
                                return;
                            }
                            if ((formulaSize + 6) != size)
                            {
                                return;
                            }
                            int num5 = BitConverter.ToUInt16(buffer, offset + 2);
                            offset = 0x12;
                            int num6 = BitConverter.ToUInt16(buffer, 0x12);
                            // Byte 0x14 is the string's encoding flag: 0 means 8-bit characters
                            // (one byte each) and any other value means UTF-16 (two bytes each).
                            // The character count is the uint16 at 0x12.
                            if (buffer[0x14] == 0)
                            {
                                a.ProgID = ByteStringDecoder.ReadCompressedChars(buffer, offset + 3, num6);
                            }
                            else
                            {
                                a.ProgID = Encoding.Unicode.GetString(buffer, offset + 3, num6 * 2);
                            }
                            // The int32 passed to method_98 sits right after the formula block:
                            // formula length + 6 bytes into the entry.
                            offset = num5 + 6;
                            a.method_98(BitConverter.ToInt32(buffer, offset));
                            continue;
                        }
                        case 0:
                        case 1:
                        case 5:
                        case 8:
                        case 9:
                        {
                            int num7 = BitConverter.ToUInt16(buffer, offset + 2);
                            offset = 0x12;
                            int num8 = BitConverter.ToUInt16(buffer, 0x12);
                            if (buffer[0x14] == 0)
                            {
                                a.ProgID = ByteStringDecoder.ReadCompressedChars(buffer, offset + 3, num8);
                            }
                            else
                            {
                                a.ProgID = Encoding.Unicode.GetString(buffer, offset + 3, num8 * 2);
                            }
                            offset = num7 + 6;
                            a.method_98(BitConverter.ToInt32(buffer, offset));
                            continue;
                        }
                    }
                }
                if (list2.Count > 0)
                {
                    a.GetObjectRecord().R7EKYcb4F = list2;
                }
                else
                {
                    a.GetObjectRecord().R7EKYcb4F = null;
                }
            }
        }

        /// <summary>
        /// Takes picture settings from the object sub-records. A type 8 entry whose byte 2 is 2
        /// stores byte 4, and values other than 0, 1, 3, 8 and 9 stop parsing. A type 9 entry with
        /// a nonzero length at offset 4 supplies the formula, built by ji294XGCB from the length at
        /// offset 6. Unlike the control readers, this method leaves R7EKYcb4F unchanged.
        /// </summary>
        internal void ApplyPictureData(Picture a)
        {
            ArrayList list = a.GetObjectRecord().R7EKYcb4F;
            if ((list != null) && (list.Count != 0))
            {
                for (int i = 0; i < list.Count; i++)
                {
                    byte[] buffer = (byte[]) list[i];
                    switch (buffer[0])
                    {
                        case 8:
                            if (buffer[2] != 2)
                            {
                                continue;
                            }
                            a.method_76(buffer[4]);
                            switch (a.method_75())
                            {
                                case 0:
                                case 1:
                                case 3:
                                case 8:
                                case 9:
                                    continue;
                            }
                            return;

                        case 9:
                        {
                            int num2 = BitConverter.ToUInt16(buffer, 4);
                            if (num2 == 0)
                            {
                                continue;
                            }
                            int num3 = BitConverter.ToUInt16(buffer, 6);
                            a.SetFormula(this.worksheets.method_4().ji294XGCB(12, num3, buffer, 0, 0, false));
                            // A formula beginning with the string FeatureFlags returns for this
                            // key loses its first character.
                            if ((a.GetFormula() != null) && a.GetFormula().StartsWith(FeatureFlags.IUuZohKNx(0x8c7a6)))
                            {
                                a.SetFormula(a.GetFormula().Substring(1));
                            }
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pulls check box state out of the object sub-records. Entries are visited from last to
        /// first, so the unhandled entries kept in list2 end up in reverse order when they replace
        /// R7EKYcb4F.
        /// </summary>
        internal void ApplyCheckBoxData(CheckBox a)
        {
            ArrayList list = a.GetObjectRecord().R7EKYcb4F;
            if ((list != null) && (list.Count != 0))
            {
                ArrayList list2 = new ArrayList();
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    byte[] buffer = (byte[]) list[i];
                    switch (buffer[0])
                    {
                        case 0:
                            continue;

                        case 10:
                        case 0x12:
                            break;

                        case 20:
                        {
                            // Byte 4 gives the formula length, and the formula bytes start at
                            // offset 10.
                            int count = buffer[4];
                            byte[] sourceArray = new byte[count];
                            Array.Copy(buffer, 10, sourceArray, 0, count);
                            a.SetLinkedCellFormula(sourceArray);
                            continue;
                        }
                        default:
                            list2.Add(buffer);
                            continue;
                    }
                    // Byte 4 of a type 10 or 0x12 entry is the check state: 0 unchecked, 1
                    // checked, 2 mixed. Any other value leaves the state unchanged.
                    switch (buffer[4])
                    {
                        case 0:
                            a.RvXNiscUJ(CheckValueType.UnChecked);
                            break;

                        case 1:
                            a.RvXNiscUJ(CheckValueType.Checked);
                            break;

                        case 2:
                            a.RvXNiscUJ(CheckValueType.Mixed);
                            break;
                    }
                    if (buffer[0] == 0x12)
                    {
                        // Shadow is on when bit 0 of byte 10 is clear; only type 0x12 entries
                        // carry this byte.
                        a.Shadow = (buffer[10] & 1) == 0;
                    }
                }
                if (list2.Count > 0)
                {
                    a.GetObjectRecord().R7EKYcb4F = list2;
                }
                else
                {
                    a.GetObjectRecord().R7EKYcb4F = null;
                }
            }
        }

        /// <summary>
        /// Same walk as for check boxes: from last entry to first, dropping types 0, 11 and 0x11.
        /// Byte 4 equal to 1 means selected, and type 20 entries supply the linked cell formula.
        /// Unhandled entries replace R7EKYcb4F in reverse order.
        /// </summary>
        internal void ApplyRadioButtonData(RadioButton a)
        {
            ArrayList list = a.GetObjectRecord().R7EKYcb4F;
            if ((list != null) && (list.Count != 0))
            {
                ArrayList list2 = new ArrayList();
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    byte[] buffer = (byte[]) list[i];
                    switch (buffer[0])
                    {
                        case 0:
                        case 11:
                        case 0x11:
                            continue;

                        case 10:
                        case 0x12:
                            a.RvXNiscUJ(buffer[4] == 1);
                            if (buffer[0] == 0x12)
                            {
                                a.Shadow = (buffer[10] & 1) == 0;
                            }
                            continue;

                        case 20:
                        {
                            int count = buffer[4];
                            byte[] sourceArray = new byte[count];
                            Array.Copy(buffer, 10, sourceArray, 0, count);
                            a.SetLinkedCellFormula(sourceArray);
                            continue;
                        }
                    }
                    list2.Add(buffer);
                }
                if (list2.Count > 0)
                {
                    a.GetObjectRecord().R7EKYcb4F = list2;
                }
                else
                {
                    a.GetObjectRecord().R7EKYcb4F = null;
                }
            }
        }

        /// <summary>
        /// Reads combo box settings from the object sub-records. Locked anchors (placement byte 1
        /// in the 0xF010 record) are skipped entirely, and their sub-records stay as they are.
        /// </summary>
        internal void ApplyComboBoxData(ComboBox a)
        {
            if (a.GetAnchorData().GetChildPlacement().GetIsLocked())
            {
                return;
            }
            ArrayList list = a.GetObjectRecord().R7EKYcb4F;
            if ((list != null) && (list.Count != 0))
            {
                ArrayList list2 = new ArrayList();
                byte[] buffer = null;
                int index = 0;
                int num2 = 0;
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    buffer = (byte[]) list[i];
                    switch (buffer[0])
                    {
                        case 0:
                        case 12:
                            continue;

                        case 14:
                        {
                            // Here the formula length is a uint16 at offset 4, unlike the single
                            // length byte used for check boxes. The bytes start at offset 10.
                            num2 = BitConverter.ToUInt16(buffer, 4);
                            byte[] array = new byte[num2];
                            Array.Copy(buffer, 10, array, 0, num2);
                            a.SetLinkedCellFormula(array);
                            continue;
                        }
                        case 0x13:
                        {
                            // num5 is the size of an embedded formula block, and num2 is byte 6.
                            // When a formula exists, num2 bytes starting at offset 12 go to
                            // method_71 and the parse skips num5 bytes. With no formula, num2
                            // later serves as the count of inline items.
                            int num5 = BitConverter.ToUInt16(buffer, 4);
                            num2 = buffer[6];
                            index = 6;
                            if (num5 != 0)
                            {
                                byte[] destinationArray = new byte[num2];
                                Array.Copy(buffer, index + 6, destinationArray, 0, num2);
                                a.method_71(destinationArray);
                                index += num5;
                            }
                            index += 2;
                            // The stored selection is 1-based, and 0 means none; only values of 1
                            // or more are passed on, less 1.
                            int num6 = BitConverter.ToUInt16(buffer, index) - 1;
                            if (num6 >= 0)
                            {
                                a.eTONKwuqd(num6);
                            }
                            // In the flags byte, a clear bit 3 means shadow is on, and bit 1 says
                            // whether list items follow inline.
                            a.Shadow = (buffer[index + 2] & 8) == 0;
                            bool flag = (buffer[index + 2] & 2) != 0;
                            index += 6;
                            a.DropDownLines = BitConverter.ToUInt16(buffer, index + 2);
                            index += 6;
                            index += 4;
                            // Inline items are read only when the flag is set, no formula was
                            // given and the count is nonzero. Each item is a uint16 length, an
                            // encoding byte (0 means ASCII, otherwise UTF-16) and its characters.
                            // Example: length 3 with flag 0 advances 6 bytes, and with flag 1 it
                            // advances 9. Reading stops early at the end of the buffer.
                            if (flag && (((num5 == 0) && (num2 != 0)) && (index < buffer.Length)))
                            {
                                ArrayList list3 = new ArrayList();
                                for (int j = 0; j < num2; j++)
                                {
                                    if (index >= buffer.Length)
                                    {
                                        break;
                                    }
                                    num5 = BitConverter.ToUInt16(buffer, index);
                                    if (buffer[index + 2] == 0)
                                    {
                                        list3.Add(Encoding.ASCII.GetString(buffer, index + 3, num5));
                                        index += 3 + num5;
                                    }
                                    else
                                    {
                                        list3.Add(Encoding.Unicode.GetString(buffer, index + 3, num5 * 2));
                                        index += 3 + (num5 * 2);
                                    }
                                }
                                a.ooVKiv6k6 = new string[list3.Count];
                                for (int k = 0; k < list3.Count; k++)
                                {
                                    a.ooVKiv6k6[k] = (string) list3[k];
                                }
                            }
                            continue;
                        }
                    }
                    list2.Add(buffer);
                }
                if (list2.Count > 0)
                {
                    a.GetObjectRecord().R7EKYcb4F = list2;
                }
                else
                {
                    a.GetObjectRecord().R7EKYcb4F = null;
                }
            }
        }

        /// <summary>
        /// Reads list box settings the same way as for combo boxes: locked anchors are skipped,
        /// entries are walked from last to first, and unhandled entries replace R7EKYcb4F in
        /// reverse order.
        /// </summary>
        internal void ApplyListBoxData(ListBox a)
        {
            if (a.GetAnchorData().GetChildPlacement().GetIsLocked())
            {
                return;
            }
            ArrayList list = a.GetObjectRecord().R7EKYcb4F;
            if ((list != null) && (list.Count != 0))
            {
                ArrayList list2 = new ArrayList();
                byte[] buffer = null;
                int index = 0;
                int num2 = 0;
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    buffer = (byte[]) list[i];
                    switch (buffer[0])
                    {
                        case 0:
                            continue;

                        // Type 12 entries hold five uint16 values at offsets 8 to 16, the last one
                        // being PageChange. Shadow is on when bit 7 of byte 22 is clear.
                        case 12:
                            a.method_75(BitConverter.ToUInt16(buffer, 8));
                            a.method_77(BitConverter.ToUInt16(buffer, 10));
                            a.method_79(BitConverter.ToUInt16(buffer, 12));
                            a.ro6gtH6Pt(BitConverter.ToUInt16(buffer, 14));
                            a.PageChange = BitConverter.ToUInt16(buffer, 16);
                            a.Shadow = (buffer[22] & 0x80) == 0;
                            continue;

                        case 14:
                        {
                            num2 = BitConverter.ToUInt16(buffer, 4);
                            byte[] sourceArray = new byte[num2];
                            Array.Copy(buffer, 10, sourceArray, 0, num2);
                            a.SetLinkedCellFormula(sourceArray);
                            continue;
                        }
                        case 0x13:
                        {
                            int num5 = BitConverter.ToUInt16(buffer, 4);
                            num2 = buffer[6];
                            index = 6;
                            if (num5 != 0)
                            {
                                byte[] destinationArray = new byte[num2];
                                Array.Copy(buffer, index + 6, destinationArray, 0, num2);
                                a.method_70(destinationArray);
                                index += num5;
                            }
                            index += 2;
                            a.Shadow = (buffer[index + 2] & 8) == 0;
                            // Bits 4 and 5 of the flags byte choose the selection type: 0x20
                            // Extend, 0x10 Multi, 0 Single. The value 0x30 leaves the current
                            // setting unchanged.
                            switch (buffer[index + 2] & 0x30)
                            {
                                case 0x20:
                                    a.SelectionType = SelectionType.Extend;
                                    break;

                                case 0x10:
                                    a.SelectionType = SelectionType.Multi;
                                    break;

                                case 0:
                                    a.SelectionType = SelectionType.Single;
                                    break;
                            }
                            // The stored index is 1-based and applies only to single selection.
                            int selectedIndex = BitConverter.ToUInt16(buffer, index) - 1;
                            if ((selectedIndex >= 0) && (a.SelectionType == SelectionType.Single))
                            {
                                a.SelectedIndex = selectedIndex;
                            }
                            index += 6;
                            int itemCount = a.ItemCount;
                            if (a.SelectionType == SelectionType.Single)
                            {
                                continue;
                            }
                            // For multi or extend selection, one byte per item follows, and each
                            // nonzero byte marks that item as selected. Example: ItemCount 3 with
                            // bytes 0, 1, 1 records indices 1 and 2. The walk stops at the end of
                            // the buffer.
                            a.method_73(new ArrayList());
                            for (int j = 0; j < itemCount; j++)
                            {
                                if ((index + j) >= buffer.Length)
                                {
                                    break;
                                }
                                if (buffer[index + j] != 0)
                                {
                                    a.method_72().Add((ushort) j);
                                }
                            }
                            continue;
                        }
                    }
                    list2.Add(buffer);
                }
                if (list2.Count > 0)
                {
                    a.GetObjectRecord().R7EKYcb4F = list2;
                }
                else
                {
                    a.GetObjectRecord().R7EKYcb4F = null;
                }
            }
        }

        /// <summary>
        /// Reads the object id from offset 6 and raises the collection's highest id through
        /// method_9 when this one is larger. Five flag bits are passed to the object record: bits 0
        /// and 4 of byte 8, and bits 0, 5 and 6 of byte 9. Records longer than 26 bytes have
        /// sub-records from offset 0x16, which ReadContinuedRecords splits.
        /// </summary>
        private void ReadObjectHeader(Shape a, byte[] b)
        {
            a.SetObjectId(BitConverter.ToUInt16(b, 6));
            if (a.GetObjectId() > a.GetShapeCollection().method_8())
            {
                a.GetShapeCollection().method_9(a.GetObjectId());
            }
            a.GetObjectRecord().cZc9pZm9E((b[8] & 1) != 0);
            a.GetObjectRecord().E6aBQZX9U((b[8] & 0x10) != 0);
            a.GetObjectRecord().method_7((b[9] & 1) != 0);
            a.GetObjectRecord().method_3((b[9] & 0x20) != 0);
            a.GetObjectRecord().method_5((b[9] & 0x40) != 0);
            if (b.Length > 0x1a)
            {
                a.GetObjectRecord().R7EKYcb4F = this.ReadContinuedRecords(b, 0x16);
            }
        }

        /// <summary>
        /// Walks drawing records in data from offset and applies each one to shape. remaining
        /// counts down the bytes of the current 0xF004 container, and the walk ends when it reaches
        /// zero or the end of data. remainder reports what was left, and callers use a nonzero
        /// value to read more. The returned shape may differ from the one passed in, because 0xF003
        /// swaps in a GroupShape and a Group with no group records but property 0x4104 is re-read
        /// as a Picture.
        /// </summary>
        private Shape ReadShapeContainer(out int remainder, Shape shape, byte[] data, int offset, byte[] objRecord)
        {
            this.ReadObjectHeader(shape, objRecord);
            shape.GetAnchorData().GetProperties().Clear();
            shape.GetAnchorData().T6luatGVD();
            GroupShape group = null;
            int recordSize = 0;
            int remaining = 0;
            ushort propertyId = 0;
            int propertyValue = 0;
            bool trackRemaining = true;
            bool hasGroupData = false;
            while (true)
            {
                ushort recordId = BitConverter.ToUInt16(data, offset + 2);
                switch (recordId)
                {
                    // 0xF003 opens a group. Its full size (8-byte header plus body) is taken off
                    // the enclosing group's count before the new group records its own body size
                    // and is pushed. A shape that is not yet a GroupShape is replaced by one,
                    // which reads the object header again.
                    case 0xf003:
                    {
                        hasGroupData = true;
                        int containerSize = BitConverter.ToInt32(data, offset + 4);
                        if (this.groupStack.Count != 0)
                        {
                            group = (GroupShape) this.groupStack[this.groupStack.Count - 1];
                            group.method_71(group.method_70() - (8 + containerSize));
                        }
                        if (!(shape is GroupShape))
                        {
                            shape = new GroupShape(this.shapes);
                            this.ReadObjectHeader(shape, objRecord);
                        }
                        group = (GroupShape) shape;
                        group.method_71(containerSize);
                        this.groupStack.Add(group);
                        offset += 8;
                        break;
                    }
                    case 0xf004:
                        // 0xF004 starts one shape, with remaining set to its body plus header.
                        // Example: body 60 gives 68. The header's 8 bytes come off at the end of
                        // the pass, leaving 60 for the records inside.
                        remaining = BitConverter.ToInt32(data, offset + 4) + 8;
                        recordSize = 0;
                        if (this.groupStack.Count != 0)
                        {
                            group = (GroupShape) this.groupStack[this.groupStack.Count - 1];
                            group.method_71(group.method_70() - remaining);
                        }
                        offset += 8;
                        break;

                    // Group coordinate box: dyi and cGkdhH6P9 take the first two int32 values,
                    // while xKsuHnYSH and xCN87pQJT take the differences to the third and fourth.
                    // It applies to the group on top of groupStack, so the stack must not be
                    // empty.
                    case 0xf009:
                        hasGroupData = true;
                        offset += 8;
                        recordSize = 0x10;
                        group = (GroupShape) this.groupStack[this.groupStack.Count - 1];
                        group.GetGroupTransform().dyi = BitConverter.ToInt32(data, offset);
                        group.GetGroupTransform().cGkdhH6P9 = BitConverter.ToInt32(data, offset + 4);
                        group.GetGroupTransform().xKsuHnYSH = BitConverter.ToInt32(data, offset + 8) - group.GetGroupTransform().dyi;
                        group.GetGroupTransform().xCN87pQJT = BitConverter.ToInt32(data, offset + 12) - group.GetGroupTransform().cGkdhH6P9;
                        offset += 0x10;
                        break;

                    case 0xf00a:
                        recordSize = 8;
                        // Shape header: the instance bits of the first word and two int32 values
                        // from the body go to the flip state.
                        shape.GetAnchorData().GetFlipState().method_1((short) (BitConverter.ToUInt16(data, offset) >> 4));
                        offset += 8;
                        shape.GetAnchorData().GetFlipState().SetId(BitConverter.ToInt32(data, offset));
                        shape.GetAnchorData().GetFlipState().method_5(BitConverter.ToInt32(data, offset + 4));
                        offset += 8;
                        break;

                    case 0xf00b:
                    {
                        // Property table: the instance bits give the entry count, and each entry
                        // is 6 bytes (uint16 id, int32 value). Data for complex entries, those
                        // whose id has bit 0x8000 set, follows all entries in order, and
                        // complexOffset walks through it. recordSize is recomputed from the bytes
                        // actually used.
                        int propertyCount = BitConverter.ToInt16(data, offset) >> 4;
                        recordSize = BitConverter.ToInt32(data, offset + 4);
                        offset += 8;
                        int complexOffset = offset + (propertyCount * 6);
                        int start = offset;
                        for (int k = 0; k < propertyCount; k++)
                        {
                            propertyId = BitConverter.ToUInt16(data, offset);
                            propertyValue = BitConverter.ToInt32(data, offset + 2);
                            if (propertyId == 0x388)
                            {
                                offset += 6;
                                continue;
                            }
                            if ((propertyId & 0x8000) == 0)
                            {
                                if (propertyId == 4)
                                {
                                    // Rotation is converted from fixed point and negated when
                                    // exactly one flip is set, then moved into 0 to 360. Example:
                                    // -30 becomes 330; 30 with a single flip becomes -30 and then
                                    // 330.
                                    double rotation = PropertyBag.FromFixedPoint(propertyValue);
                                    if (shape.IsFlippedHorizontally ^ shape.IsFlippedVertically)
                                    {
                                        rotation = -rotation;
                                    }
                                    if (rotation < 0.0)
                                    {
                                        rotation += 360.0;
                                    }
                                    shape.GetAnchorData().GetProperties().SetFloatValue(propertyId, (float) rotation);
                                }
                                else
                                {
                                    shape.GetAnchorData().GetProperties().SetValue(propertyId, ObjectDataKind.Integer, propertyValue);
                                }
                            }
                            else
                            {
                                // A complex property of length 0 has no data to take, so only the
                                // entry is skipped.
                                if (propertyValue == 0)
                                {
                                    offset += 6;
                                    continue;
                                }
                                if (PropertyBag.YLEdeegA4(propertyId, propertyValue))
                                {
                                    // An array's data begins with an element count and an element
                                    // size, where size 0xFFF0 stands for 4. When count times size
                                    // plus 6 differs from the declared length, 6 is added to the
                                    // length. Example: 3 elements of 4 bytes with length 18 match;
                                    // length 12 becomes 18.
                                    int elementSize = BitConverter.ToUInt16(data, complexOffset + 4);
                                    if (elementSize == 0xfff0)
                                    {
                                        elementSize = 4;
                                    }
                                    int arraySize = BitConverter.ToUInt16(data, complexOffset) * elementSize;
                                    if ((arraySize + 6) != propertyValue)
                                    {
                                        propertyValue += 6;
                                    }
                                    // Every copy from data is checked first, so a declared length
                                    // past the end throws ArgumentOutOfRangeException rather than
                                    // copying part of the data.
                                    EnsureInRange(data, complexOffset, propertyValue);
                                    byte[] arrayData = new byte[propertyValue];
                                    Array.Copy(data, complexOffset, arrayData, 0, propertyValue);
                                    shape.GetAnchorData().GetProperties().SetValue(propertyId, ObjectDataKind.Array, arrayData);
                                    complexOffset += propertyValue;
                                }
                                else
                                {
                                    EnsureInRange(data, complexOffset, propertyValue);
                                    byte[] complexData = new byte[propertyValue];
                                    Array.Copy(data, complexOffset, complexData, 0, propertyValue);
                                    shape.GetAnchorData().GetProperties().SetValue(propertyId, ObjectDataKind.Binary, complexData);
                                    complexOffset += propertyValue;
                                }
                            }
                            offset += 6;
                        }
                        recordSize = complexOffset - start;
                        offset = complexOffset;
                        break;
                    }
                    // Child anchor inside a group: Left and Top take the first corner, while
                    // Bottom and Right take the width and height (second corner minus first).
                    // Example: x1 100 and x2 400 give Bottom 300. AttachToGroup later rescales
                    // these values.
                    case 0xf00f:
                    {
                        offset += 8;
                        recordSize = 0x10;
                        if (shape is GroupShape)
                        {
                            group = (GroupShape) this.groupStack[this.groupStack.Count - 2];
                        }
                        else
                        {
                            group = (GroupShape) this.groupStack[this.groupStack.Count - 1];
                        }
                        int x = BitConverter.ToInt32(data, offset);
                        shape.GetAnchorData().GetChildPlacement().SetLeft(x);
                        int y = BitConverter.ToInt32(data, offset + 4);
                        shape.GetAnchorData().GetChildPlacement().SetTop(y);
                        x = BitConverter.ToInt32(data, offset + 8) - x;
                        shape.GetAnchorData().GetChildPlacement().SetBottom(x);
                        y = BitConverter.ToInt32(data, offset + 12) - y;
                        shape.GetAnchorData().GetChildPlacement().SetRight(y);
                        offset += 0x10;
                        break;
                    }
                    // Cell anchor. The first body byte holds placement flags, read after the
                    // cursor has moved past the body. Chart owners read four raw int32 values.
                    // Worksheets read eight uint16 values, with Left and Bottom clamped to
                    // DefaultWidth and Right clamped to DefaultHeight.
                    case 0xf010:
                        recordSize = 0x12;
                        offset += 10;
                        if (this.IsOwnerChart())
                        {
                            shape.GetAnchorData().GetChildPlacement().SetLeft(BitConverter.ToInt32(data, offset));
                            shape.GetAnchorData().GetChildPlacement().SetTop(BitConverter.ToInt32(data, offset + 4));
                            shape.GetAnchorData().GetChildPlacement().SetBottom(BitConverter.ToInt32(data, offset + 8));
                            shape.GetAnchorData().GetChildPlacement().SetRight(BitConverter.ToInt32(data, offset + 12));
                        }
                        else
                        {
                            shape.GetAnchorData().GetChildPlacement().SetWidth(BitConverter.ToUInt16(data, offset));
                            shape.GetAnchorData().GetChildPlacement().SetLeft(BitConverter.ToUInt16(data, offset + 2));
                            if (shape.GetAnchorData().GetChildPlacement().GetLeft() > PlacementOptions.DefaultWidth)
                            {
                                shape.GetAnchorData().GetChildPlacement().SetLeft((int)PlacementOptions.DefaultWidth);
                            }
                            shape.GetAnchorData().GetChildPlacement().SetColumnIndex(BitConverter.ToUInt16(data, offset + 4));
                            shape.GetAnchorData().GetChildPlacement().SetTop(BitConverter.ToUInt16(data, offset + 6));
                            shape.GetAnchorData().GetChildPlacement().SetHeight(BitConverter.ToUInt16(data, offset + 8));
                            shape.GetAnchorData().GetChildPlacement().SetBottom(BitConverter.ToUInt16(data, offset + 10));
                            if (shape.GetAnchorData().GetChildPlacement().GetBottom() > PlacementOptions.DefaultWidth)
                            {
                                shape.GetAnchorData().GetChildPlacement().SetBottom((int)PlacementOptions.DefaultWidth);
                            }
                            shape.GetAnchorData().GetChildPlacement().SetRowIndex(BitConverter.ToUInt16(data, offset + 12));
                            shape.GetAnchorData().GetChildPlacement().SetRight(BitConverter.ToUInt16(data, offset + 14));
                            if (shape.GetAnchorData().GetChildPlacement().GetRight() > PlacementOptions.DefaultHeight)
                            {
                                shape.GetAnchorData().GetChildPlacement().SetRight((int)PlacementOptions.DefaultHeight);
                            }
                        }
                        shape.GetAnchorData().GetChildPlacement().SetPlacement(PlacementType.MoveAndSize);
                        offset += 0x10;
                        // data[offset - 0x12] is the first body byte. Placement 1 means move and
                        // size and locked, 2 move, 3 free floating, and any other value move and
                        // size. The lock later makes the combo box and list box readers skip their
                        // sub-records.
                        switch (data[offset - 0x12])
                        {
                            case 1:
                                shape.GetAnchorData().GetChildPlacement().Placement = PlacementType.MoveAndSize;
                                shape.GetAnchorData().GetChildPlacement().SetIsLocked(true);
                                break;

                            case 2:
                                shape.GetAnchorData().GetChildPlacement().Placement = PlacementType.Move;
                                break;

                            case 3:
                                shape.GetAnchorData().GetChildPlacement().Placement = PlacementType.FreeFloating;
                                break;

                            default:
                                shape.GetAnchorData().GetChildPlacement().Placement = PlacementType.MoveAndSize;
                                break;
                        }
                        break;

                    // Only the 8-byte header is consumed, so with recordSize 0 the count drops by
                    // 8.
                    case 0xf011:
                        recordSize = 0;
                        offset += 8;
                        break;

                    // Second property table, parsed like the first but stored in method_5(). When
                    // no shape container is open (remaining is 0), the values go to the last shape
                    // already in the collection. Counting of remaining is then paused for this
                    // pass.
                    case 0xf122:
                    {
                        int propertyCount = BitConverter.ToInt16(data, offset) >> 4;
                        Shape target = shape;
                        if ((remaining == 0) && (this.shapes.Count != 0))
                        {
                            target = this.shapes[this.shapes.Count - 1];
                            trackRemaining = false;
                        }
                        recordSize = BitConverter.ToInt32(data, offset + 4);
                        offset += 8;
                        int complexOffset = offset + (propertyCount * 6);
                        for (int k = 0; k < propertyCount; k++)
                        {
                            propertyId = BitConverter.ToUInt16(data, offset);
                            propertyValue = BitConverter.ToInt32(data, offset + 2);
                            if (propertyId == 0x388)
                            {
                                offset += 6;
                                continue;
                            }
                            if ((propertyId & 0x8000) != 0)
                            {
                                if (propertyValue == 0)
                                {
                                    offset += 6;
                                    continue;
                                }
                                if (PropertyBag.YLEdeegA4(propertyId, propertyValue))
                                {
                                    int arraySize = BitConverter.ToUInt16(data, complexOffset) * BitConverter.ToUInt16(data, complexOffset + 4);
                                    if ((arraySize + 6) != propertyValue)
                                    {
                                        propertyValue += 6;
                                    }
                                    EnsureInRange(data, complexOffset, propertyValue);
                                    byte[] arrayData = new byte[propertyValue];
                                    Array.Copy(data, complexOffset, arrayData, 0, propertyValue);
                                    target.GetAnchorData().method_5().SetValue(propertyId, ObjectDataKind.Array, arrayData);
                                    complexOffset += propertyValue;
                                }
                                else
                                {
                                    EnsureInRange(data, complexOffset, propertyValue);
                                    byte[] complexData = new byte[propertyValue];
                                    Array.Copy(data, complexOffset, complexData, 0, propertyValue);
                                    target.GetAnchorData().method_5().SetValue(propertyId, ObjectDataKind.Binary, complexData);
                                    complexOffset += propertyValue;
                                }
                            }
                            else
                            {
                                target.GetAnchorData().method_5().SetValue(propertyId, ObjectDataKind.Integer, propertyValue);
                            }
                            offset += 6;
                        }
                        offset = complexOffset;
                        break;
                    }
                    default:
                    {
                        // Unknown records are stored whole (header plus body) in method_1(), so
                        // their bytes are kept rather than lost.
                        recordSize = BitConverter.ToInt32(data, offset + 4);
                        EnsureInRange(data, offset, recordSize + 8);
                        byte[] destinationArray = new byte[recordSize + 8];
                        Array.Copy(data, offset, destinationArray, 0, destinationArray.Length);
                        shape.GetAnchorData().method_1().Add(destinationArray);
                        offset += 8 + recordSize;
                        break;
                    }
                }
                // When counting is paused, the walk ends only at the end of data, and it reports a
                // remainder of 0.
                if (trackRemaining)
                {
                    remaining -= recordSize + 8;
                    if ((remaining == 0) || (offset == data.Length))
                    {
                        break;
                    }
                }
                else if (offset == data.Length)
                {
                    remainder = 0;
                    return shape;
                }
                trackRemaining = true;
            }
            // A Group with none of the group records but with property 0x4104 is parsed again from
            // offset 0 as a Picture, and that Picture's remainder is returned.
            if (!hasGroupData && ((shape.MsoDrawingType == MsoDrawingType.Group) && shape.GetAnchorData().GetProperties().Contains(0x4104)))
            {
                Shape picture = new Picture(this.shapes);
                int read = 0;
                picture = this.ReadShapeContainer(out read, picture, data, 0, this.recordData);
                remainder = read;
                return picture;
            }
            remainder = remaining;
            return shape;
        }

        /// <summary>
        /// Reads the next drawing record after a shape whose data did not end with its container.
        /// Property tables go onto a, and a 0xF00D record leads to the text of an Oval or
        /// CellsDrawing. When a new container appears, a is added and a new shape is built from the
        /// next object record. Any other record id ends the walk and returns a.
        /// </summary>
        private Shape ReadFollowingDrawingRecord(Shape a)
        {
            this.recordType = this.stream.ReadUInt16(this.shortBuffer);
            // The cursor steps back 2 bytes when the next record is neither 0xEC nor 60, so the
            // caller sees it.
            if ((this.recordType != 0xec) && (this.recordType != 60))
            {
                this.stream.SeekFromCurrent(-2);
                return a;
            }
            this.LoadNextRecord();
            byte[] buffer = this.recordData;
            int offset = 0;
            ushort propertyId = 0;
            int propertyValue = 0;
            while ((offset + 2) < buffer.Length)
            {
                switch (BitConverter.ToUInt16(buffer, offset + 2))
                {
                    case 0xf122:
                        break;

                    case 0xf00d:
                        // The drawing record has already been loaded, so ReadTextObject runs with
                        // false and looks for the text record at once.
                        if (a.MsoDrawingType == MsoDrawingType.Oval)
                        {
                            this.ReadTextObject(a, ((Oval) a).GetTextBody(), false);
                            return a;
                        }
                        if (a.MsoDrawingType == MsoDrawingType.CellsDrawing)
                        {
                            this.ReadTextObject(a, ((CellsDrawing) a).GetTextBody(), false);
                            return a;
                        }
                        continue;

                    // A new container means a begins another shape. a is attached and added only
                    // after a type 0x5D record confirms the next object, and the result is the
                    // shape CreateShape builds for it.
                    case 0xf003:
                    case 0xf004:
                        this.AttachToGroup(a);
                        this.recordType = this.stream.ReadUInt16(this.shortBuffer);
                        if (this.recordType != 0x5d)
                        {
                            this.stream.SeekFromCurrent(-2);
                            return a;
                        }
                        this.LoadNextRecord();
                        this.shapes.XqfMmquQ1(a, null);
                        this.AttachToGroup(a);
                        return this.CreateShape(buffer, offset, this.GetDrawingType(this.recordData[4]));

                    case 0xf005:
                    {
                        // Solver data here ends the shape sequence, as in ReadDrawingObjects, and
                        // CopyContinued gathers it across continuation records.
                        int size = BitConverter.ToInt32(this.recordData, offset + 4) + 8;
                        if (size != 0)
                        {
                            byte[] destinationArray = new byte[size];
                            this.CopyContinued(0, offset, destinationArray, 0, size);
                            this.shapes.GetDrawingContext().method_6().gaa = destinationArray;
                        }
                        return a;
                    }
                    default:
                        return a;
                }
                int propertyCount = BitConverter.ToInt16(buffer, offset) >> 4;
                offset += 8;
                int complexOffset = offset + (propertyCount * 6);
                for (int k = 0; k < propertyCount; k++)
                {
                    propertyId = BitConverter.ToUInt16(buffer, offset);
                    propertyValue = BitConverter.ToInt32(buffer, offset + 2);
                    if (propertyId == 0x388)
                    {
                        offset += 6;
                        continue;
                    }
                    if ((propertyId & 0x8000) != 0)
                    {
                        if (propertyValue == 0)
                        {
                            offset += 6;
                            continue;
                        }
                        if (PropertyBag.YLEdeegA4(propertyId, propertyValue))
                        {
                            int arraySize = BitConverter.ToUInt16(buffer, complexOffset) * BitConverter.ToUInt16(buffer, complexOffset + 4);
                            if ((arraySize + 6) != propertyValue)
                            {
                                propertyValue += 6;
                            }
                            EnsureInRange(buffer, complexOffset, propertyValue);
                            byte[] arrayData = new byte[propertyValue];
                            Array.Copy(buffer, complexOffset, arrayData, 0, propertyValue);
                            a.GetAnchorData().method_5().SetValue(propertyId, ObjectDataKind.Array, arrayData);
                            complexOffset += propertyValue;
                        }
                        else
                        {
                            EnsureInRange(buffer, complexOffset, propertyValue);
                            byte[] complexData = new byte[propertyValue];
                            Array.Copy(buffer, complexOffset, complexData, 0, propertyValue);
                            a.GetAnchorData().method_5().SetValue(propertyId, ObjectDataKind.Binary, complexData);
                            complexOffset += propertyValue;
                        }
                    }
                    else
                    {
                        a.GetAnchorData().method_5().SetValue(propertyId, ObjectDataKind.Integer, propertyValue);
                    }
                    offset += 6;
                }
                offset = complexOffset;
            }
            return a;
        }

        /// <summary>
        /// Reads a text record (type 0x1B6) into b: alignment, lock, orientation, an optional
        /// linked cell formula, the text and its fonts. When c is true, one drawing or continuation
        /// record before it is skipped unread. A missing text record leaves the cursor where it
        /// was. Text and font continuations must be type 60, or an IOException is thrown.
        /// </summary>
        private void ReadTextObject(Shape a, CommentTextBody b, bool c)
        {
            if (c)
            {
                this.recordType = this.stream.ReadUInt16(this.shortBuffer);
                if ((this.recordType != 0xec) && (this.recordType != 60))
                {
                    this.stream.SeekFromCurrent(-2);
                    return;
                }
                // Only the length word is read, and the body is skipped with a seek, so recordData
                // still holds the earlier record.
                this.recordLength = this.stream.ReadUInt16(this.shortBuffer);
                this.stream.SeekFromCurrent(this.recordLength);
            }
            this.recordType = this.stream.ReadUInt16(this.shortBuffer);
            if (this.recordType != 0x1b6)
            {
                this.stream.SeekFromCurrent(-2);
                return;
            }
            this.LoadNextRecord();
            // Bits 1 to 3 of byte 0 give horizontal alignment and bits 4 to 7 give vertical: 1, 2,
            // 3, 4 and 7 map to left/top, center, right/bottom, justify and distributed. Other
            // values keep the default.
            switch ((this.recordData[0] & 15) >> 1)
            {
                case 1:
                    b.SetHorizontalAlignment(TextAlignmentType.Left);
                    break;

                case 2:
                    b.SetHorizontalAlignment(TextAlignmentType.Center);
                    break;

                case 3:
                    b.SetHorizontalAlignment(TextAlignmentType.Right);
                    break;

                case 4:
                    b.SetHorizontalAlignment(TextAlignmentType.Justify);
                    break;

                case 7:
                    b.SetHorizontalAlignment(TextAlignmentType.Distributed);
                    break;
            }
            switch ((this.recordData[0] & 240) >> 4)
            {
                case 1:
                    b.SetTextVerticalAlignment(TextAlignmentType.Top);
                    break;

                case 2:
                    b.SetTextVerticalAlignment(TextAlignmentType.Center);
                    break;

                case 3:
                    b.SetTextVerticalAlignment(TextAlignmentType.Bottom);
                    break;

                case 4:
                    b.SetTextVerticalAlignment(TextAlignmentType.Justify);
                    break;

                case 7:
                    b.SetTextVerticalAlignment(TextAlignmentType.Distributed);
                    break;
            }
            b.SetTextLocked((this.recordData[1] & 2) != 0);
            switch (this.recordData[2])
            {
                case 0:
                    b.SetOrientationType(TextOrientationType.NoRotation);
                    break;

                case 1:
                    b.SetOrientationType(TextOrientationType.TopToBottom);
                    break;

                case 2:
                    b.SetOrientationType(TextOrientationType.CounterClockWise);
                    break;

                case 3:
                    b.SetOrientationType(TextOrientationType.ClockWise);
                    break;
            }
            // num is the character count and num2 the byte size of the formatting runs. A nonzero
            // word at 0x10 means a formula follows: its length is at 0x12 and its bytes start at
            // 0x18.
            int num = BitConverter.ToUInt16(this.recordData, 10);
            int num2 = BitConverter.ToUInt16(this.recordData, 12);
            int count = BitConverter.ToUInt16(this.recordData, 0x10);
            if (count != 0)
            {
                count = BitConverter.ToUInt16(this.recordData, 0x12);
                byte[] destinationArray = new byte[count];
                Array.Copy(this.recordData, 0x18, destinationArray, 0, count);
                a.SetLinkedCellFormula(destinationArray);
            }
            if (num != 0)
            {
                string text = "";
                // Each continuation starts with an encoding byte: 0 means one byte per character,
                // otherwise two. Example: an 11-byte record with flag 0 adds 10 characters; a
                // 21-byte record with flag 1 also adds 10. num counts down until all characters
                // are read.
                while (num != 0)
                {
                    this.recordType = this.stream.ReadUInt16(this.shortBuffer);
                    if (this.recordType != 60)
                    {
                        throw new IOException(FeatureFlags.IUuZohKNx(0x8c7d2));
                    }
                    this.LoadNextRecord();
                    if (this.recordData[0] == 0)
                    {
                        text = text + ByteStringDecoder.ReadCompressedChars(this.recordData, 1, this.recordLength - 1);
                        num -= this.recordLength - 1;
                    }
                    else
                    {
                        text = text + Encoding.Unicode.GetString(this.recordData, 1, this.recordLength - 1);
                        num -= (this.recordLength - 1) / 2;
                    }
                }
                b.SetBodyText(text);
                this.recordType = this.stream.ReadUInt16(this.shortBuffer);
                if (this.recordType != 60)
                {
                    throw new IOException(FeatureFlags.IUuZohKNx(0x8c7ac));
                }
                this.LoadNextRecord();
                int index = 0;
                // Runs of 23 bytes or fewer (num2 / 8 at most 2) mean a single font for the whole
                // body, taken from the first entry.
                if ((num2 / 8) <= 2)
                {
                    index = BitConverter.ToUInt16(this.recordData, 2);
                    // Stored font indices above 4 are one higher than their position in the
                    // workbook font list. Example: 5 maps to 4, while 4 stays 4. Indices past the
                    // list are ignored.
                    if (index > 4)
                    {
                        index--;
                    }
                    if (index < this.worksheets.GetFonts().Count)
                    {
                        b.GetBodyFont().CopyFrom((Font) this.worksheets.GetFonts()[index]);
                    }
                    return;
                }
                int num5 = 0;
                int num6 = 0;
                // Each 8-byte entry starts a run at its character position, and the run ends at
                // the next entry's position, so the last entry only closes the previous run.
                // Example: entries (0, font 6), (5, font 2), (12, font 0) give characters 0 to 4
                // font 5 and characters 5 to 11 font 2.
                for (int i = 0; i < (this.recordLength - 8); i += 8)
                {
                    num6 = BitConverter.ToUInt16(this.recordData, i);
                    num5 = BitConverter.ToUInt16(this.recordData, i + 8);
                    FontSetting setting = b.FontSettingAt(num6, num5 - num6);
                    index = BitConverter.ToUInt16(this.recordData, i + 2);
                    if (index > 4)
                    {
                        index--;
                    }
                    if (index < this.worksheets.GetFonts().Count)
                    {
                        setting.Font.CopyFrom((Font) this.worksheets.GetFonts()[index]);
                    }
                }
                return;
            }
            // With no text, an empty text continuation (type 60 with length 1) and the formatting
            // record after it are skipped. Other records step back by 2 or 4 bytes, so nothing is
            // consumed.
            this.recordType = this.stream.ReadUInt16(this.shortBuffer);
            if (this.recordType != 60)
            {
                this.stream.SeekFromCurrent(-2);
                return;
            }
            this.recordLength = this.stream.ReadUInt16(this.shortBuffer);
            if (this.recordLength != 1)
            {
                this.stream.SeekFromCurrent(-4);
                return;
            }
            this.stream.SeekFromCurrent(1);
            this.recordType = this.stream.ReadUInt16(this.shortBuffer);
            if (this.recordType == 60)
            {
                this.recordLength = this.stream.ReadUInt16(this.shortBuffer);
                this.stream.SeekFromCurrent(this.recordLength);
                return;
            }
            this.stream.SeekFromCurrent(-2);
        }

        /// <summary>
        /// Copies g bytes into c, starting at offset b of the current record. When the record runs
        /// out, it loads continuation records and resumes at offset a in each. It returns the
        /// offset reached in the last record. Example: recordLength 100, b 90, g 30: 10 bytes come
        /// from this record, the next record follows, and 20 bytes are read from its offset 0.
        /// </summary>
        private int CopyContinued(int a, int b, byte[] c, int e, int g)
        {
            if ((b + g) <= this.recordLength)
            {
                Array.Copy(this.recordData, b, c, e, g);
                b += g;
                return b;
            }
            int num = 0;
            while ((g - e) > (this.recordLength - b))
            {
                num = this.recordLength - b;
                Array.Copy(this.recordData, b, c, e, num);
                e += num;
                this.ReadNextContinueRecord();
                b = a;
            }
            num = g - e;
            Array.Copy(this.recordData, b, c, e, num);
            b += num;
            return b;
        }

        /// <summary>
        /// Loads the next record, which must be type 60, 0xEB or 0xEC, or else a CellsException is
        /// thrown. Empty records are skipped recursively, so the caller always gets a record with
        /// data.
        /// </summary>
        private void ReadNextContinueRecord()
        {
            this.recordType = this.stream.ReadUInt16(this.shortBuffer);
            switch (this.recordType)
            {
                case 60:
                case 0xeb:
                case 0xec:
                    this.LoadNextRecord();
                    if (this.recordLength == 0)
                    {
                        this.ReadNextContinueRecord();
                    }
                    return;
            }
            throw new CellsException(ExceptionType.IO, FeatureFlags.IUuZohKNx(0x8c7f8));
        }

        /// <summary>
        /// Makes a the owner's shape collection as well as the loader's. An owner that is not a
        /// Chart is cast to Worksheet, so any other type throws InvalidCastException.
        /// </summary>
        private void SetShapes(ShapeCollection a)
        {
            this.shapes = a;
            if (this.owner is Chart)
            {
                Chart chart = (Chart) this.owner;
                chart.SetShapes(a);
            }
            else
            {
                Worksheet sheet = (Worksheet) this.owner;
                sheet.y60TykDLH(a);
            }
        }

        /// <summary>
        /// Guards each Array.Copy driven by lengths from the file. Example: a 10-byte array with
        /// offset 8 and count 3 throws, because only 2 bytes remain.
        /// </summary>
        private static void EnsureInRange(byte[] data, int offset, int count)
        {
            if ((offset < 0) || (count < 0) || (offset > data.Length) || (count > (data.Length - offset)))
            {
                throw new ArgumentOutOfRangeException("count");
            }
        }

        /// <summary>
        /// Reads the next record's body through recordReader after the type word has been read,
        /// then refreshes recordData and recordLength. Every helper that inspects recordData
        /// depends on this call.
        /// </summary>
        internal void LoadNextRecord()
        {
            this.recordReader.ReadRecordData(this.stream);
            this.recordData = this.recordReader.GetRecordData();
            this.recordLength = this.recordReader.GetRecordLength();
        }
    }
}
