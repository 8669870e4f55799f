/*
 * Holds the parts of one shape's drawing record and turns them into bytes: a shape-properties
 * part, an option table, an optional child option table, client data and raw extra byte records.
 * Apart from the shape-properties part, each part is created only when its getter is first called.
 * GetSize and WriteRecords therefore test the fields directly, and a part that was never touched
 * is skipped. WritePaths turns the owner shape's paths into a vertex array and a segment array in
 * the option table, then writes its fill. ReadPaths parses those same two layouts back into
 * GeomPathInfo objects. Path and fill data reach the output only if WritePaths runs before GetSize
 * and WriteRecords, because they live in the option table that those two read.
 */
namespace ShapeSerialization
{
    using Aspose.Cells.Drawing;
    using System;
    using System.Collections;
    using System.Drawing;

    /// <summary>
    /// There is one record per shape. The constructor ties it to the shape and its drawing context
    /// and builds the shape-properties part at once; the other parts wait until first use.
    /// </summary>
    internal class ShapeRecord
    {
        /// <summary>
        /// Holds already-encoded byte[] records. WriteRecords copies them verbatim after the option
        /// tables, and GetSize counts their full length.
        /// </summary>
        private System.Collections.ArrayList extraRecords;
        /// <summary>
        /// The shape's group flag, child flag, client-data check, path data and fill decide what
        /// GetSize, WriteRecords, WritePaths and WriteFillProperties produce.
        /// </summary>
        private Shape ownerShape;
        private Spreadsheet.DrawingRecordParts.DrawingContext drawingContext;
        private ShapeStyles.ShapeProperties shapeProperties;
        /// <summary>
        /// Null until OptionTable() is first called. That null is how GetSize and WriteRecords know
        /// to leave this table out.
        /// </summary>
        private Shapes.Properties.PropertyBag optionTable;
        private RecordPlacement.PlacementOptions clientData;
        /// <summary>
        /// Second option table, written with the child flag set and only when it holds at least one
        /// entry. ClearChildOptionTable drops it again.
        /// </summary>
        private Shapes.Properties.PropertyBag childOptionTable;

        internal ShapeRecord(Shape shape, Spreadsheet.DrawingRecordParts.DrawingContext context)
        {
            this.ownerShape = shape;
            this.drawingContext = context;
            // Built eagerly from the shape's drawing type and two fixed constants, so this part
            // exists from construction on.
            this.shapeProperties = new ShapeStyles.ShapeProperties(shape.MsoDrawingType, 0x401, 0xa00);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal Shape OwnerShape()
        {
            return this.ownerShape;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal System.Collections.ArrayList ExtraRecords()
        {
            // Created on first request, so callers can add records without checking for null
            // first.
            if (this.extraRecords == null)
            {
                this.extraRecords = new System.Collections.ArrayList();
            }
            return this.extraRecords;
        }

        /// <summary>
        /// Copies each part the source has into this record, creating the matching part here
        /// through the lazy getters. Parts the source lacks are left as they are here, not cleared.
        /// Nothing at all is copied unless feature flag 0x1118 is enabled.
        /// </summary>
        internal void CopyFrom(ShapeRecord source)
        {
            if (Resources2.FeatureFlags.IsEnabled(0x1118))
            {
                if (source.optionTable != null)
                {
                    this.OptionTable().CopyFrom(source.OptionTable());
                }
                if (source.childOptionTable != null)
                {
                    this.ChildOptionTable().CopyFrom(source.childOptionTable);
                }
                if (source.clientData != null)
                {
                    this.ClientData().CopyFrom(source.ClientData());
                }
                if (source.shapeProperties != null)
                {
                    this.ShapeProperties().CopyFrom(source.shapeProperties);
                }
                // Extra records are deep-copied, so later edits to either record's byte arrays
                // don't reach the other. An existing list here is replaced only when the source
                // list has items.
                if (source.extraRecords != null)
                {
                    if (source.extraRecords.Count > 0)
                    {
                        this.extraRecords = new System.Collections.ArrayList();
                        System.Collections.IEnumerator enumerator = source.extraRecords.GetEnumerator();
                        try
                        {
                            while (enumerator.MoveNext())
                            {
                                byte[] current = (byte[]) enumerator.Current;
                                byte[] array = new byte[current.Length];
                                System.Array.Copy(current, 0, array, 0, array.Length);
                                this.extraRecords.Add(array);
                            }
                            // Leaves the method once the list is copied. The finally block still
                            // disposes the enumerator first.
                            return;
                        }
                        finally
                        {
                            if (enumerator is System.IDisposable)
                            {
                                (enumerator as System.IDisposable).Dispose();
                            }
                        }
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal Shapes.Properties.PropertyBag OptionTable()
        {
            if (this.optionTable == null)
            {
                // The table is created with this record as its owner.
                this.optionTable = new Shapes.Properties.PropertyBag(this);
            }
            return this.optionTable;
        }

        /// <summary>
        /// Unlike ChildOptionTable, returns null when no child table exists instead of creating
        /// one. Callers can therefore test for the table without adding a part to the output.
        /// </summary>
        internal Shapes.Properties.PropertyBag GetChildOptionTable()
        {
            return this.childOptionTable;
        }

        /// <summary>
        /// With the field null, GetSize and WriteRecords leave this part out. A later
        /// ChildOptionTable call starts an empty table.
        /// </summary>
        internal void ClearChildOptionTable()
        {
            this.childOptionTable = null;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal Shapes.Properties.PropertyBag ChildOptionTable()
        {
            if (this.childOptionTable == null)
            {
                this.childOptionTable = new Shapes.Properties.PropertyBag(this);
            }
            return this.childOptionTable;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal Spreadsheet.DrawingRecordParts.DrawingContext DrawingContext()
        {
            return this.drawingContext;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal RecordPlacement.PlacementOptions ClientData()
        {
            if (this.clientData == null)
            {
                // Created with this record as owner. It is also created when GetSize counts client
                // data for a shape that is not a child shape.
                this.clientData = new RecordPlacement.PlacementOptions(this);
            }
            return this.clientData;
        }

        /// <summary>
        /// Replaces the client data outright. Passing null makes the next ClientData call create a
        /// fresh one.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetClientData(RecordPlacement.PlacementOptions value)
        {
            this.clientData = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal ShapeStyles.ShapeProperties ShapeProperties()
        {
            return this.shapeProperties;
        }

        // The drawing code reaches the parts of the record under these names too.

        internal Shapes.Properties.PropertyBag GetProperties() { return this.OptionTable(); }

        /// <summary>
        /// Behaves as ChildOptionTable, so it creates the child table when it is absent.
        /// </summary>
        internal Shapes.Properties.PropertyBag method_5() { return this.ChildOptionTable(); }

        /// <summary>
        /// Behaves as ClearChildOptionTable.
        /// </summary>
        internal void T6luatGVD() { this.ClearChildOptionTable(); }

        internal RecordPlacement.PlacementOptions GetChildPlacement() { return this.ClientData(); }

        internal ShapeStyles.ShapeProperties GetContainer() { return this.ShapeProperties(); }

        /// <summary>
        /// GetContainer, GetOptions and GetFlipState all return the one ShapeProperties object. A
        /// change made through any of them shows through the others.
        /// </summary>
        internal ShapeStyles.ShapeProperties GetOptions() { return this.ShapeProperties(); }

        internal ShapeStyles.ShapeProperties GetFlipState() { return this.ShapeProperties(); }

        internal System.Collections.ArrayList method_1() { return this.ExtraRecords(); }

        internal void blq() { this.WritePaths(); }

        /// <summary>
        /// Can return null when flag 0x111c is on or there is no segment entry; see ReadPaths.
        /// </summary>
        internal System.Collections.ArrayList blp() { return this.ReadPaths(); }

        internal int GetShapeId() { return this.ShapeProperties().GetShapeId(); }

        internal void SetShapeId(int value) { this.ShapeProperties().SetPositionX(value); }

        /// <summary>
        /// Counts the bytes inside the container, not the container's own 8-byte header. Each part
        /// adds its data size plus 8 for its record header. WriteRecords writes this total as the
        /// container length.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetSize()
        {
            int num = 0;
            if (this.shapeProperties != null)
            {
                num += this.ShapeProperties().GetSize() + 8;
            }
            // Client data counts only for shapes that are not child shapes. Calling ClientData()
            // here creates it if it was never touched.
            if (!this.ownerShape.IsChildShape())
            {
                num += this.ClientData().ComputeInset() + 8;
            }
            if (this.optionTable != null)
            {
                num += this.OptionTable().GetDataSize() + 8;
            }
            // An empty child table adds nothing, just as WriteRecords skips it.
            if ((this.childOptionTable != null) && (this.childOptionTable.Count() > 0))
            {
                num += this.childOptionTable.GetDataSize() + 8;
            }
            if (this.ownerShape.IsGroup)
            {
                // 24 bytes: an 8-byte header plus the 16-byte left/top/right/bottom block that
                // WriteRecords writes for groups.
                num += 0x18;
            }
            if (this.ownerShape.HasClientDataRecord())
            {
                num += 8;
            }
            // Extra records count at their raw length with no header added, matching WriteRecords,
            // which copies them as they are.
            if (this.extraRecords != null)
            {
                System.Collections.IEnumerator enumerator = this.extraRecords.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        byte[] current = (byte[]) enumerator.Current;
                        num += current.Length;
                    }
                }
                finally
                {
                    if (enumerator is System.IDisposable)
                    {
                        (enumerator as System.IDisposable).Dispose();
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Rebuilds paths from the vertex entry 0xc1bd and the segment entry 0xc1be in the option
        /// table, using the layouts WritePaths writes. Returns null when feature flag 0x111c is on
        /// or the segment entry is missing. A missing vertex entry leaves the vertex list empty, so
        /// the first segment that needs a point clears the result.
        /// </summary>
        internal System.Collections.ArrayList ReadPaths()
        {
            if (Resources2.FeatureFlags.IsEnabled(0x111c))
            {
                return null;
            }
            // Calling OptionTable() here creates an empty table when none exists, and GetSize then
            // counts it.
            Protocol.Packets.Packet verticesPacket = this.OptionTable().GetEntry(0xc1bd);
            Protocol.Packets.Packet segmentsPacket = this.OptionTable().GetEntry(0xc1be);
            if (segmentsPacket == null)
            {
                return null;
            }
            ArrayList list = new ArrayList();
            ArrayList list2 = new ArrayList();
            if (verticesPacket != null)
            {
                byte[] buffer = (byte[]) verticesPacket.GetPayload();
                // The vertex header holds the element count in the first two bytes, then two more
                // bytes, then a two-byte marker at offset 4. A buffer under 6 bytes yields no
                // vertices.
                int num = (buffer.Length >= 6) ? System.BitConverter.ToUInt16(buffer, 0) : 0;
                bool flag = false;
                // 240 followed by 0xff is the marker WritePaths writes for the compact form, where
                // each vertex is two 16-bit values (4 bytes). Without it, each vertex is two
                // 32-bit values (8 bytes).
                if ((buffer.Length >= 6) && (buffer[4] == 240) && (buffer[5] == 0xff))
                {
                    flag = true;
                }
                int index = 6;
                for (int j = 0; j < num; j++)
                {
                    // Stops early instead of reading past the buffer when the count promises more
                    // vertices than the bytes hold. Example: count 5 in a 14-byte compact buffer
                    // reads vertices at offsets 6 and 10, then stops because 14 + 4 > 14.
                    if ((index + (flag ? 4 : 8)) > buffer.Length)
                    {
                        break;
                    }
                    if (flag)
                    {
                        list2.Add(new System.Drawing.Point((int) System.BitConverter.ToInt16(buffer, index), (int) System.BitConverter.ToInt16(buffer, index + 2)));
                        index += 4;
                    }
                    else
                    {
                        list2.Add(new System.Drawing.Point(System.BitConverter.ToInt32(buffer, index), System.BitConverter.ToInt32(buffer, index + 4)));
                        index += 8;
                    }
                }
            }
            byte[] buffer2 = (byte[]) segmentsPacket.GetPayload();
            // The segment header mirrors the vertex one: the count is in the first two bytes, and
            // the two-byte entries start at offset 6.
            int num4 = (buffer2.Length >= 2) ? System.BitConverter.ToUInt16(buffer2, 0) : 0;
            int num5 = 6;
            // One cursor into the vertex list, shared by every path in the array.
            int num6 = 0;
            // Collects segments until an End segment finishes the path.
            GeomPathInfo info = new GeomPathInfo();
            for (int k = 0; k < num4; k++)
            {
                // Stops when fewer than two bytes remain for the next segment.
                if ((num5 + 1) >= buffer2.Length)
                {
                    break;
                }
                // The high byte's top three bits give the type code; its low five bits and the low
                // byte form a 13-bit count. Example: bytes 0x01 0x20 give code 1 and count 1.
                MsoPathType type = ErrorValues.AlignmentConverter.ToPathType((buffer2[num5 + 1] & 0xe0) >> 5);
                // A type code that maps to Unknown adds nothing, but parsing still moves on two
                // bytes.
                if (type != MsoPathType.Unknown)
                {
                    int num8 = ((buffer2[num5 + 1] & 0x1f) << 8) + buffer2[num5];
                    switch (type)
                    {
                        case MsoPathType.MsopathMoveTo:
                        {
                            // A MoveTo reads the current vertex without advancing. If the cursor
                            // is past the end, the paths collected so far are discarded and
                            // parsing goes on with the next segment.
                            if (num6 > (list2.Count - 1))
                            {
                                list.Clear();
                                break;
                            }
                            MsoPathInfo info2 = new MsoPathInfo(MsoPathType.MsopathMoveTo);
                            info2.PointList.Add(list2[num6]);
                            info.AddSegment(info2);
                            break;
                        }
                        case MsoPathType.MsopathLineTo:
                        {
                            // Each LineTo takes the current vertex as its start and the next as
                            // its end, leaving the cursor on the end point for the next segment.
                            // Example: vertices A, B, C with MoveTo, LineTo, LineTo, End give A,
                            // then (A,B), then (B,C), with the cursor at 2 before End.
                            for (int m = 0; m < num8; m++)
                            {
                                if ((num6 + 1) > (list2.Count - 1))
                                {
                                    list.Clear();
                                    // This break leaves only the inner loop; the switch case then
                                    // finishes normally.
                                    break;
                                }
                                MsoPathInfo info3 = new MsoPathInfo(MsoPathType.MsopathLineTo);
                                info3.PointList.Add(list2[num6++]);
                                info3.PointList.Add(list2[num6]);
                                info.AddSegment(info3);
                            }
                            break;
                        }
                        case MsoPathType.MsopathClose:
                        {
                            MsoPathInfo info4 = new MsoPathInfo(MsoPathType.MsopathClose);
                            info.AddSegment(info4);
                            break;
                        }
                        case MsoPathType.MsopathCurveTo:
                        {
                            // A CurveTo uses four vertices and shares its first with the previous
                            // segment's end, so the cursor advances by three per curve.
                            for (int n = 0; n < num8; n++)
                            {
                                if ((num6 + 3) > (list2.Count - 1))
                                {
                                    list.Clear();
                                    break;
                                }
                                MsoPathInfo info5 = new MsoPathInfo(MsoPathType.MsopathCurveTo);
                                info5.PointList.Add(list2[num6++]);
                                info5.PointList.Add(list2[num6++]);
                                info5.PointList.Add(list2[num6++]);
                                info5.PointList.Add(list2[num6]);
                                info.AddSegment(info5);
                            }
                            break;
                        }
                        case MsoPathType.MsopathEscape:
                        {
                            // Escape subcodes sit in the low five bits of the high byte. 10 turns
                            // fill off and 11 marks the path open, matching the pairs WritePaths
                            // emits after a MoveTo. Any other subcode is ignored.
                            switch ((buffer2[num5 + 1] & 0x1f))
                            {
                                case 10:
                                    info.Format = PathSegmentKinds.PathFormat.NoFill;
                                    info.UsesDefaultFormat = false;
                                    break;

                                case 11:
                                    info.IsClosed = false;
                                    info.UsesDefaultFormat = false;
                                    break;
                            }
                            break;
                        }
                        case MsoPathType.MsopathEnd:
                        {
                            // End moves the cursor past this path's last point so the next path's
                            // MoveTo starts on a fresh vertex. It then stores the finished path
                            // and starts a new one. Segments after the last End are never
                            // returned.
                            MsoPathInfo info6 = new MsoPathInfo(MsoPathType.MsopathEnd);
                            info.AddSegment(info6);
                            num6++;
                            list.Add(info);
                            info = new GeomPathInfo();
                            break;
                        }
                    }
                }
                num5 += 2;
            }
            // An empty list means no path reached an End segment, or a failed vertex check dropped
            // the earlier paths and none followed.
            return list;
        }

        /// <summary>
        /// Paths are written only for shapes whose AutoShapeType is NotPrimitive and that have at
        /// least one path. It stores the bounds, the vertex array (0xc1bd) and the segment array
        /// (0xc1be) in the option table. WriteFillProperties runs for any shape, as long as feature
        /// flag 0x1120 is off.
        /// </summary>
        internal void WritePaths()
        {
            if (!Resources2.FeatureFlags.IsEnabled(0x1120))
            {
                if (this.ownerShape.AutoShapeType == AutoShapeType.NotPrimitive)
                {
                    GeomPathsInfo pathsInfo = this.ownerShape.PathsInfo;
                    System.Collections.ArrayList list = pathsInfo.GetPathCollection();
                    if ((list != null) && (list.Count > 0))
                    {
                        // ComputeBounds must run first, because maxX and maxY are read right
                        // after.
                        pathsInfo.ComputeBounds();
                        // Five integer properties: two zeros, the bounds' maxX and maxY cast to
                        // int, and 4.
                        this.OptionTable().SetValue((ushort)320, ShapePropertyValueKinds.ObjectDataKind.Integer, 0);
                        this.OptionTable().SetValue((ushort)0x141, ShapePropertyValueKinds.ObjectDataKind.Integer, 0);
                        this.OptionTable().SetValue((ushort)0x142, ShapePropertyValueKinds.ObjectDataKind.Integer, (int) pathsInfo.maxX);
                        this.OptionTable().SetValue((ushort)0x143, ShapePropertyValueKinds.ObjectDataKind.Integer, (int) pathsInfo.maxY);
                        this.OptionTable().SetValue((ushort)0x144, ShapePropertyValueKinds.ObjectDataKind.Integer, 4);
                        ArrayList list2 = new ArrayList();
                        // Vertices are collected without repeating shared endpoints. A MoveTo adds
                        // its point only when it is the path's first segment, a LineTo adds only
                        // its end point, and a CurveTo adds its three later points. This is the
                        // order in which ReadPaths walks the list with its cursor.
                        for (int i = 0; i < list.Count; i++)
                        {
                            GeomPathInfo info2 = (GeomPathInfo) list[i];
                            for (int k = 0; k < info2.PathSegementList.Count; k++)
                            {
                                MsoPathInfo info3 = (MsoPathInfo) info2.PathSegementList[k];
                                switch (info3.Type)
                                {
                                    case MsoPathType.MsopathMoveTo:
                                        if (k == 0)
                                        {
                                            list2.Add((System.Drawing.Point) info3.PointList[0]);
                                        }
                                        break;

                                    case MsoPathType.MsopathLineTo:
                                        list2.Add((System.Drawing.Point) info3.PointList[1]);
                                        break;

                                    case MsoPathType.MsopathCurveTo:
                                        list2.Add((System.Drawing.Point) info3.PointList[1]);
                                        list2.Add((System.Drawing.Point) info3.PointList[2]);
                                        list2.Add((System.Drawing.Point) info3.PointList[3]);
                                        break;
                                }
                            }
                        }
                        byte[] sourceArray;
                        int num4;
                        if (list2.Count > 0)
                        {
                            // isValid selects the compact 4-byte vertex over the 8-byte one.
                            // Example: 3 vertices take 4*3+6 = 18 bytes compact, or 8*3+6 = 30
                            // bytes otherwise.
                            if (pathsInfo.isValid)
                            {
                                sourceArray = new byte[(4 * list2.Count) + 6];
                            }
                            else
                            {
                                sourceArray = new byte[(8 * list2.Count) + 6];
                            }
                            // The header holds the count twice, two bytes each, then the two-byte
                            // element-size field at offset 4.
                            Array.Copy(System.BitConverter.GetBytes(list2.Count), 0, sourceArray, 0, 2);
                            Array.Copy(System.BitConverter.GetBytes(list2.Count), 0, sourceArray, 2, 2);
                            if (pathsInfo.isValid)
                            {
                                // 240, 0xff is the marker ReadPaths checks for the compact form.
                                // The full form stores 8 in that field instead.
                                sourceArray[4] = 240;
                                sourceArray[5] = 0xff;
                            }
                            else
                            {
                                Array.Copy(System.BitConverter.GetBytes(8), 0, sourceArray, 4, 2);
                            }
                            num4 = 6;
                            for (int j = 0; j < list2.Count; j++)
                            {
                                System.Drawing.Point point = (System.Drawing.Point) list2[j];
                                if (pathsInfo.isValid)
                                {
                                    // The compact form keeps two bytes per coordinate, and
                                    // ReadPaths reads them back as signed 16-bit values.
                                    Array.Copy(System.BitConverter.GetBytes(point.X), 0, sourceArray, num4, 2);
                                    Array.Copy(System.BitConverter.GetBytes(point.Y), 0, sourceArray, num4 + 2, 2);
                                    num4 += 4;
                                }
                                else
                                {
                                    Array.Copy(System.BitConverter.GetBytes(point.X), 0, sourceArray, num4, 4);
                                    Array.Copy(System.BitConverter.GetBytes(point.Y), 0, sourceArray, num4 + 4, 4);
                                    num4 += 8;
                                }
                            }
                            this.OptionTable().SetValue(0xc1bd, ShapePropertyValueKinds.ObjectDataKind.Binary, sourceArray);
                        }
                        // Each segment takes two bytes, so GetEncodedLength / 2 goes into the
                        // header as the count, with 2 as the element size. GetEncodedLength has to
                        // cover every pair the loop below writes, including the extra pairs after
                        // a MoveTo, or the writes run past the array.
                        sourceArray = new byte[pathsInfo.GetEncodedLength() + 6];
                        int num6 = pathsInfo.GetEncodedLength() / 2;
                        Array.Copy(System.BitConverter.GetBytes(num6), 0, sourceArray, 0, 2);
                        Array.Copy(System.BitConverter.GetBytes(num6), 0, sourceArray, 2, 2);
                        Array.Copy(System.BitConverter.GetBytes(2), 0, sourceArray, 4, 2);
                        num4 = 6;
                        for (int m = 0; m < list.Count; m++)
                        {
                            GeomPathInfo info6 = (GeomPathInfo) list[m];
                            for (int n = 0; n < info6.PathSegementList.Count; n++)
                            {
                                MsoPathInfo info7 = (MsoPathInfo) info6.PathSegementList[n];
                                // The count is 1 for LineTo, CurveTo and Close and 0 otherwise.
                                // Each stored segment therefore describes one piece, which fits
                                // ReadPaths' per-count loops.
                                int num8 = 0;
                                int num9 = ErrorValues.AlignmentConverter.ToPathCode(info7.Type);
                                switch (info7.Type)
                                {
                                    case MsoPathType.MsopathLineTo:
                                        num8 = 1;
                                        break;

                                    case MsoPathType.MsopathCurveTo:
                                        num8 = 1;
                                        break;

                                    case MsoPathType.MsopathClose:
                                        num8 = 1;
                                        break;
                                }
                                // The type code goes in the top three bits and the count in the
                                // low 13. Example: code 1 with count 1 gives 0x2001, stored as
                                // bytes 0x01 0x20.
                                Array.Copy(System.BitConverter.GetBytes((num9 << 13) + num8), 0, sourceArray, num4, 2);
                                num4 += 2;
                                if (info7.Type == MsoPathType.MsopathMoveTo)
                                {
                                    // After a MoveTo, a NoFill path adds the pair 0, 170 and an
                                    // open path adds 0, 0xab. The high bytes carry 10 and 11 in
                                    // their low five bits, the subcodes ReadPaths' escape branch
                                    // looks for. Their top three bits give code 5 for ToPathType.
                                    if (info6.Format == PathSegmentKinds.PathFormat.NoFill)
                                    {
                                        sourceArray[num4++] = 0;
                                        sourceArray[num4++] = 170;
                                    }
                                    if (!info6.IsClosed)
                                    {
                                        sourceArray[num4++] = 0;
                                        sourceArray[num4++] = 0xab;
                                    }
                                }
                            }
                        }
                        this.OptionTable().SetValue(0xc1be, ShapePropertyValueKinds.ObjectDataKind.Binary, sourceArray);
                    }
                }
                // Runs once the flag check passes, even when no path was written.
                this.WriteFillProperties();
            }
        }

        /// <summary>
        /// Removes the option-table range 0x180 to 0x1bf and sets 0x181 to a fixed value, so
        /// nothing from an earlier fill survives into the new one.
        /// </summary>
        private void ResetFillProperties()
        {
            this.OptionTable().RemoveRange(0x180, 0x1bf);
            this.OptionTable().SetValue(0x181, ShapePropertyValueKinds.ObjectDataKind.Integer, 0x8000041);
        }

        /// <summary>
        /// Maps the owner shape's FillFormat onto the fill helper by fill type. Skipped when
        /// feature flag 0x1124 is on or the shape has no fill format. The reset runs before the
        /// switch, so the early returns for Automatic and Pattern still leave a reset table.
        /// </summary>
        private void WriteFillProperties()
        {
            if (!Resources2.FeatureFlags.IsEnabled(0x1124))
            {
                FillFormat format = this.ownerShape.GetFillFormat();
                if (format != null)
                {
                    this.ResetFillProperties();
                    MsoFillFormatHelper helper = this.ownerShape.GetFillFormatHelper();
                    switch (format.Type)
                    {
                        case FillType.Automatic:
                        {
                            // Without a style fill reference, an automatic fill writes nothing
                            // beyond the reset.
                            if ((this.ownerShape.GetShapeStyle() == null) || (this.ownerShape.GetShapeStyle().FillReference == null))
                            {
                                return;
                            }
                            helper.SetFillKind(ShapeFillKinds.FillKind.Solid);
                            // The style's colour is resolved against the parent sheet's palette.
                            helper.ForeColor = this.ownerShape.GetShapeStyle().FillReference.ColorInfo.ToColor(this.ownerShape.GetParentSheet().GetPalette());
                            break;
                        }
                        case FillType.Solid:
                        {
                            helper.SetFillKind(ShapeFillKinds.FillKind.Solid);
                            helper.ForeColor = format.SolidFill.Color;
                            helper.Transparency = format.SolidFill.Transparency;
                            break;
                        }
                        case FillType.Pattern:
                        {
                            // No bitmap for this pattern means no pattern fill is written.
                            byte[] array = MsoFillFormatHelper.GetPatternBitmap(format.PatternFill.Pattern);
                            if (array == null)
                            {
                                return;
                            }
                            helper.SetFillKind(ShapeFillKinds.FillKind.Pattern);
                            helper.SetBlipData(array);
                            helper.ForeColor = format.PatternFill.ForegroundColor;
                            helper.Transparency = format.PatternFill.GetForegroundTransparency();
                            helper.BackColor = format.PatternFill.BackgroundColor;
                            // Back opacity is the complement of background transparency; for
                            // example, transparency 0.25 gives opacity 0.75.
                            helper.SetBackOpacity(1.0 - format.PatternFill.GetBackgroundTransparency());
                            break;
                        }
                        case FillType.None:
                        {
                            // None only sets property 0x1bf and sets no fill kind through the
                            // helper.
                            this.OptionTable().SetValue(0x1bf, ShapePropertyValueKinds.ObjectDataKind.Integer, 0x100000);
                            break;
                        }
                        case FillType.Texture:
                        {
                            TextureFill textureFill = format.TextureFill;
                            // An Unknown texture type is written as a picture fill, any other as a
                            // texture fill.
                            if (textureFill.Type == TextureType.Unknown)
                            {
                                helper.SetFillKind(ShapeFillKinds.FillKind.Picture);
                            }
                            else
                            {
                                helper.SetFillKind(ShapeFillKinds.FillKind.Texture);
                            }
                            if (textureFill.GetImage() != null)
                            {
                                helper.SetBlipData(textureFill.GetImage().GetData());
                            }
                            helper.Transparency = textureFill.Transparency;
                            break;
                        }
                        case FillType.Gradient:
                        {
                            GradientFill gradientFill = format.GradientFill;
                            byte[] buffer = null;
                            // Shade colours are built only for preset-colour gradients. They come
                            // from the stops when the preset is Unknown, otherwise from
                            // GetPresetColors.
                            if (gradientFill.GetColorType() == GradientColorType.PresetColors)
                            {
                                if (gradientFill.GetPresetType() == GradientPresetType.Unknown)
                                {
                                    GradientStopCollection gradientStops = gradientFill.GradientStops;
                                    // Same header shape as the vertex arrays: the stop count
                                    // twice, element size 8 at byte 4, then 8 bytes per stop. Each
                                    // stop holds R, G, B, one byte left zero, then the position as
                                    // a fraction in two bytes and an integer in two bytes.
                                    buffer = new byte[(gradientStops.Count * 8) + 6];
                                    Array.Copy(System.BitConverter.GetBytes((ushort) gradientStops.Count), 0, buffer, 0, 2);
                                    Array.Copy(System.BitConverter.GetBytes((ushort) gradientStops.Count), 0, buffer, 2, 2);
                                    buffer[4] = 8;
                                    int index = 6;
                                    for (int i = 0; i < gradientStops.Count; i++)
                                    {
                                        GradientStop stop = gradientStops[i];
                                        System.Drawing.Color color = stop.ColorInfo.ToColor(this.ownerShape.GetParentSheet().GetPalette());
                                        buffer[index] = color.R;
                                        buffer[index + 1] = color.G;
                                        buffer[index + 2] = color.B;
                                        // The position is divided by 100 and split into integer
                                        // and fraction. Example: position 50 gives integer 0 and
                                        // fraction 0.5 * 65536 = 32768; position 100 gives 1 and
                                        // 0.
                                        int num3 = (int) (stop.Position / 100.0);
                                        Array.Copy(System.BitConverter.GetBytes((ushort) ((((double) (stop.Position / 100.0)) - num3) * 65536.0)), 0, buffer, index + 4, 2);
                                        Array.Copy(System.BitConverter.GetBytes((ushort) num3), 0, buffer, index + 6, 2);
                                        index += 8;
                                    }
                                }
                                else
                                {
                                    buffer = MsoFillFormatHelper.GetPresetColors(gradientFill.GetPresetType());
                                }
                            }
                            if (buffer != null)
                            {
                                helper.SetShadeColors(buffer);
                            }
                            // FromCenter maps to ShadeShape and FromCorner to ShadeCenter; every
                            // other style becomes ShadeScale.
                            switch (gradientFill.GetStyleType())
                            {
                                case GradientStyleType.FromCenter:
                                    helper.SetFillKind(ShapeFillKinds.FillKind.ShadeShape);
                                    break;

                                case GradientStyleType.FromCorner:
                                    helper.SetFillKind(ShapeFillKinds.FillKind.ShadeCenter);
                                    break;

                                default:
                                    helper.SetFillKind(ShapeFillKinds.FillKind.ShadeScale);
                                    break;
                            }
                            switch (gradientFill.GetColorType())
                            {
                                case GradientColorType.OneColor:
                                case GradientColorType.TwoColors:
                                    helper.ForeColor = gradientFill.GetColor1();
                                    break;
                            }
                            switch (gradientFill.GetColorType())
                            {
                                case GradientColorType.OneColor:
                                {
                                    // One-colour gradients get a computed back colour from
                                    // GetShadeModifier. Example: degree 0.25 gives bytes 1 and
                                    // 128, so 0x10000000 + (128 << 16) + (1 << 8) + 240 =
                                    // 0x108001F0.
                                    byte[] bytes = this.GetShadeModifier(gradientFill.GetDegree());
                                    int num4 = 0x10000000 + (bytes[1] << 0x10) + (bytes[0] << 8) + 240;
                                    helper.SetBackColorValue(num4);
                                    break;
                                }
                                case GradientColorType.TwoColors:
                                {
                                    helper.BackColor = gradientFill.GetColor2();
                                    break;
                                }
                            }
                            // Only the two diagonal styles and Vertical set an angle here.
                            switch (gradientFill.GetStyleType())
                            {
                                case GradientStyleType.DiagonalDown:
                                    helper.SetAngle(-45f);
                                    break;

                                case GradientStyleType.DiagonalUp:
                                    helper.SetAngle(-135f);
                                    break;

                                case GradientStyleType.Vertical:
                                    helper.SetAngle(90f);
                                    break;
                            }
                            // Focus depends on style and variant. For Horizontal with preset
                            // colours, variants 3 and 4 get the values that the other branches
                            // give to variants 4 and 3.
                            switch (gradientFill.GetStyleType())
                            {
                                case GradientStyleType.DiagonalDown:
                                    switch (gradientFill.GetVariant())
                                    {
                                        case 2:
                                            helper.SetFocus(1f);
                                            break;

                                        case 3:
                                            helper.SetFocus(4.294967E+07f);
                                            break;

                                        case 4:
                                            helper.SetFocus(0.5f);
                                            break;
                                    }
                                    break;

                                case GradientStyleType.FromCorner:
                                    helper.SetFocus(1f);
                                    break;

                                case GradientStyleType.Horizontal:
                                    if (gradientFill.GetColorType() == GradientColorType.PresetColors)
                                    {
                                        switch (gradientFill.GetVariant())
                                        {
                                            case 1:
                                                helper.SetFocus(1f);
                                                break;

                                            case 3:
                                                helper.SetFocus(0.5f);
                                                break;

                                            case 4:
                                                helper.SetFocus(4.294967E+07f);
                                                break;
                                        }
                                        break;
                                    }
                                    switch (gradientFill.GetVariant())
                                    {
                                        case 1:
                                            helper.SetFocus(1f);
                                            break;

                                        case 3:
                                            helper.SetFocus(4.294967E+07f);
                                            break;

                                        case 4:
                                            helper.SetFocus(0.5f);
                                            break;
                                    }
                                    break;

                                default:
                                    switch (gradientFill.GetVariant())
                                    {
                                        case 1:
                                            helper.SetFocus(1f);
                                            break;

                                        case 3:
                                            helper.SetFocus(4.294967E+07f);
                                            break;

                                        case 4:
                                            helper.SetFocus(0.5f);
                                            break;
                                    }
                                    break;
                            }
                            // FromCenter sets all four edges to 0x8000. FromCorner sets left and
                            // right to 0x10000 for variants 2 and 4, and top and bottom for
                            // variants 3 and 4. So variant 4 sets all four edges and variant 1
                            // sets none.
                            if (gradientFill.GetStyleType() == GradientStyleType.FromCenter)
                            {
                                helper.SetToLeft(0x8000);
                            }
                            else if (gradientFill.GetStyleType() == GradientStyleType.FromCorner)
                            {
                                if ((gradientFill.GetVariant() == 2) || (gradientFill.GetVariant() == 4))
                                {
                                    helper.SetToLeft(0x10000);
                                }
                            }
                            if (gradientFill.GetStyleType() == GradientStyleType.FromCenter)
                            {
                                helper.SetToTop(0x8000);
                            }
                            else if (gradientFill.GetStyleType() == GradientStyleType.FromCorner)
                            {
                                if ((gradientFill.GetVariant() == 3) || (gradientFill.GetVariant() == 4))
                                {
                                    helper.SetToTop(0x10000);
                                }
                            }
                            if (gradientFill.GetStyleType() == GradientStyleType.FromCenter)
                            {
                                helper.SetToRight(0x8000);
                            }
                            else if (gradientFill.GetStyleType() == GradientStyleType.FromCorner)
                            {
                                if ((gradientFill.GetVariant() == 2) || (gradientFill.GetVariant() == 4))
                                {
                                    helper.SetToRight(0x10000);
                                }
                            }
                            if (gradientFill.GetStyleType() == GradientStyleType.FromCenter)
                            {
                                helper.SetToBottom(0x8000);
                            }
                            else if (gradientFill.GetStyleType() == GradientStyleType.FromCorner)
                            {
                                if ((gradientFill.GetVariant() == 3) || (gradientFill.GetVariant() == 4))
                                {
                                    helper.SetToBottom(0x10000);
                                }
                            }
                            // OneColor returns directly. The other cases break, which also ends
                            // the method because nothing follows this switch.
                            switch (gradientFill.GetColorType())
                            {
                                case GradientColorType.OneColor:
                                    helper.SetShadeType(0x4000000b);
                                    return;

                                case GradientColorType.PresetColors:
                                    helper.SetShadeType(0);
                                    break;

                                case GradientColorType.TwoColors:
                                    helper.SetShadeType(0x40000003);
                                    break;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps degree to two bytes. Below 0.5 the pair is 1 and degree*512; exactly 0.5 gives 1
        /// and 255; above 0.5 it is 2 and (1 - degree)*512. Examples: 0.25 gives 1 and 128, and
        /// 0.75 gives 2 and 128.
        /// </summary>
        private byte[] GetShadeModifier(double degree)
        {
            byte[] buffer = new byte[2];
            if (degree < 0.5)
            {
                buffer[0] = 1;
                buffer[1] = ((byte) (degree * 512.0));
            }
            else if (degree == 0.5)
            {
                buffer[0] = 1;
                buffer[1] = 0xff;
            }
            else
            {
                buffer[0] = 2;
                buffer[1] = ((byte) ((1.0 - degree) * 512.0));
            }
            return buffer;
        }

        /// <summary>
        /// Writes, from offset onward, the container header, then the group anchor block, the
        /// shape-properties record, the option tables and the extra records, in that order. Returns
        /// the offset just past the last byte written. The caller must supply a buffer with room
        /// for all of it.
        /// </summary>
        internal int WriteRecords(byte[] buffer, int offset, GroupChildAnchors.ChildAnchor anchor)
        {
            // Container header: byte 15 first, bytes 4 and 240 at offsets 2 and 3, and GetSize's
            // total as the 4-byte length at offset 4. Byte 1 is not written here.
            buffer[offset] = 15;
            buffer[offset + 2] = 4;
            buffer[offset + 3] = 240;
            Array.Copy(System.BitConverter.GetBytes(this.GetSize()), 0, buffer, offset + 4, 4);
            offset += 8;
            ushort num = 0;
            // A group gets a record with first byte 1, bytes 9 and 240 and length 16. Then comes
            // the anchor as left, top, right = Width + Left and bottom = Height + Top; for
            // example, left 10 and width 50 store 60 as right.
            if (this.ownerShape.IsGroup)
            {
                buffer[offset] = 1;
                buffer[offset + 2] = 9;
                buffer[offset + 3] = 240;
                buffer[offset + 4] = 0x10;
                offset += 8;
                Array.Copy(System.BitConverter.GetBytes(anchor.Left), 0, buffer, offset, 4);
                Array.Copy(System.BitConverter.GetBytes(anchor.Top), 0, buffer, offset + 4, 4);
                Array.Copy(System.BitConverter.GetBytes(anchor.Width + anchor.Left), 0, buffer, offset + 8, 4);
                Array.Copy(System.BitConverter.GetBytes(anchor.Height + anchor.Top), 0, buffer, offset + 12, 4);
                offset += 0x10;
            }
            if (this.shapeProperties != null)
            {
                // The first two bytes carry 2 in the low four bits and the shape type shifted left
                // by four; for example, type 1 gives 0x12. The 8-byte payload is the shape id
                // followed by the flags.
                num = 2;
                num = (ushort) (num | (this.ShapeProperties().GetShapeType() << 4));
                Array.Copy(System.BitConverter.GetBytes(num), 0, buffer, offset, 2);
                buffer[offset + 2] = 10;
                buffer[offset + 3] = 240;
                buffer[offset + 4] = 8;
                offset += 8;
                Array.Copy(System.BitConverter.GetBytes(this.ShapeProperties().GetShapeId()), 0, buffer, offset, 4);
                Array.Copy(System.BitConverter.GetBytes(this.ShapeProperties().GetFlags()), 0, buffer, offset + 4, 4);
                offset += 8;
            }
            if (this.optionTable != null)
            {
                // Each table returns the number of bytes it wrote, which moves the offset on. The
                // last argument is false for the main table and true for the child table.
                offset += this.OptionTable().WriteProperties(this.ownerShape, buffer, offset, false);
            }
            if ((this.childOptionTable != null) && (this.childOptionTable.Count() > 0))
            {
                offset += this.childOptionTable.WriteProperties(this.ownerShape, buffer, offset, true);
            }
            if (this.extraRecords != null)
            {
                System.Collections.IEnumerator enumerator = this.extraRecords.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        byte[] current = (byte[]) enumerator.Current;
                        // Extra records go out verbatim, in list order.
                        Array.Copy(current, 0, buffer, offset, current.Length);
                        offset += current.Length;
                    }
                }
                finally
                {
                    if (enumerator is System.IDisposable)
                    {
                        (enumerator as System.IDisposable).Dispose();
                    }
                }
            }
            return offset;
        }
    }
}
