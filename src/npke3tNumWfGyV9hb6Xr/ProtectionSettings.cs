namespace npke3tNumWfGyV9hb6Xr
{
    /// <summary>
    /// A row section of an exported sheet.
    /// </summary>
    internal class ProtectionSettings
    {
        internal ProtectionSettings(Aspose.Cells.Cells cells, int index)
        {
        }

        internal ProtectionSettings(Aspose.Cells.Row row, double height)
        {
        }
    }
}
