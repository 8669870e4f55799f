#pragma warning disable 1591

namespace Aspose.Cells.Rendering
{
    /// <summary>
    /// Immutable from outside: every field is set only by an internal constructor and exposed
    /// through get-only properties, so a consumer in the rendering callback can read but never
    /// retarget the object.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class DrawObject
    {
        /// <summary>
        /// Cell to be drawn. If it is not null, then <see cref="F:Aspose.Cells.Rendering.DrawObject.image" /> is null.
        /// </summary>
        private Cell cell;

        /// <summary>
        /// Image to be drawn.
        /// </summary>
        private System.Drawing.Image image;

        /// <summary>
        /// Type of this <see cref="T:Aspose.Cells.Rendering.DrawObject" />. Maybe DrawObjectEnum.Image or DrawObjectEnum.Cell.
        /// </summary>
        private DrawObjectEnum type;

        /// <summary>
        /// Current page.
        /// </summary>
        private int currentPage;

        /// <summary>
        /// Count of pages.
        /// </summary>
        private int totalPages;

        /// <summary>
        /// Index of the sheet the <see cref="F:Aspose.Cells.Rendering.DrawObject.cell" /> or the Image belongs.
        /// </summary>
        private int sheetIndex;

        /// <summary>
        /// Cell to be drawn. If null, the Image is used for drawings.
        /// </summary>
        public Cell Cell
        {
            get
            {
                return this.cell;
            }
        }

        /// <summary>
        /// Image to be drawn. If null, the <see cref="F:Aspose.Cells.Rendering.DrawObject.cell" /> is used for drawings.
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                return this.image;
            }
        }

        /// <summary>
        /// Type of this <see cref="T:Aspose.Cells.Rendering.DrawObject" />. Maybe DrawObjectEnum.Image or DrawObjectEnum.Cell.
        /// </summary>
        public DrawObjectEnum Type
        {
            get
            {
                return this.type;
            }
        }

        /// <summary>
        /// Current page.
        /// </summary>
        public int CurrentPage
        {
            get
            {
                return this.currentPage;
            }
        }

        /// <summary>
        /// Count of pages
        /// </summary>
        public int TotalPages
        {
            get
            {
                return this.totalPages;
            }
        }

        /// <summary>
        /// Index of the sheet the current Cell or Image belongs.
        /// </summary>
        public int SheetIndex
        {
            get
            {
                return this.sheetIndex;
            }
        }

        /// <summary>
        /// Constructor. Creates cell type DrawObject.
        /// </summary>
        /// <param name="cell">Current cell to be drawn.</param>
        /// <param name="currentPage">Current page.</param>
        /// <param name="totalPage">Count of pages.</param>
        /// <param name="sheetIndex">Index of the sheet.</param>
        internal DrawObject(Cell cell, int currentPage, int totalPage, int sheetIndex)
        {
            // The cell constructor never assigns image, so Image stays null and Type is Cell;
            // callers should branch on Type rather than on which reference is non-null.
            type = DrawObjectEnum.Cell;
            // A null cell is not rejected here, so a Cell-typed object can still carry no cell.
            this.cell = cell;
            this.currentPage = currentPage;
            // The parameter is named totalPage but fills totalPages; no check ties it to
            // currentPage, so currentPage may exceed it.
            totalPages = totalPage;
            // The sheet index is stored unvalidated; any range check belongs to the caller.
            this.sheetIndex = sheetIndex;
        }

        /// <summary>
        /// Constructor. Creates image type DrawObject.
        /// </summary>
        /// <param name="image">Current image to be drawn.</param>
        /// <param name="currentPage">Current page.</param>
        /// <param name="totalPage">Count of pages.</param>
        /// <param name="sheetIndex">Index of the sheet.</param>
        internal DrawObject(System.Drawing.Image image, int currentPage, int totalPage, int sheetIndex)
        {
            // The image constructor never assigns cell, so Cell stays null; this is the only path
            // that yields Type Image.
            type = DrawObjectEnum.Image;
            // The image is stored by reference, so disposing it elsewhere affects what this object
            // hands to consumers.
            this.image = image;
            this.currentPage = currentPage;
            totalPages = totalPage;
            this.sheetIndex = sheetIndex;
        }
    }
}
