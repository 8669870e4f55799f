/*
 * Holds a chart's size, style, font index and offset, with the size computed from the chart
 * object's pixels and the workbook DPI. CopyFrom copies every field except Chart. IsSameAs uses
 * Font to compare against another placement and a font.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;

namespace App.Charts.Placement
{
  internal class ChartPlacement
  {
    internal ushort Width;
    internal ushort Height;
    internal ushort Style;
    internal int FontIndex;
    internal ushort Offset;
    internal Aspose.Cells.Charts.Chart Chart;

    internal ChartPlacement(Aspose.Cells.Charts.Chart a, int b, bool c)
    {
      // -1 means no font is assigned. Font then returns null and IsSameAs returns false.
      this.FontIndex = -1;
      this.Chart = a;
      this.Style = (ushort) 1;
      if (!c)
        return;
      this.ComputeSize(b);
    }

    internal void ComputeSize(int a)
    {
      // Pixels become twentieths of a point, minus 135. A 500-pixel width at 96 DPI gives
      // 500*20*72/96 + 0.5 - 135 = 7365.5, stored as 7365.
      this.Width = (ushort) (this.Chart.ChartObject.Width * 20 * 72f / this.Chart.GetWorksheets().GetDpi() + 0.5 - 135.0);
      this.Height = (ushort) (this.Chart.ChartObject.Height * 20 * 72f / this.Chart.GetWorksheets().GetDpi() + 0.5 - 135.0);
      // If either size exceeds 32767, both sizes are reset to zero.
      if ((int) this.Height > (int) short.MaxValue || (int) this.Width > (int) short.MaxValue)
      {
        this.Width = (ushort) 0;
        this.Height = (ushort) 0;
      }
      this.Offset = (ushort) (a * 20);
    }

    internal void CopyFrom(ChartPlacement a)
    {
      this.Width = a.Width;
      this.Height = a.Height;
      this.Style = a.Style;
      this.FontIndex = a.FontIndex;
      this.Offset = a.Offset;
    }

    internal bool IsSameAs(ChartPlacement a, Aspose.Cells.Font b)
    {
      // Offset is not part of the comparison.
      return this.FontIndex != -1 && (int) this.Width == (int) a.Width && (int) this.Height == (int) a.Height && (int) this.Style == (int) a.Style && this.Font().IsSameAs(b);
    }

    internal Aspose.Cells.Font Font()
    {
      // Indexes above 4 are shifted down by one, so FontIndex 4 and FontIndex 5 both read font 4.
      return this.FontIndex == -1 ? (Aspose.Cells.Font) null : (Aspose.Cells.Font) this.Chart.GetWorksheets().GetFonts()[this.FontIndex > 4 ? this.FontIndex - 1 : this.FontIndex];
    }
  }
}
