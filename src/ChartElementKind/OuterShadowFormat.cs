namespace ChartElementKind
{
    /// <summary>
    /// An outer shadow effect.
    /// </summary>
    internal class OuterShadowFormat
    {
        internal int bYofv53GD;
        internal int PEbFofWO2;
        internal int d0b79XB28;

        private Aspose.Cells.CellsColor color;

        private App.Collections.KeyValueList modifiers;

        internal int BlurRadius
        {
            get { return this.bYofv53GD; }
        }

        internal int Distance
        {
            get { return this.PEbFofWO2; }
        }

        internal int Direction
        {
            get { return this.d0b79XB28; }
        }

        /// <summary>
        /// The colour; null when it is automatic.
        /// </summary>
        internal Aspose.Cells.CellsColor GetColor()
        {
            return this.color;
        }

        internal void Y4YZ5blTX(Aspose.Cells.CellsColor a)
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

        internal OuterShadowFormat Clone()
        {
            OuterShadowFormat copy = (OuterShadowFormat) this.MemberwiseClone();
            if (this.modifiers != null)
            {
                copy.modifiers = new App.Collections.KeyValueList();
                copy.modifiers.CopyFrom(this.modifiers);
            }
            return copy;
        }
    }
}
