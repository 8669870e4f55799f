using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Shapes.Sun
{
	// 太阳形
	internal class SunShape : EngineCore.ShapeBase
	{
		/// <summary>
		/// The geometry tables are static and shared by every sun. They are filled once in the
		/// static constructor before first use.
		/// </summary>
		private static readonly Point[] vertices;
		private static readonly ushort[] segmentInfo;
		private static readonly Point[] connectionSites;
		private static readonly App.Geometry.Guides.GeometryGuide[] guides;
		/// <summary>
		/// Per-instance adjustment values. They are rebuilt on each Render from the first shape
		/// adjustment, or set to 5400 when there is none.
		/// </summary>
		private int[] adjustValues;
		private static readonly App.Geometry.Points.PointPair[] textRects;

		internal SunShape(RenderTargets.RenderContext drawCtrl, float left, float top, Styling4.ShapeStyle arrow)
		: base(drawCtrl, left, top, arrow)
		{
			// The default adjustment is 5400, a quarter of the 21600 coordinate space used below.
			adjustValues = new int[] { 5400 };
		}	

		/// <summary>
		/// Builds a ShapeProgram from the static tables and the current adjustment, then hands it
		/// to a ShapeRenderer to draw into the integer-truncated bounds.
		/// </summary>
		internal override void Render()
		{
			do
			{
				// Position and size are cast to int, so fractions are dropped before the rectangle
				// and renderer see them.
				int drawCtrlX = (int)RenderContext.GetLeft();
				int drawCtrlY = (int)RenderContext.GetTop();
				int drawCtrlWidth = (int)RenderContext.GetWidth();
				int drawCtrlHeight = (int)RenderContext.GetHeight();

				RectangleF rectBackSpace = new RectangleF(drawCtrlX,
														  drawCtrlY,
														  drawCtrlWidth,
														  drawCtrlHeight);

				SmoothingMode oldSmoothMode = Canvas.GetSmoothingMode();
				Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);

				int vX = 0;
				if (RenderContext.ShapeAdjustments.Values.Count > 0)
				{
					// Convert.ToInt32 rounds fractional adjustments to the nearest integer, with
					// halves going to even, instead of truncating.
					vX = Convert.ToInt32(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
					adjustValues = new int[] { vX };
				}
				else
				{
					adjustValues = new int[] { 5400 };
				}

				// All table coordinates live in a 21600 by 21600 space and are scaled to the shape
				// bounds by the renderer.
				App.Geometry.ShapeProgram shapeStar = new App.Geometry.ShapeProgram(vertices,
																							   segmentInfo,
																							   guides,
																							   adjustValues,
																							   textRects,
																							   21600,
																							   21600,
																							   int.MinValue,
																							   int.MinValue,
																							   connectionSites);
				// When GetFill().method_5() is true, the fill colour is forced to white before the
				// renderer reads it via method_2().
				if (RenderContext.GetFill().IsColorless())
					RenderContext.GetFill().SetFillColor(Color.White);
				ShapeDrawing.ShapeRenderer renderer = new ShapeDrawing.ShapeRenderer(ShapeTypes.ShapeKind.Sun, drawCtrlX, drawCtrlY, drawCtrlWidth, drawCtrlHeight, RenderContext.GetLine().GetColor(), RenderContext.GetLine().GetWidth(), RenderContext.GetFill().GetFillColor(), shapeStar);
				// Applies RenderContext.GetRotation() before drawing, so it must precede pgyvkqntG.
				renderer.SetTransform(RenderContext.GetRotation());

				renderer.pgyvkqntG(Canvas, RenderContext, rectBackSpace);
				// Restore smoothing after the base step, as in the other shapes.
				base.DrawStyleText();
				Canvas.SetSmoothingMode(oldSmoothMode);
			} while (false);
		}
		static SunShape()
		{
			vertices = new Point[]
			{
				new Point(0, 10800),
				new Point(-2147483644, -2147483640),
				new Point(-2147483644, -2147483639),
				new Point(-2147483638, -2147483637),
				new Point(-2147483636, -2147483635),
				new Point(-2147483634, -2147483633),
				new Point(-2147483632, -2147483631),
				new Point(-2147483630, -2147483629),
				new Point(-2147483628, -2147483627),
				new Point(-2147483626, -2147483625),
				new Point(-2147483624, -2147483623),
				new Point(-2147483622, -2147483621),
				new Point(-2147483620, -2147483619),
				new Point(-2147483618, -2147483617),
				new Point(-2147483616, -2147483615),
				new Point(-2147483614, -2147483613),
				new Point(-2147483612, -2147483611),
				new Point(-2147483610, -2147483609),
				new Point(-2147483608, -2147483607),
				new Point(-2147483606, -2147483605),
				new Point(-2147483604, -2147483603),
				new Point(-2147483602, -2147483601),
				new Point(-2147483600, -2147483599),
				new Point(-2147483598, -2147483597),
				new Point(int.MinValue, int.MinValue),
				new Point(-2147483647, -2147483647)
			};

			// Eight identical triplets followed by one triplet with a different first entry. Their
			// order must match the vertices table.
			segmentInfo = new ushort[]
			{
				2,
				24576,
				32768,
				2,
				24576,
				32768,
				2,
				24576,
				32768,
				2,
				24576,
				32768,
				2,
				24576,
				32768,
				2,
				24576,
				32768,
				2,
				24576,
				32768,
				2,
				24576,
				32768,
			   41730,
				24576,
				32768
			};
			// The connection sites are the midpoints of the four edges of the 21600 square: top,
			// left, bottom and right.
			connectionSites = new Point[]
			{
				new Point(10800, 0),
				new Point(0, 10800),
				new Point(10800, 21600),
				new Point(21600, 10800)
			};
			// Entries refer to one another and to the adjustment by index, so inserting or
			// reordering entries shifts every reference.
			guides = new App.Geometry.Guides.GeometryGuide[]
			{
				new App.Geometry.Guides.GeometryGuide(8192u, 327L, 0L, 0L),
				new App.Geometry.Guides.GeometryGuide(32768u, 21600L, 0L, 327L),
				new App.Geometry.Guides.GeometryGuide(8192u, 327L, 0L, 2700L),
				new App.Geometry.Guides.GeometryGuide(8193u, 1026L, 5080L, 7425L),
				new App.Geometry.Guides.GeometryGuide(8192u, 1027L, 2540L, 0L),
				new App.Geometry.Guides.GeometryGuide(32768u, 10125L, 0L, 327L),
				new App.Geometry.Guides.GeometryGuide(8193u, 1029L, 2120L, 7425L),
				new App.Geometry.Guides.GeometryGuide(8192u, 1030L, 210L, 0L),
				new App.Geometry.Guides.GeometryGuide(16384u, 10800L, 1031L, 0L),
				new App.Geometry.Guides.GeometryGuide(32768u, 10800L, 0L, 1031L),
				new App.Geometry.Guides.GeometryGuide(129u, 0L, 10800L, 450L),
				new App.Geometry.Guides.GeometryGuide(130u, 0L, 10800L, 450L),
				new App.Geometry.Guides.GeometryGuide(24705u, 1028L, 1032L, 450L),
				new App.Geometry.Guides.GeometryGuide(24706u, 1028L, 1032L, 450L),
				new App.Geometry.Guides.GeometryGuide(24705u, 1028L, 1033L, 450L),
				new App.Geometry.Guides.GeometryGuide(24706u, 1028L, 1033L, 450L),
				new App.Geometry.Guides.GeometryGuide(129u, 0L, 10800L, 900L),
				new App.Geometry.Guides.GeometryGuide(130u, 0L, 10800L, 900L),
				new App.Geometry.Guides.GeometryGuide(24705u, 1028L, 1032L, 900L),
				new App.Geometry.Guides.GeometryGuide(24706u, 1028L, 1032L, 900L),
				new App.Geometry.Guides.GeometryGuide(24705u, 1028L, 1033L, 900L),
				new App.Geometry.Guides.GeometryGuide(24706u, 1028L, 1033L, 900L),
				new App.Geometry.Guides.GeometryGuide(129u, 0L, 10800L, 1350L),
				new App.Geometry.Guides.GeometryGuide(130u, 0L, 10800L, 1350L),
				new App.Geometry.Guides.GeometryGuide(24705u, 1028L, 1032L, 1350L),
				new App.Geometry.Guides.GeometryGuide(24706u, 1028L, 1032L, 1350L),
				new App.Geometry.Guides.GeometryGuide(24705u, 1028L, 1033L, 1350L),
				new App.Geometry.Guides.GeometryGuide(24706u, 1028L, 1033L, 1350L),
				new App.Geometry.Guides.GeometryGuide(129u, 0L, 10800L, 1800L),
				new App.Geometry.Guides.GeometryGuide(130u, 0L, 10800L, 1800L),
				new App.Geometry.Guides.GeometryGuide(24705u, 1028L, 1032L, 1800L),
				new App.Geometry.Guides.GeometryGuide(24706u, 1028L, 1032L, 1800L),
				new App.Geometry.Guides.GeometryGuide(24705u, 1028L, 1033L, 1800L),
				new App.Geometry.Guides.GeometryGuide(24706u, 1028L, 1033L, 1800L),
				new App.Geometry.Guides.GeometryGuide(129u, 0L, 10800L, 2250L),
				new App.Geometry.Guides.GeometryGuide(130u, 0L, 10800L, 2250L),
				new App.Geometry.Guides.GeometryGuide(24705u, 1028L, 1032L, 2250L),
				new App.Geometry.Guides.GeometryGuide(24706u, 1028L, 1032L, 2250L),
				new App.Geometry.Guides.GeometryGuide(24705u, 1028L, 1033L, 2250L),
				new App.Geometry.Guides.GeometryGuide(24706u, 1028L, 1033L, 2250L),
				new App.Geometry.Guides.GeometryGuide(129u, 0L, 10800L, 2700L),
				new App.Geometry.Guides.GeometryGuide(130u, 0L, 10800L, 2700L),
				new App.Geometry.Guides.GeometryGuide(24705u, 1028L, 1032L, 2700L),
				new App.Geometry.Guides.GeometryGuide(24706u, 1028L, 1032L, 2700L),
				new App.Geometry.Guides.GeometryGuide(24705u, 1028L, 1033L, 2700L),
				new App.Geometry.Guides.GeometryGuide(24706u, 1028L, 1033L, 2700L),
				new App.Geometry.Guides.GeometryGuide(129u, 0L, 10800L, 3150L),
				new App.Geometry.Guides.GeometryGuide(130u, 0L, 10800L, 3150L),
				new App.Geometry.Guides.GeometryGuide(24705u, 1028L, 1032L, 3150L),
				new App.Geometry.Guides.GeometryGuide(24706u, 1028L, 1032L, 3150L),
				new App.Geometry.Guides.GeometryGuide(24705u, 1028L, 1033L, 3150L),
				new App.Geometry.Guides.GeometryGuide(24706u, 1028L, 1033L, 3150L),
				new App.Geometry.Guides.GeometryGuide(8321u, 327L, 10800L, 450L),
				new App.Geometry.Guides.GeometryGuide(8321u, 327L, 10800L, 2250L)
			};
			textRects = new App.Geometry.Points.PointPair[]
			{
				new App.Geometry.Points.PointPair(new Point(-2147483596, -2147483596), new Point(-2147483595, -2147483595))
			};
		}
	}
}

namespace Shapes.InsetTrapezoid
{
	// 梯形
	internal class TrapezoidShape : EngineCore.ShapeBase
	{
		internal TrapezoidShape(RenderTargets.RenderContext drawCtrl, float left, float top, Styling4.ShapeStyle arrow)
		  : base(drawCtrl, left, top, arrow)
		{

		}

		/// <summary>
		/// Returns a four-point polygon whose short side is inset by the same amount at both ends.
		/// Which side is short depends on orientation.
		/// </summary>
		internal override GraphicsPath BuildTrapezoidPath(RectangleF _region)
		{
			do
			{
				float percent = 0.0f;
				PointF[] pts = new PointF[4];
				float left = _region.X;
				float top = _region.Y;
				float width = _region.Width;
				float height = _region.Height;
				// The inset is width × adjustment / 21600. An adjustment of 5400 on a width of 200
				// gives 50. Above 10800 the insets overlap and the sides cross.
				if (RenderContext.ShapeAdjustments.Values.Count > 0)
					percent = _region.Width * (Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) /21600);
				else
					percent = _region.Width * 0.2549537f;

				// Orientations 2 and 3 narrow the top edge, and 1 and 4 narrow the bottom. Any
				// other value leaves all four points at the origin.
				switch (RenderContext.PresetType)
				{
					case 3:
					case 2:
					{
						pts[0] = new PointF(left + percent, top);
						pts[1] = new PointF(left + width - percent, top);
						pts[2] = new PointF(left + width, top + height);
						pts[3] = new PointF(left, top + height);
					}
					break;
					case 4:
					case 1:
					{
						pts[0] = new PointF(left, top);
						pts[1] = new PointF(left + width, top);
						pts[2] = new PointF(left + width - percent, top + height);
						pts[3] = new PointF(left + percent, top + height);
					}
					break;
				}


				GraphicsPath drawPath = new GraphicsPath();
				drawPath.AddPolygon(pts);

				return drawPath;
			} while (false);
		}
	}
}

namespace Shapes.Triangle
{
	// 三角形
	internal class TriangleShape : EngineCore.ShapeBase
	{
		internal TriangleShape(RenderTargets.RenderContext drawCtrl, float left, float top, Styling4.ShapeStyle arrow)
			: base(drawCtrl, left, top, arrow)
		{

		}

		/// <summary>
		/// Builds a closed triangle whose apex sits vX from the left edge. Position comes from the
		/// shape's own fields, and only the size comes from _region.
		/// </summary>
		internal override GraphicsPath BuildTrianglePath(RectangleF _region)
		{
			do
			{
				GraphicsPath drawPath = new GraphicsPath();

				PointF[] pts = new PointF[3];
				float vX = 0.0f;
				// vX is width × adjustment / 21600. Without an adjustment the apex is centred.
				if (RenderContext.ShapeAdjustments.Values.Count > 0)
					vX = _region.Width*Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue())/21600;
				else
					vX = _region.Width/2;

				// Orientations 2 and 3 point the apex down, and 1 and 4 point it up. Any other
				// value yields a degenerate path at the origin.
				switch (RenderContext.PresetType)
				{
					case 3:
					{
						pts[0] = new PointF(Left, Top);
						pts[1] = new PointF(Left + _region.Width, Top);
						pts[2] = new PointF(vX + Left, Top + _region.Height);
					}
					break;
					case 4:
					{
						pts[0] = new PointF(vX + Left, Top);
						pts[1] = new PointF(Left + _region.Width, Top + _region.Height);
						pts[2] = new PointF(Left, Top + _region.Height);
					}
					break;
					case 1:
					{
						pts[0] = new PointF(vX + Left, Top);
						pts[1] = new PointF(_region.Width + Left, Top + _region.Height);
						pts[2] = new PointF(Left, Top + _region.Height);
					}
					break;
					case 2:
					{
						pts[0] = new PointF(Left, Top);
						pts[1] = new PointF(_region.Width + Left, Top);
						pts[2] = new PointF(vX + Left, Top + _region.Height);
					}
					break;
				}

				drawPath.AddLine(pts[0], pts[1]);
				drawPath.AddLine(pts[1], pts[2]);
				drawPath.AddLine(pts[2], pts[0]);
				// Closing the figure joins the last line back to the start, so outlines get a
				// proper corner at pts[0].
				drawPath.CloseFigure();

				return drawPath;
			} while (false);
		}
	}
}
