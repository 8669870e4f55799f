namespace RichTextHost
{
    /// <summary>
    /// A run of rich text.
    /// </summary>
    internal class RichTextRun
    {
        // The text of the run and the font it is shown in.
        internal string Text;

        internal Aspose.Cells.Font Font;

        internal RichTextRun()
        {
        }
    }
}
