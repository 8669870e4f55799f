namespace ChartElementKind
{
    /// <summary>
    /// A reflection effect.
    /// </summary>
    internal class ReflectionFormat
    {
        /// <summary>
        /// The blur radius as it was read, kept as text.
        /// </summary>
        internal string yJQIPsUbJ;
        internal int esf;
        internal int jCOX8St0s;

        private Aspose.Cells.CellsColor color;

        private App.Collections.KeyValueList modifiers;

        internal string BlurRadius
        {
            get { return this.yJQIPsUbJ; }
        }

        internal int StartAlpha
        {
            get { return this.esf; }
        }

        internal int EndAlpha
        {
            get { return this.jCOX8St0s; }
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

        internal ReflectionFormat Clone()
        {
            ReflectionFormat copy = (ReflectionFormat) this.MemberwiseClone();
            if (this.modifiers != null)
            {
                copy.modifiers = new App.Collections.KeyValueList();
                copy.modifiers.CopyFrom(this.modifiers);
            }
            return copy;
        }
    }
}
