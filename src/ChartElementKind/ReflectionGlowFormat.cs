namespace ChartElementKind
{
    /// <summary>
    /// A glow effect of a reflection.
    /// </summary>
    internal class ReflectionGlowFormat
    {
        internal int bYofv53GD;
        internal int HhZqAg2R0;
        internal int PEbFofWO2;
        internal int erz = 100000;
        internal int esa = 100000;
        internal int PWAWAbbNK;
        internal int y3be8jFjD;
        internal Aspose.Cells.Drawing.RectangleAlignmentType d0b79XB28;
        internal bool ery = true;

        private Aspose.Cells.CellsColor color;

        private App.Collections.KeyValueList modifiers;

        internal int Radius
        {
            get { return this.bYofv53GD; }
        }

        internal int StartAlpha
        {
            get { return this.HhZqAg2R0; }
        }

        internal int EndAlpha
        {
            get { return this.PEbFofWO2; }
        }

        internal int StartPosition
        {
            get { return this.erz; }
        }

        internal int EndPosition
        {
            get { return this.esa; }
        }

        internal int BlurRadius
        {
            get { return this.PWAWAbbNK; }
        }

        internal int Extent
        {
            get { return this.y3be8jFjD; }
        }

        internal Aspose.Cells.Drawing.RectangleAlignmentType Alignment
        {
            get { return this.d0b79XB28; }
        }

        internal bool Direction
        {
            get { return this.ery; }
        }

        /// <summary>
        /// The colour; null when it is automatic.
        /// </summary>
        internal Aspose.Cells.CellsColor GetColor()
        {
            return this.color;
        }

        internal void AsyuylQO8(Aspose.Cells.CellsColor a)
        {
            this.color = a;
        }

        /// <summary>
        /// The colour modifiers, created on first use.
        /// </summary>
        internal App.Collections.KeyValueList u0imgeo8l()
        {
            if (this.modifiers == null)
                this.modifiers = new App.Collections.KeyValueList();
            return this.modifiers;
        }

        internal App.Collections.KeyValueList GetModifiers()
        {
            return this.modifiers;
        }

        internal ReflectionGlowFormat Clone()
        {
            ReflectionGlowFormat copy = (ReflectionGlowFormat) this.MemberwiseClone();
            if (this.modifiers != null)
            {
                copy.modifiers = new App.Collections.KeyValueList();
                copy.modifiers.CopyFrom(this.modifiers);
            }
            return copy;
        }
    }
}
