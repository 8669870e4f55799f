using System;
using System.Collections;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using BiffStreams;
using RecordPlacement;
using Spreadsheet.DrawingRecordParts;

namespace DrawingRecordWriting
{
    /// <summary>
    /// Writes the drawing records of a worksheet's shapes.
    /// </summary>
    internal class DrawingRecordWriter
    {
        // The drawing record's type, and the longest body one record holds before it continues.
        private const ushort DrawingRecordType = 236;

        private const ushort ContinueRecordType = 60;

        private const int MaxRecordLength = 8224;

        // The drawing's header (the drawing container, its group and the group's own shape),
        // written before the first shape.
        private byte[] header;

        // The body of the record being written.
        private byte[] data;

        /// <summary>
        /// The body is a part of the given bytes.
        /// </summary>
        internal void gae(byte[] bytes, int offset, int length)
        {
            this.data = new byte[length];
            Array.Copy(bytes, offset, this.data, 0, length);
        }

        /// <summary>
        /// Writes the drawing record, and continue records for what passes its longest body.
        /// </summary>
        internal void R5I7ckirP(LittleEndianWriter writer)
        {
            byte[] body = this.yUs9FpJg8();
            int offset = 0;
            ushort type = DrawingRecordType;
            do
            {
                int length = Math.Min(MaxRecordLength, body.Length - offset);
                writer.WriteUInt16(type);
                writer.WriteUInt16((ushort)length);
                writer.WriteBytesSegment(body, offset, length);
                offset += length;
                type = ContinueRecordType;
            }
            while (offset < body.Length);
        }

        /// <summary>
        /// Builds the header of the sheet's drawing, which the record of the first shape carries,
        /// and gives its length: the offset at which that shape's container starts.
        /// </summary>
        internal int FdBVBjarm(ShapeCollection shapes, Shape shape)
        {
            DrawingContext context = shapes.GetDrawingContext();
            int groupLength = (int)context.GetShapesSize() + GroupHeadersSize(shapes);
            int containerLength = context.GetRecordSize() + groupLength + SolverLength(context);
            this.header = new byte[80];
            int length = context.WriteBytes(this.header, 0, containerLength, groupLength);
            if (length != this.header.Length)
            {
                byte[] bytes = new byte[length];
                Array.Copy(this.header, 0, bytes, 0, length);
                this.header = bytes;
            }
            return length;
        }

        /// <summary>
        /// The record of one shape: a group opens its group container (and goes on the stack of
        /// open groups), then the shape's container, its anchor and its client data.
        /// </summary>
        internal void AbFBMPiYt(Shape shape, int index, ArrayList groupStack)
        {
            int groupHeader = shape.IsGroup ? 8 : 0;
            int size = index + groupHeader + this.GetContainerLength(shape);
            this.data = new byte[size];
            int offset = this.CopyHeader(index);
            if (shape.IsGroup)
            {
                GroupShape group = (GroupShape)shape;
                WriteHeader(this.data, offset, 15, 0, 0xF003, GroupContentSize(group));
                offset += 8;
                groupStack.Add(group);
            }
            offset = this.WriteContainer(shape, offset);
        }

        /// <summary>
        /// The record of one drop-down of a combo box that a filter or pivot table draws: its
        /// container spans the columns from startCol up to endCol on the given row.
        /// </summary>
        internal void ZkDqKkGUO(ComboBox comboBox, int index, int row, int startCol, int endCol)
        {
            this.data = new byte[index + 90];
            int offset = this.CopyHeader(index);
            ShapeStyles.ShapeProperties properties = comboBox.GetAnchorData().GetFlipState();
            WriteHeader(this.data, offset, 15, 0, 0xF004, 82);
            offset += 8;
            WriteHeader(this.data, offset, 2, properties.GetShapeType(), 0xF00A, 8);
            offset += 8;
            WriteInt32(this.data, offset, properties.GetShapeId());
            WriteInt32(this.data, offset + 4, properties.GetFlags());
            offset += 8;
            // Four options: locked against grouping, text fitted to the shape, no line, printed.
            WriteHeader(this.data, offset, 3, 4, 0xF00B, 24);
            offset += 8;
            offset = WriteOption(this.data, offset, 0x7F, 0x01040104);
            offset = WriteOption(this.data, offset, 0xBF, 0x00080008);
            offset = WriteOption(this.data, offset, 0x1FF, 0x00080000);
            offset = WriteOption(this.data, offset, 0x3BF, 0x00020000);
            WriteHeader(this.data, offset, 0, 0, 0xF010, 18);
            offset += 8;
            WriteUInt16(this.data, offset, 1);
            WriteUInt16(this.data, offset + 2, startCol);
            WriteUInt16(this.data, offset + 6, row);
            WriteUInt16(this.data, offset + 10, endCol);
            WriteUInt16(this.data, offset + 14, row + 1);
            offset += 18;
            WriteHeader(this.data, offset, 0, 0, 0xF011, 0);
        }

        /// <summary>
        /// The record of the drop-down of a validation's list, in the given cell.
        /// </summary>
        internal void Y3RK5hQvK(ComboBox comboBox, int index, int row, byte column)
        {
            this.ZkDqKkGUO(comboBox, index, row, column, column + 1);
        }

        /// <summary>
        /// The record that announces a shape's text: a client text box record with no body.
        /// </summary>
        internal void lnTZfAJch()
        {
            this.data = new byte[8];
            WriteHeader(this.data, 0, 0, 0, 0xF00D, 0);
        }

        /// <summary>
        /// Builds the whole drawing of the page's header and footer pictures: its header and the
        /// container of each shape.
        /// </summary>
        internal void U3fuH1T01(ShapeCollection shapes)
        {
            foreach (Shape shape in shapes)
            {
                shape.GetAnchorData().blq();
            }
            int index = this.FdBVBjarm(shapes, null);
            int size = index;
            foreach (Shape shape in shapes)
            {
                if (!shape.IsInGroup())
                {
                    size += shape.IsGroup ? 8 + GroupContentSize((GroupShape)shape) : this.GetContainerLength(shape);
                }
            }
            this.data = new byte[size];
            int offset = this.CopyHeader(index);
            foreach (Shape shape in shapes)
            {
                if (!shape.IsInGroup())
                {
                    offset = this.WriteTree(shape, offset);
                }
            }
        }

        /// <summary>
        /// The length of the record's body.
        /// </summary>
        internal int tYunJ0sgZ
        {
            get { return this.yUs9FpJg8().Length; }
        }

        /// <summary>
        /// The record's body.
        /// </summary>
        internal byte[] yUs9FpJg8()
        {
            if (this.data == null)
            {
                this.data = this.header == null ? new byte[0] : this.header;
            }
            return this.data;
        }

        private int CopyHeader(int index)
        {
            if (index > 0 && this.header != null)
            {
                Array.Copy(this.header, 0, this.data, 0, Math.Min(index, this.header.Length));
            }
            return index;
        }

        // A group with its children, each child group inside its own group container.
        private int WriteTree(Shape shape, int offset)
        {
            if (shape.IsGroup)
            {
                GroupShape group = (GroupShape)shape;
                WriteHeader(this.data, offset, 15, 0, 0xF003, GroupContentSize(group));
                offset += 8;
                offset = this.WriteContainer(shape, offset);
                foreach (Shape child in group.GetGroupedShapes())
                {
                    offset = this.WriteTree(child, offset);
                }
                return offset;
            }
            return this.WriteContainer(shape, offset);
        }

        // The shape's container as its record sizes it, less the client text box record that a
        // later drawing record carries.
        private int GetContainerLength(Shape shape)
        {
            return shape.GetRecordSize() - (shape.HasClientDataRecord() ? 8 : 0);
        }

        private int WriteContainer(Shape shape, int offset)
        {
            GroupChildAnchors.ChildAnchor groupFrame = shape.IsGroup ? ((GroupShape)shape).GetGroupTransform() : null;
            offset = shape.GetAnchorData().WriteRecords(this.data, offset, groupFrame);
            if (shape.IsChildShape())
            {
                return offset;
            }
            PlacementOptions anchor = shape.GetAnchorData().GetChildPlacement();
            if (shape.IsInGroup())
            {
                // In a group: left, top, right and bottom in the group's frame.
                WriteHeader(this.data, offset, 0, 0, 0xF00F, 16);
                offset += 8;
                WriteInt32(this.data, offset, anchor.GetLeft());
                WriteInt32(this.data, offset + 4, anchor.GetTop());
                WriteInt32(this.data, offset + 8, anchor.GetLeft() + anchor.GetBottom());
                WriteInt32(this.data, offset + 12, anchor.GetTop() + anchor.GetRight());
                offset += 16;
            }
            else
            {
                WriteHeader(this.data, offset, 0, 0, 0xF010, 18);
                offset += 8;
                WriteUInt16(this.data, offset, GetAnchorFlags(anchor));
                if (shape.IsInChart())
                {
                    // In a chart: the edges in 1/4000 of the chart.
                    WriteInt32(this.data, offset + 2, anchor.GetLeft());
                    WriteInt32(this.data, offset + 6, anchor.GetTop());
                    WriteInt32(this.data, offset + 10, anchor.GetBottom());
                    WriteInt32(this.data, offset + 14, anchor.GetRight());
                }
                else
                {
                    WriteUInt16(this.data, offset + 2, anchor.GetWidth());
                    WriteUInt16(this.data, offset + 4, anchor.GetLeft());
                    WriteUInt16(this.data, offset + 6, anchor.GetColumnIndex());
                    WriteUInt16(this.data, offset + 8, anchor.GetTop());
                    WriteUInt16(this.data, offset + 10, anchor.GetHeight());
                    WriteUInt16(this.data, offset + 12, anchor.GetBottom());
                    WriteUInt16(this.data, offset + 14, anchor.GetRowIndex());
                    WriteUInt16(this.data, offset + 16, anchor.GetRight());
                }
                offset += 18;
            }
            WriteHeader(this.data, offset, 0, 0, 0xF011, 0);
            return offset + 8;
        }

        // The flags the reader maps back: 1 moves and sizes (locked), 2 moves, 3 floats.
        private static int GetAnchorFlags(PlacementOptions anchor)
        {
            switch (anchor.GetPlacement())
            {
                case PlacementType.FreeFloating:
                    return 3;
                case PlacementType.Move:
                    return 2;
                default:
                    return anchor.GetIsLocked() ? 1 : 0;
            }
        }

        // The bytes inside a group's container: the group's own container and its children's.
        private int GroupContentSize(GroupShape group)
        {
            int size = this.GetContainerLength(group);
            foreach (Shape child in group.GetGroupedShapes())
            {
                size += child.IsGroup ? 8 + GroupContentSize((GroupShape)child) : this.GetContainerLength(child);
            }
            return size;
        }

        // The drawing's shape sizes leave out the header of each group's container.
        private static int GroupHeadersSize(ShapeCollection shapes)
        {
            int size = 0;
            foreach (Shape shape in shapes)
            {
                if (shape.IsGroup)
                {
                    size += 8;
                }
            }
            return size;
        }

        private static int SolverLength(DrawingContext context)
        {
            ClientDataBlock solver = context.i2PuxPf0v();
            return solver == null || solver.gaa == null ? 0 : solver.gaa.Length;
        }

        private static void WriteHeader(byte[] buffer, int offset, int version, int instance, int type, int length)
        {
            WriteUInt16(buffer, offset, (version & 0xF) | (instance << 4));
            WriteUInt16(buffer, offset + 2, type);
            WriteInt32(buffer, offset + 4, length);
        }

        private static int WriteOption(byte[] buffer, int offset, int id, int value)
        {
            WriteUInt16(buffer, offset, id);
            WriteInt32(buffer, offset + 2, value);
            return offset + 6;
        }

        private static void WriteUInt16(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)value;
            buffer[offset + 1] = (byte)(value >> 8);
        }

        private static void WriteInt32(byte[] buffer, int offset, int value)
        {
            Array.Copy(BitConverter.GetBytes(value), 0, buffer, offset, 4);
        }
    }
}
