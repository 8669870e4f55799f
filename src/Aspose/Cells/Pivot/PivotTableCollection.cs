namespace Aspose.Cells.Pivot
{
    /// <summary>
    /// The pivot tables of a worksheet.
    /// </summary>
    public class PivotTableCollection : System.Collections.CollectionBase
    {
        private Worksheet worksheet;

        internal PivotTableCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>
        /// The worksheet that holds the tables.
        /// </summary>
        internal Worksheet Worksheet
        {
            get { return this.worksheet; }
        }

        internal Worksheet ParentSheet
        {
            get { return this.worksheet; }
        }

        public PivotTable this[int index]
        {
            get { return (PivotTable)InnerList[index]; }
        }

        /// <summary>
        /// Adds a table and returns its index.
        /// </summary>
        internal int Add(PivotTable table)
        {
            return InnerList.Add(table);
        }

        /// <summary>
        /// The value of a data field that the pivot table at a cell summarizes for the given items:
        /// the data field's function over the source records that hold every named item. items
        /// holds pairs of a field name and an item value. #REF! when no table covers the cell, or
        /// the data field, a field or an item is not found.
        /// </summary>
        internal object GetPivotData(int row, int column, string dataFieldName, object[] items)
        {
            PivotTable table = null;
            for (int i = 0; i < Count && table == null; i++)
            {
                PivotTable candidate = this[i];
                if (row >= candidate.FirstRow && row <= candidate.LastRow && column >= candidate.FirstColumn && column <= candidate.LastColumn)
                    table = candidate;
            }
            global::Pivot.Cache.PivotTableData cache = table == null ? null : table.CacheData;
            if (cache == null || cache.RecordCache == null || items == null || items.Length % 2 != 0)
                return ErrorValues2.ErrorValue.Ref;
            PivotField dataField = null;
            for (int i = 0; i < table.DataFields.Count && dataField == null; i++)
            {
                if (IsNamed(table.DataFields[i], dataFieldName))
                    dataField = table.DataFields[i];
            }
            if (dataField == null)
                return ErrorValues2.ErrorValue.Ref;
            int[] fields = new int[items.Length / 2];
            for (int i = 0; i < fields.Length; i++)
            {
                PivotField field = FindAxisField(table, items[2 * i] == null ? null : items[2 * i].ToString());
                if (field == null)
                    return ErrorValues2.ErrorValue.Ref;
                fields[i] = field.SourceFieldIndex;
            }
            System.Collections.ArrayList values = new System.Collections.ArrayList();
            int count = 0;
            bool found = fields.Length == 0;
            for (int record = 0; record < cache.RecordCache.Records.Count; record++)
            {
                bool match = true;
                for (int i = 0; i < fields.Length && match; i++)
                    match = SameItem(cache.GetRecordValue(record, fields[i]), items[2 * i + 1]);
                if (!match)
                    continue;
                found = true;
                PivotStyling.AggregateCalculator.AddValue(cache.GetRecordValue(record, dataField.SourceFieldIndex), values, ref count);
            }
            if (!found)
                return ErrorValues2.ErrorValue.Ref;
            return PivotStyling.AggregateCalculator.Calculate(dataField.Function, count, values, true);
        }

        private static bool IsNamed(PivotField field, string name)
        {
            if (name == null)
                return false;
            if (field.DisplayName != null && string.Equals(field.DisplayName, name, System.StringComparison.OrdinalIgnoreCase))
                return true;
            return field.SourceCacheField != null && field.SourceCacheField.Name != null && string.Equals(field.SourceCacheField.Name, name, System.StringComparison.OrdinalIgnoreCase);
        }

        private static PivotField FindAxisField(PivotTable table, string name)
        {
            PivotFieldCollection[] axes = new PivotFieldCollection[] { table.RowFields, table.ColumnFields, table.PageFields };
            for (int a = 0; a < axes.Length; a++)
            {
                for (int i = 0; i < axes[a].Count; i++)
                {
                    if (axes[a][i] != table.DataField && IsNamed(axes[a][i], name))
                        return axes[a][i];
                }
            }
            return null;
        }

        /// <summary>
        /// Whether a record's value is the item that an argument names: numbers and dates by
        /// value, anything else by its text without regard to case.
        /// </summary>
        private static bool SameItem(object value, object item)
        {
            if (value == null || item == null)
                return value == null && (item == null || item.ToString().Length == 0);
            if (value is System.DateTime && !(item is System.DateTime) && item is double)
                value = CellsHelper.GetDoubleFromDateTime((System.DateTime)value, false);
            if (value is System.IConvertible && item is System.IConvertible && !(value is string) && !(item is string) && !(value is bool) && !(item is bool) && !(value is System.DateTime) && !(item is System.DateTime))
                return System.Convert.ToDouble(value) == System.Convert.ToDouble(item);
            return string.Equals(System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), System.Convert.ToString(item, System.Globalization.CultureInfo.InvariantCulture), System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
