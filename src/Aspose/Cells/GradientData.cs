namespace Aspose.Cells
{
    /// <summary>
    /// The gradient of a fill.
    /// </summary>
    internal class GradientData
    {
    }
}
