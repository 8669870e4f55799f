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

namespace ShapeGeometry.AccentCalloutTwoPartLeader
{
	/// <summary>
	/// Draws an accent callout with a two-part leader line on a 21600 x 21600 coordinate space that
	/// the renderer scales to the shape's bounds.
	/// </summary>
	internal class AccentCallout2Shape : ShapeBase
	{
		static AccentCallout2Shape()
		{
			// The first five vertices close the frame rectangle; the entries after them are used
			// as given by the shared path tables and must stay in step with the segments array.
			vertices=new Point[]{new Point(0,0),new Point(21600,0),new Point(21600,21600),new Point(0,21600),new Point(0,0),new Point(int.MinValue,-2147483647),new Point(-2147483646,-2147483645),new Point(-2147483644,-2147483643),new Point(-2147483644,0),new Point(-2147483644,21600)};
			segments=new ushort[]{4,24576,32784,2,43520,32768,1,43520,32803};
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

		internal AccentCallout2Shape(RenderContext context,float scaleX,float scaleY,ShapeStyle style):base(context,scaleX,scaleY,style)
		{
			// These defaults must match the locals in Render. They are used when the shape stores
			// no adjustments.
			adjustValues=new int[6]{-10080,24300,-3600,4050,-1800,4050};
		}

		internal override void Render()
		{
			// The casts truncate toward zero, so a left of 10.7 draws from 10.
			int left=(int)RenderContext.GetLeft();
			int top=(int)RenderContext.GetTop();
			int width=(int)RenderContext.GetWidth();
			int height=(int)RenderContext.GetHeight();
			RectangleF bounds=new RectangleF(left,top,width,height);
			Canvas.ResetState();
			Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			ArrayList adjustments=RenderContext.ShapeAdjustments.Items;
			// Each local keeps its default unless an adjustment with the matching id is found. Ids
			// outside 327 to 332 are ignored. If an id appears more than once, the last value
			// wins.
			int adjust1=-10080;
			int adjust2=24300;
			int adjust3=-3600;
			int adjust4=4050;
			int adjust5=-1800;
			int adjust6=4050;
			if(RenderContext.ShapeAdjustments.Items.Count>0)
			{
				foreach(ShapeAdjustment item in adjustments)
				{
					if(item.GetId()==327)
					{
						// Convert.ToInt32 rounds fractional values to the nearest even integer and
						// throws on values it cannot convert.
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
				}
				// This field is replaced only when adjustments exist. Otherwise the values from
				// the previous render stay in place.
				adjustValues=new int[6]{adjust1,adjust2,adjust3,adjust4,adjust5,adjust6};
			}
			ShapeProgram program=new ShapeProgram(vertices,segments,guides,adjustValues,textRects,21600,21600,int.MinValue,int.MinValue,connectionSites);
			// This sets white on the context's own fill object, so the change remains after this
			// render. It must run before GetBrush so the brush picks up the colour.
			if(RenderContext.GetFill().IsEmpty())
			{
				RenderContext.GetFill().SetColor(Color.White);
			}
			// At 21600 units per side, a 200-pixel-wide shape maps x = 10800 to 100 pixels from
			// its left edge.
			ShapeRenderer renderer=new ShapeRenderer(ShapeTypes.ShapeKind.AccentCallout2,left,top,width,height,RenderContext.GetLine().GetColor(),RenderContext.GetLine().GetWidth(),RenderContext.GetFill().GetBrush(),program);
			renderer.SetEffects(RenderContext.GetEffects());
			renderer.Draw(Canvas,RenderContext,bounds);
			base.FinishRender();
		}
	}
}
