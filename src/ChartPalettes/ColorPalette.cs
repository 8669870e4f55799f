using ColorChannelTests;

namespace ChartPalettes
{
   
    class ColorPalette
    {
        private System.Drawing.Color[] colors;

        public ColorPalette()
        {
            colors = new System.Drawing.Color[12];
            ResetColors();
        }
       
        
        private void ResetColors()
        {
            for (int index = 0; index < colors.Length; index++)
            {
                ref System.Drawing.Color slot = ref colors[index];
                slot = GetDefaultColor(index);
            }
        }

        private System.Drawing.Color GetDefaultColor(int index)
        {
            System.Drawing.Color color;
            switch (index)
            {
                // Only reachable for indexes outside 0 to 11; the constructor and SetColors never
                // pass one.
                default:
                    color = ParseHexColor("FF00AEFF");
                    break;
                case 0:
                    color = ParseHexColor("FFFFDC00");
                    break;
                case 1:
                    color = ParseHexColor("FFFF851B");
                    break;
                case 2:
                    color = ParseHexColor("FFFF4136");
                    break;
                case 3:
                    color = ParseHexColor("FFF012BE");
                    break;
                case 4:
                    color = ParseHexColor("FF391FEE");
                    break;
                case 5:
                    color = ParseHexColor("FF004DDB");
                    break;
                case 6:
                    color = ParseHexColor("FF0EAB1E");
                    break;
                case 7:
                    color = ParseHexColor("FF1CA93C");
                    break;
                case 8:
                    color = ParseHexColor("FFFF00FF");
                    break;
                case 9:
                    color = ParseHexColor("FFFF00CD");
                    break;
                case 10:
                    color = ParseHexColor("FFFF0070");
                    break;
                case 11:
                    color = ParseHexColor("FFFF0000");
                    break;
            }
            return color;
        }

        private static System.Drawing.Color ParseHexColor(string hex)
        {
            // HexNumber parsing reads the eight digits as a 32-bit pattern, so a leading FF yields
            // a negative int rather than an overflow.
            int argb = int.Parse(hex, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
            System.Drawing.Color color = System.Drawing.Color.FromArgb(argb);
            // This forces alpha to 255 whatever the parsed value carried.
            return System.Drawing.Color.FromArgb(255, color);
        }

        public void SetColors(System.Drawing.Color[] custom)
        {
            if (custom != null)
            {
                // A null or empty array leaves the current colours untouched.
                if (custom.Length == 0) return;
                int index = default;
                for (; index < custom.Length; index++)
                {
                    // Entries past the twelfth are ignored.
                    if (index >= colors.Length)
                    {
                        break;
                    }
                    // Entries for which ColorUtil.O2ONKxWjY holds are replaced by the default for
                    // that slot rather than copied.
                    if (!ColorUtil.O2ONKxWjY(custom[index]))
                    {
                        ref System.Drawing.Color slot = ref colors[index];
                        // Only RGB is kept; any supplied alpha is replaced with 255.
                        slot = System.Drawing.Color.FromArgb(255, (int)custom[index].R, (int)custom[index].G, (int)custom[index].B);
                    }
                    else
                    {
                        ref System.Drawing.Color slot = ref colors[index];
                        slot = GetDefaultColor(index);
                    }
                }
                // Slots the caller did not supply revert to defaults, so a short array resets the
                // tail instead of keeping earlier overrides.
                if (index < colors.Length)
                    for (; index < colors.Length; index++)
                    {
                        ref System.Drawing.Color slot = ref colors[index];
                        slot = GetDefaultColor(index);
                    }
            }
        }

        internal System.Drawing.Color GetNamedColor(string name)
        {
            int index = GetColorIndex(name);
            return colors[index];
        }

        /// <summary>
        /// Comparison is exact and case-sensitive. A null name throws, and any unrecognised name
        /// maps to slot 11.
        /// </summary>
        private int GetColorIndex(string name)
        {
            int index;
            index = 0;
            if (name.Equals("yellow") || name.Equals("yellow1"))
            {
                index = 0;
            }
            else if (name.Equals("yellow2") || name.Equals("yellow3"))
            {
                index = 1;
            }
            else if (name.Equals("orange") || name.Equals("orange1"))
            {
                index = 2;
            }
            else if (name.Equals("orange2") || name.Equals("orange3"))
            {
                index = 3;
            }
            else if (name.Equals("blue1"))
            {
                index = 4;
            }
            else if (name.Equals("blue2"))
            {
                index = 5;
            }
            else if (name.Equals("black1"))
            {
                index = 6;
            }
            else if (name.Equals("black2") || name.Equals("black3"))
            {
                index = 7;
            }
            else if (name.Equals("purple1"))
            {
                index = 8;
            }
            else if (name.Equals("purple2"))
            {
                index = 9;
            }
            else if (name.Equals("purple3"))
            {
                index = 10;
            }
            else if (name.Equals("red1"))
            {
                index = 11;
            }
            else
            {
                index = 11;
            }
            return index;
        }

        public System.Drawing.Color[] GenerateScheme(int mode, int count)
        {
            System.Drawing.Color[] baseColors = default;
            if (count <= 0) return null;
            baseColors = new System.Drawing.Color[6];
            for (int i = 1; i < 7; i++)
            {
                ref System.Drawing.Color slot = ref baseColors[i - 1];
                slot = GetNamedColor("" + i);
            }
            int scheme = default;
            // A negative mode gives a negative remainder, which reaches the default branch.
            // BuildShades rejects that scheme and the method returns null.
            scheme = mode % 8;
            System.Drawing.Color[] result;
            switch (scheme)
            {
                default:
                    result = BuildShades(baseColors, scheme, count);
                    break;
                case 0:
                    result = BuildShades(new System.Drawing.Color[] { baseColors[5] }, scheme, count);
                    break;
                case 1:
                    {
                        System.Drawing.Color yellow = GetNamedColor("yellow");
                        // Only mode 41 (41 % 8 == 1) takes the alternative factor set.
                        if (!(mode == 41))
                        {
                            double[] factors = new double[] { 0.88d, 0.55d, 0.78d, 0.92d, 0.7d, 0.3d };
                            for (int k = 0; k < 6; k++)
                            {
                                ref System.Drawing.Color slot = ref baseColors[k];
                                slot = AdjustBrightness(yellow, factors[k]);
                            }
                            result = BuildShades(baseColors, scheme, count);
                        }
                        else
                        {
                            double[] factors = new double[] { 0.05d, 0.55d, 0.78d, 0.15d, 0.7d, 0.3d };
                            for (int k = 0; k < 6; k++)
                            {
                                ref System.Drawing.Color slot = ref baseColors[k];
                                slot = AdjustBrightness(yellow, factors[k]);
                            }
                            // This returns without MakeOpaque. The colours already have alpha 255,
                            // because AdjustBrightness builds them with FromArgb(r, g, b).
                            return BuildShades(baseColors, scheme, count);
                        }
                    }
                    break;
                case 2:
                    result = BuildShades(baseColors, scheme, count);
                    break;
                case 3:
                    result = BuildShades(new System.Drawing.Color[] { baseColors[0] }, scheme, count);
                    break;
                case 4:
                    result = BuildShades(new System.Drawing.Color[] { baseColors[1] }, scheme, count);
                    break;
                case 5:
                    result = BuildShades(new System.Drawing.Color[] { baseColors[2] }, scheme, count);
                    break;
                case 6:
                    result = BuildShades(new System.Drawing.Color[] { baseColors[3] }, scheme, count);
                    break;
                case 7:
                    result = BuildShades(new System.Drawing.Color[] { baseColors[4] }, scheme, count);
                    break;
            }
            MakeOpaque(result);
            return result;
        }

        private System.Drawing.Color[] BuildShades(System.Drawing.Color[] source, int scheme, int count)
        {
            System.Drawing.Color[] result = default;
            result = new System.Drawing.Color[count];
            int filled = 0;
            // Only two shapes are accepted: six colours with scheme 1 or 2, or one colour with
            // scheme 0 or above 2. Anything else returns null, which MakeOpaque tolerates.
            if (scheme != 1 && scheme != 2 || source.Length != 6)
            {
                if (!((scheme == 0 || scheme > 2) && source.Length == 1)) return null;
            }
            if (source.Length == 6)
            {
                // Fewer slots than source colours means no shading is needed; the first count
                // colours are copied unchanged.
                if (count < source.Length)
                {
                    for (; filled < count; filled++)
                    {
                        ref System.Drawing.Color slot = ref result[filled];
                        slot = source[filled];
                    }
                    return result;
                }
            }
            else if (scheme > 2 && count == 1)
            {
                ref System.Drawing.Color slot = ref result[0];
                slot = source[0];
                return result;
            }
            int steps = 1;
            // With six colours each step yields six entries, so count 14 gives steps 3; a single
            // colour gives one entry per step, so steps equals count.
            if (source.Length == 6) steps = (count / 6) + 1; else steps = count;
            // Half the steps, rounded up, are darker shades; the rest are lighter tints. With
            // steps 3, half is (1.5 + 0.5) = 2.
            int half = (int)((steps / 2d) + 0.5);
            int step = 1;
            for (; step < half + 1; step++)
            {
                // Stop as soon as count entries exist, since steps times six can exceed count. For
                // example, 18 candidate slots for count 14.
                if (filled >= count) return result;
                // The factor rises from 0.30 toward 1.70 over the steps. With steps 3, step 1
                // gives floor(30 + 35) / 100 = 0.65 and step 2 gives floor(30 + 70) / 100 = 1.00.
                double factor = System.Math.Floor((30 + (140 * step / (steps + 1d)))) / 100;
                if (source.Length == 6)
                {
                    for (int k = 0; k < 6; k++)
                    {
                        if (filled >= count) break;
                        System.Drawing.Color shade = ScaleBrightness(source[k], factor);
                        result[filled] = shade;
                        filled++;
                    }
                }
                else
                {
                    System.Drawing.Color shade = ScaleBrightness(source[0], factor);
                    result[filled] = shade;
                    filled++;
                }
            }
            for (; step < steps + 1; step++)
            {
                if (filled >= count) break;
                // This mirrors the darker factor from the other end. With steps 3, step 3 gives
                // ceil(170 - 105) / 100 = 0.65.
                double factor = System.Math.Ceiling(170 - (140 * step / (steps + 1d))) / 100;
                if (source.Length == 6)
                {
                    for (int k = 0; k < 6; k++)
                    {
                        if (filled >= count) break;
                        System.Drawing.Color tint = AdjustBrightness(source[k], factor);
                        result[filled] = tint;
                        filled++;
                    }
                }
                else
                {
                    System.Drawing.Color tint = AdjustBrightness(source[0], factor);
                    result[filled] = tint;
                    filled++;
                }
            }
            return result;
        }

        internal System.Drawing.Color AdjustBrightness(System.Drawing.Color color, double amount)
        {
            int[] channels = default;
            channels = new int[3];
            channels[0] = color.R;
            channels[1] = color.G;
            channels[2] = color.B;
            for (int k = 0; k < 3; k++)
            {
                double linear = ToLinear(channels[k]);
                // For amounts of zero or below, this scales the channel up instead of blending.
                double adjusted = linear * (1 + (1 - amount));
                // For a positive amount the channel is blended toward white by (1 - amount); 0.65
                // maps linear x to 0.65x + 0.35. Otherwise line 335 scales by (2 - amount), and
                // ToSrgb clamps anything above 1.
                if (amount > 0) adjusted = linear * (1 - (1 - amount)) + (1 - amount);
                channels[k] = ToSrgb(adjusted);
            }
            return System.Drawing.Color.FromArgb(channels[0], channels[1], channels[2]);
        }

        internal System.Drawing.Color ScaleBrightness(System.Drawing.Color color, double factor)
        {
            int[] channels = default;
            channels = new int[3];
            channels[0] = color.R;
            channels[1] = color.G;
            channels[2] = color.B;
            for (int k = 0; k < 3; k++)
            {
                double linear = ToLinear(channels[k]);
                double scaled = linear * factor;
                // Clamping keeps factors above 1, up to 1.70 from BuildShades, from pushing a
                // channel past full intensity.
                if (scaled < 0) scaled = 0;
                else if (scaled > 1) scaled = 1;
                channels[k] = ToSrgb(scaled);
            }
            return System.Drawing.Color.FromArgb(channels[0], channels[1], channels[2]);
        }

        /// <summary>
        /// This is the standard sRGB decoding curve: linear below 0.04045, otherwise a 2.4 power.
        /// Out-of-range input is clamped to 0 or 1.
        /// </summary>
        private double ToLinear(int component)
        {
            double value = component / 255d;
            double linear = 0;
            if (value < 0) linear = 0;
            else if (value <= 0.04045d) linear = value / 12.92d;
            else if (value <= 1) linear = System.Math.Pow((value + 0.055d) / 1.055d, 2.4d);
            else linear = 1;
            return linear;
        }

        /// <summary>
        /// This is the inverse sRGB encoding; 0.41666... is 1/2.4. Out-of-range input clamps to 0
        /// or 255, so FromArgb never receives an invalid channel.
        /// </summary>
        private int ToSrgb(double linear)
        {
            double value = 0;
            if (linear < 0) value = 0;
            else if (linear <= 0.0031308d) value = linear * 12.92d;
            else if (linear < 1) value = 1.055d * System.Math.Pow(linear, 0.41666666666666669d) - 0.055d;
            else value = 1;
            // Midpoint rounding away from zero keeps exact halves such as 127.5 rounding up to
            // 128.
            return (int)System.Math.Round(value * 255, 0, System.MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// This resets alpha to 255 in place and accepts a null palette.
        /// </summary>
        private void MakeOpaque(System.Drawing.Color[] palette)
        {
            if (palette == null) return;
            for (int index = 0; index < palette.Length; index++)
            {
                System.Drawing.Color current = palette[index];
                ref System.Drawing.Color slot = ref palette[index];
                slot = System.Drawing.Color.FromArgb(255, current);
            }
        }
    }
}
