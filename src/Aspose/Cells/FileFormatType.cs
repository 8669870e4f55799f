namespace Aspose.Cells
{
    /// <summary>
    /// The format of a workbook file, or of a document that a workbook embeds.
    /// </summary>
    public enum FileFormatType
    {
        Default,
        Xlsx,
        Xlsm,
        Xltx,
        Xltm,
        Xlsb,
        Docx,
        Pptx,
    }
}
