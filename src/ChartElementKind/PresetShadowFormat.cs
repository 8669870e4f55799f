namespace ChartElementKind
{
    /// <summary>
    /// A preset shadow effect.
    /// </summary>
    internal class PresetShadowFormat
    {
        /// <summary>
        /// The preset number; 0 is none.
        /// </summary>
        internal int AsyuylQO8;

        private bool rotateWithShape = true;

        internal int Preset
        {
            get { return this.AsyuylQO8; }
        }

        internal void method_1(bool a)
        {
            this.rotateWithShape = a;
        }

        internal bool IsRotatedWithShape()
        {
            return this.rotateWithShape;
        }

        internal PresetShadowFormat Clone()
        {
            return (PresetShadowFormat) this.MemberwiseClone();
        }
    }
}
