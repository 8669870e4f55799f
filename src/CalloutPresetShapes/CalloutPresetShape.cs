/*
 * Draws a preset from a fixed 13-point vertex list, a two-entry segment list, and guides that use
 * adjustments 327, 328 and 329. The static constructor builds the tables once, and the instance
 * constructor starts with three zero adjustments. Render matches adjustments by id, builds a
 * ShapeProgram without text rectangles, sets rotation and both flips, and draws.
 */
using System;
using System.Collections;
using System.Drawing;
using RenderTargets;
using Styling4;
using App.Geometry;
using App.Geometry.Guides;
using ShapeDrawing;
using Runtime3;
using Adjustments;
using Resources2;
using ShapeTypes;
using EngineCore;

namespace CalloutPresetShapes
{
	internal class CalloutPresetShape : ShapeBase
	{
		private static readonly Point[] vertices;

		private static readonly ushort[] segmentInfo;

		private static readonly GeometryGuide[] guides;

		private static readonly Point[] gluePoints;

		private int[] adjustValues;

		internal CalloutPresetShape(RenderContext context, float offsetX, float offsetY, ShapeStyle style)
			: base(context, offsetX, offsetY, style)
		{
			Bootstrap.Initialize();
			// These zeros are also the values Render uses for any of the three ids the context
			// omits.
			adjustValues = new int[3];
		}

		static CalloutPresetShape()
		{
			// When FeatureFlags.iew(1376) is true the method returns before Bootstrap.Initialize,
			// and every table stays null.
			if (FeatureFlags.iew(1376))
			{
				return;
			}
			Bootstrap.Initialize();
			vertices = new Point[]
			{
				new Point(0, 0),
				new Point(int.MinValue, 0),
				new Point(-2147483647, -2147483646),
				new Point(-2147483647, -2147483645),
				new Point(-2147483647, -2147483644),
				new Point(-2147483643, -2147483642),
				new Point(-2147483641, -2147483642),
				new Point(-2147483640, -2147483642),
				new Point(-2147483639, -2147483638),
				new Point(-2147483639, -2147483637),
				new Point(-2147483639, -2147483636),
				new Point(-2147483635, 21600),
				new Point(21600, 21600)
			};
			segmentInfo = new ushort[] { 8196, 32768 };
			guides = new GeometryGuide[]
			{
				new GeometryGuide(8193, 327, 1, 2),
				new GeometryGuide(8192, 327, 0, 0),
				new GeometryGuide(8193, 328, 1, 4),
				new GeometryGuide(8193, 328, 1, 2),
				new GeometryGuide(8193, 328, 3, 4),
				new GeometryGuide(24578, 1031, 327, 0),
				new GeometryGuide(8192, 328, 0, 0),
				new GeometryGuide(24578, 327, 329, 0),
				new GeometryGuide(24578, 1031, 329, 0),
				new GeometryGuide(8192, 329, 0, 0),
				new GeometryGuide(24578, 328, 1035, 0),
				new GeometryGuide(8194, 328, 21600, 0),
				new GeometryGuide(8194, 1035, 21600, 0),
				new GeometryGuide(8194, 329, 21600, 0)
			};
			gluePoints = new Point[0];
		}

		internal override void Render()
		{
			if (FeatureFlags.iew(1372))
			{
				return;
			}
			int left = (int)RenderContext.GetLeft();
			int top = (int)RenderContext.GetTop();
			int width = (int)RenderContext.GetWidth();
			int height = (int)RenderContext.GetHeight();
			RectangleF layoutRectangle = new RectangleF((float)left, (float)top, (float)width, (float)height);
			ArrayList adjustments = RenderContext.ShapeAdjustments.Values;
			int adjust1 = 0;
			int adjust2 = 0;
			int adjust3 = 0;
			if (adjustments.Count > 0)
			{
				// Adjustments are matched by id, not by position: unknown ids are ignored and a
				// repeated id keeps its last value. For example, 329=4000 followed by 327=1200
				// gives 1200, 0, 4000.
				foreach (ShapeAdjustment item in adjustments)
				{
					if (item.GetId() == 327)
					{
						adjust1 = Convert.ToInt32(item.GetValue());
					}
					if (item.GetId() == 328)
					{
						adjust2 = Convert.ToInt32(item.GetValue());
					}
					if (item.GetId() == 329)
					{
						adjust3 = Convert.ToInt32(item.GetValue());
					}
				}
				adjustValues = new int[3] {
					adjust1,
					adjust2,
					adjust3
				};
			}
			// Null is passed for text rectangles, and int.MinValue is passed for the two arguments
			// where the arrow shape passes 10800.
			ShapeProgram customShapeInfo = new ShapeProgram(vertices, segmentInfo, guides, adjustValues, null, 21600, 21600, int.MinValue, int.MinValue, gluePoints);
			ShapeRenderer renderer = new ShapeRenderer(ShapeTypes.ShapeKind.CurvedConnector5, left, top, width, height, RenderContext.GetLine().GetColor(), RenderContext.GetLine().GetWidth(), RenderContext.GetFill().GetFillColor(), customShapeInfo);
			renderer.SetTransform(RenderContext.GetRotation());
			// Horizontal and vertical flips are taken from the context, in addition to rotation,
			// before drawing.
			renderer.SetFlipHorizontal(RenderContext.GetFlipHorizontal());
			renderer.SetFlipVertical(RenderContext.GetFlipVertical());
			renderer.pgyvkqntG(Canvas, RenderContext, layoutRectangle);
		}
	}
}
