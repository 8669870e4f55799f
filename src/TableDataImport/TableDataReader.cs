/*
 * Reads an XML part of table records and writes its values into the record rows of a pivot table's
 * record cache. ReadTable first checks the root element through ReadRootElement, then passes each
 * row element to ReadRow with a running row number. ReadRow converts each recognised cell element
 * into an int, string, double, DateTime, bool or null and stores it at the next column of that
 * row. Rows or columns beyond the cache's existing arrays are skipped, because the code fills
 * existing arrays and never creates new ones.
 */
using System;
using System.Xml;
using SheetImportRegistry;
using PivotCacheCollections;
using Pivot.Cache;
using PackageArchives;
using App.CellFormatting;
using Aspose.Cells;

namespace TableDataImport
{
    internal class TableDataReader
    {
        private string dataName;
        private PivotCacheCollection pivotTables;
        private PivotTableData pivotData;
        private Workbook workbook;
        private string namespaceUri;
        private PackageArchive archive;
        private WorksheetRegistry registry;

        /// <summary>
        /// The workbook and its pivot caches are taken from the registry, so the registry must
        /// already carry a workbook.
        /// </summary>
        internal TableDataReader(WorksheetRegistry registry, PivotTableData pivotData, string dataName, PackageArchive archive)
        {
            this.registry = registry;
            this.dataName = dataName;
            this.pivotTables = registry.Workbook.Worksheets.GetPivotCaches();
            this.pivotData = pivotData;
            this.workbook = registry.Workbook;
            this.archive = archive;
        }

        internal void ReadTable(XmlTextReader reader)
        {
            int rowIndex = 0;
            // Row numbers come from document order starting at 0, so the cache is reset before any
            // row is written.
            if (this.pivotData.RecordCache != null)
            {
                this.pivotData.RecordCache.Reset();
            }
            ReadRootElement(reader);
            // An empty root holds no rows, so the cache is left as it was after the reset.
            if (reader.IsEmptyElement)
            {
                return;
            }
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // MoveToContent skips whitespace and comments; an end element at this point is the
                // root's closing tag.
                reader.MoveToContent();
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                // Only elements with this local name count as rows, so the third such element
                // fills RecordRows[2]; any other element is skipped together with its subtree.
                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(311284) && reader.NodeType == XmlNodeType.Element)
                {
                    ReadRow(reader, rowIndex);
                    rowIndex++;
                    continue;
                }
                reader.Skip();
            }
        }

        /// <summary>
        /// Each accepted cell element advances columnIndex only when it is actually stored, so
        /// cells that fall outside the row's array do not move the position.
        /// </summary>
        private void ReadRow(XmlTextReader reader, int rowIndex)
        {
            if (Resources2.FeatureFlags.iew(14464))
            {
                int columnIndex = 0;
                // An empty row element leaves that cache row untouched.
                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return;
                }
                reader.Read();
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    reader.MoveToContent();
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(311290) && reader.NodeType == XmlNodeType.Element)
                    {
                        reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(311296));
                        // This guard writes a value only when a cache exists and both indexes fit;
                        // with a row array of length 4, a fifth cell element is read past and
                        // dropped.
                        if (pivotData.RecordCache != null && rowIndex < pivotData.RecordCache.RecordRows.Count && columnIndex < ((object[])pivotData.RecordCache.RecordRows[rowIndex]).Length)
                        {
                            ((object[])pivotData.RecordCache.RecordRows[rowIndex])[columnIndex] = EnumConverters.ParseInvariantInt(reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(311302)));
                            columnIndex++;
                        }
                        reader.Skip();
                        continue;
                    }
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(311308) && reader.NodeType == XmlNodeType.Element)
                    {
                        if (pivotData.RecordCache != null && rowIndex < pivotData.RecordCache.RecordRows.Count && columnIndex < ((object[])pivotData.RecordCache.RecordRows[rowIndex]).Length)
                        {
                            ((object[])pivotData.RecordCache.RecordRows[rowIndex])[columnIndex] = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(311314));
                            columnIndex++;
                        }
                        reader.Skip();
                        continue;
                    }
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(311320) && reader.NodeType == XmlNodeType.Element)
                    {
                        if (pivotData.RecordCache != null && rowIndex < pivotData.RecordCache.RecordRows.Count && columnIndex < ((object[])pivotData.RecordCache.RecordRows[rowIndex]).Length)
                        {
                            string attribute = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(311326));
                            // Text that fails the numeric check is stored as the integer 0 rather
                            // than a parsed double.
                            if (NumericTextParsing.NumericText.mJSUNv6uL(attribute))
                            {
                                ((object[])pivotData.RecordCache.RecordRows[rowIndex])[columnIndex] = EnumConverters.ParseDoubleText(attribute);
                                columnIndex++;
                            }
                            else
                            {
                                ((object[])pivotData.RecordCache.RecordRows[rowIndex])[columnIndex] = 0;
                                columnIndex++;
                            }
                        }
                        reader.Skip();
                        continue;
                    }
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(311332) && reader.NodeType == XmlNodeType.Element)
                    {
                        // Convert.ToDateTime parses with the current culture and throws
                        // FormatException on text it cannot read.
                        if (pivotData.RecordCache != null && rowIndex < pivotData.RecordCache.RecordRows.Count && columnIndex < ((object[])pivotData.RecordCache.RecordRows[rowIndex]).Length)
                        {
                            ((object[])pivotData.RecordCache.RecordRows[rowIndex])[columnIndex] = Convert.ToDateTime(reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(311338)));
                            columnIndex++;
                        }
                        reader.Skip();
                        continue;
                    }
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(311344) && reader.NodeType == XmlNodeType.Element)
                    {
                        // The cell is true only when the attribute equals the comparison string
                        // exactly; a missing attribute gives false.
                        if (pivotData.RecordCache != null && rowIndex < pivotData.RecordCache.RecordRows.Count && columnIndex < ((object[])pivotData.RecordCache.RecordRows[rowIndex]).Length)
                        {
                            ((object[])pivotData.RecordCache.RecordRows[rowIndex])[columnIndex] = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(311350)) == Resources2.FeatureFlags.IUuZohKNx(311356);
                            columnIndex++;
                        }
                        reader.Skip();
                        continue;
                    }
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(311362) && reader.NodeType == XmlNodeType.Element)
                    {
                        // This element kind fills its column with null, which still takes up one
                        // position.
                        if (pivotData.RecordCache != null && rowIndex < pivotData.RecordCache.RecordRows.Count && columnIndex < ((object[])pivotData.RecordCache.RecordRows[rowIndex]).Length)
                        {
                            ((object[])pivotData.RecordCache.RecordRows[rowIndex])[columnIndex] = null;
                            columnIndex++;
                        }
                        reader.Skip();
                    }
                    else
                    {
                        // Unrecognised elements are skipped without taking a column.
                        reader.Skip();
                    }
                }
                // Consuming the row's end tag here leaves the reader on the next sibling for the
                // loop in ReadTable.
                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// Leaves the reader on the root element. It first rejects a namespace that IsNameAccepted
        /// refuses, with a CellsException of type InvalidData that includes the namespace. It then
        /// throws an ApplicationException if the node is not an element with the expected local
        /// name.
        /// </summary>
        private void ReadRootElement(XmlTextReader reader)
        {
            reader.WhitespaceHandling = WhitespaceHandling.Significant;
            reader.MoveToContent();
            string namespaceURI = reader.NamespaceURI;
            if (!EnumConverters.IsNameAccepted(namespaceURI))
            {
                throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(311368) + namespaceURI);
            }
            if (reader.NodeType != XmlNodeType.Element || reader.LocalName != Resources2.FeatureFlags.IUuZohKNx(311412))
            {
                throw new ApplicationException(Resources2.FeatureFlags.IUuZohKNx(311450));
            }
            XmlNameTable nameTable = reader.NameTable;
            // The namespace is added to the reader's name table, so the stored string is the same
            // instance the reader hands back for later matches.
            namespaceUri = nameTable.Add(namespaceURI);
        }
    }
}
