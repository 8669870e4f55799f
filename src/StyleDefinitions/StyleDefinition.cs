namespace StyleDefinitions
{
    /// <summary>
    /// A style that a style reader reads.
    /// </summary>
    internal class StyleDefinition
    {
        // The name of the table style, the master page its tables print with, whether its
        // tables are shown and whether they run right to left.
        private string name;
        private string masterPageName;
        private bool isVisible = true;
        private bool isRightToLeft;

        internal string Name => name;

        internal string MasterPageName => masterPageName;

        internal bool IsVisible => isVisible;

        internal bool IsRightToLeft => isRightToLeft;

        internal void SetName(string value) => name = value;

        internal void SetMasterPageName(string value) => masterPageName = value;

        internal void SetVisible(bool value) => isVisible = value;

        internal void SetRightToLeft(bool value) => isRightToLeft = value;
    }
}
