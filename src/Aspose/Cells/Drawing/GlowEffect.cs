using System.Runtime.InteropServices;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Represents the glow effect of a shape or chart element.
    /// </summary>
    [ComVisible(true)]
    public class GlowEffect
    {
        /// <summary>
        /// The radius in EMU.
        /// </summary>
        internal int jCOX8St0s;

        private CellsColor color;

        private App.Collections.KeyValueList modifiers;

        internal int RadiusEmu
        {
            get { return this.jCOX8St0s; }
        }

        /// <summary>
        /// The colour; null when it is automatic.
        /// </summary>
        internal CellsColor GetColor()
        {
            return this.color;
        }

        internal void AsyuylQO8(CellsColor a)
        {
            this.color = a;
        }

        /// <summary>
        /// The colour modifiers, created on first use.
        /// </summary>
        internal App.Collections.KeyValueList SSy8q56Ox()
        {
            if (this.modifiers == null)
                this.modifiers = new App.Collections.KeyValueList();
            return this.modifiers;
        }

        internal App.Collections.KeyValueList GetModifiers()
        {
            return this.modifiers;
        }

        /// <summary>
        /// A glow has a value once it has a radius or a colour.
        /// </summary>
        internal bool HasValue()
        {
            return this.jCOX8St0s != 0 || this.color != null;
        }

        internal GlowEffect Clone()
        {
            GlowEffect copy = (GlowEffect) this.MemberwiseClone();
            if (this.modifiers != null)
            {
                copy.modifiers = new App.Collections.KeyValueList();
                copy.modifiers.CopyFrom(this.modifiers);
            }
            return copy;
        }
    }
}
