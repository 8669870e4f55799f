/*
 * Holds a color as hue, saturation and value, clamping each component on every write: hue into 0
 * to 360 and the other two into 0 to 1. The setters and the three-argument constructor use the
 * same clamping, and every constructor, including the static one, first calls
 * Bootstrap.Initialize.
 */
using Runtime3;

namespace ColorModel
{
    internal class HsvColor
    {
        /// <summary>
        /// All-zero instance, built once by the static constructor.
        /// </summary>
        internal static readonly HsvColor Empty;

        private double hue;

        private double saturation;

        private double brightness;

        internal double Hue
        {
            get
            {
                return hue;
            }
            set
            {
                // Out-of-range values are pinned to the nearest end, so 400 becomes 360 and -5
                // becomes 0; NaN fails both comparisons and is stored unchanged.
                hue = ((value > 360.0) ? 360.0 : ((value < 0.0) ? 0.0 : value));
            }
        }

        internal double Saturation
        {
            get
            {
                return saturation;
            }
            set
            {
                saturation = ((value > 1.0) ? 1.0 : ((value < 0.0) ? 0.0 : value));
            }
        }

        internal double Value
        {
            get
            {
                return brightness;
            }
            set
            {
                brightness = ((value > 1.0) ? 1.0 : ((value < 0.0) ? 0.0 : value));
            }
        }

        internal HsvColor()
        {
            Bootstrap.Initialize();
            hue = 0.0;
            saturation = 0.0;
            brightness = 0.0;
        }

        internal HsvColor(double hue, double saturation, double brightness)
        {
            Bootstrap.Initialize();
            this.hue = ((hue > 360.0) ? 360.0 : ((hue < 0.0) ? 0.0 : hue));
            this.saturation = ((saturation > 1.0) ? 1.0 : ((saturation < 0.0) ? 0.0 : saturation));
            this.brightness = ((brightness > 1.0) ? 1.0 : ((brightness < 0.0) ? 0.0 : brightness));
        }

        public override int GetHashCode()
        {
            // XORs the hashes of the three clamped components, so colors with equal components
            // always hash alike.
            return Hue.GetHashCode() ^ Saturation.GetHashCode() ^ Value.GetHashCode();
        }

        static HsvColor()
        {
            Bootstrap.Initialize();
            Empty = new HsvColor();
        }
    }
}
