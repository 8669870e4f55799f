namespace Aspose.Cells
{
    /// <summary>
    /// The kind of a sheet; values follow the sheet type byte of a BIFF BOUNDSHEET record where the code maps one.
    /// </summary>
    public enum SheetType
    {
        Worksheet = 0,
        Chart = 2,
        VB = 6,
        Other,
        BIFF4Macro,
    }
}
