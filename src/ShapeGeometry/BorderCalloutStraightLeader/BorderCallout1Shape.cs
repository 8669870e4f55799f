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

namespace ShapeGeometry.BorderCalloutStraightLeader
{
	/// <summary>
	/// Draws a bordered callout with a single straight leader line. It has the fewest vertices and
	/// only four adjustments.
	/// </summary>
	internal class BorderCallout1Shape : ShapeBase
	{
		static BorderCallout1Shape()
		{
			// The two vertices after the closed rectangle are the leader's ends. The count of 1 in
			// the segments array covers that single segment.
			vertices=new Point[]{new Point(0,0),new Point(21600,0),new Point(21600,21600),new Point(0,21600),new Point(0,0),new Point(int.MinValue,-2147483647),new Point(-2147483646,-2147483645)};
			segments=new ushort[]{4,24576,32768,1,43520,32768};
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

		internal BorderCallout1Shape(RenderContext context,float scaleX,float scaleY,ShapeStyle style):base(context,scaleX,scaleY,style)
		{
			// These four defaults must match the locals in Render.
			adjustValues=new int[4]{-8280,24300,-1800,4050};
		}

		internal override void Render()
		{
			// Casting truncates fractional bounds, so for example 3.9 becomes 3.
			int left=(int)RenderContext.GetLeft();
			int top=(int)RenderContext.GetTop();
			int width=(int)RenderContext.GetWidth();
			int height=(int)RenderContext.GetHeight();
			RectangleF bounds=new RectangleF(left,top,width,height);
			Canvas.ResetState();
			Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			ArrayList adjustments=RenderContext.ShapeAdjustments.Items;
			// Only ids 327 to 330 are read here. Any other ids in the list are skipped. A
			// duplicate id leaves its last value in place.
			int adjust1=-8280;
			int adjust2=24300;
			int adjust3=-1800;
			int adjust4=4050;
			if(RenderContext.ShapeAdjustments.Items.Count>0)
			{
				foreach(ShapeAdjustment item in adjustments)
				{
					if(item.GetId()==327)
					{
						// Convert.ToInt32 throws if the stored value cannot be converted.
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
				}
				// This field is rebuilt only when adjustments exist. With an empty list, the
				// previous array stays.
				adjustValues=new int[4]{adjust1,adjust2,adjust3,adjust4};
			}
			ShapeProgram program=new ShapeProgram(vertices,segments,guides,adjustValues,textRects,21600,21600,int.MinValue,int.MinValue,connectionSites);
			// This changes the context's fill itself, so the white remains after this render. It
			// must run before GetBrush.
			if(RenderContext.GetFill().IsEmpty())
			{
				RenderContext.GetFill().SetColor(Color.White);
			}
			ShapeRenderer renderer=new ShapeRenderer(ShapeTypes.ShapeKind.BorderCallout1,left,top,width,height,RenderContext.GetLine().GetColor(),RenderContext.GetLine().GetWidth(),RenderContext.GetFill().GetBrush(),program);
			renderer.SetEffects(RenderContext.GetEffects());
			renderer.Draw(Canvas,RenderContext,bounds);
			base.FinishRender();
		}
	}
}
