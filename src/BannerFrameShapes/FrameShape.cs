namespace BannerFrameShapes
{
	using Adjustments;
	using System;
	using System.Drawing.Drawing2D;

	internal class FrameShape : EngineCore.ShapeBase
	{
        internal FrameShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context, x, y, style) {
            Runtime3.Bootstrap.Initialize();
        }
        /// <summary>
        /// Builds the five banner parts from one bounds rectangle, fills them, then outlines them.
        /// Fills come first so the strokes are drawn on top of every part.
        /// </summary>
        internal override void PaintFills()
		{
            if (Resources2.FeatureFlags.iew(12256)) return;
			var left = RenderContext.GetLeft();
			var top = RenderContext.GetTop();
			var width = RenderContext.GetWidth();
			var height = RenderContext.GetHeight();
			var pen = ChartGraphics.GraphicsHelper.CreateDashedPen(RenderContext.GetLine());
			var mainPath = CreatePartPath(left, top, width, height, 0);
			var mainBrush = ChartGraphics.GraphicsHelper.CreatePathBrush(RenderContext.GetFill(), mainPath);
			var bandPath = CreatePartPath(left, top, width, height, 1);
			var bandBrush = ChartGraphics.GraphicsHelper.CreatePathBrush(RenderContext.GetFill(), bandPath);
			var foldPath = CreatePartPath(left, top, width, height, 2);
			// The fold and end parts get the offset brush at 0.8, which sets them apart from the
			// flat main, band and curl fills.
			var foldBrush = ChartGraphics.GraphicsHelper.CreatePathBrushWithOffset(RenderContext.GetFill(), foldPath, 0.8f, 0);
			var curlPath = CreatePartPath(left, top, width, height, 3);
			var curlBrush = ChartGraphics.GraphicsHelper.CreatePathBrush(RenderContext.GetFill(), curlPath);
			var endPath = CreatePartPath(left, top, width, height, 4);
			var endBrush = ChartGraphics.GraphicsHelper.CreatePathBrushWithOffset(RenderContext.GetFill(), endPath, 0.8f, 0);
			// Filling is skipped when the fill IsUnfilled(). Stroking is gated on
			// its own below, so either can happen without the other.
			if (!RenderContext.GetFill().IsUnfilled()) {
				Canvas.FillPath(mainBrush, mainPath);
				Canvas.FillPath(bandBrush, bandPath);
				// The curl is filled before the fold. Swapping these changes which part paints
				// over where they overlap.
				Canvas.FillPath(curlBrush, curlPath);
				Canvas.FillPath(foldBrush, foldPath);
				Canvas.FillPath(endBrush, endPath);
			}
			if (!RenderContext.GetLine().IsNone()) {
				Canvas.DrawPath(pen, mainPath);
				Canvas.DrawPath(pen, bandPath);
				Canvas.DrawPath(pen, foldPath);
				Canvas.DrawPath(pen, curlPath);
				Canvas.DrawPath(pen, endPath);
			}
			// Runs the base rendering only after both passes, so whatever it draws sits above the
			// banner.
			base.Render();
		}
        /// <summary>
        /// Part 0 is the main body, 1 the band, 2 the fold, 3 the curl, and anything else the end.
        /// The path stays empty when PresetType is not 1–4.
        /// </summary>
        private GraphicsPath CreatePartPath(float x, float y, float w, float h, int part)
		{
			GraphicsPath path = null;
            if (Resources2.FeatureFlags.iew(12260)) { }
			else
			{
				path = new GraphicsPath();
				float curl;
				var size = 0f;
				// The curl size uses a 0–21600 scale against the shorter side. For example,
				// adjustment 2700 with a 400 x 200 box gives 2700 * 200 / 21600 = 25.
				if (RenderContext.ShapeAdjustments.Values.Count > 0) size = Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Values[0]).GetValue()) * (RenderContext.GetWidth() > RenderContext.GetHeight() ? RenderContext.GetHeight() : RenderContext.GetWidth()) / 21600;
				else size = Convert.ToSingle(2761) * (RenderContext.GetWidth() > RenderContext.GetHeight() ? RenderContext.GetHeight() : RenderContext.GetWidth()) / 21600;
				curl = size;
				// Each case draws the same five parts mirrored or flipped. Cases 3 and 4 put the
				// scroll end on the right, and 1 and 2 put it on the left. Cases 3 and 1 have the
				// band along the bottom, while 4 and 2 have it along the top.
				switch (RenderContext.PresetType) {
					case 3:
						if (part == 0) {
							path.AddArc(x + w - 2 * curl, y + h - curl, curl, curl, 180, -180);
							path.AddLine(x + w - curl, y + h - curl / 2, x + w - curl, y + curl / 2);
							path.AddArc(x + w - curl, y, curl, curl, 180, 90);
							// StartFigure keeps the end arc and the body outline as separate
							// figures, so no joining line is drawn between them.
							path.StartFigure();
							path.AddLine(x + w - curl / 2, y, x + 1.5f * curl, y);
							path.AddArc(x + curl, y, curl, curl, 270, -90);
							path.AddLine(x + curl, y + curl / 2, x + curl, y + h - curl);
							path.AddLine(x + curl, y + h - curl, x + w - 1.5f * curl, y + h - curl);
							// This half-size arc is the same one the fold in part 2 uses, so the
							// body and fold share an edge.
							path.AddArc(x + w - 1.75f * curl, y + h - curl, curl / 2, curl / 2, 270, 180);
							path.AddLine(x + w - 1.5f * curl, y + h - curl / 2, x + w - 2 * curl, y + h - curl / 2);
						} else if (part == 1) {
							path.AddLine(x + w - 1.5f * curl, y + h - curl, x + curl / 2, y + h - curl);
							path.AddArc(x, y + h - curl, curl, curl, 270, -180);
							path.AddLine(x + curl / 2, y + h, x + w - 1.5f * curl, y + h);
							path.StartFigure();
							path.AddArc(x + w - 2 * curl, y + h - curl, curl, curl, 90, 180);
						} else if (part == 2) {
							path.AddArc(x + w - 2 * curl, y + h - curl, curl, curl, 270, -90);
							path.AddArc(x + w - 1.75f * curl, y + h - curl, curl / 2, curl / 2, 90, -180);
							// Closing the figure makes the fold a solid wedge between its two arcs
							// rather than an open curve.
							path.CloseFigure();
						} else if (part == 3) {
							path.AddArc(x + w - 0.75f * curl, y + curl / 2, curl / 2, curl / 2, 270, -180);
							path.StartFigure();
							path.AddLine(x + w - curl / 2, y + curl, x + w - curl, y + curl);
							path.AddLine(x + w - curl, y + curl, x + w - curl, y + curl / 2);
							path.AddLine(x + w - curl, y + curl / 2, x + w - curl / 2, y + curl / 2);
						} else {
							path.AddArc(x + w - 0.75f * curl, y + curl / 2, curl / 2, curl / 2, 270, -180);
							// The sweep of -270 degrees wraps most of the way round the curl
							// circle to form the rolled end.
							path.AddArc(x + w - curl, y, curl, curl, 90, -270);
							path.AddLine(x + w - curl, y + curl / 2, x + w - curl / 2, y + curl / 2);
							path.StartFigure();
						}
						break;
					case 4:
						if (part == 0) {
							path.AddArc(x + w - 2 * curl, y, curl, curl, 180, 180);
							path.AddLine(x + w - curl, y + curl / 2, x + w - curl, y + h - curl / 2);
							path.AddArc(x + w - curl, y + h - curl, curl, curl, 180, -90);
							path.StartFigure();
							path.AddLine(x + w - curl / 2, y + h, x + 1.5f * curl, y + h);
							path.AddArc(x + curl, y + h - curl, curl, curl, 90, 90);
							path.AddLine(x + curl, y + h - curl / 2, x + curl, y + curl);
							path.AddArc(x + w - 1.75f * curl, y + curl / 2, curl / 2, curl / 2, 90, -180);
							path.AddLine(x + w - 1.5f * curl, y + curl / 2, x + w - 2 * curl, y + curl / 2);
						} else if (part == 1) {
							path.AddLine(x + w - 1.5f * curl, y, x + curl / 2, y);
							path.AddArc(x, y, curl, curl, 270, -180);
							path.AddLine(x + curl / 2, y + curl, x + w - 1.5f * curl, y + curl);
							path.StartFigure();
							path.AddArc(x + w - 2 * curl, y, curl, curl, 90, 180);
						} else if (part == 2) {
							path.AddArc(x + w - 2 * curl, y, curl, curl, 180, -90);
							path.AddArc(x + w - 1.75f * curl, y + curl / 2, curl / 2, curl / 2, 90, -180);
							path.CloseFigure();
						} else if (part == 3) {
							path.AddArc(x + w - 0.75f * curl, y + h - curl, curl / 2, curl / 2, 90, 180);
							path.StartFigure();
							path.AddLine(x + w - curl / 2, y + h - curl, x + w - curl, y + h - curl);
							path.AddLine(x + w - curl, y + h - curl / 2, x + w - curl / 2, y + h - curl / 2);
						} else {
							path.AddArc(x + w - 0.75f * curl, y + h - curl, curl / 2, curl / 2, 90, 180);
							path.AddArc(x + w - curl, y + h - curl, curl, curl, 270, 270);
							path.StartFigure();
							path.AddLine(x + w - curl, y + h - curl / 2, x + w - curl / 2, y + h - curl / 2);
						}
						break;
					case 1:
						if (part == 0) {
							path.AddArc(x + curl, y, curl, curl, 0, -180);
							path.AddLine(x + curl, y + curl / 2, x + curl, y + h - curl / 2);
							path.AddArc(x, y + h - curl, curl, curl, 0, 90);
							path.StartFigure();
							path.AddLine(x + curl / 2, y + h, x + w - 1.5f * curl, y + h);
							path.AddArc(x + w - 2 * curl, y + h - curl, curl, curl, 90, -90);
							path.AddLine(x + w - curl, y + h - curl / 2, x + w - curl, y + curl);
							path.AddArc(x + 1.25f * curl, y + curl / 2, curl / 2, curl / 2, 90, 180);
							path.AddLine(x + 1.5f * curl, y + curl / 2, x + 2 * curl, y + curl / 2);
						} else if (part == 1) {
							path.AddArc(x + curl, y, curl, curl, -90, 180);
							path.StartFigure();
							path.AddLine(x + 1.5f * curl, y + curl, x + w - curl / 2, y + curl);
							path.AddArc(x + w - curl, y, curl, curl, 90, -180);
							path.AddLine(x + w - curl / 2, y, x + 1.5f * curl, y);
						} else if (part == 2) {
							path.AddArc(x + curl, y, curl, curl, 0, 90);
							path.AddArc(x + 1.25f * curl, y + curl / 2, curl / 2, curl / 2, 90, 180);
							path.CloseFigure();
						} else if (part == 3) {
							path.AddArc(x + 0.25f * curl, y + h - curl, curl / 2, curl / 2, -90, 180);
							path.StartFigure();
							path.AddLine(x + curl / 2, y + h - curl / 2, x + curl, y + h - curl / 2);
							path.AddLine(x + curl, y + h - curl / 2, x + curl, y + h - curl);
							path.AddLine(x + curl, y + h - curl, x + curl / 2, y + h - curl);
						} else {
							path.AddArc(x + 0.25f * curl, y + h - curl, curl / 2, curl / 2, 90, -180);
							path.StartFigure();
							path.AddArc(x, y + h - curl, curl, curl, -90, -270);
							path.AddLine(x + curl, y + h - curl / 2, x + curl / 2, y + h - curl / 2);
						}
						break;
					case 2:
						if (part == 0) {
							path.AddArc(x + curl, y + h - curl, curl, curl, 0, 180);
							path.AddLine(x + curl, y + h - curl / 2, x + curl, y + curl / 2);
							path.AddArc(x, y, curl, curl, 0, -90);
							path.StartFigure();
							path.AddLine(x + curl / 2, y, x + w - 1.5f * curl, y);
							path.AddArc(x + w - 2 * curl, y, curl, curl, 270, 90);
							path.AddLine(x + w - curl, y + curl / 2, x + w - curl, y + h - curl);
							path.AddArc(x + 1.25f * curl, y + h - curl, curl / 2, curl / 2, 270, -180);
							path.AddLine(x + 1.5f * curl, y + h - curl / 2, x + 2 * curl, y + h - curl / 2);
						} else if (part == 1) {
							path.AddArc(x + curl, y + h - curl, curl, curl, 270, 180);
							path.StartFigure();
							path.AddLine(x + 1.5f * curl, y + h, x + w - curl / 2, y + h);
							path.AddArc(x + w - curl, y + h - curl, curl, curl, 90, -180);
							path.AddLine(x + w - curl / 2, y + h - curl, x + 1.5f * curl, y + h - curl);
						} else if (part == 2) {
							path.AddArc(x + curl, y + h - curl, curl, curl, 0, -90);
							path.AddArc(x + 1.25f * curl, y + h - curl, curl / 2, curl / 2, 270, -180);
							path.CloseFigure();
						} else if (part == 3) {
							path.AddArc(x + 0.25f * curl, y + curl / 2, curl / 2, curl / 2, 270, 180);
							path.StartFigure();
							path.AddLine(x + curl / 2, y + curl, x + curl, y + curl);
							path.AddLine(x + curl, y + curl, x + curl, y + curl / 2);
							path.AddLine(x + curl, y + curl / 2, x + curl / 2, y + curl / 2);
						} else {
							path.AddArc(x + 0.25f * curl, y + curl / 2, curl / 2, curl / 2, 270, 180);
							path.StartFigure();
							path.AddArc(x, y, curl, curl, 90, 270);
							path.AddLine(x + curl, y + curl / 2, x + curl / 2, y + curl / 2);
						}
						break;
				}
			}
			return path;
		}
	}
}
