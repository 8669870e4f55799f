using System.Collections;
using RichTextStrings;

namespace Spreadsheet.RichText
{
    /// <summary>
    /// Represents formatting runs within a string.
    /// </summary>
    internal class CellRichText : RichString
    {
        // Start index and font index pairs
        private byte[] runData;
        /// <summary>
        /// Built from runData on demand; SetRunData clears it so the two forms never disagree after
        /// new data arrives.
        /// </summary>
        private ArrayList runs;

        internal CellRichText(string text, byte[] data)
        {
            Runtime3.Bootstrap.Initialize();
            this.mICNcajAJ = text;
            this.runData = data;
        }

        internal CellRichText(string text, byte[] data, int index)
        {
            Runtime3.Bootstrap.Initialize();
            this.mICNcajAJ = text;
            this.runData = data;
            this.StringIndex = index;
        }

        internal byte[] GetRunData()
        {
            return this.runData;
        }

        internal void SetRunData(byte[] data)
        {
            this.runData = data;
            this.runs = null;
        }

        internal ArrayList GetRuns()
        {
            return this.runs;
        }

        internal void SetRuns(ArrayList value)
        {
            this.runs = value;
        }

        internal bool HasRunData()
        {
            return this.runData != null;
        }

        internal void ApplyStyle(Aspose.Cells.Cell cell, Aspose.Cells.Style style, Aspose.Cells.StyleFlag flag)
        {
            if (Resources2.FeatureFlags.iew(13804))
            {
                return;
            }

            if (this.runs != null && this.runs.Count > 0)
            {
                for (int i = 0; i < this.runs.Count; i++)
                {
                    Aspose.Cells.FontSetting setting = (Aspose.Cells.FontSetting)this.runs[i];
                    NumericTextParsing.NumericText.SF9q1prHW(style, setting.Font, flag);
                }
            }

            if (this.runData != null && this.runData.Length > 0)
            {
                // Each run is 4 bytes: a little-endian UInt16 start index, then a UInt16 font
                // index. A trailing fragment shorter than 4 bytes makes ToUInt16 throw.
                for (int k = 0; k < this.runData.Length; k += 4)
                {
                    // Retrieve texts's index
                    int startIndex = System.BitConverter.ToUInt16(this.runData, k);

                    // Starting index must be within the text
                    if (startIndex >= this.mICNcajAJ.Length)
                    {
                        // Invalid starting index, ignore this font setting
                        break;
                    }

                    // The font index is rewritten in place below, so runData is changed by this
                    // method and later comparisons through MatchesData see the new index.
                    int fontIndex = System.BitConverter.ToUInt16(this.runData, k + 2);
                    Aspose.Cells.Font font = cell.GetCells().GetWorksheets().auy(fontIndex);

                    // Apply Font
                    NumericTextParsing.NumericText.SF9q1prHW(style, font, flag);

                    // Store the font's index back into the run data.
                    fontIndex = cell.GetCells().GetWorksheets().y6e7Z7su6(font);
                    // Only the low two bytes of the new index are kept, so an index above 65535
                    // wraps; for example 65537 is stored as 1.
                    System.Array.Copy(System.BitConverter.GetBytes(fontIndex), 0, this.runData, k + 2, 2);
                }
            }
        }

        internal void CopyRunsFrom(CellRichText source, Aspose.Cells.Cell cell)
        {
            BuildRuns(source.runData, cell);
        }

        internal void BuildRuns(byte[] data, Aspose.Cells.Cell cell)
        {
            if (Resources2.FeatureFlags.iew(13808))
            {
                // runData is cleared before parsing, so after this call the cell holds only the
                // runs list. Null data yields an empty list rather than null.
                this.runData = null;
                if (data != null)
                {
                    ArrayList vals = new ArrayList();
                    for (int i = 0; i < data.Length; i += 4)
                    {
                        // Retrieve texts's index
                        int startIndex = System.BitConverter.ToUInt16(data, i);

                        // Starting index must be within the text
                        if (startIndex >= this.mICNcajAJ.Length)
                        {
                            // Invalid starting index, ignore this font setting
                            break;
                        }

                        // If the start index of the first run is a non-zero value, that means the text between index 0 and that starting index (exclusive) will use the default fonts. We must insert a new custom font for the said text.
                        if (i == 0 && startIndex != 0)
                        {
                            // The leading gap is filled with the cell's own font so the runs cover
                            // the text from index 0 with no hole.
                            Aspose.Cells.FontSetting fs = new Aspose.Cells.FontSetting(0, startIndex, cell.GetCells().GetWorksheets(), false);
                            fs.Font.CopyFrom(cell.GetSharedStyle().Font);
                            vals.Add(fs);
                        }

                        int fontIndex = System.BitConverter.ToUInt16(data, i + 2);

                        // Compute length.
                        int length = 0;
                        // The last run reaches the end of the text; for example a 10-character
                        // text with a last run starting at 6 gives length 4.
                        if (i + 4 >= data.Length)
                        {
                            length = this.mICNcajAJ.Length - startIndex;
                        }
                        else
                        {
                            // Other runs end where the next one starts; for example starts 2 and 5
                            // give length 3. Starts that are not ascending give a zero or negative
                            // length, which this branch does not filter out.
                            length = System.BitConverter.ToUInt16(data, i + 4) - startIndex;
                        }

                        Aspose.Cells.FontSetting fs1 = new Aspose.Cells.FontSetting(startIndex, length, cell.GetCells().GetWorksheets(), false);
                        fs1.Font.CopyFrom(cell.GetCells().GetWorksheets().auy(fontIndex));

                        vals.Add(fs1);
                    }

                    this.runs = vals;
                    return;
                }
                this.runs = new ArrayList();
            }
        }

        internal void ConvertDataToRuns(Aspose.Cells.Cell cell)
        {
            BuildRuns(this.runData, cell);
            // The bytes are dropped after parsing, so HasRunData is false afterwards and
            // GetFontSettings takes the runs path.
            this.runData = null;
        }

        internal void CloneFrom(Aspose.Cells.Cell sourceCell, CellRichText source, Aspose.Cells.Cell targetCell)
        {
            if (Resources2.FeatureFlags.iew(13812))
            {
                return;
            }

            // Text and runs are replaced and runData cleared, so only the copied runs describe
            // this text.
            this.mICNcajAJ = source.mICNcajAJ;
            this.runs = new ArrayList();
            this.runData = null;

            ArrayList vals = source.GetFontSettings(sourceCell.GetCells().GetWorksheets(), sourceCell);
            for (int i = 0; vals != null && i < vals.Count; i++)
            {
                Aspose.Cells.FontSetting fs1 = (Aspose.Cells.FontSetting)vals[i];
                // Each run is rebuilt against the target workbook's worksheets, so the copy does
                // not share font objects with the source workbook.
                Aspose.Cells.FontSetting fs2 = new Aspose.Cells.FontSetting(fs1.StartIndex, fs1.Length, targetCell.GetCells().GetWorksheets(), false);
                fs2.Font.CopyFrom(fs1.Font);

                this.runs.Add(fs2);
            }
        }

        // Convert to an array list of FontSetting elements
        internal ArrayList GetFontSettings(Aspose.Cells.WorksheetCollection worksheets, Aspose.Cells.Cell cell)
        {
            if (!Resources2.FeatureFlags.iew(13816))
            {
                if (this.runs != null && this.runs.Count != 0)
                {
                    // The run list is normalized against the cell's current string length before
                    // the first run is inspected.
                    RunListNormalizer.cnsZcMBPg(this.runs, cell.StringValue.Length, cell.GetStyle().Font, false);

                    // Get the first font setting.
                    Aspose.Cells.FontSetting fstFontSetting = (Aspose.Cells.FontSetting)this.runs[0];

                    // If the first FontSetting does not start at zero, we must be insert a extra FontSetting in order not to mess the whole thing up.
                    if (fstFontSetting.StartIndex != 0)
                    {
                        Aspose.Cells.FontSetting fs = new Aspose.Cells.FontSetting(0, fstFontSetting.StartIndex, worksheets, false);
                        fs.Font.CopyFrom(cell.GetStyle().Font);

                        // This inserts into the stored list itself, so the caller receives and
                        // keeps the same list with the added leading run.
                        this.runs.Insert(0, fs);
                    }
                    return this.runs;
                }
                else if (this.runData != null)
                {
                    byte[] bytes = this.runData;
                    ArrayList vals = new ArrayList();

                    for (int i = 0; i < this.runData.Length; i += 4)
                    {
                        // Retrieve texts's index
                        int startIndex = System.BitConverter.ToUInt16(bytes, i);

                        // Starting index must be within the text
                        if (startIndex >= this.mICNcajAJ.Length)
                        {
                            // Invalid starting index, ignore this font setting
                            // When the first run is invalid, the whole text uses the cell's font.
                            if (i == 0)
                            {
                                Aspose.Cells.FontSetting whole = new Aspose.Cells.FontSetting(0, this.mICNcajAJ.Length, worksheets, false);
                                whole.Font.CopyFrom(cell.GetSharedStyle().Font);
                                vals.Add(whole);
                            }
                            // It will exit this loop
                            break;
                        }
                        // If the start index of the first run is a non-zero value, that means the text between index 0 and that starting index (exclusive) will use the default fonts. We must insert a new custom font for the said text.

                        if (i == 0 && startIndex != 0)
                        {
                            Aspose.Cells.FontSetting fs = new Aspose.Cells.FontSetting(0, startIndex, worksheets, false);
                            fs.Font.CopyFrom(cell.GetSharedStyle().Font);
                            vals.Add(fs);
                        }

                        // Retrieve run's font index
                        int fontIndex = System.BitConverter.ToUInt16(bytes, i + 2);
                        // Compute length.
                        int length = 0;
                        if (i + 4 >= this.runData.Length)
                        {
                            length = this.mICNcajAJ.Length - startIndex;
                        }
                        else
                        {
                            length = System.BitConverter.ToUInt16(bytes, i + 4) - startIndex;
                        }

                        // Restrict the length bounder
                        if ((startIndex + length) > this.mICNcajAJ.Length)
                        {
                            length = this.mICNcajAJ.Length - startIndex;
                        }

                        // Zero or negative lengths, from repeated or descending starts, add no
                        // run.
                        if (length > 0)
                        {
                            Aspose.Cells.Font runFont;
                            // The index comes from a UInt16 and is never negative, so this branch
                            // never runs.
                            if (fontIndex < 0)
                            {
                                runFont = null;
                            }
                            else
                            {
                                // Font index 4 is skipped in the stored indexes.
                                if (fontIndex > 4)
                                {
                                    fontIndex--;
                                }
                                // An index past the font list uses font 0 instead of throwing.
                                if (fontIndex >= worksheets.GetFonts().Count)
                                {
                                    // Out of range, falls back to the first font
                                    runFont = (Aspose.Cells.Font)worksheets.GetFonts()[0];
                                }
                                else
                                {
                                    runFont = (Aspose.Cells.Font)worksheets.GetFonts()[fontIndex];
                                }
                            }

                            Aspose.Cells.FontSetting fs1 = new Aspose.Cells.FontSetting(startIndex, length, worksheets, false);
                            if (runFont != null)
                            {
                                fs1.Font.CopyFrom(runFont);
                            }

                            vals.Add(fs1);
                        }
                    }
                    return vals;
                }
            }
            // Null is returned when the flag check fails or when neither runs nor runData hold
            // anything.
            return null;
        }

        /// <summary>
        /// Only runData is compared; a cell holding just runs never matches. A null data argument
        /// throws when runData is set.
        /// </summary>
        internal bool MatchesData(string value, byte[] data)
        {
            if (this.mICNcajAJ == value)
            {
                if (this.runData != null)
                {
                    byte[] bytes = this.runData;
                    // Arrays of different lengths cannot match, so the byte loop runs only for
                    // equal lengths.
                    if (bytes.Length == data.Length)
                    {
                        bool flag1 = true;
                        for (int i = 0; i < data.Length; i++)
                        {
                            if (bytes[i] != data[i])
                            {
                                flag1 = false;
                                break;
                            }
                        }
                        if (flag1)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
