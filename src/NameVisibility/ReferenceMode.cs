namespace NameVisibility
{
    /// <summary>
    /// How a defined name of a drawing refers to its cells.
    /// </summary>
    internal enum ReferenceMode
    {
    }
}
