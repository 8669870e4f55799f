namespace FormatModel
{
    /// <summary>
    /// A format that a workbook reader reads.
    /// </summary>
    internal class FormatNode
    {
        // The element the format was read from, its colour, the type name of a system colour,
        // whether it was given as one, and the other settings of its element kept as read.
        private string name;
        private System.Drawing.Color color = System.Drawing.Color.Empty;
        private string typeName;
        private bool isDefined;
        private ExtensionDataSets.ExtensionDataSet extensions = new ExtensionDataSets.ExtensionDataSet();

        internal FormatNode()
        {
        }

        internal string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The colour of the format.
        /// </summary>
        internal System.Drawing.Color Kind
        {
            get { return color; }
            set { color = value; }
        }

        internal System.Drawing.Color GetColor() => color;

        internal void SetColor(System.Drawing.Color value) => color = value;

        internal string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }

        internal bool IsDefined() => isDefined;

        internal void SetDefined(bool value) => isDefined = value;

        internal ExtensionDataSets.ExtensionDataSet Extensions => extensions;
    }
}
