namespace ChartElementKind
{
    /// <summary>
    /// The camera of a 3-D scene.
    /// </summary>
    internal class CameraSettings
    {
        internal int RO9oHE9sy;

        /// <summary>
        /// The zoom, in thousandths of a percent; 100000 is the default.
        /// </summary>
        internal int d1AuAgt6C = 100000;

        private App.CellFormatting.TextKey preset;

        private SceneRotation rotation;

        internal int FieldOfView
        {
            get { return this.RO9oHE9sy; }
        }

        internal int Zoom
        {
            get { return this.d1AuAgt6C; }
        }

        /// <summary>
        /// The rotation, or null when none was set.
        /// </summary>
        internal SceneRotation Rotation
        {
            get { return this.rotation; }
        }

        internal App.CellFormatting.TextKey GetPreset()
        {
            return this.preset;
        }

        internal void method_1(App.CellFormatting.TextKey a)
        {
            this.preset = a;
        }

        /// <summary>
        /// The rotation, created on first use.
        /// </summary>
        internal SceneRotation method_2()
        {
            if (this.rotation == null)
                this.rotation = new SceneRotation();
            return this.rotation;
        }

        internal CameraSettings Clone()
        {
            CameraSettings copy = (CameraSettings) this.MemberwiseClone();
            if (this.rotation != null)
                copy.rotation = this.rotation.Clone();
            return copy;
        }
    }
}
