/*
 * Reads one table element from a worksheet XML stream into a new ListObject on the worksheet taken
 * from the SheetContext. ReadTable drives the pass. ReadRootElement checks the root's namespace
 * and name, and ReadTableAttributes creates the table from its cell area and copies its
 * attributes. Child elements then go to the auto filter reader, ReadTableColumns,
 * ReadTableStyleInfo or a sort-state reader. ReadTableColumns rebuilds the column collection and
 * hands each column element to ReadTableColumn, which uses ReadColumnAttributes. The table field
 * is the shared state: it is set by ReadTableAttributes and written to by each later step.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Tables;
using App.CellFormatting;
using Attributes;
using Resources2;
using Runtime3;
using SheetLoadContexts;
using SheetImportRegistry;
using SheetXmlImport;

namespace SpreadsheetTableReading
{
    internal class TableReader
    {
        /// <summary>
        /// Supplies the workbook when a DataSorter is built for a sort-state child; taken from the
        /// context in the constructor.
        /// </summary>
        private WorksheetRegistry registry;

        private SheetContext context;

        /// <summary>
        /// Root namespace URI, stored by ReadRootElement as the reader's name-table instance.
        /// </summary>
        private string namespaceUri;
        /// <summary>
        /// Worksheet whose ListObjects collection receives the created table; read from the context
        /// only once, in the constructor.
        /// </summary>
        private Worksheet worksheet;
        /// <summary>
        /// Null until ReadTableAttributes finds the cell-area attribute; ReadTable reads no
        /// children while it is null.
        /// </summary>
        private ListObject table;

        /// <summary>
        /// Returns the table as last set by ReadTableAttributes, or null if none has been created
        /// yet.
        /// </summary>
        [SpecialName]
        public ListObject CurrentTable()
        {
            return table;
        }

        /// <summary>
        /// Caches the context, its registry and its worksheet; the worksheet must already be set on
        /// the context, since later reads never look it up again.
        /// </summary>
        internal TableReader(SheetContext a)
        {
            Bootstrap.Initialize();
            registry = a.Xpqj2LBtv;
            context = a;
            worksheet = context.VK9oDwATV;
        }

        /// <summary>
        /// Does its work only when FeatureFlags.iew returns true for its key. It expects the reader
        /// on the table element, and on every path that reads attributes it returns the reader to
        /// that element so ReadTable can test IsEmptyElement.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadTableAttributes(XmlTextReader a)
        {
            if (FeatureFlags.iew(21896))
            {
                
                // With no attributes no table is created here, and the table field keeps its
                // earlier value.
                if (!a.HasAttributes)
                {
                    return;
                }
                // The cell-area attribute is required: without it no ListObject is made and the
                // other attributes are not read.
                string attribute = a.GetAttribute(FeatureFlags.IUuZohKNx(553756));
                if (attribute == null)
                {
                    a.MoveToElement();
                    return;
                }
                // The parsed area's start row, start column, end row and end column are passed to
                // the new table in that order before it is added to worksheet.ListObjects.
                CellArea cellArea = EnumConverters.ParseCellArea(attribute);
                table = new ListObject(worksheet.ListObjects);
                table.KajZ6me8u(cellArea.StartRow);
                table.I6OuiW0yj(cellArea.StartColumn);
                table.RinRDDIue(cellArea.EndRow);
                table.AOL92bmbO(cellArea.EndColumn);
                worksheet.ListObjects.nCWgOF89p(table);
                // The totals row count text is held until all attributes have been read, and is
                // applied after the loop.
                string text = null;
                // Visits each attribute once, comparing its local name with names from
                // FeatureFlags; names that match nothing are ignored.
                while (a.MoveToNextAttribute())
                {
                    // These first two names form their own if/else, separate from the chain below,
                    // so an attribute handled here is still compared with each later name.
                    if (a.LocalName == FeatureFlags.IUuZohKNx(553766))
                    {
                        table.SetId(EnumConverters.ParseInvariantInt(a.Value));
                    }
                    else
                    {
                        if (a.LocalName == FeatureFlags.IUuZohKNx(553774))
                        {
                            table.UFMl8KZNp(a.Value);
                        }
                    }
                    if (a.LocalName == FeatureFlags.IUuZohKNx(553786))
                    {
                        table.DisplayName = a.Value;
                    }
                    else
                    {
                        if (a.LocalName == FeatureFlags.IUuZohKNx(553812))
                        {
                            table.SetComment(a.Value);
                        }
                        else
                        {
                            if (a.LocalName == FeatureFlags.IUuZohKNx(553830))
                            {
                                table.SetHasInsertRow(EnumConverters.IsTruthyFlag(a.Value));
                            }
                            else
                            {
                                if (a.LocalName == FeatureFlags.IUuZohKNx(553852))
                                {
                                    table.SetHeaderRowCount(EnumConverters.ParseInvariantInt(a.Value));
                                }
                                else
                                {
                                    if (a.LocalName == FeatureFlags.IUuZohKNx(553884))
                                    {
                                        text = a.Value;
                                    }
                                    else
                                    {
                                        if (a.LocalName == FeatureFlags.IUuZohKNx(553916))
                                        {
                                            // This attribute is ignored.
                                        }
                                        else
                                        {
                                            if (a.LocalName == FeatureFlags.IUuZohKNx(553948))
                                            {
                                                table.SetPublished(EnumConverters.IsTruthyFlag(a.Value));
                                            }
                                            else
                                            {
                                                // Indexes 0 to 5 of CvENJEtau6 each take one integer
                                                // attribute, so the array must have at least six
                                                // slots.
                                                if (a.LocalName == FeatureFlags.IUuZohKNx(553970))
                                                {
                                                    table.CvENJEtau6[0] = EnumConverters.ParseInvariantInt(a.Value);
                                                }
                                                else
                                                {
                                                    if (a.LocalName == FeatureFlags.IUuZohKNx(554002))
                                                    {
                                                        table.CvENJEtau6[1] = EnumConverters.ParseInvariantInt(a.Value);
                                                    }
                                                    else
                                                    {
                                                        if (a.LocalName == FeatureFlags.IUuZohKNx(554024))
                                                        {
                                                            table.CvENJEtau6[2] = EnumConverters.ParseInvariantInt(a.Value);
                                                        }
                                                        else
                                                        {
                                                            if (a.LocalName == FeatureFlags.IUuZohKNx(554056))
                                                            {
                                                                table.CvENJEtau6[3] = EnumConverters.ParseInvariantInt(a.Value);
                                                            }
                                                            else
                                                            {
                                                                if (a.LocalName == FeatureFlags.IUuZohKNx(554092))
                                                                {
                                                                    table.CvENJEtau6[4] = EnumConverters.ParseInvariantInt(a.Value);
                                                                }
                                                                else
                                                                {
                                                                    if (a.LocalName == FeatureFlags.IUuZohKNx(554136))
                                                                    {
                                                                        table.CvENJEtau6[5] = EnumConverters.ParseInvariantInt(a.Value);
                                                                    }
                                                                    else
                                                                    {
                                                                        if (a.LocalName == FeatureFlags.IUuZohKNx(554180))
                                                                        {
                                                                            table.SetConnectionId(EnumConverters.ParseInvariantInt(a.Value));
                                                                        }
                                                                        else
                                                                        {
                                                                            if (a.LocalName == FeatureFlags.IUuZohKNx(554208))
                                                                            {
                                                                                table.SetSourceKind(EnumConverters.ParseSourceKind(a.Value));
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Returns to the element node so ReadTable sees the element and not its last
                // attribute.
                a.MoveToElement();
                // The totals row flag follows the count read back from the table: 0 clears it and
                // any other count sets it, so a count of 1 gives a table with a totals row.
                // Without the attribute, neither value is changed.
                if (text != null)
                {
                    table.SetTotalsRowCount(EnumConverters.ParseInvariantInt(text));
                    if (table.GetTotalsRowCount() == 0)
                    {
                        table.SetHasTotalsRow(false);
                    }
                    else
                    {
                        table.SetHasTotalsRow(true);
                    }
                }
            }
        
        }

        /// <summary>
        /// Entry point. The reader may sit before the root, because ReadRootElement moves it to
        /// content. When FeatureFlags.iew returns true for this key, nothing is read and the reader
        /// is not moved.
        /// </summary>
        internal void ReadTable(XmlTextReader a)
        {
            if (FeatureFlags.iew(21900))
            {
                return;
            }
            ReadRootElement(a);
            ReadTableAttributes(a);
            // Children are read only when a table exists and the element has content; otherwise
            // the whole element is skipped, so when no table was made its children are not parsed.
            if (table != null && !a.IsEmptyElement)
            {
                // Steps past the start tag. The loop stops on the table's end tag, which this
                // method leaves unconsumed.
                a.Read();
                while (a.NodeType != XmlNodeType.EndElement)
                {
                    // MoveToContent passes over comments, processing instructions and whitespace;
                    // any other non-element node, such as text, is then skipped.
                    a.MoveToContent();
                    if (a.NodeType != XmlNodeType.Element)
                    {
                        a.Skip();
                    }
                    else
                    {
                        if (a.LocalName == FeatureFlags.IUuZohKNx(554230))
                        {
                            // The table's own AutoFilter object is filled in place.
                            WorksheetXmlReader.ReadAutoFilter(a, table.AutoFilter);
                        }
                        else
                        {
                            if (a.LocalName == FeatureFlags.IUuZohKNx(554254))
                            {
                                ReadTableColumns(a);
                            }
                            else
                            {
                                if (a.LocalName == FeatureFlags.IUuZohKNx(554282))
                                {
                                    ReadTableStyleInfo(a);
                                }
                                else
                                {
                                    if (a.LocalName == FeatureFlags.IUuZohKNx(554314))
                                    {
                                        // A new DataSorter tied to the workbook replaces any
                                        // earlier one before the sort state is read into it.
                                        table.Wxh5FfbfQ = new DataSorter(registry.Workbook);
                                        WorksheetXmlReader.ReadSortState(a, table.Wxh5FfbfQ);
                                    }
                                    else
                                    {
                                        // Unrecognized children are skipped together with their
                                        // whole subtree.
                                        a.Skip();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                a.Skip();
            }
        
        }

        /// <summary>
        /// Reads the style attributes only when FeatureFlags.iew returns true for its key. In that
        /// case it always ends by skipping the element, which also passes any children.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadTableStyleInfo(XmlTextReader a)
        {
            if (FeatureFlags.iew(21904))
            {
                if (!a.HasAttributes)
                {
                    a.Skip();
                    return;
                }
                // A default style name from FeatureFlags is set first and is replaced only if the
                // style-name attribute is present.
                table.TableStyleName = FeatureFlags.IUuZohKNx(554336);
                while (a.MoveToNextAttribute())
                {
                    if (a.LocalName == FeatureFlags.IUuZohKNx(554348))
                    {
                        table.TableStyleName = a.Value;
                    }
                    else
                    {
                        if (a.LocalName == FeatureFlags.IUuZohKNx(554360))
                        {
                            table.ShowTableStyleFirstColumn = EnumConverters.IsTruthyFlag(a.Value);
                        }
                        else
                        {
                            if (a.LocalName == FeatureFlags.IUuZohKNx(554394))
                            {
                                table.ShowTableStyleLastColumn = EnumConverters.IsTruthyFlag(a.Value);
                            }
                            else
                            {
                                if (a.LocalName == FeatureFlags.IUuZohKNx(554426))
                                {
                                    table.ShowTableStyleRowStripes = EnumConverters.IsTruthyFlag(a.Value);
                                }
                                else
                                {
                                    if (a.LocalName == FeatureFlags.IUuZohKNx(554458))
                                    {
                                        table.ShowTableStyleColumnStripes = EnumConverters.IsTruthyFlag(a.Value);
                                    }
                                }
                            }
                        }
                    }
                }
                // Moves back to the element before Skip, so the whole element is passed and not
                // just the current attribute.
                a.MoveToElement();
                a.Skip();
            }
        
        }

        /// <summary>
        /// Replaces the table's column collection with an empty one, then passes each matching
        /// child to ReadTableColumn with a zero-based index in document order.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadTableColumns(XmlTextReader a)
        {
            table.SetListColumns(new ListColumnCollection(table));
            if (a.IsEmptyElement)
            {
                a.Skip();
                return;
            }
            // Counts only matched column elements, so the third column element gets index 2 even
            // if other elements lie between the columns.
            int num = 0;
            a.Read();
            while (a.NodeType != XmlNodeType.EndElement)
            {
                a.MoveToContent();
                if (a.NodeType == XmlNodeType.Element && a.LocalName == FeatureFlags.IUuZohKNx(554496))
                {
                    ReadTableColumn(a, num++);
                }
                else
                {
                    a.Skip();
                }
            }
            // Consumes the columns element's end tag, leaving the reader on the following node.
            a.ReadEndElement();
        }

        /// <summary>
        /// Copies column attributes only when FeatureFlags.iew returns true for its key. The
        /// negated comparisons form one chain, so each attribute sets at most one value. Indexes 0,
        /// 1 and 2 of NuKp7841G each take an integer attribute. The reader is returned to the
        /// element so ReadTableColumn can test IsEmptyElement.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadColumnAttributes(XmlTextReader a, ListColumn b)
        {
            if (FeatureFlags.iew(21908))
            {
                if (!a.HasAttributes)
                {
                    return;
                }
                while (a.MoveToNextAttribute())
                {
                    if (a.LocalName != FeatureFlags.IUuZohKNx(554522))
                    {
                        if (a.LocalName != FeatureFlags.IUuZohKNx(554544))
                        {
                            if (a.LocalName != FeatureFlags.IUuZohKNx(554568))
                            {
                                if (a.LocalName != FeatureFlags.IUuZohKNx(554606))
                                {
                                    if (a.LocalName != FeatureFlags.IUuZohKNx(554644))
                                    {
                                        if (a.LocalName != FeatureFlags.IUuZohKNx(554676))
                                        {
                                            if (a.LocalName != FeatureFlags.IUuZohKNx(554708))
                                            {
                                                if (a.LocalName == FeatureFlags.IUuZohKNx(554740))
                                                {
                                                    b.FieldId = EnumConverters.ParseInvariantInt(a.Value);
                                                }
                                            }
                                            else
                                            {
                                                b.NuKp7841G[2] = EnumConverters.ParseInvariantInt(a.Value);
                                            }
                                        }
                                        else
                                        {
                                            b.NuKp7841G[0] = EnumConverters.ParseInvariantInt(a.Value);
                                        }
                                    }
                                    else
                                    {
                                        b.SetTotalsRowLabel(a.Value);
                                    }
                                }
                                else
                                {
                                    b.qsO84013m(EnumConverters.ParseTotalsCalculation(a.Value));
                                }
                            }
                            else
                            {
                                b.SetQueryTableFieldId(EnumConverters.ParseInvariantInt(a.Value));
                            }
                        }
                        else
                        {
                            b.SetUniqueName(a.Value);
                        }
                    }
                    else
                    {
                        b.NuKp7841G[1] = EnumConverters.ParseInvariantInt(a.Value);
                    }
                }
                a.MoveToElement();
            }
        
        }

        /// <summary>
        /// Builds one column and reads its children, but only when FeatureFlags.iew returns true
        /// for its key; b is the zero-based position supplied by ReadTableColumns.
        /// </summary>
        [MarkerAttribute(true)]
        private void ReadTableColumn(XmlTextReader a, int b)
        {
            if (FeatureFlags.iew(21912))
            {
                string attribute = a.GetAttribute(FeatureFlags.IUuZohKNx(554748));
                // A column with no name is not created, and the element is skipped so the
                // caller's loop moves on to the next node.
                if (attribute == null)
                {
                    a.Skip();
                    return;
                }
                // The column is created from the decoded name and added to the collection before
                // its attributes are read, so it stays in the collection even if attribute parsing
                // throws.
                ListColumn listColumn = new ListColumn(table.ListColumns, EnumConverters.DecodeName(attribute), b);
                table.ListColumns.Add(listColumn);
                ReadColumnAttributes(a, listColumn);
                // An empty element has no end tag, so it is skipped rather than closed with
                // ReadEndElement.
                if (a.IsEmptyElement)
                {
                    a.Skip();
                    return;
                }
                a.Read();
                while (a.NodeType != XmlNodeType.EndElement)
                {
                    a.MoveToContent();
                    if (a.NodeType != XmlNodeType.Element)
                    {
                        a.Skip();
                    }
                    else
                    {
                        if (a.LocalName == FeatureFlags.IUuZohKNx(554760))
                        {
                            string attribute2 = a.GetAttribute(FeatureFlags.IUuZohKNx(554810));
                            // The flag attribute has to be read before ReadElementString, which
                            // moves the reader past the element; a missing flag counts as false.
                            string str = a.ReadElementString();
                            bool isTotalLabel = false;
                            if (attribute2 != null)
                            {
                                isTotalLabel = EnumConverters.IsTruthyFlag(attribute2);
                            }
                            listColumn.SetCalculatedFormula(str, isTotalLabel);
                        }
                        else
                        {
                            if (a.LocalName == FeatureFlags.IUuZohKNx(554824))
                            {
                                // A new XmlColumnProperty replaces any earlier one. Its three
                                // values come from attributes of this element, and Skip then steps
                                // past the element.
                                listColumn.XmlMapSettings = new XmlColumnProperty();
                                listColumn.XmlMapSettings.fcc = EnumConverters.ParseInvariantInt(a.GetAttribute(FeatureFlags.IUuZohKNx(554850)));
                                listColumn.XmlMapSettings.hPNZtWh3q = a.GetAttribute(FeatureFlags.IUuZohKNx(554864));
                                listColumn.XmlMapSettings.wAEumC8rb = a.GetAttribute(FeatureFlags.IUuZohKNx(554878));
                                a.Skip();
                            }
                            else
                            {
                                if (a.LocalName == FeatureFlags.IUuZohKNx(554904))
                                {
                                    // Same order as the calculated formula: the flag is read
                                    // first, then the element text; a missing flag counts as
                                    // false.
                                    string attribute3 = a.GetAttribute(FeatureFlags.IUuZohKNx(554940));
                                    string str2 = a.ReadElementString();
                                    bool isTotalFunction = false;
                                    if (attribute3 != null)
                                    {
                                        isTotalFunction = EnumConverters.IsTruthyFlag(attribute3);
                                    }
                                    listColumn.SetTotalsRowFormula(str2, isTotalFunction);
                                }
                                else
                                {
                                    a.Skip();
                                }
                            }
                        }
                    }
                }
                // Consumes the column's end tag, so the next node ReadTableColumns sees is a
                // sibling column or the columns end tag.
                a.ReadEndElement();
            }
        
        }

        /// <summary>
        /// Moves the reader to the first content node and checks that it is the expected root
        /// element in an accepted namespace, throwing if either check fails.
        /// </summary>
        private void ReadRootElement(XmlTextReader a)
        {
            // With Significant handling, whitespace-only nodes are returned only where they are
            // significant, such as inside xml:space="preserve" content.
            a.WhitespaceHandling = WhitespaceHandling.Significant;
            a.MoveToContent();
            string namespaceURI = a.NamespaceURI;
            if (!EnumConverters.IsNameAccepted(namespaceURI))
            {
                // The namespace is checked before the element name, so a wrong namespace raises
                // CellsException with InvalidData even when the name is also wrong.
                throw new CellsException(ExceptionType.InvalidData, FeatureFlags.IUuZohKNx(554954) + namespaceURI);
            }
            if (a.NodeType != XmlNodeType.Element || a.LocalName != FeatureFlags.IUuZohKNx(554998))
            {
                throw new ApplicationException(FeatureFlags.IUuZohKNx(555012));
            }
            // Adding the URI to the reader's name table returns that table's shared string
            // instance, and this instance is what gets stored.
            XmlNameTable nameTable = a.NameTable;
            namespaceUri = nameTable.Add(namespaceURI);
        }

    }

}
