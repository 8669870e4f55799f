namespace mJVVgxGHC7phKmVWF6a
{
    /// <summary>
    /// The values of a series, error bar or label: a cell range, a formula or literal values.
    /// </summary>
    internal interface CellValueSource
    {
    }
}
