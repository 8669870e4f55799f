namespace Aspose.Cells
{
    /// <summary>
    /// The file type of an OLE object.
    /// </summary>
    public enum OleFileType
    {
        Unknown,
        Xls,
        Xlsx,
        Xlsb,
        Doc,
        Docx,
        Ppt,
        Pptx,
        MSEquation,
        MapiMessage,
    }
}
