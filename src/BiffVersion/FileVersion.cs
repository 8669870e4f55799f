namespace BiffVersion
{
    /// <summary>
    /// The file version of a binary workbook.
    /// </summary>
    internal enum FileVersion
    {
    }
}
