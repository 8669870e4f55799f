using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using RenderTargets;
using EngineCore;
using Styling4;
using System.Windows.Forms;
using LeftArrowCalloutGeometry;
using System.Web.UI.WebControls;
using DownArrowCallouts;
using DownArrowGeometry;
using Microsoft.Win32;

using LeftArrows;
namespace DownArrowCallouts {
  internal class DownArrowCalloutShape : ShapeBase {
    internal DownArrowCalloutShape(RenderContext a, float b, float c, ShapeStyle e) : base(a, b, c, e) {
    }

    internal override GraphicsPath CreatePath(RectangleF a) {
      float x1 = Left;
      float y1 = Top;
      float f = ShapeContext.GetBounds().Width;
      float num2 = ShapeContext.GetBounds().Height;
      float num3 = 0.0f;
      float num4 = 0.0f;
      float num5 = 0.0f;
      float num6 = 0.0f;
      float num7 = 0.0f;
      float num8 = 0.0f;
      float num9 = 0.0f;
      float num10 = 0.0f;
      // The head and stem sizes scale from the shorter side, so a wide or tall box keeps the arrow
      // in proportion instead of stretching it along the long axis.
      float num11 = Math.Min(f, num2);
      if (ShapeContext.AdjustmentValues != null)
      {
        if (ShapeContext.AdjustmentValues.Values.Count > 0)
        {
          num3 = num11 * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
          // Adjustment values are in 1/100000 units of the base length, so 25000 on a 40-unit
          // short side gives 10. Entries that a short list lacks keep their defaults.
          num4 = ShapeContext.AdjustmentValues.Values.Count > 1 ? num11 * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f : num11 * 0.25f;
          num5 = ShapeContext.AdjustmentValues.Values.Count > 2 ? num11 * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000f : num11 * 0.25f;
          // The box height, not the short side, is the base for the fourth value because it sets
          // the depth of the callout body measured along the arrow's axis.
          num6 = ShapeContext.AdjustmentValues.Values.Count > 3 ? num2 * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) / 100000f : num2 * 0.66019f;
        }
        else
        {
          num3 = num11 * 0.25f;
          num4 = num11 * 0.25f;
          num5 = num11 * 0.25f;
          // The defaults match an empty or absent adjustment list. With a 100 by 200 box the short
          // side is 100, so stem, head and head length are all 25 and the body depth is about 132.
          num6 = num2 * 0.66019f;
        }
      }
      else
      {
        num3 = num11 * 0.25f;
        num4 = num11 * 0.25f;
        num5 = num11 * 0.25f;
        num6 = num2 * 0.66019f;
      }
      num9 = num6;
      num10 = num2 - num5;
      // num8 is the inset of the stem edge from each side and num7 is the inset of the head edge.
      // For a width of 100 with stem 25 and head 25, these are 37.5 and 25.
      num8 = f / 2f - num3 / 2f;
      num7 = f / 2f - num4;
      PointF[] pointFArray = new PointF[11];
      GraphicsPath graphicsPath = new GraphicsPath();
      // Only preset values 1 to 4 fill the array. Any other value leaves all eleven points at the
      // origin, so the polygon collapses to one point.
      switch (ShapeContext.PresetType)
      {
        case 2:
        case 3:
          // The point order runs around the outline: body top edge, stem, head tip at the top
          // centre, then back down to the body's bottom corners. Changing the order would cross
          // the edges.
          pointFArray[0] = new PointF(x1, y1 + num2 - num9);
          pointFArray[1] = new PointF(x1 + num8, y1 + num2 - num9);
          pointFArray[2] = new PointF(x1 + num8, y1 + num5);
          pointFArray[3] = new PointF(x1 + num7, y1 + num5);
          pointFArray[4] = new PointF(x1 + f / 2f, y1);
          pointFArray[5] = new PointF(x1 + f - num7, y1 + num5);
          pointFArray[6] = new PointF(x1 + f - num8, y1 + num5);
          pointFArray[7] = new PointF(x1 + f - num8, y1 + num2 - num9);
          pointFArray[8] = new PointF(x1 + f, y1 + num2 - num9);
          pointFArray[9] = new PointF(x1 + f, y1 + num2);
          pointFArray[10] = new PointF(x1, y1 + num2);
          break;
        case 4:
        case 1:
          // This variant draws the body at the top and the head pointing down, with the tip at the
          // bottom centre.
          pointFArray[0] = new PointF(x1, y1);
          pointFArray[1] = new PointF(x1, y1 + num9);
          pointFArray[2] = new PointF(x1 + num8, y1 + num9);
          pointFArray[3] = new PointF(x1 + num8, y1 + num10);
          pointFArray[4] = new PointF(x1 + num7, y1 + num10);
          pointFArray[5] = new PointF(x1 + f / 2f, y1 + num2);
          pointFArray[6] = new PointF(x1 + f - num7, y1 + num10);
          pointFArray[7] = new PointF(x1 + f - num8, y1 + num10);
          pointFArray[8] = new PointF(x1 + f - num8, y1 + num9);
          pointFArray[9] = new PointF(x1 + f, y1 + num9);
          pointFArray[10] = new PointF(x1 + f, y1);
          break;
      }
      graphicsPath.AddPolygon(pointFArray);
      return graphicsPath;
    }
  }
}

namespace DownArrowGeometry
{
  internal class DownArrowShape : ShapeBase
  {
    internal DownArrowShape(RenderContext a, float b, float c, ShapeStyle e) : base(a, b, c, e) {
    }

    internal override GraphicsPath CreatePath(RectangleF a)
    {
      float width = 1f;
      float num = 1f;
      PointF[] pointFArray = new PointF[7];
      GraphicsPath graphicsPath = new GraphicsPath();
      if (ShapeContext.AdjustmentValues != null)
      {
        if (ShapeContext.AdjustmentValues.Values.Count > 0)
        {
          width = a.Width * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
          // num2 is the height-to-width ratio, held at 1 or above, so the head length scales
          // against the shorter side. For a 100 by 300 box with value 50000, num2 is 3 and the
          // head is 50 high, leaving num at 250.
          float num2 = a.Height <= a.Width ? 1f : a.Height / a.Width;
          num = a.Height * (1f - (ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) : 50000f) / (100000f * num2));
        }
        else
        {
          width = a.Width * 0.5f;
          float num2 = a.Height <= a.Width ? 1f : a.Height / a.Width;
          num = a.Height * (1f - 50000f / (100000f * num2));
        }
      }
      else
      {
        width = a.Width * 0.5f;
        float num2 = a.Height <= a.Width ? 1f : a.Height / a.Width;
        num = a.Height * (1f - 50000f / (100000f * num2));
      }
      // If the stem width is zero and the head length is zero, the shape reduces to an open T of
      // lines instead of a polygon. The exact float equality only holds when the second value is
      // 0.
      if (width <= 0 && num == a.Height)
      {
        pointFArray[0] = new PointF(a.X, a.Y);
        pointFArray[1] = new PointF(a.X + a.Width / 2f, a.Y);
        pointFArray[2] = new PointF(a.Width + a.X, a.Y);
        pointFArray[3] = new PointF(a.Width / 2f + a.X, a.Height + a.Y);
        graphicsPath.AddLine(pointFArray[0], pointFArray[1]);
        graphicsPath.AddLine(pointFArray[1], pointFArray[2]);
        graphicsPath.AddLine(pointFArray[1], pointFArray[3]);
        return graphicsPath;
      }
	  // If the stem width is zero and the head fills the whole height, only an outlined triangle
	  // is drawn.
	  if (width <= 0 && num <= 0)
      {
        pointFArray[0] = new PointF(a.Width / 2f + a.X, a.Y);
        pointFArray[1] = new PointF(a.Width + a.X, a.Height + a.Y);
        pointFArray[2] = new PointF(a.X, a.Height + a.Y);
        graphicsPath.AddLine(pointFArray[0], pointFArray[1]);
        graphicsPath.AddLine(pointFArray[1], pointFArray[2]);
        graphicsPath.AddLine(pointFArray[2], pointFArray[0]);
        return graphicsPath;
      }
	  // Presets 1 and 4 point down, while 2 and 3 point up. Any other value leaves all seven
	  // points at the origin.
	  switch (ShapeContext.PresetType)
      {
        case 1:
          pointFArray[0] = new PointF((a.Width - width) / 2f + a.X, a.Y);
          pointFArray[1] = new PointF((a.Width - width) / 2f + width + a.X, a.Y);
          pointFArray[2] = new PointF((a.Width - width) / 2f + width + a.X, num + a.Y);
          pointFArray[3] = new PointF(a.Width + a.X, num + a.Y);
          pointFArray[4] = new PointF(a.Width / 2f + a.X, a.Height + a.Y);
          pointFArray[5] = new PointF(a.X, num + a.Y);
          pointFArray[6] = new PointF((a.Width - width) / 2f + a.X, num + a.Y);
          break;
        case 2:
          pointFArray[0] = new PointF(a.X, a.Height - num + a.Y);
          pointFArray[1] = new PointF(a.Width / 2f + a.X, a.Y);
          pointFArray[2] = new PointF(a.Width + a.X, a.Height - num + a.Y);
          pointFArray[3] = new PointF((a.Width - width) / 2f + width + a.X, a.Height - num + a.Y);
          pointFArray[4] = new PointF((a.Width - width) / 2f + width + a.X, a.Height + a.Y);
          pointFArray[5] = new PointF((a.Width - width) / 2f + a.X, a.Height + a.Y);
          pointFArray[6] = new PointF((a.Width - width) / 2f + a.X, a.Height - num + a.Y);
          break;
        case 3:
          pointFArray[0] = new PointF(a.X, a.Height - num + a.Y);
          pointFArray[1] = new PointF(a.Width / 2f + a.X, a.Y);
          pointFArray[2] = new PointF(a.Width + a.X, a.Height - num + a.Y);
          pointFArray[3] = new PointF((a.Width - width) / 2f + width + a.X, a.Height - num + a.Y);
          pointFArray[4] = new PointF((a.Width - width) / 2f + width + a.X, a.Height + a.Y);
          pointFArray[5] = new PointF((a.Width - width) / 2f + a.X, a.Height + a.Y);
          pointFArray[6] = new PointF((a.Width - width) / 2f + a.X, a.Height - num + a.Y);
          break;
        case 4:
          pointFArray[0] = new PointF((a.Width - width) / 2f + a.X, a.Y);
          pointFArray[1] = new PointF((a.Width - width) / 2f + width + a.X, a.Y);
          pointFArray[2] = new PointF((a.Width - width) / 2f + width + a.X, num + a.Y);
          pointFArray[3] = new PointF(a.Width + a.X, num + a.Y);
          pointFArray[4] = new PointF(a.Width / 2f + a.X, a.Height + a.Y);
          pointFArray[5] = new PointF(a.X, num + a.Y);
          pointFArray[6] = new PointF((a.Width - width) / 2f + a.X, num + a.Y);
          break;
      }
      // The edges are added one by one in array order and then closed, so the points must stay in
      // outline order.
      graphicsPath.AddLine(pointFArray[0], pointFArray[1]);
      graphicsPath.AddLine(pointFArray[1], pointFArray[2]);
      graphicsPath.AddLine(pointFArray[2], pointFArray[3]);
      graphicsPath.AddLine(pointFArray[3], pointFArray[4]);
      graphicsPath.AddLine(pointFArray[4], pointFArray[5]);
      graphicsPath.AddLine(pointFArray[5], pointFArray[6]);
      graphicsPath.AddLine(pointFArray[6], pointFArray[0]);
      graphicsPath.CloseFigure();
      return graphicsPath;
    }
  }
}

namespace LeftArrowCalloutGeometry
{
  internal class LeftArrowCalloutShape : ShapeBase
  {
    internal LeftArrowCalloutShape(RenderContext a, float b, float c, ShapeStyle e) : base(a, b, c, e) {
    }

    /// <summary>
    /// This class reuses the up-arrow layout turned sideways. Width and height swap roles, and the
    /// head sits on the left or right side.
    /// </summary>
    internal override GraphicsPath CreatePath(RectangleF a)
    {
      float x1 = Left;
      float y1 = Top;
      float f = ShapeContext.GetBounds().Width;
      float num2 = ShapeContext.GetBounds().Height;
      float num3 = 0.0f;
      float num4 = 0.0f;
      float num5 = 0.0f;
      float num6 = 0.0f;
      float num7 = 0.0f;
      float num8 = 0.0f;
      float num9 = 0.0f;
      float num10 = 0.0f;
      float num11 = Math.Min(f, num2);
      if (ShapeContext.AdjustmentValues != null)
      {
        if (ShapeContext.AdjustmentValues.Values.Count > 0)
        {
          num3 = num11 * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
          num4 = ShapeContext.AdjustmentValues.Values.Count > 1 ? num11 * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f : num11 * 0.25f;
          num5 = ShapeContext.AdjustmentValues.Values.Count > 2 ? num11 * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000f : num11 * 0.25f;
          // Here the body length is taken along the width, since this arrow runs horizontally.
          num6 = ShapeContext.AdjustmentValues.Values.Count > 3 ? f * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) / 100000f : f * 0.64616f;
        }
        else
        {
          num3 = num11 * 0.25f;
          num4 = num11 * 0.25f;
          num5 = num11 * 0.25f;
          // Default: with a 200 by 100 box, the stem, head and head length are 25 each and the
          // body is about 129 wide.
          num6 = f * 0.64616f;
        }
      }
      else
      {
        num3 = num11 * 0.25f;
        num4 = num11 * 0.25f;
        num5 = num11 * 0.25f;
        num6 = f * 0.64616f;
      }
      num9 = num6;
      num10 = f - num5;
      // num7 and num8 are vertical insets from the top and bottom edges of the head and stem,
      // measured against the height.
      num7 = num2 / 2f - num4;
      num8 = num2 / 2f - num3 / 2f;
      GraphicsPath graphicsPath = new GraphicsPath();
      PointF[] pointFArray = new PointF[11];
      // Presets 1 and 2 place the head on the left, and 3 and 4 place it on the right. Any other
      // value leaves every point at the origin.
      switch (ShapeContext.PresetType)
      {
        case 2:
        case 1:
          pointFArray[0] = new PointF(x1 + f - num9, y1);
          pointFArray[1] = new PointF(x1 + f, y1);
          pointFArray[2] = new PointF(x1 + f, y1 + num2);
          pointFArray[3] = new PointF(x1 + f - num9, y1 + num2);
          pointFArray[4] = new PointF(x1 + f - num9, y1 + num2 - num8);
          pointFArray[5] = new PointF(x1 + num5, y1 + num2 - num8);
          pointFArray[6] = new PointF(x1 + num5, y1 + num2 - num7);
          pointFArray[7] = new PointF(x1, y1 + num2 / 2f);
          pointFArray[8] = new PointF(x1 + num5, y1 + num7);
          pointFArray[9] = new PointF(x1 + num5, y1 + num8);
          pointFArray[10] = new PointF(x1 + f - num9, y1 + num8);
          break;
        case 4:
        case 3:
          pointFArray[0] = new PointF(x1, y1);
          pointFArray[1] = new PointF(x1 + num9, y1);
          pointFArray[2] = new PointF(x1 + num9, y1 + num8);
          pointFArray[3] = new PointF(x1 + num10, y1 + num8);
          pointFArray[4] = new PointF(x1 + num10, y1 + num7);
          pointFArray[5] = new PointF(x1 + f, y1 + num2 / 2f);
          pointFArray[6] = new PointF(x1 + num10, y1 + num2 - num7);
          pointFArray[7] = new PointF(x1 + num10, y1 + num2 - num8);
          pointFArray[8] = new PointF(x1 + num9, y1 + num2 - num8);
          pointFArray[9] = new PointF(x1 + num9, y1 + num2);
          pointFArray[10] = new PointF(x1, y1 + num2);
          break;
      }
      graphicsPath.AddPolygon(pointFArray);
      return graphicsPath;
    }
  }
}

namespace LeftArrows
{
  internal class LeftArrowShape : ShapeBase
  {
    internal LeftArrowShape(RenderContext a, float b, float c, ShapeStyle e) : base(a, b, c, e) {
    }

    internal override GraphicsPath CreatePath(RectangleF a)
    {
      float width = 1f;
      float num = 1f;
      PointF[] pointFArray = new PointF[7];
      GraphicsPath graphicsPath = new GraphicsPath();
      if (ShapeContext.AdjustmentValues != null)
      {
        if (ShapeContext.AdjustmentValues.Values.Count > 0)
        {
          width = a.Height * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
          // This is the sideways version of the triangle callout. The width-to-height ratio is
          // held at 1 or above, so the head length scales against the shorter side.
          float num2 = a.Width <= a.Height ? 1f : a.Width / a.Height;
          num = a.Width * (1f - (ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) : 50000f) / (100000f * num2));
        }
        else
        {
          width = a.Height * 0.5f;
          // When the height is 0, this division gives infinity or NaN before the clamp. The clamp
          // only resets it when the width is smaller than the height.
          float num2 = a.Width / a.Height;
          if (a.Width < a.Height)
            num2 = 1f;
          num = a.Width * (1f - 50000f / (100000f * num2));
        }
      }
      else
      {
        width = a.Height * 0.5f;
        float num2 = a.Width / a.Height;
        if (a.Width < a.Height)
          num2 = 1f;
        num = a.Width * (1f - 50000f / (100000f * num2));
      }
      // If the stem width is zero and the head length is zero, the shape is drawn as open lines: a
      // centre line and a vertical bar at the right edge.
      if (width <= 0f && num == a.Width)
      {
        // The degenerate and preset shapes use Left and Top as the origin, not a.X and
        // a.Y, so the position of a has no effect here.
        pointFArray[0] = new PointF(Left, a.Height / 2f + Top);
        pointFArray[1] = new PointF(a.Width + Left, Top);
        pointFArray[2] = new PointF(a.Width + Left, a.Height / 2f + Top);
        pointFArray[3] = new PointF(a.Width + Left, a.Height + Top);
        graphicsPath.AddLine(pointFArray[0], pointFArray[2]);
        graphicsPath.AddLine(pointFArray[1], pointFArray[2]);
        graphicsPath.AddLine(pointFArray[2], pointFArray[3]);
        return graphicsPath;
      }
      if (width <= 0f && num <= 0f)
      {
        pointFArray[0] = new PointF(Left, Top);
        pointFArray[1] = new PointF(a.Width + Left, a.Height / 2f + Top);
        pointFArray[2] = new PointF(Left, a.Height + Top);
        graphicsPath.AddLine(pointFArray[0], pointFArray[1]);
        graphicsPath.AddLine(pointFArray[1], pointFArray[2]);
        graphicsPath.AddLine(pointFArray[2], pointFArray[0]);
        return graphicsPath;
      }
      // Presets 1 and 2 point left, with the head spanning x from the origin to Width - num.
      // Presets 3 and 4 point right, with the tip at the right centre. Other values leave all
      // points at the origin.
      switch (ShapeContext.PresetType)
      {
        case 1:
          pointFArray[0] = new PointF(Left, a.Height / 2f + Top);
          pointFArray[1] = new PointF(a.Width - num + Left, Top);
          pointFArray[2] = new PointF(a.Width - num + Left, (a.Height - width) / 2f + Top);
          pointFArray[3] = new PointF(a.Width + Left, (a.Height - width) / 2f + Top);
          pointFArray[4] = new PointF(a.Width + Left, (a.Height - width) / 2f + width + Top);
          pointFArray[5] = new PointF(a.Width - num + Left, a.Height - (a.Height - width) / 2f + Top);
          pointFArray[6] = new PointF(a.Width - num + Left, a.Height + Top);
          break;
        case 2:
          pointFArray[0] = new PointF(Left, a.Height / 2f + Top);
          pointFArray[1] = new PointF(a.Width - num + Left, Top);
          pointFArray[2] = new PointF(a.Width - num + Left, (a.Height - width) / 2f + Top);
          pointFArray[3] = new PointF(a.Width + Left, (a.Height - width) / 2f + Top);
          pointFArray[4] = new PointF(a.Width + Left, (a.Height - width) / 2f + width + Top);
          pointFArray[5] = new PointF(a.Width - num + Left, a.Height - (a.Height - width) / 2f + Top);
          pointFArray[6] = new PointF(a.Width - num + Left, a.Height + Top);
          break;
        case 3:
          pointFArray[0] = new PointF(Left, (a.Height - width) / 2f + Top);
          pointFArray[1] = new PointF(num + Left, (a.Height - width) / 2f + Top);
          pointFArray[2] = new PointF(num + Left, Top);
          pointFArray[3] = new PointF(a.Width + Left, a.Height / 2f + Top);
          pointFArray[4] = new PointF(num + Left, a.Height + Top);
          pointFArray[5] = new PointF(num + Left, a.Height - (a.Height - width) / 2f + Top);
          pointFArray[6] = new PointF(Left, a.Height - (a.Height - width) / 2f + Top);
          break;
        case 4:
          pointFArray[0] = new PointF(Left, (a.Height - width) / 2f + Top);
          pointFArray[1] = new PointF(num + Left, (a.Height - width) / 2f + Top);
          pointFArray[2] = new PointF(num + Left, Top);
          pointFArray[3] = new PointF(a.Width + Left, a.Height / 2f + Top);
          pointFArray[4] = new PointF(num + Left, a.Height + Top);
          pointFArray[5] = new PointF(num + Left, a.Height - (a.Height - width) / 2f + Top);
          pointFArray[6] = new PointF(Left, a.Height - (a.Height - width) / 2f + Top);
          break;
      }
      graphicsPath.AddLine(pointFArray[0], pointFArray[1]);
      graphicsPath.AddLine(pointFArray[1], pointFArray[2]);
      graphicsPath.AddLine(pointFArray[2], pointFArray[3]);
      graphicsPath.AddLine(pointFArray[3], pointFArray[4]);
      graphicsPath.AddLine(pointFArray[4], pointFArray[5]);
      graphicsPath.AddLine(pointFArray[5], pointFArray[6]);
      graphicsPath.AddLine(pointFArray[6], pointFArray[0]);
      graphicsPath.CloseFigure();
      return graphicsPath;
    }
  }
}
