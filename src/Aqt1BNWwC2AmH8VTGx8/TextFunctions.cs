namespace Aqt1BNWwC2AmH8VTGx8
{
    /// <summary>
    /// Text helpers of the formula functions.
    /// </summary>
    internal static class TextFunctions
    {
    }
}
