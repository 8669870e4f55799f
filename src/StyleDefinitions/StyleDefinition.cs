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

        internal void Sx1NiSOKU(string value) => name = value;

        internal void method_1(string value) => masterPageName = value;

        internal void method_3(bool value) => isVisible = value;

        internal void method_4(bool value) => isRightToLeft = value;
    }
}
