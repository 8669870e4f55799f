namespace A4YcE9ezSgKS4iqKGy9
{
    /// <summary>
    /// Writes a worksheet part with its auto filter conditions.
    /// </summary>
    internal class ConditionWriter
    {
        internal ConditionWriter(iUOKeSRXTPUoRrmmZlf.Worksheet2 sheet, StyleSerialization.StyleSheet styles, Aspose.Cells.OoxmlSaveOptions options)
        {
        }
    }
}
