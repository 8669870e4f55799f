namespace Aspose.Cells
{
    /// <summary>
    /// A horizontal page break.
    /// </summary>
    public class HorizontalPageBreak
    {
    }
}
