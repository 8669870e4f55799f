namespace SheetImageExport
{
    /// <summary>
    /// The size of a page, in points.
    /// </summary>
    internal class PageSize
    {
        private float width;

        private float height;

        internal PageSize(float width, float height)
        {
            this.width = width;
            this.height = height;
        }

        internal float Width
        {
            get { return this.width; }
        }

        internal float Height
        {
            get { return this.height; }
        }
    }
}
