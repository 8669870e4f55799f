namespace PAjumLWWTc0sLU6fyFk
{
    /// <summary>
    /// Tests whether a cell lies in an area of a formula.
    /// </summary>
    internal static class qTOwuiWe66XhbYRxDU4
    {
    }
}
