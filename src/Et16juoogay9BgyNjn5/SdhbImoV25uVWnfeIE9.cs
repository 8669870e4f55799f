namespace Et16juoogay9BgyNjn5
{
    /// <summary>
    /// The compression level of an archive entry.
    /// </summary>
    internal enum SdhbImoV25uVWnfeIE9
    {
        None,
        Best,
        Normal
    }
}
