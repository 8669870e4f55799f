namespace ChartElementKind
{
    /// <summary>
    /// The backdrop plane of a 3-D scene.
    /// </summary>
    internal class CharacterFontSettings
    {
        internal AdjustValues d1AuAgt6C = new AdjustValues();
        internal AdjustValues RO9oHE9sy = new AdjustValues();
        internal AdjustValues JqM8uL5dA = new AdjustValues();

        internal AdjustValues Anchor
        {
            get { return this.d1AuAgt6C; }
        }

        internal AdjustValues Normal
        {
            get { return this.RO9oHE9sy; }
        }

        internal AdjustValues Up
        {
            get { return this.JqM8uL5dA; }
        }

        internal CharacterFontSettings Clone()
        {
            CharacterFontSettings copy = new CharacterFontSettings();
            CopyValues(copy.d1AuAgt6C, this.d1AuAgt6C);
            CopyValues(copy.RO9oHE9sy, this.RO9oHE9sy);
            CopyValues(copy.JqM8uL5dA, this.JqM8uL5dA);
            return copy;
        }

        private static void CopyValues(AdjustValues target, AdjustValues source)
        {
            target.dyd = source.dyd;
            target.xKsuHnYSH = source.xKsuHnYSH;
            target.cGkdhH6P9 = source.cGkdhH6P9;
        }
    }
}
