namespace NameVisibility
{
    /// <summary>
    /// The kind of a defined name.
    /// </summary>
    internal enum Kind
    {
        BuiltIn,
    }
}
