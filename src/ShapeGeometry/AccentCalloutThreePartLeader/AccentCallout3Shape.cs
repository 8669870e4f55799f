using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Adjustments;
using App.Geometry;
using App.Geometry.Guides;
using App.Geometry.Points;
using RenderTargets;
using ShapeDrawing;
using EngineCore;
using ShapeTypes;
using Styling4;

namespace ShapeGeometry.AccentCalloutThreePartLeader
{
	/// <summary>
	/// Draws an accent callout with a three-part leader line, using the same 21600-unit space as
	/// the other callouts.
	/// </summary>
	internal class AccentCallout3Shape : ShapeBase
	{
		static AccentCallout3Shape()
		{
			// This table has one more vertex than the two-part callout, and the count of 3 in the
			// segments array depends on it.
			vertices=new Point[]{new Point(0,0),new Point(21600,0),new Point(21600,21600),new Point(0,21600),new Point(0,0),new Point(int.MinValue,-2147483647),new Point(-2147483646,-2147483645),new Point(-2147483644,-2147483643),new Point(-2147483642,-2147483641),new Point(-2147483642,0),new Point(-2147483642,21600)};
			segments=new ushort[]{4,24576,32784,3,43520,32768,1,43520,32803};
			connectionSites=new Point[]{new Point(10800,0),new Point(0,10800),new Point(10800,21600),new Point(21600,10800),new Point(int.MinValue,-2147483647)};
			guides=new GeometryGuide[]{new GeometryGuide(8192,327,0,0),new GeometryGuide(8192,328,0,0),new GeometryGuide(8192,329,0,0),new GeometryGuide(8192,330,0,0),new GeometryGuide(8192,331,0,0),new GeometryGuide(8192,332,0,0),new GeometryGuide(8192,333,0,0),new GeometryGuide(8192,334,0,0)};
			textRects=new PointPair[1]{new PointPair(0,0,21600,21600)};
		}

		private static readonly Point[] vertices;
		private static readonly ushort[] segments;
		private static readonly Point[] connectionSites;
		private static readonly GeometryGuide[] guides;
		private int[] adjustValues;
		private static readonly PointPair[] textRects;

		internal AccentCallout3Shape(RenderContext context,float scaleX,float scaleY,ShapeStyle style):base(context,scaleX,scaleY,style)
		{
			// These eight defaults must match the locals in Render. Their order follows adjustment
			// ids 327 to 334.
			adjustValues=new int[8]{23400,24400,25200,21600,25200,4050,23400,4050};
		}

		internal override void Render()
		{
			int left=(int)RenderContext.GetLeft();
			int top=(int)RenderContext.GetTop();
			int width=(int)RenderContext.GetWidth();
			int height=(int)RenderContext.GetHeight();
			RectangleF bounds=new RectangleF(left,top,width,height);
			Canvas.ResetState();
			Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			ArrayList adjustments=RenderContext.ShapeAdjustments.Items;
			// A local is overwritten only when an adjustment with id 327 to 334 is found. If an id
			// is repeated, the last value wins.
			int adjust1=23400;
			int adjust2=24400;
			int adjust3=25200;
			int adjust4=21600;
			int adjust5=25200;
			int adjust6=4050;
			int adjust7=23400;
			int adjust8=4050;
			if(RenderContext.ShapeAdjustments.Items.Count>0)
			{
				foreach(ShapeAdjustment item in adjustments)
				{
					if(item.GetId()==327)
					{
						// Convert.ToInt32 rounds half values to even and throws on values it
						// cannot convert.
						adjust1=Convert.ToInt32(item.GetValue());
					}
					if(item.GetId()==328)
					{
						adjust2=Convert.ToInt32(item.GetValue());
					}
					if(item.GetId()==329)
					{
						adjust3=Convert.ToInt32(item.GetValue());
					}
					if(item.GetId()==330)
					{
						adjust4=Convert.ToInt32(item.GetValue());
					}
					if(item.GetId()==331)
					{
						adjust5=Convert.ToInt32(item.GetValue());
					}
					if(item.GetId()==332)
					{
						adjust6=Convert.ToInt32(item.GetValue());
					}
					if(item.GetId()==333)
					{
						adjust7=Convert.ToInt32(item.GetValue());
					}
					if(item.GetId()==334)
					{
						adjust8=Convert.ToInt32(item.GetValue());
					}
				}
				// Runs only when adjustments exist. An empty list leaves the earlier values in
				// this field unchanged.
				adjustValues=new int[8]{adjust1,adjust2,adjust3,adjust4,adjust5,adjust6,adjust7,adjust8};
			}
			ShapeProgram program=new ShapeProgram(vertices,segments,guides,adjustValues,textRects,21600,21600,int.MinValue,int.MinValue,connectionSites);
			// An empty fill becomes white on the shared context, and that change outlives this
			// call. It must precede GetBrush.
			if(RenderContext.GetFill().IsEmpty())
			{
				RenderContext.GetFill().SetColor(Color.White);
			}
			// The shape kind passed here must match this class's geometry tables.
			ShapeRenderer renderer=new ShapeRenderer(ShapeTypes.ShapeKind.AccentCallout3,left,top,width,height,RenderContext.GetLine().GetColor(),RenderContext.GetLine().GetWidth(),RenderContext.GetFill().GetBrush(),program);
			renderer.SetEffects(RenderContext.GetEffects());
			renderer.Draw(Canvas,RenderContext,bounds);
			base.FinishRender();
		}
	}
}
