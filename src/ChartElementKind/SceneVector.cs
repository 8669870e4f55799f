namespace ChartElementKind
{
    /// <summary>
    /// A vector of a 3-D scene.
    /// </summary>
    internal class SceneVector
    {
        internal int dyd;
        internal int xKsuHnYSH;
        internal int cGkdhH6P9;

        internal int Dx
        {
            get { return this.dyd; }
        }

        internal int Dy
        {
            get { return this.xKsuHnYSH; }
        }

        internal int Dz
        {
            get { return this.cGkdhH6P9; }
        }
    }
}
