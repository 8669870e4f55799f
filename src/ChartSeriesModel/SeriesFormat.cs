/*
 * Keeps the formatting state of a series, chart group or chart point: smooth and 3-D bubble
 * settings mirrored in Flags bits, a bar shape, and lazily created area, line, marker and data
 * point objects. Get* methods create a missing sub-object, seeding it from what the owning series'
 * group already holds through method_3(), while Peek* methods return the field as is, possibly
 * null. ApplyChartType fills in chart-type defaults, and CopyFrom clones another format.
 */
using System;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using Model;
using SeriesPoints;

namespace ChartSeriesModel
{
	internal class SeriesFormat
	{
		internal void CopyFrom(SeriesFormat a)
		{
			// Copying runs only when this check is true. Sub-objects missing in the source leave
			// this format's own ones untouched, and present ones are first created through Ensure*
			// (which may seed them from the group) and then overwritten. RawData, DataFormatFlag
			// and InvertNegative are not copied.
			if (Resources2.FeatureFlags.iew(21764))
			{
				this.Flags = a.Flags;
				this.threeDBubble = a.threeDBubble;
				this.smooth = a.smooth;
				this.autoFit = a.autoFit;
				this.barShape = a.barShape;
				this.ShapeOverridden = a.ShapeOverridden;
				this.dirty = a.dirty;
				if (a.area != null)
				{
					this.EnsureArea();
					this.area.CopyFrom(a.area);
				}
				if (a.line != null)
				{
					this.EnsureLine();
					this.line.CopyFrom(a.line);
				}
				if (a.marker != null)
				{
					this.EnsureMarker();
					this.marker.btr(a.marker);
				}
				if (a.dataPoint != null)
				{
					// A new index owned by this format replaces any existing one; only the number
					// is copied across.
					this.dataPoint = new DataPointIndex(this);
					this.dataPoint.CopyFrom(a.dataPoint);
				}
			}
		}

		private void EnsureArea()
		{
			if (this.area == null)
			{
				this.area = new Area(this.GetChart(), this);
				// Only a series owner is seeded: the new area copies the area that its group's
				// method_3() result already has, and nothing is created there because PeekArea
				// doesn't create.
				if (this.owner != null && this.owner is Series)
				{
					Series series = (Series)this.owner;
					ChartGroup chart3DType = series.GetChartGroup();
					if (chart3DType != null && chart3DType.method_3() != null)
					{
						Area parentArea = chart3DType.method_3().PeekArea();
						if (parentArea != null)
						{
							this.area.CopyFrom(parentArea);
						}
					}
				}
			}
		}

		private void EnsureLine()
		{
			if (this.line == null)
			{
				this.line = new Line(this.GetChart(), this);
				if (this.owner != null && this.owner is Series)
				{
					Series series = (Series)this.owner;
					ChartGroup chart3DType = series.GetChartGroup();
					if (chart3DType != null && chart3DType.method_3() != null)
					{
						Line parentLine = chart3DType.method_3().PeekLine();
						if (parentLine != null)
						{
							this.line.CopyFrom(parentLine);
						}
					}
				}
			}
		}

		private void EnsureMarker()
		{
			if (this.marker == null)
			{
				// Unlike area and line, the marker is built from the owner itself rather than from
				// GetChart().
				this.marker = new Marker(this.owner, this);
				if (this.owner != null && this.owner is Series)
				{
					Series series = (Series)this.owner;
					ChartGroup chart3DType = series.GetChartGroup();
					if (chart3DType != null && chart3DType.method_3() != null)
					{
						Marker parentMarker = chart3DType.method_3().PeekMarker();
						if (parentMarker != null)
						{
							this.marker.btr(parentMarker);
						}
					}
				}
			}
		}

		internal void ApplyChartType()
		{
			// Nothing is applied when this check is true; types not listed below also leave the
			// format unchanged.
			if (Resources2.FeatureFlags.iew(21768))
			{
				return;
			}
			switch (this.GetChartType())
			{
			case ChartType.Pie:
				// Pie gets an index set to 0, which also clears the dirty state through SetIndex.
				this.dataPoint = new DataPointIndex(this);
				this.dataPoint.SetIndex(0);
				return;
			case ChartType.Scatter:
				// Plain scatter hides its line and passes the type to the marker's btq.
				this.GetLine().IsVisible = false;
				this.GetMarker().btq(this.GetChartType());
				return;
			case ChartType.ScatterConnectedByCurvesWithDataMarker:
			case ChartType.ScatterConnectedByCurvesWithoutDataMarker:
				// Curved scatter types set both the smooth field and Flags bit 2, then make sure a
				// line exists.
				this.smooth = true;
				this.SetSmoothFlag(true);
				this.EnsureLine();
				this.GetMarker().btq(this.GetChartType());
				return;
			case ChartType.ScatterConnectedByLinesWithoutDataMarker:
				this.EnsureLine();
				this.GetMarker().btq(this.GetChartType());
				return;
			case ChartType.Line:
			case ChartType.LineStacked:
			case ChartType.Line100PercentStacked:
			case ChartType.Radar:
				this.GetMarker().btq(this.GetChartType());
				return;
			case ChartType.Doughnut:
			case ChartType.PieExploded:
			case ChartType.DoughnutExploded:
			case ChartType.Pie3DExploded:
				// These types get an index left at its constructor value of 25, without clearing
				// the dirty state.
				this.dataPoint = new DataPointIndex(this);
				return;
			case ChartType.Bubble:
				this.EnsureLine();
				this.GetMarker().btq(this.GetChartType());
				return;
			case ChartType.Bubble3D:
				// 3-D bubbles set the field and Flags bit 1 and need both a line and an area.
				this.threeDBubble = true;
				this.SetThreeDBubbleFlag(true);
				this.EnsureLine();
				this.EnsureArea();
				this.GetMarker().btq(this.GetChartType());
				return;
			}
		}

		internal void ClearDirty(object a)
		{
			this.dirty = false;
		}

		/// <summary>
		/// True from construction until SetSmooth, SetThreeDBubble, SetAutoFit, ClearDirty,
		/// SetDirty(false) or SetIndex on this format's point index clears it.
		/// </summary>
		internal bool IsDirty()
		{
			return this.dirty;
		}

		/// <summary>
		/// The extension block of the format as the binary file held it (written back inside a
		/// layout block after the series' records).
		/// </summary>
		internal byte[] h1esUiFCb
		{
			get { return this.RawData; }
			set { this.RawData = value; }
		}

		/// <summary>
		/// The data format record's flag bit as read; written back with the series' data format.
		/// </summary>
		internal bool DataFormatFlag;

		internal void SetDirty(bool a)
		{
			this.dirty = a;
		}

		internal ChartType GetChartType()
		{
			// Series owners report their own Type and group owners method_11(); any other owner,
			// such as a chart point, or null counts as Column.
			if (this.owner is Series)
			{
				return ((Series)this.owner).Type;
			}
			if (this.owner is ChartGroup)
			{
				return ((ChartGroup)this.owner).method_11();
			}
			return ChartType.Column;
		}

		public Bar3DShapeType GetBarShape()
		{
			// An explicit shape wins; otherwise 3-D bar and column types give Box and cone,
			// cylinder and pyramid types their matching shape, e.g. CylinderStacked gives
			// Cylinder, and any other type falls back to the stored value.
			if (this.ShapeOverridden)
			{
				return this.barShape;
			}
			switch (this.GetChartType())
			{
			case ChartType.Bar3DClustered:
			case ChartType.Bar3DStacked:
			case ChartType.Bar3D100PercentStacked:
			case ChartType.Column3D:
			case ChartType.Column3DClustered:
			case ChartType.Column3DStacked:
			case ChartType.Column3D100PercentStacked:
				return Bar3DShapeType.Box;
			case ChartType.Cone:
			case ChartType.ConeStacked:
			case ChartType.Cone100PercentStacked:
			case ChartType.ConicalBar:
			case ChartType.ConicalBarStacked:
			case ChartType.ConicalBar100PercentStacked:
			case ChartType.ConicalColumn3D:
				return Bar3DShapeType.ConeToPoint;
			case ChartType.Cylinder:
			case ChartType.CylinderStacked:
			case ChartType.Cylinder100PercentStacked:
			case ChartType.CylindricalBar:
			case ChartType.CylindricalBarStacked:
			case ChartType.CylindricalBar100PercentStacked:
			case ChartType.CylindricalColumn3D:
				return Bar3DShapeType.Cylinder;
			case ChartType.Pyramid:
			case ChartType.PyramidStacked:
			case ChartType.Pyramid100PercentStacked:
			case ChartType.PyramidBar:
			case ChartType.PyramidBarStacked:
			case ChartType.PyramidBar100PercentStacked:
			case ChartType.PyramidColumn3D:
				return Bar3DShapeType.PyramidToPoint;
			}
			return this.barShape;
		}

		public void SetBarShape(Bar3DShapeType a)
		{
			// Non-volumetric types ignore the request; ForceBarShape sets the shape without this
			// check.
			if (ChartCollection.IsVolumetricType(this.GetChartType()))
			{
				this.ShapeOverridden = true;
				this.barShape = a;
			}
		}

		internal void ForceBarShape(Bar3DShapeType a)
		{
			this.ShapeOverridden = true;
			this.barShape = a;
		}

		internal Bar3DShapeType GetStoredBarShape()
		{
			return this.barShape;
		}

		internal SeriesFormat(object a)
		{
			Runtime3.Bootstrap.Initialize();
			this.dirty = true;
			this.owner = a;
		}

		internal Area GetArea()
		{
			this.EnsureArea();
			return this.area;
		}

		internal Line GetLine()
		{
			this.EnsureLine();
			return this.line;
		}

		internal Line PeekLine()
		{
			return this.line;
		}

		internal Area PeekArea()
		{
			return this.area;
		}

		internal DataPointIndex GetDataPoint()
		{
			return this.dataPoint;
		}

		internal Marker GetMarker()
		{
			this.EnsureMarker();
			return this.marker;
		}

		internal Marker PeekMarker()
		{
			return this.marker;
		}

		internal DataPointIndex EnsureDataPoint()
		{
			if (this.dataPoint == null)
			{
				this.dataPoint = new DataPointIndex(this);
			}
			return this.dataPoint;
		}

		internal bool IsSmooth()
		{
			return this.smooth;
		}

		internal void SetSmooth(bool a)
		{
			this.smooth = a;
			// Bit 2 is set whether a is true or false, unlike SetSmoothFlag, which clears it for
			// false; SetThreeDBubble does the same with bit 1.
			this.Flags |= 2;
			this.SetDirty(false);
		}

		internal bool HasSmoothFlag()
		{
			return (this.Flags & 2) != 0;
		}

		internal void SetSmoothFlag(bool a)
		{
			if (a)
			{
				this.Flags |= 2;
				return;
			}
			// 65533 keeps every 16-bit bit except value 2.
			this.Flags &= 65533;
		}

		internal bool GetThreeDBubble()
		{
			return this.threeDBubble;
		}

		internal void SetThreeDBubble(bool a)
		{
			this.threeDBubble = a;
			this.Flags |= 1;
			this.SetDirty(false);
		}

		internal bool HasThreeDBubbleFlag()
		{
			return (this.Flags & 1) != 0;
		}

		internal void SetThreeDBubbleFlag(bool a)
		{
			if (a)
			{
				this.Flags |= 1;
				return;
			}
			this.Flags &= 65534;
		}

		internal bool GetAutoFit()
		{
			return this.autoFit;
		}

		internal void SetAutoFit(bool a)
		{
			this.autoFit = a;
			this.SetDirty(false);
		}

		internal Chart GetChart()
		{
			// Walks up from the owner to its chart; a null or unrecognized owner gives null, which
			// the Area and Line constructors then receive.
			if (this.owner == null)
			{
				return null;
			}
			if (this.owner is ChartPoint)
			{
				return ((ChartPoint)this.owner).method_0().OcVin2ErS().tw5tRgp93();
			}
			if (this.owner is Series)
			{
				return ((Series)this.owner).OcVin2ErS().tw5tRgp93();
			}
			if (this.owner is ChartGroup)
			{
				return ((ChartGroup)this.owner).method_0().GetChart();
			}
			return null;
		}

		internal byte[] RawData;

		private Area area;

		private Line line;

		private Marker marker;

		private DataPointIndex dataPoint;

		private bool smooth;

		private bool threeDBubble;

		internal bool InvertNegative;

		private object owner;

		private bool dirty;

		internal bool ShapeOverridden;

		private Bar3DShapeType barShape;

		/// <summary>
		/// Bit value 1 mirrors the 3-D bubble setting and bit value 2 the smooth setting; CopyFrom
		/// carries all bits over.
		/// </summary>
		internal ushort Flags;

		private bool autoFit;
	}
}
