/*
 * Keeps the charts of one worksheet in an ordered list and links each new chart to that sheet's
 * shape collection. Add and AddFloatingChart build a Chart, append it to the inner list, register
 * its chart object with the sheet's shapes and then place it, so the index they return is always
 * Count - 1. A family of internal passes walks every series of every chart and hands the byte
 * arrays held by data labels, X and Y error bars and trend lines to FormulaEvaluator, which moves,
 * renumbers, collects or marks the references inside them as the workbook changes. Static switch
 * helpers sort ChartType values into families and decide whether two types are compatible or can
 * be combined in one chart.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using Aspose.Cells.Drawing;
using Aspose.Cells.Charts;
using FormulaEvaluator = FormulaReferenceShifting.FormulaEvaluator;


namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the collection of Charts in Excel. 
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ChartCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Owning sheet, set once by the constructor and never replaced in this class; every add
        /// and remove reads its Type and Shapes, and the series passes read its indexOfCalcId.
        /// </summary>
        private Worksheet m_Worksheet;

        /// <summary>
        /// Chart Collection.
        /// </summary>
        /// <param name="worksheet">Worksheet to build chart collection.</param>
        internal ChartCollection(Worksheet worksheet)
        {
            // No null check is made here, so a null worksheet is stored as is and only fails
            // later, when Add, RemoveAt, Clear or a series pass first reads Type, Shapes or
            // indexOfCalcId.
            this.m_Worksheet = worksheet;
        }

        /// <summary>
        /// Worksheet.
        /// </summary>
        internal Worksheet GetWorksheet()
        {
            // Hands back the stored sheet reference itself rather than a copy, so changes made
            // through it are changes to the owning sheet.
            return m_Worksheet;
        }

        /// <summary>
        /// Reads the same single field as GetWorksheet, so the two getters always return the same
        /// sheet and either can be used.
        /// </summary>
        internal Worksheet method_0()
        {
            return m_Worksheet;
        }



        /// <summary>
        /// Adds a new chart to the collection.
        /// </summary>
        /// <param name="type">Type of chart.</param>
        /// <param name="left">The left Position of the chart.</param>
        /// <param name="top">The top Position of the chart.</param>
        /// <param name="width">The width of the chart.</param>
        /// <param name="height">The height of the chart.</param>
        /// <returns>Chart index.</returns>
        public int AddFloatingChart(ChartType type, int left, int top, int width, int height)
        {
            // The chart is built against the owning sheet first, so its chart object exists before
            // it is handed to the sheet's shape collection on the following lines.
            Chart chart = new Chart(m_Worksheet, type);
            // The chart is appended before anything else can fail, so Count - 1 is this chart's
            // position; for example an empty collection returns 0 and a collection already holding
            // 2 charts returns 2.
            this.InnerList.Add(chart);

            //Sets the chart object.
            m_Worksheet.Shapes.AddChartObject(chart.ChartObject);

            // On a chart sheet the caller's left, top, width and height are ignored and the chart
            // is given a fixed free-floating box at 0,0 of 900 by 600, so every chart added to
            // such a sheet gets the same box.
            if (m_Worksheet.Type == SheetType.Chart)
            {
                chart.ChartObject.ChartObject.Properties.Placement = PlacementType.FreeFloating;
                chart.ChartObject.ChartObject.Properties.Top = 0;
                chart.ChartObject.ChartObject.Properties.Left = 0;
                chart.ChartObject.ChartObject.Properties.Width = 900;
                chart.ChartObject.ChartObject.Properties.Height = 600;
                // Returns the same index as the normal path, so callers never need to know which
                // sheet type they added to.
                return this.Count - 1;
            }
            // Placement is set to free floating before the box values, so the chart is positioned
            // by the four numbers below and not by cells.
            chart.ChartObject.ChartObject.Properties.Placement = PlacementType.FreeFloating;
            // The four arguments are copied through without range checks, so zero, negative or
            // oversized values reach the chart's properties unchanged.
            chart.ChartObject.ChartObject.Properties.Top = top;
            chart.ChartObject.ChartObject.Properties.Left = left;
            chart.ChartObject.ChartObject.Properties.Width = width;
            chart.ChartObject.ChartObject.Properties.Height = height;


            // Count - 1 is read after the shape registration, which does not change this list's
            // count in the shown code, so it still points at the chart appended above.
            return this.Count - 1;
        }
        /// <summary>
        /// Adds a new chart image to the collection.
        /// </summary>
        /// <param name="type">Type of chart.</param>
        /// <param name="upperLeftRow">The row index of the upper-left corner cell.</param>
        /// <param name="upperLeftColumn">The column index of the upper-left corner cell.</param>
        /// <param name="lowerRightRow">The row index of the lower-right corner cell.</param>
        /// <param name="lowerRightColumn">The column index of the lower-right corner cell.</param>
        /// <returns>Chart index.</returns>
        public int Add(ChartType type, int upperLeftRow, int upperLeftColumn, int lowerRightRow, int lowerRightColumn)
        {
            // Same first steps as AddFloatingChart: build the chart against the owning sheet,
            // append it, then register its chart object with the sheet's shapes.
            Chart chart = new Chart(m_Worksheet, type);
            // Appending here fixes the return value; with three charts already in the list the new
            // chart is returned as index 3.
            this.InnerList.Add(chart);

            //Sets the chart object.
            m_Worksheet.Shapes.AddChartObject(chart.ChartObject);

            // A chart sheet ignores the four cell coordinates and uses the same fixed
            // free-floating 900 by 600 box at 0,0 as AddFloatingChart.
            if (m_Worksheet.Type == SheetType.Chart)
            {
                chart.ChartObject.ChartObject.Properties.Placement = PlacementType.FreeFloating;
                chart.ChartObject.ChartObject.Properties.Top = 0;
                chart.ChartObject.ChartObject.Properties.Left = 0;
                chart.ChartObject.ChartObject.Properties.Width = 900;
                chart.ChartObject.ChartObject.Properties.Height = 600;

                // Early return so the cell anchoring below is never applied on a chart sheet.
                return this.Count - 1;
            }

            // For any other sheet the chart is anchored to the cell range from the upper-left to
            // the lower-right corner; this method does not check that the lower-right indices are
            // at or beyond the upper-left ones.
            chart.ChartObject.MoveToRange(upperLeftRow, upperLeftColumn, lowerRightRow, lowerRightColumn);

            // The index returned is the chart's place in this list, not its place in the sheet's
            // shape collection.
            return this.Count - 1;
        }

        /// <summary>
        /// Get a specific chart by index.
        /// </summary>
        public Chart this[int index]
        {
            // The cast cannot fail for charts added through the shown methods, since each of them
            // only adds Chart objects.
            get
            {
                // InnerList is the ArrayList behind CollectionBase, so an index below 0 or at or
                // past Count throws ArgumentOutOfRangeException rather than returning null.
                return (Chart)this.InnerList[index];
            }
        }

        /// <summary>
        /// get a chart by the name.
        /// </summary>
        public Chart this[string name]
        {
            // Lookup by name is a linear scan in list order, so its cost grows with the number of
            // charts.
            get
            {
                // When two charts share a name the first in list order wins; when none matches the
                // getter returns null rather than throwing.
                for (int i = 0; i < this.Count; i++)
                {
                    Chart ch = this[i];
                    // Charts with a null name are skipped, so asking for a null name always
                    // returns null; the string comparison is ordinal and case-sensitive.
                    if (ch.Name != null && ch.Name == name)
                    {
                        return ch;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// For every series of every chart, clears the drawing font setting of the X error bars,
        /// the Y error bars and the trend line, each only when that part exists and its Image array
        /// is non-null; data labels are not touched by this pass.
        /// </summary>
        internal void ReleaseSeriesBuffers()
        {
            // Uses the list's own enumerator, so the collection must not be changed while this
            // pass runs or MoveNext throws InvalidOperationException.
            IEnumerator it = this.GetEnumerator();
            while (it.MoveNext())
            {
                Chart chart = (Chart)it.Current;
                Series series;
                // NSeries is walked as plain objects and cast to Series, so an item of any other
                // type would throw InvalidCastException here.
                foreach (object o in chart.NSeries)
                {
                    series = (Series)o;
                    if (series.XErrorBars != null && series.XErrorBars.Image != null)
                    {
                        series.XErrorBars.ClearDrawingFontSetting();
                    }
                    if (series.YErrorBars != null && series.YErrorBars.Image != null)
                    {
                        series.YErrorBars.ClearDrawingFontSetting();
                    }
                    if (series.TrendLine != null && series.TrendLine.Image != null)
                    {
                        series.TrendLine.ClearDrawingFontSetting();
                    }
                }
            }

        }

        /// <summary>
        /// Passes every formula byte array of every series to FormulaEvaluator.UpdateData along
        /// with the old and new object ids, the target sheet and the copy flag; the return value of
        /// each call is ignored.
        /// </summary>
        internal void SaveSeriesData(int oldObjectId, int objectId, Worksheet toWorksheet, bool isCopy)
        {
            object obj;
            // One local is reused for each part of each series; it is always reassigned before it
            // is passed on, so no array leaks from one part into the next.
            byte[] bytes = null;
            Chart chart;
            IEnumerator it = this.GetEnumerator();
            while (it.MoveNext())
            {
                chart = (Chart)it.Current;
                foreach (Series series in chart.NSeries)
                {
                    // The data label object is typed as object; only a byte array is handed on,
                    // and a null or any other value is skipped.
                    obj = series.m_DataLabelObject;
                    if (obj != null && obj is byte[])
                    {
                        bytes = (byte[])obj;
                        FormulaEvaluator.UpdateData(toWorksheet, isCopy, oldObjectId, objectId, 0, 0, -1, -1, bytes);
                    }

                    // Parts are handled in a fixed order for each series: data label, X error
                    // bars, Y error bars, trend line; a part that is absent or has a null Image is
                    // skipped.
                    if (series.XErrorBars != null && series.XErrorBars.Image != null)
                    {
                        bytes = series.XErrorBars.Image;
                        FormulaEvaluator.UpdateData(toWorksheet, isCopy, oldObjectId, objectId, 0, 0, -1, -1, bytes);
                        // After the update, when the X error bars have a border and their
                        // fillFormat flag is set, the border is dropped; this clearing happens
                        // only in this pass and only for error bars, not for the trend line.
                        if (series.XErrorBars.Border != null && series.XErrorBars.fillFormat)
                            series.XErrorBars.Border = null;
                    }
                    if (series.YErrorBars != null && series.YErrorBars.Image != null)
                    {
                        bytes = series.YErrorBars.Image;
                        FormulaEvaluator.UpdateData(toWorksheet, isCopy, oldObjectId, objectId, 0, 0, -1, -1, bytes);
                        // Same border rule as for the X error bars, applied to the Y error bars
                        // after their array has been updated.
                        if (series.YErrorBars.Border != null && series.YErrorBars.fillFormat)
                            series.YErrorBars.Border = null;
                    }
                    if (series.TrendLine != null && series.TrendLine.Image != null)
                    {
                        bytes = series.TrendLine.Image;
                        // The trend line array gets the same update call but no border handling.
                        FormulaEvaluator.UpdateData(toWorksheet, isCopy, oldObjectId, objectId, 0, 0, -1, -1, bytes);
                    }
                }
            }
        }

        internal void CopyChartsInto(ChartCollection source, int sheetIndex, int rowOffset, int columnOffset)
        {
        }

        /// <summary>
        /// Same walk and part order as SaveSeriesData, but each array goes to
        /// FormulaEvaluator.UpdateObjectIdData and no border is ever cleared.
        /// </summary>
        internal void WriteSeriesDataRange(int oldObjectId, int objectId, Worksheet toWorksheet, bool isCopy)
        {
            object obj;
            byte[] bytes = null;
            Chart chart;
            IEnumerator it = this.GetEnumerator();
            while (it.MoveNext())
            {
                chart = (Chart)it.Current;
                foreach (Series series in chart.NSeries)
                {
                    // Only a byte-array data label is handed on; a null or any other value is
                    // skipped.
                    obj = series.m_DataLabelObject;
                    if (obj != null && obj is byte[])
                    {
                        bytes = (byte[])obj;
                        FormulaEvaluator.UpdateObjectIdData(toWorksheet, isCopy, oldObjectId, objectId, 0, 0, -1, -1, bytes);
                    }

                    // Each of the three optional parts is handled only when it exists and its
                    // Image array is non-null.
                    if (series.XErrorBars != null && series.XErrorBars.Image != null)
                    {
                        bytes = series.XErrorBars.Image;
                        FormulaEvaluator.UpdateObjectIdData(toWorksheet, isCopy, oldObjectId, objectId, 0, 0, -1, -1, bytes);
                    }
                    if (series.YErrorBars != null && series.YErrorBars.Image != null)
                    {
                        bytes = series.YErrorBars.Image;
                        FormulaEvaluator.UpdateObjectIdData(toWorksheet, isCopy, oldObjectId, objectId, 0, 0, -1, -1, bytes);
                    }
                    if (series.TrendLine != null && series.TrendLine.Image != null)
                    {
                        bytes = series.TrendLine.Image;
                        FormulaEvaluator.UpdateObjectIdData(toWorksheet, isCopy, oldObjectId, objectId, 0, 0, -1, -1, bytes);
                    }
                }
            }
        }


        /// <summary>
        /// Walks every series and hands each formula byte array to
        /// FormulaEvaluator.UpdataChartShareString with the shifted CellArea, the count, the
        /// ShiftType, the sheet and the copy flag; the same constant trailing arguments are passed
        /// for every part.
        /// </summary>
        internal void ShiftSeriesData(CellArea area, int count, ShiftType type, Worksheet worksheet, bool isCopy)
        {
            object obj;
            byte[] bytes = null;
            Chart chart;
            IEnumerator it = this.GetEnumerator();
            while (it.MoveNext())
            {
                chart = (Chart)it.Current;
                foreach (Series series in chart.NSeries)
                {
                    // Only a byte-array data label takes part; a null or any other value is
                    // skipped.
                    obj = series.m_DataLabelObject;
                    if (obj != null && obj is byte[])
                    {
                        bytes = (byte[])obj;
                        FormulaEvaluator.UpdataChartShareString(area, count, type, worksheet,
                            isCopy, bytes, -1, -1, 0, 0, 0, 0);
                    }

                    // X error bars, Y error bars and the trend line follow in that order, each
                    // only when present with a non-null Image.
                    if (series.XErrorBars != null && series.XErrorBars.Image != null)
                    {
                        bytes = series.XErrorBars.Image;
                        FormulaEvaluator.UpdataChartShareString(area, count, type, worksheet,
                            isCopy, bytes, -1, -1, 0, 0, 0, 0);
                    }
                    if (series.YErrorBars != null && series.YErrorBars.Image != null)
                    {
                        bytes = series.YErrorBars.Image;
                        FormulaEvaluator.UpdataChartShareString(area, count, type, worksheet,
                            isCopy, bytes, -1, -1, 0, 0, 0, 0);
                    }
                    if (series.TrendLine != null && series.TrendLine.Image != null)
                    {
                        bytes = series.TrendLine.Image;
                        FormulaEvaluator.UpdataChartShareString(area, count, type, worksheet,
                            isCopy, bytes, -1, -1, 0, 0, 0, 0);
                    }
                }
            }

        }


        /// <summary>
        /// Collects into one caller-supplied Hashtable from every series of every chart; since the
        /// same table is passed to every call, entries from all charts end up together in it.
        /// </summary>
        internal void CollectSeriesData(Hashtable sharedStrings)
        {
            object obj;
            byte[] bytes = null;
            Chart chart;
            IEnumerator it = this.GetEnumerator();
            while (it.MoveNext())
            {
                chart = (Chart)it.Current;
                foreach (Series series in chart.NSeries)
                {
                    // A data label that is not a byte array is skipped, so only formula arrays
                    // contribute to the table.
                    obj = series.m_DataLabelObject;
                    if (obj != null && obj is byte[])
                    {
                        bytes = (byte[])obj;
                        // The sheet's indexOfCalcId is read again on each call, so every call sees
                        // its current value.
                        FormulaEvaluator.UpdateChartTextShareString(bytes, -1, -1,
                            sharedStrings, m_Worksheet.indexOfCalcId);
                    }
                    if (series.XErrorBars != null && series.XErrorBars.Image != null)
                    {
                        bytes = series.XErrorBars.Image;
                        FormulaEvaluator.UpdateChartTextShareString(bytes, -1, -1,
                                               sharedStrings, m_Worksheet.indexOfCalcId);
                    }
                    if (series.YErrorBars != null && series.YErrorBars.Image != null)
                    {
                        bytes = series.YErrorBars.Image;
                        FormulaEvaluator.UpdateChartTextShareString(bytes, -1, -1,
                                               sharedStrings, m_Worksheet.indexOfCalcId);
                    }
                    if (series.TrendLine != null && series.TrendLine.Image != null)
                    {
                        bytes = series.TrendLine.Image;
                        FormulaEvaluator.UpdateChartTextShareString(bytes, -1, -1,
                                               sharedStrings, m_Worksheet.indexOfCalcId);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any series part reports a match for formulaIndex and checks
        /// nothing after it; with no charts, no series or no match it returns false.
        /// </summary>
        internal bool HasSeriesDataMatch(int formulaIndex)
        {
            object obj;
            byte[] bytes = null;
            // Charts are checked in list order and, inside each chart, parts in the order data
            // label, X error bars, Y error bars, trend line, so the first match in that order ends
            // the search.
            foreach (Chart chart in this)
            {
                foreach (Series series in chart.NSeries)
                {
                    obj = series.m_DataLabelObject;
                    if (obj != null && obj is byte[])
                    {
                        bytes = (byte[])obj;
                        // The evaluator's boolean result decides the early return; for example a
                        // match in the first chart's first data label skips every later chart.
                        if (FormulaEvaluator.UpdateChartTextFormulaReference(bytes, -1, -1, formulaIndex, m_Worksheet.indexOfCalcId))
                            return true;
                    }

                    if (series.XErrorBars != null && series.XErrorBars.Image != null)
                    {
                        bytes = series.XErrorBars.Image;
                        if (FormulaEvaluator.UpdateChartTextFormulaReference(bytes, -1, -1, formulaIndex, m_Worksheet.indexOfCalcId))
                            return true;
                    }
                    if (series.YErrorBars != null && series.YErrorBars.Image != null)
                    {
                        bytes = series.YErrorBars.Image;
                        if (FormulaEvaluator.UpdateChartTextFormulaReference(bytes, -1, -1, formulaIndex, m_Worksheet.indexOfCalcId))
                            return true;
                    }
                    if (series.TrendLine != null && series.TrendLine.Image != null)
                    {
                        bytes = series.TrendLine.Image;
                        if (FormulaEvaluator.UpdateChartTextFormulaReference(bytes, -1, -1, formulaIndex, m_Worksheet.indexOfCalcId))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Hands every formula byte array, with the caller's SortedList of names and the sheet's
        /// indexOfCalcId, to FormulaEvaluator.UpdateChartTextNamesReference; the method returns
        /// false in every case, so callers see its effect only through the names list and the
        /// arrays.
        /// </summary>
        internal bool FillSeriesSortedList(SortedList names)
        {
            object obj;
            byte[] bytes = null;
            IEnumerator it = this.GetEnumerator();
            while (it.MoveNext())
            {
                Chart chart = (Chart)it.Current;
                foreach (Series series in chart.NSeries)
                {
                    // A data label that is not a byte array is skipped.
                    obj = series.m_DataLabelObject;
                    if (obj != null && obj is byte[])
                    {
                        bytes = (byte[])obj;
                        FormulaEvaluator.UpdateChartTextNamesReference(bytes, -1, -1, names, m_Worksheet.indexOfCalcId);
                    }

                    // The three optional parts follow the data label, each only when present with
                    // a non-null Image.
                    if (series.XErrorBars != null && series.XErrorBars.Image != null)
                    {
                        bytes = series.XErrorBars.Image;
                        FormulaEvaluator.UpdateChartTextNamesReference(bytes, -1, -1, names, m_Worksheet.indexOfCalcId);
                    }
                    if (series.YErrorBars != null && series.YErrorBars.Image != null)
                    {
                        bytes = series.YErrorBars.Image;
                        FormulaEvaluator.UpdateChartTextNamesReference(bytes, -1, -1, names, m_Worksheet.indexOfCalcId);
                    }
                    if (series.TrendLine != null && series.TrendLine.Image != null)
                    {
                        bytes = series.TrendLine.Image;
                        FormulaEvaluator.UpdateChartTextNamesReference(bytes, -1, -1, names, m_Worksheet.indexOfCalcId);
                    }
                }
            }
            // The result does not depend on anything found in the loop.
            return false;
        }

        /// <summary>
        /// Passes the same flags array to FormulaEvaluator.MarkChartTextReference for every formula
        /// byte array of every series, so marks from all charts gather in one array; the method
        /// returns false in every case.
        /// </summary>
        internal bool MarkSeriesData(bool[] flags)
        {
            object obj;
            byte[] bytes = null;
            IEnumerator it = this.GetEnumerator();
            while (it.MoveNext())
            {
                Chart chart = (Chart)it.Current;
                foreach (Series series in chart.NSeries)
                {
                    // A data label that is not a byte array is skipped.
                    obj = series.m_DataLabelObject;
                    if (obj != null && obj is byte[])
                    {
                        bytes = (byte[])obj;
                        FormulaEvaluator.MarkChartTextReference(bytes, -1, -1, flags, m_Worksheet.indexOfCalcId);
                    }

                    // X error bars, Y error bars and trend line are marked in that order, each
                    // only when present with a non-null Image.
                    if (series.XErrorBars != null && series.XErrorBars.Image != null)
                    {
                        bytes = series.XErrorBars.Image;
                        FormulaEvaluator.MarkChartTextReference(bytes, -1, -1, flags, m_Worksheet.indexOfCalcId);
                    }
                    if (series.YErrorBars != null && series.YErrorBars.Image != null)
                    {
                        bytes = series.YErrorBars.Image;
                        FormulaEvaluator.MarkChartTextReference(bytes, -1, -1, flags, m_Worksheet.indexOfCalcId);
                    }
                    if (series.TrendLine != null && series.TrendLine.Image != null)
                    {
                        bytes = series.TrendLine.Image;
                        FormulaEvaluator.MarkChartTextReference(bytes, -1, -1, flags, m_Worksheet.indexOfCalcId);
                    }
                }
            }
            // Fixed result, unrelated to whether anything was marked.
            return false;
        }



        /// <summary>
        /// Only appends to the list: no chart object is registered with the sheet's shapes and no
        /// placement is set, unlike Add and AddFloatingChart.
        /// </summary>
        internal void AddChart(Chart ch)
        {
            this.InnerList.Add(ch);
        }

        /// <summary>
        /// ArrayList.Remove drops the first matching entry only and does nothing when the chart is
        /// absent; the sheet's shapes are not touched.
        /// </summary>
        internal void RemoveChart(Chart ch)
        {
            this.InnerList.Remove(ch);
        }

        /// <summary>
        /// Adds a chart that a reader made (the list only, as AddChart).
        /// </summary>
        internal void QM0wZBEgM(Chart ch)
        {
            // ArrayList keeps duplicates, so adding the same chart twice leaves it in the list
            // twice.
            this.AddChart(ch);
        }

        /// <summary>
        /// Marks the defined names that the charts' formulas use.
        /// </summary>
        internal void MarkReferencedNames(bool[] usedNames)
        {
            // The boolean from MarkSeriesData is always false and is discarded; the caller's array
            // carries the result.
            this.MarkSeriesData(usedNames);
        }

        /// <summary>
        /// Takes the removed defined names out of the charts' formulas.
        /// </summary>
        internal void RemoveNames(SortedList removals)
        {
            // The boolean from FillSeriesSortedList is always false and is discarded; the caller's
            // SortedList is what the evaluator is given.
            this.FillSeriesSortedList(removals);
        }

        /// <summary>
        /// Removes the chart specified by the index from the WorkSheet.
        /// </summary>
        /// <param name="index"></param>
        public new void RemoveAt(int index)
        {
            // The chart is fetched through the indexer first, so an out-of-range index throws
            // before anything is changed.
            Chart ch = this[index];

            //Removes the chart as a float image.
            if (m_Worksheet.Type == SheetType.Worksheet)
            {
                // For a sheet whose Type is Worksheet the chart's object is handed to the sheet's
                // shapes for removal; this branch does not edit the inner list itself.
                m_Worksheet.Shapes.Remove(ch.ChartObject);
            }
            else
            {
                //For chart sheet.
                this.InnerList.RemoveAt(index);
            }
        }

        /// <summary>
        /// Empties the list only; chart shapes on the sheet stay in place.
        /// </summary>
        internal void ClearChartList()
        {
            this.InnerList.Clear();
        }

        /// <summary>
        /// Removes all chart images.
        /// </summary>
        public new void Clear()
        {
            // Does nothing when the list is empty, even if the sheet still holds chart shapes;
            // otherwise the list is emptied before the shape scan. Hiding with new means a call
            // through a CollectionBase or IList reference runs the base Clear.
            if (this.Count > 0)
            {
                this.InnerList.Clear();

                // Removes every shape whose drawing type is Chart, including any that were never
                // in this list; Count is read again on every pass because removal shrinks it.
                for (int i = 0; i < m_Worksheet.Shapes.Count; i++)
                {
                    Shape shape = m_Worksheet.Shapes[i];
                    if (shape.MsoDrawingType == Aspose.Cells.Drawing.MsoDrawingType.Chart)
                    {
                        m_Worksheet.Shapes.RemoveShape(shape);
                        // Stepping back keeps the index on the shape that moved into the freed
                        // slot; for shapes [chart, chart, picture], i = 0 removes the first chart,
                        // i goes to -1 then 0, the second chart is removed, and the picture is
                        // then checked at index 0 and kept.
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true for the listed three-dimensional types, which include the cone, cylinder
        /// and pyramid families and all four surface types; every other value, including flat types
        /// such as Column or an undefined enum value, gives false.
        /// </summary>
        internal static bool IsThreeDimensional(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.Area3D:
                case ChartType.Area3DStacked:
                case ChartType.Area3D100PercentStacked:
                case ChartType.Bar3DClustered:
                case ChartType.Bar3DStacked:
                case ChartType.Bar3D100PercentStacked:
                case ChartType.Bubble3D:
                case ChartType.Column3D:
                case ChartType.Column3DClustered:
                case ChartType.Column3DStacked:
                case ChartType.Column3D100PercentStacked:
                case ChartType.Cone:
                case ChartType.ConeStacked:
                case ChartType.Cone100PercentStacked:
                case ChartType.ConicalBar:
                case ChartType.ConicalBarStacked:
                case ChartType.ConicalBar100PercentStacked:
                case ChartType.ConicalColumn3D:
                case ChartType.Cylinder:
                case ChartType.CylinderStacked:
                case ChartType.Cylinder100PercentStacked:
                case ChartType.CylindricalBar:
                case ChartType.CylindricalBarStacked:
                case ChartType.CylindricalBar100PercentStacked:
                case ChartType.CylindricalColumn3D:
                case ChartType.Line3D:
                case ChartType.Pie3D:
                case ChartType.Pie3DExploded:
                case ChartType.Pyramid:
                case ChartType.PyramidStacked:
                case ChartType.Pyramid100PercentStacked:
                case ChartType.PyramidBar:
                case ChartType.PyramidBarStacked:
                case ChartType.PyramidBar100PercentStacked:
                case ChartType.PyramidColumn3D:
                case ChartType.Surface3D:
                case ChartType.SurfaceWireframe3D:
                case ChartType.SurfaceContour:
                case ChartType.SurfaceContourWireframe:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns a value indicating whether chartType1 and chartType2 are in same category .
        /// </summary>
        internal static bool AreChartTypesCompatible(ChartType chartType1, ChartType chartType2)
        {
            // Equal types are compatible at once, even a type that belongs to no group below,
            // which would otherwise fall to the default and give false.
            if (chartType1 == chartType2) return true;
            // The outer switch picks the family of the first type and the inner switch accepts the
            // second only from that same family; every inner case returns, so no family falls
            // through into the next.
            switch (chartType1)
            {
                case ChartType.Area:
                case ChartType.AreaStacked:
                case ChartType.Area100PercentStacked:
                case ChartType.Area3D:
                case ChartType.Area3DStacked:
                case ChartType.Area3D100PercentStacked:
                    // Flat and three-dimensional area types count as one family; for example Area
                    // with Area3DStacked gives true.
                    switch(chartType2){
                        case ChartType.Area:
                        case ChartType.AreaStacked:
                        case ChartType.Area100PercentStacked:
                        case ChartType.Area3D:
                        case ChartType.Area3DStacked:
                        case ChartType.Area3D100PercentStacked:
                            return true;
                        default:
                            return false;
                        
                    }

                // Bar types match only bar types; for example Bar with Bar3DStacked gives true,
                // but Bar with Column gives false because columns are a separate family.
                case ChartType.Bar:
                case ChartType.BarStacked:
                case ChartType.Bar100PercentStacked:
                case ChartType.Bar3DClustered:
                case ChartType.Bar3DStacked:
                case ChartType.Bar3D100PercentStacked:
                    switch (chartType2) { 
                        case ChartType.Bar:
                        case ChartType.BarStacked:
                        case ChartType.Bar100PercentStacked:
                        case ChartType.Bar3DClustered:
                        case ChartType.Bar3DStacked:
                        case ChartType.Bar3D100PercentStacked:
                            return true;
                        default:
                            return false;
                    }

                // Bubble and Bubble3D match only each other, so a bubble is never compatible with
                // a scatter type here.
                case ChartType.Bubble:
                case ChartType.Bubble3D:
                    switch (chartType2) {
                        case ChartType.Bubble:
                        case ChartType.Bubble3D:
                            return true;
                        default:
                            return false;
                    }

                // Column types, flat and three-dimensional, match only each other.
                case ChartType.Column:
                case ChartType.ColumnStacked:
                case ChartType.Column100PercentStacked:
                case ChartType.Column3D:
                case ChartType.Column3DClustered:
                case ChartType.Column3DStacked:
                case ChartType.Column3D100PercentStacked:
                    switch (chartType2) {
                        case ChartType.Column:
                        case ChartType.ColumnStacked:
                        case ChartType.Column100PercentStacked:
                        case ChartType.Column3D:
                        case ChartType.Column3DClustered:
                        case ChartType.Column3DStacked:
                        case ChartType.Column3D100PercentStacked:
                            return true;
                        default:
                            return false;
                    }

                // Cone, conical bar and conical column types form one family, separate from the
                // cylinder and pyramid families.
                case ChartType.Cone:
                case ChartType.ConeStacked:
                case ChartType.Cone100PercentStacked:
                case ChartType.ConicalBar:
                case ChartType.ConicalBarStacked:
                case ChartType.ConicalBar100PercentStacked:
                case ChartType.ConicalColumn3D:
                    switch (chartType2) {
                        case ChartType.Cone:
                        case ChartType.ConeStacked:
                        case ChartType.Cone100PercentStacked:
                        case ChartType.ConicalBar:
                        case ChartType.ConicalBarStacked:
                        case ChartType.ConicalBar100PercentStacked:
                        case ChartType.ConicalColumn3D:
                            return true;
                        default:
                            return false;
                    }

                // Cylinder, cylindrical bar and cylindrical column types form their own family.
                case ChartType.Cylinder:
                case ChartType.CylinderStacked:
                case ChartType.Cylinder100PercentStacked:
                case ChartType.CylindricalBar:
                case ChartType.CylindricalBarStacked:
                case ChartType.CylindricalBar100PercentStacked:
                case ChartType.CylindricalColumn3D:
                    switch(chartType2)
                    {
                        case ChartType.Cylinder:
                        case ChartType.CylinderStacked:
                        case ChartType.Cylinder100PercentStacked:
                        case ChartType.CylindricalBar:
                        case ChartType.CylindricalBarStacked:
                        case ChartType.CylindricalBar100PercentStacked:
                        case ChartType.CylindricalColumn3D:
                            return true;
                        default:
                            return false;
                    }

                // Doughnut and exploded doughnut match only each other; a doughnut with any pie
                // type gives false.
                case ChartType.Doughnut:
                case ChartType.DoughnutExploded:
                    switch (chartType2) {
                        case ChartType.Doughnut:
                        case ChartType.DoughnutExploded:
                            return true;
                        default:
                            return false;
                    }

                // All line types, with or without markers and including Line3D, form one family.
                case ChartType.Line:
                case ChartType.LineStacked:
                case ChartType.Line100PercentStacked:
                case ChartType.LineWithDataMarkers:
                case ChartType.LineStackedWithDataMarkers:
                case ChartType.Line100PercentStackedWithDataMarkers:
                case ChartType.Line3D:
                    switch (chartType2)
                    {
                        case ChartType.Line:
                        case ChartType.LineStacked:
                        case ChartType.Line100PercentStacked:
                        case ChartType.LineWithDataMarkers:
                        case ChartType.LineStackedWithDataMarkers:
                        case ChartType.Line100PercentStackedWithDataMarkers:
                        case ChartType.Line3D:
                            return true;
                        default:
                            return false;
                    }

                // All pie types, exploded, three-dimensional, pie-of-pie and bar-of-pie included,
                // form one family.
                case ChartType.Pie:
                case ChartType.Pie3D:
                case ChartType.PiePie:
                case ChartType.PieExploded:
                case ChartType.Pie3DExploded:
                case ChartType.PieBar:
                    switch (chartType2)
                    {
                        case ChartType.Pie:
                        case ChartType.Pie3D:
                        case ChartType.PiePie:
                        case ChartType.PieExploded:
                        case ChartType.Pie3DExploded:
                        case ChartType.PieBar:
                            return true;
                        default:
                            return false;
                    }

                // Pyramid, pyramid bar and pyramid column types form their own family.
                case ChartType.Pyramid:
                case ChartType.PyramidStacked:
                case ChartType.Pyramid100PercentStacked:
                case ChartType.PyramidBar:
                case ChartType.PyramidBarStacked:
                case ChartType.PyramidBar100PercentStacked:
                case ChartType.PyramidColumn3D:
                    switch(chartType2)
                    {
                        case ChartType.Pyramid:
                        case ChartType.PyramidStacked:
                        case ChartType.Pyramid100PercentStacked:
                        case ChartType.PyramidBar:
                        case ChartType.PyramidBarStacked:
                        case ChartType.PyramidBar100PercentStacked:
                        case ChartType.PyramidColumn3D:
                            return true;
                        default:
                            return false;                        
                    }

                // Radar, radar with markers and filled radar all match each other here, unlike in
                // AreChartTypesCombinable.
                case ChartType.Radar:
                case ChartType.RadarWithDataMarkers:
                case ChartType.RadarFilled:
                    switch (chartType2) { 
                        case ChartType.Radar:
                        case ChartType.RadarWithDataMarkers:
                        case ChartType.RadarFilled:
                            return true ;
                        default:
                            return false;
                    }
                    

                // The five scatter types match only each other.
                case ChartType.Scatter:
                case ChartType.ScatterConnectedByCurvesWithDataMarker:
                case ChartType.ScatterConnectedByCurvesWithoutDataMarker:
                case ChartType.ScatterConnectedByLinesWithDataMarker:
                case ChartType.ScatterConnectedByLinesWithoutDataMarker:
                    switch (chartType2) {
                        case ChartType.Scatter:
                        case ChartType.ScatterConnectedByCurvesWithDataMarker:
                        case ChartType.ScatterConnectedByCurvesWithoutDataMarker:
                        case ChartType.ScatterConnectedByLinesWithDataMarker:
                        case ChartType.ScatterConnectedByLinesWithoutDataMarker:
                            return true;
                        default:
                            return false;
                    }

                // The four stock types match only each other.
                case ChartType.StockHighLowClose:
                case ChartType.StockOpenHighLowClose:
                case ChartType.StockVolumeHighLowClose:
                case ChartType.StockVolumeOpenHighLowClose:
                    switch (chartType2) {
                        case ChartType.StockHighLowClose:
                        case ChartType.StockOpenHighLowClose:
                        case ChartType.StockVolumeHighLowClose:
                        case ChartType.StockVolumeOpenHighLowClose:
                            return true;
                        default:
                            return false;
                    }
                // The four surface types match only each other.
                case ChartType.Surface3D:
                case ChartType.SurfaceWireframe3D:
                case ChartType.SurfaceContour:
                case ChartType.SurfaceContourWireframe:
                    switch (chartType2) {
                        case ChartType.Surface3D:
                        case ChartType.SurfaceWireframe3D:
                        case ChartType.SurfaceContour:
                        case ChartType.SurfaceContourWireframe:
                            return true;
                        default:
                            return false;

                    }
                // Any first type outside the listed families is compatible only with itself, which
                // the equality check at the top has already handled.
                default:
                    return false;
             
            }

        }


        /// <summary>
        /// Returns a value indicating whether type1 and type2 can be combined in one chart.
        /// </summary>
        internal static bool AreChartTypesCombinable(ChartType type1, ChartType type2)
        {
            // Equal types combine at once, before the three-dimensional check, so even two
            // identical 3D types give true.
            if (type1 == type2) return true;
            // When the first type is three-dimensional and differs from the second, the method
            // throws ArgumentException instead of returning false, so callers must be ready for an
            // exception.
            if (IsThreeDimensional(type1) || IsThreeDimensional(type1))
            {
                throw new System.ArgumentException("Mismatching chart category!");
            }
            switch (type1)
            {
                // Flat bar types combine only with flat bar types.
                case ChartType.Bar:
                case ChartType.BarStacked:
                case ChartType.Bar100PercentStacked:
                    switch (type2) {
                        case ChartType.Bar:
                        case ChartType.BarStacked:
                        case ChartType.Bar100PercentStacked:
                            return true;
                        default:
                            return false;
                    }
                // Flat area, column, line and scatter types all combine with each other; for
                // example Column with Line gives true, while Column with Bar gives false.
                case ChartType.Area:
                case ChartType.AreaStacked:
                case ChartType.Area100PercentStacked:
                case ChartType.Column:
                case ChartType.ColumnStacked:
                case ChartType.Column100PercentStacked:
                case ChartType.Line:
                case ChartType.LineStacked:
                case ChartType.Line100PercentStacked:
                case ChartType.LineWithDataMarkers:
                case ChartType.LineStackedWithDataMarkers:
                case ChartType.Line100PercentStackedWithDataMarkers:
                case ChartType.Scatter:
                case ChartType.ScatterConnectedByCurvesWithDataMarker:
                case ChartType.ScatterConnectedByCurvesWithoutDataMarker:
                case ChartType.ScatterConnectedByLinesWithDataMarker:
                case ChartType.ScatterConnectedByLinesWithoutDataMarker:
                    switch (type2) {
                        case ChartType.Area:
                        case ChartType.AreaStacked:
                        case ChartType.Area100PercentStacked:
                        case ChartType.Column:
                        case ChartType.ColumnStacked:
                        case ChartType.Column100PercentStacked:
                        case ChartType.Line:
                        case ChartType.LineStacked:
                        case ChartType.Line100PercentStacked:
                        case ChartType.LineWithDataMarkers:
                        case ChartType.LineStackedWithDataMarkers:
                        case ChartType.Line100PercentStackedWithDataMarkers:
                        case ChartType.Scatter:
                        case ChartType.ScatterConnectedByCurvesWithDataMarker:
                        case ChartType.ScatterConnectedByCurvesWithoutDataMarker:
                        case ChartType.ScatterConnectedByLinesWithDataMarker:
                        case ChartType.ScatterConnectedByLinesWithoutDataMarker:
                            return true;
                        default:
                            return false;
                    }
                // Doughnut types combine only with doughnut types.
                case ChartType.Doughnut:
                case ChartType.DoughnutExploded:
                    switch (type2) {
                        case ChartType.Doughnut:
                        case ChartType.DoughnutExploded:
                            return true;
                        default:
                            return false;
                    }
                // Only the flat unexploded pie types combine; PieExploded is not three-dimensional
                // yet is listed nowhere, so unless both types are equal it reaches the default and
                // gives false.
                case ChartType.Pie:
                case ChartType.PiePie:
                case ChartType.PieBar:
                    switch (type2) {
                        case ChartType.Pie:
                        case ChartType.PiePie:
                        case ChartType.PieBar:
                            return true;
                        default:
                            return false;
                    }
                // Radar and radar with markers combine with each other but not with filled radar.
                case ChartType.Radar:
                case ChartType.RadarWithDataMarkers:
                    switch (type2) {
                        case ChartType.Radar:
                        case ChartType.RadarWithDataMarkers:
                            return true;
                        default:
                            return false;
                    }
                // Filled radar combines only with itself, and since equal types have already
                // returned true at the top, reaching this case always gives false.
                case ChartType.RadarFilled:
                    switch (type2) {
                        case ChartType.RadarFilled:
                            return true;
                        default:
                            return false;
                    }
                // Every other first type, such as Bubble or any stock type, combines only with
                // itself, which the top check has already covered.
                default:
                    return false;
            }
        }

        #region 检查不同Chart类型是否兼容

        /// <summary>
        /// True for all six pie types, including exploded, three-dimensional, pie-of-pie and
        /// bar-of-pie; doughnut types are not counted.
        /// </summary>
        internal static bool IsPieType(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.Pie:
                case ChartType.Pie3D:
                case ChartType.PiePie:
                case ChartType.PieExploded:
                case ChartType.Pie3DExploded:
                case ChartType.PieBar:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Inverted sense: false for the six pie types and the two doughnut types, true for
        /// everything else, including values not named in the enum.
        /// </summary>
        internal static bool IsNotPieFamily(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.Doughnut:
                case ChartType.DoughnutExploded:
                case ChartType.Pie:
                case ChartType.Pie3D:
                case ChartType.PiePie:
                case ChartType.PieExploded:
                case ChartType.Pie3DExploded:
                case ChartType.PieBar:
                    return false;
                default:
                    return true;
            }
        }
        /// <summary>
        /// True only for Doughnut and DoughnutExploded.
        /// </summary>
        internal static bool IsDoughnutType(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.Doughnut:
                case ChartType.DoughnutExploded:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True for the five scatter types; bubble types are left out here but counted by IsXYType.
        /// </summary>
        internal static bool IsScatterType(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.Scatter:
                case ChartType.ScatterConnectedByCurvesWithDataMarker:
                case ChartType.ScatterConnectedByCurvesWithoutDataMarker:
                case ChartType.ScatterConnectedByLinesWithDataMarker:
                case ChartType.ScatterConnectedByLinesWithoutDataMarker:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Scatter types plus both bubble types, so every type for which IsScatterType or
        /// IsBubbleType is true also gives true here.
        /// </summary>
        internal static bool IsXYType(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.Bubble:
                case ChartType.Bubble3D:
                case ChartType.Scatter:
                case ChartType.ScatterConnectedByCurvesWithDataMarker:
                case ChartType.ScatterConnectedByCurvesWithoutDataMarker:
                case ChartType.ScatterConnectedByLinesWithDataMarker:
                case ChartType.ScatterConnectedByLinesWithoutDataMarker:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// All line types, Line3D included, so a line type may also be three-dimensional.
        /// </summary>
        internal static bool IsLineType(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.Line:
                case ChartType.LineStacked:
                case ChartType.Line100PercentStacked:
                case ChartType.LineWithDataMarkers:
                case ChartType.LineStackedWithDataMarkers:
                case ChartType.Line100PercentStackedWithDataMarkers:
                case ChartType.Line3D:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// All three radar types, filled radar included.
        /// </summary>
        internal static bool IsRadarType(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.Radar:
                case ChartType.RadarWithDataMarkers:
                case ChartType.RadarFilled:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Flat and three-dimensional area types alike.
        /// </summary>
        internal static bool IsAreaType(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.Area:
                case ChartType.AreaStacked:
                case ChartType.Area100PercentStacked:
                case ChartType.Area3D:
                case ChartType.Area3DStacked:
                case ChartType.Area3D100PercentStacked:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// True only for Bubble and Bubble3D.
        /// </summary>
        internal static bool IsBubbleType(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.Bubble:
                case ChartType.Bubble3D:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// True only for the four stock types.
        /// </summary>
        internal static bool IsStockType(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.StockHighLowClose:
                case ChartType.StockOpenHighLowClose:
                case ChartType.StockVolumeHighLowClose:
                case ChartType.StockVolumeOpenHighLowClose:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True for the four surface types, every one of which is also three-dimensional by
        /// IsThreeDimensional.
        /// </summary>
        internal static bool IsSurfaceType(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.Surface3D:
                case ChartType.SurfaceWireframe3D:
                case ChartType.SurfaceContour:
                case ChartType.SurfaceContourWireframe:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A subset of the three-dimensional types: Area3D, Column3D, the conical, cylindrical and
        /// pyramid column types, Line3D and the four surface types; stacked, clustered and bar
        /// variants and the 3D pie and bubble types give false.
        /// </summary>
        internal static bool IsSpecial3DType(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.Area3D:
                case ChartType.Column3D:
                case ChartType.ConicalColumn3D:
                case ChartType.CylindricalColumn3D:
                case ChartType.Line3D:
                case ChartType.PyramidColumn3D:
                case ChartType.Surface3D:
                case ChartType.SurfaceWireframe3D:
                case ChartType.SurfaceContour:
                case ChartType.SurfaceContourWireframe:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Flat and three-dimensional bar and column types; cone, cylinder and pyramid shapes give
        /// false even when drawn as bars or columns.
        /// </summary>
        internal static bool IsBarOrColumn(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.Bar:
                case ChartType.BarStacked:
                case ChartType.Bar100PercentStacked:
                case ChartType.Bar3DClustered:
                case ChartType.Bar3DStacked:
                case ChartType.Bar3D100PercentStacked:
                case ChartType.Column:
                case ChartType.ColumnStacked:
                case ChartType.Column100PercentStacked:
                case ChartType.Column3D:
                case ChartType.Column3DClustered:
                case ChartType.Column3DStacked:
                case ChartType.Column3D100PercentStacked:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The bar half of IsBarOrColumn: the three flat and three three-dimensional bar types
        /// only.
        /// </summary>
        internal static bool IsBarType(ChartType ct)
        {
            switch (ct)
            {
                case ChartType.Bar:
                case ChartType.BarStacked:
                case ChartType.Bar100PercentStacked:
                case ChartType.Bar3DClustered:
                case ChartType.Bar3DStacked:
                case ChartType.Bar3D100PercentStacked:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only plain stacked variants count; for example ColumnStacked gives true, but
        /// Column100PercentStacked gives false, as do all 100 percent types.
        /// </summary>
        internal static bool IsStackedType(ChartType type)
        {
            switch (type)
            {
                case ChartType.AreaStacked:
                case ChartType.Area3DStacked:
                case ChartType.BarStacked:
                case ChartType.Bar3DStacked:
                case ChartType.ColumnStacked:
                case ChartType.Column3DStacked:
                case ChartType.ConeStacked:
                case ChartType.ConicalBarStacked:
                case ChartType.CylinderStacked:
                case ChartType.CylindricalBarStacked:
                case ChartType.LineStacked:
                case ChartType.LineStackedWithDataMarkers:
                case ChartType.PyramidStacked:
                case ChartType.PyramidBarStacked:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Three-dimensional bar and column types plus the cone, cylinder and pyramid families;
        /// each type it lists is also in IsThreeDimensional, while Area3D, Line3D, Pie3D, Bubble3D
        /// and the surface types give false.
        /// </summary>
        internal static bool IsVolumetricType(ChartType type)
        {
            switch (type)
            {
                case ChartType.Bar3DClustered:
                case ChartType.Bar3DStacked:
                case ChartType.Bar3D100PercentStacked:
                case ChartType.Column3D:
                case ChartType.Column3DClustered:
                case ChartType.Column3DStacked:
                case ChartType.Column3D100PercentStacked:
                case ChartType.Cone:
                case ChartType.ConeStacked:
                case ChartType.Cone100PercentStacked:
                case ChartType.ConicalBar:
                case ChartType.ConicalBarStacked:
                case ChartType.ConicalBar100PercentStacked:
                case ChartType.ConicalColumn3D:
                case ChartType.Cylinder:
                case ChartType.CylinderStacked:
                case ChartType.Cylinder100PercentStacked:
                case ChartType.CylindricalBar:
                case ChartType.CylindricalBarStacked:
                case ChartType.CylindricalBar100PercentStacked:
                case ChartType.CylindricalColumn3D:
                case ChartType.Pyramid:
                case ChartType.PyramidStacked:
                case ChartType.Pyramid100PercentStacked:
                case ChartType.PyramidBar:
                case ChartType.PyramidBarStacked:
                case ChartType.PyramidBar100PercentStacked:
                case ChartType.PyramidColumn3D:
                    return true;
                default:
                    return false;
            }
        }
        #endregion
    }
}
