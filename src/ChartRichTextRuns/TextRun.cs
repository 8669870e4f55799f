namespace ChartRichTextRuns
{
    /// <summary>
    /// One run of chart rich text: its text and its font.
    /// </summary>
    internal class TextRun
    {
        /// <summary>The run's text.</summary>
        internal string Text;

        /// <summary>The run's font settings, null where the run has none of its own.</summary>
        internal FontStateTracking.FontState Font;

        internal string U9EZTWeIx
        {
            get { return Text; }
            set { Text = value; }
        }

        internal FontStateTracking.FontState fvd
        {
            get { return Font; }
            set { Font = value; }
        }

        /// <summary>The run's font properties as a comment's run reads them: the same font.</summary>
        internal FontStateTracking.FontState Properties
        {
            get { return Font; }
            set { Font = value; }
        }
    }
}
