namespace Aspose.Cells.Tables
{
	/// <summary>
	/// One column of a table.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ListColumn
	{
		private ListColumnCollection listColumns;
		private string name;
		private string uniqueName;
		private string caption;
		private int index;
		private TotalsCalculation totalsCalculation;
		private string totalsRowLabel;
		private int queryTableFieldId = -1;
		private string calculatedFormula;
		private string totalsRowFormula;
		private bool isArrayFormula;
		private Style totalsStyle;
		private Style insertRowStyle;

		// The field id of the column.
		internal int FieldId;

		// The data type and the XML data type of the column's field, as stored.
		internal int DataType;
		internal int XmlDataType;

		// The stored flags of the column's field.
		internal uint MRake5G1l;

		// The formatting ids of the header, data and totals cells; -1 where none is set.
		internal int[] NuKp7841G = new int[] { -1, -1, -1 };

		// The column's data and name blocks, kept as read so that they are written back unchanged.
		internal byte[] KEHb4f35h;
		internal byte[] B4rsHC2m0;

		// The XML map settings of the column.
		internal XmlColumnProperty XmlMapSettings;

		internal ListColumn(ListColumnCollection listColumns)
		{
			Runtime3.Bootstrap.Initialize();
			this.listColumns = listColumns;
		}

		internal ListColumn(ListColumnCollection listColumns, string name, int index)
		{
			Runtime3.Bootstrap.Initialize();
			this.listColumns = listColumns;
			this.name = name;
			this.index = index;
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		internal void RVdZsGCj1(string value)
		{
			name = value;
		}

		internal void SetCaption(string value)
		{
			caption = value;
		}

		internal int GetIndex()
		{
			return index;
		}

		internal void SetIndex(int value)
		{
			index = value;
		}

		internal string GetUniqueName()
		{
			return uniqueName;
		}

		internal void SetUniqueName(string value)
		{
			uniqueName = value;
		}

		public TotalsCalculation TotalsCalculation
		{
			get { return totalsCalculation; }
			set { totalsCalculation = value; }
		}

		internal void qsO84013m(TotalsCalculation value)
		{
			totalsCalculation = value;
		}

		internal string GetTotalsRowLabel()
		{
			return totalsRowLabel;
		}

		internal void SetTotalsRowLabel(string value)
		{
			totalsRowLabel = value;
		}

		internal int GetQueryTableFieldId()
		{
			return queryTableFieldId;
		}

		internal void SetQueryTableFieldId(int value)
		{
			queryTableFieldId = value;
		}

		internal int[] DxfIds => NuKp7841G;

		public XmlColumnProperty XmlColumnProperties => XmlMapSettings;

		internal string GetCalculatedFormula()
		{
			return calculatedFormula;
		}

		internal string GetTotalsRowFormula()
		{
			return totalsRowFormula;
		}

		// One array flag stands for both formulas of the column.
		internal bool IsArrayFormula()
		{
			return isArrayFormula;
		}

		internal void SetCalculatedFormula(string formula, bool isArray)
		{
			calculatedFormula = formula;
			isArrayFormula = isArray;
		}

		internal void SetTotalsRowFormula(string formula, bool isArray)
		{
			totalsRowFormula = formula;
			isArrayFormula = isArrayFormula || isArray;
		}

		// The formatting of the totals cell and of the insert row, read from the column's record.
		internal Style GetTotalsStyle()
		{
			if (totalsStyle == null)
			{
				totalsStyle = new Style(listColumns.GetParentTable().GetWorksheet().Workbook.Worksheets);
			}
			return totalsStyle;
		}

		internal Style GetInsertRowStyle()
		{
			if (insertRowStyle == null)
			{
				insertRowStyle = new Style(listColumns.GetParentTable().GetWorksheet().Workbook.Worksheets);
			}
			return insertRowStyle;
		}

		/// <summary>
		/// Takes every setting of the given column; the collection stays this column's own.
		/// </summary>
		internal void QSnNf1Eyw(ListColumn source)
		{
			name = source.name;
			uniqueName = source.uniqueName;
			caption = source.caption;
			index = source.index;
			totalsCalculation = source.totalsCalculation;
			totalsRowLabel = source.totalsRowLabel;
			queryTableFieldId = source.queryTableFieldId;
			calculatedFormula = source.calculatedFormula;
			totalsRowFormula = source.totalsRowFormula;
			isArrayFormula = source.isArrayFormula;
			FieldId = source.FieldId;
			DataType = source.DataType;
			XmlDataType = source.XmlDataType;
			MRake5G1l = source.MRake5G1l;
			NuKp7841G = (int[])source.NuKp7841G.Clone();
			KEHb4f35h = source.KEHb4f35h == null ? null : (byte[])source.KEHb4f35h.Clone();
			B4rsHC2m0 = source.B4rsHC2m0 == null ? null : (byte[])source.B4rsHC2m0.Clone();
			XmlMapSettings = source.XmlMapSettings;
		}
	}
}
