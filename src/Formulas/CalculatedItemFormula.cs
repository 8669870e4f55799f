/*
 * Represents one calculated pivot item formula bound to a cache field of a PivotTableData, with
 * the value from GetSheetIndex used as the index into Workbook.Fields. CompileFormula parses text
 * into CompiledFormula, and GetEvaluatedText turns those bytes back into text. Both calls set this
 * object on the worksheet collection through method_3 around the work. ResolveNameIndex maps an
 * item name to a group index in ReferenceGroups, adding a group when needed, and FormatCellValue
 * turns a group index back into item text.
 */
namespace Formulas
{
    using System;
    using Aspose.Cells;
    using FormulaCollections;
    using FormulaParseContexts;
    using PivotCacheItems;
    using PivotCacheFields;
    using rD3wCTj39QAih32LmTl;
    using obtiu13Lw8tKPhy60xV;
    using PivotAreaReferences;
    using Pivot.Cache;
    using FormulaTokenClasses;
    using PivotAxisItems;
    using CalculatedItemMembers;

    internal class CalculatedItemFormula
    {
        internal PivotTableData Workbook;
        /// <summary>
        /// FormatCellValue and ResolveNameIndex use this as an index into Workbook.Fields, so it
        /// selects a cache field; it is 0 during construction.
        /// </summary>
        private int sheetIndex;
        internal string Name;
        private string rawText;
        internal byte[] CompiledFormula;
        internal CalculatedItemReferences ReferenceGroups;
        internal int DependencyIndex;
        internal CellFormatOptions Pipeline;

        [System.Runtime.CompilerServices.SpecialName]
        internal int GetSheetIndex()
        {
            return sheetIndex;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal void SetSheetIndex(int a)
        {
            sheetIndex = a;
        }

        internal void CompileFormula(int a, string b)
        {
            WorksheetCollection cells = Workbook.Workbook.TCkpZArQK;

            // Parsing runs between method_3(this) and method_3(null), so this formula is set on
            // the worksheet collection only while its text is parsed.
            cells.method_3(this);
            sheetIndex = a;
            CompiledFormula = cells.GetFormulaManager().HZTuntEqm(b, 0, 0, ParseContext.isNumeric, TokenClass.EN, false, false);
            cells.method_3(null);
            rawText = b;
        }

        internal string FormatCellValue(int a, int b)
        {
            PivotTableData a2 = Workbook;
            PivotCacheField a3 = (PivotCacheField)a2.Fields[GetSheetIndex()];
            CalculatedItemReferences a4 = ReferenceGroups;
            ItemRef a5 = a4.ItemAt(a);
            // Only the first member of the selected group is used; its hB7ZClJjS is the position
            // of the item in the field's mJSUNv6uL list.
            CacheItem a6 = (CacheItem)a3.mJSUNv6uL[a5.method_1().GetItem(0).hB7ZClJjS];
            object v1 = a6.aENNXZB04;
            string v2 = "";
            if (v1 != null)
            {
                v2 = v1.ToString();
            }
            else
            {
                v2 = Resources2.FeatureFlags.IUuZohKNx(113264);
            }
            // When GclPD7U9W returns true the text is wrapped in single quotes, so X becomes 'X'.
            if (Conversions.ValueConverter.GclPD7U9W(v2)) v2 = "'" + v2 + "'";
            // With b equal to 1, the field name, quoted by the same test, is joined to the item
            // text between two resource strings; any other b returns the item text alone.
            if (b == 1)
            {
                string b1 = a3.lZVmjYsW0;
                if (Conversions.ValueConverter.GclPD7U9W(b1)) b1 = "'" + b1 + "'";
                return b1 + Resources2.FeatureFlags.IUuZohKNx(113282) + v2 + Resources2.FeatureFlags.IUuZohKNx(113288);
            }
            else
            {
                return v2;
            }
        }

        internal int ResolveNameIndex(string a)
        {
            string b;
            b = a.ToUpper();
            // For example, "Region[East]" is uppercased to "REGION[EAST]", and the text between
            // the last '[' and the final ']' leaves "EAST"; without a '[' the whole name is kept.
            if (b[b.Length - 1] == ']')
            {
                int v1 = b.LastIndexOf('[');
                if (v1 != -1) b = b.Substring(v1 + 1, b.Length - 2 - v1);
            }
            // A leading quote strips the first and last characters, so 'EAST' becomes EAST.
            if (b != null && b[0] == '\'') b = b.Substring(1, b.Length - 2);
            PivotTableData a2 = Workbook;
            CalculatedItemReferences a3 = ReferenceGroups;
            int v2 = -1;
            PivotCacheField a4 = (PivotCacheField)a2.Fields[GetSheetIndex()];
            // -1 is returned when the field slot is null or when no item text matches.
            if (a4 == null) return v2;
            System.Collections.ArrayList a5 = a4.mJSUNv6uL;
            for (int a6 = 0; a6 < a5.Count; a6++)
            {
                string v3;
                if (((CacheItem)a5[a6]).aENNXZB04 != null)
                    v3 = ((CacheItem)a5[a6]).aENNXZB04.ToString().ToUpper();
                else
                    v3 = Resources2.FeatureFlags.IUuZohKNx(113294);
                // Both sides are uppercased, so the match ignores case, and only the first
                // matching item is used.
                if (!v3.Equals(b))
                {
                    continue;
                }
                for (int v5 = 0; v5 < a3.Count; v5++)
                {
                    ItemRef v6 = a3.ItemAt(v5);
                    for (int v7 = 0; v7 < v6.method_1().Count; v7++)
                    {
                        GroupMember v8 = v6.method_1().GetItem(v7);
                        if (v8.hB7ZClJjS == a6)
                        {
                            v2 = v5;
                            break;
                        }
                    }
                    if (v2 != -1)
                    {
                        break;
                    }
                }
                // If no group refers to the item, a new ItemRef is appended and the old Count
                // becomes the result, for example 3 when three groups already existed.
                if (v2 == -1)
                {
                    v2 = a3.Count;
                    a3.Add(new ItemRef(GetSheetIndex(), a6));
                }
                return v2;
            }
            return v2;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string GetEvaluatedText()
        {
            try
            {
                if (CompiledFormula == null) return rawText;
                WorksheetCollection cells = Workbook.Workbook.TCkpZArQK;
                cells.method_3(this);
                string formula = cells.method_4().Dg6V1v3eg(0, CompiledFormula, 0, 0, false);
                cells.method_3(null);
                return formula;
            }
            catch
            {
                // Any exception during conversion gives the stored raw text instead.
                return rawText;
            }
        }

        internal void SetRawText(string a)
        {
            rawText = a;
        }

        internal string GetRawText()
        {
            return rawText;
        }

        internal CalculatedItemFormula(PivotTableData a)
        {
            DependencyIndex = -1;
            Workbook = a;
            Pipeline = new CellFormatOptions();
            ReferenceGroups = new CalculatedItemReferences();
            PivotFieldItem v1 = new PivotFieldItem();
            (Pipeline.ReferenceList).Add(v1);
            // GetSheetIndex still returns 0 here, so the stored value is 0x400.
            v1.xIWS9n6xu = (ushort)(GetSheetIndex() | 0x400);
            v1.M5VupUCZG(1);
        }
    }
}
