using System.Drawing;
using App.Styling;
using ColorShading;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// The theme colours a chart is drawn with: the colours of its workbook's theme, by scheme name
    /// or by index, the shades and tints the chart styles make of them, and the series colours of a
    /// chart style.
    /// </summary>
    internal class ChartTheme
    {
        // Theme indexes: 0 is Background1, 1 is Text1, and 4 to 9 are Accent1 to Accent6.
        private const int Text1Index = 1;

        private const int FirstAccentIndex = 4;

        private const int AccentCount = 6;

        private Chart chart;

        internal ChartTheme(Chart chart)
        {
            this.chart = chart;
        }

        /// <summary>
        /// The colour of the theme at the index, resolved against the chart's workbook.
        /// </summary>
        internal Color GetThemeColor(int index)
        {
            Worksheet worksheet = this.chart.GetWorksheet();
            if (worksheet == null)
            {
                return Color.Empty;
            }
            CellColor color = new CellColor(false);
            color.SetColor(ColorType.Theme, index);
            return color.ToDrawingColor(worksheet.GetWorkbook());
        }

        /// <summary>
        /// The colour of the theme with the scheme name (a name as the colour scheme gives it).
        /// </summary>
        internal Color GetThemeColor(string name)
        {
            return this.GetThemeColor(App.CellFormatting.EnumConverters.ParseNameToIndex(name));
        }

        /// <summary>
        /// The colour darkened to the fraction of its brightness (1 keeps it, 0 gives black).
        /// </summary>
        internal Color Shade(Color color, double fraction)
        {
            return ColorShader.Shade(color, (float)(Clamp(fraction) - 1d));
        }

        /// <summary>
        /// The colour lightened so that the fraction of it stays and the rest is white (1 keeps it,
        /// 0 gives white).
        /// </summary>
        internal Color Tint(Color color, double fraction)
        {
            return ColorShader.Shade(color, (float)(1d - Clamp(fraction)));
        }

        /// <summary>
        /// The series colours of the chart style (1 to 48), count of them. The styles come in bands
        /// of eight: the first of a band is grey, the second takes the six accents in turn (darker,
        /// then lighter, on each later round), and the other six each vary one accent, the third
        /// Accent1 up to the eighth Accent6, from dark to light.
        /// </summary>
        internal Color[] GetStyleColors(int style, int count)
        {
            Color[] colors = new Color[count < 0 ? 0 : count];
            int kind = style < 1 ? 1 : (style - 1) % 8;
            for (int i = 0; i < colors.Length; i++)
            {
                if (kind == 1)
                {
                    Color accent = this.GetThemeColor(FirstAccentIndex + i % AccentCount);
                    int round = i / AccentCount;
                    if (round == 0)
                    {
                        colors[i] = accent;
                    }
                    else if (round % 2 == 1)
                    {
                        colors[i] = this.Shade(accent, 1d - 0.25d * ((round + 1) / 2));
                    }
                    else
                    {
                        colors[i] = this.Tint(accent, 1d - 0.25d * (round / 2));
                    }
                }
                else
                {
                    Color baseColor = kind == 0
                        ? this.Tint(this.GetThemeColor(Text1Index), 0.5d)
                        : this.GetThemeColor(FirstAccentIndex + kind - 2);
                    colors[i] = Vary(baseColor, i, colors.Length);
                }
            }
            return colors;
        }

        /// <summary>
        /// The i-th of count colours spread from a darker to a lighter form of the colour; one
        /// colour is the colour itself.
        /// </summary>
        private static Color Vary(Color color, int i, int count)
        {
            if (count <= 1)
            {
                return color;
            }
            float amount = -0.5f + (float)i / (count - 1);
            return ColorShader.Shade(color, amount);
        }

        private static double Clamp(double fraction)
        {
            return fraction < 0d ? 0d : (fraction > 1d ? 1d : fraction);
        }
    }
}
