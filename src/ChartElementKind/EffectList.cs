namespace ChartElementKind
{
    /// <summary>
    /// The effects of a chart element: glow, soft edge, reflection and shadows.
    /// </summary>
    internal class EffectList
    {
        private PresetShadowFormat presetShadow;

        private Aspose.Cells.Drawing.GlowEffect glow;

        private OuterShadowFormat outerShadow;

        private ReflectionGlowFormat reflectionGlow;

        private ReflectionFormat reflection;

        private SoftEdgeFormat softEdge;

        /// <summary>
        /// The extension value; 0 is none.
        /// </summary>
        internal int qhue0wvCd;

        internal int ExtensionValue
        {
            get { return this.qhue0wvCd; }
        }

        internal PresetShadowFormat method_1()
        {
            if (this.presetShadow == null)
                this.presetShadow = new PresetShadowFormat();
            return this.presetShadow;
        }

        internal Aspose.Cells.Drawing.GlowEffect mnvhId1pv()
        {
            if (this.glow == null)
                this.glow = new Aspose.Cells.Drawing.GlowEffect();
            return this.glow;
        }

        internal OuterShadowFormat method_6()
        {
            if (this.outerShadow == null)
                this.outerShadow = new OuterShadowFormat();
            return this.outerShadow;
        }

        internal ReflectionGlowFormat method_8()
        {
            if (this.reflectionGlow == null)
                this.reflectionGlow = new ReflectionGlowFormat();
            return this.reflectionGlow;
        }

        internal ReflectionFormat method_10()
        {
            if (this.reflection == null)
                this.reflection = new ReflectionFormat();
            return this.reflection;
        }

        internal SoftEdgeFormat method_12()
        {
            if (this.softEdge == null)
                this.softEdge = new SoftEdgeFormat();
            return this.softEdge;
        }

        internal PresetShadowFormat GetPresetShadow()
        {
            return this.presetShadow;
        }

        internal Aspose.Cells.Drawing.GlowEffect GetGlow()
        {
            return this.glow;
        }

        internal OuterShadowFormat GetOuterShadow()
        {
            return this.outerShadow;
        }

        internal ReflectionGlowFormat GetReflectionGlow()
        {
            return this.reflectionGlow;
        }

        internal ReflectionFormat GetReflection()
        {
            return this.reflection;
        }

        internal SoftEdgeFormat GetSoftEdge()
        {
            return this.softEdge;
        }

        /// <summary>
        /// True when no effect has been set.
        /// </summary>
        internal bool IsEmpty()
        {
            return this.presetShadow == null && this.glow == null && this.outerShadow == null
                && this.reflectionGlow == null && this.reflection == null && this.softEdge == null
                && this.qhue0wvCd == 0;
        }

        internal void CopyFrom(EffectList a)
        {
            this.presetShadow = a.presetShadow == null ? null : a.presetShadow.Clone();
            this.glow = a.glow == null ? null : a.glow.Clone();
            this.outerShadow = a.outerShadow == null ? null : a.outerShadow.Clone();
            this.reflectionGlow = a.reflectionGlow == null ? null : a.reflectionGlow.Clone();
            this.reflection = a.reflection == null ? null : a.reflection.Clone();
            this.softEdge = a.softEdge == null ? null : a.softEdge.Clone();
            this.qhue0wvCd = a.qhue0wvCd;
        }
    }
}
