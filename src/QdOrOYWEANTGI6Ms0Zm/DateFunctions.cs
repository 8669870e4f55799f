namespace QdOrOYWEANTGI6Ms0Zm
{
    /// <summary>
    /// Date lookups of the formula functions.
    /// </summary>
    internal static class DateFunctions
    {
    }
}
