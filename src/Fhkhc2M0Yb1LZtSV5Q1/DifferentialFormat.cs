namespace Fhkhc2M0Yb1LZtSV5Q1
{
    /// <summary>
    /// A text style read from drawing XML: its alignment and font.
    /// </summary>
    internal class DifferentialFormat
    {
    }
}
