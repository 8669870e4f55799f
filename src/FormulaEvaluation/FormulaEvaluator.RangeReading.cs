/*
 * Evaluates a cell-range operand in a formula tree and chooses what to return from the name of the
 * function that encloses the range. EvaluateCore first applies single-cell intersection where
 * CircularityChecker asks for it. It then puts the bounds in order, records the read range and
 * looks the parent function name up in a lazily built index table. Each index answers by computing
 * a value directly (position, size, logical tests), returning a RangeReference, reading a numeric
 * grid through ReadRangeValues, or handing off to EvaluateFallback. EvaluateFallback either
 * intersects a multi-row range with the formula cell's row or builds the full range array.
 */
using System;
using FormulaTokens3;
using ReferenceModels;
using Calculation;
using Caches;
using Aspose.Cells;
using System.Collections.Generic;
using References;
using ErrorValues2;
using Resources2;
using RangeValueCaching;
namespace FormulaEvaluation
{ 
internal partial class FormulaEvaluator
{
/// <summary>
/// Builds a row-major grid sized to the range. Rows returned as null by pgyvkqntG and cells
/// returned as null by GetCellOrNull keep the array default of 0.0, and any non-double value is
/// stored as 0.0. When ignoreErrors is false, the first ErrorValue met in row-then-column order is
/// returned in place of the whole grid.
/// </summary>
private object ReadRangeValues(FormulaNode node, Worksheet sheet, Cell cell, int startRow, int endRow, int startColumn, int endColumn, bool ignoreErrors)
{
double[][] values = new double[endRow - startRow + 1][];
for (int index = 0; index <= endRow - startRow; index++) values[index] = new double[endColumn - startColumn + 1];
for (int row = startRow; row <= endRow; row++)
{
Row rowData = sheet.Cells.Rows.pgyvkqntG(row);
if (rowData != null)
{
for (int column = startColumn; column <= endColumn; column++)
{
Cell current = rowData.GetCellOrNull(column);
if (current != null)
{
object value = GetCellValue(current);
if (!ignoreErrors && value is ErrorValue) return value;
else if (!(value is double)) values[row - startRow][column - startColumn] = 0.0;
else values[row - startRow][column - startColumn] = (double)value;
}
}
}
}
return values;
}
/// <summary>
/// Used by most branches of EvaluateCore whenever no function-specific answer applies.
/// </summary>
internal object EvaluateFallback(FormulaNode node, Worksheet sheet, Cell cell, int startRow, int endRow, int startColumn, int endColumn)
{
// Implicit intersection applies only when all of these hold: the cell is not in an array, the
// parent's text matches this one name, and the range spans more than one row.
if (node.GetParent() != null && cell != null && !cell.IsInArray && (node.GetParent().GetText() == FeatureFlags.IUuZohKNx(343398) && startRow != endRow))
{
// Intersection is defined only for a single column; for a range spanning several columns the
// result is an error.
if (startColumn != endColumn) return ErrorValue.Value;
// Picks the cell on the formula's own row, so a formula on row 7 over rows 3..10 reads row 7; rows
// outside the range give an error.
if (cell.Row >= startRow && cell.Row <= endRow) return ResolveCellValue(node, sheet, cell, cell.Row, startColumn);
return ErrorValue.Value;
}
// Any other case yields the whole range as an array from the cache, or null when no entry could be
// built.
CacheEntry entry = BuildRangeArray(sheet.Index, startRow, startColumn, endRow, endColumn, true, true, true);
if (entry != null) return entry.RplDdZxkL;
return null;
}
private object Evaluate(FormulaNode node, Worksheet sheet, Cell cell, int startRow, int endRow, int startColumn, int endColumn, bool arrayMode)
{
return EvaluateCore(node, sheet, cell, startRow, endRow, startColumn, endColumn, arrayMode, false);
}
private object EvaluateCore(FormulaNode node, Worksheet sheet, Cell cell, int startRow, int endRow, int startColumn, int endColumn, bool arrayMode, bool strictMode)
{
// When intersect becomes true, the range collapses to one cell before any bounds swapping or
// tracking takes place.
bool intersect = false;
if (!arrayMode)
arrayMode = cell != null && cell.IsInArray;
if (!arrayMode)
intersect = CircularityChecker.RjTNJ67H4(node, strictMode);
if (intersect) {
// While isCalculating is set, the top-left corner is used as given; otherwise eys supplies the row
// and column, and a null position means no cell lines up, giving an error.
if (isCalculating)
return ResolveCellValue(node, sheet, cell, startRow, startColumn);
int[] position = CircularityChecker.eys(cell, startRow, startColumn, endRow, endColumn);
if (position != null)
return ResolveCellValue(node, sheet, cell, position[0], position[1]);
return ErrorValue.Value;
}
bool noValues = true;
double number = 0;
// The unswapped ends are kept, but no case reads them: case 11 too builds its reference from the
// normalized bounds.
int originalEndRow = endRow;
int originalEndColumn = endColumn;
// Bounds are normalized so that start is at most end, so rows 9..4 become 4..9; every case below
// relies on this order.
if (startRow > endRow) {
int temp = startRow;
startRow = endRow;
endRow = temp;
}
if (startColumn > endColumn) {
int temp = startColumn;
startColumn = endColumn;
endColumn = temp;
}
// The read range is recorded only when calcContext is at its default value.
if (calcContext == default(CalcContext))
sheet.Workbook.FormulaReadRanges.Track(cell, sheet, startColumn, startRow, endColumn, endRow);
if (node.GetParent() == null)
return EvaluateFallback(node, sheet, cell, startRow, endRow, startColumn, endColumn);
string functionName = node.GetParent().GetText();
if (functionName == null)
return EvaluateFallback(node, sheet, cell, startRow, endRow, startColumn, endColumn);
// The name-to-index table is built once and shared through LookupCache; a name that is not in it
// falls through to EvaluateFallback.
if (LookupCache.FqjKh4oBiN == null) {
Dictionary<string, int> lookup = new Dictionary<string, int>(47);
lookup.Add(FeatureFlags.IUuZohKNx(343410), 0);
lookup.Add(FeatureFlags.IUuZohKNx(343426), 1);
lookup.Add(FeatureFlags.IUuZohKNx(343444), 2);
lookup.Add(FeatureFlags.IUuZohKNx(343470), 3);
lookup.Add(FeatureFlags.IUuZohKNx(343482), 4);
lookup.Add(FeatureFlags.IUuZohKNx(343490), 5);
lookup.Add(FeatureFlags.IUuZohKNx(343500), 6);
lookup.Add(FeatureFlags.IUuZohKNx(343508), 7);
lookup.Add(FeatureFlags.IUuZohKNx(343522), 8);
lookup.Add(FeatureFlags.IUuZohKNx(343540), 9);
lookup.Add(FeatureFlags.IUuZohKNx(343558), 10);
lookup.Add(FeatureFlags.IUuZohKNx(343572), 11);
lookup.Add(FeatureFlags.IUuZohKNx(343588), 12);
lookup.Add(FeatureFlags.IUuZohKNx(343604), 13);
lookup.Add(FeatureFlags.IUuZohKNx(343618), 14);
lookup.Add(FeatureFlags.IUuZohKNx(343636), 15);
lookup.Add(FeatureFlags.IUuZohKNx(343658), 16);
lookup.Add(FeatureFlags.IUuZohKNx(343674), 17);
lookup.Add(FeatureFlags.IUuZohKNx(343702), 18);
lookup.Add(FeatureFlags.IUuZohKNx(343722), 19);
lookup.Add(FeatureFlags.IUuZohKNx(343754), 20);
lookup.Add(FeatureFlags.IUuZohKNx(343778), 21);
lookup.Add(FeatureFlags.IUuZohKNx(343814), 22);
lookup.Add(FeatureFlags.IUuZohKNx(343824), 23);
lookup.Add(FeatureFlags.IUuZohKNx(343836), 24);
lookup.Add(FeatureFlags.IUuZohKNx(343856), 25);
lookup.Add(FeatureFlags.IUuZohKNx(343880), 26);
lookup.Add(FeatureFlags.IUuZohKNx(343896), 27);
lookup.Add(FeatureFlags.IUuZohKNx(343916), 28);
lookup.Add(FeatureFlags.IUuZohKNx(343936), 29);
lookup.Add(FeatureFlags.IUuZohKNx(343954), 30);
lookup.Add(FeatureFlags.IUuZohKNx(343964), 31);
lookup.Add(FeatureFlags.IUuZohKNx(343986), 32);
lookup.Add(FeatureFlags.IUuZohKNx(344002), 33);
lookup.Add(FeatureFlags.IUuZohKNx(344016), 34);
lookup.Add(FeatureFlags.IUuZohKNx(344034), 35);
lookup.Add(FeatureFlags.IUuZohKNx(344054), 36);
lookup.Add(FeatureFlags.IUuZohKNx(344068), 37);
lookup.Add(FeatureFlags.IUuZohKNx(344084), 38);
lookup.Add(FeatureFlags.IUuZohKNx(344094), 39);
lookup.Add(FeatureFlags.IUuZohKNx(344106), 40);
lookup.Add(FeatureFlags.IUuZohKNx(344116), 41);
lookup.Add(FeatureFlags.IUuZohKNx(344128), 42);
lookup.Add(FeatureFlags.IUuZohKNx(344138), 43);
lookup.Add(FeatureFlags.IUuZohKNx(344144), 44);
lookup.Add(FeatureFlags.IUuZohKNx(344150), 45);
lookup.Add(FeatureFlags.IUuZohKNx(344156), 46);
LookupCache.FqjKh4oBiN = lookup;
}
int functionIndex;
if (!LookupCache.FqjKh4oBiN.TryGetValue(functionName, out functionIndex))
return EvaluateFallback(node, sheet, cell, startRow, endRow, startColumn, endColumn);
switch(functionIndex)
{
case 0:
// Zero-based start column made one-based, so column index 2 yields 3.
return (double)(startColumn + 1);
case 1:
// Width of the normalized range, so columns 1..3 yields 3.
return (double)(endColumn - startColumn + 1);
case 2:
return ErrorValue.Value;
case 3:
return ErrorValue.Value;
case 4:
// Outside array mode this case returns a clamped reference only under these conditions: the first
// element of the parent's method_9() equals 34, the grandparent's text matches a second name, and
// the node is not the second element of that grandparent's method_7() list. Other shapes give an
// error or the fallback.
if (!arrayMode && (cell == null || !cell.IsInArray)) {
if (node.GetParent().method_9()[0] == 34) {
FormulaNode parent = node.GetParent().GetParent();
if (parent != null && parent.GetText() == FeatureFlags.IUuZohKNx(344184)) {
if (parent.method_7()[1] != node) {
// End row is cut to GetMaxRowIndex(0), so a full-column range stops at the last row in use.
endRow = sheet.Cells.GetMaxRowIndex(0) < endRow ? sheet.Cells.GetMaxRowIndex(0) : endRow;
RangeReference reference = default(RangeReference);
reference.sWWc4RHLu.StartRow = startRow;
reference.sWWc4RHLu.EndRow = endRow;
reference.sWWc4RHLu.StartColumn = startColumn;
reference.sWWc4RHLu.EndColumn = endColumn;
reference.cnsZcMBPg = sheet.Index;
return reference;
} else return EvaluateFallback(node, sheet, cell, startRow, endRow, startColumn, endColumn);
}
} return ErrorValue.Value;
}
return EvaluateFallback(node, sheet, cell, startRow, endRow, startColumn, endColumn);
case 5:
// Scans in row order and returns false at the first numeric value that is exactly zero (no double
// except 0 has an absolute value below double.Epsilon) or at the first boolean false. Text and
// empty cells are skipped.
for (int row = startRow; row <= endRow; row++) {
for (int column = startColumn; column <= endColumn; column++) {
Cell current = sheet.Cells.CheckCell(row, column);
if (current != null) {
object value = GetCellValue(current);
if (value != null) {
if (Type.GetTypeCode(value.GetType()) == TypeCode.Double) {
number = (double)value;
if (!(System.Math.Abs(number) >= double.Epsilon)) {
return false;
}
noValues = false;
}
if (Type.GetTypeCode(value.GetType()) == TypeCode.Boolean) {
if (!(bool)value) {
return false;
}
noValues = false;
}
}
}
}
}
// For numbers 3, true and 5 this is true; a range with no numeric or boolean cell gives null
// instead of a boolean.
if (!noValues) return true;
return null;
case 6:
// Mirror of case 5: returns true at the first non-zero number or boolean true, false if only zeros
// and false values were seen, and null if neither kind appeared.
for (int row = startRow; row <= endRow; row++) {
for (int column = startColumn; column <= endColumn; column++) {
Cell current = sheet.Cells.CheckCell(row, column);
if (current != null) {
object value = GetCellValue(current);
if (value != null) {
if (Type.GetTypeCode(value.GetType()) == TypeCode.Double) {
number = (double)value;
if (!(System.Math.Abs(number) < double.Epsilon)) {
return true;
}
noValues = false;
}
if (Type.GetTypeCode(value.GetType()) == TypeCode.Boolean) {
if ((bool)value) {
return true;
}
noValues = false;
}
}
}
}
}
if (noValues) {
return null;
}
return false;
case 7:
// A reference is returned only when the node is the first element of the parent's method_7() list;
// in any other position the range is evaluated by the fallback.
if (node.GetParent().method_7()[0] == node) {
RangeReference reference = default(RangeReference);
reference.sWWc4RHLu.StartRow = startRow;
reference.sWWc4RHLu.EndRow = endRow;
reference.sWWc4RHLu.StartColumn = startColumn;
reference.sWWc4RHLu.EndColumn = endColumn;
reference.cnsZcMBPg = sheet.Index;
return reference;
}
return EvaluateFallback(node, sheet, cell, startRow, endRow, startColumn, endColumn);
case 8:
case 9:
case 10:
// These three names get a reference only for the node in the second position of the parent's
// method_7() list.
if (node.GetParent().method_7()[1] == node) {
RangeReference reference = default(RangeReference);
reference.sWWc4RHLu.StartRow = startRow;
reference.sWWc4RHLu.EndRow = endRow;
reference.sWWc4RHLu.StartColumn = startColumn;
reference.sWWc4RHLu.EndColumn = endColumn;
reference.cnsZcMBPg = sheet.Index;
return reference;
}
return EvaluateFallback(node, sheet, cell, startRow, endRow, startColumn, endColumn);
case 11:
// The count check keeps the index from running past a list with fewer than three elements.
if (node.GetParent().method_7().Count > 2 && node.GetParent().method_7()[2] == node) {
RangeReference reference = default(RangeReference);
reference.sWWc4RHLu.StartRow = startRow;
reference.sWWc4RHLu.EndRow = endRow;
reference.sWWc4RHLu.StartColumn = startColumn;
reference.sWWc4RHLu.EndColumn = endColumn;
reference.cnsZcMBPg = sheet.Index;
return reference;
}
return EvaluateFallback(node, sheet, cell, startRow, endRow, startColumn, endColumn);
case 12:
RangeReference sheetsReference = default(RangeReference);
sheetsReference.sWWc4RHLu.StartRow = startRow;
sheetsReference.sWWc4RHLu.EndRow = endRow;
sheetsReference.sWWc4RHLu.StartColumn = startColumn;
sheetsReference.sWWc4RHLu.EndColumn = endColumn;
sheetsReference.cnsZcMBPg = sheet.Index;
// Unlike the other references, this one also carries yiPNpruUd, taken from GetSelfLinkIndex.
sheetsReference.yiPNpruUd = tXQulkerJN.Worksheets.GetSelfLinkIndex();
return sheetsReference;
case 13:
case 14:
case 15:
if (node.GetParent().method_7()[1] != node) {
// Clamping applies only when the node is not the second element; the second element goes to the
// fallback unchanged.
endRow = sheet.Cells.GetMaxRowIndex(0) < endRow ? sheet.Cells.GetMaxRowIndex(0) : endRow;
RangeReference reference = default(RangeReference);
reference.sWWc4RHLu.StartRow = startRow;
reference.sWWc4RHLu.EndRow = endRow;
reference.sWWc4RHLu.StartColumn = startColumn;
reference.sWWc4RHLu.EndColumn = endColumn;
reference.cnsZcMBPg = sheet.Index;
return reference;
}
return EvaluateFallback(node, sheet, cell, startRow, endRow, startColumn, endColumn);
case 16:
case 17:
case 18:
case 19:
case 20:
case 21:
RangeReference clampedReference = default(RangeReference);
clampedReference.sWWc4RHLu.StartRow = startRow;
// These six names always receive a reference clamped to GetMaxRowIndex(0); for example, with a max
// row of 99, rows 0..1048575 become 0..99.
clampedReference.sWWc4RHLu.EndRow = sheet.Cells.GetMaxRowIndex(0) < endRow ? sheet.Cells.GetMaxRowIndex(0) : endRow;
clampedReference.sWWc4RHLu.StartColumn = startColumn;
clampedReference.sWWc4RHLu.EndColumn = endColumn;
clampedReference.cnsZcMBPg = sheet.Index;
return clampedReference;
case 22:
if( cell != null && cell.IsInArray)
{
object[][] rows = new object[endRow - startRow + 1][];
// In an array cell each row gets its own one-based number, so rows 4..6 yield {5},{6},{7}; outside
// an array only the first row number is returned.
for(int index = 0; index < rows.Length; index++)rows[index] = new object[] {(double)(startRow + index + 1)};
return rows;
}
return (double)(startRow + 1);
case 23:
// Height of the normalized range, so rows 2..5 yields 4.
return (double)(endRow - startRow + 1);
case 24:
// Reverse of case 7: the reference is returned only when the node is not the first element.
if (node.GetParent().method_7()[0] != node) {
RangeReference reference = default(RangeReference);
reference.sWWc4RHLu.StartRow = startRow;
reference.sWWc4RHLu.StartColumn = startColumn;
reference.sWWc4RHLu.EndRow = endRow;
reference.sWWc4RHLu.EndColumn = endColumn;
reference.cnsZcMBPg = sheet.Index;
return reference;
}
return EvaluateFallback(node, sheet, cell, startRow, endRow, startColumn, endColumn);
case 25:
// Errors inside the range are propagated, whereas cases 26 to 31 read with errors replaced by
// their default 0.0 slot values.
return ReadRangeValues(node, sheet, cell, startRow, endRow, startColumn, endColumn, false);
case 26:
case 27:
case 28:
case 29:
case 30:
return ReadRangeValues(node, sheet, cell, startRow, endRow, startColumn, endColumn, true);
case 31:
// Trims the read to GetMaxDataRow. If data ends above the start, both ends are set to that row, so
// start 10, end 500 and max data row 7 read only row 7.
if (endRow > GetMaxDataRow(sheet.Index)) {
endRow = GetMaxDataRow(sheet.Index);
if (endRow < startRow) startRow = endRow;
}
return ReadRangeValues(node, sheet, cell, startRow, endRow, startColumn, endColumn, true);
case 32:
return ReadNumericRange(node, sheet, cell, startRow, endRow, startColumn, endColumn);
case 33:
case 34:
case 35:
case 36:
case 37:
case 38:
case 39:
case 40:
case 41:
// Same trimming as case 31, but the trimmed range then goes to EvaluateFallback.
if (endRow > GetMaxDataRow(sheet.Index)) {
endRow = GetMaxDataRow(sheet.Index);
if (endRow < startRow) startRow = endRow;
}
return EvaluateFallback(node, sheet, cell, startRow, endRow, startColumn, endColumn);
case 42:
case 43:
case 44:
case 45:
RangeReference sheetReference = default(RangeReference);
sheetReference.sWWc4RHLu.StartRow = startRow;
sheetReference.sWWc4RHLu.EndRow = endRow;
sheetReference.sWWc4RHLu.StartColumn = startColumn;
sheetReference.sWWc4RHLu.EndColumn = endColumn;
sheetReference.cnsZcMBPg = sheet.Index;
// These references also carry the worksheet object itself in jKcuwmi8H, not just its index.
sheetReference.jKcuwmi8H = sheet;
return sheetReference;
case 46:
// Same worksheet-carrying reference, but only for the node in the second position of the parent's
// method_7() list.
if (node.GetParent().method_7()[1] == node) {
RangeReference reference = default(RangeReference);
reference.sWWc4RHLu.StartRow = startRow;
reference.sWWc4RHLu.EndRow = endRow;
reference.sWWc4RHLu.StartColumn = startColumn;
reference.sWWc4RHLu.EndColumn = endColumn;
reference.cnsZcMBPg = sheet.Index;
reference.jKcuwmi8H = sheet;
return reference;
}
return EvaluateFallback(node, sheet, cell, startRow, endRow, startColumn, endColumn);
default:
return EvaluateFallback(node, sheet, cell, startRow, endRow, startColumn, endColumn);
}
}
/// <summary>
/// Registers source as a dependent of target, and does nothing while calcContext holds a
/// non-default value.
/// </summary>
internal void CopyFormulaTo(Aspose.Cells.Cell source, Aspose.Cells.Cell target)
{
if (calcContext != default(CalcContext))
return;
target.AddDependent(source);
}
}
}
