namespace Aspose.Cells
{
    /// <summary>
    /// A fill of the style sheet: pattern, colours and gradient.
    /// </summary>
    internal class FillInfo
    {
    }
}
