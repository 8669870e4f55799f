namespace NADORBeNBus1NHEjrdH
{
    /// <summary>
    /// Writes the extension part of a sheet.
    /// </summary>
    internal class kkmCsDeJUvEZ0ZR9Mhi
    {
        internal kkmCsDeJUvEZ0ZR9Mhi(iUOKeSRXTPUoRrmmZlf.Worksheet2 sheet)
        {
        }
    }
}
