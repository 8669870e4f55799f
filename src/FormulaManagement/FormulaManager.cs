using System;
using Aspose.Cells;
using Codecs;
using FormulaTokens3;
using Resources2;
using Transport;
using FormulaTokenClasses;
using FormulaParseContexts;
using FormulaNodeKinds;
using FormulaVersions;
using LegacyFormulaBytes;
using LegacyFormulaConversion;


namespace FormulaManagement
{
	/// <summary>
	/// Compiles formulas of cells and names and converts formula bytes between formats.
	/// </summary>
	internal class FormulaManager
	{
        private WorksheetCollection worksheets;
        private CellEncoder encoder;
        private FormulaTextParsing.FormulaParser parser;
        private Spreadsheet.Formulas.FormulaParser tokenParser;
        private FormulaParsing.FormulaTokenReader tokenReader;

        internal CellEncoder GetCalculator
        {
            get { return this.encoder; }
        }

        /// <summary>
        /// Returns null when flag 13636 is set or bytes is null, a fresh copy when both collections
        /// share a formula version, and null for any version pair not handled below.
        /// </summary>
        internal static byte[] ConvertFormulaBytes(WorksheetCollection literal1, WorksheetCollection literal2, byte[] bytes, int offsetRow, int offsetColumn, int offsetRowRelative)
        {
            byte[] result = null;
            if (FeatureFlags.IsSet(13636)) return result;

            if (bytes == null) return null;

            // Same version needs no conversion; the copy keeps the caller's array separate from
            // the result.
            if (literal1.GetSettings().FormulaVersion == literal2.GetSettings().FormulaVersion)
            {
                result = new byte[bytes.Length];
                Array.Copy(bytes, 0, result, 0, bytes.Length);
                return result;
            }

            switch (literal1.GetSettings().FormulaVersion)
            {
                case FormulaVersion.Legacy:
                    switch (literal2.GetSettings().FormulaVersion)
                    {
                        case FormulaVersion.Extended:
                            // Legacy to Extended takes the row, column and relative-row offsets;
                            // Extended to Legacy below takes only the row offset.
                            result = BinaryFormulaConverter.Convert(bytes, offsetRow, offsetColumn, offsetRowRelative, false);
                            break;
                    }
                    break;
                case FormulaVersion.Extended:
                    switch (literal2.GetSettings().FormulaVersion)
                    {
                        case FormulaVersion.Legacy:
                            result = LegacyFormulaConverter.Convert(bytes, offsetRow);
                            break;
                    }
                    break;
            }
            return result;

        }

        internal FormulaManager(WorksheetCollection worksheets)
        {
            Runtime3.Bootstrap.Initialize();
            this.worksheets = worksheets;
            this.parser = new FormulaTextParsing.FormulaParser(this.worksheets);
            this.encoder = new CellEncoder(this.worksheets);
            this.tokenParser = new Spreadsheet.Formulas.FormulaParser(this.worksheets);
            this.tokenReader = new FormulaParsing.FormulaTokenReader(this.worksheets);
        }

        /// <summary>
        /// Only a formula whose parsed root is a String node is accepted; its text is returned
        /// through literal2.
        /// </summary>
        internal byte[] CompileFormulaForCell(string formulaString, out string literal2, Cell cell)
        {
            FormulaNode node = null;
            literal2 = null;

            if (!FeatureFlags.IsSet(13640))
            {
                // formulaString[0] throws on an empty string, so callers must pass at least one
                // character.
                if (formulaString[0] != '=')
                    throw new CellsException(ExceptionType.Formula, FeatureFlags.GetString(273000));

                node = this.ParseFormula(formulaString);
                if (node.GetKind() != TokenKind.String)
                    throw new CellsException(ExceptionType.Formula, FeatureFlags.GetString(273052));

                // The root is retagged as a string constant before encoding, so the encoder sees a
                // constant rather than a string expression.
                node.SetKind(TokenKind.StringConstant);

                literal2 = node.Text;
            }

            // When flag 13640 is set, node stays null and is still passed to BuildPayload.
            byte[] literal1 = this.encoder.BuildPayload(node, this.worksheets, cell, 0, 0, 0, TokenClass.Rel3D, ParseContext.AllFormula, false);

            // The result is five bytes longer than the payload, with a 0x39 lead byte.
            byte[] bytes = new byte[literal1.Length + 5];
            bytes[0] = 0x39;

            // The payload's first two bytes are dropped and the rest starts at offset 7, so
            // offsets 1 to 6 stay zero. Example: a 10-byte payload gives a 15-byte array with 8
            // payload bytes at 7..14.
            Array.Copy(literal1, 2, bytes, 7, literal1.Length - 2);

            return bytes;
        }

        internal bool IsCalcPending
        {
            get { return this.encoder.IsModern(); }
        }

        /// <summary>
        /// Any parse or encode failure is rethrown as a formula CellsException that includes the
        /// formula text.
        /// </summary>
        internal byte[] CompileFormula(string formulaString, int offsetRow, int offsetColumn, ParseContext parseContext, TokenClass tokenClass, bool compute, bool literal7)
        {
            try
            {
                FormulaNode node = this.ParseFormula(formulaString);

                return this.encoder.BuildPayload(node, this.worksheets, null, offsetRow, offsetColumn, (byte)(compute ? 1 : 0), tokenClass, parseContext, literal7);
            }
            catch (Exception e)
            {
                throw new CellsException(ExceptionType.Formula, e.Message + FeatureFlags.GetString(273104) + formulaString + FeatureFlags.GetString(273110));
            }
        }

        internal byte[] HZTuntEqm(string formulaString, int offsetRow, int offsetColumn, ParseContext parseContext, TokenClass tokenClass, bool compute, bool literal7)
        {
            return CompileFormula(formulaString, offsetRow, offsetColumn, parseContext, tokenClass, compute, literal7);
        }

        /// <summary>
        /// Does nothing unless flag 13644 is set; the leading '=' is optional here.
        /// </summary>
        internal void SetFormulaValue(Cell cell, string formulaString, byte arg2, bool arg3)
        {
            if (FeatureFlags.IsSet(13644))
            {
                int start = 1;
                if (formulaString[0] != '=') start = 0;
                try
                {
                    FormulaNode node = this.parser.Parse(formulaString, start);
                    byte[] bytes = this.encoder.BuildPayload(node, this.worksheets, cell, cell.Row, cell.Column, arg2, TokenClass.Rel3D, ParseContext.AllFormula, true);

                    CellFormulaData.FormulaResult fr = new CellFormulaData.FormulaResult(formulaString, bytes, null);

                    // Unless arg3 is set, the array formula part of the result is cleared before
                    // it is stored.
                    if (!arg3) fr.ArrayFormula = null;
                    cell.SetFormulaResult(fr);
                }
                catch (Exception e)
                {
                    // On failure the cell is reset to a result holding only the text, with no
                    // bytes, before the exception is thrown.
                    CellFormulaData.FormulaResult fr = new CellFormulaData.FormulaResult(formulaString, null, null);

                    cell.ResetFormulaResult(fr);
                    throw new CellsException(ExceptionType.Formula,
                        FeatureFlags.GetString(273118) + cell.Name
                        + FeatureFlags.GetString(273152) + e.Message
                        + FeatureFlags.GetString(273158) + cell.Formula
                        + FeatureFlags.GetString(273164));
                }

            }
        }

        internal byte[] GetFormulaResult(Cell cell, string formulaString, byte formulaType)
        {
            if (formulaString[0] != '=')
                throw new CellsException(ExceptionType.Formula, FeatureFlags.GetString(273172) + cell.Formula + FeatureFlags.GetString(273210));
            try
            {
                FormulaNode value = this.ParseFormula(formulaString);

                return this.encoder.BuildPayload(value, this.worksheets, cell, cell.Row, cell.Column, formulaType, TokenClass.Rel3D, ParseContext.AllFormula, true);
            }
            catch (Exception e)
            {
                throw new CellsException(ExceptionType.Formula,
                    FeatureFlags.GetString(273218) + cell.Name + FeatureFlags.GetString(273252) + e.Message
                    + FeatureFlags.GetString(273258) + cell.Formula + FeatureFlags.GetString(273264));
            }
        }

        /// <summary>
        /// The area anchors at the cell. Example: cell at row 2, column 3 with 4 rows and 2 columns
        /// spans rows 2..5 and columns 3..4. Counts below 1 give an end before the start.
        /// </summary>
        internal void SetArrayFormula(Cell cell, string formulaString, int formulaRowCount, int formulaColumnCount)
        {
            if (FeatureFlags.IsSet(13648))
            {
                if (formulaString[0] != '=')
                    throw new CellsException(ExceptionType.Formula,
                        FeatureFlags.GetString(273272) + formulaString
                        + FeatureFlags.GetString(273310));

                FormulaNode node = this.ParseFormula(formulaString);
                // Encoded with zero offsets in the array-formula context; the cell itself then
                // keeps only the header from BuildHeader.
                byte[] bytes = this.encoder.BuildPayload(node, this.worksheets, cell, 0, 0, 0, TokenClass.Rel3D, ParseContext.ArrayFormula, true);

                ArrayFormulas.ArrayFormula af = new ArrayFormulas.ArrayFormula(new CellArea { StartRow = cell.Row, StartColumn = cell.Column, EndRow = cell.Row + formulaRowCount - 1, EndColumn = cell.Column + formulaColumnCount - 1 }, true, bytes);

                bytes = this.encoder.BuildHeader(1, cell.Row, cell.Column);

                CellFormulaData.FormulaResult fr = new CellFormulaData.FormulaResult(formulaString, bytes, null);
                fr.SetArrayFormula(af);
                cell.SetFormulaResult(fr);
            }
        }

        /// <summary>
        /// A leading '=' is skipped, so text with or without it parses the same; an empty string
        /// throws.
        /// </summary>
        internal FormulaNode ParseFormula(string literal2)
        {
            int start = 1;
            if (literal2[0] != '=') start = 0;
            return this.parser.Parse(literal2, start);
        }

        /// <summary>
        /// Unlike array formulas, the shared body is encoded relative to the anchor cell's row and
        /// column, and the area is flagged false.
        /// </summary>
        internal void SetSharedFormula(Cell cell, string formulaString, int formulaRowCount, int formulaColumnCount)
        {
            if (FeatureFlags.IsSet(13652)) return;
            if (formulaString[0] != '=')
                throw new CellsException(ExceptionType.Formula,
                    FeatureFlags.GetString(273318) + formulaString + FeatureFlags.GetString(273356));

            try
            {
                FormulaNode node = this.ParseFormula(formulaString);
                byte[] bytes = this.encoder.BuildPayload(node, this.worksheets, cell, cell.Row, cell.Column, 1, TokenClass.Rel3D, ParseContext.AllFormula, true);
                ArrayFormulas.ArrayFormula af = new ArrayFormulas.ArrayFormula(new CellArea() { StartRow = cell.Row, StartColumn = cell.Column, EndRow = cell.Row + formulaRowCount - 1, EndColumn = cell.Column + formulaColumnCount - 1 }, false, bytes);
                bytes = this.encoder.BuildHeader(1, cell.Row, cell.Column);
                CellFormulaData.FormulaResult fr = new CellFormulaData.FormulaResult(formulaString, bytes, null);
                fr.SetArrayFormula(af);
                cell.SetFormulaResult(fr);
            }
            catch (Exception e)
            {
                throw new CellsException(ExceptionType.Formula,
                    FeatureFlags.GetString(273364) + cell.Name + FeatureFlags.GetString(273398) + e.Message +
                    FeatureFlags.GetString(273404) + formulaString + FeatureFlags.GetString(273410));
            }
        }

        /// <summary>
        /// Stored formula bytes take priority; otherwise RefersTo is parsed and encoded, and the
        /// encoded bytes are discarded, leaving only the node.
        /// </summary>
        internal FormulaNode ParseDefinedName(Name name, Cell referCell)
        {
            if (name.FormulaData != null)
                return ParseWithEvaluator(referCell, name.FormulaData, -1);

            FormulaNode node = this.ParseFormula(name.RefersTo);
            this.encoder.BuildPayload(node, this.worksheets, null, 0, 0, 0, TokenClass.Rel3D, ParseContext.StringFormula, true);
            return node;
        }

        internal FormulaNode Parse(Name name, Cell referCell)
        {
            return ParseDefinedName(name, referCell);
        }

        internal FormulaNode ParseCellFormula(Cell referCell)
        {
            if (referCell.FormulaData == null)
                throw new CellsException(ExceptionType.Formula,
                    FeatureFlags.GetString(273418) + referCell.Name + FeatureFlags.GetString(273478) + referCell.Formula + FeatureFlags.GetString(273486));

            return ParseWithEvaluator(referCell, null, -1);
        }

        /// <summary>
        /// Extended-grid workbooks use the token reader, others the token parser; ShouldRecalc
        /// reads a flag from the same choice.
        /// </summary>
        internal FormulaNode ParseWithEvaluator(Cell referCell, byte[] bytes, int position)
        {
            if (this.worksheets.GetSettings().IsExtendedGrid)
            {
                return this.tokenReader.ReadTokens(referCell, bytes, position);
            }

            return this.tokenParser.ParseTokens(referCell, bytes, position);

        }

        internal bool ShouldRecalc
        {
            get
            {
                if (this.worksheets.GetSettings().IsExtendedGrid)
                    return this.tokenReader.hasAddInNames;
                else
                    return this.tokenParser.usesExternalName;
            }
        }

        /// <summary>
        /// Extended grid: 4-byte little-endian value 7 at offset 0, then the flag at byte 4.
        /// Otherwise: value 5 at byte 0 and the flag at byte 2.
        /// </summary>
        internal bool HasFormulaFlag(byte usageSign, byte[] data)
        {
            if (this.worksheets.GetSettings().IsExtendedGrid)
            {
                int literal1 = System.BitConverter.ToInt32(data, 0);
                if (literal1 == 7)
                    return data[4] == usageSign;
                else
                    return false;
            }
            else
            {
                if (data[0] == 5)
                    return (data[2] == usageSign);
                else
                    return false;
            }
        }

        /// <summary>
        /// Extended grid reads a 4-byte row at offset 5 and a column at 9; otherwise a 2-byte row
        /// at 3 and a one-byte column at 5.
        /// </summary>
        internal void ReadFormulaInfo(byte[] key, out int literal2, out int literal3)
        {
            if (this.worksheets.GetSettings().IsExtendedGrid)
            {
                literal2 = System.BitConverter.ToInt32(key, 5);
                literal3 = ByteReader.ReadColumn(key, 9);
            }
            else
            {
                literal2 = System.BitConverter.ToUInt16(key, 3);
                literal3 = key[5];
            }

        }

        /// <summary>
        /// Spills value over the cell's array area. Null fills every cell with #N/A, a non-array
        /// value repeats in every cell, and an array of rows is clipped to the area with #N/A
        /// padding any short row or missing rows.
        /// </summary>
        internal static void FillRangeValues(object value, Cell cell)
        {
            if (FeatureFlags.IsSet(13656))
            {
                CellArea area = cell.ArrayFormulaInfo.GetArea();
                Cells cells = cell.ParentCells;

                Cell c;
                if (value == null)
                {
                    for (int i = area.StartRow; i <= area.EndRow; i++)
                    {
                        for (int j = area.StartColumn; j <= area.EndColumn; j++)
                        {
                            c = cells.CreateCell(i, j, false);
                            c.SetArrayValue(ErrorValues2.ErrorValue.NA, 2);
                        }
                    }
                    return;
                }

                if (!(value is Array))
                {
                    for (int i = area.StartRow; i <= area.EndRow; i++)
                    {
                        for (int j = area.StartColumn; j <= area.EndColumn; j++)
                        {
                            c = cells.CreateCell(i, j, false);
                            c.SetArrayValue(value, 2);
                        }
                    }
                    return;
                }

                Array arr = (Array)value;
                for (int i = 0; i < arr.Length; i++)
                {
                    if (area.StartRow + i > area.EndRow) break;
                    int rn = area.StartRow + i;
                    object val = arr.GetValue(i);

                    // A null row fills that whole row of the area with #N/A.
                    if (val == null)
                    {
                        for (int j = area.StartColumn; j <= area.EndColumn; j++)
                        {
                            c = cells.CreateCell(rn, j, false);
                            c.SetArrayValue(ErrorValues2.ErrorValue.NA, 2);
                        }
                    }
                    else if (val is Array)
                    {
                        Array arrr = (Array)val;
                        for (int j = 0; j < arrr.Length; j++)
                        {
                            if (area.StartColumn + j > area.EndColumn) break;
                            c = cells.CreateCell(rn, area.StartColumn + j, false);
                            object v = arrr.GetValue(j);

                            c.SetArrayValue(v, 2);
                        }
                        // Example: a 3-column area with a 1-element row writes #N/A into the last
                        // two columns.
                        if (area.EndColumn - area.StartColumn + 1 > arrr.Length)
                        {
                            for (int j = area.StartColumn + arrr.Length; j <= area.EndColumn; j++)
                            {
                                c = cells.CreateCell(rn, j, false);
                                c.SetArrayValue(ErrorValues2.ErrorValue.NA, 2);
                            }
                        }
                    }
                }

                // Rows beyond the array's length get #N/A.
                if (arr.Length < area.EndRow - area.StartRow + 1)
                {
                    for (int rn = area.StartRow + arr.Length; rn <= area.EndRow; rn++)
                    {
                        for (int j = area.StartColumn; j <= area.EndColumn; j++)
                        {
                            c = cells.CreateCell(rn, j, false);
                            c.SetArrayValue(ErrorValues2.ErrorValue.NA, 2);
                        }
                    }
                }
            }
        }
	}
}
