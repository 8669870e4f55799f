/*
 * Keeps a workbook's defined names in a list whose positions are the indexes that formulas use to
 * refer to names, with a lazily built hashtable from a scope-qualified, upper-cased key to that
 * position. Lookups and adds go through FindIndex, which builds the table on first use. Any
 * operation that removes or reorders names drops the table and builds an old-to-new index map. It
 * then passes that map to RemapReferences, which rewrites name indexes in name formulas, cells,
 * shapes, conditional formats and validations. Sheet insert, move and remove hooks keep each
 * name's 1-based sheet scope in step with the sheet list.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using FormulaReferenceShifting;

namespace Aspose.Cells
{
  [ComVisible(true)]
  public class NameCollection : CollectionBase
  {
    /// <summary>
    /// The worksheet collection whose sheets are scanned for name references and whose names and
    /// link table are used to resolve scopes; also passed to every new Name.
    /// </summary>
    private WorksheetCollection worksheets;
    /// <summary>
    /// Lazily built lookup from MakeKey(scope, text) to list position, built by GetIndexTable. It
    /// is set to null whenever positions or scopes shift so the next lookup rebuilds it. InsertName
    /// keeps it current only when asked.
    /// </summary>
    private Hashtable indexTable;

    internal NameCollection(WorksheetCollection worksheetCollection)
    {
      Runtime3.Bootstrap.Initialize();
      this.worksheets = worksheetCollection;
    }

    /// <summary>
    /// Collects the non-null ranges of names whose GetKind() is not 0. When none qualify it returns
    /// null, not an empty array, so callers must check for null.
    /// </summary>
    internal Range[] GetReferencedRanges(WorksheetCollection sheets)
    {
      ArrayList ranges = new ArrayList();
      for (int index = 0; index < this.InnerList.Count; ++index)
      {
        Name innerList = (Name) this.InnerList[index];
        if (innerList.GetKind() != 0)
        {
          Range range = innerList.GetRange();
          if (range != null)
            ranges.Add((object) range);
        }
      }
      if (ranges.Count == 0)
        return (Range[]) null;
      Range[] result = new Range[ranges.Count];
      ranges.CopyTo((Array) result);
      return result;
    }

    public int Add(string text)
    {
      // SplitSheetName strips a leading "Sheet!" prefix only when the sheet exists; otherwise the
      // text is kept whole and the name is global (-1).
      int sheetIndex;
      text = this.SplitSheetName(text, out sheetIndex);
      return this.AddForSheet(sheetIndex, text);
    }

    /// <summary>
    /// Returns the index of a name with the same text in exactly this scope if one exists, so
    /// adding twice gives the same index. Otherwise it appends a new name. The stored SheetIndex is
    /// 1-based, so -1 (global) becomes 0 and sheet 2 becomes 3.
    /// </summary>
    internal int AddForSheet(int sheetIndex, string text)
    {
      int num = this.FindIndex(text, sheetIndex, false);
      if (num != -1)
        return num;
      Name name = new Name(this.worksheets, text);
      name.SheetIndex = sheetIndex + 1;
      return this.InsertName(name, true);
    }

    /// <summary>
    /// Unlike AddForSheet, the lookup also accepts a global name when no sheet-scoped one matches.
    /// An existing global name's index is therefore returned instead of creating a sheet-level
    /// copy.
    /// </summary>
    internal int AddForSheetOrGlobal(int sheetIndex, string text)
    {
      int num = this.FindIndex(text, sheetIndex, true);
      if (num != -1)
        return num;
      Name name = new Name(this.worksheets, text);
      name.SheetIndex = sheetIndex + 1;
      return this.InsertName(name, true);
    }

    /// <summary>
    /// Keys use SheetIndex - 1 so global names (SheetIndex 0) get the bare upper-cased text. When
    /// two names share a key, the first position is kept because later ones are skipped.
    /// </summary>
    private Hashtable GetIndexTable()
    {
      if (this.indexTable == null)
      {
        this.indexTable = new Hashtable();
        for (int index = 0; index < this.Count; ++index)
        {
          Name name = this[index];
          string str = NameCollection.MakeKey(name.SheetIndex - 1, name.Text.ToUpper());
          if (this.indexTable[(object) str] == null)
            this.indexTable.Add((object) str, (object) index);
        }
      }
      return this.indexTable;
    }

    /// <summary>
    /// The new name's position is the current count, taken before the append. GetIndexTable is
    /// called before the name is added to the list, so a rebuild triggered here does not already
    /// contain it. The new key then overwrites any existing entry for the same key.
    /// </summary>
    internal int InsertName(Name name, bool updateIndex)
    {
      int count = this.Count;
      if (updateIndex)
      {
        string str = NameCollection.MakeKey(name.SheetIndex - 1, name.Text);
        this.GetIndexTable()[(object) str] = (object) count;
      }
      this.InnerList.Add((object) name);
      return count;
    }

    /// <summary>
    /// Only names without formula data are touched. With reassign, RefersTo is assigned back to
    /// itself; otherwise ParseRefersTo is called on the same text.
    /// </summary>
    internal void RefreshReferences(bool reassign)
    {
      if (reassign)
      {
        for (int index = 0; index < this.Count; ++index)
        {
          Name name = this[index];
          if (name.GetFormulaData() == null)
            name.RefersTo = name.RefersTo;
        }
      }
      else
      {
        for (int index = 0; index < this.Count; ++index)
        {
          Name name = this[index];
          if (name.GetFormulaData() == null)
            name.ParseRefersTo(name.RefersTo);
        }
      }
    }

    public Name this[int index] => (Name) this.InnerList[index];

    /// <summary>
    /// Upper-cases the whole text before splitting, so "sheet1!total" and "Sheet1!Total" resolve
    /// alike; a missing name yields null rather than an exception.
    /// </summary>
    public Name this[string text]
    {
      get
      {
        text = text.ToUpper();
        int sheetIndex;
        text = this.SplitSheetName(text, out sheetIndex);
        int index = this.FindIndex(text, sheetIndex, false);
        if (index == -1)
          return (Name) null;
        return this[index];
      }
    }

    /// <summary>
    /// removals maps list position to a flag, and a SortedList iterates keys in ascending order.
    /// True entries are only invalidated and keep their slot; false entries are deleted. References
    /// to the deleted names are first stripped from every formula cell, chart, conditional format
    /// and validation, sheet by sheet.
    /// </summary>
    private void RemoveNames(SortedList removals)
    {
      if (Resources2.FeatureFlags.IsEnabled(2984))
        return;
      this.indexTable = (Hashtable) null;
      for (int index1 = 0; index1 < this.worksheets.Count; ++index1)
      {
        Cells cells = this.worksheets[index1].Cells;
        for (int index2 = 0; index2 < cells.Rows.Count; ++index2)
        {
          Row rowByIndex = cells.Rows.GetRowByIndex(index2);
          for (int index3 = 0; index3 < rowByIndex.GetCellCount(); ++index3)
          {
            Cell cellByIndex = rowByIndex.GetCellByIndex(index3);
            if (cellByIndex.IsFormula)
            {
              if (cellByIndex.GetSharedFormula() != null)
                FormulaEvaluator.RemoveNameReferences(cellByIndex.GetSharedFormula().GetData(), -1, -1, removals, this.worksheets);
              else
                FormulaEvaluator.RemoveNameReferences(cellByIndex.GetFormulaData(), -1, -1, removals, this.worksheets);
            }
          }
        }
        Worksheet worksheet = this.worksheets[index1];
        if (worksheet.GetDrawingData() != null && worksheet.Charts.Count > 0)
          worksheet.Charts.RemoveNames(removals);
        ConditionalFormattingCollection formattingCollection = worksheet.ConditionalFormattings;
        for (int index2 = 0; index2 < formattingCollection.Count; ++index2)
        {
          FormatConditionCollection formattingCollection1 = formattingCollection[index2];
          for (int index3 = 0; index3 < formattingCollection1.Count; ++index3)
          {
            FormatCondition formatCondition = formattingCollection1[index3];
            formatCondition.PrepareFormulas();
            if (formatCondition.GetFormula1Data() != null)
            {
              byte[] data = formatCondition.GetFormula1Data();
              FormulaEvaluator.RemoveNameReferences(data, -1, data.Length - 1, removals, this.worksheets);
            }
            if (formatCondition.GetFormula2Data() != null)
            {
              byte[] data = formatCondition.GetFormula2Data();
              FormulaEvaluator.RemoveNameReferences(data, -1, data.Length - 1, removals, this.worksheets);
            }
          }
        }
        ValidationCollection validationCollection = worksheet.Validations;
        for (int index2 = 0; index2 < validationCollection.Count; ++index2)
        {
          Validation validation = validationCollection[index2];
          if (validation.GetFormula1Data() != null)
          {
            byte[] data = validation.GetFormula1Data();
            FormulaEvaluator.RemoveNameReferences(data, 0, data.Length - 1, removals, this.worksheets);
          }
          if (validation.GetFormula2Data() != null)
          {
            byte[] data = validation.GetFormula2Data();
            FormulaEvaluator.RemoveNameReferences(data, 0, data.Length - 1, removals, this.worksheets);
          }
        }
      }
      // Builds the old-to-new map for names that survive after a deleted one. Example: Count 8,
      // deleting 2 and 5: at 5 it fills 3→2 and 4→3, and the tail fills 6→4 and 7→5. Positions
      // before the first deletion keep their index and are not mapped.
      int removedCount = 0;
      int lastIndex = -1;
      Hashtable indexMap = new Hashtable();
      IEnumerator enumerator = removals.Keys.GetEnumerator();
      while (enumerator.MoveNext())
      {
        int current = (int) enumerator.Current;
        if ((bool) removals[(object) current])
        {
          Name name = (Name) this.InnerList[current];
          name.Invalidate();
        }
        else
        {
          // Consecutive deletions (lastIndex + 1 == current) leave no gap to fill, so nothing is
          // mapped between them.
          if (lastIndex != -1 && lastIndex + 1 != current)
          {
            ++lastIndex;
            for (; lastIndex < current; ++lastIndex)
              indexMap.Add((object) lastIndex, (object) (lastIndex - removedCount));
          }
          lastIndex = current;
          ++removedCount;
        }
      }
      // No false entries means nothing is deleted, so positions are unchanged and no remap is
      // needed.
      if (lastIndex == -1)
        return;
      if (lastIndex < this.Count)
      {
        ++lastIndex;
        for (; lastIndex < this.Count; ++lastIndex)
          indexMap.Add((object) lastIndex, (object) (lastIndex - removedCount));
      }
      // Deleting in ascending order shifts later slots down by one each time, so each key is
      // reduced by the number already removed: with keys 2 and 5, RemoveAt(2) then RemoveAt(4).
      int removed = 0;
      IEnumerator keys = removals.Keys.GetEnumerator();
      while (keys.MoveNext())
      {
        int current = (int) keys.Current;
        if (!(bool) removals[(object) current])
        {
          this.InnerList.RemoveAt(current - removed);
          ++removed;
        }
      }
      this.RemapReferences(indexMap);
    }

    /// <summary>
    /// Names that are not found are skipped. A name listed twice resolves to the same index, and
    /// SortedList.Add throws ArgumentException for that duplicate key. Every found name is marked
    /// false, i.e. deleted rather than invalidated.
    /// </summary>
    public void Remove(string[] names)
    {
      SortedList sortedList = new SortedList();
      for (int index = 0; index < names.Length; ++index)
      {
        string text = names[index];
        int sheetIndex;
        text = this.SplitSheetName(text, out sheetIndex);
        int num = this.FindIndex(text, sheetIndex, false);
        if (num != -1)
          sortedList.Add((object) num, (object) false);
      }
      this.RemoveNames(sortedList);
    }

    public void Remove(string text)
    {
      int sheetIndex;
      text = this.SplitSheetName(text, out sheetIndex);
      int index = this.FindIndex(text, sheetIndex, false);
      if (index == -1)
        return;
      this.RemoveAt(index);
    }

    /// <summary>
    /// A name still referred to is only invalidated so its slot, and every index pointing past it,
    /// stays valid. Otherwise each later name moves down by one: removing 1 of 4 maps 2→1 and 3→2
    /// before the references are rewritten.
    /// </summary>
    public void RemoveAt(int index)
    {
      Name name = this[index];
      if (name.IsReferred)
      {
        name.Invalidate();
      }
      else
      {
        Hashtable sortedList = new Hashtable();
        this.indexTable = (Hashtable) null;
        for (int count = index + 1; count < this.Count; ++count)
          sortedList.Add((object) count, (object) (count - 1));
        this.InnerList.RemoveAt(index);
        this.RemapReferences(sortedList);
      }
    }

    /// <summary>
    /// Returns one flag per name position, set by the formula, chart, conditional-format and
    /// validation scanners for every name some formula refers to.
    /// </summary>
    private bool[] GetReferencedFlags()
    {
      bool[] flagArray = (bool[]) null;
      if (!Resources2.FeatureFlags.IsEnabled(2988))
      {
        flagArray = new bool[this.Count];
        Cell cell = (Cell) null;
        for (int index1 = 0; index1 < this.worksheets.Count; ++index1)
        {
          Cells cells = this.worksheets[index1].Cells;
          for (int index2 = 0; index2 < cells.Rows.Count; ++index2)
          {
            Row rowByIndex = cells.Rows.GetRowByIndex(index2);
            for (int index3 = 0; index3 < rowByIndex.GetCellCount(); ++index3)
            {
              cell = rowByIndex.GetCellByIndex(index3);
              if (cell.IsFormula)
              {
                if (cell.GetSharedFormula() != null)
                  FormulaEvaluator.MarkNameReferences(cell.GetSharedFormula().GetData(), -1, -1, flagArray, this.worksheets);
                else
                  FormulaEvaluator.MarkNameReferences(cell.GetFormulaData(), -1, -1, flagArray, this.worksheets);
              }
            }
          }
          Worksheet worksheet = this.worksheets[index1];
          if (worksheet.GetDrawingData() != null && worksheet.Charts.Count > 0)
            worksheet.Charts.MarkReferencedNames(flagArray);
          ConditionalFormattingCollection formattingCollection = worksheet.ConditionalFormattings;
          for (int index2 = 0; index2 < formattingCollection.Count; ++index2)
          {
            FormatConditionCollection formattingCollection1 = formattingCollection[index2];
            for (int index3 = 0; index3 < formattingCollection1.Count; ++index3)
            {
              FormatCondition formatCondition = formattingCollection1[index3];
              formatCondition.PrepareFormulas();
              if (formatCondition.GetFormula1Data() != null)
              {
                byte[] data = formatCondition.GetFormula1Data();
                FormulaEvaluator.MarkNameReferences(data, -1, data.Length - 1, flagArray, this.worksheets);
              }
              if (formatCondition.GetFormula2Data() != null)
              {
                byte[] data = formatCondition.GetFormula2Data();
                FormulaEvaluator.MarkNameReferences(data, -1, data.Length - 1, flagArray, this.worksheets);
              }
            }
          }
          ValidationCollection validationCollection = worksheet.Validations;
          for (int index2 = 0; index2 < validationCollection.Count; ++index2)
          {
            Validation validation = validationCollection[index2];
            if (validation.GetFormula1Data() != null)
            {
              byte[] data = validation.GetFormula1Data();
              FormulaEvaluator.MarkNameReferences(data, 0, data.Length - 1, flagArray, this.worksheets);
            }
            if (validation.GetFormula2Data() != null)
            {
              byte[] data = validation.GetFormula2Data();
              FormulaEvaluator.MarkNameReferences(data, 0, data.Length - 1, flagArray, this.worksheets);
            }
          }
        }
      }
      return flagArray;
    }

    /// <summary>
    /// index tracks the original position while index1 is decremented after each RemoveAt, so
    /// referenced[] is read by original slot. Referenced names are invalidated and kept, and they
    /// map to their new compacted position (indexMap.Count at the time). Unreferenced names are
    /// removed.
    /// </summary>
    public void Clear()
    {
      if (!Resources2.FeatureFlags.IsEnabled(2992))
        return;
      bool[] referenced = this.GetReferencedFlags();
      Hashtable indexMap = new Hashtable();
      this.indexTable = (Hashtable) null;
      int index = 0;
      for (int index1 = 0; index1 < this.Count; ++index1)
      {
        Name name = this[index1];
        if (referenced[index])
        {
          indexMap.Add((object) index, (object) indexMap.Count);
          name.Invalidate();
        }
        else
          this.InnerList.RemoveAt(index1--);
        ++index;
      }
      this.RemapReferences(indexMap);
    }

    internal void Reset()
    {
      this.indexTable = (Hashtable) null;
      this.InnerList.Clear();
    }

    /// <summary>
    /// Built-in names are rebuilt first so their entries are current before comparing. Two names
    /// are duplicates when they have the same SheetIndex and their full text matches ignoring case.
    /// Each duplicate maps to the new position of the first occurrence.
    /// </summary>
    public void RemoveDuplicateNames()
    {
      if (!Resources2.FeatureFlags.IsEnabled(2996))
        return;
      this.RebuildBuiltInNames();
      this.indexTable = (Hashtable) null;
      Hashtable indexMap = new Hashtable();
      bool[] duplicates = new bool[this.Count];
      int skipped = 0;
      // skipped counts duplicates already passed, giving the compacted position. Example: A, B, a,
      // C with a duplicating A maps 0→0, 2→0, 1→1 and 3→2.
      for (int outer = 0; outer < this.Count; ++outer)
      {
        if (duplicates[outer])
        {
          ++skipped;
        }
        else
        {
          Name name = this[outer];
          indexMap.Add((object) outer, (object) (outer - skipped));
          for (int index = outer + 1; index < this.Count; ++index)
          {
            Name other = this[index];
            if (name.SheetIndex == other.SheetIndex && string.Compare(name.GetFullText(), other.GetFullText(), true) == 0)
            {
              duplicates[index] = true;
              indexMap.Add((object) index, (object) (outer - skipped));
            }
          }
        }
      }
      // Removing from the end keeps the not-yet-visited positions valid.
      for (int index = this.Count - 1; index >= 0; --index)
      {
        if (duplicates[index])
          this.InnerList.RemoveAt(index);
      }
      this.RemapReferences(indexMap);
    }

    /// <summary>
    /// The lookup table is dropped and the map returned by Sorting.NameSorter.SortNames is applied
    /// to every stored name reference.
    /// </summary>
    public void Sort()
    {
      this.RebuildBuiltInNames();
      this.indexTable = (Hashtable) null;
      Hashtable sortArray = Sorting.NameSorter.SortNames(this.worksheets);
      this.RemapReferences(sortArray);
    }

    /// <summary>
    /// indexMap holds only positions that change; an empty map returns at once. Name formulas are
    /// remapped first, then for each sheet its cells, shapes (only when drawing data exists),
    /// conditional formats and validations. Conditional-format data is passed with start -1 and
    /// validation data with start 0.
    /// </summary>
    private void RemapReferences(Hashtable indexMap)
    {
      if (!Resources2.FeatureFlags.IsEnabled(3000) || indexMap.Count == 0)
        return;
      for (int index = 0; index < this.Count; ++index)
      {
        byte[] numArray = this[index].GetFormulaData();
        if (numArray != null)
          FormulaEvaluator.RemapNameReferences(numArray, -1, numArray.Length - 1, indexMap, this.worksheets);
      }
      for (int index1 = 0; index1 < this.worksheets.Count; ++index1)
      {
        Cells cells = this.worksheets[index1].Cells;
        for (int index2 = 0; index2 < cells.Rows.Count; ++index2)
        {
          Row rowByIndex = cells.Rows.GetRowByIndex(index2);
          for (int index3 = 0; index3 < rowByIndex.GetCellCount(); ++index3)
          {
            Cell cellByIndex = rowByIndex.GetCellByIndex(index3);
            if (cellByIndex.IsFormula)
              cellByIndex.RemapNames(indexMap);
          }
        }
        Worksheet worksheet = this.worksheets[index1];
        if (worksheet.GetDrawingData() != null)
          worksheet.Shapes.RemapNames(indexMap);
        ConditionalFormattingCollection formattingCollection = this.worksheets[index1].ConditionalFormattings;
        for (int index2 = 0; index2 < formattingCollection.Count; ++index2)
        {
          FormatConditionCollection formattingCollection1 = formattingCollection[index2];
          for (int index3 = 0; index3 < formattingCollection1.Count; ++index3)
          {
            FormatCondition formatCondition = formattingCollection1[index3];
            // PrepareFormulas is called before reading Formula1/Formula2 data, as the removal and
            // marking scans also do.
            formatCondition.PrepareFormulas();
            if (formatCondition.GetFormula1Data() != null)
            {
              byte[] data = formatCondition.GetFormula1Data();
              FormulaEvaluator.RemapNameReferences(data, -1, data.Length - 1, indexMap, this.worksheets);
            }
            if (formatCondition.GetFormula2Data() != null)
            {
              byte[] data = formatCondition.GetFormula2Data();
              FormulaEvaluator.RemapNameReferences(data, -1, data.Length - 1, indexMap, this.worksheets);
            }
          }
        }
        ValidationCollection validationCollection = worksheet.Validations;
        for (int index2 = 0; index2 < validationCollection.Count; ++index2)
        {
          Validation validation = validationCollection[index2];
          if (validation.GetFormula1Data() != null)
          {
            byte[] data = validation.GetFormula1Data();
            FormulaEvaluator.RemapNameReferences(data, 0, data.Length - 1, indexMap, this.worksheets);
          }
          if (validation.GetFormula2Data() != null)
          {
            byte[] data = validation.GetFormula2Data();
            FormulaEvaluator.RemapNameReferences(data, 0, data.Length - 1, indexMap, this.worksheets);
          }
        }
      }
    }

    /// <summary>
    /// Looks up the exact scope first. With includeGlobal and a sheet scope it falls back to the
    /// global key, so a sheet-level name hides a global one with the same text. Returns -1 when
    /// neither exists.
    /// </summary>
    internal int FindIndex(string text, int sheetIndex, bool includeGlobal)
    {
      text = text.ToUpper();
      object obj = this.GetIndexTable()[(object) NameCollection.MakeKey(sheetIndex, text)];
      if (obj != null)
        return (int) obj;
      if (includeGlobal && sheetIndex >= 0)
      {
        obj = this.GetIndexTable()[(object) text];
        if (obj != null)
          return (int) obj;
      }
      return -1;
    }

    internal Name FindName(string text, int sheetIndex)
    {
      int index = this.FindIndex(text, sheetIndex, false);
      if (index == -1)
        return (Name) null;
      return this[index];
    }

    /// <summary>
    /// These members forward unchanged: lookups use only the exact scope (includeGlobal false)
    /// unless the flag is passed through, and adds go to AddForSheet.
    /// </summary>
    internal int LookupIndex(string text, int sheetIndex) => this.FindIndex(text, sheetIndex, false);

    internal int IndexOf(string text, int sheetIndex) => this.FindIndex(text, sheetIndex, false);

    internal int nR2YWmtrx(string text, int sheetIndex, bool includeGlobal) => this.FindIndex(text, sheetIndex, includeGlobal);

    internal Name Find(string text, int sheetIndex) => this.FindName(text, sheetIndex);

    internal Name FindLocalName(string text, int sheetIndex) => this.FindName(text, sheetIndex);

    internal Name SF9q1prHW(string text, int sheetIndex) => this.FindName(text, sheetIndex);

    internal int AddName(int sheetIndex, string text) => this.AddForSheet(sheetIndex, text);

    internal int ho7Z6qjDO(int sheetIndex, string text) => this.AddForSheet(sheetIndex, text);

    /// <summary>
    /// The index of the name of this workbook that a reference names, added when missing.
    /// </summary>
    internal int GetExternSheetIndexByNameAppend(int sheetIndex, string text) => this.AddForSheetOrGlobal(sheetIndex, text);

    /// <summary>
    /// Forwards to ResolveReference; returns {external index, name index}.
    /// </summary>
    internal int[] FindName(int sheetIndex, string reference, bool markAsFunction, bool create) => this.ResolveReference(sheetIndex, reference, markAsFunction, create);

    internal int[] f60nenXeL(int sheetIndex, string reference, bool markAsFunction, bool create) => this.ResolveReference(sheetIndex, reference, markAsFunction, create);

    /// <summary>
    /// Adds a name that a reader made; without updateIndex the lookup is built again on its next
    /// use.
    /// </summary>
    internal int Add(Name name, bool updateIndex)
    {
      // Dropping the table forces a full rebuild on the next lookup, which then includes this name
      // even though InsertName did not add its key.
      if (!updateIndex)
        this.indexTable = (Hashtable) null;
      return this.InsertName(name, updateIndex);
    }

    internal int TViknTksF(Name name, bool updateIndex) => this.Add(name, updateIndex);

    internal void Refresh(bool reassign) => this.RefreshReferences(reassign);

    internal void Ej88A6iq5(bool reassign) => this.RefreshReferences(reassign);

   /// <summary>
   /// Returns {externalIndex, nameIndex}, where externalIndex is -1 for a plain reference. A
   /// "prefix!name" reference is split at the last '!', and ParseSheetReference turns the prefix
   /// into external index, link index and sheet (parts 0, 1, 2). Names in another workbook's link
   /// are looked up or appended there. Local names are looked up with the global fallback.
   /// </summary>
   internal int[] ResolveReference(
      int sheetIndex,
      string reference,
      bool markAsFunction,
      bool create) {
	    int localSheet = -1;
	    int separator = reference.LastIndexOf('!');
	    int externalIndex = -1;
	    int nameIndex = -1;
	    if (separator != -1)
	    {
		    string prefix = reference.Substring(0, separator);
		    reference = reference.Substring(separator + 1);
		    string upper = reference.ToUpper();
		    int[] parts = Conversions.ValueConverter.ParseSheetReference(this.worksheets, prefix);
		    externalIndex = parts[0];
		    int linkIndex = parts[1];
		    localSheet = parts[2];
		    if (linkIndex != this.worksheets.GetSelfLinkIndex())
		    {
			    LinkModel.LinkTarget link = this.worksheets.GetExternalLinks().GetLink(linkIndex);
			    // The loop does not stop on a match, so when several external names match ignoring
			    // case, the last one wins.
			    if (link.Names().Count > 0)
			    {
				    for (int index = 0; index < link.Names().Count; ++index)
				    {
					    NameModels.LinkedExternalName entry = (NameModels.LinkedExternalName) link.Names()[index];
					    if (entry.GetName().ToUpper() == upper)
						    nameIndex = index;
				    }
			    }
			    // A missing external name is appended to that link's name list, so a reference to
			    // another workbook always resolves.
			    if (nameIndex == -1)
			    {
				    NameModels.LinkedExternalName entry = new NameModels.LinkedExternalName(link);
				    entry.SetName(reference);
				    nameIndex = link.Names().Add((object) entry);
			    }
			    return new int[2]{ externalIndex, nameIndex };
		    }
		    else
			    nameIndex = localSheet == -1 ? this.FindIndex(reference, sheetIndex, true) : this.FindIndex(reference, localSheet, true);
	    }
	    else
		    nameIndex = this.FindIndex(reference, sheetIndex, true);
	    // Without create, an unknown name returns nameIndex -1. A created name is scoped by
	    // localSheet + 1, which is 0 (global) when there was no sheet prefix, even though the
	    // lookup used sheetIndex.
	    if (nameIndex == -1)
	    {
		    if (create)
		    {
			    Name name = new Name(this.worksheets, reference);
			    name.SheetIndex = localSheet + 1;
			    nameIndex = this.InsertName(name, true);
			    if (markAsFunction)
				    name.SetOption(14);
		    }
	    }
	    else if (externalIndex != -1 && this[nameIndex].SheetIndex == 0)
		    externalIndex = -1;
	    return new int[2]{ externalIndex, nameIndex };
    }

    /// <summary>
    /// Only the first matching name is changed, and it is hidden and invalidated rather than
    /// removed, so no index shifts.
    /// </summary>
    internal void RemoveBuiltIn(int sheetIndex, byte builtInCode)
    {
      for (int index = 0; index < this.InnerList.Count; ++index)
      {
        Name innerList = (Name) this.InnerList[index];
        if (innerList.SheetIndex == sheetIndex + 1 && innerList.GetKind() == 0 && innerList.GetBuiltInCode() == builtInCode)
        {
          innerList.SetHidden(true);
          innerList.Invalidate();
          break;
        }
      }
    }

    /// <summary>
    /// Names scoped to the removed sheet are collected for deletion. Names on later sheets have
    /// their scope decremented before RemoveNames runs, so scopes already match the shortened sheet
    /// list.
    /// </summary>
    internal void OnSheetRemoved(int sheetIndex)
    {
      SortedList sortedList = new SortedList();
      for (int index = 0; index < this.InnerList.Count; ++index)
      {
        Name innerList = (Name) this.InnerList[index];
        if (innerList.SheetIndex == sheetIndex + 1)
          sortedList.Add((object) index, (object) false);
        else if (innerList.SheetIndex > sheetIndex + 1)
          innerList.DecrementSheetIndex();
      }
      this.RemoveNames(sortedList);
    }

    /// <summary>
    /// Converts to the 1-based scope, then bumps every name at or after it. Example: inserting at 1
    /// moves a name with SheetIndex 2 to 3. Global names (0) never match since the bound is at
    /// least 1.
    /// </summary>
    internal void OnSheetInserted(int sheetIndex)
    {
      ++sheetIndex;
      this.indexTable = (Hashtable) null;
      for (int index = 0; index < this.InnerList.Count; ++index)
      {
        Name innerList = (Name) this.InnerList[index];
        if (innerList.SheetIndex >= sheetIndex)
          ++innerList.SheetIndex;
      }
    }

    /// <summary>
    /// Scopes are 1-based while oldIndex and newIndex are 0-based. Moving 3→1 sends SheetIndex 4 to
    /// 2 and shifts 2 and 3 up to 3 and 4. Moving 1→3 sends 2 to 4 and shifts 3 and 4 down to 2 and
    /// 3. Global names (0) never match any branch.
    /// </summary>
    internal void OnSheetMoved(int oldIndex, int newIndex)
    {
      this.indexTable = (Hashtable) null;
      for (int index = 0; index < this.InnerList.Count; ++index)
      {
        Name innerList = (Name) this.InnerList[index];
        if (innerList.SheetIndex == oldIndex + 1)
          innerList.SheetIndex = newIndex + 1;
        else if (innerList.SheetIndex <= oldIndex && innerList.SheetIndex > newIndex)
          ++innerList.SheetIndex;
        else if (innerList.SheetIndex > oldIndex + 1 && innerList.SheetIndex <= newIndex + 1)
          --innerList.SheetIndex;
      }
    }

    /// <summary>
    /// Each name is copied into a new Name bound to this collection's worksheets. Inserting without
    /// updating the index leaves the table null, so it is rebuilt from the copies on the next
    /// lookup.
    /// </summary>
    internal void CopyFrom(NameCollection source)
    {
      this.InnerList.Clear();
      this.indexTable = (Hashtable) null;
      for (int index = 0; index < source.Count; ++index)
      {
        Name innerList = (Name) source.InnerList[index];
        Name name = new Name(this.worksheets);
        name.CopyFrom(innerList);
        this.InsertName(name, false);
      }
    }

    /// <summary>
    /// Only global names and names scoped to the given sheet are shifted, and only when they carry
    /// formula data.
    /// </summary>
    internal void ShiftRows(int sheetIndex, int startIndex, int totalCount)
    {
      for (int index = 0; index < this.Count; ++index)
      {
        Name name = this[index];
        if (name.SheetIndex == 0 || name.SheetIndex == sheetIndex + 1)
        {
          if (name.GetFormulaData() != null)
            name.ShiftRows(sheetIndex, startIndex, totalCount);
        }
      }
    }

    internal void ShiftColumns(int sheetIndex, int startIndex, int totalCount)
    {
      for (int index = 0; index < this.Count; ++index)
      {
        Name name = this[index];
        if (name.SheetIndex == 0 || name.SheetIndex == sheetIndex + 1)
        {
          if (name.GetFormulaData() != null)
            name.ShiftColumns(sheetIndex, startIndex, totalCount);
        }
      }
    }

    /// <summary>
    /// The formula data is shifted in place by FormulaEvaluator.ShiftReferences and the name is
    /// then refreshed with null.
    /// </summary>
    internal void ShiftReferences(Worksheet sheet, CellArea area, int count, ShiftType shiftType)
    {
      for (int index = 0; index < this.Count; ++index)
      {
        Name name = this[index];
        if (name.SheetIndex == 0 || name.SheetIndex == sheet.Index + 1)
        {
          if (name.GetFormulaData() != null)
          {
            FormulaEvaluator.ShiftReferences(area, count, shiftType, sheet, false, name.GetFormulaData(), -1, -1, 0, 0, 0, 0);
            name.Refresh(null);
          }
        }
      }
    }

    internal void RebuildBuiltInNames()
    {
      this.RebuildBuiltInNames(0, this.worksheets.Count);
    }

    /// <summary>
    /// Rebuilds the filter, print area and print titles names of the sheets from first up to end.
    /// </summary>
    internal void RebuildBuiltInNames(int first, int end)
    {
      if (!Resources2.FeatureFlags.IsEnabled(3008))
        return;
      for (int index = first; index < end; ++index)
      {
        Worksheet worksheet = this.worksheets[index];
        try
        {
          // A sheet with auto filters gets a hidden, sheet-scoped filter-database name whose area
          // is the filter area, reusing an existing one through AddForSheet. Without filters, any
          // such name is hidden and invalidated by RemoveBuiltIn.
          if (worksheet.GetAutoFilterCount() > 0)
          {
            int nameIndex = this.AddForSheet(index, "_xlnm._FilterDatabase");
            Name name = this[nameIndex];
            name.SetHidden(true);
            name.SheetIndex = index + 1;
            name.SetRefersToFormula(Resources2.FeatureFlags.GetString(110586));
            name.SetArea(index, worksheet.AutoFilter.GetArea());
          }
          else
            this.RemoveBuiltIn(worksheet.Index, 13);
        }
        catch
        {
          throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.GetString(110620));
        }
        if (worksheet.Cells.GetPageSettings().IsPrintAreaDirty())
        {
          this.UpdatePrintArea(worksheet, index);
          worksheet.Cells.GetPageSettings().SetPrintAreaDirty(false);
        }
        if (worksheet.Cells.GetPageSettings().IsPrintTitlesDirty())
        {
          this.UpdatePrintTitles(worksheet, index);
          worksheet.Cells.GetPageSettings().SetPrintTitlesDirty(false);
        }
      }
    }

    private void UpdatePrintTitles(Worksheet sheet, int sheetIndex)
    {
      if (Resources2.FeatureFlags.IsEnabled(3012))
        return;
      // Title columns come first and rows are appended after a comma: columns "$A:$B" and rows
      // "$1:$2" give "$A:$B,$1:$2". Either part alone is used as is.
      string str1 = sheet.PageSetup.PrintTitleColumns;
      if (sheet.PageSetup.PrintTitleRows != null && sheet.PageSetup.PrintTitleRows != "")
      {
        if (str1 != null && str1 != "")
          str1 = str1 + "," + sheet.PageSetup.PrintTitleRows;
        else
          str1 = sheet.PageSetup.PrintTitleRows;
      }
      if (str1 != null && str1 != "")
      {
        try
        {
          int nameIndex = this.AddForSheet(sheetIndex, "_xlnm.Print_Titles");
          Name name = this[nameIndex];
          name.SetReference(this.worksheets, sheetIndex, str1, Resources2.FeatureFlags.GetString(110704));
        }
        catch
        {
          throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.GetString(110732));
        }
      }
      else
      {
        // With no names there is nothing for RemoveBuiltIn to find.
        if (this.Count == 0)
          return;
        this.RemoveBuiltIn(sheetIndex, 7);
      }
    }

    /// <summary>
    /// A non-empty print area creates or reuses the sheet's print-area name and sets its reference.
    /// An empty one hides and invalidates the existing name, if there is one.
    /// </summary>
    private void UpdatePrintArea(Worksheet sheet, int sheetIndex)
    {
      string str = sheet.Cells.GetPageSettings().PrintArea;
      if (str != null && str != "")
      {
        try
        {
          int nameIndex = this.AddForSheet(sheetIndex, "_xlnm.Print_Area");
          Name name = this[nameIndex];
          name.SetReference(this.worksheets, sheetIndex, str, Resources2.FeatureFlags.GetString(110806));
        }
        catch
        {
          throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.GetString(110830));
        }
      }
      else
      {
        if (this.Count == 0)
          return;
        this.RemoveBuiltIn(sheetIndex, 6);
      }
    }

    /// <summary>
    /// key1 is built from name.Text as it stands, so the entry moved is the one under the current
    /// text. If that key is absent, for example because another name with the same key kept the
    /// slot, the table is left unchanged after the clash check.
    /// </summary>
    internal void RenameEntry(Name name, string newText)
    {
      this.GetIndexTable();
      string key1 = NameCollection.MakeKey(name.SheetIndex - 1, name.Text);
      string key2 = NameCollection.MakeKey(name.SheetIndex - 1, newText);
      // Renaming to text that already exists in the same scope is rejected. The table is built
      // from current names first if it was dropped, so the check always runs.
      if (this.indexTable[(object) key2] != null)
        throw new CellsException(ExceptionType.InvalidOperator, Resources2.FeatureFlags.GetString(110880) + newText + Resources2.FeatureFlags.GetString(110918));
      object obj = this.indexTable[(object) key1];
      if (obj == null)
        return;
      this.indexTable.Remove((object) key1);
      this.indexTable[(object) key2] = obj;
    }

    /// <summary>
    /// Upper-casing makes every lookup case-insensitive. A negative scope yields the bare text,
    /// which is the global key.
    /// </summary>
    private static string MakeKey(int sheetIndex, string text)
    {
      text = text.ToUpper();
      if (sheetIndex < 0)
        return text;
      return string.Concat((object) sheetIndex, (object) Resources2.FeatureFlags.GetString(110956), (object) text);
    }

    /// <summary>
    /// A quoted prefix has its first and last characters stripped before comparison. Sheet names
    /// match ignoring case. When no sheet matches, the text keeps its prefix and sheetIndex stays
    /// -1.
    /// </summary>
    private string SplitSheetName(string text, out int sheetIndex)
    {
      sheetIndex = -1;
      if (!Resources2.FeatureFlags.IsEnabled(3016))
      {
        int num = text.LastIndexOf('!');
        if (num != -1)
        {
          string sheetName = text.Substring(0, num);
          if (sheetName[0] == '\'')
            sheetName = sheetName.Substring(1, sheetName.Length - 2);
          string upper = sheetName.ToUpper();
          for (int index = 0; index < this.worksheets.Count; ++index)
          {
            if (this.worksheets[index].Name.ToUpper().Equals(upper))
            {
              sheetIndex = index;
              text = text.Substring(num + 1);
              break;
            }
          }
        }
      }
      return text;
    }

    /// <summary>
    /// The text of the formula data stored in data[offset..offset+length) (an offset of -1 takes
    /// the whole array), relative to the cell at row and column.
    /// </summary>
    internal string NameR1C1ToA1(int offset, int length, byte[] data, int row, int column, bool relative)
    {
      return this.worksheets.method_4().ResolveTextAt(offset, length, data, row, column, relative);
    }
  }
}
