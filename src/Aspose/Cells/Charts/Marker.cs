/*
 * Holds the formatting of a chart marker (symbol style, size, border line and fill area) for a
 * series, point or chart group owner. Border, area and shape properties are created lazily from
 * the series format's chart on first read, while GetBorder and GetArea return them without
 * creating them. Setters store their value and then call Invalidate to signal the series format.
 * Most then run UpdateAutomaticMarkerStyle, which swaps an Automatic style for a concrete symbol
 * chosen from the owning series. CopyFrom clones another marker's state into fresh objects bound
 * to this marker.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Aspose.Cells.Drawing;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents marker on a chart series.
    /// </summary>
    [ComVisible(true)]
    public class Marker
    {
        /// <summary>
        /// Null until first read through Border or copied from a marker that has one;
        /// GetBorderFormatting treats null as Automatic.
        /// </summary>
        private Line _border;
        private Area _area;
        private ChartMarkerType _markerStyle;
        private int _markerSize;
        /// <summary>
        /// Starts true and is cleared by any assignment to MarkerSize, including the one made in
        /// CopyFrom.
        /// </summary>
        internal bool sizeAutomatic;
        /// <summary>
        /// May be a ChartPoint, a Series or a chart group; GetChart and UpdateAutomaticMarkerStyle
        /// branch on its runtime type.
        /// </summary>
        private object _owner;
        private ChartSeriesModel.SeriesFormat _seriesFormat;
        private ShapePropertyCollection _shapeProperties;

        /// <summary>
        /// The default size depends on the workbook: if the workbook reports an extended grid the
        /// size is 7, otherwise 5, and a null chart keeps 5. Only the size is set here; the style
        /// stays at the enum's default value.
        /// </summary>
        internal Marker(object owner, ChartSeriesModel.SeriesFormat seriesFormat)
        {
            _markerSize = 5;
            sizeAutomatic = true;
            _owner = owner;
            _seriesFormat = seriesFormat;
            Chart chart;
            chart = seriesFormat.GetChart();
            if (chart != null)
                if (chart.GetWorksheets().GetWorkbook().IsExtendedGrid())
                    _markerSize = 7;
                else
                    _markerSize = 5;
        }

        internal void SetDefaultMarkerForType(ChartType chartType)
        {
            // Only the line, stacked line, radar and marker-less scatter types get a None style;
            // for every other type the marker is left unchanged. Setting MarkerStyle to None also
            // creates the border and area and switches both off.
            switch (chartType)
            {
                case ChartType.Line:
                case ChartType.LineStacked:
                case ChartType.Line100PercentStacked:
                case ChartType.Radar:
                case ChartType.ScatterConnectedByCurvesWithoutDataMarker:
                case ChartType.ScatterConnectedByLinesWithoutDataMarker:
                    MarkerStyle = ChartMarkerType.None;
                    Invalidate();
                    break;
            }
        }

        internal void CopyFrom(Marker marker)
        {
            // When the feature check for this number returns true, nothing is copied and the
            // marker keeps its own state.
            if (Resources2.FeatureFlags.iew(5312))
                return;
            // The style field is set directly, so the MarkerStyle setter's side effects on border
            // and area don't run. The size goes through MarkerSize, so it is range checked, clears
            // sizeAutomatic and may rewrite an Automatic style.
            _markerStyle = marker._markerStyle;
            MarkerSize = marker.MarkerSize;
            if (marker._border != null)
            {
                // New Line, Area and shape-property objects are built with this marker as owner
                // and then filled, so the two markers share no formatting objects. Parts that are
                // null on the source are left as they are here.
                _border = new Line(_seriesFormat.GetChart(), this);
                _border.CopyFrom(marker._border);
            }

            if (marker._area != null)
            {
                _area = new Area(_seriesFormat.GetChart(), this);
                _area.CopyFrom(marker._area);
            }

            if (marker._shapeProperties == null)
                return;
            _shapeProperties = new ShapePropertyCollection(_seriesFormat.GetChart(), this, ChartElementKind.ShapeOwnerKind.Marker);
            _shapeProperties.CopyProperties(marker._shapeProperties);
        }

        internal void btq(ChartType chartType)
        {
            SetDefaultMarkerForType(chartType);
        }

        internal void btr(Marker marker)
        {
            CopyFrom(marker);
        }

        /// <summary>
        /// The border (foreground) formatting and colour, and the fill (background) formatting and
        /// colour, as the marker record writes them.
        /// </summary>
        internal FormattingType h3cnPAq0I()
        {
            return GetBorderFormatting();
        }

        internal Color QeWO0WSMG()
        {
            return GetBorderColor();
        }

        internal FormattingType rhblnHHfE()
        {
            return GetAreaFormatting();
        }

        internal Color bts()
        {
            return GetAreaColor();
        }

        /// <summary>
        /// Reports each change by calling the series format's ClearDirty with null; every setter
        /// below calls this before UpdateAutomaticMarkerStyle.
        /// </summary>
        internal void Invalidate()
        {
            _seriesFormat.ClearDirty(null);
        }

        /// <summary>
        /// Unlike the Area and Border properties, these accessors never create the object, so they
        /// return null when it has not been made.
        /// </summary>
        internal Area GetArea()
        {
            return _area;
        }

        internal Line GetBorder()
        {
            return _border;
        }

        /// <summary>
        /// Gets border of the marker.
        /// </summary>
        public Line Border
        {
            get
            {
                // Lazy creation binds the line to the series format's chart, not to the chart that
                // GetChart resolves from the owner.
                if (_border == null)
                    _border = new Line(_seriesFormat.GetChart(), this);
                return _border;
            }
        }

        /// <summary>
        /// Gets area of the marker.
        /// </summary>
        public Area Area
        {
            get
            {
                if (_area == null)
                    _area = new Area(_seriesFormat.GetChart(), this);
                return _area;
            }
        }

        /// <summary>
        /// Gets or sets marker style of the chart marker.
        /// </summary>
        public ChartMarkerType MarkerStyle
        {
            get { return _markerStyle; }
            set
            {
                _markerStyle = value;
                Invalidate();

                // Only None and Automatic touch the border and area, and reading Border and Area
                // here creates them if needed. Any other symbol leaves their formatting as it was.
                switch (value)
                {
                    case ChartMarkerType.None:
                        Border.SetFillType(ChartLineFillKinds.LineFillKind.None);
                        Area.Formatting = FormattingType.None;
                        return;

                    case ChartMarkerType.Automatic:
                        Border.SetFillType(ChartLineFillKinds.LineFillKind.Automatic);
                        Area.Formatting = FormattingType.Automatic;
                        return;
                }
            }
        }

        /// <summary>
        /// Stores the style without invalidating and without changing the border or area.
        /// </summary>
        internal void SetMarkerStyle(ChartMarkerType t)
        {
            _markerStyle = t;
        }

        /// <summary>
        /// Gets or sets size of the marker symbol.
        /// </summary>
        public int MarkerSize
        {
            get { return _markerSize; }
            set
            {
                // Accepts 2 through 72 inclusive: 72 is stored, while 1 or 73 throws before any
                // state changes.
                if (value < 2 || value > 72)
                    throw new ArgumentException(Resources2.FeatureFlags.IUuZohKNx(189444));
                _markerSize = value;
                Invalidate();

                // The size is stored and invalidated before an Automatic style is resolved, and
                // sizeAutomatic is cleared last.
                UpdateAutomaticMarkerStyle();
                sizeAutomatic = false;
            }

        }

        /// <summary>
        /// Gets the point marker border color.
        /// </summary>
        internal Color GetBorderColor()
        {
            return Border.Color;
        }

        /// <summary>
        /// Sets the point marker border color.
        /// </summary>
        internal void SetBorderColor(Color value)
        {
            // Setting a colour also forces a Custom line fill, so the border no longer follows
            // automatic formatting.
            Border.Color = value;
            Border.SetFillType(ChartLineFillKinds.LineFillKind.Custom);
            Invalidate();

            UpdateAutomaticMarkerStyle();
        }

        /// <summary>
        /// Gets format type of marker border.
        /// </summary>
        internal FormattingType GetBorderFormatting()
        {
            // A border that was never created, or whose fill type matches none of the three cases,
            // reports Automatic.
            if (_border != null)
                switch (_border.GetFillType())
                {
                    case ChartLineFillKinds.LineFillKind.Automatic:
                        return FormattingType.Automatic;

                    case ChartLineFillKinds.LineFillKind.Custom:
                        // A Custom fill is reported as Automatic when its colour is automatic.
                        if (!_border.mQsr13mbx.IsAutomatic())
                            return FormattingType.Custom;
                        else
                            return FormattingType.Automatic;

                    case ChartLineFillKinds.LineFillKind.None:
                        return FormattingType.None;
                }
            return FormattingType.Automatic;
        }

        /// <summary>
        /// Sets format type of marker border.
        /// </summary>
        internal void SetBorderFormatting(FormattingType value)
        {
            // Custom and any unlisted value fall to the default case and give a Custom fill.
            // Automatic also sets the inverted flag on the line's mQsr13mbx member.
            switch (value)
            {
                default:
                    Border.SetFillType(ChartLineFillKinds.LineFillKind.Custom);
                    break;

                case FormattingType.Automatic:
                    Border.SetFillType(ChartLineFillKinds.LineFillKind.Automatic);
                    Border.mQsr13mbx.SetInvertedFlag(true);
                    break;

                case FormattingType.None:
                    Border.SetFillType(ChartLineFillKinds.LineFillKind.None);
                    break;
            }
            Invalidate();

            UpdateAutomaticMarkerStyle();
        }

        /// <summary>
        /// Gets the point marker foreground color.
        /// </summary>
        internal Color GetAreaColor()
        {
            return Area.ForegroundColor;
        }

        /// <summary>
        /// Sets the point marker foreground color.
        /// </summary>
        internal void SetAreaColor(Color value)
        {
            // As with the border, assigning a colour switches the fill to Custom formatting.
            Area.ForegroundColor = value;
            Area.Formatting = FormattingType.Custom;
            Invalidate();

            UpdateAutomaticMarkerStyle();
        }

        /// <summary>
        /// Gets format type of marker fill.
        /// </summary>
        internal FormattingType GetAreaFormatting()
        {
            return Area.Formatting;
        }

        /// <summary>
        /// Sets format type of marker fill.
        /// </summary>
        internal void SetAreaFormatting(FormattingType value)
        {
            Area.Formatting = value;
            Invalidate();

            UpdateAutomaticMarkerStyle();
        }

        /// <summary>
        /// Walks from the owner to its chart by a different path for each owner type; a null owner
        /// or any other type gives null.
        /// </summary>
        internal Chart GetChart()
        {
            if (_owner == null)
                return null;
            else if (_owner is ChartPoint)
                return ((ChartPoint)_owner).method_0().OcVin2ErS().tw5tRgp93();
            else if (_owner is Series)
                return ((Series)_owner).OcVin2ErS().tw5tRgp93();
            else if (_owner is Model.ChartGroup)
                return ((Model.ChartGroup)_owner).method_0().GetChart();

            return null;


        }

        private void UpdateAutomaticMarkerStyle()
        {
            // Continues only when the feature check for this number returns true and the current
            // style is Automatic; otherwise the style is kept.
            if (!Resources2.FeatureFlags.iew(5316))
                return;
            if (_markerStyle != ChartMarkerType.Automatic)
                return;

            // Non-series owners use index 2, which gives Diamond. For a series, btj() modulo 9
            // plus 2 gives 2 through 10 for non-negative values: 4 gives 6 (SquareStar), and 9
            // gives 2 (Diamond). An index outside the listed cases, such as one from a negative
            // value, gives None.
            int index = 2;
            if (_owner is Series)
                index = ((Series)_owner).btj() % 9 + 2;

            switch (index)
            {
                default:
                    _markerStyle = ChartMarkerType.None;
                    break;
                case 3:
                    _markerStyle = ChartMarkerType.Square;
                    break;
                case 4:
                    _markerStyle = ChartMarkerType.Triangle;
                    break;
                case 5:
                    _markerStyle = ChartMarkerType.SquareX;
                    break;
                case 6:
                    _markerStyle = ChartMarkerType.SquareStar;
                    break;
                case 7:
                    _markerStyle = ChartMarkerType.Circle;
                    break;
                case 8:
                    _markerStyle = ChartMarkerType.SquarePlus;
                    break;
                case 9:
                    _markerStyle = ChartMarkerType.Dot;
                    break;
                case 10:
                    _markerStyle = ChartMarkerType.Dash;
                    break;
                case 2:
                    _markerStyle = ChartMarkerType.Diamond;
                    break;
            }
        }

        /// <summary>
        /// Created on first request with the Marker owner kind, then kept for later calls and
        /// copied by CopyFrom.
        /// </summary>
        internal ShapePropertyCollection GetShapeProperties()
        {
            if (_shapeProperties == null)
                _shapeProperties = new ShapePropertyCollection(_seriesFormat.GetChart(), this, ChartElementKind.ShapeOwnerKind.Marker);
            return _shapeProperties;
        }
    }
}
