/*
 * Paints chart labels and cell labels. The box's bounds are refreshed, filled with a brush from
 * its fill and optionally covered by its background image. DrawRotatedText then draws the text,
 * placed according to the absolute rotation angle. MeasureCellSize and MeasureLabelText size the
 * same text through TextMeasurer.MeasureRotatedText, and MeasureCellSize stores the result in the
 * box's TextBounds.
 */
using System;
using TextAlignments;
using System.Drawing;
using Brushes;
using System.Drawing.Text;
using Charting.Pens;
using PathBoundsHelpers;
using Resources2;
using RenderTargets;
using TextMeasurement;
using ChartTextLabels;
using ChartFrameFormatting;
using ChartRenderModels;
using YK30tDkiKuk6xm1ypoE;
using CellLabelDisplayModes;
using ChartAxisModel;

namespace TextRendering
{
	internal struct LabelPainter
	{
		public static void DrawLabel(ChartModel chart, ChartLabel label)
		{
			
			if (FeatureFlags.IsEnabled(9192)) return;
			// A label whose box belongs to an Axis2 is skipped entirely while the chart's axis
			// settings hide labels.
			if (label.GetBox().GetOwner() is Axis2 && chart.GetAxisSettings().LabelsHidden())
			{
				return;
			}
			BarFill box = label.GetBox();
			if (label.IsVisible())
			{
				RenderContext context = chart.GetRenderContext();
				label.GetBox().UpdateBounds();
				Rectangle bounds = label.GetBox().Bounds;
				using (Brush brush = BrushFactory.CreateFillBrush(label.GetBox().GetFill(), PathBounds.ToRectangleF(bounds)))
				{
					context.FillRectangle(brush, bounds);
				}
				if (label.GetBox().GetBackgroundImage().HasImage())
					context.DrawImage(PenRenderer.LoadImage(label.GetBox().GetBackgroundImage()), bounds);
				TextRenderingHint previousHint = chart.GetRenderContext().GetTextRenderingHint();
				// Anti-aliased text is switched on only for a transparent fill with the option
				// enabled; the previous hint is restored afterwards under the same test, so later
				// drawing keeps its setting.
				if (chart.GetOptions().GetTextSettings().IsAntiAliasEnabled() && label.GetBox().GetFill().IsTransparent()) chart.GetRenderContext().SetTextRenderingHint(TextRenderingHint.AntiAlias);
				DrawRotatedText(chart.GetRenderContext(), box.Bounds, label.Text, label.Rotation,
				          box.Font, box.FontColor, label.TextHorizontalAlignment,
				          label.TextVerticalAlignment);
				if (chart.GetOptions().GetTextSettings().IsAntiAliasEnabled() && box.GetFill().IsTransparent()) chart.GetRenderContext().SetTextRenderingHint(previousHint);
			}
		}
		
		public static void DrawCellText(ChartModel chart, LabelLayout layout)
		{
			// This draws only while FeatureFlags 9196 is enabled, and it also needs a display mode
			// other than None and a visible layout.
			if (FeatureFlags.IsEnabled(9196) && layout.GetDisplayMode() != LabelDisplayMode.None && layout.IsVisible())
			{
				RenderContext context = chart.GetRenderContext();
				BarFill box = layout.GetBox();
				box.UpdateBounds();
				Rectangle bounds = box.Bounds;
				using (Brush brush = BrushFactory.CreateFillBrush(box.GetFill(), PathBounds.ToRectangleF(bounds)))
				{
					context.FillRectangle(brush, bounds);
				}
				if (box.GetBackgroundImage().HasImage())
					context.DrawImage(PenRenderer.LoadImage(box.GetBackgroundImage()), bounds);
				DrawRotatedText(chart.GetRenderContext(), box.Bounds, layout.GetText(),
				          layout.Rotation, box.Font, box.FontColor,
				          layout.TextHorizontalAlignment, layout.TextVerticalAlignment);
			}
		}
		
		public static Size MeasureCellSize(ChartModel chart, LabelLayout layout, SizeF maxSize, Rectangle area)
		{
			BarFill box = layout.GetBox();
			Size size = new Size(0, 0);
			// A hidden layout or mode None stores and returns an empty size; otherwise the box
			// takes the area's width and height, not the measured text size.
			if (layout.GetDisplayMode() != LabelDisplayMode.None && layout.IsVisible())
			{
				size = TextMeasurer.MeasureRotatedText(chart.GetRenderContext(), layout.GetText(),
				                          layout.Rotation, box.Font,
				                          maxSize, layout.TextHorizontalAlignment,
				                          layout.TextVerticalAlignment);
				box.SetWidth(area.Width);
				box.SetHeight(area.Height);
			}
			box.TextBounds.Size = size;
			return size;
		}
		
		public static Size MeasureLabelText(RenderContext context, ChartLabel label, SizeF maxSize)
		{
			return TextMeasurer.MeasureRotatedText(context, label.Text, label.Rotation,
			                              label.GetBox().Font, maxSize,
			                              label.TextHorizontalAlignment,
			                              label.TextVerticalAlignment);
		}
		
		public static void DrawRotatedText(RenderContext context, Rectangle bounds, string text, int angle, Font font, Color color, TextAlignment horizontal, TextAlignment vertical)
		{
			// Nothing is drawn unless FeatureFlags 9200 is enabled.
			if (FeatureFlags.IsEnabled(9200))
			{
				StringFormat format = new StringFormat();
				format.Alignment = TextMeasurer.ToStringAlignment(horizontal);
				format.LineAlignment = TextMeasurer.ToStringAlignment(vertical);
				switch (Math.Abs(angle))
				{
					case 255:
						TextMeasurer.DrawWrappedText(context, text, font, color, bounds.X, bounds.Y, bounds.Width, bounds.Height);
						break;
					case 90:
						// The origin moves to the box centre, and the box is rebuilt centred there
						// with width and height exchanged, so after the rotation it covers the
						// original area. For bounds 40x100 at (10, 20), the origin is (30, 70) and
						// the rectangle is (-50, -20, 100, 40). Integer division drops half a
						// pixel on odd sizes, and an angle of -90 rotates the other way.
						context.TranslateTransform(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
						context.RotateTransform(-angle);
						// 标签归位
						bounds = new Rectangle(-bounds.Height / 2, -bounds.Width / 2, bounds.Height, bounds.Width);
						context.DrawString(text, font, new SolidBrush(color), bounds, format);
						context.ResetTransform();
						break;
					case 0:
						context.DrawString(text, font, new SolidBrush(color), bounds, format);
						break;
					default:
						
						// Other angles measure the text without wrapping, limited to the box
						// diagonal (50 for a 30x40 box), and draw it in a rectangle of that
						// measured size centred on the rotated origin.
						var diagonal = Math.Sqrt(Math.Pow(bounds.Width, 2) + Math.Pow(bounds.Height, 2));
						format.FormatFlags = StringFormatFlags.NoWrap;
						SizeF textSize = context.MeasureString(text, font, (int)diagonal, format);
						context.TranslateTransform(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
						context.RotateTransform(-angle);
						// 标签置合适位置
						RectangleF textBounds = new RectangleF(-textSize.Width / 2, -textSize.Height / 2, textSize.Width, textSize.Height);
						context.DrawStringInBounds(text, font, new SolidBrush(color), textBounds, format);
						context.ResetTransform();
						break;
				}
			}
		}
	}
}
