namespace WorkbookSaving
{
    /// <summary>
    /// Writes the document properties streams.
    /// </summary>
    internal class ucSoKqn6B5YuUAggFFj
    {
        internal ucSoKqn6B5YuUAggFFj()
        {
        }
    }
}
