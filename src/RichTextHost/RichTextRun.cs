namespace RichTextHost
{
    /// <summary>
    /// A run of rich text.
    /// </summary>
    internal class RichTextRun
    {
        internal RichTextRun()
        {
        }
    }
}
