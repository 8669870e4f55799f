using System;

namespace Aspose.Cells
{
	/// <summary>
	/// One conditional formatting rule.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FormatCondition
	{
		private FormatConditionCollection collection;
		private FormatConditionType type;
		private OperatorType conditionOperator;
		private string formula1;
		private string formula2;
		private Style style;
		private bool stopIfTrue;
		private int priority;
		private string text;
		private TimePeriodType timePeriod;
		private AboveAverage aboveAverage;
		private Top10 top10;
		private ColorScale colorScale;
		private DataBar dataBar;
		private IconSet iconSet;
		// The index of the style in the workbook's differential styles once it was put there.
		private int differentialStyleIndex = -1;

		// The tokens of the first and second formula: their length in two bytes, then the tokens,
		// as the records keep them; null until read or parsed from the texts.
		internal byte[] elaboratedFormula;
		internal byte[] elaboratedFormula2;

		internal FormatCondition(FormatConditionCollection conditions)
		{
			Runtime3.Bootstrap.Initialize();
			this.collection = conditions;
		}

		/// <summary>
		/// The collection of rules that share the areas of this one.
		/// </summary>
		internal FormatConditionCollection Collection => collection;

		internal FormatConditionCollection YP7EIWQ1B => collection;

		public FormatConditionType Type
		{
			get { return type; }
			set { type = value; }
		}

		internal FormatConditionType ConditionType
		{
			get { return type; }
			set { type = value; }
		}

		internal FormatConditionType CDi5RZGmN
		{
			set { type = value; }
		}

		internal FormatConditionType RawType => type;

		public OperatorType Operator
		{
			get { return conditionOperator; }
			set { conditionOperator = value; }
		}

		internal OperatorType ConditionOperator
		{
			get { return conditionOperator; }
			set { conditionOperator = value; }
		}

		internal OperatorType vTtTVn2P2
		{
			set { conditionOperator = value; }
		}

		internal OperatorType RawOperator => conditionOperator;

		/// <summary>
		/// The first formula as text; when the rule holds only its tokens, they are turned into
		/// text at the first cell of the rule's areas. Setting it drops the tokens, which are parsed
		/// again when the rule is written.
		/// </summary>
		public string Formula1
		{
			get
			{
				if (formula1 == null && elaboratedFormula != null)
				{
					formula1 = ToText(elaboratedFormula);
				}
				return formula1;
			}
			set
			{
				formula1 = value;
				elaboratedFormula = null;
			}
		}

		public string Formula2
		{
			get
			{
				if (formula2 == null && elaboratedFormula2 != null)
				{
					formula2 = ToText(elaboratedFormula2);
				}
				return formula2;
			}
			set
			{
				formula2 = value;
				elaboratedFormula2 = null;
			}
		}

		public Style Style
		{
			get
			{
				if (style == null)
				{
					style = new Style(GetWorksheets());
				}
				return style;
			}
			set { style = value; }
		}

		public bool StopIfTrue
		{
			get { return stopIfTrue; }
			set { stopIfTrue = value; }
		}

		public int Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		/// <summary>
		/// The text that text rules (contains, begins with, ends with) look for.
		/// </summary>
		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public TimePeriodType TimePeriod
		{
			get { return timePeriod; }
			set { timePeriod = value; }
		}

		public AboveAverage AboveAverage
		{
			get
			{
				if (aboveAverage == null)
				{
					aboveAverage = new AboveAverage();
				}
				return aboveAverage;
			}
		}

		/// <summary>
		/// The top ten settings; null until the rule is a top ten rule.
		/// </summary>
		public Top10 Top10 => top10;

		internal void SetTop10(Top10 value) => top10 = value;

		public ColorScale ColorScale => colorScale;

		internal void SetColorScale(ColorScale value) => colorScale = value;

		public DataBar DataBar => dataBar;

		internal void SetDataBar(DataBar value) => dataBar = value;

		public IconSet IconSet => iconSet;

		internal void SetIconSet(IconSet value) => iconSet = value;

		/// <summary>
		/// The first formula's tokens with their two-byte length, or null.
		/// </summary>
		internal byte[] GetFormula1Data() => elaboratedFormula;

		internal byte[] GetFormula2Data() => elaboratedFormula2;

		internal byte[] method_0() => elaboratedFormula;

		internal void method_1(byte[] data) => elaboratedFormula = data;

		internal byte[] method_4() => elaboratedFormula2;

		internal void method_5(byte[] data) => elaboratedFormula2 = data;

		internal byte[] GetFormulaTokens() => elaboratedFormula;

		/// <summary>
		/// The index of the rule's style among the workbook's differential styles, which the rule
		/// record points at; the style is put there the first time.
		/// </summary>
		internal int method_6()
		{
			if (differentialStyleIndex == -1)
			{
				differentialStyleIndex = GetWorksheets().GetDifferentialStyles().Add(Style);
			}
			return differentialStyleIndex;
		}

		/// <summary>
		/// Parses the formula texts into tokens at the first cell of the rule's areas; a text that
		/// is missing leaves its tokens null.
		/// </summary>
		internal void ParseString()
		{
			if (formula1 != null)
			{
				elaboratedFormula = ToTokens(formula1);
			}
			if (formula2 != null)
			{
				elaboratedFormula2 = ToTokens(formula2);
			}
		}

		/// <summary>
		/// Makes sure that the tokens are there before the rule is written.
		/// </summary>
		internal void PrepareFormulas()
		{
			if ((elaboratedFormula == null && formula1 != null) || (elaboratedFormula2 == null && formula2 != null))
			{
				ParseString();
			}
		}

		/// <summary>
		/// The formula text of the rule as it stands. Rules of the text, blank, error, duplicate
		/// and period kinds keep the formula they were read with; this tree holds no text to build
		/// one for a rule that has none.
		/// </summary>
		internal string GetStringFormula()
		{
			return Formula1;
		}

		/// <summary>
		/// Reads a conditional format rule record of an .xls sheet: its kind, operator, style and
		/// the tokens of its two formulas.
		/// </summary>
		internal void CalcConditionsFormulas(byte[] data, int length)
		{
			type = data[0] == 1 ? FormatConditionType.CellValue : FormatConditionType.Expression;
			conditionOperator = type == FormatConditionType.CellValue ? ErrorValues.AlignmentConverter.ToOperatorType(data[1]) : OperatorType.None;
			int length1 = BitConverter.ToUInt16(data, 2);
			int length2 = BitConverter.ToUInt16(data, 4);
			int offset = Spreadsheet.Import.SheetRecordReader.ReadXfStyle(data, 6, Style);
			elaboratedFormula = ReadTokens(data, offset, length1, length);
			offset += length1;
			elaboratedFormula2 = ReadTokens(data, offset, length2, length);
		}

		// Tokens of the given length at offset, with the length put before them; null for none.
		private static byte[] ReadTokens(byte[] data, int offset, int count, int length)
		{
			if (count == 0 || offset + count > length)
			{
				return null;
			}
			byte[] tokens = new byte[count + 2];
			Array.Copy(BitConverter.GetBytes((ushort)count), 0, tokens, 0, 2);
			Array.Copy(data, offset, tokens, 2, count);
			return tokens;
		}

		/// <summary>
		/// Takes the settings of another rule: kind, operator, formulas, style and the settings of
		/// its kind.
		/// </summary>
		internal void Copy(FormatCondition source, CopyOptions options)
		{
			type = source.type;
			conditionOperator = source.conditionOperator;
			formula1 = source.formula1;
			formula2 = source.formula2;
			elaboratedFormula = source.elaboratedFormula == null ? null : (byte[])source.elaboratedFormula.Clone();
			elaboratedFormula2 = source.elaboratedFormula2 == null ? null : (byte[])source.elaboratedFormula2.Clone();
			stopIfTrue = source.stopIfTrue;
			text = source.text;
			timePeriod = source.timePeriod;
			if (source.style != null)
			{
				Style.Copy(source.style);
			}
			if (source.aboveAverage != null)
			{
				AboveAverage.CopyFrom(source.aboveAverage);
			}
			if (source.top10 != null)
			{
				top10 = new Top10();
				top10.IsBottom = source.top10.IsBottom;
				top10.IsPercent = source.top10.IsPercent;
				top10.Rank = source.top10.Rank;
			}
			if (source.colorScale != null)
			{
				colorScale = new ColorScale(GetWorksheets().GetWorkbook(), this);
				colorScale.MinCfvoValue = source.colorScale.MinCfvoValue;
				colorScale.MidCfvoValue = source.colorScale.MidCfvoValue;
				colorScale.MaxCfvoValue = source.colorScale.MaxCfvoValue;
				colorScale.MinCellColor = source.colorScale.MinCellColor;
				colorScale.MidCellColor = source.colorScale.MidCellColor;
				colorScale.MaxCellColor = source.colorScale.MaxCellColor;
			}
			if (source.dataBar != null)
			{
				dataBar = new DataBar(GetWorksheets().GetWorkbook(), this);
				dataBar.SetMinCfvo(source.dataBar.MinValue);
				dataBar.SetMaxCfvo(source.dataBar.MaxValue);
				dataBar.MinLength = source.dataBar.MinLength;
				dataBar.MaxLength = source.dataBar.MaxLength;
				dataBar.ShowValue = source.dataBar.ShowValue;
				dataBar.SetBarColor(source.dataBar.GetBarColor());
			}
			if (source.iconSet != null)
			{
				iconSet = new IconSet(this);
				iconSet.CopyFrom(source.iconSet, options, 0, 0);
			}
		}

		private WorksheetCollection GetWorksheets()
		{
			return collection.Sheet.GetWorksheets();
		}

		// The first cell of the rule's areas, which relative references in its formulas start from.
		private int[] GetFirstCell()
		{
			if (collection.RangeCount == 0)
			{
				return new int[2];
			}
			return collection.GetFirstPosition();
		}

		private string ToText(byte[] tokens)
		{
			int[] cell = GetFirstCell();
			return GetWorksheets().method_4().ji294XGCB(-1, -1, tokens, cell[0], cell[1], false);
		}

		private byte[] ToTokens(string formula)
		{
			int[] cell = GetFirstCell();
			if (!formula.StartsWith("="))
			{
				formula = "=" + formula;
			}
			return GetWorksheets().GetFormulaManager().HZTuntEqm(formula, cell[0], cell[1], default(FormulaParseContexts.ParseContext), default(FormulaTokenClasses.TokenClass), false, true);
		}
	}
}
