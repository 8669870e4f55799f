/*
 * Draws a fixed outline shape. Two adjustment values, defaulting to 50000, become named
 * parameters, and these feed a path builder along with fixed templates, bounds and a one-outline
 * program. The shape's bounds give the drawing rectangle and its line format gives the pen. Each
 * built path is stroked before the style text is drawn.
 */
using System;
namespace Rendering
{
	internal class PathOverlay : EngineCore.ShapeBase
	{
		internal PathOverlay(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context, x, y, style)
		{
		}
		internal override void Render()
		{
			long adjustX = 0L;
			long adjustY = 0L;
			// Two adjustment values are read when any exist. A list with exactly one entry keeps
			// the default for index 1.
			if (this.ShapeContext.AdjustmentValues != null)
			{
				if (this.ShapeContext.AdjustmentValues.Values.Count > 0)
				{
					adjustX = Convert.ToInt64(this.ShapeContext.AdjustmentValues.Values[0]);
					adjustY = this.ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToInt64(this.ShapeContext.AdjustmentValues.Values[1]) : 50000L;
				}
				else
				{
					// An empty list gets the same defaults as a missing one.
					adjustX = 50000L;
					adjustY = 50000L;
				}
			}
			else
			{
				adjustX = 50000L;
				adjustY = 50000L;
			}
			// The two adjustments are passed to the builder under names looked up by key.
			NamedValues.NamedParameter[] parameters = new NamedValues.NamedParameter[]
			{
				new NamedValues.NamedParameter(Resources2.FeatureFlags.IUuZohKNx(26668), adjustX),
				new NamedValues.NamedParameter(Resources2.FeatureFlags.IUuZohKNx(26680), adjustY)
			};
			// Four templates alternate MultiplyDivide with step 100000 and AddDivide with step 2,
			// and none is optional.
			ItemTemplates.ItemTemplate[] templates = new ItemTemplates.ItemTemplate[]
			{
				new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(26692), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602L, 27273042316901L, 100000L, false),
				new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(26700), j483CcucB0cdNM0uXjs.RuleKind.AddDivide, -27273042329612L, -27273042329610L, 2L, false),
				new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(26708), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603L, 27273042316902L, 100000L, false),
				new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(26716), j483CcucB0cdNM0uXjs.RuleKind.AddDivide, -27273042329609L, -27273042329614L, 2L, false)
			};
			// Both bounds records are built with IsEnabled false.
			Bounds.BoundsRecord[] bounds = new Bounds.BoundsRecord[]
			{
				new Bounds.BoundsRecord(false, 27273042316901L, -2147483647L, 2147483647L, 9223372036854775807L, 9223372036854775807L, 9223372036854775807L, -27273042329612L, -27273042329615L),
				new Bounds.BoundsRecord(false, 9223372036854775807L, 9223372036854775807L, 9223372036854775807L, 27273042316902L, -2147483647L, 2147483647L, -27273042329613L, -27273042329614L)
			};
			// The single outline is a MoveTo and four LineTo commands, so its ten coordinates are
			// two per command; its zero scales make PathProgram.BuildPath use factors of 1, and it
			// has no Close command.
			Glyphs.PathBuilder builder = new Glyphs.PathBuilder(parameters, templates, (Placements.WeightedPoint[])null, bounds, new PathOutline.PathProgram[]
			{
				new PathOutline.PathProgram(new PathCommands.PathPointType[]
				{
					PathCommands.PathPointType.MoveTo,
					PathCommands.PathPointType.LineTo,
					PathCommands.PathPointType.LineTo,
					PathCommands.PathPointType.LineTo,
					PathCommands.PathPointType.LineTo
				}, new long[]
				{
					-27273042329608L,
					-27273042329609L,
					-27273042329612L,
					-27273042329609L,
					-27273042329612L,
					-27273042329614L,
					-27273042329610L,
					-27273042329614L,
					-27273042329610L,
					-27273042329611L
				}, 0L, 0L, PathFillModes.PathFillKind.Line, true, true)
			}, new Coordinates.LongPoint(-27273042329608L, -27273042329609L), new Coordinates.LongPoint(-27273042329610L, -27273042329611L));
			builder.SetSource(PathStyle.RenderMode.None);
			float x = 0f;
			float y = 0f;
			// A shape outside a group that does not keep offsets starts at minus its bounds
			// origin, so bounds at (40, 30) draw from (-40, -30); otherwise the shape's Left and
			// Top are used.
			if (!this.ShapeContext.IsInGroup && !this.ShapeContext.KeepsOffsets)
			{
				x = -this.ShapeContext.GetBounds().X;
				y = -this.ShapeContext.GetBounds().Y;
			}
			else
			{
				x = this.Left;
				y = this.Top;
			}
			// Width and height come from the bounds in both cases.
			System.Drawing.RectangleF rectangleF = this.ShapeContext.GetBounds();
			float width = rectangleF.Width;
			rectangleF = this.ShapeContext.GetBounds();
			float height = rectangleF.Height;
			System.Drawing.RectangleF rectangleF2 = new System.Drawing.RectangleF(x, y, width, height);
			// The current smoothing mode is kept so it can be restored after drawing.
			System.Drawing.Drawing2D.SmoothingMode smoothingMode = this.GraphicsCanvas.GetSmoothingMode();
			this.GraphicsCanvas.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
			System.Drawing.Drawing2D.GraphicsPath clipPath = new System.Drawing.Drawing2D.GraphicsPath();
			clipPath.AddRectangle(rectangleF2);
			Annotations.Rendering.AnnotationRenderer.CreatePathBrush(this.ShapeContext.GetFillStyle(), clipPath);
			System.Drawing.Pen pen = Annotations.Rendering.AnnotationRenderer.CreatePen(this.ShapeContext.GetLineFormat());
			// Paths are built over the same rectangle used for the clip path.
			System.Drawing.Drawing2D.GraphicsPath[] paths = builder.BuildPaths(rectangleF2.X, rectangleF2.Y, rectangleF2.Width, rectangleF2.Height);
			int count = paths.Length;
			bool flag = count == 0;
			if (!flag)
			{
				for (int i = 0; i < count; i++)
				{
					// Each path is stroked only when the line format has a line.
					if (!this.ShapeContext.GetLineFormat().HasNoLine())
					{
						this.GraphicsCanvas.DrawPath(pen, paths[i]);
					}
				}
				// Style text is drawn once, after every path, and only when at least one path
				// exists.
				base.DrawStyleText();
				this.GraphicsCanvas.SetSmoothingMode(smoothingMode);
			}
		}
	}
}
