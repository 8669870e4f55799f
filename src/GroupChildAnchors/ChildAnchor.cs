namespace GroupChildAnchors
{
    /// <summary>
    /// The position of a shape inside its group.
    /// </summary>
    /// <remarks>
    /// For a group this is the frame of its children's coordinates (the group record's left, top,
    /// right and bottom; in a package the child offset and extent): the children are placed in
    /// 1/4000 of its width and height from its origin.
    /// </remarks>
    internal class ChildAnchor
    {
        /// <summary>The left of the frame.</summary>
        internal int dyi;

        /// <summary>The top of the frame.</summary>
        internal int cGkdhH6P9;

        /// <summary>The width of the frame.</summary>
        internal int xKsuHnYSH;

        /// <summary>The height of the frame.</summary>
        internal int xCN87pQJT;

        internal int Left
        {
            get { return this.dyi; }
            set { this.dyi = value; }
        }

        internal int Top
        {
            get { return this.cGkdhH6P9; }
            set { this.cGkdhH6P9 = value; }
        }

        internal int Width
        {
            get { return this.xKsuHnYSH; }
            set { this.xKsuHnYSH = value; }
        }

        internal int Height
        {
            get { return this.xCN87pQJT; }
            set { this.xCN87pQJT = value; }
        }

        internal int X
        {
            get { return this.dyi; }
            set { this.dyi = value; }
        }

        internal int Y
        {
            get { return this.cGkdhH6P9; }
            set { this.cGkdhH6P9 = value; }
        }

        internal int OffsetX
        {
            get { return this.dyi; }
            set { this.dyi = value; }
        }

        internal int OffsetY
        {
            get { return this.cGkdhH6P9; }
            set { this.cGkdhH6P9 = value; }
        }

        internal int ExtentX
        {
            get { return this.xKsuHnYSH; }
            set { this.xKsuHnYSH = value; }
        }

        internal int ExtentY
        {
            get { return this.xCN87pQJT; }
            set { this.xCN87pQJT = value; }
        }
    }
}
