namespace eaA9qP6EHIVOlckun9E
{
    /// <summary>
    /// Chart text record that holds the name of a trend line or the text of a label.
    /// </summary>
    internal class NameRecord : Biff2.BiffRecord
    {
        internal NameRecord(Aspose.Cells.FileFormatType fileFormat, string text)
        {
        }
    }
}
