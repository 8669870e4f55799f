/*
 * Draws one preset shape by giving fixed vertex, segment, guide, glue-point and text-rectangle
 * tables, plus three adjustment values, to a ShapeProgram that a ShapeRenderer then paints on the
 * canvas. The static constructor fills the shared tables once for the type, and the instance
 * constructor seeds default adjustments. Render reads the current bounds and adjustments from
 * RenderContext, builds the program, sets rotation, draws, and then draws the style text. The
 * adjustValues array is instance state that persists between Render calls and is replaced only
 * when the context carries at least one adjustment.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using Styling4;
using App.Geometry;
using App.Geometry.Guides;
using App.Geometry.Points;
using ShapeDrawing;
using Runtime3;
using Adjustments;
using Resources2;
using ShapeTypes;
using EngineCore;

namespace ArrowPresetShapes
{
	internal class ArrowPresetShape : ShapeBase
	{
		/// <summary>
		/// Glue points shared by every instance; they are the last argument to ShapeProgram.
		/// </summary>
		private static readonly Point[] gluePoints;

		/// <summary>
		/// Text rectangles, a single PointPair here, shared by all instances; unlike the other
		/// tables this field is not readonly.
		/// </summary>
		private static PointPair[] textRectangles;

		/// <summary>
		/// Per-instance adjustment triple. Render fills positions 0, 1 and 2 from ids 327, 328 and
		/// 329 when it matches by id, and the array is kept across calls when the context has no
		/// adjustments.
		/// </summary>
		private int[] adjustValues;

		/// <summary>
		/// Guide entries handed to ShapeProgram, four integers each; several of them use 327, 328
		/// or 329, the same ids Render looks for among the adjustments.
		/// </summary>
		private static readonly GeometryGuide[] guides;

		/// <summary>
		/// Segment codes that go to ShapeProgram together with the vertex table.
		/// </summary>
		private static readonly ushort[] segmentInfo;

		/// <summary>
		/// Vertex table passed unchanged to ShapeProgram as its first argument.
		/// </summary>
		private static readonly Point[] vertices;

		internal ArrowPresetShape(RenderContext context, float offsetX, float offsetY, ShapeStyle style)
			: base(context, offsetX, offsetY, style)
		{
			// Bootstrap.Initialize runs before any instance state is set, just as it does in the
			// static constructor.
			Bootstrap.Initialize();
			// These defaults match the numbers Render falls back to for any adjustment the context
			// does not supply, so a new shape with no adjustments draws with 5400, 5400 and 18900.
			adjustValues = new int[3] { 5400, 5400, 18900 };
		}

		static ArrowPresetShape()
		{
			// The tables are built only when FeatureFlags.iew(1384) returns true; otherwise the
			// static readonly fields keep their default null, and Render later passes those nulls
			// to ShapeProgram.
			if (FeatureFlags.iew(1384))
			{
				Bootstrap.Initialize();
				gluePoints = new Point[]
				{
					new Point(10800, -2147483552),
					new Point(2700, -2147483560),
					new Point(10800, 21600),
					new Point(18900, -2147483560)
				};
				textRectangles = new PointPair[]
				{
					new PointPair(-2147483643, -2147483564, -2147483632, -2147483555)
				};
				guides = new GeometryGuide[]
				{
					new GeometryGuide(24576, 1103, 1061, 0),
					new GeometryGuide(8193, 327, 1, 3),
					new GeometryGuide(24576, 1024, 1063, 0),
					new GeometryGuide(8193, 327, 2, 3),
					new GeometryGuide(40960, 1030, 0, 1072),
					new GeometryGuide(8192, 327, 0, 0),
					new GeometryGuide(24576, 1053, 1061, 0),
					new GeometryGuide(24576, 1053, 1102, 0),
					new GeometryGuide(8192, 327, 2700, 0),
					new GeometryGuide(24576, 1081, 1102, 0),
					new GeometryGuide(40960, 1033, 0, 1082),
					new GeometryGuide(8192, 1063, 21600, 0),
					new GeometryGuide(57345, 1086, 1086, 1071),
					new GeometryGuide(24576, 1042, 1088, 0),
					new GeometryGuide(32768, 21600, 0, 1025),
					new GeometryGuide(32768, 21600, 0, 1027),
					new GeometryGuide(32768, 21600, 0, 327),
					new GeometryGuide(32768, 21600, 0, 1032),
					new GeometryGuide(24576, 1036, 1061, 0),
					new GeometryGuide(8192, 327, 900, 0),
					new GeometryGuide(24576, 1031, 1093, 0),
					new GeometryGuide(8192, 327, 1800, 0),
					new GeometryGuide(24576, 1048, 1100, 0),
					new GeometryGuide(8192, 327, 2700, 0),
					new GeometryGuide(24576, 1097, 1102, 0),
					new GeometryGuide(24576, 1048, 1061, 0),
					new GeometryGuide(32768, 21600, 0, 1043),
					new GeometryGuide(32768, 21600, 0, 1045),
					new GeometryGuide(32768, 21600, 0, 1047),
					new GeometryGuide(57345, 1069, 1069, 1071),
					new GeometryGuide(8193, 1091, 2, 3),
					new GeometryGuide(24576, 1053, 1094, 0),
					new GeometryGuide(8193, 1092, 1, 3),
					new GeometryGuide(32768, 21600, 0, 1056),
					new GeometryGuide(32768, 21600, 0, 1054),
					new GeometryGuide(24576, 1102, 1055, 0),
					new GeometryGuide(8192, 1102, 0, 0),
					new GeometryGuide(32768, 21600, 0, 1062),
					new GeometryGuide(24576, 1102, 1103, 0),
					new GeometryGuide(24577, 1064, 1065, 1),
					new GeometryGuide(16385, 10800, 1066, 1),
					new GeometryGuide(8192, 1067, 0, 1),
					new GeometryGuide(24577, 1103, 1, 5400),
					new GeometryGuide(32768, 1, 0, 1068),
					new GeometryGuide(8193, 1025, 1, 10800),
					new GeometryGuide(32768, 1, 0, 1070),
					new GeometryGuide(8193, 327, 1, 10800),
					new GeometryGuide(32769, 1, 1, 1103),
					new GeometryGuide(24577, 1073, 1074, 1),
					new GeometryGuide(24577, 1075, 1066, 1),
					new GeometryGuide(40960, 1069, 0, 1076),
					new GeometryGuide(32768, 10800, 0, 327),
					new GeometryGuide(32768, 1, 0, 1077),
					new GeometryGuide(8193, 1027, 1, 10800),
					new GeometryGuide(57345, 1079, 1079, 1071),
					new GeometryGuide(32768, 1, 0, 1080),
					new GeometryGuide(8193, 1032, 1, 10800),
					new GeometryGuide(24576, 1078, 1061, 0),
					new GeometryGuide(24577, 1083, 1084, 1),
					new GeometryGuide(24577, 1085, 1066, 1),
					new GeometryGuide(40960, 1079, 0, 1069),
					new GeometryGuide(32768, 10800, 0, 1032),
					new GeometryGuide(32768, 1, 0, 1087),
					new GeometryGuide(1, 2700, 1, 10800),
					new GeometryGuide(8193, 1102, 1, 2),
					new GeometryGuide(32768, 1, 0, 1090),
					new GeometryGuide(8193, 1054, 1, 10800),
					new GeometryGuide(8192, 327, 5400, 0),
					new GeometryGuide(8192, 327, 21600, 0),
					new GeometryGuide(24577, 1073, 1, -12),
					new GeometryGuide(24577, 1073, 1095, 1),
					new GeometryGuide(40960, 1089, 0, 1069),
					new GeometryGuide(8193, 1043, 1, 10800),
					new GeometryGuide(57345, 1098, 1098, 1071),
					new GeometryGuide(32768, 1, 0, 1099),
					new GeometryGuide(8193, 1047, 1, 10800),
					new GeometryGuide(24577, 1101, 1066, -12),
					new GeometryGuide(32768, 10800, 0, 1047),
					new GeometryGuide(32768, 21600, 0, 328),
					new GeometryGuide(32768, 21600, 0, 329),
					new GeometryGuide(32768, 21600, 0, 1024),
					new GeometryGuide(32768, 21600, 0, 1026),
					new GeometryGuide(32768, 21600, 0, 1028),
					new GeometryGuide(32768, 21600, 0, 1030),
					new GeometryGuide(32768, 21600, 0, 1031),
					new GeometryGuide(32768, 21600, 0, 1033),
					new GeometryGuide(32768, 21600, 0, 1034),
					new GeometryGuide(32768, 21600, 0, 1035),
					new GeometryGuide(32768, 21600, 0, 1037),
					new GeometryGuide(32768, 21600, 0, 1044),
					new GeometryGuide(32768, 21600, 0, 1046),
					new GeometryGuide(32768, 21600, 0, 1048),
					new GeometryGuide(32768, 21600, 0, 1049),
					new GeometryGuide(32768, 21600, 0, 1053),
					new GeometryGuide(32768, 21600, 0, 1055),
					new GeometryGuide(32768, 21600, 0, 1059),
					new GeometryGuide(32768, 21600, 0, 1060)
				};
				segmentInfo = new ushort[]
				{
					8193, 2, 8193, 2, 24576, 32768,
					8193, 2, 8193, 2, 24576, 32768,
					8193, 2, 24576, 32770,
					8193, 2, 24576, 32770,
					8194, 1, 8194, 1, 24576, 32768
				};
				vertices = new Point[]
				{
					new Point(0, -2147483568),
					new Point(-2147483647, -2147483567),
					new Point(-2147483645, -2147483566),
					new Point(-2147483643, -2147483565),
					new Point(-2147483643, -2147483564),
					new Point(-2147483640, -2147483563),
					new Point(-2147483643, -2147483562),
					new Point(-2147483647, -2147483561),
					new Point(0, 0),
					new Point(2700, -2147483560),
					new Point(0, -2147483568),
					new Point(21600, -2147483568),
					new Point(-2147483634, -2147483567),
					new Point(-2147483633, -2147483566),
					new Point(-2147483632, -2147483565),
					new Point(-2147483632, -2147483564),
					new Point(-2147483631, -2147483563),
					new Point(-2147483632, -2147483562),
					new Point(-2147483634, -2147483561),
					new Point(21600, 0),
					new Point(18900, -2147483560),
					new Point(21600, -2147483568),
					new Point(-2147483643, -2147483564),
					new Point(-2147483629, -2147483559),
					new Point(-2147483627, -2147483558),
					new Point(-2147483625, -2147483557),
					new Point(-2147483625, -2147483556),
					new Point(-2147483643, -2147483564),
					new Point(-2147483632, -2147483564),
					new Point(-2147483622, -2147483559),
					new Point(-2147483621, -2147483558),
					new Point(-2147483620, -2147483557),
					new Point(-2147483620, -2147483556),
					new Point(-2147483632, -2147483564),
					new Point(-2147483643, -2147483555),
					new Point(-2147483618, -2147483554),
					new Point(-2147483616, 21600),
					new Point(10800, 21600),
					new Point(-2147483615, 21600),
					new Point(-2147483614, -2147483554),
					new Point(-2147483632, -2147483555),
					new Point(-2147483632, -2147483564),
					new Point(-2147483614, -2147483553),
					new Point(-2147483615, -2147483552),
					new Point(10800, -2147483552),
					new Point(-2147483616, -2147483552),
					new Point(-2147483618, -2147483553),
					new Point(-2147483643, -2147483564),
					new Point(-2147483643, -2147483555)
				};
			}
		}

		internal override void Render()
		{
			// When FeatureFlags.iew(1380) returns true nothing is drawn at all, including the
			// style text.
			if (FeatureFlags.iew(1380))
			{
				return;
			}
			// The int casts truncate the bounds, and the layout rectangle is built from the
			// truncated values; for example a left edge of 10.7 becomes 10.
			int left = (int)RenderContext.GetLeft();
			int top = (int)RenderContext.GetTop();
			int width = (int)RenderContext.GetWidth();
			int height = (int)RenderContext.GetHeight();
			RectangleF layoutRectangle = new RectangleF((float)left, (float)top, (float)width, (float)height);
			Canvas.GetSmoothingMode();
			// Antialiasing is turned on for the canvas, and this method does not restore the
			// earlier mode.
			Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			// The zero starting values survive only when a two-item adjustment list matches none
			// of the id pairs below.
			int adjust1 = 0;
			int adjust2 = 0;
			int adjust3 = 0;
			// With no adjustments, adjustValues keeps whatever the constructor or an earlier
			// Render call stored.
			if (RenderContext.ShapeAdjustments.Values.Count > 0)
			{
				switch (RenderContext.ShapeAdjustments.Values.Count)
				{
				// With more than three adjustments, the list is ignored and all three defaults are
				// used.
				default:
					adjust1 = 5400;
					adjust2 = 5400;
					adjust3 = 18900;
					break;
				// With one adjustment, id 327 sets the first value and 328 sets the second, and
				// any other id goes to the third. For example, a single id 328 with value 3000
				// gives 5400, 3000, 18900.
				case 1:
					if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327)
					{
						adjust1 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
						adjust2 = 5400;
						adjust3 = 18900;
					}
					else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328)
					{
						adjust1 = 5400;
						adjust2 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
						adjust3 = 18900;
					}
					else
					{
						adjust1 = 5400;
						adjust2 = 5400;
						adjust3 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
					}
					break;
				// Two adjustments must come in ascending id order (327 before 328 or 329, or 328
				// before 329). Any other order or pair leaves all three values at 0, and that zero
				// triple is then stored below.
				case 2:
					if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 328)
					{
						adjust1 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
						adjust2 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue());
						adjust3 = 18900;
					}
					else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329)
					{
						adjust1 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
						adjust2 = 5400;
						adjust3 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue());
					}
					else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329)
					{
						adjust1 = 5400;
						adjust2 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
						adjust3 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue());
					}
					break;
				// Three adjustments are taken by position, and their ids are not checked.
				case 3:
					adjust1 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
					adjust2 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue());
					adjust3 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue());
					break;
				}
				// A new array replaces the old one, so later calls with no adjustments reuse
				// exactly these values.
				adjustValues = new int[3] { adjust1, adjust2, adjust3 };
			}
			// The program is built on every call so that it sees the adjustValues chosen just
			// above alongside the shared static tables.
			ShapeProgram customShapeInfo = new ShapeProgram(vertices, segmentInfo, guides, adjustValues, textRectangles, 21600, 21600, 10800, 10800, gluePoints);
			// The fill is forced to white here, before the renderer reads GetFill().method_2() below.
			// Moving this after the ShapeRenderer constructor would leave the old color in use.
			if (RenderContext.GetFill().IsColorless())
			{
				RenderContext.GetFill().SetFillColor(Color.White);
			}
			// ShapeKind.EllipseRibbon is passed together with the custom program, and line colour
			// and width are read straight from the context.
			ShapeRenderer renderer = new ShapeRenderer(ShapeTypes.ShapeKind.EllipseRibbon, left, top, width, height, RenderContext.GetLine().GetColor(), RenderContext.GetLine().GetWidth(), RenderContext.GetFill().GetFillColor(), customShapeInfo);
			// Rotation comes from the context and is set before the drawing call.
			renderer.SetTransform(RenderContext.GetRotation());
			renderer.pgyvkqntG(Canvas, RenderContext, layoutRectangle);
			// Style text is drawn only after the renderer call returns, and only on the path that
			// did not exit early.
			base.DrawStyleText();
		}
	}
}
