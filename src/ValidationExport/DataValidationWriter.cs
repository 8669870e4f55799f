/*
 * Writes an XML document that describes the source of a LinkTarget, using the workbook packager to
 * reach the worksheets. WriteDocument opens the root and dispatches on the target's Kind. External
 * targets get column names, sort conditions and column formulas with cell data. Query targets get
 * both parts of the split target plus a field list, and Xml targets get its first part plus a
 * field list. Any other kind throws a CellsException after the root is already open. The sort and
 * field lists all come from the same Names() list, and column positions come from the order of
 * SheetNames().
 */
using System.Xml;
using System.Collections;
using Aspose.Cells;

namespace ValidationExport
{    
    internal class DataValidationWriter
	{
        /// <summary>
        /// Every value written comes from this target, and each write method reads it again instead
        /// of keeping a copy.
        /// </summary>
        LinkModel.LinkTarget tableInfo;

        /// <summary>
        /// It is used only to reach the workbook's worksheets when ranges are resolved in
        /// WriteSortConditions.
        /// </summary>
        WorkbookPackageWriting.WorkbookPackager worksheet;

        internal DataValidationWriter(WorkbookPackageWriting.WorkbookPackager sheet, LinkModel.LinkTarget table)
        {
            worksheet = sheet; tableInfo = table;
        }

        //Export table XML.
        [Attributes.Marker(true)]
        internal void WriteDocument(XmlTextWriter xtw)
        {
            xtw.WriteStartDocument(true);
            //Write the xml attributes
            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(664924));
            xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(664952), App.CellFormatting.EnumConverters.PlaceholderText1);

            // Kind() is called once per comparison, so the branch taken relies on it returning the
            // same value each time.
            if (tableInfo.Kind() == CellType.LinkKind.External)
                WriteExternalSource(xtw);
            else if (tableInfo.Kind() == CellType.LinkKind.Query)
                WriteQuerySource(xtw);
            else if (tableInfo.Kind() == CellType.LinkKind.Xml)
                WriteXmlSource(xtw);
            else

                throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(664966) + tableInfo.Kind());
            // The root is closed and the writer flushed only after a supported branch has
            // finished.
            xtw.WriteEndElement();
            xtw.WriteEndDocument();
            xtw.Flush();
        }

        [Attributes.Marker(true)]
        private void WriteExternalSource(XmlTextWriter xtw)
        {
            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(665012));
            // The four-argument overload writes a prefixed attribute whose namespace argument is
            // null, and a plain attribute with a fixed value follows it.
            xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665040), Resources2.FeatureFlags.IUuZohKNx(665054), null, Resources2.FeatureFlags.IUuZohKNx(665060));
            xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665198), Resources2.FeatureFlags.IUuZohKNx(665210));
            // The children come in this fixed order: column names, then sort conditions, then
            // column formulas. Each is left out when it has nothing to write.
            WriteColumnNames(xtw);
            WriteSortConditions(xtw);
            WriteColumnFormulas(xtw);
            xtw.WriteEndElement();

        }

        [Attributes.Marker(true)]
        private void WriteColumnFormulas(XmlTextWriter xtw)
        {
            string[] columns = tableInfo.SheetNames();
            if (columns == null || columns.Length == 0)
                return;
            int columnlen = columns.Length;
            bool atLeastOneQuery = false;
            // The first pass only checks whether any column name has a slot, so a wrapper element
            // with no children is never written.
            for (int i = 0; i < columnlen; i++)
            {
                
                Biff.CellIndex.SortedCellIndex ci = tableInfo.GetSlotByName(columns[i]);
                if (ci == null)
                    continue;
                atLeastOneQuery = true;
                break;
            }
            if (!atLeastOneQuery)
                return;
            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(665222));
            for (int i = 0; i < columnlen; i++)
            {
               
                Biff.CellIndex.SortedCellIndex ci = tableInfo.GetSlotByName(columns[i]);
                if (ci == null)
                    continue;
               

                xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(665250));
                // The index is the name's position in the full SheetNames array, not a count of
                // written columns. With names a, b and c and a slot only for c, the single child
                // gets index 2, which matches the order used by WriteColumnNames.
                xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665272), App.CellFormatting.EnumConverters.IntToText(i));
                if (ci.Options != null)
                {
                    // The formula attribute is written only when the slot has options and a value
                    // under the Formula key, and that value is cast to string.
                    object formula = ci.Options.dnc(ExtensionDataKeys.ExtensionKey.Formula);
                    if (formula != null)
                        xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665290), (string)formula);
                }

                if (ci.HasEntries())
                {
                    ArrayList arrL = ci.entries;
                    int listColNum = arrL.Count;
                    
                    for (int j = 0; j < listColNum; j++)
                    {
                        CellRecordStorage.CellRecord ls = (CellRecordStorage.CellRecord)arrL[j];
                        xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(665318));
                        // Rows are written 1-based, so a record at row index 0 gets "1".
                        xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665328), App.CellFormatting.EnumConverters.IntToText(ls.GetRowIndex() + 1));
                        if (ls.HasEntries())
                        {
                            ArrayList arrRowF = ls.GetCells();
                            int rowFNum = arrRowF.Count;
                            for (int row = 0; row < rowFNum; row++)
                            {
                                CellValues.CellData rf = (CellValues.CellData)arrRowF[row];
                                xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(665334));
                                // The cell reference pairs the record's row with rf.kind as the
                                // column index, e.g. row 0 and kind 1 give "B1".
                                xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665346), CellsHelper.CellIndexToName(ls.GetRowIndex(), rf.kind));
                                string cellType = null, value = null;
                                GetCellTypeAndValue(rf, out cellType, out value);
                                // The type attribute is left out when the computed code equals one
                                // particular value, but the value is written as a child element
                                // for every cell.
                                if (cellType != Resources2.FeatureFlags.IUuZohKNx(665352))
                                    xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665358), cellType);
                                xtw.WriteElementString(Resources2.FeatureFlags.IUuZohKNx(665364), value);
                                xtw.WriteEndElement();
                            }
                        }

                        xtw.WriteEndElement();
                    }
                }
                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();
          


        }

        private void GetCellTypeAndValue(CellValues.CellData rf, out string cellType, out string value)
        {
            object o = rf.Value;
            // Booleans map to one of two fixed strings, errors go through YaH9VX74N, strings pass
            // unchanged, and any other type uses ToString. DateTime and numeric share one code and
            // both unbox the value as double, so a DateTime cell must hold a double here.
            switch (rf.GetValueType())
            {
                case CellValueType.IsBool:
                    cellType = Resources2.FeatureFlags.IUuZohKNx(665370);
                    value = ((bool)o ? Resources2.FeatureFlags.IUuZohKNx(665382) : Resources2.FeatureFlags.IUuZohKNx(665376));
                    break;
                case CellValueType.IsDateTime:
                case CellValueType.IsNumeric:
                    cellType = Resources2.FeatureFlags.IUuZohKNx(665404);
                    value = App.CellFormatting.EnumConverters.DoubleToText((double)o);
                    break;
                case CellValueType.IsError:
                    cellType = Resources2.FeatureFlags.IUuZohKNx(665388);
                    value = ErrorValues.AlignmentConverter.YaH9VX74N((ErrorValues2.ErrorValue)o);
                    break;
                case CellValueType.IsString:
                    cellType = Resources2.FeatureFlags.IUuZohKNx(665410);
                    value = (string)o;
                    break;
                default:
                    cellType = Resources2.FeatureFlags.IUuZohKNx(665394);
                    value = o.ToString();
                    break;
            }
        }

        

        //Write the Column names.
        [Attributes.Marker(true)]
        private void WriteColumnNames(XmlTextWriter xtw)
        {
            string[] columns = tableInfo.SheetNames();
            // Names are written in array order, and WriteColumnFormulas uses the same positions as
            // its column indices.
            if (columns != null && columns.Length > 0)
            {
                xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(665420));
                int columnlen = columns.Length;
                for (int i = 0; i < columnlen; i++)
                {
                    string column = columns[i];
                    xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(665444));
                    xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665466), column);
                    xtw.WriteEndElement();
                }
                xtw.WriteEndElement();
            }
        }

        [Attributes.Marker(true)]
        private void WriteSortConditions(XmlTextWriter xtw)
        {
            ArrayList al = tableInfo.Names();
            if (al.Count == 0)
                return;

            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(665476));
            // Each entry of Names() becomes one child, in list order, and an empty list writes no
            // wrapper at all.
            for (int j = 0; j < al.Count; j++)
            {
                NameModels.LinkedExternalName sf = (NameModels.LinkedExternalName)al[j];
                xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(665504));
                
                xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665530), sf.ouu8e7pcq());
                // The index attribute is written only for values 1 through 65534, and it is stored
                // 0-based: 3 is written as "2", while 0 and 65535 leave it out.
                if (sf.wittDOkBV() < 65535 && sf.wittDOkBV() > 0)
                    xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665542), App.CellFormatting.EnumConverters.IntToText(sf.wittDOkBV() - 1));
                // The range is resolved against the workbook's worksheets and left out when it
                // comes back null or empty.
                string range = sf.ip9ZaRLsu(worksheet.Workbook.Worksheets);
                if (range != null && range != "")
                    xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665560), range);
                xtw.WriteEndElement();

            }

            xtw.WriteEndElement();


        }

        [Attributes.Marker(true)]
        private void WriteQuerySource(XmlTextWriter xtw)
        {
            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(665580));
            string connID, preferName;
            // SplitTarget yields the two parts that become the two attributes below, in that
            // order.
            tableInfo.SplitTarget(out connID, out preferName);
            xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665598), Resources2.FeatureFlags.IUuZohKNx(665612), null, Resources2.FeatureFlags.IUuZohKNx(665618));

            xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665756), connID);
            xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665780), preferName);

            WriteQueryFields(xtw);

            xtw.WriteEndElement();

        }

        [Attributes.Marker(true)]
        private void WriteQueryFields(XmlTextWriter xtw)
        {
            ArrayList al = tableInfo.Names();
            if (al.Count == 0)
                return;
            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(665800));
            for (int j = 0; j < al.Count; j++)
            {
                NameModels.LinkedExternalName sf = (NameModels.LinkedExternalName)al[j];
                xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(665820));
                xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665838), sf.ouu8e7pcq());
                // Each flag attribute appears only when its test returns true. A false test leaves
                // the attribute out instead of writing a false value.
                if (sf.method_15())
                    xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665850), Resources2.FeatureFlags.IUuZohKNx(665860));

                if (sf.method_17())
                    xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665866), Resources2.FeatureFlags.IUuZohKNx(665882));
                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();

        }

        [Attributes.Marker(true)]
        private void WriteXmlSource(XmlTextWriter xtw)
        {
            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(665888));
            string listmapid, xmappath;
            tableInfo.SplitTarget(out listmapid, out xmappath);
            xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(665906), Resources2.FeatureFlags.IUuZohKNx(665920), null, Resources2.FeatureFlags.IUuZohKNx(665926));
            xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(666064), Resources2.FeatureFlags.IUuZohKNx(666076));
            xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(666088), listmapid);
            WriteXmlFields(xtw);
            xtw.WriteEndElement();

        }

        [Attributes.Marker(true)]
        private void WriteXmlFields(XmlTextWriter xtw)
        {
            // Same shape as WriteQueryFields, except that the two optional flags come from
            // method_17 and method_19.
            ArrayList al = tableInfo.Names();
            if (al.Count == 0)
                return;
            xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(666104));
            for (int j = 0; j < al.Count; j++)
            {
                NameModels.LinkedExternalName sf = (NameModels.LinkedExternalName)al[j];
                xtw.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(666124));
                xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(666142), sf.ouu8e7pcq());

                if (sf.method_17())
                    xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(666154), Resources2.FeatureFlags.IUuZohKNx(666170));

                if (sf.method_19())
                    xtw.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(666176), Resources2.FeatureFlags.IUuZohKNx(666198));

                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();
        }



    }
}
