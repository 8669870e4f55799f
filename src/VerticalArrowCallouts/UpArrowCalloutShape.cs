namespace VerticalArrowCallouts {
    
    
    /// <summary>
    /// Builds an arrow callout: a rectangular box with a block arrow attached, as one 11-point
    /// polygon pointing down (orientation 2 or 3) or up (1 or 4).
    /// </summary>
    internal class UpArrowCalloutShape : EngineCore.ShapeBase {
        
        internal UpArrowCalloutShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : 
                base(context, x, y, style) {
            Runtime3.Bootstrap.Initialize();
        }
        
        /// <summary>
        /// The bounds argument is not read here; the size comes from RenderContext.GetBounds() and
        /// the position from OriginX and OriginY.
        /// </summary>
        internal override System.Drawing.Drawing2D.GraphicsPath CreateShapePath(System.Drawing.RectangleF bounds) {
            float left = default(float);
            float top = default(float);
            float width = default(float);
            float height = default(float);
            float headWidth = default(float);
            float stemHalfWidth = default(float);
            float headLength = default(float);
            float boxDepth = default(float);
            float stemLeft = default(float);
            float headLeft = default(float);
            float boxBottom = default(float);
            float headBase = default(float);
            float boxHeight = default(float);
            float stemOffset = default(float);
            float headTop = default(float);
            float headInset = default(float);
            System.Drawing.RectangleF widthBounds;
            System.Drawing.RectangleF heightBounds;
            // When feature 11900 is disabled the method returns null instead of a path, so callers
            // must handle a null result.
            if (Resources2.FeatureFlags.IsDisabled(11900)) {
                return default(System.Drawing.Drawing2D.GraphicsPath);
            }
            left = OriginX;
            top = OriginY;
            widthBounds = RenderContext.GetBounds();
            width = widthBounds.Width;
            heightBounds = RenderContext.GetBounds();
            height = heightBounds.Height;
            headWidth = 0f;
            stemHalfWidth = 0f;
            headLength = 0f;
            boxDepth = 0f;
            stemLeft = 0f;
            headLeft = 0f;
            boxBottom = 0f;
            headBase = 0f;
            boxHeight = 0f;
            stemOffset = 0f;
            headTop = 0f;
            headInset = 0f;
            // Adjustment values use a 0..21600 scale, so value / 21600 gives a fraction of the
            // width or height. Kinds 327 to 330 map in that order to box height, stem offset, head
            // top and head inset. Three- and two-item lists must list their kinds in ascending
            // order; any other order leaves all four values at zero.
            if ((RenderContext.ShapeAdjustments.Items.Count == 3)) {
                if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetKind() == 327)) {
                    if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetKind() == 328)) {
                        if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[2])).GetKind() == 329)) {
                            // Kinds 327 and 329 are measured from the bottom edge: with height 100
                            // and a value of 5400, boxHeight = 100 - 25 = 75.
                            boxHeight = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600)));
                            stemOffset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetValue()) / 21600));
                            headTop = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[2])).GetValue()) / 21600)));
                            // Any measure without an adjustment falls back to a default fraction:
                            // 14294, 5233, 18106 or 7905 out of 21600.
                            headInset = (width * 7905 / 21600F);
                        }
                        else {
                            if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[2])).GetKind() == 330)) {
                                boxHeight = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600)));
                                stemOffset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetValue()) / 21600));
                                headTop = (height * 18106 / 21600F);
                                headInset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[2])).GetValue()) / 21600));
                            }
                        }
                    }
                    else {
                        if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetKind() == 329)) {
                            if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[2])).GetKind() == 330)) {
                                boxHeight = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600)));
                                stemOffset = (width * 5233 / 21600F);
                                headTop = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetValue()) / 21600)));
                                headInset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[2])).GetValue()) / 21600));
                            }
                        }
                    }
                }
                else {
                    if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetKind() == 328)) {
                        if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetKind() == 329)) {
                            if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[2])).GetKind() == 330)) {
                                boxHeight = (height * 14294 / 21600F);
                                stemOffset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600));
                                headTop = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetValue()) / 21600)));
                                headInset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[2])).GetValue()) / 21600));
                            }
                        }
                    }
                }
            }
            else {
                if ((RenderContext.ShapeAdjustments.Items.Count == 1)) {
                    if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetKind() == 327)) {
                        boxHeight = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600)));
                        stemOffset = (width * 5233 / 21600F);
                        headTop = (height * 18106 / 21600F);
                        headInset = (width * 7905 / 21600F);
                    }
                    else {
                        if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetKind() == 328)) {
                            boxHeight = (height * 14294 / 21600F);
                            stemOffset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600));
                            headTop = (height * 18106 / 21600F);
                            headInset = (width * 7905 / 21600F);
                        }
                        else {
                            if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetKind() == 329)) {
                                boxHeight = (height * 14294 / 21600F);
                                stemOffset = (width * 5233 / 21600F);
                                headTop = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600)));
                                headInset = (width * 7905 / 21600F);
                            }
                            else {
                                if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetKind() == 330)) {
                                    boxHeight = (height * 14294 / 21600F);
                                    stemOffset = (width * 5233 / 21600F);
                                    headTop = (height * 18106 / 21600F);
                                    headInset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600));
                                }
                            }
                        }
                    }
                }
                else {
                    if ((RenderContext.ShapeAdjustments.Items.Count == 2)) {
                        if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetKind() == 327)) {
                            if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetKind() == 328)) {
                                boxHeight = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600)));
                                stemOffset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetValue()) / 21600));
                                headTop = (height * 18106 / 21600F);
                                headInset = (width * 7905 / 21600F);
                            }
                            else {
                                if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetKind() == 329)) {
                                    boxHeight = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600)));
                                    stemOffset = (width * 5233 / 21600F);
                                    headTop = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetValue()) / 21600)));
                                    headInset = (width * 7905 / 21600F);
                                }
                                else {
                                    if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetKind() == 330)) {
                                        boxHeight = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600)));
                                        stemOffset = (width * 5233 / 21600F);
                                        headTop = (height * 18106 / 21600F);
                                        headInset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetValue()) / 21600));
                                    }
                                }
                            }
                        }
                        else {
                            if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetKind() == 328)) {
                                if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetKind() == 329)) {
                                    boxHeight = (height * 14294 / 21600F);
                                    stemOffset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600));
                                    headTop = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetValue()) / 21600)));
                                    headInset = (width * 7905 / 21600F);
                                }
                                else {
                                    if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetKind() == 330)) {
                                        boxHeight = (height * 14294 / 21600F);
                                        stemOffset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600));
                                        headTop = (height * 18106 / 21600F);
                                        headInset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetValue()) / 21600));
                                    }
                                }
                            }
                            else {
                                if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetKind() == 329)) {
                                    if ((((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetKind() == 330)) {
                                        boxHeight = (height * 14294 / 21600F);
                                        stemOffset = (width * 5233 / 21600F);
                                        headTop = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600)));
                                        headInset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetValue()) / 21600));
                                    }
                                }
                            }
                        }
                    }
                    else {
                        // Four adjustments are taken by position alone, with no kind check, so
                        // their order must be 327, 328, 329, 330.
                        if ((RenderContext.ShapeAdjustments.Items.Count == 4)) {
                            boxHeight = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue()) / 21600)));
                            stemOffset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[1])).GetValue()) / 21600));
                            headTop = (height - (height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[2])).GetValue()) / 21600)));
                            headInset = (width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[3])).GetValue()) / 21600));
                        }
                        else {
                            // With no adjustments, or a count other than 1 to 4, all four defaults
                            // apply. For example, with width 216, headInset = 79.05 and stemOffset
                            // = 52.33.
                            boxHeight = (height * 14294 / 21600F);
                            stemOffset = (width * 5233 / 21600F);
                            headTop = (height * 18106 / 21600F);
                            headInset = (width * 7905 / 21600F);
                        }
                    }
                }
            }
            // The head spans the width minus the inset on both sides: width 216 with the default
            // inset gives 216 - 158.1 = 57.9. An inset above half the width makes this negative,
            // which mirrors the head.
            headWidth = (width - (2 * headInset));
            // stemLeft = width/2 - stemHalfWidth, so it always equals stemOffset; the point
            // nearest the tip sits stemOffset in from each side.
            stemHalfWidth = ((width / 2) - stemOffset);
            headLength = (height - headTop);
            boxDepth = boxHeight;
            boxBottom = boxDepth;
            // headBase always equals headTop; headLength is only the distance from there to the
            // far edge.
            headBase = (height - headLength);
            stemLeft = ((width / 2) - stemHalfWidth);
            headLeft = ((width / 2) - (headWidth / 2));
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.PointF[] points = new System.Drawing.PointF[11];
            // Any orientation other than 1 to 4 leaves all 11 points at (0,0), so the polygon
            // collapses to the origin.
            switch (RenderContext.Orientation) {
                case 2:
                    
                // Pointing down: the box fills the top boxBottom of the height, and the tip (point
                // 5) sits at the bottom centre.
                case 3:
                    points[0] = new System.Drawing.PointF(left, top);
                    points[1] = new System.Drawing.PointF(left, (top + boxBottom));
                    points[2] = new System.Drawing.PointF((left + headLeft), (top + boxBottom));
                    points[3] = new System.Drawing.PointF((left + headLeft), (top + headBase));
                    points[4] = new System.Drawing.PointF((left + stemLeft), (top + headBase));
                    points[5] = new System.Drawing.PointF((left + (width / 2)), (top + height));
                    points[6] = new System.Drawing.PointF((left + (width - stemLeft)), (top + headBase));
                    points[7] = new System.Drawing.PointF((left + (width - headLeft)), (top + headBase));
                    points[8] = new System.Drawing.PointF((left + (width - headLeft)), (top + boxBottom));
                    points[9] = new System.Drawing.PointF((left + width), (top + boxBottom));
                    points[10] = new System.Drawing.PointF((left + width), top);
                    break;
                case 1:
                    
                // Pointing up: the box is pinned to the bottom edge, so its upper edge is height -
                // boxBottom, and the tip (point 4) sits at the top centre.
                case 4:
                    points[0] = new System.Drawing.PointF(left, (top + (height - boxBottom)));
                    points[1] = new System.Drawing.PointF((left + headLeft), (top + (height - boxBottom)));
                    points[2] = new System.Drawing.PointF((left + headLeft), (top + headLength));
                    points[3] = new System.Drawing.PointF((left + stemLeft), (top + headLength));
                    points[4] = new System.Drawing.PointF((left + (width / 2)), top);
                    points[5] = new System.Drawing.PointF((left + (width - stemLeft)), (top + headLength));
                    points[6] = new System.Drawing.PointF((left + (width - headLeft)), (top + headLength));
                    points[7] = new System.Drawing.PointF((left + (width - headLeft)), (top + (height - boxBottom)));
                    points[8] = new System.Drawing.PointF((left + width), (top + (height - boxBottom)));
                    points[9] = new System.Drawing.PointF((left + width), (top + height));
                    points[10] = new System.Drawing.PointF(left, (top + height));
                    break;
            }
            path.AddPolygon(points);
            return path;
        }
    }
}
