namespace ChartElementKind
{
    /// <summary>
    /// The light rig of a 3-D scene.
    /// </summary>
    internal class LightRig
    {
        private Aspose.Cells.Drawing.LightRigType rigType;

        private App.CellFormatting.SchemeKind direction;

        private SceneRotation rotation;

        /// <summary>
        /// The rotation, or null when none was set.
        /// </summary>
        internal SceneRotation Rotation
        {
            get { return this.rotation; }
        }

        /// <summary>
        /// The rotation, created on first use.
        /// </summary>
        internal SceneRotation method_0()
        {
            if (this.rotation == null)
                this.rotation = new SceneRotation();
            return this.rotation;
        }

        internal Aspose.Cells.Drawing.LightRigType GetRigType()
        {
            return this.rigType;
        }

        internal void method_2(Aspose.Cells.Drawing.LightRigType a)
        {
            this.rigType = a;
        }

        /// <summary>
        /// The direction, as the status code that the writer formats it by.
        /// </summary>
        internal Status.StatusCode GetDirection()
        {
            return (Status.StatusCode) (int) this.direction;
        }

        internal void method_4(App.CellFormatting.SchemeKind a)
        {
            this.direction = a;
        }

        internal LightRig Clone()
        {
            LightRig copy = (LightRig) this.MemberwiseClone();
            if (this.rotation != null)
                copy.rotation = this.rotation.Clone();
            return copy;
        }
    }
}
