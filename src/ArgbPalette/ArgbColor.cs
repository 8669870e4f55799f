/*
 * Builds a type-475 record holding a color as red, green, blue, alpha bytes.
 */
namespace ArgbPalette
{
    internal class ArgbColor : BinaryPartRecords.RecordBase
    {
        internal ArgbColor(byte alpha, byte red, byte green, byte blue)
        {
            RecordType = 475;
            Data = new byte[] { red, green, blue, alpha };
        }
    }
}
