namespace EntryCollections
{
    /// <summary>
    /// The entries that a legend container holds.
    /// </summary>
    internal interface IEntryAdder
    {
    }
}
