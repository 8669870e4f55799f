namespace X9R871yvWmyy979uL0Y
{
    /// <summary>
    /// Matrix, correlation and rounding helpers of the formula functions.
    /// </summary>
    internal static class MathFunctions
    {
    }
}
