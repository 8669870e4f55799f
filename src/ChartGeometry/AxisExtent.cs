using System;
using System.Drawing;
using v9nHdikWTV42FAhiJbO;
using HZJSnQboMpL81rGt5gq;
using gOPjxLb31FEK4U03Hrf;
using TFlg6Db2eDxWlggS4Hu;
using Regions;
using RcaIZ6bH0BVjUKVvUh5;
using Bp0ImUGlbDQC2W87aK7;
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
		private BarFormat borderFormat;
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
			this.borderFormat = new BarFormat(chart);
			this.areaFormat = new FillStyle(chart, this, DataPointFormatting.FillKind.PlotArea);
			// New extents default to a white fill and a black border.
			this.Area.Formatting = FormattingMode.IncludeMatchingSeries;
			this.Area.ForegroundColor = Color.White;
			this.Border.Formatting = FormattingMode.IncludeMatchingSeries;
			this.Border.Color = Color.Black;
		}

		[System.Runtime.CompilerServices.SpecialName
		]
        internal BarFormat GetBorderFormat()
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
