using Aspose.Cells;

namespace npke3tNumWfGyV9hb6Xr
{
    /// <summary>
    /// A row section of an exported sheet.
    /// </summary>
    internal class ProtectionSettings
    {
        internal ProtectionSettings()
        {
        }

        internal ProtectionSettings(Cells cells, int index)
        {
        }

        internal ProtectionSettings(Row row, double height)
        {
        }
    }
}
