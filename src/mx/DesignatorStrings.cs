namespace mx
{
    /// <summary>
    /// Unit and designator constants of drawings.
    /// </summary>
    internal static class DesignatorStrings
    {
    }
}
