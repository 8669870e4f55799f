namespace WorkbookPartChartNodes
{
    /// <summary>
    /// A chart node of the workbook part.
    /// </summary>
    internal class FormatNode
    {
        // The element name of the colour, whether it is a system colour and that colour's name,
        // the colour, and the other settings of its element kept as read.
        internal string ioFQ1iKkS;

        private bool isSystemColor;

        internal string dhc;

        private System.Drawing.Color color = System.Drawing.Color.Empty;

        internal ExtensionDataSets.ExtensionDataSet UpLMDRxIX = new ExtensionDataSets.ExtensionDataSet();

        internal FormatNode(string name)
        {
            ioFQ1iKkS = name;
        }

        internal bool method_0() => isSystemColor;

        internal void method_1(bool value) => isSystemColor = value;

        internal System.Drawing.Color l6hNKvHmf() => color;

        internal void SetColor(System.Drawing.Color value) => color = value;
    }
}
