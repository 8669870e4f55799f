namespace Aspose.Cells
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using RangeShifting;
    using FormulaReferenceShifting;

    /// <summary>
    /// Represents a Format Condition collection.
    /// </summary>
    [ComVisible(true)]
    public class ConditionalFormattingCollection : CollectionBase
    {
        internal Worksheet worksheet;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="worksheet">Worksheet object.</param>
        internal ConditionalFormattingCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }
        /// <summary>
        /// Removes the area from all of the conditional formattings.
        /// </summary>
        /// <param name="startRow">The start row.</param>
        /// <param name="startColumn">The start column.</param>
        /// <param name="totalRows">The total rows.</param>
        /// <param name="totalColumns">The total columns.</param>
        public void RemoveArea(int startRow, int startColumn, int totalRows, int totalColumns)
        {
            for (int index = 0; index < this.Count; index++)
            {
                FormatConditionCollection formatConditionCollectionStyle = this[index];

                //If removed
                if (formatConditionCollectionStyle.RemoveArea(startRow, startColumn, totalRows, totalColumns))
                {
                    this.InnerList.RemoveAt(index--);
                }
            }
        }
        /// <summary>
        /// Copys the conditional formattings.
        /// </summary>
        /// <param name="cfs">The specified FormatConditionCollection to be copied.</param>
        public void Copy(ConditionalFormattingCollection cfs)
        {
            this.worksheet.fcNewIndex = cfs.worksheet.fcNewIndex;
            for (int i = 0; i < cfs.Count; i++)
            {
                FormatConditionCollection fcds = new FormatConditionCollection(this);
                fcds.Copy(cfs[i], null);
                this.InnerList.Add(fcds);
            }
        }

        internal void CopyWithOptions(ConditionalFormattingCollection cfs, CopyOptions options)
        {
            this.worksheet.fcNewIndex = cfs.worksheet.fcNewIndex;
            for (int i = 0; i < cfs.Count; i++)
            {
                FormatConditionCollection fcds = new FormatConditionCollection(this);
                fcds.Copy(cfs[i], options);
                this.InnerList.Add(fcds);
            }
        }

        internal void CopyRelativeAreas(ConditionalFormattingCollection source, CellArea rangeSrc
            , CellArea rangeDest, CopyOptions options, bool overlapping)
        {
#if !USING_LIGHT_VERSION

            if (overlapping)
            {
                return;
            }

            for (int i = 0; i < source.Count; i++)
            {
                FormatConditionCollection fcf = source[i];
                int len = fcf.worksheet.Count;

                for (int j = 0; j < len; j++)
                {
                    CellArea ca = (CellArea)fcf.worksheet[j];
                    object temp = RangeShifter.GetIntersectArea(ca, rangeSrc);
                    if (temp != null)
                    {
                        ca = (CellArea)temp;
                        CellArea dest;
                        dest.StartRow = ca.StartRow - rangeSrc.StartRow + rangeDest.StartRow;
                        dest.StartColumn = ca.StartColumn - rangeSrc.StartColumn + rangeDest.StartColumn;
                        dest.EndRow = ca.EndRow - ca.StartRow + dest.StartRow;
                        dest.EndColumn = ca.EndColumn - ca.StartColumn + dest.StartColumn;

                        if (source == this)
                        {
                            RangeShifter.RemoveArea(fcf.worksheet, dest);
                        }
                        else
                        {
                            FormatConditionCollection fccItem = new FormatConditionCollection(this);

                            fccItem.CopyFormatConditions(fcf, dest);
                            this.InnerList.Add(fccItem);
                        }
                    }
                }
            }
#endif
        }
        /// <summary>
        /// Gets the Format Condition item by index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <summary>
        /// The sheet of the conditional formats.
        /// </summary>
        internal Worksheet Worksheet
        {
            get { return this.worksheet; }
        }

        internal Worksheet RmDlWmivR
        {
            get { return this.worksheet; }
        }

        /// <summary>
        /// The priority that the next rule of the sheet takes.
        /// </summary>
        internal int method_3()
        {
            return this.worksheet.GetNextPriority();
        }

        internal void method_4(int priority)
        {
            this.worksheet.SetNextPriority(priority);
        }

        public FormatConditionCollection this[int index]
        {
            get { return (FormatConditionCollection)this.InnerList[index]; }
        }
        /// <summary>
        /// Add a Format Condition.
        /// </summary>
        public int Add()
        {
            this.InnerList.Add(new FormatConditionCollection(this));

            return this.Count - 1;
        }

        internal int AddCollection(FormatConditionCollection fcc)
        {
            this.InnerList.Add(fcc);

            return this.Count - 1;
        }
        internal void InsertCellAt(int r, int c, int rows, int columns)
        {
#if !USING_LIGHT_VERSION
            for (int i = 0; i < this.Count; i++)
            {
                FormatConditionCollection fcc = this[i];
                bool contains = false;
                IEnumerator ie = fcc.worksheet.GetEnumerator();
                while (ie.MoveNext())
                {
                    CellArea ca = (CellArea)ie.Current;
                    if (r >= ca.StartRow && r <= ca.EndRow && c >= ca.StartColumn && c <= ca.EndColumn)
                    {
                        contains = true;
                        break;
                    }
                }
                if (!contains) continue;

                for (int rangesCount = fcc.RangeCount - 1; rangesCount >= 0; rangesCount--)
                {
                    CellArea original = (CellArea)fcc.worksheet[rangesCount];
                    if (rows >= original.StartRow && rows <= original.EndRow)
                    {
                        if (columns >= original.StartColumn && columns <= original.EndColumn)
                        {
                            //Has modified
                            return;
                        }
                        if (original.StartRow == original.EndRow)
                        {
                            //Left one column
                            if (columns == original.StartColumn - 1)
                            {
                                original.StartColumn--;
                                fcc.worksheet[rangesCount] = original;
                                return;
                            }
                            if (columns == original.EndColumn + 1)
                            {
                                original.EndColumn++;
                                fcc.worksheet[rangesCount] = original;
                                return;
                            }
                        }
                    }
                    if (original.StartColumn == original.EndColumn)
                    {
                        if (rows == original.StartRow - 1)
                        {
                            original.StartRow--;
                            fcc.worksheet[rangesCount] = original;
                            return;
                        }
                        if (rows == original.EndRow + 1)
                        {
                            original.EndRow++;
                            fcc.worksheet[rangesCount] = original;
                            return;
                        }
                    }
                }

                CellArea ca2;
                ca2.StartRow = rows;
                ca2.StartColumn = columns;
                ca2.EndRow = rows;
                ca2.EndColumn = columns;
                fcc.worksheet.Insert(0, ca2);
                return;
            }
#endif
        }

        internal void AdjustForInsertion(ConditionalFormattingCollection source, int offset, int firstRow, int totalRows)
        {
#if !USING_LIGHT_VERSION
            if (source != this)
            {
                for (int i = 0; i < source.Count; i++)
                {
                    FormatConditionCollection fcc = source[i];
                    IterateInnerRanges(fcc, offset, firstRow, totalRows);
                }
            }
            else
            {
                if (totalRows == 1)
                {
                    for (int i = 0; i < this.Count; i++)
                    {
                        FormatConditionCollection fcc = this[i];
                        InsertNewArea(fcc.worksheet, offset, firstRow);
                    }
                }
                else
                {
                    for (int i = 0; i < this.Count; i++)
                    {
                        FormatConditionCollection fcc = this[i];
                        RearrangeRanges(fcc.worksheet, offset, firstRow, totalRows);
                    }
                }
            }
#endif
        }
#if !USING_LIGHT_VERSION
        private void IterateInnerRanges(FormatConditionCollection fcc, int offset,
            int firstRow, int totalRows)
        {
            ArrayList worksheet = fcc.worksheet;
            ArrayList copyRanges = new ArrayList();
            for (int i = worksheet.Count - 1; i >= 0; i--)
            {
                CellArea ca = (CellArea)worksheet[i];
                object intersectRange = RangeShifter.GetIntersectArea(ca, offset, totalRows);

                if (intersectRange != null)
                {
                    // has intersection with 2 areas
                    CellArea caIntersect = (CellArea)intersectRange;
                    int areaFirstRow = ca.StartRow - offset;
                    if (areaFirstRow < 0) areaFirstRow = 0;
                    int newStartRow = firstRow + areaFirstRow;
                    int areaTotalRows = caIntersect.EndRow - caIntersect.StartRow + 1;
                    CellArea increaseArea;
                    increaseArea.StartRow = newStartRow;
                    increaseArea.EndRow = newStartRow + areaTotalRows - 1;
                    increaseArea.StartColumn = ca.StartColumn;
                    increaseArea.EndColumn = ca.EndColumn;
                    copyRanges.Add(increaseArea);
                }
            }

            if (copyRanges.Count != 0)
            {
                FormatConditionCollection fccItem = new FormatConditionCollection(this);
                fccItem.CopyFormatConditions(fcc, copyRanges);
                this.InnerList.Add(fccItem);
            }
        }
        private void RearrangeRanges(ArrayList worksheet, int offset,
            int firstRow, int totalRows)
        {
            for (int i = worksheet.Count - 1; ; i--)
            {
                if (i < 0) return;
                CellArea ca = (CellArea)worksheet[i];
                object intersectArea = RangeShifter.GetIntersectArea(ca, offset, totalRows);
                if (intersectArea != null)
                {
                    CellArea caIntersect = (CellArea)intersectArea;
                    int lastRow = caIntersect.EndRow;
                    int areaFirstRow = ca.StartRow - offset;
                    if (areaFirstRow < 0) areaFirstRow = 0;
                    int newStartRow = firstRow + areaFirstRow;
                    if (newStartRow == (lastRow + 1))
                    {
                        // append at the end of CF area
                        newStartRow = newStartRow + lastRow - offset;
                        if (newStartRow > ca.EndRow)
                        {
                            ca.EndRow = newStartRow;
                            worksheet[i] = ca;
                        }
                        return;
                    }
                    else if (offset >= (newStartRow + 1) && offset <= (newStartRow + totalRows))
                    {
                        if (newStartRow < ca.StartRow)
                        {
                            ca.StartRow = newStartRow;
                            worksheet[i] = ca;
                        }
                        return;
                    }
                    int newAreaTotalRows = lastRow - caIntersect.StartRow + 1;
                    CellArea areaToAdd;
                    areaToAdd.StartRow = newStartRow;
                    areaToAdd.EndRow = newStartRow + newAreaTotalRows - 1;
                    areaToAdd.StartColumn = ca.StartColumn;
                    areaToAdd.EndColumn = ca.EndColumn;
                    worksheet.Add(areaToAdd);
                    return;
                }
            }
        }

        private void InsertNewArea(ArrayList worksheet, int offset, int firstRow)
        {
            for (int i = worksheet.Count - 1; i >= 0; i--)
            {
                CellArea ca = (CellArea)worksheet[i];
                if (ca.StartRow <= offset && ca.EndRow >= offset)
                {
                    if (ca.StartRow <= firstRow && ca.EndRow >= firstRow)
                    {
                        return;
                    }
                    if (ca.StartRow == (firstRow + 1))
                    {
                        ca.StartRow = ca.StartRow - 1;
                        worksheet[i] = ca;
                        return;
                    }
                    if (ca.EndRow == (firstRow - 1))
                    {
                        ca.EndRow = ca.EndRow + 1;
                        worksheet[i] = ca;
                        return;
                    }
                    // need apply changes for row
                    for (int j = worksheet.Count - 1; j >= 0; j--)
                    {
                        if (i == j) continue;
                        CellArea nextCA = (CellArea)worksheet[j];
                        if (nextCA.StartRow <= firstRow && nextCA.EndRow >= firstRow)
                        {
                            return;
                        }
                        if (nextCA.StartRow == (firstRow + 1))
                        {
                            nextCA.StartRow = nextCA.StartRow - 1;
                            worksheet[j] = nextCA;
                            return;
                        }
                        else if (nextCA.EndRow == (firstRow - 1))
                        {
                            nextCA.EndRow = nextCA.EndRow + 1;
                            worksheet[j] = nextCA;
                            return;
                        }
                        //continue search
                    }
                    //create new area if needed
                    CellArea areaToAdd;
                    areaToAdd.StartRow = firstRow;
                    areaToAdd.EndRow = firstRow;
                    areaToAdd.StartColumn = ca.StartColumn;
                    areaToAdd.EndColumn = ca.EndColumn;
                    worksheet.Add(areaToAdd);
                    return;
                }
            }
        }
#endif
        internal void SplitCollectionByAreas(FormatConditionCollection fcc, ArrayList areas)
        {
#if !USING_LIGHT_VERSION
            for (int i = areas.Count - 1; i > 0; i--)
            {
                int index = Add();
                FormatConditionCollection fccNew = this[index];
                fccNew.styleFlag = fcc.styleFlag;
                fccNew.worksheet.Add(areas[i]);
                for (int j = 0; j < fcc.Count; j++)
                {
                    FormatCondition fcds = new FormatCondition(fccNew);
                    fcds.Copy(fcc[j], null);

                    fcds.Priority = worksheet.fcNewIndex++;
                    fccNew.AddCondition(fcds);
                }
            }

            fcc.worksheet.Clear();
            fcc.worksheet.Add(areas[0]);
#endif
        }

        internal void SplitMultiAreaConditions(FormatConditionCollection fcc)
        {
#if !USING_LIGHT_VERSION
            ArrayList ranges = fcc.worksheet;
            for (int i = ranges.Count - 1; i > 0; i--)
            {
                int index = Add();
                FormatConditionCollection fccNew = this[index];
                fccNew.styleFlag = fcc.styleFlag;
                CellArea ca = (CellArea)ranges[i];
                CellArea caNew;
                caNew.StartRow = ca.StartRow;
                caNew.StartColumn = ca.StartColumn;
                caNew.EndColumn = ca.EndColumn;
                caNew.EndRow = ca.EndRow;
                fccNew.worksheet.Add(caNew);
                for (int j = 0; j < fcc.Count; j++)
                {
                    FormatCondition fc = new FormatCondition(fccNew);
                    fc.Copy(fcc[j], null);
                    fc.Priority = worksheet.fcNewIndex++;
                    fccNew.AddCondition(fc);
                }
                ranges.RemoveAt(i);
            }
            for (int i = 0; i < fcc.Count; i++)
            {
                fcc[i].elaboratedFormula = null;
                fcc[i].elaboratedFormula2 = null;
            }
#endif
        }

        internal void ShiftFormatting(CellArea area, int copiedRows, ShiftType shiftType, Worksheet worksheet, bool isBackground)
        {
#if !USING_LIGHT_VERSION
            switch (shiftType)
            {
                case ShiftType.Right:
                    RearrangeRangeHorizontally(area, copiedRows, worksheet, isBackground);
                    break;
                case ShiftType.Down:
                    RearrangeRangeVertically(area, copiedRows, worksheet, isBackground);
                    break;
            }
#endif
        }

        private void ConvertString(FormatConditionCollection fcc, CellArea area, int copiedRows, ShiftType shiftType,
            Worksheet worksheet, bool isBackground, int firstRow, int firstColumn, int newFirstRow, int newFirstColumn)
        {
#if !USING_LIGHT_VERSION
            for (int i = 0; i < fcc.Count; i++)
            {
                FormatCondition fc = fcc[i];
                if (fc.elaboratedFormula != null)
                {
                    byte[] ifmResult = fc.elaboratedFormula;
                    FormulaEvaluator.ConvertStringToFormulaPub(area, copiedRows, shiftType, worksheet,
                        isBackground, ifmResult, -1, ifmResult.Length, firstRow, firstColumn, newFirstRow, newFirstColumn);

                    fc.elaboratedFormula = ifmResult;
                }

                if (fc.Operator == OperatorType.Between || fc.Operator == Aspose.Cells.OperatorType.NotBetween)
                {
                    if (fc.elaboratedFormula2 != null)
                    {
                        byte[] ifmResult = fc.elaboratedFormula2;

                        FormulaEvaluator.ConvertStringToFormulaPub(area, copiedRows, shiftType, worksheet,
                            isBackground, ifmResult, -1, ifmResult.Length, firstRow, firstColumn, newFirstRow, newFirstColumn);

                        fc.elaboratedFormula2 = ifmResult;
                    }
                }
            }
#endif
        }

        private void RearrangeRangeHorizontally(CellArea area, int copiedRows, Worksheet worksheet, bool isBackground)
        {
#if !USING_LIGHT_VERSION
            for (int i = 0; i < this.Count; i++)
            {
                FormatConditionCollection fcc = this[i];
                if (fcc.worksheet == null || fcc.worksheet.Count == 0) continue;

                fcc.InitAreaCount();

                var isAppended = fcc.CellInRanges();
                ArrayList firstRange = new ArrayList();
                ArrayList newRange = new ArrayList();
                RangeShifter.GetIntersectedRanges(fcc.worksheet, this.worksheet.Workbook.settings.MaxRow, area, copiedRows,
                    firstRange, newRange);
                //Change formula for target FC area.
                int[] pos = fcc.GetFirstPosition();
                int firstRow = pos[0];
                int firstColumn = pos[1];
                if (isAppended)
                {
                    fcc.worksheet.Clear();
                    if (firstRange.Count > 0)
                    {
                        fcc.worksheet.AddRange(firstRange);
                        ConvertString(fcc, area, copiedRows, ShiftType.Right, worksheet,
                            isBackground, firstRow, firstColumn, firstRow, firstColumn);

                        if (newRange.Count > 0)
                        {
                            FormatConditionCollection fccNew = new FormatConditionCollection(this);
                            fccNew.CopyFormatConditions(fcc);
                            fcc = fccNew;
                            InnerList.Insert(i, fcc);
                            fcc.worksheet.AddRange(newRange);
                            pos = fcc.GetFirstPosition();
                            int firstNewRow = pos[0];
                            int firstNewColumn = pos[1];
                            ConvertString(fcc, area, copiedRows, ShiftType.Right, worksheet,
                                isBackground, firstNewRow, firstNewColumn - copiedRows, firstNewRow, firstNewColumn);
                            i++;
                        }
                    }
                    else if (newRange.Count > 0)
                    {
                        fcc.worksheet.AddRange(newRange);
                        pos = fcc.GetFirstPosition();
                        int firstNewRow = pos[0];
                        int firstNewColumn = pos[1];
                        ConvertString(fcc, area, copiedRows, ShiftType.Right, worksheet,
                            isBackground, firstNewRow, firstNewColumn - copiedRows, firstNewRow, firstNewColumn);
                    }
                }
                else
                {
                    fcc.worksheet.Clear();
                    fcc.worksheet.AddRange(firstRange);
                    fcc.worksheet.AddRange(newRange);
                    ConvertString(fcc, area, copiedRows, ShiftType.Right, worksheet,
                            isBackground, firstRow, firstColumn, firstRow, firstColumn);
                }
            }
#endif
        }

        private void RearrangeRangeVertically(CellArea area, int copiedRows, Worksheet worksheet, bool isBackground)
        {
#if !USING_LIGHT_VERSION
            for (int i = 0; i < this.Count; i++)
            {
                FormatConditionCollection fcc = this[i];
                if (fcc.worksheet == null || fcc.worksheet.Count == 0) continue;

                int rangesCount = fcc.worksheet.Count;
                bool isIntersected = false;
                fcc.InitAreaCount();

                if (fcc.IsCopied == false && fcc.CellInRanges())
                {
                    if (rangesCount > 1) SplitMultiAreaConditions(fcc);
                    CellArea firstArea = (CellArea)fcc.worksheet[0];
                    ArrayList intersectResult = RangeShifter.GetIntersectedRanges(area, firstArea, out isIntersected);
                    if (isIntersected)
                    {
                        if (intersectResult != null
                            && intersectResult.Count > 1)
                        {
                            //The copiedRows divided the first format condition area into 2 parts.
                            SplitCollectionByAreas(fcc, intersectResult);
                        }
                    }
                    firstArea = (CellArea)fcc.worksheet[0];
                    int firstFirstRow = firstArea.StartRow;
                    int firstFirstColumn = firstArea.StartColumn;

                    int firstRow = firstFirstRow;
                    int firstColumn = firstFirstColumn;

                    intersectResult = RangeShifter.CopyRanges(worksheet.Workbook.settings.MaxRow, area, copiedRows, firstArea, out isIntersected);
                    if (isIntersected)
                    {
                        fcc.worksheet = intersectResult;
                        int[] pos = fcc.GetFirstPosition();
                        firstRow = pos[0];
                        firstColumn = pos[1];
                    }
                    for (int j = 0; j < fcc.Count; j++)
                    {
                        FormatCondition fc = fcc[j];
                        if (fc.elaboratedFormula != null)
                        {
                            byte[] ifmResult = fc.elaboratedFormula;
                            FormulaEvaluator.ConvertStringToFormulaPub(area, copiedRows, ShiftType.Down, worksheet,
                                isBackground, ifmResult, -1, ifmResult.Length, firstFirstRow, firstFirstColumn, firstRow, firstColumn);

                            fc.elaboratedFormula = ifmResult;
                        }
                        if (fc.Operator == OperatorType.Between || fc.Operator == Aspose.Cells.OperatorType.NotBetween)
                        {
                            if (fc.elaboratedFormula2 != null)
                            {
                                byte[] ifmResult = fc.elaboratedFormula2;

                                FormulaEvaluator.ConvertStringToFormulaPub(area, copiedRows, ShiftType.Down, worksheet,
                                    isBackground, ifmResult, -1, ifmResult.Length, firstFirstRow, firstFirstColumn, firstRow, firstColumn);

                                fc.elaboratedFormula2 = ifmResult;
                            }
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < rangesCount; j++)
                    {
                        CellArea thisArea = (CellArea)fcc.worksheet[j];
                        ArrayList newRangeResult = RangeShifter.CopyRanges(worksheet.Workbook.settings.MaxRow, area, copiedRows,
                            thisArea, out isIntersected);
                        if (isIntersected)
                        {
                            if (newRangeResult.Count == 1)
                            {
                                fcc.worksheet[j] = newRangeResult[0];
                            }
                            else
                            {
                                fcc.worksheet.RemoveAt(j--);
                                rangesCount--;
                                fcc.worksheet.AddRange(newRangeResult);
                            }
                        }
                    }
                }
            }
#endif
        }

        internal void InsertRows(int row, int totalRows)
        {
#if !USING_LIGHT_VERSION
            for (int i = 0; i < Count; i++)
            {
                FormatConditionCollection fcc = this[i];
                if (fcc.worksheet == null || fcc.worksheet.Count == 0) continue;
                fcc.InitAreaCount();
                if (fcc.worksheet.Count > 1 && fcc.CellInRanges()) SplitMultiAreaConditions(fcc);
                CellArea firstArea = (CellArea)fcc.worksheet[0];
                int firstRow = firstArea.StartRow;
                for (int j = fcc.RangeCount - 1; j >= 0; j--)
                {
                    CellArea ca = (CellArea)fcc.worksheet[j];
                    bool isRemoved = false;


                    if (totalRows > 0 && row == ca.EndRow + 1)
                    {
                        ca.EndRow = row + totalRows - 1;
                    }
                    else
                    {
                        ca = RangeShifter.RemoveRows(ca, row, totalRows, ref isRemoved);
                    }

                    if (isRemoved) fcc.worksheet.RemoveAt(j);
                    else fcc.worksheet[j] = ca;
                }
                if (fcc.RangeCount == 0)
                {
                    RemoveAt(i);
                    i--;
                }
                else
                {
                    int[] pos = fcc.GetFirstPosition();
                    int firstColumn = pos[0];
                    foreach (FormatCondition item in fcc.FormatConditions)
                    {
                        byte[] ifmResult = item.elaboratedFormula;
                        if (ifmResult != null)
                        {
                            FormulaEvaluator.ConvertFormulaPub(this.worksheet, true, row, totalRows, firstRow, firstColumn, -1, ifmResult.Length - 1, ifmResult);
                            item.elaboratedFormula = ifmResult;
                            if (item.elaboratedFormula2 != null)
                            {
                                ifmResult = item.elaboratedFormula2;
                                FormulaEvaluator.ConvertFormulaPub(this.worksheet, true, row, totalRows, firstRow, firstColumn, -1, ifmResult.Length - 1, ifmResult);
                                item.elaboratedFormula2 = ifmResult;
                            }
                        }
                    }
                }
            }
#endif
        }

        internal void InsertColumns(int column, int totalColumns)
        {
#if !USING_LIGHT_VERSION
            for (int i = 0; i < Count; i++)
            {
                FormatConditionCollection fcc = this[i];
                if (fcc.worksheet == null || fcc.worksheet.Count == 0) continue;
                fcc.InitAreaCount();
                if (fcc.worksheet.Count > 1 && fcc.CellInRanges()) SplitMultiAreaConditions(fcc);
                CellArea firstArea = (CellArea)fcc.worksheet[0];
                int firstColumn = firstArea.StartColumn;
                for (int j = fcc.RangeCount - 1; j >= 0; j--)
                {
                    CellArea ca = (CellArea)fcc.worksheet[j];
                    bool isRemoved = false;


                    if (totalColumns > 0 && column == ca.EndColumn + 1)
                    {
                        ca.EndColumn = column + totalColumns - 1;
                    }
                    else
                    {
                        ca = RangeShifter.RemoveColumns(ca, column, totalColumns, ref isRemoved);
                    }

                    if (isRemoved) fcc.worksheet.RemoveAt(j);
                    else fcc.worksheet[j] = ca;
                }
                if (fcc.RangeCount == 0)
                {
                    RemoveAt(i);
                    i--;
                }
                else
                {
                    int[] pos = fcc.GetFirstPosition();
                    int firstRow = pos[1];
                    foreach (FormatCondition item in fcc.FormatConditions)
                    {
                        byte[] ifmResult = item.elaboratedFormula;
                        if (ifmResult != null)
                        {
                            FormulaEvaluator.ConvertColumnFormulaPub(this.worksheet, true, column, totalColumns, firstColumn, firstRow, -1, ifmResult.Length - 1, ifmResult);
                            item.elaboratedFormula = ifmResult;
                        }
                        if (item.elaboratedFormula2 != null)
                        {
                            ifmResult = item.elaboratedFormula2;
                            FormulaEvaluator.ConvertColumnFormulaPub(this.worksheet, true, column, totalColumns, firstColumn, firstRow, -1, ifmResult.Length - 1, ifmResult);
                            item.elaboratedFormula2 = ifmResult;
                        }
                    }
                }
            }
#endif
        }

        internal bool RemoveEmptyConditions()
        {
#if !USING_LIGHT_VERSION

            for (int i = 0; i < Count; i++)
            {
                FormatConditionCollection fcc = this[i];
                if (fcc.RangeCount == 0)
                {
                    RemoveAt(i--);
                    continue;
                }
                for (int j = 0; j < fcc.Count; j++)
                {
                    FormatCondition fc = fcc[j];

                    if (fc == null)
                    {
                        fcc.RemoveCondition(j--);
                        continue;
                    }

                    switch (fc.Type)
                    {
                        case FormatConditionType.CellValue:
                        case FormatConditionType.Expression:
                            fc.ParseString();
                            if (fc.elaboratedFormula == null)
                            {
                                fcc.RemoveCondition(j--);
                                continue;
                            }
                            else
                            {
                                if (fc.Type == FormatConditionType.CellValue
                                    && (fc.Operator == OperatorType.Between
                                    || fc.Operator == Aspose.Cells.OperatorType.NotBetween))
                                {
                                    if (fc.elaboratedFormula2 == null)
                                    {
                                        fcc.RemoveCondition(j--);
                                    }
                                }
                            }
                            break;
                        case FormatConditionType.ColorScale:
                        case FormatConditionType.DataBar:
                        case FormatConditionType.IconSet:
                            break;
                        default:
                            fc.Formula1 = fc.GetStringFormula();
                            break;
                    }
                }
                if (fcc.Count == 0) RemoveAt(i--);
            }
#endif
            return true;
        }
        internal bool HasActiveCondition()
        {
#if !USING_LIGHT_VERSION
            if (this.Count == 0) return false;
            foreach (FormatConditionCollection fcc in this)
            {
                if (fcc.HasFormula(true)) return true;
            }
#endif
            return false;
        }
    }
}
