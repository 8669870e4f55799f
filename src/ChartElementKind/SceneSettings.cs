namespace ChartElementKind
{
    /// <summary>
    /// The scene settings of a chart element: its camera, light rig, backdrop and rotation.
    /// </summary>
    internal class SceneSettings
    {
        private CameraSettings camera;

        private LightRig lightRig;

        private BackdropPlane backdrop;

        /// <summary>
        /// The camera, created on first use.
        /// </summary>
        internal CameraSettings method_0()
        {
            if (this.camera == null)
                this.camera = new CameraSettings();
            return this.camera;
        }

        /// <summary>
        /// The light rig, created on first use.
        /// </summary>
        internal LightRig method_1()
        {
            if (this.lightRig == null)
                this.lightRig = new LightRig();
            return this.lightRig;
        }

        /// <summary>
        /// The backdrop, created on first use.
        /// </summary>
        internal BackdropPlane method_3()
        {
            if (this.backdrop == null)
                this.backdrop = new BackdropPlane();
            return this.backdrop;
        }

        /// <summary>
        /// A scene always has a camera and a light rig, so these two are created when missing.
        /// </summary>
        internal CameraSettings GetCamera()
        {
            return this.method_0();
        }

        internal LightRig GetLightRig()
        {
            return this.method_1();
        }

        /// <summary>
        /// The backdrop, or null when none was set.
        /// </summary>
        internal BackdropPlane GetBackdrop()
        {
            return this.backdrop;
        }

        internal void CopyFrom(SceneSettings a)
        {
            this.camera = a.camera == null ? null : a.camera.Clone();
            this.lightRig = a.lightRig == null ? null : a.lightRig.Clone();
            this.backdrop = a.backdrop == null ? null : a.backdrop.Clone();
        }
    }
}
