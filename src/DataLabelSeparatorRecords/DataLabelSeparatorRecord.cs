/*
 * Builds a record with id 0x86b whose length and contents depend on the label separator. The
 * constructor sets only the id, so nothing is allocated until WriteSeparator runs with iew(0x5560)
 * true. It writes the id again at bytes 0–1 and a bit set of shown label parts at byte 12. For
 * non-Auto separators it also writes a flag at byte 16, a character count at byte 14 and the
 * separator text from byte 17.
 */
namespace DataLabelSeparatorRecords
{
    using Aspose.Cells;
    using Aspose.Cells.Charts;
    using BiffRecordBase;

    internal class DataLabelSeparatorRecord : BiffRecord
    {
        internal DataLabelSeparatorRecord()
        {
            base.SetRecordId(0x86b);
        }

        /// <summary>
        /// The record length is set from the separator type before the buffer is allocated with
        /// GetRecordLength. That order must be kept.
        /// </summary>
        internal void WriteSeparator(DataLabels labels)
        {
            // When iew(0x5560) is false, neither a length nor a buffer is set.
            if (Resources2.FeatureFlags.iew(0x5560))
            {
                switch (labels.Separator)
                {
                    // The sizes are 16 bytes with no text, 17 plus two characters of two bytes
                    // (21) for comma, semicolon and period, and 17 plus one character (19) for
                    // space and newline.
                    case DataLablesSeparatorType.Auto:
                        base.SetRecordLength(0x10);
                        break;

                    case DataLablesSeparatorType.Comma:
                    case DataLablesSeparatorType.Semicolon:
                    case DataLablesSeparatorType.Period:
                        base.SetRecordLength(0x15);
                        break;

                    case DataLablesSeparatorType.Space:
                    case DataLablesSeparatorType.NewLine:
                        base.SetRecordLength(0x13);
                        break;
                }
                // An unmatched separator never sets the length, so the buffer takes whatever
                // GetRecordLength returns.
                this.bzz = new byte[GetRecordLength()];
                // Bytes 0–1 repeat the record id 0x086b, low byte first.
                this.bzz[0] = 0x6b;
                this.bzz[1] = 8;
                this.bzz[12] = 0;
                // Bits at byte 12 are 1 for series name, 2 for category name, 4 for value, 8 for
                // percentage and 0x10 for bubble size. Unlike DataLabelFlagsRecord, no chart type
                // is tested.
                if (labels.ShowSeriesName)
                {
                    this.bzz[12] = (byte) (this.bzz[12] | 1);
                }
                if (labels.ShowCategoryName)
                {
                    this.bzz[12] = (byte) (this.bzz[12] | 2);
                }
                if (labels.ShowValue)
                {
                    this.bzz[12] = (byte) (this.bzz[12] | 4);
                }
                if (labels.ShowPercentage)
                {
                    this.bzz[12] = (byte) (this.bzz[12] | 8);
                }
                if (labels.ShowBubbleSize)
                {
                    this.bzz[12] = (byte) (this.bzz[12] | 0x10);
                }
                if (labels.Separator != DataLablesSeparatorType.Auto)
                {
                    // The text is stored as two bytes per character, low byte first, with the high
                    // bytes left at zero.
                    this.bzz[0x10] = 1;
                    switch (labels.Separator)
                    {
                        case DataLablesSeparatorType.Space:
                            this.bzz[14] = 1;
                            this.bzz[0x11] = 0x20;
                            return;

                        case DataLablesSeparatorType.Comma:
                            // Comma stores count 2 and the text ", ": the comma at byte 17 and the
                            // space at byte 19, filling the 21-byte buffer up to byte 20.
                            this.bzz[14] = 2;
                            this.bzz[0x11] = 0x2c;
                            this.bzz[0x13] = 0x20;
                            return;

                        case DataLablesSeparatorType.Semicolon:
                            this.bzz[14] = 2;
                            this.bzz[0x11] = 0x3b;
                            this.bzz[0x13] = 0x20;
                            return;

                        case DataLablesSeparatorType.Period:
                            this.bzz[14] = 2;
                            this.bzz[0x11] = 0x2e;
                            this.bzz[0x13] = 0x20;
                            return;

                        case DataLablesSeparatorType.NewLine:
                            // NewLine writes a single line-feed character at byte 17, which
                            // matches the 19-byte length.
                            this.bzz[14] = 1;
                            this.bzz[0x11] = 10;
                            return;
                    }
                }
            }
        }
    }
}
