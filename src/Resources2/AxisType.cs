namespace Resources2
{
    /// <summary>
    /// The kind of an axis.
    /// </summary>
    internal enum AxisType
    {
        Category,
    }
}
