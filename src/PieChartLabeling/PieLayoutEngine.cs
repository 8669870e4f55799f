/*
 * Lays out the slices of a pie or doughnut chart from a value array, then draws each slice's label
 * and, where asked, a leader line from the label to its slice. The constructors store the layout
 * box and the arrays. LoadFromSeries reads the start angle, explosions and label font from a
 * series, builds the slices with ComputeSlices and, when FitToBounds is set, rescales them to the
 * box. Arrange then runs three passes over the slices, in a fixed order. DrawLabels positions and
 * draws every label and routes its leader line around all slice shapes; it needs the slices built
 * first and DataPoints set. The Slices array is shared by all of these, and Dispose disposes each
 * slice.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Charting.Pens;
using Charting.Pie;
using ColorShading;
using ChartLineFormat = ChartLineFormats.ChartLineFormat;
using ChartModel = ChartRenderModels.ChartModel;
using ChartSeries = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using ColorStyle = SeriesColorStyles.ColorStyle;
using DataLabel = DataLabelSettings.DataLabel;
using DataPoint = ChartDataPoints.DataPoint;
using DataPointCollection = SeriesDataPoints.DataPointCollection;
using LabelPosition = DataLabelPositions.LabelPosition;
using PathBounds = PathBoundsHelpers.PathBounds;
using PieLabelItem = PieLabelItems.PieLabelItem;
using RenderContext = RenderTargets.RenderContext;
using SliceStyle = PieSliceStyles.SliceStyle;

namespace PieChartLabeling
{
	/// <summary>
	/// Lays out the slices of a pie or doughnut chart, draws the slice labels
	/// and connects them to their slices with leader lines.
	/// </summary>
	internal partial class PieLayoutEngine : IDisposable
	{
		#region Dispose 
		
		/// <summary>
		/// Runs only when Dispose was never called; it passes false, so the slices, which are
		/// managed objects, are left alone.
		/// </summary>
		~PieLayoutEngine()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			// call the virtual dispose method that does the 
			// actual disposability management.
			Dispose(true);
			// remove thie object from the object queue with pending 
			// finalizers 
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes the slices only on an explicit Dispose call; the disposed flag makes any later
		/// call do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					// free managed resources
					foreach (PieLabelItem s in Slices)
						s.Dispose();
				}

				// declare already disposed
				disposed = true;
			}
		}
		
		#endregion

		/// <summary>
		/// Left edge of the layout box; with OriginY, Width and Height it bounds the pie plus its
		/// largest explosion.
		/// </summary>
		protected float OriginX;
		protected float OriginY;
		protected float Width;
		protected float Height;
		/// <summary>
		/// Share of the height given to GetRadius, with the rest going to the pie height in
		/// GetPieSize; a value above zero also makes Arrange call AvoidEdgeCollisions.
		/// </summary>
		protected float DonutRatio;
		/// <summary>
		/// Degrees, kept in [0, 360) by SetStartAngle.
		/// </summary>
		protected float StartAngle;
		/// <summary>
		/// Built by ComputeSlices in drawing order, which can differ from the order of Values.
		/// </summary>
		protected PieLabelItem[] Slices;
		/// <summary>
		/// For each position in Slices, the index into Values of the slice stored there.
		/// </summary>
		protected ArrayList SortedIndices;
		protected double[] Values; 
		protected DataPointCollection DataPoints; // the data point collection or null
		/// <summary>
		/// Cycled by ComputeSlices: with 2 colours and 5 values, the slices get colours 0,1,0,1,0.
		/// </summary>
		protected Color[] SliceColors;
		protected string[] Labels;
		protected Font LabelFont;
		protected Color LabelColor;
		/// <summary>
		/// Fractions of the pie size; slice i uses entry i, or the last entry once i runs past the
		/// end, so a one-entry array applies to every slice.
		/// </summary>
		protected float[] Explosions;
		protected ColorStyle LabelStyle;
		protected float LabelOffset;
		protected SliceStyle SliceStyle;
		protected bool FitToBounds;
		/// <summary>
		/// Index of the slice built by CreateSliceForPoint with a shaded colour; -1 selects none.
		/// </summary>
		protected int SelectedIndex;
		private bool disposed = false;


		/// <summary>
		/// Each longer constructor calls the next shorter one and sets one more field, and all of
		/// them start from the private constructor's defaults.
		/// </summary>
		public PieLayoutEngine(float leftX, float topY, float w, float h, double[] Values) : this()
		{
			OriginX = leftX;
			OriginY = topY;
			Width = w;
			Height = h;
			SetValues(Values);
		}

		public PieLayoutEngine(float leftX, float topY, float w, float h, double[] Values, float pCenterLength) : this(leftX, topY, w, h, Values)
		{
			// Stored as the doughnut ratio used by GetPieSize and GetRadius.
			DonutRatio = pCenterLength; 
		}
		
		public PieLayoutEngine(float leftX, float topY, float w, float h, double[] Values, System.Drawing.Color[] colors, float pCenterLength) : this(leftX, topY, w, h, Values, pCenterLength)
		{
			this.SliceColors = colors;
		}

		public PieLayoutEngine(float leftX, float topY, float w, float h, double[] Values, System.Drawing.Color[] colors, float pCenterLength, string[] annotations) : this(leftX, topY, w, h, Values, colors, pCenterLength)
		{
			this.Labels = annotations;
		}

        public PieLayoutEngine(float leftX, float topY, float w, float h, double[] Values, System.Drawing.Color[] colors, float pCenterLength, string[] annotations, DataPointCollection icoll) : this(leftX, topY, w, h, Values, colors, pCenterLength, annotations)
		{
			DataPoints = icoll;
		}

		public double[] GetValues()
		{
			return this.Values;
		}

		/// <summary>
		/// Only stores the array reference; the slices are rebuilt only when ComputeSlices runs
		/// again.
		/// </summary>
		public void SetValues(double[] Values)
		{
			this.Values = Values;
		}

		public DataPointCollection GetDataPoints()
		{
			return DataPoints;
		}

		public void SetLabelFont(Font font)
		{
			LabelFont = font;
		}

		public void SetLabelColor(System.Drawing.Color value)
		{
			LabelColor = value;
		}

		public void SetExplosions(float[] value)
		{
			this.Explosions = value;
		}

		public float GetWidth()
		{
			return Width;
		}

		public float GetHeight()
		{
			return Height;
		}

		public float GetOriginX()
		{
			return OriginX;
		}

		public float GetOriginY()
		{
			return OriginY;
		}

		/// <summary>
		/// C# % keeps the sign of the left operand, so -90 % 360 is -90, and adding 360 gives 270.
		/// </summary>
		public void SetStartAngle(float value)
		{
			this.StartAngle = value % 360;

			if (this.StartAngle < 0)
				this.StartAngle += 360;
		}

		internal PieLabelItem[] GetSlices()
		{
			return Slices;
		}

		/// <summary>
		/// A layout with no slice exploded, none selected, the slices fitted to the bounds and
		/// their edges coloured automatically.
		/// </summary>
		private PieLayoutEngine()
		{
			SortedIndices = new ArrayList();
			// One zero entry means no slice is exploded, since ComputeSlices reuses the last entry
			// for every further slice.
			Explosions = new float[] { 0f };
			SliceColors = new Color[] { Color.Empty };
			Slices = new PieLabelItem[0];
			LabelStyle = ColorStyle.Auto;
			SelectedIndex = -1;
			FitToBounds = true;
		}

		internal float GetLabelOffset()
		{
			return LabelOffset;
		}

		internal PieLabelItem[] GetLabelItems()
		{
			return Slices;
		}

		/// <summary>
		/// The data points of the pie, through which the chart is reached.
		/// </summary>
		internal DataPointCollection GetContext()
		{
			return DataPoints;
		}

		internal void SetSeries(ChartSeries series)
		{
			LoadFromSeries(series);
		}

		internal void CalculateLayout(RenderContext g)
		{
			Arrange(g);
		}

		internal void Render(RenderContext g)
		{
			DrawLabels(g);
		}

		/// <summary>
		/// The start angle and explosions must be set before ComputeSlices, which reads them, and
		/// the fitting needs the slices that ComputeSlices builds.
		/// </summary>
		internal void LoadFromSeries(ChartSeries series)
		{
			DataPointCollection values = series.method_10();

			int rotation = series.d459woTNm().Rotation;
			// GDI+ angles grow clockwise from the positive x axis, so a rotation of 0 gives 270,
			// the top of the pie.
			this.SetStartAngle(rotation - 90);             
			
			float[] explosions = new float[values.Count];
			for (int i = 0; i < values.Count; i++)
			{
				// Converts the point's explosion from a percentage to a fraction: 25 becomes 0.25.
				explosions[i] = values[i].Explosion / 100.0f;
			}
        
			this.SetExplosions(explosions);

			DataLabel label = series.GetDataLabels();

			this.SetLabelFont(label.method_0().Font);
			this.SetLabelColor(label.method_0().FontColor);
		
			this.ComputeSlices();

			// GetBounds reads Slices[0], so this needs at least one value.
			if (FitToBounds)
			{
				RectangleF rect = GetBounds();
				FitSlicesToRect(rect);
			}
		}

		/// <summary>
		/// The passes run in a fixed order: LjCM253OP on every slice, then cvp in the order chosen
		/// by AvoidEdgeCollisions for doughnuts only, then YinAMaqjP on every slice.
		/// </summary>
		public void Arrange(RenderContext g)
		{
			PrepareSlices(g); 
			
			if (DonutRatio > 0)
				AvoidEdgeCollisions(g);

			PlaceSlices(g);

		}

		/// <summary>
		/// Draws the label of every slice and, where the series asks for it, its leader line.
		/// </summary>
		public virtual void DrawLabels(RenderContext g)
		{
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center ;
			stringFormat.LineAlignment = StringAlignment.Center;

			// DataPoints must be set here; the chart it returns supplies the size and elevation
			// used below.
			ChartModel chart = DataPoints.crk();

			// The total is a plain sum, while each slice uses the absolute value of its point;
			// values 30 and 10 give fractions 0.75 and 0.25.
			double sumValues = 0;
			foreach(double v in Values)  
			{
				sumValues += (double) v;
			}
           
			System.Drawing.Drawing2D.GraphicsPath piePath = GetPiePath();
			RectangleF pieRectangle = PathBounds.E1lZEIVSc(piePath);

			foreach (PieLabelItem slice in Slices)  
			{                 
				
				if (slice==null) 
				{
					continue; 
				}

				// A slice whose Yo1mpOr6L() is empty gets no label and no leader line.
				if (slice.Yo1mpOr6L().Length==0) 
				{
					continue; 
				}

				DataPoint dataPoint = slice.method_14();
				ChartSeries series = dataPoint.method_1().method_0();
				DataLabel dataLabel = dataPoint.method_6();

				double sliceValue = Math.Abs(dataPoint.YValue);

				double fraction;

				// With a zero total, every label is measured and drawn as if its fraction were
				// 0.01.
				if (sumValues==0) 
					fraction = 0.01;
				else
					fraction = sliceValue / sumValues; 
                       
				// The width offered to MeasureLabel is 17.5% of the chart width when BNfuvV6Za()
				// is true and 20% otherwise: a chart 400 wide gives 70 or 80.
				float sliceWidth;		 

				if (chart.method_8().CanMoveHorizontally())
				{
					if (dataLabel.method_0().method_2().BNfuvV6Za())
						sliceWidth = chart.Width*(0.175f*1.0f);
					else
						sliceWidth = chart.Width*(0.2f*1.0f);
				}
				else
				{
					if (dataLabel.method_0().method_2().BNfuvV6Za())
						sliceWidth = chart.Width*(0.175f*1.0f);
					else
						sliceWidth = chart.Width*(0.2f*1.0f);
				}

				float sliceHeight = chart.Height*1.0f;
                 
				SizeF sizeLabel = PieChartRenderer.MeasureLabel(g,chart.method_7(),series.bcJYru7wp(),dataPoint.cri(),fraction,sliceWidth,sliceHeight,0.0);
                     
				RectangleF sliceMark = RectangleF.Empty;
				PointF labelPoint;
				float average;

				switch(dataLabel.GetPosition())
				{
					// The aligned anchor is moved into centre-relative coordinates, and its
					// horizontal distance from the default aligned anchor is scaled by the sine of
					// the elevation: at 30 degrees (sine 0.5), a label 40 units right of that
					// anchor ends up 20 units right of it.
					case LabelPosition.PieLabelAndLeaderLine:
					{
						int labelPositionOffset = 0;
						float sine = (float) Math.Sin(chart.Elevation*Math.PI/180);
						if (!dataLabel.method_0().CanMoveHorizontally())
							labelPositionOffset = dataLabel.method_0().X;

						float position = 0;
						// The data label's Y is divided by 500 and then halved below, so the
						// anchor fraction is 0.5 + Y/1000: Y = 100 gives 0.6.
						if (!dataLabel.method_0().CanMoveVertically())
							position = ((float) dataLabel.method_0().Y)/500.0f;

						labelPoint = slice.GetLabelAnchor(0.5f + position/2.0f, labelPositionOffset, out average);

						AlignLabelPoint(slice, ref labelPoint, average, sizeLabel);

						float xCenterOffset = this.GetOriginX() + this.GetWidth()/2.0f;
						float yCenterOffset = this.GetOriginY() +  this.GetHeight()/2.0f;

						labelPoint.X -= xCenterOffset;
						labelPoint.Y -= yCenterOffset;

						PointF average_point = GetLabelAnchor(slice,sizeLabel);

						average_point.X -= xCenterOffset;;
						average_point.Y -= yCenterOffset;;

						labelPoint.X =average_point.X + (labelPoint.X - average_point.X)*sine;


						// For a negative Y on an unexploded slice, the label is pushed further
						// from the centre vertically, by method_4() times the sine, in whichever
						// direction it already lies. The explosion is looked up by the point's
						// cri().
						if (dataLabel.method_0().Y<0 && Explosions[slice.method_14().cri()]==0)
						{
							if (labelPoint.Y<0) 
								labelPoint.Y -= slice.method_4() * sine;
							else
								labelPoint.Y += slice.method_4() * sine;
						}
						// Back from centre-relative to absolute coordinates, so the following draw
						// uses the same space as the other cases.
						labelPoint.X += xCenterOffset;;
						labelPoint.Y += yCenterOffset;;

						break;
					}
					case LabelPosition.PieLabelAndNoCardAndDetachedLeaderLine:
						// The detached case centres the label on the anchor at fraction 0.25, with
						// no alignment.
						labelPoint = slice.GetLabelAnchor(0.25f,out average);
						labelPoint.X -= sizeLabel.Width/2;;
						labelPoint.Y -= sizeLabel.Height/2;;
						break;
					case LabelPosition.Pie_Label_Simple:
					default:
						// Any position not listed uses the anchor at fraction 0.5 with the
						// standard alignment.
						labelPoint = slice.GetLabelAnchor(0.5f,out average);
						AlignLabelPoint(slice, ref labelPoint, average, sizeLabel);
						break;
					case LabelPosition.Pie_Number_Simple:
						// The label is shifted by its size times the cosine and sine of the
						// mid-angle. At 0 degrees X moves left a full width and Y does not move;
						// at 45 degrees both shift by about 0.707 of the size. With y growing
						// downward, the Y shift applies only to the lower half (0 to 180).
						labelPoint = slice.GetLabelAnchor(0.5f,out average);
						double vavg = ((double) average) *Math.PI/180;
						if (average>270 || average<90)
							labelPoint.X = labelPoint.X - (float) (sizeLabel.Width*Math.Cos(vavg));

						if (average>0  && average < 180)    
							labelPoint.Y = labelPoint.Y - (float) (sizeLabel.Height*Math.Sin(vavg));
						
						break;
				}

				// labelPoint is the label's top-left corner in every case, so this rectangle is
				// both what DrawLabel fills and what the leader line starts from.
				sliceMark = new RectangleF(labelPoint, sizeLabel);

				PieChartRenderer.DrawLabel(g, chart, series.bcJYru7wp(), dataPoint.cri(), fraction, sliceMark,0.0); 

				// The line ends at the slice anchor at fraction 0.5, lowered by method_4() for
				// mid-angles from 0 to 180, which is the same Y rule as AlignLabelPoint.
				if (dataPoint.method_1().method_0().HasLeaderLines && dataLabel.GetPosition() == LabelPosition.PieLabelAndLeaderLine)
				{
					PointF sliceLabelPoint = slice.GetLabelAnchor(0.5f, out average);
					if (average >= 0 && average <= 180)
						sliceLabelPoint.Y += slice.method_4();

					DrawLeaderLine(g,pieRectangle,slice,dataPoint.method_1().method_0().GetLeaderLineFormat(),sliceMark,sliceLabelPoint);
				}                
			}
		}

		/// <summary>
		/// The anchor at fraction 0.5 after standard alignment, used by DrawLabels as the reference
		/// point for the elevation scaling.
		/// </summary>
		private PointF GetLabelAnchor(PieLabelItem slice, SizeF sl1)
		{
			float average;
			PointF result1 = slice.GetLabelAnchor(0.5f,out average);
			AlignLabelPoint(slice, ref result1, average, sl1);

			return result1;
		}

		/// <summary>
		/// Turns an anchor into the label's top-left corner so the label lies outside the slice. In
		/// X, from 67.5 to 112.5 degrees the shift ramps from nothing to a full width (at 90 it is
		/// half, which centres the label), it stays at a full width up to 247.5, then ramps back to
		/// nothing by 292.5. In Y, angles from 0 to 180 add method_4() and stop. From 180 to 225
		/// the label moves up between half and a full height, it moves up a full height to 315, and
		/// back to half by 360. Angles outside 0 to 360 leave Y unchanged.
		/// </summary>
		private void AlignLabelPoint(PieLabelItem pie, ref PointF pSliceBounds, float average, SizeF sLabel)
		{
			// average on x
			if (average > 67.5 && average < 112.5)
				pSliceBounds.X = (float) (pSliceBounds.X - ((average-67.5)*sLabel.Width/45.0));

			else if (average >= 112.5 && average <= 247.5) 
				pSliceBounds.X -= sLabel.Width;

            else if (average > 247.5 && average < 292.5) 
				pSliceBounds.X = (float) (pSliceBounds.X - sLabel.Width + ((average-247.5)*sLabel.Width/45.0));
		
			// average no y
			if (average>=0  && average <= 180)       
			{		
				pSliceBounds.Y += pie.method_4();
				return;
			}

			if (average<225  && average > 180)    
				pSliceBounds.Y = (float) (pSliceBounds.Y - ((average-135.0f)*sLabel.Height/90.0));
			
			else if (average>=225  && average<= 315)   
				pSliceBounds.Y -= sLabel.Height;
            
			else if (average>315  && average<= 360)    
				pSliceBounds.Y = (float) (pSliceBounds.Y - sLabel.Height + ((average-315)*sLabel.Height/90.0));

		}

		/// <summary>
		/// Routes the line from the midpoint of one edge of the label rectangle (A left, B top, C
		/// right, D bottom), straight out by gapSize, then to point. The region from GetRegionIndex
		/// picks the edge. Diagonal regions try a second edge when the first fails. Each try is
		/// drawn only if its pen-widened shape misses every slice and the bend does not pass the
		/// end point. When every try fails, or point lies inside the label, no line is drawn.
		/// </summary>
		private void DrawLeaderLine(RenderContext g, RectangleF pRectangle, PieLabelItem slice, ChartLineFormat pStyle, RectangleF rectangle, PointF point)
		{
			RectangleF sliceRectangle = slice.method_3();
			// 5% of half the slice rectangle's width: a slice 200 wide gives 5.
			float gapSize = sliceRectangle.Width/2.0f * 0.05f; 
		
			PointF pieCenter = new PointF(pRectangle.X+ pRectangle.Width/2, pRectangle.Y + pRectangle.Height/2.0f);
			PointF giveP = point;

			// The collision tests use giveP, the end point moved one unit away from the pie centre
			// on each axis, while the drawn line still ends at point.
			if (point.X < pieCenter.X) 
				giveP.X -= 1;
			else
				giveP.X += 1;

			if (point.Y < pieCenter.Y) 
				giveP.Y -= 1;
			else
				giveP.Y += 1;

			PointF point_A = new PointF(rectangle.Left, rectangle.Top + rectangle.Height/2.0f);
			PointF point_B = new PointF(rectangle.Left + rectangle.Width/2.0f, rectangle.Top);
			PointF point_C = new PointF(rectangle.Right, rectangle.Top + rectangle.Height/2.0f);
			PointF point_D = new PointF(rectangle.Left + rectangle.Width/2.0f, rectangle.Bottom);
		
			int id = GetRegionIndex(point,rectangle);

			using (System.Drawing.Pen pen = PenRenderer.CreatePen(pStyle))
			{

    
				GraphicsPath pathConnection = new GraphicsPath();
				PointF identifiedPoint = PointF.Empty;
				switch(id)
				{
					// Region 1, right of the label: right edge only.
					case 1:
						identifiedPoint = new PointF(point_C.X + gapSize, point_C.Y);
						pathConnection.AddLine(point_C,identifiedPoint);
						pathConnection.AddLine(identifiedPoint, giveP);
						pathConnection.Widen(pen);

						// Requiring the bend to be no further right than the end point keeps the
						// line from doubling back.
						if (IsPathClear(g,pathConnection) && identifiedPoint.X<= point.X)
						{
							GraphicsPath pathLine = new GraphicsPath();
							pathLine.AddLine(point_C,identifiedPoint);
							pathLine.AddLine(identifiedPoint,point);
				
							g.DrawPath(pen,pathLine);
							pathLine.Dispose();

						}

						break; 
					// Region 2, below right: the right edge first, then the bottom edge.
					case 2:
						identifiedPoint = new PointF(point_C.X + gapSize, point_C.Y);
						pathConnection.AddLine(point_C,identifiedPoint);
						pathConnection.AddLine(identifiedPoint, giveP);
						pathConnection.Widen(pen);

						if (IsPathClear(g,pathConnection) && identifiedPoint.X<= point.X)

						{
							GraphicsPath pathLine = new GraphicsPath();
							pathLine.AddLine(point_C,identifiedPoint);
							pathLine.AddLine(identifiedPoint,point);
				
							g.DrawPath(pen,pathLine);
							pathLine.Dispose();

						}
						else
						{
							pathConnection = new GraphicsPath();
							identifiedPoint = new PointF(point_D.X, point_D.Y + gapSize);
							pathConnection.AddLine(point_D,identifiedPoint);
							pathConnection.AddLine(identifiedPoint, giveP);
							pathConnection.Widen(pen);

							if (IsPathClear(g,pathConnection) && identifiedPoint.Y<= point.Y)
							{
								GraphicsPath pathLine = new GraphicsPath();
								pathLine.AddLine(point_D,identifiedPoint);
								pathLine.AddLine(identifiedPoint,point);
					
								g.DrawPath(pen,pathLine);
								pathLine.Dispose();
							}

						}
						break;
					// Region 3, directly below: bottom edge only.
					case 3:

						pathConnection = new GraphicsPath();
						identifiedPoint = new PointF(point_D.X, point_D.Y + gapSize);
						pathConnection.AddLine(point_D,identifiedPoint);
						pathConnection.AddLine(identifiedPoint, giveP);
						pathConnection.Widen(pen);

						if (IsPathClear(g,pathConnection) && identifiedPoint.Y<= point.Y)
						{
							GraphicsPath pathLine = new GraphicsPath();
							pathLine.AddLine(point_D,identifiedPoint);
							pathLine.AddLine(identifiedPoint,point);
				
							g.DrawPath(pen,pathLine);
							pathLine.Dispose();
						}

						break;
					// Region 4, below left: the left edge first, then the bottom edge.
					case 4:

						pathConnection = new GraphicsPath();
						identifiedPoint = new PointF(point_A.X - gapSize, point_A.Y);
						pathConnection.AddLine(point_A,identifiedPoint);
						pathConnection.AddLine(identifiedPoint, giveP);
						pathConnection.Widen(pen);

						if (IsPathClear(g,pathConnection) && identifiedPoint.X >= point.X)
						{
							GraphicsPath pathLine = new GraphicsPath();
							pathLine.AddLine(point_A,identifiedPoint);
							pathLine.AddLine(identifiedPoint,point);
						
							g.DrawPath(pen,pathLine);
							pathLine.Dispose();

						}

						else
						{
							pathConnection = new GraphicsPath();
							identifiedPoint = new PointF(point_D.X, point_D.Y + gapSize);
							pathConnection.AddLine(point_D,identifiedPoint);
							pathConnection.AddLine(identifiedPoint, giveP);
							pathConnection.Widen(pen);

							if (IsPathClear(g,pathConnection) && identifiedPoint.Y<= point.Y)
							{
								GraphicsPath pathLine = new GraphicsPath();
								pathLine.AddLine(point_D,identifiedPoint);
								pathLine.AddLine(identifiedPoint,point);
					
								g.DrawPath(pen,pathLine);
								pathLine.Dispose();

							}
						}

						break;
					// Region 5, left of the label: left edge only.
					case 5:

						pathConnection = new GraphicsPath();
						identifiedPoint = new PointF(point_A.X - gapSize, point_A.Y);
						pathConnection.AddLine(point_A,identifiedPoint);
						pathConnection.AddLine(identifiedPoint, giveP);
						pathConnection.Widen(pen);

						if (IsPathClear(g,pathConnection) && identifiedPoint.X >= point.X)
						{

							GraphicsPath pathLine = new GraphicsPath();
							pathLine.AddLine(point_A,identifiedPoint);
							pathLine.AddLine(identifiedPoint,point);
						
							g.DrawPath(pen,pathLine);
							pathLine.Dispose();

						}
						
						break;
					// Region 6, above left: the left edge first, then the top edge.
					case 6:

						pathConnection = new GraphicsPath();
						identifiedPoint = new PointF(point_A.X - gapSize, point_A.Y);
						pathConnection.AddLine(point_A,identifiedPoint);
						pathConnection.AddLine(identifiedPoint, giveP);
						pathConnection.Widen(pen);

						if (IsPathClear(g,pathConnection) && identifiedPoint.X >= point.X)
						{

							GraphicsPath pathLine = new GraphicsPath();
							pathLine.AddLine(point_A,identifiedPoint);
							pathLine.AddLine(identifiedPoint,point);
						
							g.DrawPath(pen,pathLine);
							pathLine.Dispose();

						}
						else
						{
							pathConnection = new GraphicsPath();
							identifiedPoint = new PointF(point_B.X, point_B.Y - gapSize);
							pathConnection.AddLine(point_B,identifiedPoint);
							pathConnection.AddLine(identifiedPoint, giveP);
							pathConnection.Widen(pen);

							if (IsPathClear(g,pathConnection) && identifiedPoint.Y >= point.Y)
							{

								GraphicsPath pathLine = new GraphicsPath();
								pathLine.AddLine(point_B,identifiedPoint);
								pathLine.AddLine(identifiedPoint,point);
						
								g.DrawPath(pen,pathLine);
								pathLine.Dispose();	

							}

						}
						break;
					// Region 7, directly above: top edge only.
					case 7:
						pathConnection = new GraphicsPath();
						identifiedPoint = new PointF(point_B.X, point_B.Y - gapSize);
						pathConnection.AddLine(point_B,identifiedPoint);
						pathConnection.AddLine(identifiedPoint, giveP);
						pathConnection.Widen(pen);

						if (IsPathClear(g,pathConnection) && identifiedPoint.Y >= point.Y)
						{

							GraphicsPath  pathLine = new GraphicsPath();
							pathLine.AddLine(point_B,identifiedPoint);
							pathLine.AddLine(identifiedPoint,point);
						
							g.DrawPath(pen,pathLine);
							pathLine.Dispose();

						}
						break;
					// Region 8, above right: the right edge first, then the top edge.
					case 8:

						pathConnection = new GraphicsPath();
						identifiedPoint = new PointF(point_C.X+ gapSize,point_C.Y);
						pathConnection.AddLine(point_C,identifiedPoint);
						pathConnection.AddLine(identifiedPoint, giveP);
						pathConnection.Widen(pen);

						if (IsPathClear(g,pathConnection) && identifiedPoint.X <= point.X)
						{

							GraphicsPath  pathLine = new GraphicsPath();
							pathLine.AddLine(point_C,identifiedPoint);
							pathLine.AddLine(identifiedPoint,point);
						
							g.DrawPath(pen,pathLine);
							pathLine.Dispose();

						}
						else
						{
							pathConnection = new GraphicsPath();
							identifiedPoint = new PointF(point_B.X, point_B.Y - gapSize);
							pathConnection.AddLine(point_B,identifiedPoint);
							pathConnection.AddLine(identifiedPoint, giveP);
							pathConnection.Widen(pen);

							if (IsPathClear(g,pathConnection) && identifiedPoint.Y >= point.Y)
							{
								GraphicsPath  pathLine = new GraphicsPath();
								pathLine.AddLine(point_B,identifiedPoint);
								pathLine.AddLine(identifiedPoint,point);
						
								g.DrawPath(pen,pathLine);
								pathLine.Dispose();

							}
						}
						break;
				}

			}
		}

		/// <summary>
		/// Checks the path against both pie shapes of each slice: one at method_3() and one lowered
		/// by method_4(), the same pair GetPiePath adds. It returns false on the first overlap and
		/// true when nothing overlaps, including when there are no slices.
		/// </summary>
		private bool IsPathClear(RenderContext graphics, GraphicsPath p1) 
		{
			foreach (PieLabelItem slice in Slices)
			{
				GraphicsPath tmp = new GraphicsPath();
				tmp.AddPie(slice.method_3().X, slice.method_3().Y, slice.method_3().Width, slice.method_3().Height,slice.method_0(),slice.method_1());
				using (Region r = new Region(p1))
				{
					r.Intersect(tmp);

					if (!graphics.GetMeasurer().IsRegionEmpty(r))
						return false;
				}

				GraphicsPath tmp2 = new GraphicsPath();
				tmp2.AddPie(slice.method_3().X,slice.method_3().Y+ slice.method_4(), slice.method_3().Width, slice.method_3().Height,slice.method_0(),slice.method_1());

				using (Region r = new Region(p1))
				{
					r.Intersect(tmp2);

					if (!graphics.GetMeasurer().IsRegionEmpty(r))
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Numbers the position of point around the rectangle clockwise from the right: 1 right, 2
		/// below right, 3 below, 4 below left, 5 left, 6 above left, 7 above, 8 above right, and 0
		/// inside. Y grows downward, so a point below has Y greater than Bottom. A point exactly on
		/// an edge counts as within the rectangle on that axis.
		/// </summary>
		private int GetRegionIndex(PointF point, RectangleF rectangle) 
		{
			int id = 0;

			if (rectangle.Right < point.X)
			{
				if (rectangle.Bottom < point.Y)

					id = 2;

				else if (rectangle.Top > point.Y)
				
					id = 8;

				else
				
					id = 1;

			}

			else if (rectangle.Left > point.X)
			{
				if (rectangle.Bottom < point.Y)
				
					id = 4;

				else if (rectangle.Top > point.Y)
				
					id = 6;

				else
				
					id = 5;

			}

			else 
			{
				id = 0;
				if (rectangle.Bottom < point.Y)

					id =3;

				else if (rectangle.Top > point.Y)

					id =7;

				else
				
					id =0;
			}

			return id;
		}

		/// <summary>
		/// Adds both pie shapes of every slice; DrawLabels takes its centre from the rectangle
		/// PathBounds.E1lZEIVSc derives from this path.
		/// </summary>
		private GraphicsPath GetPiePath()
		{
			GraphicsPath path = new GraphicsPath();

			foreach (PieLabelItem slice in Slices)
			{
				path.AddPie(slice.method_3().X,slice.method_3().Y, slice.method_3().Width, slice.method_3().Height,slice.method_0(),slice.method_1());           		
             
				path.AddPie(slice.method_3().X,slice.method_3().Y+ slice.method_4(), slice.method_3().Width, slice.method_3().Height,slice.method_0(),slice.method_1());  
			}
		
			return path;    
		}

		/// <summary>
		/// Needs at least one slice, because it starts from Slices[0].
		/// </summary>
		protected System.Drawing.RectangleF GetBounds() 
		{    
			System.Drawing.RectangleF pieInitialBounds = Slices[0].X3q4Qk1Ab();

			for(int i=1; i < Slices.Length; i++)
				pieInitialBounds = System.Drawing.RectangleF.Union(pieInitialBounds, Slices[i].X3q4Qk1Ab());
				
			return pieInitialBounds;
		}

		/// <summary>
		/// Moves every slice by the rectangle's offset from the origin and scales its width, height
		/// and method_4() depth by the box-to-rectangle ratios. For example, with Width 200, a
		/// rectangle 250 wide at X 10 and OriginX 0, each slice moves left by 10 and its width is
		/// multiplied by 0.8. Slice positions are shifted but not scaled.
		/// </summary>
		protected void FitSlicesToRect(RectangleF rectangle) 
		{
			float factorX = Width/rectangle.Width;
			float factorY = Height/rectangle.Height;

			float dX =  rectangle.X - OriginX;
			float dY =  rectangle.Y - OriginY;

			foreach (PieLabelItem  slice in Slices)            
			{   
				//progammatically offset the pie to the given boundcenter points
				System.Drawing.RectangleF chartsBounds = slice.method_3();
				float x =  chartsBounds.X - dX;
				System.Drawing.RectangleF chartBounds = slice.method_3();
				float y =  chartBounds.Y - dY;

				//progamatically resize the pie to fit inside the bounds
				System.Drawing.RectangleF chart_Bounds = slice.method_3();
				float x_width = chart_Bounds.Width * factorX;
				System.Drawing.RectangleF chartBound = slice.method_3();
				float y_height = chartBound.Height * factorY;
				float z_height = slice.method_4() * factorY;

				slice.WpWulqm0v(x, y, x_width, y_height, z_height);
			}
		}

		/// <summary>
		/// Looks only at entries that have a matching value, and returns 0 when none is positive.
		/// </summary>
		protected float GetMaxExplosion()
		{
			float maxExplosion = 0;

			for (int i = 0; i < Explosions.Length; i++)
			{
				if (i >= Values.Length)
					break;

				if (Explosions[i] > maxExplosion)
					maxExplosion = Explosions[i];
			}

			return maxExplosion;
		}

		/// <summary>
		/// The pie shrinks so that the largest explosion still fits. With Width 300, Height 200, a
		/// maximum of 0.5 and DonutRatio 0.2, it is 200 by about 106.67.
		/// </summary>
		protected SizeF GetPieSize()
		{
			float factor = 1 + GetMaxExplosion();
			float pieWidth = Width / factor;
			float pieHeight = Height / factor * (1 - DonutRatio);

			return new SizeF(pieWidth, pieHeight);
		}

		/// <summary>
		/// With the figures above, the exploded size is 100 by about 53.33; half of it centres the
		/// pie in ComputeSlices.
		/// </summary>
		protected SizeF GetExplodedSize()
		{
			float maxExplosion = GetMaxExplosion();
			SizeF pieSize = GetPieSize();

			return new SizeF(pieSize.Width * maxExplosion, pieSize.Height * maxExplosion);
		}

		/// <summary>
		/// With the figures above, 200 / 1.5 * 0.2 gives about 26.67; together with GetPieSize's
		/// height this makes Height / (1 + max).
		/// </summary>
		protected float GetRadius()
		{
			return Height / (1 + GetMaxExplosion()) * DonutRatio;
		}

		/// <summary>
		/// Each sweep is the value's share of the total times 360, or 0 when the total is 0, and
		/// the start angle advances slice by slice. Once a slice crosses 270 (the top), that slice
		/// and all later ones are inserted at the front, in order. For example, four equal values
		/// from a start of 0 come out as 3, 0, 1, 2, and SortedIndices records the same order.
		/// </summary>
		protected virtual void ComputeSlices()
		{
			// calculate total value
			double total = 0;
            
			foreach (double e in Values)
				total += (double) e;

			SizeF pieSize = GetPieSize(); 
			SizeF explodedSize = GetExplodedSize();
		
			int last_explosion = Explosions.Length - 1;

			ArrayList slicesList = new ArrayList();
			SortedIndices.Clear();
            
			int j = 0;
			int p = -1;
			int cc = 0;

			double startAngle = StartAngle;

			for (int i = 0; i < Values.Length; i++)
			{

				double v = Values[i];
				double angle = (double) ( (v / total)* 360.0);

				if (total == 0)
					angle = 0;
					
				float maximum_explosion;
				float last_maximum_explosion;
				
				// cc stops at the last explosion entry, so a short array repeats its final value.
				float eva = Explosions[cc];

				if (eva > 0)
				{
					// An exploded slice is moved along its mid-angle by the offset from
					// GetLabelOffset; an unexploded one adds 0 on both axes.
					SizeF sze = GetLabelOffset((float)(startAngle + angle/2), Explosions[cc]);
					maximum_explosion = sze.Width;
					last_maximum_explosion = sze.Height;
				}
				else
				{
					maximum_explosion = Explosions[cc];
					last_maximum_explosion = Explosions[cc];
				}

				PieLabelItem slice = null;

				if (i == SelectedIndex)
				{
					DataPoint ind = (DataPoints!=null && i < DataPoints.Count) ? DataPoints.crj(i) : null;
					slice = CreateSliceForPoint(OriginX + explodedSize.Width/2 + maximum_explosion, OriginY + explodedSize.Height/2 + last_maximum_explosion, pieSize.Width, pieSize.Height, GetRadius(), (float) (startAngle % 360), (float)angle, SliceColors[j], SliceStyle, LabelStyle, LabelOffset,ind);    
				}
				else
				{
					DataPoint ind = (DataPoints!=null && i < DataPoints.Count) ? DataPoints.crj(i) : null;
					slice = CreateSlice(OriginX + explodedSize.Width/2 + maximum_explosion, OriginY + explodedSize.Height/2 + last_maximum_explosion, pieSize.Width, pieSize.Height, GetRadius(), (float) (startAngle % 360), (float)angle, SliceColors[j], SliceStyle, LabelStyle, LabelOffset,ind);
				}

				// Labels needs an entry for every value.
				slice.ndO3RvmZq(Labels[i]);
				// The first condition sends every slice after the first one crossing 270 to the
				// front. The other two catch a slice that crosses 270 either before or after the
				// angle wraps past 360.
				if (p <= -1 && !(startAngle <= 270 && (startAngle + angle) > 270) && !(startAngle >= 270 && (startAngle + angle) > 630))
				{
					slicesList.Add(slice);
					SortedIndices.Add(i);
				}
				else
				{
					p++;
					slicesList.Insert(p, slice);
					SortedIndices.Insert(p, i);
				}

				if (cc < last_explosion)
					cc++;

				j++;

				if (j >= SliceColors.Length)
					j = 0;

				startAngle = (startAngle + angle) ;

				// Only angles above 360 wrap; exactly 360 stays, and slice starts are taken modulo
				// 360 anyway.
				if (startAngle > 360)
					startAngle -= 360;


			}

			Slices = (PieLabelItem[]) slicesList.ToArray(typeof(PieLabelItem));
		}

		protected virtual PieLabelItem CreateSlice(float x, float y, float width, float height, float z, float start_angle, float angle, Color color, SliceStyle sliceStyle, ColorStyle colorStyle, float labelOffset, DataPoint ind)
		{                                 
			return new PieLabelItem(x, y, width, height, z, (float)(start_angle % 360), angle, color, sliceStyle, colorStyle, labelOffset, ind);
		}

		/// <summary>
		/// Unlike CreateSlice, this shades the colour by ColorShader.SmallShadeFactor and attaches
		/// the data point through method_15 after construction.
		/// </summary>
		protected virtual PieLabelItem CreateSliceForPoint(float x, float y, float width, float height, float z, float start_angle, float angle, Color color, SliceStyle sliceStyle, ColorStyle colorStyle, float labelOffset, DataPoint ind)
		{
			Color scolor = ColorShader.Shade(color, ColorShader.SmallShadeFactor);
			PieLabelItem newslice = new PieLabelItem(x, y, width, height, z, (float)(start_angle % 360), angle, scolor, sliceStyle, colorStyle, labelOffset);                          
			newslice.method_15(ind);

			return newslice;
		}

		/// <summary>
		/// The offset is half the explosion times the pie size along the angle: a pie 200 wide
		/// exploded by 0.5 at 0 degrees gives (50, 0).
		/// </summary>
		protected SizeF GetLabelOffset(float angle, float exploded)
		{
			if (exploded==0)
				return SizeF.Empty;
		
			SizeF sliceMarginFactor = GetPieSize();
			float offsetXr = (float) (sliceMarginFactor.Width * exploded/2.0f * Math.Cos(angle * Math.PI/180));

			SizeF sliceMarginSize = GetPieSize();
			float offsetYr = (float) (sliceMarginSize.Height * exploded/2.0f * Math.Sin(angle * Math.PI/180));

			return new SizeF(offsetXr,offsetYr);
	    
		}
       
		/// <summary>
		/// Sets the order in which each slice's cvp runs. The first slice may first be split in
		/// two; pieces whose method_1() is zero are dropped. The first entry runs first. Then,
		/// comparing an angle from the start of the last unhandled entry with one from method_2()
		/// of the first, whichever is larger runs and its end moves inward. The last entry left
		/// runs at the end. With two or more entries, each runs once.
		/// </summary>
		protected void AvoidEdgeCollisions(RenderContext g)
		{
			ArrayList sliceList = new ArrayList();
			sliceList.AddRange(Slices);

			PieLabelItem leftMostSlice = null;
			
			if (Slices[0].method_0()>90 && Slices[0].method_0()<=270 && Slices[0].method_0()+Slices[0].method_1()>450)
			{
				// A first slice starting in (90, 270] whose start plus sweep passes 450 is split
				// by Cf9ZKVHor(0). The first piece takes its place, and the second, if non-empty,
				// follows it.
				leftMostSlice = (PieLabelItem) sliceList[0];
				PieLabelItem[] temp = leftMostSlice.Cf9ZKVHor(0);
				sliceList[0]=temp[0];
				if (temp[1].method_1() > 0)
					sliceList.Insert(1, temp[1]);
			}
			else if (Slices[0].method_0()>270 && Slices[0].method_0()+Slices[0].method_1()>450 || Slices[0].method_0()<90 && Slices[0].method_0()+Slices[0].method_1()>270)
			{ 
				leftMostSlice=(PieLabelItem) sliceList[0];
				// In this case the split is Cf9ZKVHor(180). The second piece, if non-empty, takes
				// first place, and the first piece moves to the end of the list.
				PieLabelItem[] temp = leftMostSlice.Cf9ZKVHor(180);
				sliceList[0]=temp[1].method_1()>0 ? temp[1] : temp[0];
				if (temp[1].method_1()>0)
					sliceList.Add(temp[0]);

			}

			leftMostSlice=(PieLabelItem) sliceList[0];
			leftMostSlice.cvp(g);

			int from=1;
			int to=sliceList.Count-1;
  
			while(from < to)
			{
				PieLabelItem topMostSlice = (PieLabelItem) sliceList[to];
				float angle = (topMostSlice.method_0()-90);

				// An angle outside 0 to 180 counts as 0, so it loses every comparison except
				// against another 0.
				if (angle > 180 || angle<0) 
					angle=0;

				PieLabelItem bottomMostSlice = (PieLabelItem) sliceList[from];
				float angle2 = ( 450- bottomMostSlice.method_2()) % 360;


				if (angle2 > 180 || angle2<0) 
					angle2=0;
  
				if (angle2 >= angle )
				{
					bottomMostSlice.cvp(g);
					from++;
				}

				else if (angle2 < angle)
				{
					topMostSlice.cvp(g);
					to--;
				}
                       
			}
			// from and to meet here, so this is the one entry the loop left.
			leftMostSlice=(PieLabelItem) sliceList[to];
			leftMostSlice.cvp(g);
		}

		/// <summary>
		/// First pass of Arrange: LjCM253OP on every slice, in Slices order.
		/// </summary>
		protected void PrepareSlices(RenderContext g)
		{
			foreach(PieLabelItem s in Slices)
				s.LjCM253OP(g);
		}

		/// <summary>
		/// Last pass of Arrange: YinAMaqjP on every slice, in Slices order.
		/// </summary>
		protected void PlaceSlices(RenderContext g)
		{
			foreach(PieLabelItem s in Slices)
				s.YinAMaqjP(g);
		}
	}
}
