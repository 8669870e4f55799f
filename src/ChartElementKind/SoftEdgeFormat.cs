namespace ChartElementKind
{
    /// <summary>
    /// A soft edge effect.
    /// </summary>
    internal class SoftEdgeFormat
    {
        internal int Y4YZ5blTX;
        internal int SSy8q56Ox = 100000;
        internal int u0imgeo8l;
        internal int vbuRuPrpM;
        internal int bYofv53GD = 100000;
        internal int yJQIPsUbJ;
        internal int jCOX8St0s;
        internal Aspose.Cells.Drawing.RectangleAlignmentType AsyuylQO8;
        internal bool esj = true;
        internal int esi;
        internal int RLmabuTuC = 100000;
        internal int IZKxUjQl2 = 100000;
        internal int R9MQg874s;
        internal int esh;

        internal int Radius
        {
            get { return this.Y4YZ5blTX; }
        }

        internal int BlurRadius
        {
            get { return this.SSy8q56Ox; }
        }

        internal int ScaleX
        {
            get { return this.u0imgeo8l; }
        }

        internal int ScaleY
        {
            get { return this.vbuRuPrpM; }
        }

        internal int Kx
        {
            get { return this.bYofv53GD; }
        }

        internal double Size
        {
            get { return this.yJQIPsUbJ; }
        }

        internal double TransparencyA
        {
            get { return this.jCOX8St0s; }
        }

        internal double Ky
        {
            get { return this.esi; }
        }

        internal double Kyt
        {
            get { return this.RLmabuTuC; }
        }

        internal double Sxt
        {
            get { return this.IZKxUjQl2; }
        }

        internal double SkewX
        {
            get { return this.R9MQg874s; }
        }

        internal double SkewY
        {
            get { return this.esh; }
        }

        internal Aspose.Cells.Drawing.RectangleAlignmentType Alignment
        {
            get { return this.AsyuylQO8; }
        }

        internal bool RotateWithShape
        {
            get { return this.esj; }
        }

        internal SoftEdgeFormat Clone()
        {
            return (SoftEdgeFormat) this.MemberwiseClone();
        }
    }
}
