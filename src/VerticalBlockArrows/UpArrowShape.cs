namespace VerticalBlockArrows {
    
    
    /// <summary>
    /// Builds a block arrow with a triangular head and a rectangular shaft, pointing up
    /// (orientation 1 or 4) or down (2 or 3), inside the given bounds.
    /// </summary>
    internal class UpArrowShape : EngineCore.ShapeBase {
        
        internal UpArrowShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : 
                base(context, x, y, style) {
            Runtime3.Bootstrap.Initialize();
        }
        
        internal override System.Drawing.Drawing2D.GraphicsPath CreateShapePath(System.Drawing.RectangleF bounds) {
            float shaftWidth = default(float);
            float shaftLength = default(float);
            System.Drawing.PointF[] points = default(System.Drawing.PointF[]);
            System.Drawing.Drawing2D.GraphicsPath path = default(System.Drawing.Drawing2D.GraphicsPath);
            // When feature 11904 is disabled the method returns null instead of a path.
            if (Resources2.FeatureFlags.IsDisabled(11904)) {
                return default(System.Drawing.Drawing2D.GraphicsPath);
            }
            // These values of 1 are always overwritten by one of the branches below.
            shaftWidth = 1F;
            shaftLength = 1F;
            points = new System.Drawing.PointF[7];
            path = new System.Drawing.Drawing2D.GraphicsPath();
            // A single adjustment of kind 327 sets the shaft length. Any other kind is read as the
            // head inset per side. Both use the 0..21600 scale; 0.24685185 and 0.24615741 are the
            // defaults for the measure that is not given.
            if ((RenderContext.ShapeAdjustments.Items.Count == 1)) {
                if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetKind() == 327)) {
                    shaftLength = (bounds.Height - ((System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600) * bounds.Height));
                    // shaftWidth = width minus two insets: width 100 gives 100 - 49.37 = 50.63.
                    shaftWidth = (bounds.Width - (2 * (bounds.Width * 0.24685185F)));
                }
                else {
                    shaftWidth = (bounds.Width - (2 * ((System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600) * bounds.Width)));
                    shaftLength = (bounds.Height - (bounds.Height * 0.24615741F));
                }
            }
            else {
                if ((RenderContext.ShapeAdjustments.Items.Count == 2)) {
                    // With two adjustments they are taken by position: item 0 is the shaft length
                    // and item 1 is the inset, with no kind check.
                    shaftWidth = (bounds.Width - (2 * ((System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetValue()) / 21600) * bounds.Width)));
                    shaftLength = (bounds.Height - ((System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600) * bounds.Height));
                }
                else {
                    shaftLength = (bounds.Height - (bounds.Height * 0.24615741F));
                    shaftWidth = (bounds.Width - (2 * (bounds.Width * 0.24685185F)));
                }
            }
            // No shaft and a shaft length equal to the full height means the head has zero height.
            // The shape then degenerates into open lines: a top edge plus a centre line, not a
            // closed figure.
            if (((shaftWidth <= 0) 
                        && (shaftLength == bounds.Height))) {
                points[0] = new System.Drawing.PointF(OriginX, OriginY);
                points[1] = new System.Drawing.PointF((OriginX + (bounds.Width / 2F)), OriginY);
                points[2] = new System.Drawing.PointF((OriginX + bounds.Width), OriginY);
                points[3] = new System.Drawing.PointF((OriginX + (bounds.Width / 2F)), (bounds.Height + OriginY));
                path.AddLine(points[0], points[1]);
                path.AddLine(points[1], points[2]);
                path.AddLine(points[1], points[3]);
                return path;
            }
            else {
                // No shaft and no shaft length leaves just the head, drawn as a full-size
                // triangle.
                if (((shaftWidth <= 0) 
                            && (shaftLength <= 0))) {
                    points[0] = new System.Drawing.PointF((OriginX + (bounds.Width / 2F)), OriginY);
                    points[1] = new System.Drawing.PointF((OriginX + bounds.Width), (bounds.Height + OriginY));
                    points[2] = new System.Drawing.PointF(OriginX, (bounds.Height + OriginY));
                    path.AddLine(points[0], points[1]);
                    path.AddLine(points[1], points[2]);
                    path.AddLine(points[2], points[0]);
                    return path;
                }
            }
            // Up: points 0-2 form the head with its apex at the top centre, and points 3-6 form
            // the shaft down to the bottom edge.
            if ((RenderContext.Orientation == 1)) {
                points[0] = new System.Drawing.PointF(OriginX, ((bounds.Height - shaftLength) + OriginY));
                points[1] = new System.Drawing.PointF(((bounds.Width / 2F) + OriginX), OriginY);
                points[2] = new System.Drawing.PointF((bounds.Width + OriginX), ((bounds.Height - shaftLength) + OriginY));
                points[3] = new System.Drawing.PointF((((bounds.Width - shaftWidth) / 2F) 
                                + (shaftWidth + OriginX)), ((bounds.Height - shaftLength) + OriginY));
                points[4] = new System.Drawing.PointF((((bounds.Width - shaftWidth) / 2F) 
                                + (shaftWidth + OriginX)), (bounds.Height + OriginY));
                points[5] = new System.Drawing.PointF((((bounds.Width - shaftWidth) / 2F) + OriginX), (bounds.Height + OriginY));
                points[6] = new System.Drawing.PointF((((bounds.Width - shaftWidth) / 2F) + OriginX), ((bounds.Height - shaftLength) + OriginY));
            }
            else {
                // Down: the shaft starts at the top, and the head's apex (point 4) is at the
                // bottom centre. Orientation 3 draws the same points.
                if ((RenderContext.Orientation == 2)) {
                    points[0] = new System.Drawing.PointF((OriginX + ((bounds.Width - shaftWidth) / 2F)), OriginY);
                    points[1] = new System.Drawing.PointF(((OriginX + ((bounds.Width - shaftWidth) / 2F)) 
                                    + shaftWidth), OriginY);
                    points[2] = new System.Drawing.PointF(((OriginX + ((bounds.Width - shaftWidth) / 2F)) 
                                    + shaftWidth), (shaftLength + OriginY));
                    points[3] = new System.Drawing.PointF((OriginX + bounds.Width), (shaftLength + OriginY));
                    points[4] = new System.Drawing.PointF((OriginX + (bounds.Width / 2F)), (bounds.Height + OriginY));
                    points[5] = new System.Drawing.PointF(OriginX, (shaftLength + OriginY));
                    points[6] = new System.Drawing.PointF((OriginX + ((bounds.Width - shaftWidth) / 2F)), (shaftLength + OriginY));
                }
                else {
                    if ((RenderContext.Orientation == 3)) {
                        points[0] = new System.Drawing.PointF((OriginX + ((bounds.Width - shaftWidth) / 2F)), OriginY);
                        points[1] = new System.Drawing.PointF(((OriginX + ((bounds.Width - shaftWidth) / 2F)) 
                                        + shaftWidth), OriginY);
                        points[2] = new System.Drawing.PointF(((OriginX + ((bounds.Width - shaftWidth) / 2F)) 
                                        + shaftWidth), (shaftLength + OriginY));
                        points[3] = new System.Drawing.PointF((OriginX + bounds.Width), (shaftLength + OriginY));
                        points[4] = new System.Drawing.PointF((OriginX + (bounds.Width / 2F)), (bounds.Height + OriginY));
                        points[5] = new System.Drawing.PointF(OriginX, (shaftLength + OriginY));
                        points[6] = new System.Drawing.PointF((OriginX + ((bounds.Width - shaftWidth) / 2F)), (shaftLength + OriginY));
                    }
                    else {
                        // Any orientation outside 1 to 4 leaves all seven points at (0,0).
                        if ((RenderContext.Orientation == 4)) {
                            points[0] = new System.Drawing.PointF(OriginX, ((bounds.Height - shaftLength) + OriginY));
                            points[1] = new System.Drawing.PointF((OriginX + (bounds.Width / 2F)), OriginY);
                            points[2] = new System.Drawing.PointF((OriginX + bounds.Width), ((bounds.Height - shaftLength) + OriginY));
                            points[3] = new System.Drawing.PointF(((OriginX + ((bounds.Width - shaftWidth) / 2F)) 
                                            + shaftWidth), ((bounds.Height - shaftLength) + OriginY));
                            points[4] = new System.Drawing.PointF(((OriginX + ((bounds.Width - shaftWidth) / 2F)) 
                                            + shaftWidth), (bounds.Height + OriginY));
                            points[5] = new System.Drawing.PointF((OriginX + ((bounds.Width - shaftWidth) / 2F)), (bounds.Height + OriginY));
                            points[6] = new System.Drawing.PointF((OriginX + ((bounds.Width - shaftWidth) / 2F)), ((bounds.Height - shaftLength) + OriginY));
                        }
                    }
                }
            }
            path.AddLine(points[0], points[1]);
            path.AddLine(points[1], points[2]);
            path.AddLine(points[2], points[3]);
            path.AddLine(points[3], points[4]);
            path.AddLine(points[4], points[5]);
            path.AddLine(points[5], points[6]);
            path.AddLine(points[6], points[0]);
            path.CloseFigure();
            path.CloseFigure();
            return path;
        }
    }
}
