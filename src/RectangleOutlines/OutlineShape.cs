using System.Drawing;
using System.Drawing.Drawing2D;
using Annotations.Rendering;
using Coordinates;
using Glyphs;
using ItemTemplates;
using NamedValues;
using PathOutline;

namespace RectangleOutlines
{
	/// <summary>
	/// Draws a rectangular outline over the shape's area using the shape's pen.
	/// </summary>
	internal class OutlineShape : EngineCore.ShapeBase
	{
		internal OutlineShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context, x, y, style)
		{
		}

		internal override void Draw()
		{
			// One custom program: a move then two lines through the referenced points, with both
			// start and end bounds given. The negative constants are references into the computed
			// value table, not coordinates.
			PathBuilder builder = new PathBuilder(new NamedParameter[0], new ItemTemplate[0], null, null, new PathProgram[]
			{
				new PathProgram(new PathCommands.PathPointType[]
				{
					PathCommands.PathPointType.MoveTo,
					PathCommands.PathPointType.LineTo,
					PathCommands.PathPointType.LineTo
				}, new long[]
				{
					-27273042329608L,
					-27273042329609L,
					-27273042329610L,
					-27273042329609L,
					-27273042329610L,
					-27273042329611L
				}, 0L, 0L, PathFillModes.PathFillKind.None, true, true)
			}, new LongPoint(-27273042329608L, -27273042329609L), new LongPoint(-27273042329610L, -27273042329611L));
			// Custom is passed here, so SetSource keeps the program built above instead of loading
			// a preset.
			builder.SetSource(PathStyle.RenderMode.Custom);
			float left = 0f;
			float top = 0f;
			// When neither context flag is set, the origin is the negated context offset;
			// otherwise the shape's own position is used.
			if (!this.ShapeContext.IsInGroup && !this.ShapeContext.KeepsOffsets)
			{
				left = -this.ShapeContext.GetBounds().X;
				top = -this.ShapeContext.GetBounds().Y;
			}
			else
			{
				left = this.Left;
				top = this.Top;
			}
			RectangleF widthSource = this.ShapeContext.GetBounds();
			float width = widthSource.Width;
			RectangleF heightSource = this.ShapeContext.GetBounds();
			float height = heightSource.Height;
			RectangleF bounds = new RectangleF(left, top, width, height);
			// The current smoothing mode is saved so it can be restored after anti-aliased
			// drawing.
			SmoothingMode smoothingMode = this.GraphicsCanvas.GetSmoothingMode();
			this.GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddRectangle(bounds);
			// This call's result is discarded; the outline pass only strokes.
			AnnotationRenderer.CreatePathBrush(this.ShapeContext.GetFillStyle(), graphicsPath);
			Pen pen = AnnotationRenderer.CreatePen(this.ShapeContext.GetLineFormat());
			GraphicsPath[] paths = builder.BuildPaths(bounds.X, bounds.Y, bounds.Width, bounds.Height);
			int count = paths.Length;
			// An empty path list returns before the restore, so the smoothing mode stays
			// anti-aliased.
			if (count == 0)
			{
				return;
			}
			for (int i = 0; i < count; i++)
			{
				// This check is repeated for every path; when it is true nothing is stroked.
				if (!this.ShapeContext.GetLineFormat().HasNoLine())
				{
					this.GraphicsCanvas.DrawPath(pen, paths[i]);
				}
			}
			base.DrawStyleText();
			this.GraphicsCanvas.SetSmoothingMode(smoothingMode);
		}
	}
}
