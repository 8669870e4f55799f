namespace Et16juoogay9BgyNjn5
{
    /// <summary>
    /// The encoding of an archive entry's name.
    /// </summary>
    internal enum EntryEncoding
    {
        Default
    }
}
