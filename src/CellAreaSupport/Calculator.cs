namespace CellAreaSupport
{
    /// <summary>
    /// Works out cell areas from references.
    /// </summary>
    internal static class Calculator
    {
    }
}
