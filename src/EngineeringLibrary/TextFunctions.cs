namespace EngineeringLibrary
{
    /// <summary>
    /// The engineering functions of formulas: Bessel functions, base conversions and error functions.
    /// </summary>
    internal static class TextFunctions
    {
    }
}
