using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// One data validation rule and the cell areas it applies to.
	/// </summary>
	/// <remarks>
	/// The rule's formulas are kept as text (SetFormulas) and as tokens without a length prefix
	/// (GetFormula1Data, GetFormula2Data), read relative to the first cell of the areas.
	/// </remarks>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Validation
	{
		private ValidationCollection validations;

		private ArrayList areas = new ArrayList();

		private string formula1;

		private string formula2;

		private byte[] formula1Data;

		private byte[] formula2Data;

		private ValidationHost.ValidationFlag dropDownMode;

		internal Validation(ValidationCollection validations)
		{
			Runtime3.Bootstrap.Initialize();
			this.validations = validations;
			this.IgnoreBlank = true;
			this.InCellDropDown = true;
			this.ShowInput = true;
			this.ShowError = true;
			this.AlertStyle = ValidationAlertType.Stop;
		}

		public ValidationType Type { get; set; }

		public ValidationAlertType AlertStyle { get; set; }

		public OperatorType Operator { get; set; }

		public bool IgnoreBlank { get; set; }

		public bool InCellDropDown { get; set; }

		public bool ShowInput { get; set; }

		public bool ShowError { get; set; }

		public string InputTitle { get; set; }

		public string InputMessage { get; set; }

		public string ErrorTitle { get; set; }

		public string ErrorMessage { get; set; }

		/// <summary>
		/// The cell areas (CellArea) of the rule.
		/// </summary>
		public ArrayList AreaList
		{
			get { return this.areas; }
		}

		/// <summary>
		/// The input mode of the rule's cells, as the binary record keeps it.
		/// </summary>
		internal ValidationHost.ValidationFlag method_5()
		{
			return this.dropDownMode;
		}

		internal void SetDropDownMode(ValidationHost.ValidationFlag mode)
		{
			this.dropDownMode = mode;
		}

		// ----- formulas -----

		public string Formula1
		{
			get { return this.formula1; }
		}

		public string Formula2
		{
			get { return this.formula2; }
		}

		/// <summary>
		/// The formulas as text; their tokens are made when the rule is saved.
		/// </summary>
		internal void SetFormulas(string first, string second)
		{
			this.formula1 = first;
			this.formula2 = second;
			this.formula1Data = null;
			this.formula2Data = null;
		}

		/// <summary>
		/// The formulas as read from a binary record.
		/// </summary>
		internal void SetFormulaData(byte[] first, byte[] second)
		{
			this.formula1Data = first;
			this.formula2Data = second;
		}

		internal void SetFormula1Data(byte[] data)
		{
			this.formula1Data = data;
		}

		internal void SetFormula2Data(byte[] data)
		{
			this.formula2Data = data;
		}

		internal byte[] GetFormula1Data()
		{
			return this.formula1Data;
		}

		internal byte[] GetFormula2Data()
		{
			return this.formula2Data;
		}

		internal byte[] method_7()
		{
			return this.formula1Data;
		}

		internal byte[] method_9()
		{
			return this.formula2Data;
		}

		/// <summary>
		/// The first cell of the areas, and the formulas compiled from their text relative to it.
		/// </summary>
		internal void CEZ4e8Xp9(out int startRow, out int startColumn)
		{
			startRow = 0;
			startColumn = 0;
			for (int i = 0; i < this.areas.Count; i++)
			{
				CellArea area = (CellArea)this.areas[i];
				if (i == 0 || area.StartRow < startRow)
				{
					startRow = area.StartRow;
				}
				if (i == 0 || area.StartColumn < startColumn)
				{
					startColumn = area.StartColumn;
				}
			}
			if (this.formula1Data == null)
			{
				this.formula1Data = this.Compile(this.formula1, startRow, startColumn);
			}
			if (this.formula2Data == null)
			{
				this.formula2Data = this.Compile(this.formula2, startRow, startColumn);
			}
		}

		private byte[] Compile(string formula, int row, int column)
		{
			if (formula == null || formula.Length == 0 || this.validations == null || this.validations.GetWorksheet() == null)
			{
				return null;
			}
			WorksheetCollection worksheets = this.validations.GetWorksheet().GetWorksheets();
			return worksheets.GetFormulaManager().CompileFormula(formula, row, column, FormulaParseContexts.ParseContext.Cell, FormulaTokenClasses.TokenClass.Value, false, false);
		}

		/// <summary>
		/// True for a rule that no record is written for: one that checks values but has no
		/// formula to check them with.
		/// </summary>
		internal bool method_0()
		{
			return this.Type != ValidationType.AnyValue && this.formula1Data == null;
		}
	}
}
