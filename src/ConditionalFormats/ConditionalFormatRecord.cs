namespace ConditionalFormats
{
    /// <summary>
    /// A conditional format record of a binary sheet.
    /// </summary>
    internal class ConditionalFormatRecord
    {
        internal ConditionalFormatRecord()
        {
        }
    }
}
