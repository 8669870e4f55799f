using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;
using Annotations.Rendering;

namespace DivideSigns
{
    internal class DivideSignShape : ShapeBase
    {
        internal DivideSignShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        internal override void Draw()
        {
            SmoothingMode smoothingMode = oKdpnQj6d.GetSmoothingMode();
            oKdpnQj6d.SetSmoothingMode(SmoothingMode.AntiAlias);
            float num = 0f;
            float num2 = 0f;
            float num3 = 0f;
            float num4 = 1f;
            // Adjustment values are in 1/100000 of the shorter side. When none are given, the
            // defaults are 23520, 2930 and 11760. For a 100x60 box that gives 14.112, 1.758 and
            // 7.056.
            if (Style.ShapeAdjustments != null)
            {
                if (Style.ShapeAdjustments.rAXN0u5Ep.Count > 0)
                {
                    num = Math.Min(Style.GetWidth(), Style.GetHeight()) * Convert.ToSingle(Style.ShapeAdjustments.rAXN0u5Ep[0]) / 100000f;
                    // Indexes 1 and 2 are read only when present; otherwise their defaults are
                    // used. num4 is always 1 and leaves the value unchanged.
                    num2 = Math.Min(Style.GetWidth(), Style.GetHeight()) * (Style.ShapeAdjustments.rAXN0u5Ep.Count > 1 ? Convert.ToSingle(Style.ShapeAdjustments.rAXN0u5Ep[1]) : 2930f) / 100000f * num4;
                    num3 = Math.Min(Style.GetWidth(), Style.GetHeight()) * (Style.ShapeAdjustments.rAXN0u5Ep.Count > 2 ? Convert.ToSingle(Style.ShapeAdjustments.rAXN0u5Ep[2]) : 11760f) / 100000f;
                }
                else
                {
                    num = Math.Min(Style.GetWidth(), Style.GetHeight()) * 23520f / 100000f;
                    num2 = Math.Min(Style.GetWidth(), Style.GetHeight()) * 2930f / 100000f;
                    num3 = Math.Min(Style.GetWidth(), Style.GetHeight()) * 11760f / 100000f;
                }
            }
            else
            {
                num = Math.Min(Style.GetWidth(), Style.GetHeight()) * 23520f / 100000f;
                num2 = Math.Min(Style.GetWidth(), Style.GetHeight()) * 2930f / 100000f;
                num3 = Math.Min(Style.GetWidth(), Style.GetHeight()) * 11760f / 100000f;
            }
            // The dots are circles with diameter 2*num3, so subtracting num8 (the radius) from the
            // centre X centres them horizontally.
            float num5 = 2f * num3;
            float num6 = num;
            float num7 = num2;
            float num8 = num3;
            // The bar spans 13.5% to 86.5% of the width and is centred vertically with height
            // num6.
            RectangleF rectangleF = new RectangleF(Left + 0.135f * Style.GetBounds().Width, Top + (Style.GetBounds().Height - num6) / 2f, 0.73f * Style.GetBounds().Width, num6);
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddRectangle(rectangleF);
            Brush brush = AnnotationRenderer.CreatePathBrush(Style.GetFillStyle(), graphicsPath);
            Pen pen = AnnotationRenderer.CreatePen(Style.GetLineFormat());
            oKdpnQj6d.FillRectangle(brush, rectangleF);
            oKdpnQj6d.DrawRectangle(pen, Left + 0.135f * Style.GetBounds().Width, Top + (Style.GetBounds().Height - num6) / 2f, 0.73f * Style.GetBounds().Width, num6);
            // The group of top dot, gap, bar, gap and bottom dot has a total height of num6 +
            // 2*num5 + 2*num7. The top dot starts where that group, centred in the height, begins.
            oKdpnQj6d.FillEllipse(brush, Left + Style.GetBounds().Width / 2f - num8, Top + (Style.GetBounds().Height - (num6 + num5 * 2f + num7 * 2f)) / 2f, num5, num5);
            oKdpnQj6d.DrawEllipse(pen, Left + Style.GetBounds().Width / 2f - num8, Top + (Style.GetBounds().Height - (num6 + num5 * 2f + num7 * 2f)) / 2f, num5, num5);
            // The bottom dot mirrors the top one: it sits the same margin above the bottom edge,
            // less its own diameter.
            oKdpnQj6d.FillEllipse(brush, Left + Style.GetBounds().Width / 2f - num8, Top + Style.GetBounds().Height - num5 - (Style.GetBounds().Height - (num6 + num5 * 2f + num7 * 2f)) / 2f, num5, num5);
            oKdpnQj6d.DrawEllipse(pen, Left + Style.GetBounds().Width / 2f - num8, Top + Style.GetBounds().Height - num5 - (Style.GetBounds().Height - (num6 + num5 * 2f + num7 * 2f)) / 2f, num5, num5);
            base.DrawStyleText();
            oKdpnQj6d.SetSmoothingMode(smoothingMode);
        }
    }
}
