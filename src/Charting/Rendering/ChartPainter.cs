/*
 * Paints and measures a chart's data table: a header row of category labels across the plot width,
 * value rows built from the category levels, and one row per legend entry that shows the series
 * name, an optional legend key and one formatted value per data point. MeasureDataTable wraps each
 * series name and stores its padded size in series.Bt9B4TrlI, and PaintDataTable later reads those
 * stored sizes for every row height and separator position, so it must run first.
 * MeasureDataTableHeight sizes the header and value rows with MeasureValueRow, which DrawValueRows
 * also uses when painting. PaintDataTable drives the painting and calls DrawLegendKey per row and
 * DrawValueRows once, which in turn calls DrawSubColumnLines.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using ChartArea = Charting.DataTables.ChartDataTableHost;
using ChartAxisModel;
using DataPointLabelLists;
using DataPoint = Trees.DataPoint;
using ChartLabelFormatting;

namespace Charting.Rendering
{
    using AxisRendering;
    using Brushes;
    using Charting.DataLabels;
    using Charting.Pens;
    using TextMeasurement;
    using ChartMarkerStyles;
    using LegendEntryItems;
    using AxisLayoutMath;
    using fDPgJkmLGEEJkdOmjIV;
    using LegendEntryLists;
    using K4Ld4pbvwoO4Bpf2Sna;
    using lJxfrVbuTdQpXeuJ2G7;
    using mnuX5qtiU3hsUsdCJG8;
    using UPUKWvmni3GL82M7IRb;
    using ChartRenderModels;
    using YK30tDkiKuk6xm1ypoE;
    
    
    /// <summary>
    /// A set of static methods that paint and measure the data table of a chart
    /// </summary>
    internal struct ChartPainter {
        
        /// <summary>
        /// Draws the data table.
        /// </summary>
        /// <param name="graphics">Device graphics</param>
        /// <param name="area">Chart area object</param>
        /// <param name="option">Option passed on when collecting the data tables</param>
        internal static void PaintDataTable(RenderTargets.RenderContext graphics, ChartArea area, bool option) {
            // Nothing is painted unless the table is shown and method_8().fh7Pb4I6t() is false, so
            // the text rendering hint is also left untouched in that case.
            if (area.GetChart().IsDataTableShown && !area.GetChart().method_8().fh7Pb4I6t())
            {
                ChartModel model = area.GetChart();
                // The current hint is saved before the switch to anti-aliasing so the same
                // method_3() check at the end can put it back.
                TextRenderingHint originalHint = model.GetRenderContext().GetTextRenderingHint();
                if(model.method_3().method_1().method_3())
                    model.GetRenderContext().SetTextRenderingHint(TextRenderingHint.AntiAlias);
                //deicide if plot order reversed
                bool isPlotOrderReversed=model.method_1().IsPlotOrderReversed;
                
                //get chart content rectangle (i.e. the plot are)
                int x=area.Bounds.X;
                // The table's left column of series names sits outside the plot area: tableRect
                // starts labelSize.Width to the left of x and is that much wider, e.g. x=100 and a
                // label width of 60 give tableRect.X=40.
                int y=area.Bounds.Y;
                int width=area.Bounds.Width;
                Size labelSize = area.method_7();
                // The outline box spans the header height area.method_9() plus the name column
                // height from area.method_7(), and the series rows begin method_9() below y.
                int height = labelSize.Height + area.method_9();
                LabelPlacer.MeasureLabelArea(graphics, area.GetChart().method_6());
                //get number of data tables
                ArrayList dataTables = area.iKA8JYyb5().fh9ZDJdd9(true, option);
                Rectangle chartRect = new Rectangle(x,y,width,height);
                Rectangle tableRect = new Rectangle(x - labelSize.Width, y + area.method_9(), width + labelSize.Width, labelSize.Height);
                //if show outline, draw it
                if (area.IsOutlineShown)
                {
                    PenRenderer.DrawRectangleInt(graphics, chartRect, area.method_0());
                    PenRenderer.DrawRectangleInt(graphics, tableRect, area.method_0());
                }
                
                // These coordinates are reused by every line-drawing step that follows.
                float xStart,xEnd,yStart,yEnd;
                
                
                //draw the data table separation lines
                if(area.HasHorizontalLines)
                {
                    yStart=tableRect.Top;
                    // Separators go between rows, not below the last one: three rows with stored
                    // heights 20 and 25 for the first two give lines at Top+20 and Top+45.
                    for(int i=0;i<dataTables.Count-1;i++)
                    {
                        ChartLegendEntry curDataTable=(ChartLegendEntry)dataTables[i];
                        ChartSeries style=curDataTable.method_0();
                        xStart = tableRect.Left;
                        yStart = yStart+style.Bt9B4TrlI.Height;
                        xEnd = tableRect.Right;
                        yEnd = yStart;
                        PenRenderer.DrawLine(graphics, xStart, yStart, xEnd, yEnd, area.method_0());
                    }
                }
                
                //plot series num
                int seriesCount=model.method_7().Count;
                Font textFondForDrawing = area.Font;
                using(Brush textBrushForDrawing=new SolidBrush(area.FontColor))
                {
                    // Every column gets an equal share of the plot width, e.g. 400 pixels over 4
                    // columns gives 100 per column; the count comes from method_7().Count while
                    // the label text comes from GetPrimaryCategories().
                    float rectWidth=width/(float)seriesCount;
                    for(int sc=0;sc<seriesCount;sc++)
                    {
                        if (area.HasVerticalLines)
                        {
                            // Each column's left edge gets a line as tall as area.method_11(), the
                            // header height.
                            xStart = x + rectWidth * sc;
                            yStart = chartRect.Top;
                            xEnd = xStart;
                            yEnd = yStart + area.method_11();
                            PenRenderer.DrawLine(graphics, xStart, yStart, xEnd, yEnd, area.method_0());
                        }
                        
                        // With reversed plot order the labels are read from the end: 4 columns put
                        // category 3 in column 0 and category 0 in column 3.
                        int seriesNamesIndex=sc;
                        if(isPlotOrderReversed)
                            seriesNamesIndex=seriesCount-sc-1;
                        // A column index past the last category gets an empty label instead of an
                        // out-of-range read.
                        string labelText = seriesNamesIndex>model.method_7().GetPrimaryCategories().Count-1?"":((DataPoint)model.method_7().GetPrimaryCategories()[seriesNamesIndex]).GetValue().ToString();
                        // The label is pushed down by the padding and loses the same amount of
                        // height, so it stays inside the header cell.
                        RectangleF labelRect=new RectangleF(x+sc*rectWidth, y + area.GetPadding(), rectWidth, area.method_11() - area.GetPadding());
                        StringFormat sf=new StringFormat(StringFormat.GenericTypographic);
                        sf.LineAlignment=StringAlignment.Near;
                        sf.Alignment=StringAlignment.Center;
                        graphics.DrawString(labelText,textFondForDrawing,textBrushForDrawing,labelRect,sf);
                    }
                    //draw data values
                    ArrayList[] dataArrays = model.method_7().GetPrimaryCategoryLevels();
                    // Value rows are drawn only when there is at least one category level and at
                    // least one category, because ilist[0] is read directly.
                    if (dataArrays != null && dataArrays.Length > 0 && model.method_7().GetPrimaryCategories().Count > 0)
                    {
                        Axis2 config = model.method_1();
                        float padding = area.GetPadding();
                        IList ilist = dataArrays[0];
                        DataPoint iterm = (DataPoint)ilist[0];
                        string iresult = LabelFormatter.ctr(model.GetFormatSettings(), iterm.GetValue(), iterm.GetName(), iterm.IsEnabled());
                        TextMeasurer.MeasureRotatedFromSize(config.GetChart().GetRenderContext(), iresult, 0, textFondForDrawing, new Size(width, area.method_9()), TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
                        
                        float yCoordinate = y;
                        bool addPadding = false;
                        float yStartPoint=tableRect.Top;
                        float xStartPoint=0;
                        // DrawValueRows moves left when the plot order is reversed, so it starts
                        // from the right edge in that case and from the left edge otherwise.
                        if(!isPlotOrderReversed)
                            xStartPoint=chartRect.Left;
                        else xStartPoint=chartRect.Right;
                        // With addPadding false, DrawValueRows stacks rows upward from
                        // tableRect.Top, and its column lines start at y.
                        DrawValueRows(graphics, dataArrays, xStartPoint, yStartPoint, padding, addPadding, config, rectWidth, area, TextAlignments.TextAlignment.Center, yCoordinate, chartRect, false);
                    }
                    
                    // Running top of the current series row; it grows by each row's stored height
                    // at the end of the loop.
                    float tableTop = tableRect.Top;
                    for(int DataTableIndex=0;DataTableIndex<dataTables.Count;DataTableIndex++)
                    {
                        ChartLegendEntry table=(ChartLegendEntry)dataTables[DataTableIndex];
                        ChartSeries style=table.method_0();
                        
                        // The name text starts inside the row, inset by area.method_2()
                        // horizontally and by the padding vertically.
                        PointF startPoint = new PointF(tableRect.Left + area.method_2(), tableTop + area.GetPadding());
                        float labelWidth = style.Bt9B4TrlI.Width;
                        float labelHeight = style.Bt9B4TrlI.Height;
                        if(area.ShowLegendKeys)
                        {
                            // The key is placed at the key gap from the row's left edge, and the
                            // name is then shifted right and narrowed by the gap plus key width,
                            // matching what MeasureDataTable added to the stored width.
                            RectangleF colorRect = new RectangleF(tableRect.Left + area.GetKeyGap(), tableTop + area.GetPadding(), area.method_4(), area.ZksNttDJC());
                            DrawLegendKey(graphics, area, colorRect, style);
                            startPoint.X +=  area.GetKeyGap() + area.method_4();
                            labelWidth -= area.GetKeyGap() + area.method_4();
                        }
                        string txt = style.Name;
                        RectangleF txtRect = new RectangleF(startPoint.X, startPoint.Y, labelWidth, labelHeight);
                        StringFormat s = new StringFormat(StringFormat.GenericTypographic);
                        graphics.DrawString(txt,textFondForDrawing,textBrushForDrawing,txtRect,s);
                        
                        //draw the data
                        for(int seriesIndex=0;seriesIndex< style.method_10().Count;seriesIndex++)
                        {
                            //draw bar separation lines
                            if(area.HasVerticalLines && seriesIndex<style.method_10().Count-1)
                            {
                                // Right edge of cell seriesIndex: with 100-pixel columns, cell 1
                                // ends at x+200.
                                xStart = x + (seriesIndex + 1) * rectWidth;
                                yStart = tableTop;
                                xEnd = xStart;
                                yEnd = tableTop + style.Bt9B4TrlI.Height;
                                PenRenderer.DrawLine(graphics, xStart, yStart, xEnd, yEnd, area.method_0());
                            }
                            int index=seriesIndex;
                            // Reversed order reads points from the end while cells still fill from
                            // left to right, so the values line up with the reversed header
                            // labels.
                            if(isPlotOrderReversed)
                                index = style.method_10().Count - seriesIndex - 1;
                            ChartDataPoints.DataPoint point=style.method_10().crj(index);
                            // Points for which IsEmpty returns true are skipped, leaving their
                            // cell empty.
                            if (point.IsEmpty()) continue;
                            string iresult = point.GetNumberFormat();
                            bool ipadding = point.IsFormatLinked();
                            // The number format and its link flag from the point decide how YValue
                            // is turned into text.
                            txt = LabelFormatter.ctr(model.GetFormatSettings(), (object)point.YValue, iresult, ipadding);
                            // The cell loses the padding at the top and bottom of the stored row
                            // height.
                            RectangleF rect = new RectangleF(x+seriesIndex*rectWidth, tableTop + area.GetPadding(), rectWidth, style.Bt9B4TrlI.Height-2*area.GetPadding());
                            StringFormat sf=new StringFormat(StringFormat.GenericTypographic);
                            sf.Alignment=StringAlignment.Center;sf.LineAlignment=StringAlignment.Near;
                            graphics.DrawString(txt,textFondForDrawing,textBrushForDrawing,rect,sf);
                        }
                        //update next data table's drawing top coordinate
                        tableTop += style.Bt9B4TrlI.Height;
                    }
                }
                // Restores the hint saved at the start, under the same condition that changed it.
                if (model.method_3().method_1().method_3()) model.GetRenderContext().SetTextRenderingHint(originalHint);
            }
        }
        
        /// <summary>
        /// Calculates the height of the data table
        /// </summary>
        internal static int MeasureDataTableHeight(RenderTargets.RenderContext graphics, ChartArea area, Rectangle availableRect)
        {
            // The height of one line of sample text sets the cap used below, so header labels are
            // never more than two lines tall.
            Size maxSize = TextMeasurer.MeasureSingleLine(graphics, "Test", area.Font);
            int totalHeight = 0;
            Font font = area.Font;
            
            ChartModel iterm = area.GetChart();
            ArrayList dataClassesArray = iterm.method_7().GetPrimaryCategories();
            ArrayList[] dataArrays= iterm.method_7().GetPrimaryCategoryLevels();
            // Each category gets an equal share of the available width, and each cell gets up to
            // half the available height.
            float dataLabelWidth = ((float)availableRect.Width) / dataClassesArray.Count;
            SizeF dataLabelArea = new SizeF(dataLabelWidth, availableRect.Height / 2f);
            Size maxDatatLabelSize = new Size(0, 0);
            // With no categories, the placeholder text is measured instead, so the header still
            // gets a height.
            if (dataClassesArray.Count > 0)
            {
                for (int curValueLabelIndex = 0; curValueLabelIndex < dataClassesArray.Count; curValueLabelIndex++)
                {
                    DataPoint curDataClass = (DataPoint)dataClassesArray[curValueLabelIndex];
                    string valueLabelContent = LabelFormatter.ctr(area.GetChart().GetFormatSettings(), curDataClass.GetValue(), curDataClass.GetName(), curDataClass.IsEnabled());
                    Size tempSize = TextMeasurer.MeasureRotatedText(graphics, valueLabelContent, 0, font, dataLabelArea, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
                    if (tempSize.Width > maxDatatLabelSize.Width) maxDatatLabelSize.Width = tempSize.Width;
                    if (tempSize.Height > maxDatatLabelSize.Height) maxDatatLabelSize.Height = tempSize.Height;
                }
            }
            else
            {
                maxDatatLabelSize = TextMeasurer.MeasureRotatedText(graphics, "NO DATA", 0, font, dataLabelArea, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
            }
            // Example: a line height of 15 caps the label at 30, so a measured height of 45
            // becomes 30.
            if (maxDatatLabelSize.Height > maxSize.Height * 2) maxDatatLabelSize.Height = maxSize.Height * 2;
            // The header height is the tallest label plus padding above and below, and totalHeight
            // then adds area.method_11().
            area.method_12(maxDatatLabelSize.Height+area.GetPadding()*2);
            totalHeight+=area.method_11();
            int dataHeight=0;
            if (dataArrays != null && dataArrays.Length > 0 && dataClassesArray.Count > 0)
            {
                // One padding per category level matches DrawValueRows, which moves padding plus
                // the cell height for each level.
                totalHeight += area.GetPadding() * dataArrays.Length;//plus the padding for values axis labels
                for (int plotSeries = 0; plotSeries < dataArrays.Length; plotSeries++)
                {
                    IList seriesList = dataArrays[plotSeries];
                    //calculate the data cells' size for consecutive data columns in one plot series
                    Size dataCellSize = MeasureValueRow(graphics, seriesList, 0, area, dataLabelArea);
                    dataHeight += dataCellSize.Height;
                }
            }
            totalHeight += dataHeight;
            // The result covers the header and the value rows only; the series name rows are
            // measured by MeasureDataTable.
            return totalHeight;
        }
        
        /// <summary>
        /// Draw the color rectangle box shown before each data table series name label
        /// </summary>
        /// <param name="graphics">the device graphics</param>
        /// <param name="area">the chart area to draw</param>
        /// <param name="dtsRect">Data Table Series label's rectangle area</param>
        /// <param name="style">the data series style</param>
        internal static void DrawLegendKey(RenderTargets.RenderContext graphics, ChartArea area, RectangleF dtsRect, ChartSeries style)
        {
            float width, height, x, y, radius;
            // Area and stacked-area series get an ellipse key; other series get either a
            // line-and-marker key or a filled rectangle, depending on method_27().
            if (style.Type != ChartEnums.ChartType2.Area
                && style.Type != ChartEnums.ChartType2.StackedArea)
            {
                if (style.method_27())
                {
                    // The line is drawn only when method_6().BNfuvV6Za() holds, and it crosses the
                    // key's vertical middle.
                    if (style.method_6().BNfuvV6Za())
                    {
                        PenRenderer.DrawLine(graphics, dtsRect.X, dtsRect.Y + dtsRect.Height / 2, dtsRect.X + dtsRect.Width, dtsRect.Y + dtsRect.Height / 2, style.method_6());
                    }
                    // Without a marker the key ends after the optional line.
                    if (style.method_8().MarkerStyle == MarkerStyle.None)
                    {
                        return;
                    }
                    x = dtsRect.X + dtsRect.Width / 2;
                    y = dtsRect.Y + dtsRect.Height / 2;
                    // A marker size of 0 makes the radius scale with the key height.
                    if (style.method_8().MarkerSize == 0) radius= dtsRect.Height * LabelPlacer.MarkerScale;
                    else
                    {
                        // The marker size is converted from device pixels to points using the
                        // horizontal DPI, e.g. size 12 at 96 DPI becomes 9.
                        int defaultSize = (int)(style.Marker.MarkerSize * 72 / graphics.GetDpiX());
                        // A marker that fits within the scaled key height keeps its own size.
                        if (defaultSize <= dtsRect.Height * LabelPlacer.MarkerScale) radius= style.method_8().MarkerSize;
                        else
                        {
                            float overScale = defaultSize / style.d459woTNm().method_3().Height;
                            // overScale is capped at 1, so the radius is at most twice the scaled
                            // key height before it is converted back to pixels and rounded to the
                            // nearest integer.
                            if (overScale > 1) overScale = 1;
                            radius = dtsRect.Height * LabelPlacer.MarkerScale * (1 + overScale);
                            radius = (int)(radius * graphics.GetDpiX() / 72 + .5);
                        }
                    }
                    LabelPlacer.DrawMarker(graphics, x, y, style.method_8(), radius, true);
                }
                else
                {
                    width = dtsRect.Width;
                    height = area.GetKeySize();

                    // The rectangle spans the full key width, is area.GetKeySize() tall and is
                    // centred vertically in dtsRect.
                    RectangleF tempRect = new RectangleF(dtsRect.X, dtsRect.Y + dtsRect.Height / 2 - height / 2, width, height);
                    BrushFactory.FillBackground(graphics, tempRect, style.GetArea());

                    PenRenderer.DrawRectangleF(graphics, tempRect, style.method_6());
                }
            }
            else
            {
                // The ellipse is a square of the key size, aligned to the left edge and centred
                // vertically.
                width = area.GetKeySize();
                height = width;
                x = dtsRect.X;
                y = dtsRect.Y + (dtsRect.Height - height) / 2;
                RectangleF tempRect = new RectangleF(x, y, width, height);
                // The brush and pen are disposed after each use, so nothing is kept between calls.
                using (Brush sb=BrushFactory.CreateFillBrush(style.GetArea(), tempRect))
                {
                    graphics.FillEllipse(sb, tempRect);
                }
                
                using(Pen p=PenRenderer.CreatePen(style.method_6()))
                {
                    graphics.DrawEllipse(p, tempRect);
                }
            }
        }
        
        /// <summary>
        /// draws the data values
        /// </summary>
        /// <param name="graphics">the device graphics</param>
        /// <param name="dataArrays">2 dimension arrays of data</param>
        /// <param name="xStartP">start point x</param>
        /// <param name="yStartP">start point y coordinate</param>
        /// <param name="padding">the distance between two rows of values</param>
        /// <param name="addPadding">whether the rows go downwards from the start point</param>
        /// <param name="config">plot configurations</param>
        /// <param name="widthUnit">the chart content width used by the data parameter in the 2-dimension data arrays</param>
        /// <param name="area">the chart area in its configuration</param>
        /// <param name="alignment">the label alignment</param>
        /// <param name="lineTop">the top y of the column separation lines</param>
        /// <param name="plotRect">the bar graph plot rectangle</param>
        /// <param name="reserved">not used</param>
        private static void DrawValueRows(RenderTargets.RenderContext graphics, ArrayList[] dataArrays, float xStartP, float yStartP, float padding, bool addPadding, Axis2 config, double widthUnit, ChartArea area, TextAlignments.TextAlignment alignment, float lineTop, Rectangle plotRect, bool reserved)
        {
            ChartModel chartSettings=area.GetChart();
            int curColumnIndex = 0;
            float yStart = yStartP;
            // Each cell is one column wide and may use up to half the plot height when it is
            // measured.
            SizeF desiredSingleCellSize = new SizeF((float)widthUnit, plotRect.Height / 2f);
            for (int plotSeries = 0; plotSeries < dataArrays.Length; plotSeries++)
            {
                IList seriesList = dataArrays[plotSeries];
                Size cellSize;
                {
                    //calculate the data cells' size for consecutive data columns in one plot series
                    cellSize = MeasureValueRow(graphics,seriesList,curColumnIndex, area, desiredSingleCellSize);
                }
                float xStart =xStartP;
                for (int cellIndex = 0; cellIndex < seriesList.Count; cellIndex++)
                {
                    DataPoint item = (DataPoint)seriesList[cellIndex];
                    string valueLabel = LabelFormatter.ctr(chartSettings.GetFormatSettings(), item.GetValue(), item.GetName(), item.IsEnabled());
                    
                    // An item spans as many columns as CountCategorySpan returns, e.g. 2 spans at
                    // 100 pixels give onceWidth 200.
                    int count = AxisLabelRenderer.CountCategorySpan(item);
                    float onceWidth = (float)(count * widthUnit);
                    float xCoordinate;
                    // The label is centred in its span: with xStart 50, onceWidth 200 and a cell
                    // width 60, x is 120; in reversed order the span lies to the left of xStart.
                    if (!config.IsPlotOrderReversed)
                        xCoordinate = xStart + onceWidth / 2 - cellSize.Width/2;
                    else 
                        xCoordinate = xStart - onceWidth / 2 - cellSize.Width/2;
                    // With addPadding false, the label sits directly above yStart, and rows grow
                    // upward.
                    float yCoordinate = addPadding ? yStart : yStart - cellSize.Height;
                    RectangleF labelRect = new RectangleF(xCoordinate, yCoordinate, cellSize.Width, cellSize.Height);
                    AxisLabelRenderer.DrawLabel(graphics, Rectangle.Round(labelRect), valueLabel, curColumnIndex, area.Font, area.FontColor, TextAlignments.TextAlignment.Center, alignment);
                    
                    //draw column separation lines
                    if (config.GetChart().ChartDataTable.HasVerticalLines)
                        PenRenderer.DrawLine(graphics, xStart, lineTop, xStart, yStart, area.method_0());
                    if (config.GetChart().ChartDataTable.HasVerticalLines)
                    {
                        // Sub-column lines reach one row further than the item's own row, in the
                        // direction the rows grow.
                        float coldStart = yStart;
                        if(addPadding) coldStart = yStart+( padding+cellSize.Height);
                        else coldStart = yStart-( padding+cellSize.Height);
                        DrawSubColumnLines(graphics, item.GetLabels(), xStart, lineTop, coldStart, addPadding, config, widthUnit);
                    }
                    
                    // The cursor moves by the whole span, so the next item starts where this one
                    // ended.
                    if (!config.IsPlotOrderReversed)
                        xStart += onceWidth;
                    else xStart -= onceWidth;
                }
                //draw the closing separation line
                if (config.GetChart().ChartDataTable.HasVerticalLines)
                    PenRenderer.DrawLine(graphics, xStart, lineTop, xStart, yStart, area.method_0());
                
                if(addPadding)
                    yStart += padding+cellSize.Height;
                else yStart -= padding+cellSize.Height;
            }
        }
        
        /// <summary>
        /// Measures the largest value label of one row of data values
        /// </summary>
        internal static Size MeasureValueRow(RenderTargets.RenderContext graphics, IList points, int rotation, ChartArea area, SizeF cellArea)
        {
            // Width and height are maximised independently, so they can come from different
            // labels; an empty list yields 0 by 0.
            int maxWidth = 0;
            int maxHeight = 0;
            for (int index = 0; index < points.Count; index++)
            {
                DataPoint point = (DataPoint)points[index];
                string label = LabelFormatter.ctr(area.GetChart().GetFormatSettings(), point.GetValue(), point.GetName(), point.IsEnabled());
                // The rotation argument is passed straight to the measurement; the callers here
                // pass 0 or the current column index.
                Size size = TextMeasurer.MeasureRotatedText(graphics, label, rotation, area.Font, cellArea, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
                if (size.Width > maxWidth) maxWidth = size.Width;
                if (size.Height > maxHeight) maxHeight = size.Height;
            }
            return new Size(maxWidth, maxHeight);
        }
        
        /// <summary>
        /// Draws the separation lines between the sub columns of a value cell
        /// </summary>
        private static void DrawSubColumnLines(RenderTargets.RenderContext graphics, DataPointList points, float xStart, float yTop, float yBottom, bool addPadding, Axis2 config, double widthUnit)
        {
            // Lines are drawn at the running end of each child span, so they mark the boundaries
            // between sub-columns and the last one matches the parent's right edge.
            float xPosition = xStart;
            for (int index = 0; index < points.Count; index++)
            {
                DataPoint point = (DataPoint)(object)points[index];
                int count = AxisLabelRenderer.CountCategorySpan(point);
                float columnWidth = (float)(count * widthUnit);
                if (!config.IsPlotOrderReversed) xPosition += columnWidth;
                else xPosition -= columnWidth;
                // The pen comes from config.GetChart().method_4().method_0() rather than from the
                // area passed to the other drawing steps.
                PenRenderer.DrawLine(graphics, xPosition, yTop, xPosition, yBottom, config.GetChart().method_4().method_0());
            }
        }
        
        /// <summary>
        /// Measures the series name labels of the data tables and stores each label size
        /// </summary>
        internal static Size MeasureDataTable(RenderTargets.RenderContext graphics, ChartArea area, Rectangle availableRect)
        {
            // A hidden table takes no space and stores no label sizes.
            if (!area.GetChart().IsDataTableShown) return new Size(0, 0);
            //set max size of table series name label to 1/3 of panel size
            SizeF maxLabelSize = new SizeF(availableRect.Width / 3, availableRect.Height / 3);
            int keyWidth = area.method_4();
            // The key and its gap are taken out of the wrap width before measuring and added back
            // after, so the text area alone is bounded by the cap.
            if (area.ShowLegendKeys) maxLabelSize.Width -= area.GetKeyGap() + keyWidth;
            SizeF totalSize = new SizeF(0f, 0f);
            ChartItemList items = area.iKA8JYyb5();
            for (int index = 0; index < items.Count; index++)
            {
                ChartLegendEntry item = items.cqu(index);
                ChartSeries series = item.method_0();
                string name = series.Name;
                SizeF labelSize = TextMeasurer.MeasureWrappedText(graphics, name, area.Font, maxLabelSize);
                // Padding is added to both sides: 2 × method_2() horizontally and 2 × GetPadding()
                // vertically.
                labelSize.Width += 2 * area.method_2();
                labelSize.Height += 2 * area.GetPadding();
                if (area.ShowLegendKeys) labelSize.Width += area.GetKeyGap() + keyWidth;
                // The padded size is stored on the series and later read by PaintDataTable for row
                // heights, separators and name rectangles.
                series.Bt9B4TrlI = new Size(AxisMath.bU66OPhsW(labelSize.Width), AxisMath.bU66OPhsW(labelSize.Height));
                // The table is as wide as its widest name label, and its height is the sum of all
                // label heights.
                if (totalSize.Width < labelSize.Width) totalSize.Width = labelSize.Width;
                totalSize.Height += labelSize.Height;
            }
            return new Size(AxisMath.bU66OPhsW(totalSize.Width), AxisMath.bU66OPhsW(totalSize.Height));
        }
    }
}
