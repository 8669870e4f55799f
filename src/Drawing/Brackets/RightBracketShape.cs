/*
 * Two shapes are drawn from fixed geometry tables on a 21600 by 21600 grid. Each class fills
 * static vertex, segment, guide, connection-site and text-rectangle arrays once, in its static
 * constructor. Each Draw reads the shape's left, top, width and height from RenderContext and
 * copies adjustment values from RenderContext.ShapeAdjustments into adjustValues. It then combines
 * those values with the shared tables into a ShapeProgram, sets a white fill when the fill has no
 * color, and passes the program with the line and fill settings to a ShapeRenderer. The base class
 * draws the text last. The static tables are shared by every instance; adjustValues is the only
 * per-instance field these classes declare.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace Drawing.Brackets
{
	/// <summary>
	/// Renders an outline defined entirely by the static tables below, controlled by a single
	/// adjustment value that defaults to 1800.
	/// </summary>
	internal class RightBracketShape : EngineCore.ShapeBase
	{
		/// <summary>
		/// Seventeen outline points in grid units. Coordinates are either literal grid positions or
		/// large negative constants that reach ShapeProgram unchanged. Entry 8 is (0, 0), and
		/// entries 9 to 16 repeat entries 0 to 7 in the same order.
		/// </summary>
		private static readonly Point[] Vertices;
		/// <summary>
		/// Segment codes passed unchanged to ShapeProgram together with Vertices; Draw never alters
		/// them.
		/// </summary>
		private static readonly ushort[] Segments;
		/// <summary>
		/// Three sites in grid units: the top-left corner, the bottom-left corner and the middle of
		/// the right edge at (21600, 10800).
		/// </summary>
		private static readonly Point[] ConnectionSites;
		/// <summary>
		/// Five guide entries evaluated by ShapeProgram together with adjustValues; like every
		/// static table here, they are shared by all instances.
		/// </summary>
		private static readonly App.Geometry.Guides.GeometryGuide[] Guides;
		/// <summary>
		/// Holds exactly one entry. The constructor sets it to 1800, and each Draw overwrites it
		/// before the program is built.
		/// </summary>
		private int[] adjustValues;
		/// <summary>
		/// One text rectangle running from x 0 to x 15150. Its y bounds use the same negative
		/// constants that appear in Vertices.
		/// </summary>
		private static readonly App.Geometry.Points.PointPair[] TextRects;
		/// <summary>
		/// Seeds adjustValues with the 1800 default so the instance holds a value before any Draw
		/// runs.
		/// </summary>
		internal RightBracketShape(RenderTargets.RenderContext context, float width, float height, Styling4.ShapeStyle style) : base(context, width, height, style)
		{
			this.adjustValues = new int[]
			{
				1800
			};
		}
		internal override void Draw()
		{
			ShapeTypes.ShapeKind shapeKind = (ShapeTypes.ShapeKind)86;
			// The int casts truncate the bounds, so a left of 10.7 becomes 10. textureBounds is
			// built from these truncated values, not the original floats.
			int num = (int)RenderContext.GetLeft();
			int num2 = (int)RenderContext.GetTop();
			int num3 = (int)RenderContext.GetWidth();
			int num4 = (int)RenderContext.GetHeight();
			RectangleF textureBounds = new RectangleF((float)num, (float)num2, (float)num3, (float)num4);
			Canvas.SaveState();
			Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			int num5 = 0;
			if (RenderContext.ShapeAdjustments.Items.Count > 0)
			{
				// Only the first adjustment is read; any further items are ignored.
				// Convert.ToInt32 rounds a floating-point value to the nearest integer, so 1800.6
				// becomes 1801.
				num5 = Convert.ToInt32(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
				this.adjustValues = new int[]
				{
					num5
				};
			}
			else
			{
				// With no adjustments the value falls back to 1800, so a value read by an earlier
				// Draw does not carry over.
				this.adjustValues = new int[]
				{
					1800
				};
			}
			// The program is rebuilt on every Draw from the shared tables and the current
			// adjustValues. The two 21600 arguments give the grid that every table coordinate is
			// expressed in.
			App.Geometry.ShapeProgram program = new App.Geometry.ShapeProgram(Vertices, Segments, Guides, this.adjustValues, TextRects, 21600, 21600, int.MinValue, int.MinValue, ConnectionSites);
			// The white fill is set before the renderer is constructed, because the renderer reads
			// the fill color at construction.
			if (RenderContext.GetFill().HasNoColor())
			{
				RenderContext.GetFill().SetColor(Color.White);
			}
			ShapeDrawing.ShapeRenderer renderer = new ShapeDrawing.ShapeRenderer(shapeKind, num, num2, num3, num4, RenderContext.GetLine().GetColor(), RenderContext.GetLine().GetWidth(), RenderContext.GetFill().GetColor(), program);
			renderer.SetStyle(RenderContext.GetStyle());
			renderer.Render(Canvas, RenderContext, textureBounds);
			// Text is drawn only after the shape has been rendered.
			base.DrawText();
		}
		/// <summary>
		/// Runs once for the type before first use and fills the tables that every instance shares.
		/// </summary>
		static RightBracketShape()
		{
			Vertices = new Point[]
			{
				new Point(0, 0),
				new Point(10800, 0),
				new Point(21600, -2147483645),
				new Point(21600, -2147483647),
				new Point(21600, -2147483646),
				new Point(21600, -2147483644),
				new Point(10800, 21600),
				new Point(0, 21600),
				new Point(0, 0),
				new Point(0, 0),
				new Point(10800, 0),
				new Point(21600, -2147483645),
				new Point(21600, -2147483647),
				new Point(21600, -2147483646),
				new Point(21600, -2147483644),
				new Point(10800, 21600),
				new Point(0, 21600)
			};
			Segments = new ushort[]
			{
				8193, 1, 8193, 1, 24576, 32788, 8193, 1, 8193, 32768
			};
			ConnectionSites = new Point[]
			{
				new Point(0, 0),
				new Point(0, 21600),
				new Point(21600, 10800)
			};
			Guides = new App.Geometry.Guides.GeometryGuide[]
			{
				new App.Geometry.Guides.GeometryGuide(8193, 327, 1, 2),
				new App.Geometry.Guides.GeometryGuide(8192, 327, 0, 0),
				new App.Geometry.Guides.GeometryGuide(32768, 21600, 0, 327),
				new App.Geometry.Guides.GeometryGuide(8192, 1024, 0, 0),
				new App.Geometry.Guides.GeometryGuide(32768, 21600, 0, 1024)
			};
			TextRects = new App.Geometry.Points.PointPair[]
			{
				new App.Geometry.Points.PointPair(new Point(0, -2147483645), new Point(15150, -2147483644))
			};
		}
	}
}
namespace CircularArrows
{
	/// <summary>
	/// Draws an outline from the static tables, controlled by three adjustment values that default
	/// to 11796480, 0 and 5500. Draw fills the three slots from adjustments whose guide ids are
	/// 327, 328 and 329 respectively.
	/// </summary>
	internal class CircularArrowShape : EngineCore.ShapeBase
	{
		private static readonly Point[] Vertices;
		private static readonly ushort[] Segments;
		private static readonly Point[] ConnectionSites;
		private static readonly App.Geometry.Guides.GeometryGuide[] Guides;
		/// <summary>
		/// Three slots, in order, for guide ids 327, 328 and 329.
		/// </summary>
		private int[] adjustValues;
		private static readonly App.Geometry.Points.PointPair[] TextRects;
		/// <summary>
		/// Same defaults that Draw uses for any slot not supplied: 11796480, 0 and 5500.
		/// </summary>
		internal CircularArrowShape(RenderTargets.RenderContext context, float width, float height, Styling4.ShapeStyle style) : base(context, width, height, style)
		{
			this.adjustValues = new int[]
			{
				11796480,
				0,
				5500
			};
		}
		internal override void Draw()
		{
			int num = (int)RenderContext.GetLeft();
			int num2 = (int)RenderContext.GetTop();
			int num3 = (int)RenderContext.GetWidth();
			int num4 = (int)RenderContext.GetHeight();
			RectangleF textureBounds = new RectangleF((float)num, (float)num2, (float)num3, (float)num4);
			Canvas.SaveState();
			Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			int num5 = 0;
			int num6 = 0;
			int num7 = 0;
			// With no adjustments the array is not touched. It keeps the constructor defaults or
			// whatever the previous Draw stored, unlike RightBracketShape, which resets to
			// its default.
			if (RenderContext.ShapeAdjustments.Items.Count > 0)
			{
				// The number of items decides the branch. Within a branch, each item's guide id
				// picks the slot its value fills, and every slot without an item takes its
				// default.
				int index = RenderContext.ShapeAdjustments.Items.Count;
				if (index != 0)
				{
					if (index != 1)
					{
						if (index != 2)
						{
							// With three items, values are taken in position order and their guide
							// ids are not checked. With more than three items, all of them are
							// discarded and the three defaults are used.
							if (index == 3)
							{
								num5 = Convert.ToInt32(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
								num6 = Convert.ToInt32(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue());
								num7 = Convert.ToInt32(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[2]).GetValue());
							}
							else
							{
								num5 = 11796480;
								num6 = 0;
								num7 = 5500;
							}
						}
						else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetGuideId() == 327 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetGuideId() == 328)
						{
							// Ids 327 then 328: slot 2 takes 5500. For example, values 100 and 200
							// give {100, 200, 5500}. Each pair is tested only in ascending id
							// order, so ids 328 then 327 match none of these tests.
							num5 = Convert.ToInt32(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
							num6 = Convert.ToInt32(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue());
							num7 = 5500;
						}
						else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetGuideId() == 327 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetGuideId() == 329)
						{
							// Ids 327 then 329: the middle slot takes its default of 0.
							num5 = Convert.ToInt32(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
							num6 = 0;
							num7 = Convert.ToInt32(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue());
						}
						else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetGuideId() == 328 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetGuideId() == 329)
						{
							// Ids 328 then 329: the first slot takes its default of 11796480.
							num5 = 11796480;
							num6 = Convert.ToInt32(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
							num7 = Convert.ToInt32(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue());
						}
					}
					else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetGuideId() == 327)
					{
						// A single item with id 327 fills slot 0 only; the other two slots take 0
						// and 5500.
						num5 = Convert.ToInt32(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
						num6 = 0;
						num7 = 5500;
					}
					else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetGuideId() == 328)
					{
						// A single item with id 328 fills slot 1; the outer slots take 11796480
						// and 5500.
						num5 = 11796480;
						num6 = Convert.ToInt32(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
						num7 = 5500;
					}
					else
					{
						// A single item with any other id, not only 329, is placed in the third
						// slot.
						num5 = 11796480;
						num6 = 0;
						num7 = Convert.ToInt32(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
					}
				}
				else
				{
					num5 = 11796480;
					num6 = 0;
					num7 = 5500;
				}
				// A fresh three-element array replaces the stored one, and ShapeProgram receives
				// that array below.
				this.adjustValues = new int[]
				{
					num5,
					num6,
					num7
				};
			}
			// Uses the same grid and argument order as the bracket shape; only the tables and the
			// three adjustment values differ.
			App.Geometry.ShapeProgram program = new App.Geometry.ShapeProgram(Vertices, Segments, Guides, this.adjustValues, TextRects, 21600, 21600, int.MinValue, int.MinValue, ConnectionSites);
			if (RenderContext.GetFill().HasNoColor())
			{
				RenderContext.GetFill().SetColor(Color.White);
			}
			ShapeDrawing.ShapeRenderer renderer = new ShapeDrawing.ShapeRenderer((ShapeTypes.ShapeKind)99, num, num2, num3, num4, RenderContext.GetLine().GetColor(), RenderContext.GetLine().GetWidth(), RenderContext.GetFill().GetColor(), program);
			renderer.SetStyle(RenderContext.GetStyle());
			renderer.Render(Canvas, RenderContext, textureBounds);
			base.DrawText();
		}
		/// <summary>
		/// Fills the tables once for all instances of the type.
		/// </summary>
		static CircularArrowShape()
		{
			// Eleven points. Only (0, 0) and (21600, 21600) are literal grid positions; the rest
			// are large negative constants handed to ShapeProgram as they are.
			Vertices = new Point[]
			{
				new Point(-2147483645, -2147483645),
				new Point(-2147483628, -2147483628),
				new Point(-2147483629, -2147483630),
				new Point(-2147483631, -2147483632),
				new Point(0, 0),
				new Point(21600, 21600),
				new Point(-2147483639, -2147483640),
				new Point(-2147483637, -2147483638),
				new Point(-2147483624, -2147483625),
				new Point(-2147483617, -2147483618),
				new Point(-2147483619, -2147483620)
			};
			Segments = new ushort[]
			{
				41988, 42244, 3, 24576, 32768
			};
			// The last three connection sites repeat the last three Vertices points exactly.
			ConnectionSites = new Point[]
			{
				new Point(-2147483598, -2147483599),
				new Point(-2147483606, -2147483605),
				new Point(-2147483596, -2147483597),
				new Point(-2147483624, -2147483625),
				new Point(-2147483617, -2147483618),
				new Point(-2147483619, -2147483620)
			};
			Guides = new App.Geometry.Guides.GeometryGuide[]
			{
				new App.Geometry.Guides.GeometryGuide(8192, 327, 0, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 328, 0, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 329, 0, 0),
				new App.Geometry.Guides.GeometryGuide(32768, 10800, 0, 329),
				new App.Geometry.Guides.GeometryGuide(16393, 10800, 327, 0),
				new App.Geometry.Guides.GeometryGuide(16394, 10800, 327, 0),
				new App.Geometry.Guides.GeometryGuide(16393, 10800, 328, 0),
				new App.Geometry.Guides.GeometryGuide(16394, 10800, 328, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1028, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1029, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1030, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1031, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(24585, 1026, 327, 0),
				new App.Geometry.Guides.GeometryGuide(24586, 1026, 327, 0),
				new App.Geometry.Guides.GeometryGuide(24585, 1026, 328, 0),
				new App.Geometry.Guides.GeometryGuide(24586, 1026, 328, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1036, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1037, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1038, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1039, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(32768, 21600, 0, 1027),
				new App.Geometry.Guides.GeometryGuide(16393, 13500, 328, 0),
				new App.Geometry.Guides.GeometryGuide(16394, 13500, 328, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1045, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1046, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 329, 0, 2700),
				new App.Geometry.Guides.GeometryGuide(24585, 1049, 328, 0),
				new App.Geometry.Guides.GeometryGuide(24586, 1049, 328, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1050, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1051, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(24576, 1058, 1060, 0),
				new App.Geometry.Guides.GeometryGuide(24576, 1059, 1061, 0),
				new App.Geometry.Guides.GeometryGuide(24585, 1063, 328, 0),
				new App.Geometry.Guides.GeometryGuide(24586, 1063, 328, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1056, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1057, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(24585, 1065, 1062, 0),
				new App.Geometry.Guides.GeometryGuide(24586, 1065, 1062, 0),
				new App.Geometry.Guides.GeometryGuide(8206, 328, 90, 0),
				new App.Geometry.Guides.GeometryGuide(32768, 10800, 0, 1064),
				new App.Geometry.Guides.GeometryGuide(8193, 1027, 1, 2),
				new App.Geometry.Guides.GeometryGuide(8192, 1064, 2700, 0),
				new App.Geometry.Guides.GeometryGuide(24578, 1041, 1033, 0),
				new App.Geometry.Guides.GeometryGuide(24578, 1040, 1032, 0),
				new App.Geometry.Guides.GeometryGuide(24578, 1024, 1080, 0),
				new App.Geometry.Guides.GeometryGuide(16393, 10800, 1068, 0),
				new App.Geometry.Guides.GeometryGuide(16394, 10800, 1068, 0),
				new App.Geometry.Guides.GeometryGuide(24585, 1026, 1068, 0),
				new App.Geometry.Guides.GeometryGuide(24586, 1026, 1068, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1069, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1070, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1071, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(8192, 1072, 10800, 0),
				new App.Geometry.Guides.GeometryGuide(40960, 1025, 0, 1024),
				new App.Geometry.Guides.GeometryGuide(8206, 0, 360, 0),
				new App.Geometry.Guides.GeometryGuide(40966, 1077, 0, 1078),
				new App.Geometry.Guides.GeometryGuide(24576, 1025, 1079, 0)
			};
			// A fixed text box from 3200 to 18400 on both axes, inset 3200 units from every edge
			// of the 21600 grid whatever the adjustments are.
			TextRects = new App.Geometry.Points.PointPair[]
			{
				new App.Geometry.Points.PointPair(3200, 3200, 18400, 18400)
			};
		}
	}
}
