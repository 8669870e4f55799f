namespace ChartNameRecords
{
    /// <summary>
    /// Chart text record that holds the name of a trend line or the text of a label.
    /// </summary>
    internal class NameRecord : BiffRecordBase.BiffRecord
    {
        /// <summary>
        /// The series text record (0x100D): an id of 0, the count of characters (at most 255), 1
        /// for 16-bit characters, then the characters.
        /// </summary>
        internal NameRecord(Aspose.Cells.FileFormatType fileFormat, string text)
        {
            SetRecordType(0x100D);
            FileFormat = fileFormat;
            if (text == null)
                text = "";
            if (text.Length > 255)
                text = text.Substring(0, 255);
            Data = new byte[4 + text.Length * 2];
            Data[2] = (byte)text.Length;
            Data[3] = 1;
            System.Text.Encoding.Unicode.GetBytes(text, 0, text.Length, Data, 4);
            SetLength((short)Data.Length);
        }
    }
}
