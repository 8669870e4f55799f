namespace fo
{
    /// <summary>
    /// One run of chart rich text: its text and its font.
    /// </summary>
    internal class TextRun
    {
    }
}
