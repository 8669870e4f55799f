using System;
using System.Drawing;
using ChartRenderModels;
using ChartLineFormats;
using ChartRegionBorders;
using ChartFormattingModes;
using Regions;
using RcaIZ6bH0BVjUKVvUh5;
using ChartAreaFormats;
using ChartFrameFormatting;
using FillStyle = DataPointFormatting.DataPointFormat;

namespace ChartGeometry
{
	/// <summary>
	/// Represents the square aspects of a 2D or 3D column, bar or area chart
	/// </summary>
	internal class AxisExtent : IDisposable, IRegion
	{
// Fields
		private ChartModel chart;
		private FillStyle areaFormat;
		private ChartLineFormat borderFormat;
		private float left;
		private float top;
		private float width;
		private float depth;
		private float height;
		private bool disposed;

// Constructors
		internal AxisExtent(ChartModel chart)
		{
			this.chart = chart;
			this.borderFormat = new ChartLineFormat(chart);
			this.areaFormat = new FillStyle(chart, this, DataPointFormatting.FillKind.PlotArea);
			// New extents default to a white fill and a black border.
			this.Area.Formatting = FormattingMode.IncludeMatchingSeries;
			this.Area.ForegroundColor = Color.White;
			this.Border.Formatting = FormattingMode.IncludeMatchingSeries;
			this.Border.Color = Color.Black;
		}

		[System.Runtime.CompilerServices.SpecialName
		]
        internal ChartLineFormat GetBorderFormat()
		{
			return this.borderFormat;
		}

// Properties
		public BorderStyle Border
		{
			get
			{
				return this.borderFormat;
			}
		}

		[System.Runtime.CompilerServices.SpecialName
		]
        internal FillStyle GetAreaFormat()
		{
			return this.areaFormat;
		}

		public IDataPointFormat Area
		{
			get
			{
				return this.areaFormat;
			}
		}

		[System.Runtime.CompilerServices.SpecialName
		]
        internal float GetLeft()
		{
			return this.left;
		}
		[System.Runtime.CompilerServices.SpecialName
		]
        internal void SetLeft(float value)
		{
			this.left = value;
		}
		[System.Runtime.CompilerServices.SpecialName
		]
        internal float GetTop()
		{
			return this.top;
		}
		[System.Runtime.CompilerServices.SpecialName
		]
        internal void SetTop(float value)
		{
			this.top = value;
		}
		[System.Runtime.CompilerServices.SpecialName
		]
        internal float GetWidth()
		{
			return this.width;
		}
		[System.Runtime.CompilerServices.SpecialName
		]
        internal void SetWidth(float value)
		{
			this.width = value;
		}
		[System.Runtime.CompilerServices.SpecialName
		]
        internal float GetDepth()
		{
			return this.depth;
		}
		[System.Runtime.CompilerServices.SpecialName
		]
        internal void SetDepth(float value)
		{
			this.depth = value;
		}
		[System.Runtime.CompilerServices.SpecialName
		]
        internal float GetHeight()
		{
			return this.height;
		}
		[System.Runtime.CompilerServices.SpecialName
		]
        internal void SetHeight(float value)
		{
			this.height = value;
		}

// Methods
		[System.Runtime.CompilerServices.SpecialName]
		internal float GetCenterX()
		{
			return (this.GetLeft() + (this.GetWidth() / 2f));
		}

		/// <summary>
		/// Real width from model width
		/// </summary>
		/// <param name="isHorizontal"></param>
		/// <param name="seriesCount"></param>
		/// <param name="depthPlot"></param>
		/// <returns></returns>
		internal float ComputeBarWidth(bool isHorizontal, int seriesCount, int depthPlot)
		{
			// GapWidth is a percentage of one bar width. Example: width 300, 3 series, depthPlot
			// 1, GapWidth 150 gives 100 / 2.5 = 40.
			float f = this.chart.GapWidth / 100f;
			float width = 0f;
			if (isHorizontal)
			{
				// Horizontal bars share the height instead of the width. A seriesCount of 0 gives
				// a float infinity rather than an exception.
				width = this.GetHeight() / ((float) seriesCount);
			}
			else
			{
				width = this.GetWidth() / ((float) seriesCount);
			}
			return (width / (((float) depthPlot) + f));
		}

		/// <summary>
		/// Real depth of one serie from model depth
		/// </summary>
		/// <returns></returns>
		internal float ComputeDepth()
		{
			// GapDepth is a percentage of one series depth. Example: depth 120, GapDepth 50 gives
			// 120 / 1.5 = 80.
			float fr = this.chart.GapDepth / 100f;
			return (this.GetDepth() / (1f + fr));
		}

		/// <summary>
		/// The bottom edge of the box: Y is stored as the bottom, not the top.
		/// </summary>
		internal float GetBottom()
		{
			return this.top;
		}

		internal void SetBottom(float value)
		{
			this.top = value;
		}

		internal void SetY(float value)
		{
			this.top = value;
		}

		internal void SetX(float value)
		{
			this.left = value;
		}

		/// <summary>
		/// The point the 3-D box turns about: the middle of its bottom edge.
		/// </summary>
		internal float GetCenterY()
		{
			return this.top;
		}

		internal float GetMidX()
		{
			return this.GetCenterX();
		}

		/// <summary>
		/// Where the category scale starts on the X axis.
		/// </summary>
		internal float GetOriginX()
		{
			return this.left;
		}

		internal float GetBarWidth(bool isHorizontal, int seriesCount, int depthPlot)
		{
			return this.ComputeBarWidth(isHorizontal, seriesCount, depthPlot);
		}

		internal float GetBandWidth(bool isHorizontal, int seriesCount, int depthPlot)
		{
			return this.ComputeBarWidth(isHorizontal, seriesCount, depthPlot);
		}

		/// <summary>
		/// The room in front of (and behind) one series' depth.
		/// </summary>
		internal float GetMargin()
		{
			return (this.GetDepth() - this.ComputeDepth()) / 2f;
		}

		/// <summary>
		/// Moves the rectangle (a label) so that it lies inside the plot area, as far as it fits.
		/// </summary>
		internal void ClampToBounds(ref RectangleF bounds)
		{
			Rectangle area = this.Frame.InnerBounds;
			if (bounds.Right > area.Right)
			{
				bounds.X = area.Right - bounds.Width;
			}
			if (bounds.Bottom > area.Bottom)
			{
				bounds.Y = area.Bottom - bounds.Height;
			}
			if (bounds.X < area.X)
			{
				bounds.X = area.X;
			}
			if (bounds.Y < area.Y)
			{
				bounds.Y = area.Y;
			}
		}

		internal ChartModel GetChart()
		{
			return this.chart;
		}

		// The plot area's frame, which the layout places and draws: its bounds, manual layout,
		// fill, border and font.
		private BarFill Frame
		{
			get { return this.chart.GetFrame(); }
		}

		internal ref Rectangle Bounds => ref this.chart.GetFrame().Bounds;

		internal ref Rectangle position => ref this.chart.GetFrame().Bounds;

		internal ref Rectangle LayoutRect => ref this.chart.GetFrame().Bounds;

		internal ref Rectangle InnerBounds => ref this.chart.GetFrame().InnerBounds;

		internal Rectangle DrawBounds
		{
			get { return this.Frame.InnerBounds; }
		}

		private Rectangle dataPointArea;

		/// <summary>
		/// The rectangle the data points (a pie) are drawn in; the inner bounds until a layout
		/// sets it.
		/// </summary>
		internal Rectangle AreaOfDataPoints
		{
			get { return this.dataPointArea.IsEmpty ? this.Frame.InnerBounds : this.dataPointArea; }
			set { this.dataPointArea = value; }
		}

		internal int X { get { return this.Frame.X; } set { this.Frame.X = value; } }

		internal int Y { get { return this.Frame.Y; } set { this.Frame.Y = value; } }

		internal int Width { get { return this.Frame.Width; } set { this.Frame.Width = value; } }

		internal int Height { get { return this.Frame.Height; } set { this.Frame.Height = value; } }

		internal Rectangle GetOuterRectangle()
		{
			return this.Frame.GetLocation();
		}

		internal int GetInnerX() { return this.Frame.GetInnerLeft(); }

		internal int GetInnerY() { return this.Frame.GetInnerTop(); }

		internal int GetInnerWidth() { return this.Frame.GetInnerWidth(); }

		internal int GetInnerHeight() { return this.Frame.GetInnerHeight(); }

		internal bool IsAutomatic() { return this.Frame.IsAutoLayout(); }

		internal bool IsAutoLayout() { return this.Frame.IsAutoLayout(); }

		internal bool IsSizeAutomatic() { return this.Frame.IsAutoLayout(); }

		internal bool IsHidden() { return this.Frame.IsHidden(); }

		internal bool IsCollapsed() { return this.Frame.IsCollapsed(); }

		internal bool IsTooSmall() { return this.Frame.IsCollapsed(); }

		internal ChartFrameFormatting.FrameFont GetFont() { return this.Frame.GetFont(); }

		internal ChartLineFormat GetBorder() { return this.Frame.GetBorder(); }

		internal FillStyle GetFill() { return this.Frame.GetFill(); }

		/// <summary>
		/// Leaves the plot area unfilled.
		/// </summary>
		internal void ClearFill()
		{
			this.Frame.GetFill().Formatting = FormattingMode.None;
		}

		/// <summary>
		/// Works out the inner rectangle of the plot area from its bounds.
		/// </summary>
		internal void CalculateLayout()
		{
			this.Frame.CalculateInnerRectangle();
		}

		/// <summary>
		/// Makes the inner rectangle square about its centre (for pies).
		/// </summary>
		internal void FitToSquare()
		{
			this.Frame.CalculateInnerRectangle();
			Rectangle inner = this.Frame.InnerBounds;
			int side = Math.Min(inner.Width, inner.Height);
			this.Frame.InnerBounds = new Rectangle(inner.X + (inner.Width - side) / 2, inner.Y + (inner.Height - side) / 2, side, side);
		}

		/// <summary>
		/// Whether a series of the chart shows data labels.
		/// </summary>
		internal bool HasLabels()
		{
			System.Collections.ArrayList list = this.chart.GetSeries().GetSeriesList();
			foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries series in list)
			{
				if (series.HasDataLabels())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Whether the 3-D view keeps the axes at right angles (no perspective).
		/// </summary>
		internal bool RightAngleAxes = true;

		internal bool IsRightAngleAxes()
		{
			return this.RightAngleAxes;
		}

		~AxisExtent()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			// The object is already disposed, so the finalizer is not needed.
			GC.SuppressFinalize((object) this);
		}

		protected virtual void Dispose(bool bDisposing)
		{
			if (!this.disposed)
			{
				// The fill is disposed only on an explicit Dispose. The finalizer path leaves
				// other managed objects alone. The border format is never disposed here.
				if (bDisposing && (this.areaFormat != null))
				{
					this.areaFormat.Dispose();
				}
				// This flag makes repeated Dispose calls do nothing.
				this.disposed = true;
			}
		}
	}
}
