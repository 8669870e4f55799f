namespace Aspose.Cells
{
    /// <summary>
    /// The kinds of failure that a CellsException reports.
    /// </summary>
    public enum ExceptionType
    {
        Formula,
        InvalidData,
        InvalidOperator,
        IncorrectPassword,
        FileFormat,
        Limitation,
        UnsupportedFeature,
        DataValidation,
        ConditionalFormatting,
        PivotTable,
        Sparkline,
        SheetName,
        SheetType,
        IO,
    }
}
