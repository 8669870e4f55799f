namespace ChartElementKind
{
    /// <summary>
    /// The backdrop plane of a 3-D scene.
    /// </summary>
    internal class BackdropPlane
    {
        internal SceneVector d1AuAgt6C = new SceneVector();
        internal SceneVector RO9oHE9sy = new SceneVector();
        internal SceneVector JqM8uL5dA = new SceneVector();

        internal SceneVector Anchor
        {
            get { return this.d1AuAgt6C; }
        }

        internal SceneVector Normal
        {
            get { return this.RO9oHE9sy; }
        }

        internal SceneVector Up
        {
            get { return this.JqM8uL5dA; }
        }

        internal BackdropPlane Clone()
        {
            BackdropPlane copy = new BackdropPlane();
            CopyValues(copy.d1AuAgt6C, this.d1AuAgt6C);
            CopyValues(copy.RO9oHE9sy, this.RO9oHE9sy);
            CopyValues(copy.JqM8uL5dA, this.JqM8uL5dA);
            return copy;
        }

        private static void CopyValues(SceneVector target, SceneVector source)
        {
            target.dyd = source.dyd;
            target.xKsuHnYSH = source.xKsuHnYSH;
            target.cGkdhH6P9 = source.cGkdhH6P9;
        }
    }
}
