namespace GDDrcOsXDsiG5BlrDkh
{
    /// <summary>
    /// Resolves the formats of the cells that a sheet reader reads.
    /// </summary>
    internal class CellFormatResolver
    {
    }
}
