namespace yuUapxO2lYEqLqP6xha
{
    /// <summary>
    /// A hyperlink of a sheet being written.
    /// </summary>
    internal class DE0m8JOUWcjZnYV6aql
    {
    }
}
