namespace Aspose.Cells
{
    /// <summary>
    /// One setting of a shape's geometry or style: its value or index as read, and its colour.
    /// </summary>
    internal class ShapeStyleReference
    {
        internal string Value;
        internal string Index;
        internal App.Styling.CellColor Color = new App.Styling.CellColor(false);

        internal App.Styling.CellColor ColorInfo
        {
            get { return this.Color; }
        }
    }
}
