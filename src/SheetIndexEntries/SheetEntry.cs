namespace SheetIndexEntries
{
    /// <summary>
    /// Value type, so copies are independent; a default entry has Index 0 and a null Name.
    /// </summary>
    internal struct SheetEntry
    {
        public int Index;

        public string Name;
    }
}
