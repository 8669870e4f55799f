namespace FormulaVersions
{
    /// <summary>
    /// The version of the binary formula format of a workbook.
    /// </summary>
    internal enum FormulaVersion
    {
        Legacy,
        Extended,
    }
}
