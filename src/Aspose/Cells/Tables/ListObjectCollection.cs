using System.Collections;

namespace Aspose.Cells.Tables
{
	/// <summary>
	/// The tables of a sheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ListObjectCollection : CollectionBase
	{
		private Worksheet worksheet;

		internal ListObjectCollection(Worksheet worksheet)
		{
			this.worksheet = worksheet;
		}

		internal Worksheet GetWorksheet()
		{
			return this.worksheet;
		}

		public ListObject this[int index]
		{
			get { return (ListObject)InnerList[index]; }
		}

		/// <summary>
		/// Adds a table that a reader made.
		/// </summary>
		internal void nCWgOF89p(ListObject listObject)
		{
			InnerList.Add(listObject);
		}

		/// <summary>
		/// The table with the id, or null.
		/// </summary>
		internal ListObject FindById(int id)
		{
			foreach (ListObject listObject in InnerList)
			{
				if (listObject.GetId() == id)
				{
					return listObject;
				}
			}
			return null;
		}

		internal ListObject GetById(int id)
		{
			return FindById(id);
		}

		/// <summary>
		/// Compiles the calculated and totals row formulas of the tables' columns (relative to the
		/// column's first data cell) once every sheet and table of the workbook is there, since
		/// they may name other sheets and tables. A formula that does not compile keeps no data.
		/// </summary>
		internal void ResolveReferences()
		{
			FormulaManagement.FormulaManager manager = this.worksheet.GetWorksheets().GetFormulaManager();
			foreach (ListObject listObject in InnerList)
			{
				int row = listObject.StartRow + listObject.GetHeaderRowCount();
				for (int i = 0; i < listObject.ListColumns.Count; i++)
				{
					ListColumn column = listObject.ListColumns[i];
					int col = listObject.StartColumn + i;
					column.KEHb4f35h = Compile(manager, column.GetCalculatedFormula(), row, col);
					column.B4rsHC2m0 = Compile(manager, column.GetTotalsRowFormula(), row, col);
				}
			}
		}

		private static byte[] Compile(FormulaManagement.FormulaManager manager, string formula, int row, int column)
		{
			if (formula == null || formula.Length == 0)
			{
				return null;
			}
			if (formula[0] != '=')
			{
				formula = "=" + formula;
			}
			try
			{
				return manager.CompileFormula(formula, row, column, FormulaParseContexts.ParseContext.Cell, FormulaTokenClasses.TokenClass.Value, false, false);
			}
			catch (CellsException)
			{
				return null;
			}
		}
	}
}
